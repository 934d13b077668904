namespace MultiColTreeCtrlLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the tree grid control: its dispatch interface and its event
    /// interface, as MultiColTreeCtrlClass implements them.
    /// </summary>
    [ComImport()]
    [Guid("661DFD60-1326-4CC2-A179-9AAE908C7620")]
    [CoClass(typeof(MultiColTreeCtrlClass))]
    public interface MultiColTreeCtrl : _DMultiColTreeCtrl, _DMultiColTreeCtrlEvents_Event
    {
    }

    /// <summary>
    /// The control's events as .NET events; MultiColTreeCtrlClass declares them and
    /// _DMultiColTreeCtrlEvents_EventProvider serves them through connection-point sinks.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_DMultiColTreeCtrlEvents), typeof(_DMultiColTreeCtrlEvents_EventProvider))]
    public interface _DMultiColTreeCtrlEvents_Event
    {
        event _DMultiColTreeCtrlEvents_OnCellClickEventHandler OnCellClick;
        event _DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler OnCheckBoxClick;
    }
}
