namespace PSEMANAGERLib
{
    /// <summary>
    /// The enumeration of error codes
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// Error codes start at 1, so a zero value matches none of them.
        /// </summary>
        E_NOT_FOUND = 1,
        E_CANCEL = 2,
        E_ALREADY_EXISTS = 3,
		E_NOT_MATCHING = 4,
    }
}
