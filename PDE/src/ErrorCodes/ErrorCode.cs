using System;

namespace PDE.ErrorCodes
{
	#region ErrorCode Enum

	/// <summary>
	/// Return codes from the stack editor control are compared against these values after a cast to
	/// long, so S_OK must stay zero.
	/// </summary>
	public enum ErrorCode
	{
        /// <summary>
        /// No error condition
        /// </summary>
        S_OK = 0x0000,  // No Error


        /// <summary>
        /// Unspecified failure
        /// </summary>
        E_FAIL = 0x0001,


        /// <summary>
        /// No document matches the file name
        /// </summary>
        E_NOT_FOUND = 0x0002
    }
	#endregion
}
