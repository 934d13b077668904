using System;
using System.Collections;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace CommLib.Model
{
	/// <summary>
	/// Base of each plug-in's component manager: holds the host's plug-in support and system, the
	/// module catalogue and the plug-in's instrument manager, and follows the system's data sources.
	/// </summary>
	public class CmComponentManager
	{
		#region class Variables
		/// <summary>
		/// The host's plug-in support, set by the plug-in before Initialize
		/// </summary>
		protected ITlaPlugInSupport m_objTlaPlugInSupport = null;
		/// <summary>
		/// The host's system, taken from the plug-in support by Initialize
		/// </summary>
		protected static ITlaSystem m_objTlaSystem = null;
		/// <summary>
		/// The physical modules of the system, shared by all plug-ins
		/// </summary>
		private static CmModuleManager m_objModuleManager = null;
		/// <summary>
		/// The plug-in's instrument manager, created by the derived class
		/// </summary>
		protected CmInstrumentManager m_objInstrumentManager = null;
		/// <summary>
		/// The plug-in's name, used in captions and titles
		/// </summary>
		protected string m_sComponentName = "";

		private CollectionChangedHandler m_hDataSourcesChanged = null;
		private EventHandler m_hSystemDefaulted = null;
		#endregion

		#region Constructor
		public CmComponentManager()
		{
		}
		#endregion

		#region Properties
		public ITlaPlugInSupport PlugInSupport
		{
			get { return m_objTlaPlugInSupport; }
			set { m_objTlaPlugInSupport = value; }
		}

		public static ITlaSystem TlaSystem
		{
			get { return m_objTlaSystem; }
		}

		public static CmModuleManager ModuleManager
		{
			get { return m_objModuleManager; }
		}

		public CmInstrumentManager InstrumentManager
		{
			get { return m_objInstrumentManager; }
		}

		public string ComponentName
		{
			get { return m_sComponentName; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Takes the system from the plug-in support, builds the module catalogue and follows the
		/// system's data sources and its default. The derived class initializes its instrument manager afterwards.
		/// </summary>
		public void Initialize()
		{
			m_objTlaSystem = m_objTlaPlugInSupport.System;
			if (m_objModuleManager == null)
				m_objModuleManager = new CmModuleManager();
			m_objModuleManager.Initialize();
			if (m_hDataSourcesChanged == null)
			{
				m_hDataSourcesChanged = new CollectionChangedHandler(DataSourceChanged);
				m_objTlaSystem.DataSourcesChanged += m_hDataSourcesChanged;
			}
			if (m_hSystemDefaulted == null)
			{
				m_hSystemDefaulted = new EventHandler(SystemDefaulted);
				m_objTlaSystem.SystemDefaulted += m_hSystemDefaulted;
			}
		}

		/// <summary>
		/// Stops following the system's data sources and its default
		/// </summary>
		public void UnsubscribeEvents()
		{
			if (m_hDataSourcesChanged != null && m_objTlaSystem != null)
			{
				m_objTlaSystem.DataSourcesChanged -= m_hDataSourcesChanged;
				m_objTlaSystem.SystemDefaulted -= m_hSystemDefaulted;
			}
			m_hDataSourcesChanged = null;
			m_hSystemDefaulted = null;
		}

		/// <summary>
		/// Reads what this plug-in saved in a system file
		/// </summary>
		public void GetSerializationInfo(string p_sFileName, ref PlugInSavedInfo p_objPlugInSavedInfo)
		{
			Type objPlugInType = null;
			GetPlugInType(ref objPlugInType);
			p_objPlugInSavedInfo = m_objTlaPlugInSupport.GetSavedData(p_sFileName, objPlugInType);
		}

		/// <summary>
		/// A module added to the system becomes an instrument; a removed one is deleted.
		/// </summary>
		public virtual void DataSourceChanged(object source, SystemCollectionEventArgs e)
		{
			IDataSource iDataSource = (IDataSource)e.Element;
			if (m_objInstrumentManager == null || iDataSource.GetType().Name != "LAModule")
				return;
			if (e.IsElementAdded)
			{
				m_objInstrumentManager.AddInstrument(iDataSource);
			}
			else if (m_objInstrumentManager.GetInstrument(iDataSource.UserName) != null)
			{
				m_objInstrumentManager.DeleteInstrument(iDataSource.UserName);
			}
		}

		/// <summary>
		/// The setups each instrument saved in a file; the derived plug-ins that save setups fill the lists.
		/// </summary>
		public virtual void GetDataFromFile(SerializationInfo p_objInfo, ref ArrayList p_aSetupsTobeListed,
			ref ArrayList p_aSetupDescriptions, ref ArrayList p_aInstrumentNames)
		{
		}

		/// <summary>
		/// The index under which a selected setup was saved; the derived plug-ins that save setups give it.
		/// </summary>
		public virtual void GetInstrumentSetupIndex(SerializationInfo p_objInfo, string p_sSelectedSetup, ref string p_sIndex)
		{
		}

		/// <summary>
		/// The plug-in's type, under which the host keeps its saved data
		/// </summary>
		public virtual void GetPlugInType(ref Type p_objPlugInType)
		{
		}

		/// <summary>
		/// Called when the host defaults the system
		/// </summary>
		public virtual void DefaultSystem()
		{
		}

		private void SystemDefaulted(object sender, EventArgs e)
		{
			DefaultSystem();
		}

		public virtual void Dispose()
		{
			UnsubscribeEvents();
			if (m_objInstrumentManager != null)
			{
				m_objInstrumentManager.Dispose();
				m_objInstrumentManager = null;
			}
		}
		#endregion
	}
}
