namespace PSEMANAGERLib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Outgoing event interface of the stack information object, as its sink helper implements
	/// it.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IStackInfoEvents
	{
		void OnStackChange([MarshalAs(UnmanagedType.BStr)] string p_bstrStackFileName);
	}

	/// <summary>
	/// Event interface served by IStackInfoEvents_EventProvider. Nothing subscribes through it,
	/// so it declares no events.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(IStackInfoEvents), typeof(IStackInfoEvents_EventProvider))]
	public interface IStackInfoEvents_Event
	{
	}

	/// <summary>
	/// Event interface served by IProtocolInfoEvents_EventProvider. Nothing subscribes through
	/// it, so it declares no events.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(IProtocolInfoEvents), typeof(IProtocolInfoEvents_EventProvider))]
	public interface IProtocolInfoEvents_Event
	{
	}
}
