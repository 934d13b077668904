using System.Runtime.InteropServices;

namespace PROTOCOLINFOLib
{
	/// <summary>
	/// Coclass interface of the protocol information control: its dispatch interface and its
	/// event interface, as ProtocolInfoClass implements them.
	/// </summary>
	[ComImport, Guid("6F7BC7CF-AC9C-4930-9C55-F08C394BE7B1")]
	[CoClass(typeof(ProtocolInfoClass))]
	public interface ProtocolInfo : _DProtocolInfo, _DProtocolInfoEvents_Event
	{
	}

	/// <summary>
	/// Outgoing event interface of the control. Its sink helper defines no event, so it has no
	/// members.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DProtocolInfoEvents
	{
	}

	/// <summary>
	/// Event interface served by _DProtocolInfoEvents_EventProvider; like _DProtocolInfoEvents it
	/// has no events.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(_DProtocolInfoEvents), typeof(_DProtocolInfoEvents_EventProvider))]
	public interface _DProtocolInfoEvents_Event
	{
	}
}
