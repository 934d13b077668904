/*
 * Declares the managed view of a multi-column tree grid ActiveX control. It has one dispatch
 * interface for calls into the control, one for the events the control fires, and two delegates
 * shaped like those events. Every call is late-bound through IDispatch by its DispId, so those
 * numbers, not the method names or declaration order, must match the control. Methods hand back
 * the control's own int, short, bool or string results as plain values. Parents, children, rows,
 * columns and cells are all addressed by integer indices passed straight through.
 */
namespace MultiColTreeCtrlLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Hidden, dispatch-only interface whose members the runtime implements through
    /// IDispatch::Invoke. A member added here without a DispId the control knows has nothing on the
    /// control to reach.
    /// </summary>
    [ComImport()]
    [Guid("661DFD60-1326-4CC2-A179-9AAE908C7620")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMultiColTreeCtrl    {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        int SetChildCount(int p_nParentID, int p_nChildNodeCount);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        int SetParentCount(int p_nParentNodeCount);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        int CreateTreeGrid();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        int SetCellText(int p_nRow, int p_nCol, [MarshalAs(UnmanagedType.BStr)] string p_sText);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        int SetCellCheck(int p_nRow, int p_nCol, int p_bState);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool GetCellCheck(int p_nRow, int p_nCol);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        int SetCellFont(int p_nRow, int p_nCol, short p_nFontHeight, short p_nFontWidth, [MarshalAs(UnmanagedType.BStr)] string p_sFontName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        int SetColumnHeader(short p_nBoldFont, int p_nCol, [MarshalAs(UnmanagedType.BStr)] string p_sColHeader);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        int SetDlgPos(int p_nTop, int p_nLeft, int p_nRight, int p_nBottom);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        int InsertColumn([MarshalAs(UnmanagedType.BStr)] string p_sColHeader);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        int SetColWidth(int p_nCol, int p_nWidth);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        int GetRowCount();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        int HideRowHeader();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        int ShowRowHeader();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(15)]
        string GetCellText(int p_nRow, int p_nCol);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        int ShowHideColumn(int p_nColID, bool p_bShow);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        short SetGridLine(short p_nLineStlye);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        int PositionWindow(short p_nTop, short p_nLeft, short p_nRight, short p_nBottom);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        int ShowRow(short p_nRow, bool p_bShow);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        void ClearGridContents();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        short EnableCheckBox(int p_nRow, int p_nCol, short p_nEnable);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        int SetTreeLineStyle(short p_nStyle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        int SetHeaderHeight(int p_nHeight);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        int GetChildCount(int p_nParentID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        int SetToolTipText(int p_nRowID, int p_nColID, [MarshalAs(UnmanagedType.BStr)] string p_sToolTipText);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        int SetTreeExpandState(bool p_bState);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        int SyncParentToChildSel(bool p_nSyncState);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        int GetColumnCount();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        int SetRowHeight(int p_nRow, short p_nHeight);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        int SetGridBkColor(int p_nColor);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        int SetTextColor(int p_nColor);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        int SetGridLineColor(int p_nColor);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        int SetRowHeaderColor(int p_nColor);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        int EnableSelection(bool p_bSelection);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        int SetSelectionMode(short p_nSelectionMode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        int SetCellTextColor(int p_nRow, int p_nCol, int p_nColor);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        int GetParentRowIndex(int p_nParentID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        bool IsCheckBoxEnabled(int p_nRow, int p_nCol);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        int SetCellBkColor(int p_nRow, int p_nCol, int p_nColor);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        int EnableScrollBar(bool p_bSroll);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        int EnableToolTip(bool p_bToolTip);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        bool IsRowSelected(int p_nRow);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        int ShowCheckBoxColumn(bool p_bBool);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        int GetColumnWidth(short p_nColumnID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }
    
    [ComImport()]
    [Guid("7A56F152-BCDB-4A46-921E-F0A20DC51480")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DMultiColTreeCtrlEvents    {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnCheckBoxClick(int p_nRow, int p_nCol, int p_nParentID, int p_nChildID, short p_bParent);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnCellClick(int p_nRow, int p_nCol, bool p_bParent);
    }
    
    [ComVisible(false)]
    public delegate void _DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler(int p_nRow, int p_nCol, int p_nParentID, int p_nChildID, short p_bParent);
    
    [ComVisible(false)]
    public delegate void _DMultiColTreeCtrlEvents_OnCellClickEventHandler(int p_nRow, int p_nCol, bool p_bParent);
}
