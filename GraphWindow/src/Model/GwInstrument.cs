using System.Collections;
using CommLib.Model;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Model
{
	/// <summary>
	/// A logic-analyzer module as the Graph window sees it: its channel groups and acquisition,
	/// and the module and filter list changes it passes on to the graph windows.
	/// </summary>
	public class GwInstrument : CmInstrument
	{
		#region Public or private variables used
		private IFilters m_iFilters = null;
		private ObjectEventHandler m_eFiltersListChanged = null;
		#endregion

		/// <summary>
		/// Default constructor
		/// </summary>
		public GwInstrument()
		{
		}

		/// <summary>
		/// The graph window's channel groups pass group name and channel changes on to the windows.
		/// </summary>
		override public void CreateChannelGroupManager()
		{
			m_objCmChannelGroupManager = new GwChannelGroupManager();
		}

		/// <summary>
		/// Initializes the instrument and follows its module's filter list
		/// </summary>
		override public bool Initialize(IDataSource p_objDataSource)
		{
			base.Initialize(p_objDataSource);

			if (ModuleInterface != null && m_eFiltersListChanged == null)
			{
				m_iFilters = ModuleInterface.GetFiltersObject();
				m_eFiltersListChanged = new ObjectEventHandler(FiltersListChanged);
				m_iFilters.ListChanged += m_eFiltersListChanged;
			}
			return true;
		}

		/// <summary>
		/// The Graph window keeps no setups
		/// </summary>
		override public void GetSetupList(out ArrayList p_aSetupNameList)
		{
			p_aSetupNameList = new ArrayList();
		}

		override public void GetSetupList(string p_sFileName, out ArrayList p_aSetupNameAndDesc)
		{
			p_aSetupNameAndDesc = new ArrayList();
		}

		override public void AddSetups(string p_sFileName, ArrayList p_aSetupNameList)
		{
		}

		/// <summary>
		/// The module was loaded: every graph window reads its series again
		/// </summary>
		override public void ModuleLoaded(ref ILAModule p_iLAModule)
		{
			if (GwComponentManager.ComponentManager != null)
				GwComponentManager.ComponentManager.InvokeModuleLoadedEvent();
		}

		/// <summary>
		/// The module was renamed: every graph window renames it in its series
		/// </summary>
		override public void ModuleNameChanged(ref string p_sOldModuleName, ref string p_sInstrumentName)
		{
			if (GwComponentManager.ComponentManager != null)
				GwComponentManager.ComponentManager.UpdateModuleNameChanged(ref p_sOldModuleName, ref p_sInstrumentName);
		}

		/// <summary>
		/// A filter was added to or removed from the module
		/// </summary>
		private void FiltersListChanged(object sender, ObjectEventArgs e)
		{
			GwInstrument objGwInstrument = this;
			if (GwComponentManager.ComponentManager != null)
				GwComponentManager.ComponentManager.FilterListChanged(ref objGwInstrument);
		}

		override public void Dispose()
		{
			if (m_iFilters != null && m_eFiltersListChanged != null)
				m_iFilters.ListChanged -= m_eFiltersListChanged;
			m_eFiltersListChanged = null;
			base.Dispose();
		}
	}
}
