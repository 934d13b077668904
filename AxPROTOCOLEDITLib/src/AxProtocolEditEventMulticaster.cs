/*
 * Receives the control's event callbacks and forwards each to the owning AxProtocolEdit, passing
 * it as sender with an event-argument object.
 */
using System;
using System.Windows.Forms;

namespace AxPROTOCOLEDITLib
{

	public class AxProtocolEditEventMulticaster : PROTOCOLEDITLib._DProtocolEditEvents
	{
	
		/// <summary>
		/// Set once by the constructor; every callback raises its event through it.
		/// </summary>
		private AxProtocolEdit parent;

		public AxProtocolEditEventMulticaster(AxProtocolEdit parent)
		{
			this.parent = parent;
		}

		public virtual void OnPEditRDown()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnOnPEditRDown(parent, e);
		}

		public virtual void OnShowHelp(int p_nHelpID)
		{
			// Carries the help ID to handlers.
			_DProtocolEditEvents_OnShowHelpEvent e = new _DProtocolEditEvents_OnShowHelpEvent(p_nHelpID);
			parent.RaiseOnOnShowHelp(parent, e);
		}

		public virtual void OnFileClose()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnOnFileClose(parent, e);
		}

	}
}
