/*
 * Keeps one shared manager, created lazily by GetPwInstrumentManager, that builds the PwInstrument
 * for a data source, records open protocol windows and follows the module's filter list.
 * SubscribeToFilters attaches FiltersListChanged to the module's filters and FilterNameChanged to
 * the current filter. On a list change, the filter names are rebuilt and CheckForFilter checks
 * whether the data manager's filter name is still in the list. If it is missing, the data
 * manager's lists are cleared and packet processing restarts unfiltered; if it is present, the
 * filter object is handed to the data object. ProcessData flags the data as filtered, clears the
 * lists and starts a timer whose tick restarts processing. Dispose resets the shared state only
 * when the Protocol plugin reports an empty list of other windows.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

using CommLib.Model;
using CommLib.Enums;

using ProtocolWindow.Forms;

namespace ProtocolWindow.Model
{
    /// <summary>
    /// This class manages the module and returns the instrument object
    /// </summary>
    public class PwInstrumentManager: CmInstrumentManager
    {
        #region Public or private variables used

        /// <summary>
        /// Backing field for the shared instance returned by GetPwInstrumentManager; Dispose can
        /// set it to null so that the next call builds a new manager.
        /// </summary>
        private static PwInstrumentManager m_objPwInstrumentManager = null;
        /// <summary>
        /// Instrument stored by CreateInstrument. The filter handlers read its module interface,
        /// read-only flag and filter objects through this field, so CreateInstrument or the
        /// GetCurrentInstrument setter has to run before any filter event arrives.
        /// </summary>
        private PwInstrument m_objPwInstrument = null;     //ProtocolWindowInstrument
        private PwDataManager m_objPwDataManager = null;    //ProtocolWindowDataManager
        /// <summary>
        /// Data object taken from the data manager; CheckForFilter and ProcessData set its
        /// FilterFlag and FIlter, and the timer tick sets its m_Data to null.
        /// </summary>
        private PwData m_objPwData = null;                  //ProtocolWindowData
        /// <summary>
        /// Window whose packet manager restarts processing; when it is null it is filled from the
        /// data manager's MainWindow the first time processing restarts.
        /// </summary>
        private PwMainWindowForm m_objPwMainWindowForm = null;    ///< Reference to Form
        private ArrayList m_aFilterNamesList = null;                //Holds Filter names
        /// <summary>
        /// Names of the module's filters, rebuilt by every FiltersListChanged pass and searched by
        /// CheckForFilter.
        /// </summary>
        private ArrayList m_aNewFiltersList = null;         //New filter names list
        private IFilter m_iFilter = null;
        private string m_sFilterName = null;
        private bool m_bFilterPresent = false;              //Check to see if filter is present
        /// <summary>
        /// Filter whose NameChanged event currently reaches FilterNameChanged; it has to be
        /// unsubscribed before it is replaced, otherwise the old filter keeps raising events into
        /// this manager.
        /// </summary>
        private IFilter m_iCurrentFilter = null;
        /// <summary>
        /// New name recorded by CheckForNameChanged when a filter is renamed; FiltersListChanged
        /// moves the data manager to this name when it differs from the stored filter name.
        /// </summary>
        private string m_sChangedName = null;
        private IFilters m_iFilters = null;                 //List containing filters
        /// <summary>
        /// Stays true until ProcessData runs; CheckForFilter and FilterNameChanged apply a filter
        /// only while it is true, and Dispose sets it back to true.
        /// </summary>
        public bool m_bDataNotProcessed = true;

        /// <summary>
        /// FiltersListChanged sets this to true before calling CheckForFilter; when CheckForFilter
        /// finds the filter it resets the flag to false instead of calling ProcessData.
        /// </summary>
        private bool m_bAdded = false;
        /// <summary>
        /// Windows Forms timer that defers the restart of packet processing after a filter is
        /// applied; its tick handler stops it, so it fires once per Start.
        /// </summary>
        private Timer m_iFilterTimer = null;
        /// <summary>
        /// Protocol windows added through GetListOfProtocolWindows; PwInstrument.ModuleLoaded walks
        /// this list to check framers and set marks on each window.
        /// </summary>
        public ArrayList m_aProtocolWindowList = new ArrayList();

        private Protocol m_objProtocol = null; 

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public PwInstrumentManager()
        {
        }

        /// <summary>
        /// Initializes the instrument manager
        /// </summary>
        public void Initialize()
        {
            base.Initialize();

            // An existing timer is reused, but the Tick handler is attached on every call to
            // Initialize; DisposeFilterTimer detaches one subscription and disposes the timer.
            if (m_iFilterTimer == null)
                m_iFilterTimer = new Timer();

            m_iFilterTimer.Tick += new EventHandler(TimerEventProcessorForFilter);
        }

        public void DisposeFilterTimer()
        {
            if (m_iFilterTimer != null)
            {
                // Removing a newly built delegate works because delegates compare equal by target
                // and method, so this matches the one added in Initialize.
                m_iFilterTimer.Tick -= new EventHandler(TimerEventProcessorForFilter);
                m_iFilterTimer.Dispose();
                m_iFilterTimer = null;
            }
        }
        /// <summary>
        /// Method to add an instrument
        /// </summary>
        /// <param name="p_sNewInstrumentName">Instrument name</param>
        override public void AddInstrument(string p_sNewInstrumentName)
        {
        }

        /// <summary>
        /// Method to delete an instrument
        /// </summary>
        /// <param name="p_sInstrumentName">Instrument name</param>
        override public void DeleteInstrument(string p_sInstrumentName)
        {
        }

        /// <summary>
        /// Override method to create an instrument
        /// </summary>
        /// <param name="p_objDataSource">Datasource</param>
        /// <returns></returns>
        override public CmInstrument CreateInstrument(IDataSource p_objDataSource)
        {
            PwInstrument objPwInstrument = new PwInstrument();
            // Stored before Initialize runs, so each call replaces the instrument that the filter
            // handlers and GetCurrentInstrument use.
            m_objPwInstrument = objPwInstrument;
            objPwInstrument.Initialize(p_objDataSource);

            return objPwInstrument;
        }

        /// <summary>
        /// Returns the instance of PwInstrumentManager
        /// </summary>
        /// <returns>PwInstrumentManager</returns>
        static public PwInstrumentManager GetPwInstrumentManager()
        {
            // Created on the first call; later calls return the same object until Dispose sets the
            // field back to null.
            if (m_objPwInstrumentManager == null)
            {
                m_objPwInstrumentManager = new PwInstrumentManager();
            }

            return m_objPwInstrumentManager;
        }

        /// <summary>
        /// Method to get the index of a datasource
        /// </summary>
        /// <param name="p_iDataSource">DatasOurce</param>
        /// <returns>Index of the datasource</returns>
        override public int IndexofDataSource(IDataSource p_iDataSource)
        {
            // Counts only data sources whose runtime type name is exactly "LAModule", so the
            // result is a position among those modules, not in the whole list. Example: for the
            // list [LAModule A, other B, LAModule C] and C as the argument, A raises the count to
            // 1, B is skipped and C matches, so the method returns 1. An unmatched source gives
            // -1.
            int iLAModuleCount = 0;
            for (int i = 0; i < m_aDataSourceList.Count; i++)
            {
                IDataSource iIDataSource = (IDataSource)m_aDataSourceList[i];
                string sObjectName = iIDataSource.GetType().Name;
                if (string.CompareOrdinal(sObjectName, "LAModule") == 0)
                {
                    if (p_iDataSource == iIDataSource)
                        return iLAModuleCount;
                    iLAModuleCount++;
                }
            }

            return -1;
        }

        /// <summary>
        /// Read/Write property
        /// </summary>
        public PwInstrument GetCurrentInstrument
        {
            get
            {
                return m_objPwInstrument;
            }
            set
            {
                m_objPwInstrument = value;
            }
        }

        /// <summary>
        /// Method to set the Data manager
        /// </summary>
        /// <param name="p_objPwDataManager">DataManager</param>
        public void SetDataManager(ref PwDataManager p_objPwDataManager)
        {
            m_objPwDataManager = p_objPwDataManager;
        }

        /// <summary>
        /// Method to obtain the data manager
        /// </summary>
        public PwDataManager DataManager
        {
            get
            {
                // Both branches return the field's value, which is null until SetDataManager has
                // been called.
                if (m_objPwDataManager != null)
                    return m_objPwDataManager;
                else
                    return null;
            }
        }

        /// <summary>
        /// Method to track the number of protocol windows opened in Plugin
        /// </summary>
        public void GetListOfProtocolWindows(PwMainWindowForm p_objPwMainWindowForm)
        {
            // The list is created again after Dispose has set it to null; no duplicate check is
            // made, so a window passed twice is listed twice.
            if (m_aProtocolWindowList == null)
                m_aProtocolWindowList = new ArrayList();

            m_aProtocolWindowList.Add(p_objPwMainWindowForm);
        }

        /// <summary>
        /// Handles changes of the filters list
        /// </summary>
        private void FiltersListChanged(Object sender, ObjectEventArgs e)
        {
            if (m_objPwDataManager != null)
            {
                m_sFilterName = m_objPwDataManager.FilterName;

                // A rename recorded by CheckForNameChanged is applied here: the data manager and
                // the NameChanged subscription move to the new name before the list is rescanned.
                if (m_sChangedName != null && string.CompareOrdinal(m_sChangedName, m_sFilterName) != 0)
                {
                    SubscribeToNewFilter(m_sChangedName);
                }

            }
            // Needs the instrument from CreateInstrument; for a read-only instrument the name list
            // is not rebuilt and no check runs.
            ILAModule module = m_objPwInstrument.ModuleInterface;
            bool bReadOnly = m_objPwInstrument.ReadOnly;

            if (!bReadOnly)
            {
                IFilters filters = module.GetFiltersObject();
                ArrayList list = filters.List;
                
                // The old name list is cleared and dropped; both branches set m_bAdded, so it is
                // always true when CheckForFilter runs from here.
                if (m_aNewFiltersList != null)
                {
                    m_bAdded = true;
                    m_aNewFiltersList.Clear();
                    m_aNewFiltersList = null;
                }
                else if (m_aNewFiltersList == null)
                {
                    m_bAdded = true;
                }

                // When the module returns no list, this list stays empty and CheckForFilter treats
                // the filter as absent.
                m_aNewFiltersList = new ArrayList();
                if( list != null )
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        m_iFilter = (IFilter)list[i];
                        string sName = m_iFilter.Name;
                        m_aNewFiltersList.Add(sName);
                    }
                }
                CheckForFilter();
            }
        }
        
        /// <summary>
        /// Method to check for the filter
        /// </summary>
        private void CheckForFilter()
        {
            if (m_objPwDataManager != null)
            {
                m_sFilterName = m_objPwDataManager.FilterName;
                m_objPwData = m_objPwDataManager.Data;
                // The flag is cleared first, so with an empty filter list the filter counts as
                // absent.
                m_bFilterPresent = false;
                // Ordinal, case-sensitive search. Example: with filter name "Addr" and names
                // ["addr", "Addr"], the first entry fails, the second matches and the loop stops
                // with the flag set.
                for (int i = 0; i < m_aNewFiltersList.Count; i++)
                {
                    if (string.CompareOrdinal(m_sFilterName, m_aNewFiltersList[i].ToString()) == 0)
                    {
                        m_bFilterPresent = true;
                        break;
                    }
                    else
                        m_bFilterPresent = false;
                }

                if (m_bFilterPresent == false)
                {
                    // set the FilterFlag. This is used to indicate to the PwData.ReduceBy 
                    // the list of packets has been reduced.
                    if ( m_objPwData != null )
                        m_objPwData.FilterFlag = false;
                    RevertToUnFilteredData();
                }
                else if (m_bFilterPresent == true)
                {
                    // The live filter object is fetched by name and given to the data object for
                    // record reduction.
                    m_iCurrentFilter = m_objPwInstrument.GetFilterObject(m_sFilterName);

                    if ( m_objPwData != null )
                        m_objPwData.FIlter = m_iCurrentFilter;

                    // The filter is applied only while no data has been processed since the last
                    // Dispose.
                    if (m_bDataNotProcessed == true)
                    {
                        if (m_bAdded == false)
                            ProcessData();
                        else
                            m_bAdded = false;
                    }
                }
            }
        }

        private void Donothing()
        {

        }

        /// <summary>
        /// Clears the data manager's lists, then restarts processing through the window's packet
        /// manager; the window is taken from the data manager when it is not stored yet, and that
        /// MainWindow must not be null.
        /// </summary>
        private void  RevertToUnFilteredData()
        {
            // delete any data resulting from a previous filter before trying to re-apply it
            // to new data.
            ClearAllListsofDataManager();

            if (m_objPwMainWindowForm != null)
            {
                m_objPwMainWindowForm.m_objPwPacketManager.BeginDataProcessing();
            }

            else if (m_objPwMainWindowForm == null && m_objPwDataManager != null)
            {
                m_objPwMainWindowForm = m_objPwDataManager.MainWindow;
                m_objPwMainWindowForm.m_objPwPacketManager.BeginDataProcessing();
            }
        }

        private void ProcessData()
        {
            // Cleared first, so filter events that follow do not apply the filter again. It is
            // cleared even when there is no data manager, and then nothing else happens.
            m_bDataNotProcessed = false;
            if (m_objPwMainWindowForm == null)
            {
                if (m_objPwDataManager != null)
                {
                    m_objPwMainWindowForm = m_objPwDataManager.MainWindow;
                    m_objPwData = m_objPwDataManager.Data;

                    // indicate to the PwData.ReduceRecords that a Filter has been applied
                    m_objPwData.FilterFlag = true;

                    // Both branches clear the lists and start the timer; only this first-time
                    // branch, taken when no window is stored yet, also calls ValidateRecordAccess.
                    // Processing itself restarts on the timer tick, not here.
                    ClearAllListsofDataManager();

                    m_objPwData.ValidateRecordAccess();

                    m_iFilterTimer.Enabled = true;
                    m_iFilterTimer.Start();

                }
            }
            else
            {
                if (m_objPwDataManager != null)
                {
                    m_objPwData = m_objPwDataManager.Data;

                    // indicate to the PwData.ReduceRecords that a Filter has been applied
                    m_objPwData.FilterFlag = true;

                    ClearAllListsofDataManager();

                    m_iFilterTimer.Enabled = true;
                    m_iFilterTimer.Start();
                }
            }
        }

        /// <summary>
        /// Each of the four lists is cleared and set to null, so later code finds null rather than
        /// old entries; lists that are already null are skipped.
        /// </summary>
        private void ClearAllListsofDataManager()
        {
            if (m_objPwDataManager != null)
            {
                if (m_objPwDataManager.m_aFilterSampleList != null)
                {
                    m_objPwDataManager.m_aFilterSampleList.Clear();
                    m_objPwDataManager.m_aFilterSampleList = null;
                }

                if (m_objPwDataManager.m_aPacketList != null)
                {
                    m_objPwDataManager.m_aPacketList.Clear();
                    m_objPwDataManager.m_aPacketList = null;
                }

                if (m_objPwDataManager.m_aSampleList != null)
                {
                    m_objPwDataManager.m_aSampleList.Clear();
                    m_objPwDataManager.m_aSampleList = null;
                }

                if (m_objPwDataManager.m_aTimestampList != null)
                {
                    m_objPwDataManager.m_aTimestampList.Clear();
                    m_objPwDataManager.m_aTimestampList = null;
                }
            }
        }

        /// <summary>
        /// Specialized filter sub/unsub Methods
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">ObjectEventArgs</param>
        public void FilterDefinitionChanged(Object sender, ObjectEventArgs e)
        {
        }

        private void FilterDecsriptionChanged(Object sender, ObjectEventArgs e)
        {
            IFilter pwFilter = (IFilter)e.Source;
        }

        /// <summary>
        /// Handles the name change of the current filter
        /// </summary>
        public void FilterNameChanged(Object sender, ObjectEventArgs e)
        {
            // The sender is taken as the renamed filter and becomes the current filter before the
            // name check.
            IFilter pwFilter = (IFilter)e.Source;
            ILAModule module = m_objPwInstrument.ModuleInterface;
            bool bReadOnly = m_objPwInstrument.ReadOnly;

            m_iCurrentFilter =(IFilter) sender;
            m_sFilterName = m_iCurrentFilter.Name;
            bool bValue = CheckForNameChanged( m_iCurrentFilter );
            // False means the filter's name still equals the data manager's filter name; for an
            // instrument that is not read-only, the subscription is then renewed and, if no data
            // has been processed yet, the filter is applied. A real rename is left for
            // FiltersListChanged, which uses the recorded m_sChangedName.
            if (bValue == false)
            {
                if (!bReadOnly)
                {
                    SubscribeToNewFilter(m_sFilterName);

                    if (m_bDataNotProcessed == true)
                        ProcessData();
                    
                }
            }
            else 
            {
                Donothing();
            }
        }

        /// <summary>
        /// Method to check if the filtername has changed
        /// </summary>
        /// <param name="p_iFilter"> Filter object</param>
        /// <returns>Flag value</returns>
        private bool CheckForNameChanged(IFilter p_iFilter)
        {
            if (m_objPwDataManager != null)
            {
                m_objPwData = m_objPwDataManager.Data;
                m_sChangedName = p_iFilter.Name;
                m_sFilterName = m_objPwDataManager.FilterName;
                
                // Example: with "F1" stored in the data manager and a filter renamed to "F2",
                // m_sChangedName becomes "F2" and the result is true. Without a data manager the
                // result is always false.
                if ( string.CompareOrdinal(m_sChangedName, m_sFilterName) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method which follows unsubscribing of the filter
        /// </summary>
        private void UnsubscribeCurrentFilter()
        {
            if (m_iCurrentFilter != null)
            {
                m_iCurrentFilter.NameChanged -= new ObjectEventHandler(FilterNameChanged);
            }
        }

        /// <summary>
        /// Method which follows subscribing of the filter
        /// </summary>
        private void SubscribeCurrentFilter()
        {
            if (m_iCurrentFilter != null)
            {
                m_iCurrentFilter.NameChanged += new ObjectEventHandler(FilterNameChanged);
            }
        }

        /// <summary>
        /// Method which subscribes to a new filter
        /// </summary>
        /// <param name="p_sFilterName"> Name of the new filter</param>
        private void SubscribeToNewFilter(string p_sFilterName)
        {
            if (m_objPwDataManager != null)
            {
                // The unsubscribe has to happen before m_iCurrentFilter is replaced, otherwise the
                // handler stays attached to the old filter.
                UnsubscribeCurrentFilter();

                m_objPwDataManager.FilterName = p_sFilterName;
                m_iCurrentFilter = m_objPwInstrument.GetFilterObject(p_sFilterName);

                SubscribeCurrentFilter();
            }
        }

        /// <summary>
        /// Method which unsubscribes from the filters event
        /// </summary>
        override public void Dispose()
        {
            ArrayList aObjList = null;
            // PlugIn must be set before Dispose runs; the check returns a list of the other
            // protocol windows that are still open.
            aObjList = m_objProtocol.CheckForPresenceOFOtherProtocolWindows();

            if (aObjList != null)
            {
                // Only when that list is empty does Dispose close the data sources and drop the
                // timer and the shared instance; filter subscriptions and name state are reset
                // whatever the count.
                if (aObjList.Count == 0)
                {
                    base.Dispose(); //Dispose all datasources
                }
                UnsubscribeFilters();

                if (m_aFilterNamesList != null)
                {
                    m_aFilterNamesList.Clear();
                    m_aFilterNamesList = null;
                }
                if (m_aNewFiltersList != null)
                {
                    m_aNewFiltersList.Clear();
                    m_aNewFiltersList = null;
                }
                m_iFilter = null;
                m_sFilterName = null;
                m_bFilterPresent = false;
                UnsubscribeCurrentFilter();
                m_iCurrentFilter = null;
                m_sChangedName = null;
                m_iFilters = null;
                m_bDataNotProcessed = true;

                if (m_iFilterTimer != null && aObjList.Count == 0)
                {
                    m_iFilterTimer = null;
                }
                if (aObjList.Count == 0)
                    if (m_objPwInstrumentManager != null)
                        m_objPwInstrumentManager = null;
            }
            else if (aObjList == null)
            {
                // When the plugin returns no list, only the shared instance is dropped; the filter
                // state stays as it is.
                if (m_objPwInstrumentManager != null)
                    m_objPwInstrumentManager = null;
            }

            // The window list is cleared and set to null in every case; GetListOfProtocolWindows
            // creates it again.
            if (m_aProtocolWindowList != null)
            {
                m_aProtocolWindowList.Clear();
            }
            m_aProtocolWindowList = null;

        }

        /// <summary>
        /// Method which makes each filter subscription 
        /// </summary>
        /// <param name="p_iFilter">IFilter object</param>
        public void SubscribeToFilters(ref IFilter p_iFilter)
        {
            ILAModule module = m_objPwInstrument.ModuleInterface;
            m_aFilterNamesList = m_objPwInstrument.GetAllFilters;
            m_iFilters = (IFilters)module.GetFiltersObject();

            // The current filter is replaced only when a filter is passed in; otherwise the filter
            // already held is subscribed again.
            if (p_iFilter != null)
                m_iCurrentFilter = p_iFilter;

            SubscribeCurrentFilter();

            // Each call adds another ListChanged subscription; UnsubscribeFilters removes one.
            m_iFilters.ListChanged += new ObjectEventHandler(FiltersListChanged);
        }

        /// <summary>
        /// Method to unsubscribe Filters event
        /// </summary>
        public void UnsubscribeFilters()
        {
            if (m_iFilters != null)
            {
                    m_iFilters.ListChanged -= new ObjectEventHandler(FiltersListChanged);
            }
        }

        /// <summary>
        /// Method called to refresh filters
        /// </summary>
        /// <param name="myObject"></param>
        /// <param name="myEventArgs"></param>
        public void TimerEventProcessorForFilter(Object myObject, EventArgs myEventArgs)
        {
            // Stopping first makes each Start in ProcessData give a single tick. The lists and
            // m_Data are then cleared so that processing restarts from the beginning, using the
            // window that ProcessData or RevertToUnFilteredData stored.
            if (m_iFilterTimer != null)
                m_iFilterTimer.Stop();
            ClearAllListsofDataManager();
            if( m_objPwData != null )
                m_objPwData.m_Data = null;
            m_objPwMainWindowForm.m_objPwPacketManager.BeginDataProcessing();
        }

        /// <summary>
        /// Read/write property used to obtain the Protocol plugin objec
        /// </summary>
        public Protocol PlugIn
        {
            // Must be set before Dispose, which asks this plugin for the other protocol windows
            // that are open.
            get { return m_objProtocol;  }
            set { m_objProtocol = value; }
        }
    }
}
