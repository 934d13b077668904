/*
 * Declares the COM dispatch interfaces of an ActiveX output control. _DOutputInfo carries the
 * calls the host makes into the control. _DOutputInfoEvents carries the one event the control
 * raises back, which reports a file and a line number. The delegate mirrors that event's signature
 * so that .NET handlers can be attached to it. Every member is marked PreserveSig, so int results
 * come back as the raw values the control returns instead of being turned into exceptions.
 */
namespace OUTPUTINFOLib
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Outgoing interface: the control calls into it, and the host implements it to receive error
    /// selections.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("69A78A18-BC55-4064-ACE1-EA0B83A8ACC8")]
    public interface _DOutputInfoEvents
    {
        /// <summary>
        /// The dispatch ID, not the method name or order, is what the control uses to fire this, so
        /// it must stay 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        void OnErrorSelect([MarshalAs(UnmanagedType.BStr)] string p_strFile, int p_nLineNo);
    }

    /// <summary>
    /// Calls go through IDispatch by dispatch ID, so each DispId below must match the control's own
    /// numbering.
    /// </summary>
    [ComImport, Guid("2F0A272E-87FC-43D9-8845-0867B2B2535A"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DOutputInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        int UpdateCompilationResult([MarshalAs(UnmanagedType.BStr)] string p_sFilePathName);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(2)]
        int CopyText();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(3)]
        int SelectAll();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(4)]
        int Find();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(5)]
        int FindNext();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(6)]
        int IsEmpty();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(7)]
        int DeselectAll();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// Kept invisible to COM because it exists only for .NET subscribers to the OnErrorSelect
    /// event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DOutputInfoEvents_OnErrorSelectEventHandler([MarshalAs(UnmanagedType.BStr)] string p_strFile, int p_nLineNo);
}
