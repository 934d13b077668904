/*
 * Exposes a COM ActiveX tree-grid control to .NET and routes its events to managed delegates.
 * MultiColTreeCtrlClass has no managed bodies: each extern member forwards to the COM object under
 * its dispatch ID. On the first subscription, the event provider finds the control's connection
 * point. It then makes one sink helper per subscribed delegate, registers that helper with Advise,
 * and keeps the returned cookie on it. When the control raises an event it calls the helper, which
 * invokes its delegate. Unsubscribing, Dispose and finalization unadvise by those cookies, under a
 * lock on the provider that guards the shared helper list and connection point.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace MultiColTreeCtrlLib {
    /// <summary>
    /// Because of ComImport and the Guid below, constructing this class asks COM to create the
    /// object registered under that class ID, so the control must be registered on the machine. The
    /// ComSourceInterfaces string is a null-separated list of names ended by a double null.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("MultiColTreeCtrlLib._DMultiColTreeCtrlEvents\0\0")]
    [Guid("620A1CF3-F5A6-4CF8-AE5C-402D4B31DCEC")]
    public class MultiColTreeCtrlClass : _DMultiColTreeCtrl, MultiColTreeCtrl, _DMultiColTreeCtrlEvents_Event {
        /// <summary>
        /// These extern events have no managed add or remove body, so subscription goes through the
        /// runtime's COM event support rather than code in this class.
        /// </summary>
        public virtual extern event _DMultiColTreeCtrlEvents_OnCellClickEventHandler OnCellClick;
        public virtual extern event _DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler OnCheckBoxClick;
        /// <summary>
        /// Each DispId ties the method to a member of the control's dispatch interface, and the
        /// number must match the one the control publishes or the call reaches a different member.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetChildCount(int p_nParentID, int p_nChildNodeCount);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetParentCount(int p_nParentNodeCount);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int CreateTreeGrid();
        /// <summary>
        /// Strings cross as BSTRs: the marshaler allocates one for the call and frees it once the
        /// call returns.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetCellText(int p_nRow, int p_nCol, [MarshalAs(UnmanagedType.BStr)] string p_sText);
        /// <summary>
        /// The check state goes in as a plain 32-bit int, while GetCellCheck returns a bool, which
        /// COM interop marshals as a VARIANT_BOOL by default, so setting and reading use different
        /// representations.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetCellCheck(int p_nRow, int p_nCol, int p_bState);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetCellCheck(int p_nRow, int p_nCol);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetCellFont(int p_nRow, int p_nCol, short p_nFontHeight, short p_nFontWidth, [MarshalAs(UnmanagedType.BStr)] string p_sFontName);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetColumnHeader(short p_nBoldFont, int p_nCol, [MarshalAs(UnmanagedType.BStr)] string p_sColHeader);
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetDlgPos(int p_nTop, int p_nLeft, int p_nRight, int p_nBottom);
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int InsertColumn([MarshalAs(UnmanagedType.BStr)] string p_sColHeader);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetColWidth(int p_nCol, int p_nWidth);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetRowCount();
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int HideRowHeader();
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ShowRowHeader();
        /// <summary>
        /// The returned BSTR is copied into a managed string, and the marshaler then frees the
        /// native one.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCellText(int p_nRow, int p_nCol);
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ShowHideColumn(int p_nColID, bool p_bShow);
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short SetGridLine(short p_nLineStlye);
        /// <summary>
        /// PositionWindow takes 16-bit coordinates where SetDlgPos takes 32-bit ones. Callers
        /// holding int values must cast, and a cast of a value outside -32768..32767 wraps.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PositionWindow(short p_nTop, short p_nLeft, short p_nRight, short p_nBottom);
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ShowRow(short p_nRow, bool p_bShow);
        /// <summary>
        /// Returns nothing, so unlike the int-returning setters there is no status to check after
        /// clearing.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ClearGridContents();
        /// <summary>
        /// The enable flag is a 16-bit integer rather than a bool, and the result is a short as
        /// well.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short EnableCheckBox(int p_nRow, int p_nCol, short p_nEnable);
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetTreeLineStyle(short p_nStyle);
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetHeaderHeight(int p_nHeight);
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetChildCount(int p_nParentID);
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetToolTipText(int p_nRowID, int p_nColID, [MarshalAs(UnmanagedType.BStr)] string p_sToolTipText);
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetTreeExpandState(bool p_bState);
        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SyncParentToChildSel(bool p_nSyncState);
        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetColumnCount();
        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetRowHeight(int p_nRow, short p_nHeight);
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetGridBkColor(int p_nColor);
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetTextColor(int p_nColor);
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetGridLineColor(int p_nColor);
        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetRowHeaderColor(int p_nColor);
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int EnableSelection(bool p_bSelection);
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetSelectionMode(short p_nSelectionMode);
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetCellTextColor(int p_nRow, int p_nCol, int p_nColor);
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetParentRowIndex(int p_nParentID);
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsCheckBoxEnabled(int p_nRow, int p_nCol);
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetCellBkColor(int p_nRow, int p_nCol, int p_nColor);
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int EnableScrollBar(bool p_bSroll);
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int EnableToolTip(bool p_bToolTip);
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsRowSelected(int p_nRow);
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ShowCheckBoxColumn(bool p_bBool);
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetColumnWidth(short p_nColumnID);
        /// <summary>
        /// -552 is the standard dispatch ID reserved for a control's About box.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
    /// <summary>
    /// Implements the event interface the control calls back on. The provider fills exactly one of
    /// the two delegate fields per helper, so each helper stands for one subscription to one event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _DMultiColTreeCtrlEvents_SinkHelper : _DMultiColTreeCtrlEvents {
        public _DMultiColTreeCtrlEvents_OnCellClickEventHandler m_OnCellClickDelegate;
        public _DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler m_OnCheckBoxClickDelegate;
        /// <summary>
        /// Holds the cookie returned by Advise, which the provider passes to Unadvise to detach
        /// this helper; it stays zero until Advise has returned.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The control calls this on a cell click. When no cell-click delegate is set, as on a
        /// helper made for check-box clicks, the call is ignored.
        /// </summary>
        public void OnCellClick(int arg1, int arg2, bool arg3) {
            if (m_OnCellClickDelegate != null) {
                m_OnCellClickDelegate(arg1, arg2, arg3);
                return;
            }
        }

        /// <summary>
        /// Forwards the five check-box click arguments unchanged, and is ignored on a helper made
        /// for cell clicks.
        /// </summary>
        public void OnCheckBoxClick(int arg1, int arg2, int arg3, int arg4, short arg5) {
            if (m_OnCheckBoxClickDelegate != null) {
                m_OnCheckBoxClickDelegate(arg1, arg2, arg3, arg4, arg5);
                return;
            }
        }
        internal _DMultiColTreeCtrlEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnCellClickDelegate = null;
            m_OnCheckBoxClickDelegate = null;
        }
    }
    internal sealed partial class _DMultiColTreeCtrlEvents_EventProvider : _DMultiColTreeCtrlEvents_Event, IDisposable {
        /// <summary>
        /// Holds the control object passed to the constructor, which Init asks for the event
        /// connection point.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per live subscription of either event, in subscription order. It
        /// is null until the first add and is set back to null when the last helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means not connected: add calls Init when it sees null, and finalization
        /// then skips unadvising.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the event interface whose ID is built from the byte
        /// array, then starts an empty helper list. It runs under the lock and only while no
        /// connection point is held.
        /// </summary>
        private void Init() {
            UCOMIConnectionPoint connectionPoint = null;
            System.Guid eventsGuid = new System.Guid(new byte[] { 82, 241, 86, 122, 219, 188, 70, 74, 146, 30, 240, 162, 13, 197, 20, 128 });
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public event _DMultiColTreeCtrlEvents_OnCellClickEventHandler OnCellClick {
            add {
                // Locking on the provider serializes add, remove and the finalizer over the shared
                // list and connection point.
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }

                    // A fresh helper is made on every add, even for a delegate already subscribed,
                    // so subscribing the same delegate twice advises twice and needs two removes.
                    _DMultiColTreeCtrlEvents_SinkHelper sinkHelper = new _DMultiColTreeCtrlEvents_SinkHelper();
                    int cookie = 0;
                    // Advise runs before the helper is stored, so if it throws nothing is added to
                    // the list.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The delegate is assigned only after Advise, so a callback arriving in
                    // between finds no delegate and is dropped by the helper's null check.
                    sinkHelper.m_OnCellClickDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    // A null list, before any add or after the last remove, gives a count of zero,
                    // so removing a handler that was never added does nothing.
                    int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            _DMultiColTreeCtrlEvents_SinkHelper sinkHelper = (_DMultiColTreeCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only helpers made for this event carry a non-null cell-click
                            // delegate, so check-box helpers are skipped. Equals matches delegates
                            // with the same target and method.
                            if (sinkHelper.m_OnCellClickDelegate != null && sinkHelper.m_OnCellClickDelegate.Equals(value)) {
                                // Removing by index is fine here because the loop breaks right
                                // after, before any later index could shift.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count is the size before removal, so 1 means the list is now
                                // empty, and clearing both fields makes the next add run Init
                                // again. Example: with two helpers, the first remove sees count 2
                                // and keeps the fields; the second sees count 1 and resets them.
                                if (count == 1) {
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Each call removes only the first matching helper.
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Uses the same subscribe and unsubscribe scheme as OnCellClick, except that the helper
        /// carries the check-box delegate; both events share one helper list and one connection
        /// point.
        /// </summary>
        public event _DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler OnCheckBoxClick {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }

                    _DMultiColTreeCtrlEvents_SinkHelper sinkHelper = new _DMultiColTreeCtrlEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCheckBoxClickDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            _DMultiColTreeCtrlEvents_SinkHelper sinkHelper = (_DMultiColTreeCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Helpers made for cell clicks have a null check-box delegate and are
                            // skipped here.
                            if (sinkHelper.m_OnCheckBoxClickDelegate != null && sinkHelper.m_OnCheckBoxClickDelegate.Equals(value)) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Because the list is shared, a count of 1 here means no
                                // subscription to either event remains.
                                if (count == 1) {
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// The argument must implement the connection point container interface, or the cast throws
        /// InvalidCastException. No connection is made until the first handler is added.
        /// </summary>
        public _DMultiColTreeCtrlEvents_EventProvider(object connectionPointContainer) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)connectionPointContainer;
        }
        /// <summary>
        /// Unadvises every sink and releases the connection point.
        /// </summary>
        ~_DMultiColTreeCtrlEvents_EventProvider() {
            System.Threading.Monitor.Enter(this);
            // Any exception during cleanup is caught and discarded so that the finalizer does not
            // throw, and the lock is still released in finally.
            try {
                // A null value means no subscriptions remain or cleanup has already run, so
                // running this again, as after Dispose, does nothing.
                if (m_ConnectionPoint != null) {
                    int count = m_aEventSinkHelpers.Count;
                    // Unadvises each stored cookie in list order.
                    for (int index = 0; index < count; index++) {
                        _DMultiColTreeCtrlEvents_SinkHelper sinkHelper = (_DMultiColTreeCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // Releasing the runtime callable wrapper drops the managed hold on the COM
                    // connection point without waiting for garbage collection.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            } catch (System.Exception) {
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void Dispose() {
            // Invoking the virtual Finalize through reflection dispatches to this class's
            // finalizer, so Dispose runs the same unadvise-and-release cleanup synchronously.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Cleanup has already run, so finalization is suppressed to avoid a second pass on the
            // finalizer thread.
            System.GC.SuppressFinalize(this);
        }
    }
}
