namespace STACKEDITLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the stack editor control: its dispatch interface and its event
    /// interface, as StackEditClass implements them.
    /// </summary>
    [ComImport()]
    [Guid("553DD798-D04D-4971-A283-FA9B4E4D8B8F")]
    [CoClass(typeof(StackEditClass))]
    public interface StackEdit : _DStackEdit, _DStackEditEvents_Event {
    }

    /// <summary>
    /// Event interface of the control, served by _DStackEditEvents_EventProvider. Nothing
    /// subscribes through it (the AxSTACKEDITLib wrapper takes the control's events through its
    /// own multicaster), so it declares no events.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_DStackEditEvents), typeof(_DStackEditEvents_EventProvider))]
    public interface _DStackEditEvents_Event {
    }
}
