/*
 * Acts as a single shared component manager for the graph window plug-in. On its first request it
 * builds the instrument, graph window and data managers. It keeps a list of open graph window
 * forms and forwards filter, module, channel group and data-source-removal notifications to each
 * registered form in turn. When the last form unregisters, it disposes the managers and clears the
 * shared instance, so the next GetGwComponentManager call builds and initializes a new one.
 */
using System.Collections;
using System.Diagnostics;
using System.Threading; 
using Zalrotor.LogicAnalyzer.Common;
using CommLib.Model;
using GraphWindow.Dialogs;
using GraphWindow.Forms;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace GraphWindow.Model
{
	/// <summary>
	/// This class creates an instance of manager objects and starts the required event handling
	/// that is required for the entire GW plug-in.
	/// </summary>
	public class GwComponentManager : CmComponentManager
	{
		/// <summary>
		/// Shared instance, assigned by GetGwComponentManager and cleared by InvokeDefaultSystem.
		/// </summary>
		private static GwComponentManager m_objGwComponentManager = null;
		private GwManager m_objGwManager = null;
		private GwInstrumentManager m_objGwInstrumentManager = null;
		private GwDataManager m_objGwDataManager = null;
		ManualResetEvent m_objOperationStopEvent = new ManualResetEvent(false);

		/// <summary>
		/// Open forms that receive the broadcasts below; each loop casts entries to
		/// GwGraphWindowForm, so only forms may be added here.
		/// </summary>
		private ArrayList m_aGraphWindowList = new ArrayList();

		public GwComponentManager()
		{

		}
		
		/// <summary>
		/// Initializes the instrument, graph window and data managers.
		/// </summary>
		/// <returns>Always 0.</returns>
		public long Initialize()
		{
			base.Initialize();
			
			// Runs before the managers are built, and only unsubscribes when
			// DefaultEventHandler.m_nCounter is above 1.
			UnSubscribeDataSourceChangeEvent();
			m_objGwInstrumentManager = GwInstrumentManager.GetGwInstrumentManager();
			// Also stored in the base-class field so base-class code works with the graph window
			// instrument manager.
			m_objInstrumentManager = m_objGwInstrumentManager;
			m_objGwInstrumentManager.Initialize();
		
			m_objGwManager = new GwManager();
			m_objGwManager.Initialize();
			// The graph window manager is initialized first and then handed the instrument
			// manager; the data manager below receives both that manager and this component
			// manager.
			m_objGwManager.SetInstrumentManager(ref m_objGwInstrumentManager);

			m_objGwDataManager = GwDataManager.GetGwDataManager();
			m_objGwDataManager.Initialize(ref m_objGwInstrumentManager,this);

			return(0);
		}

		public void UpdateFilterData(GwInstrument p_objGwInstrument, IFilter p_objFilter)
		{
			// Forms are notified in registration order; with no forms registered, nothing happens.
			for(int index = 0; index < m_aGraphWindowList.Count; index++)
			{
				GwGraphWindowForm l_objGwGraphWindowForm = (GwGraphWindowForm)m_aGraphWindowList[index];
				l_objGwGraphWindowForm.UpdateFilterData(p_objGwInstrument, p_objFilter);
			}
		}

		/// <summary>
		/// This method would be called whenever there is any change in the Filter list.
		/// </summary>
		/// <param name="p_objInstrument">
		///  GwInstrument object
		/// </param>
		public void FilterListChanged(ref GwInstrument p_objInstrument)
		{
			for(int index = 0; index < m_aGraphWindowList.Count; index ++)
			{
				GwGraphWindowForm l_objGwGraphWindowForm = (GwGraphWindowForm)m_aGraphWindowList[index];
				l_objGwGraphWindowForm.FilterListChanged(ref p_objInstrument);
			}
		}
	
		public void UpdateFilterNames(string l_sPreviousFilterName, string l_sCurrentFilterName)
		{
			for(int index = 0; index < m_aGraphWindowList.Count; index ++)
			{
				GwGraphWindowForm l_objGwGraphWindowForm = (GwGraphWindowForm)m_aGraphWindowList[index];
				l_objGwGraphWindowForm.UpdateFilterNames(l_sPreviousFilterName, l_sCurrentFilterName);
			}
		}

		public void InvokeModuleLoadedEvent()
		{
			for(int index = 0; index < m_aGraphWindowList.Count; index ++)
			{
				GwGraphWindowForm l_objGwGraphWindowForm = (GwGraphWindowForm)m_aGraphWindowList[index];
				l_objGwGraphWindowForm.InvokeModuleLoadedEvent();
			}
		}

		public void UpdateModuleNameChanged(ref string p_sOldModuleName, ref string p_sNewModuleName)
		{
			for(int index = 0; index < m_aGraphWindowList.Count; index ++)
			{
				GwGraphWindowForm l_objGwGraphWindowForm = (GwGraphWindowForm)m_aGraphWindowList[index];
				l_objGwGraphWindowForm.UpdateModuleNameChanged(ref p_sOldModuleName, ref p_sNewModuleName);
			}
		}

		public void RegisterGraphWindow(GwGraphWindowForm p_objGwGraphWindowForm)
		{
			// Duplicates are not checked, so a form added twice receives every broadcast twice and
			// needs two unregister calls before the list empties.
			m_aGraphWindowList.Add(p_objGwGraphWindowForm);
		}

		public void UnRegisterGraphWindow(GwGraphWindowForm p_objGwGraphWindowForm)
		{
			// ArrayList.Remove removes only the first matching entry and ignores a form that is
			// not in the list, but the empty-list check below still runs.
			m_aGraphWindowList.Remove(p_objGwGraphWindowForm);
			if(m_aGraphWindowList.Count == 0)
			{
				// Closing the last registered form tears down all managers.
				InvokeDefaultSystem();
			}
		}

		public void InvokeDefaultSystem()
		{
			DefaultEventHandler l_objDefaultEventHandler = DefaultEventHandler.GetDefaultEventHandler();
			// The graph counter is reset before any manager is disposed.
			l_objDefaultEventHandler.ResetGraphCounter();

			if(m_objGwManager != null)
			{
				m_objGwManager.Dispose();
				m_objGwManager = null;
			}
			if(m_objGwDataManager != null)
			{
				m_objGwDataManager.Dispose();
				m_objGwDataManager = null;
			}
			// The shared instance is disposed and cleared only if it is this object, so a later
			// GetGwComponentManager call creates and initializes a fresh manager.
			if(m_objGwComponentManager == this)
			{
				m_objGwComponentManager.Dispose();
				m_objGwComponentManager = null;
			}
			// The instrument manager reference is dropped here but not disposed.
			m_objGwInstrumentManager = null;
		}

		public GwDataManager GetGwDataManager()
		{
			return m_objGwDataManager;
		}
		
		public void CreateSeriesData(GwSeries p_objGwSeries)
		{
			// After InvokeDefaultSystem has run, m_objGwDataManager is null, so this call throws
			// NullReferenceException.
			m_objGwDataManager.CreateSeriesData(p_objGwSeries);
		}

		public void DeleteSeriesData(GwSeries p_objGwSeries)
		{
			m_objGwDataManager.DeleteSeriesData(p_objGwSeries);
		}
			
		/// <summary>
		/// Method handles creation of the new graph window wizard.
		/// </summary>
		public GwNewGraphWindowWizard CreateGraphWindowWizard()
		{
			// Likewise throws NullReferenceException once teardown has set m_objGwManager to null.
			return m_objGwManager.CreateGraphWindowWizard();
		}

		public void UpdateMainGraphWindow(IDataSource p_iDataSource, CmChannelGroup p_objChannelgroup)
		{
			for(int index = 0; index < m_aGraphWindowList.Count; index++)
			{
				GwGraphWindowForm l_objGwGraphForm = (GwGraphWindowForm)m_aGraphWindowList[index];
				// Each form clears its data for the given source and channel group.
				l_objGwGraphForm.ClearChannelGroupData(p_iDataSource, p_objChannelgroup);
			}
		}

		public override void DefaultSystem()
		{
		}

		public override void DataSourceChanged(object source,SystemCollectionEventArgs e)
		{			
			try
			{
				System.Diagnostics.Trace.WriteLine("IN THE DATASOURCE CHANGE EVENT");
				// Only removals are handled here: every form drops the merged module whose name
				// matches the removed source's UserName. The base handler then runs for both
				// additions and removals.
				if(!e.IsElementAdded)
				{
					string l_sModuleName = ((IDataSource) e.Element).UserName;
					for(int index = 0; index < m_aGraphWindowList.Count; index ++)
					{
						GwGraphWindowForm l_objGwGraphWindowForm = (GwGraphWindowForm)m_aGraphWindowList[index];
						l_objGwGraphWindowForm.DeleteMergedModule(l_sModuleName);				
					}
				}
				base.DataSourceChanged(source,e);
			}
			catch
			{
				// Any exception, including a failed cast of e.Element or an error thrown by a
				// form, ends up here after a trace line, and base.DataSourceChanged is skipped if
				// the error came first.
				System.Diagnostics.Trace.WriteLine("Error in GwComponentManager::DataSourceChanged");
			}
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		public static GwComponentManager GetGwComponentManager(ITlaPlugInSupport support)
		{
			// Lazy creation: PlugInSupport is set before Initialize runs. The support argument is
			// used only on the first call; later calls return the existing instance.
			if(m_objGwComponentManager == null)
			{
				m_objGwComponentManager = new GwComponentManager();
				m_objGwComponentManager.PlugInSupport = support;
				m_objGwComponentManager.Initialize();
			}
			return m_objGwComponentManager;
		}
		public static GwComponentManager ComponentManager
		{
			get
			{
				// Returns null before the first GetGwComponentManager call and after teardown.
				return m_objGwComponentManager;
			}
		}

		public void UnSubscribeDataSourceChangeEvent()
		{
			if(DefaultEventHandler.m_nCounter > 1)
			{
				UnsubscribeEvents();
			}
		}
		public void SetChannelGroupNameChanged(ref string p_sOldGroupName, ref string p_sChannelGroupName)
		{
			for(int index = 0; index < m_aGraphWindowList.Count; index ++)
			{
				GwGraphWindowForm l_objGwGraphWindowForm = (GwGraphWindowForm)m_aGraphWindowList[index];
				l_objGwGraphWindowForm.SetChannelGroupNameChanged(ref p_sOldGroupName, ref p_sChannelGroupName);
			}
		}

		public void SetChannelGroupListChanged(ref string p_sLAModuleName, ref ArrayList p_aGroupList)
		{
			for(int index = 0; index < m_aGraphWindowList.Count; index ++)
			{
				GwGraphWindowForm l_objGwGraphWindowForm = (GwGraphWindowForm)m_aGraphWindowList[index];
				// Both arguments are passed by reference to each form in turn, so a change one
				// form makes is seen by the forms after it.
				l_objGwGraphWindowForm.SetChannelGroupListChanged(ref p_sLAModuleName, ref p_aGroupList);
			}
		}

	}
}
