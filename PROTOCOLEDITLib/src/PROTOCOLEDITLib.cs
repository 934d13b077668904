/*
 * Wraps a COM dispatch control for managed code: one interface lists the commands callers can send
 * to the control, and another lists the three notifications it raises. ProtocolEditClass has no
 * managed bodies. Every call is handed to the runtime and dispatched to the COM object by the
 * DispId on each member, so those numbers, not the method names, must match what the control
 * expects. In the other direction, the control calls the sink helper's _DProtocolEditEvents
 * methods by DispId. Each one forwards to whichever managed delegate is stored in its field, and
 * does nothing when that field is null.
 */
namespace PROTOCOLEDITLib {
    /// <summary>
    /// ClassInterfaceType.None keeps the runtime from generating a class interface, so COM sees
    /// this object only through the _DProtocolEditEvents dispinterface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DProtocolEditEvents_SinkHelper : _DProtocolEditEvents {

        /// <summary>
        /// Holds the handler run by OnPEditRDown. It is public, so subscribing or unsubscribing
        /// means assigning or combining delegates on this field directly. A multicast delegate runs
        /// every subscriber in order.
        /// </summary>
        public _DProtocolEditEvents_OnPEditRDownEventHandler m_OnPEditRDownDelegate;

        /// <summary>
        /// Holds the handler for OnShowHelp. It receives the integer help identifier exactly as the
        /// control supplied it.
        /// </summary>
        public _DProtocolEditEvents_OnShowHelpEventHandler m_OnShowHelpDelegate;

        /// <summary>
        /// Holds the handler for OnFileClose. While it is null, a file-close notification from the
        /// control is dropped silently.
        /// </summary>
        public _DProtocolEditEvents_OnFileCloseEventHandler m_OnFileCloseDelegate;

        /// <summary>
        /// The constructor sets this to 0, and nothing in this class reads it or changes it
        /// afterwards. Any other meaning is assigned by whatever code creates the helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Invoked by the control through DispId 3 of _DProtocolEditEvents. The null check means a
        /// missing handler is not an error; the call simply returns. An exception thrown by a
        /// handler is not caught here.
        /// </summary>
        public void OnPEditRDown() {
            if ((this.m_OnPEditRDownDelegate != null)) {
                this.m_OnPEditRDownDelegate();
            }
        }

        /// <summary>
        /// Invoked through DispId 2. It passes p_nHelpID through unchanged to the stored handler,
        /// so any range checking or lookup of the ID is the handler's job.
        /// </summary>
        public void OnShowHelp(int p_nHelpID) {
            if ((this.m_OnShowHelpDelegate != null)) {
                this.m_OnShowHelpDelegate(p_nHelpID);
            }
        }

        /// <summary>
        /// Invoked through DispId 1. Like the other two forwarders, it skips the call entirely when
        /// no handler is assigned.
        /// </summary>
        public void OnFileClose() {
            if ((this.m_OnFileCloseDelegate != null)) {
                this.m_OnFileCloseDelegate();
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink helper. Every handler starts
        /// out null, which means a fresh helper ignores all three events until delegates are stored
        /// in its fields.
        /// </summary>
        internal _DProtocolEditEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnPEditRDownDelegate = null;
            this.m_OnShowHelpDelegate = null;
            this.m_OnFileCloseDelegate = null;
        }
    }

    /// <summary>
    /// The class is a COM import marked creatable and as a control. ComSourceInterfaces names
    /// _DProtocolEditEvents as the outgoing event interface, as a string list ended by two null
    /// characters. The Guid attribute identifies which registered COM class is created when this
    /// type is instantiated.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl), System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.ComSourceInterfacesAttribute("PROTOCOLEDITLib._DProtocolEditEvents\0\0"), System.Runtime.InteropServices.GuidAttribute("11180E71-0583-4ED9-A393-70506CE68FCC")]
    public class ProtocolEditClass : _DProtocolEdit, ProtocolEdit, _DProtocolEditEvents_Event {

        /// <summary>
        /// Like every method below, this is extern with InternalCall. Calling it goes straight to
        /// the COM object by DispId 1, and PreserveSig passes the int it returns back to the caller
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int NewProtocol();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int OpenProtocol();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int SaveProtocol();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int CloseProtocol();

        /// <summary>
        /// The ref string is marshalled as a BSTR in both directions. The control can replace the
        /// caller's string, so the variable passed in must be assigned first, even if only to an
        /// empty value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int GetActiveFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p_bstrFileName);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern int Cut();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int Copy();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int Paste();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int Find();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int FindNext();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern int Undo();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int Clear();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int SetFont();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern int SelectAll();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int Replace();

