/*
 * Declares the dual COM interface for reading and changing lists of protocol, SPZ and stack files.
 * Each call passes strings as BSTRs and returns results through out parameters rather than return
 * values.
 */
namespace PSEMANAGERLib
{
	using System;
	using System.Runtime.InteropServices;

	[ComImport, Guid("08786B3B-78BC-4530-929C-2F7641A1A3C3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IProtocolInfo
	{
		/// <summary>
		/// Each count getter pairs with indexed name and description getters: read the count first,
		/// then ask for indexes within it.
		/// </summary>
		[DispId(1)]
		void GetProtocolsCount(out int p_nProtocolsCount);
		/// <summary>
		/// This declaration does no index checking; the COM object behind it decides what happens
		/// for an out-of-range index.
		/// </summary>
		[DispId(2)]
		void GetProtocolFileName([In] int p_nIndex, [MarshalAs(UnmanagedType.BStr)] out string p_pbstrNormFilePathName);
		[DispId(3)]
		void GetProtocolDescription([In] int p_nIndex, [MarshalAs(UnmanagedType.BStr)] out string p_strProtocolDescription);
		[DispId(4)]
		void GetSPZCount(out int p_nSPZCount);
		[DispId(5)]
		void GetSPZFileName([In] int p_nIndex, [MarshalAs(UnmanagedType.BStr)] out string p_pbstrSPZFileName);
		[DispId(6)]
		void GetSPZFileDescription([In] int p_nIndex, [MarshalAs(UnmanagedType.BStr)] out string p_pbstrSPZFileDescription);
		[DispId(7)]
		void GetStacksCount(out int p_nStacksCount);
		[DispId(8)]
		void GetStackFileName([In] int p_nIndex, [MarshalAs(UnmanagedType.BStr)] out string p_pbstrStackFilePathName);
		[DispId(9)]
		void GetStackFileDescription([In] int p_nIndex, [MarshalAs(UnmanagedType.BStr)] out string p_pbstrStackFileDescription);
		/// <summary>
		/// Color and display level are looked up by a file path string, not by index.
		/// </summary>
		[DispId(10)]
		void GetProtocolColor([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFilePathName, out int p_nColor);
		[DispId(11)]
		void SetProtocolColor([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFilePathName, [In] int p_nColor);
		[DispId(12)]
		void GetDisplayLevel([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFilePathName, out int p_nDisplayLevel);
		[DispId(13)]
		void SetDisplayLevel([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFilePathName, [In] int p_nDisplayLevel);
		[DispId(14)]
		void UpdateProtocolInfo([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFilePathName);
		[DispId(15)]
		void InsertStackFile([In, MarshalAs(UnmanagedType.BStr)] string p_bstrStackFilePathName);
		/// <summary>
		/// DispIds from here on are written in hex: 0x10 is 16, continuing straight on from 15, up
		/// to 0x13, which is 19.
		/// </summary>
		[DispId(0x10)]
		void InsertSPZFile([In, MarshalAs(UnmanagedType.BStr)] string p_bstrSPZFilePathName);
		[DispId(0x11)]
		void InsertNormFile([In, MarshalAs(UnmanagedType.BStr)] string p_bstrNormFilePathName);
		[DispId(0x12)]
		void DeleteStackFile([In, MarshalAs(UnmanagedType.BStr)] string p_bstrStackFilePathName);
		[DispId(0x13)]
		void DeleteProtocolFile([In, MarshalAs(UnmanagedType.BStr)] string p_bstrSPZFilePathName);
	}
}
