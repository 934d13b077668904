/*
 * Wraps a COM control for managed callers. The dispatch interface lists the control's commands,
 * and the ComImport class binds them to the control's CLSID. The event provider attaches to the
 * control's event connection point. Each command returns the control's raw HRESULT as an int
 * instead of throwing. For events, the provider's constructor takes the control's RCW, and Init
 * then looks up the connection point and creates an empty list of sink helpers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace PROTOCOLINFOLib
{
//Dispinterface Declaration
	[ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("6F7BC7CF-AC9C-4930-9C55-F08C394BE7B1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DProtocolInfo
	{
		/// <summary>
		/// PreserveSig returns the HRESULT instead of throwing, so callers must check it. Because
		/// the interface is IDispatch-only, each call goes through Invoke by DispId, so every
		/// DispId must match the control's.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		int UpdateProtocolInfo([MarshalAs(UnmanagedType.BStr)] string p_bstrProtocolInfo);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		int CopyText();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int SelectAll();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		int Find();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		int FindNext();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		int IsEmpty();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		int DeselectAll();

		/// <summary>
		/// -552 is the standard DISPID for an about box.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();
	}

	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DProtocolInfoEvents_SinkHelper : _DProtocolInfoEvents
	{
		/// <summary>
		/// Holds the connection cookie, which starts at 0 until something assigns it.
		/// </summary>
		public int m_dwCookie;
		internal _DProtocolInfoEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _DProtocolInfoEvents_EventProvider : _DProtocolInfoEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint tmp;
			// Identifies the event interface whose connection point is requested; if the container
			// does not offer it, the call throws and m_ConnectionPoint stays unset.
			Guid g = new Guid(new byte[]{0x9b, 0xf2, 0x03, 0xd4, 0x3f, 0x50, 0x00, 0x4c, 0xaa, 0xd8, 0xde, 0x31, 0xc9, 0x56, 0xba, 0xc8});
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// The cast queries the RCW for the container interface and throws InvalidCastException if
		/// it is missing. Init is not called here, so the connection point and sink list stay null
		/// until it runs.
		/// </summary>
		public _DProtocolInfoEvents_EventProvider(Object RCWObject)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) RCWObject;
		}

		public void Dispose()
		{
			// Runs Finalize through reflection, which dispatches to the object's own finalizer,
			// then suppresses the collector's later call so it does not run twice.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// ComImport with this Guid makes new create the COM object from its CLSID; ComSourceInterfaces
	/// names the event interface it raises.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("PROTOCOLINFOLib._DProtocolInfoEvents\0\0")]
	[Guid("265106DC-3058-4AD9-AA3A-A2A426737F4B")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	public class ProtocolInfoClass : _DProtocolInfo, ProtocolInfo, _DProtocolInfoEvents_Event
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern int UpdateProtocolInfo([MarshalAs(UnmanagedType.BStr)] string p_bstrProtocolInfo);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern int CopyText();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern int SelectAll();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern int Find();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern int FindNext();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern int IsEmpty();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern int DeselectAll();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		public virtual extern void AboutBox();
	}
}
