/*
 * Declares the dispatch-only callback interface a COM event source calls. Calls arrive by DispId,
 * so each id must match the source's event ids.
 */
namespace PSEMANAGERLib
{
	using System;
	using System.Runtime.InteropServices;

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("E8409C62-CFFD-4ED6-852D-ADB2B5DB0D8F"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IProtocolInfoEvents
	{
		[DispId(1)]
		void OnColorChange([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFileName, [In] int p_nColor);
		[DispId(2)]
		void OnDisplayLevelChange([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFileName, [In] int p_nDisplayLevel);
		[DispId(3)]
		void OnProtocolChanged([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFileName);
	}
}
