using GraphWindow.Dialogs;

namespace GraphWindow.Model
{
	/// <summary>
	/// Creates the new graph window wizard on the shared instrument manager.
	/// </summary>
	public class GwManager
	{
		private GwInstrumentManager m_objGwInstrumentManager = null;
		private GwNewGraphWindowWizard m_objGwNewGraphWindowWizard = null;

		public GwManager()
		{
		}

		public void Initialize()
		{
			m_objGwNewGraphWindowWizard = null;
		}

		public void SetInstrumentManager(ref GwInstrumentManager p_objGwInstrumentManager)
		{
			m_objGwInstrumentManager = p_objGwInstrumentManager;
		}

		/// <summary>
		/// A new wizard each time, so each new window starts from the first page.
		/// </summary>
		public GwNewGraphWindowWizard CreateGraphWindowWizard()
		{
			m_objGwNewGraphWindowWizard = new GwNewGraphWindowWizard();
			m_objGwNewGraphWindowWizard.SetInstrumentManager(ref m_objGwInstrumentManager);
			return m_objGwNewGraphWindowWizard;
		}

		public void Dispose()
		{
			if (m_objGwNewGraphWindowWizard != null)
			{
				m_objGwNewGraphWindowWizard.Dispose();
				m_objGwNewGraphWindowWizard = null;
			}
			m_objGwInstrumentManager = null;
		}
	}
}
