/*
 * Binds the control's coclass by GUID so it can be created from .NET, with each method an extern
 * call routed through COM by dispatch ID. Events travel the other way through the sink helper. The
 * control calls OnErrorSelect on the helper, and the helper forwards the file and line to whatever
 * delegate it holds, if one is set.
 */
namespace OUTPUTINFOLib
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces names the outgoing event interface as a double-null-terminated list,
    /// which is what ties _DOutputInfoEvents to this class's events.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), Guid("1510B4E1-9387-45B3-8E7E-CE5859722813"), ComSourceInterfaces("OUTPUTINFOLib._DOutputInfoEvents\0\0")]
    public class OutputInfoClass : _DOutputInfo, OutputInfo, _DOutputInfoEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(-552)]
        public virtual extern void AboutBox();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(2)]
        public virtual extern int CopyText();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int DeselectAll();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(4)]
        public virtual extern int Find();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(5)]
        public virtual extern int FindNext();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(6)]
        public virtual extern int IsEmpty();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int SelectAll();
        /// <summary>
        /// The path is marshalled as a BSTR, and the int result is passed back unchanged, so
        /// failures show up only in that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        public virtual extern int UpdateCompilationResult([MarshalAs(UnmanagedType.BStr)] string p_sFilePathName);
    }

    /// <summary>
    /// ClassInterface None exposes only _DOutputInfoEvents to COM, so the control sees just the
    /// event method.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DOutputInfoEvents_SinkHelper : _DOutputInfoEvents
    {
        /// <summary>
        /// Read at each event, so assigning a new delegate takes effect from the next OnErrorSelect
        /// onward.
        /// </summary>
        public _DOutputInfoEvents_OnErrorSelectEventHandler m_OnErrorSelectDelegate;
        /// <summary>
        /// Starts at zero, and nothing in this class changes it.
        /// </summary>
        public int m_dwCookie;

        internal _DOutputInfoEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorSelectDelegate = null;
        }

        public void OnErrorSelect(string p_strFile, int p_nLineNo)
        {
            // An event arriving while no delegate is set is dropped silently instead of throwing
            // NullReferenceException.
            if (this.m_OnErrorSelectDelegate != null)
            {
                this.m_OnErrorSelectDelegate(p_strFile, p_nLineNo);
            }
        }
    }
}
