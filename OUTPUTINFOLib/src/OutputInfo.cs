namespace OUTPUTINFOLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the compiler output control: its dispatch interface and its event
    /// interface, as OutputInfoClass implements them.
    /// </summary>
    [ComImport, Guid("2F0A272E-87FC-43D9-8845-0867B2B2535A"), CoClass(typeof(OutputInfoClass))]
    public interface OutputInfo : _DOutputInfo, _DOutputInfoEvents_Event
    {
    }

    /// <summary>
    /// Event interface of the control, served by _DOutputInfoEvents_EventProvider. Nothing
    /// subscribes through it (the AxOUTPUTINFOLib wrapper takes OnErrorSelect through its own
    /// multicaster), so it declares no events.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_DOutputInfoEvents), typeof(_DOutputInfoEvents_EventProvider))]
    public interface _DOutputInfoEvents_Event
    {
    }
}
