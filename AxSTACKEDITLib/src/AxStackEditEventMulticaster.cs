/*
 * Receives StackEdit callbacks through the STACKEDITLib._DStackEditEvents interface and forwards
 * each one to the AxStackEdit given at construction. Every callback wraps its single argument in a
 * matching event object. It then calls the parent's Raise method, passing the parent as sender, so
 * handlers see the control rather than this relay.
 */
namespace AxSTACKEDITLib
{
    using System.Security.Permissions;
    using System.Windows.Forms;

    public class AxStackEditEventMulticaster : STACKEDITLib._DStackEditEvents
    {
        /// <summary>
        /// Set only by the constructor; every callback dereferences it.
        /// </summary>
        private AxStackEdit parent;
        public AxStackEditEventMulticaster(AxStackEdit parent)
        {
            this.parent = parent;
        }

        public virtual void OnStackEditRDown(string p_strOnStackEditRClick)
        {
             _DStackEditEvents_OnStackEditRDownEvent e = new _DStackEditEvents_OnStackEditRDownEvent(p_strOnStackEditRClick);
            parent.RaiseOnOnStackEditRDown(parent, e);
        }
        public virtual void OnShowHelp(int p_nHelpID)
        {
             _DStackEditEvents_OnShowHelpEvent e = new _DStackEditEvents_OnShowHelpEvent(p_nHelpID);
            parent.RaiseOnOnShowHelp(parent, e);
        }
        /// <summary>
        /// The flag arrives as an int, not a bool, and is forwarded unchanged.
        /// </summary>
        public virtual void OnStackModified(int p_bModifiedFlag)
        {
             _DStackEditEvents_OnStackModifiedEvent e = new _DStackEditEvents_OnStackModifiedEvent(p_bModifiedFlag);
            parent.RaiseOnOnStackModified(parent, e);
        }
        public virtual void OnProtocolDblClk(string p_strProtocolFileName)
        {
             _DStackEditEvents_OnProtocolDblClkEvent e = new _DStackEditEvents_OnProtocolDblClkEvent(p_strProtocolFileName);
            parent.RaiseOnOnProtocolDblClk(parent, e);
        }
        public virtual void OnProtocolSelect(string p_bstrProtocolInfo)
        {
             _DStackEditEvents_OnProtocolSelectEvent e = new _DStackEditEvents_OnProtocolSelectEvent(p_bstrProtocolInfo);
            parent.RaiseOnOnProtocolSelect(parent, e);
        }
    }
}
