/*
 * Declares a dual COM interface backed by an existing COM object, which returns a version string
 * and two objects.
 */
namespace PSEMANAGERLib
{
	using System;
	using System.Runtime.InteropServices;

	[ComImport, Guid("7BF25C1A-7363-4730-867B-544F9F296E0B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPSEMgr
	{
		[DispId(1)]
		void GetVersion([MarshalAs(UnmanagedType.BStr)] out string p_sVersion);
		/// <summary>
		/// Both objects come back marshaled as IDispatch, so callers may cast or late-bind them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(2)]
		object GetProtocolInfo();
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(3)]
		object GetStackInfo();
	}
}
