namespace PROTOCOLEDITLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the protocol editor control: its dispatch interface and its event
    /// interface, as ProtocolEditClass implements them.
    /// </summary>
    [ComImport()]
    [Guid("7C49B723-99A2-4167-8C3A-6E39017A0D4F")]
    [CoClass(typeof(ProtocolEditClass))]
    public interface ProtocolEdit : _DProtocolEdit, _DProtocolEditEvents_Event {
    }

    /// <summary>
    /// Event interface of the control, served by _DProtocolEditEvents_EventProvider. Nothing
    /// subscribes through it (the AxPROTOCOLEDITLib wrapper takes the control's events through its
    /// own multicaster), so it declares no events.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_DProtocolEditEvents), typeof(_DProtocolEditEvents_EventProvider))]
    public interface _DProtocolEditEvents_Event {
    }
}