        /// <summary>
        /// The file name goes in as a BSTR by reference, so the control may write a changed string
        /// back into the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern int OpenFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p_bstrFileName);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern int Compile();

        /// <summary>
        /// Unlike OpenFile, this takes the file name by value, so nothing comes back in it. The
        /// line number is passed as a plain int with no checking on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int SelectLine([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_strFile, int p_nLineNo);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern int SaveProtocolAs();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern int DeleteProtocol();

        /// <summary>
        /// The answer comes back through the ref bool and the int result comes back separately. A
        /// caller has to look at both to know whether the call worked and what the control
        /// reported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern int IsFileOpen(ref bool p_bFileOpen);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern int DeselectAll();

        /// <summary>
        /// Like IsFileOpen, the result is written into the ref bool the caller supplies, whatever
        /// that parameter is named.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern int IsFileEmpty(ref bool p_bFileOpen);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern int CanUndo_Text(ref bool p_bTextUndo);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int IsTxtSelected(ref bool p_bTxtSelected);

        /// <summary>
        /// This is the only member returning void, and it uses a negative dispatch ID instead of
        /// the 1 to 25 sequence used by the rest. Negative IDs are the range reserved for standard
        /// dispatch members, so its ID must not be renumbered with the others.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(-552)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// This hidden dispinterface is marked InterfaceIsIDispatch. Calls made through it are
    /// late-bound via IDispatch by DispId, so the order in which members are declared does not
    /// matter. Changing a DispId, or giving two members the same one, would send calls to the wrong
    /// control method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable), System.Runtime.InteropServices.GuidAttribute("7C49B723-99A2-4167-8C3A-6E39017A0D4F"), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DProtocolEdit {

        /// <summary>
        /// Every member here carries the same DispId as its counterpart in ProtocolEditClass. Calls
        /// through the class and calls through this interface must reach the same control entry
        /// point, so the two lists have to be kept in step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(1)]
        int NewProtocol();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(2)]
        int OpenProtocol();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(3)]
        int SaveProtocol();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(4)]
        int CloseProtocol();

        /// <summary>
        /// Each ref parameter in this interface works the same way as in the class: the caller's
        /// variable is marshalled in, and whatever the control writes is copied back out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(5)]
        int GetActiveFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p_bstrFileName);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(6)]
        int Cut();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(7)]
        int Copy();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(8)]
        int Paste();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(9)]
        int Find();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(10)]
        int FindNext();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(11)]
        int Undo();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(12)]
        int Clear();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(13)]
        int SetFont();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(14)]
        int SelectAll();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(15)]
        int Replace();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(16)]
        int OpenFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p_bstrFileName);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(17)]
        int Compile();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(18)]
        int SelectLine([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_strFile, int p_nLineNo);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(19)]
        int SaveProtocolAs();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(20)]
        int DeleteProtocol();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(21)]
        int IsFileOpen(ref bool p_bFileOpen);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(22)]
        int DeselectAll();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(23)]
        int IsFileEmpty(ref bool p_bFileOpen);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(24)]
        int CanUndo_Text(ref bool p_bTextUndo);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(25)]
        int IsTxtSelected(ref bool p_bTxtSelected);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(-552)]
        void AboutBox();
    }

    /// <summary>
    /// This is the outgoing dispinterface the control calls. The sink helper implements it, and the
    /// class's ComSourceInterfaces attribute names it. The control matches calls by these DispIds,
    /// not by member name.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable), System.Runtime.InteropServices.GuidAttribute("5CBCEBFD-C980-4C4C-B545-FAE242F363CD"), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DProtocolEditEvents {

        /// <summary>
        /// The DispIds here run OnFileClose 1, OnShowHelp 2, OnPEditRDown 3, which is the reverse
        /// of the order the sink helper declares its fields. Only the numbers tie each incoming
        /// call to its handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnFileClose();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnShowHelp(int p_nHelpID);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(3)]
        void OnPEditRDown();
    }

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of what COM can see. They exist only for
    /// managed subscribers, whose instances are stored in the sink helper's fields.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DProtocolEditEvents_OnFileCloseEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DProtocolEditEvents_OnPEditRDownEventHandler();

    /// <summary>
    /// Its single int parameter matches OnShowHelp, so the help identifier reaches the subscriber
    /// exactly as the control sent it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DProtocolEditEvents_OnShowHelpEventHandler(int p_nHelpID);
}
