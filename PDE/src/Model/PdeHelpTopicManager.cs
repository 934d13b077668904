/*
 * Lazily creates a single shared manager that holds the host's plug-in support object and forwards
 * help topic IDs to it with an empty second argument. Pde.Initialize sets PlugInSupport, and the
 * stack editor's help event later calls ShowHelpTopic.
 */
using System.Windows.Forms;
using System.Media;

//add assembly references to make ITlaPlugInSupport accessible
using Zalrotor.LogicAnalyzer.TpiNet;

using PDE.Forms;

namespace PDE.Model
{
	#region Class

	public class PdeHelpTopicManager
	{
		static PdeHelpTopicManager m_objHelpTopicManager = null;

		//Member to hold registered PlugInSupport object
		private ITlaPlugInSupport m_objPlugInSupport = null;

		public PdeHelpTopicManager()
		{
			// Constructor
		}

		public ITlaPlugInSupport PlugInSupport
		{
			get
			{
				return m_objPlugInSupport;
			}
			set
			{
				m_objPlugInSupport = value;
			}
		}

		public static PdeHelpTopicManager GetHelpTopicManager() 
		{
			if (m_objHelpTopicManager == null)
			{
				m_objHelpTopicManager = new PdeHelpTopicManager();
			}
			return m_objHelpTopicManager;
		} 

		public void ShowHelpTopic(int p_nTopicID)
		{
			PlugInSupport.ShowHelpTopic(p_nTopicID, "");
		}
		
	}
	#endregion
}
