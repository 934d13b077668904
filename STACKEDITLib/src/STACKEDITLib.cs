/*
 * Managed COM interop definitions for an ActiveX stack editor control. StackEditClass is the
 * creatable coclass, and its calls go through the _DStackEdit dispatch interface. Each method is
 * identified by its DispId and returns the control's raw int result. Events travel the other way:
 * the control calls the _DStackEditEvents dispatch interface on a _DStackEditEvents_SinkHelper,
 * which forwards each call to the matching public delegate field if one is set. The delegate types
 * at the end give those fields their signatures and stay hidden from COM.
 */
namespace STACKEDITLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Event sink helper class.
    ///This class proxies events into delegates.
    ///</summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DStackEditEvents_SinkHelper : _DStackEditEvents {
        
        /// <summary>
        /// Handler for OnStackEditRDown. Like the other four delegate fields it is public and
        /// starts null. Because it is an ordinary multicast delegate, combining several handlers
        /// into it makes every one of them run for each event.
        /// </summary>
        public _DStackEditEvents_OnStackEditRDownEventHandler m_OnStackEditRDownDelegate;
        
        /// <summary>
        /// Handler for OnShowHelp, which receives the help ID exactly as the control passes it.
        /// </summary>
        public _DStackEditEvents_OnShowHelpEventHandler m_OnShowHelpDelegate;
        
        /// <summary>
        /// Handler for OnStackModified; the flag arrives as the control's raw int and is not
        /// converted to bool.
        /// </summary>
        public _DStackEditEvents_OnStackModifiedEventHandler m_OnStackModifiedDelegate;
        
        /// <summary>
        /// Handler for OnProtocolDblClk, which receives the string the control sends with the
        /// double-click.
        /// </summary>
        public _DStackEditEvents_OnProtocolDblClkEventHandler m_OnProtocolDblClkDelegate;
        
        /// <summary>
        /// Handler for OnProtocolSelect, which receives the protocol info string the control sends.
        /// </summary>
        public _DStackEditEvents_OnProtocolSelectEventHandler m_OnProtocolSelectDelegate;
        
        /// <summary>
        /// Set to zero by the constructor, and no method of this class reads or writes it
        /// afterwards. Any other value it holds comes from the code that creates and registers the
        /// sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The control reaches this through _DStackEditEvents. If no handler is set, the event is
        /// dropped without error. An exception thrown by a handler propagates out of this method.
        /// </summary>
        public void OnStackEditRDown(string p_strOnStackEditRClick) {
            if ((m_OnStackEditRDownDelegate != null)) {
                m_OnStackEditRDownDelegate(p_strOnStackEditRClick);
            }
        }
        
        public void OnShowHelp(int p_nHelpID) {
            if ((m_OnShowHelpDelegate != null)) {
                m_OnShowHelpDelegate(p_nHelpID);
            }
        }
        
        /// <summary>
        /// The int is handed to the delegate unchanged, so any meaning of zero versus nonzero is
        /// left to the handler.
        /// </summary>
        public void OnStackModified(int p_bModifiedFlag) {
            if ((m_OnStackModifiedDelegate != null)) {
                m_OnStackModifiedDelegate(p_bModifiedFlag);
            }
        }
        
        public void OnProtocolDblClk(string p_strProtocolFileName) {
            if ((m_OnProtocolDblClkDelegate != null)) {
                m_OnProtocolDblClkDelegate(p_strProtocolFileName);
            }
        }
        
        /// <summary>
        /// The members here are in a different order than in _DStackEditEvents. The control
        /// dispatches by DispId through the interface, so the order inside this class does not
        /// affect which method is called.
        /// </summary>
        public void OnProtocolSelect(string p_bstrProtocolInfo) {
            if ((m_OnProtocolSelectDelegate != null)) {
                m_OnProtocolSelectDelegate(p_bstrProtocolInfo);
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only this assembly can create sinks. A new sink has no
        /// handlers and a zero cookie, so events received before any delegate field is assigned are
        /// silently ignored.
        /// </summary>
        internal _DStackEditEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnStackEditRDownDelegate = null;
            m_OnShowHelpDelegate = null;
            m_OnStackModifiedDelegate = null;
            m_OnProtocolDblClkDelegate = null;
            m_OnProtocolSelectDelegate = null;
        }
    }
    
    /// <summary>
    ///StackEditClass
    ///</summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D04B7BF0-12FF-4D10-A51F-37132797014E")]
    [ComImport()]
    [ComSourceInterfaces("STACKEDITLib._DStackEditEvents\0\0")]
    public class StackEditClass : _DStackEdit, StackEdit, _DStackEditEvents_Event {
        
        /// <summary>
        /// With ComImport and extern InternalCall members, the runtime supplies every body and
        /// routes the call to the underlying COM object. PreserveSig means the int is the control's
        /// own return value, handed back as is. A failure code does not become an exception here,
        /// so callers must check the result themselves.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int NewStack([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);

        
        /// <summary>
        /// Because the parameter is ref, the file name is marshaled as a BSTR in both directions.
        /// Whatever string the control leaves in it is copied back into the caller's variable after
        /// the call.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int OpenStack([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);

        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SaveStack([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SaveStackAs([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);
        
        /// <summary>
        /// No arguments cross from managed code, so the stack this acts on is whatever the control
        /// currently holds, typically one opened earlier with NewStack or OpenStack.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int CloseStack();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AddNewProtocol();
        
        /// <summary>
        /// Like the other parameterless protocol commands, this passes nothing in, so its target is
        /// determined entirely by the control's own state.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int RemoveProtocol();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ReplaceProtocol();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ProtocolSetup();

        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int DefineRelations();
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GotoProtocol();
        
        /// <summary>
        /// As with the stack file methods, the ref BSTR lets the control write a different path
        /// back into the caller's string.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Import([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Export();
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int DeleteStack();
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int DeleteProtocol();
        
        /// <summary>
        /// The answer comes back as the control's int. It is not converted to bool here, so callers
        /// compare the value themselves.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int IsFileOpen();
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int DisplayProperties();
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int IsStackWritable();
        
        /// <summary>
        /// -552 is the standard ActiveX dispatch ID for the about box. Unlike the other members
        /// this returns void, so the caller gets no status value from it.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
    }
    
    /// <summary>
    ///_DStackEdit
    ///</summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("553DD798-D04D-4971-A283-FA9B4E4D8B8F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _DStackEdit {
        
        /// <summary>
        /// This is a dispatch-only interface (InterfaceIsIDispatch), so calls go through IDispatch
        /// using the DispId on each member. Those IDs, not the member order or names, must match
        /// what the control expects. StackEditClass declares the same members with the same IDs.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int NewStack([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenStack([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveStack([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveStackAs([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CloseStack();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddNewProtocol();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveProtocol();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReplaceProtocol();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ProtocolSetup();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DefineRelations();
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GotoProtocol();
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Import([MarshalAs(UnmanagedType.BStr)] ref string p_sFileName);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Export();
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DeleteStack();
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DeleteProtocol();
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsFileOpen();
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DisplayProperties();
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsStackWritable();
        
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
    }
    
    /// <summary>
    /// This is the source interface named in StackEditClass's ComSourceInterfaces string, a
    /// null-separated list ending in a double null. The control fires events by calling these
    /// DispIds on any sink that implements it, such as _DStackEditEvents_SinkHelper.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("95830386-8C94-47E0-B414-A0B3F01292F4")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _DStackEditEvents {
        
        /// <summary>
        /// The BStr attribute makes the marshaler turn the control's BSTR into a managed string
        /// before the sink receives it.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnProtocolSelect([MarshalAs(UnmanagedType.BStr)] string p_bstrProtocolInfo);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnProtocolDblClk([MarshalAs(UnmanagedType.BStr)] string p_strProtocolFileName);
        
        /// <summary>
        /// The flag is declared as int, so it reaches managed code as an integer rather than a
        /// bool.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnStackModified(int p_bModifiedFlag);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnShowHelp(int p_nHelpID);
        
        /// <summary>
        /// DispId 6 follows 4 here. Each event must keep the ID the control fires it with;
        /// renumbering to close the sequence would stop this event from arriving.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnStackEditRDown([MarshalAs(UnmanagedType.BStr)] string p_strOnStackEditRClick);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of anything exported to COM. They exist
    /// only to type the sink helper's fields, and each parameter list mirrors the matching
    /// _DStackEditEvents method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStackEditEvents_OnProtocolDblClkEventHandler([MarshalAs(UnmanagedType.BStr)] string p_strProtocolFileName);
    
    [ComVisible(false)]
    public delegate void _DStackEditEvents_OnProtocolSelectEventHandler([MarshalAs(UnmanagedType.BStr)] string p_bstrProtocolInfo);
    
    [ComVisible(false)]
    public delegate void _DStackEditEvents_OnShowHelpEventHandler(int p_nHelpID);

    [ComVisible(false)]
    public delegate void _DStackEditEvents_OnStackEditRDownEventHandler([MarshalAs(UnmanagedType.BStr)] string p_strOnStackEditRClick);
    
    /// <summary>
    /// Matches OnStackModified, so the handler receives the same int the control sent.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStackEditEvents_OnStackModifiedEventHandler(int p_bModifiedFlag);
}
