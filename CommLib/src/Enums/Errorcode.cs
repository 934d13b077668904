namespace CommLib.Enums
{
	/// <summary>
	/// Error code to return after function call.
	/// </summary>
    public enum ErrorCode
    {
        /// <summary>No Error</summary>
        OK = 0,

        /// <summary>Function fail</summary>
        Fail = 1,

        /// <summary>Request resourse not be found</summary>
        NotFound,

        /// <summary>Reach the end of the request file or data list</summary>
        EndOfData,

        /// <summary>Skip processing the current task</summary>
        Skip
    } // end enum ErrorCode
} // end namespace CommLib.Enums
