using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using CommLib.Enums;
using CommLib.Model;

using BusScope.Forms;

namespace BusScope.Model
{
    /// <summary>
    /// Summary description for BsComponentManager.
    /// </summary>
    public class BsComponentManager : CmComponentManager
    {
        /// <summary>
        /// The service and plug-in support are static so BsDataManager and other model classes can
        /// reach them through the static properties without holding a manager reference; both stay
        /// null until Initialize has run.
        /// </summary>
        private static Zalrotor.LogicAnalyzer.TpiNet.IBusScopeService m_iBsService = null;
        private static Zalrotor.LogicAnalyzer.TpiNet.ITlaPlugInSupport m_objBsPlugInSupport = null;

        //Manager variables
        private System.Type m_objPlugInType = null;

        //Main Form
        private BsMainWindowForm m_cBsMainWnd = null;
        //Event handlers
        private Zalrotor.LogicAnalyzer.TpiNet.AnalysisStoppedHandler m_hAnalysisStoped = null;

        //Basic variables
        private static BsInstrument m_objCurrentInstrument = null;
        /// <summary>
        /// These "current" fields are kept in step by the CurrentData setter; assign through
        /// CurrentData rather than directly, or the setup, eye data and properties will point at a
        /// different data set than CurrentData.
        /// </summary>
        private static BsData m_objCurrentData = null;
        private static BsSetup m_objCurrentSetup = null;
        private static BsEyeData m_objCurrentEyeData = null;
        private static BsEyeProperties m_objCurrentEyeProperties = null;
        private static BsMeasurementProperties m_objCurrentMeasurementProperties = null;

        /// <summary>
        /// Copied into the base m_sComponentName by Initialize, and used as the caption of message
        /// boxes.
        /// </summary>
        private static string m_sBsComponentName = "iVerify";
        /// <summary>
        /// Set by the constructor, so the most recently constructed manager is the one returned by
        /// GetBsComponentManager.
        /// </summary>
        private static BsComponentManager m_objBsComponentManager = null;
        /// <summary>
        /// Holds saved data only during Initialize; BsDataManager.Initialize reads it through
        /// SavedInfo while the instrument manager loads, and it is disposed and set back to null
        /// afterwards.
        /// </summary>
        private static Zalrotor.LogicAnalyzer.TpiNet.PlugInSavedInfo m_objPlugInSavedInfo = null;

        #region Constructor/Destructor/Dispose Methods

        /// <summary>
        /// Publishes this instance for static access before Initialize runs; CreateInfoObject
        /// returns without loading when no manager has been constructed yet.
        /// </summary>
        public BsComponentManager()
        {
            //This is the only variable used by every one.
            m_objBsComponentManager = this;
        }

        /// <summary>Clean up any resources being used.</summary>
        public override void Dispose()
        {
            // Assumes Initialize has created the main window; Dispose before Initialize throws a
            // NullReferenceException here.
            m_cBsMainWnd.Dispose();
            m_cBsMainWnd = null;
            base.Dispose();
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Saved Information.
        /// </summary>
        public static Zalrotor.LogicAnalyzer.TpiNet.PlugInSavedInfo SavedInfo
        {
            get { return m_objPlugInSavedInfo; }
        }

        /// <summary>
        /// iBusScopeService member variable
        /// </summary>
        public static Zalrotor.LogicAnalyzer.TpiNet.IBusScopeService BsService
        {
            get { return m_iBsService; }
        }

        /// <summary>
        /// ITlaPlugInSupport member variable
        /// </summary>
        public static Zalrotor.LogicAnalyzer.TpiNet.ITlaPlugInSupport BsPlugInSupport
        {
            get { return m_objBsPlugInSupport; }
        }

        /// <summary>
        /// Current Data object.
        /// </summary>
        public static BsData CurrentData
        {
			// Setting the data also refreshes the four cached sub-objects from it, or clears them
			// all when the value is null.
			set
			{
			    m_objCurrentData = value;
			    
			    //Assign the null or the appropriate currents.
                if (m_objCurrentData == null)
                {
					m_objCurrentSetup = null;
                    m_objCurrentEyeData = null;
                    m_objCurrentEyeProperties = null;
                    m_objCurrentMeasurementProperties = null;
                }
                else
                {
					// The cached references are taken at assignment time; if a later call replaces
					// the sub-objects inside the same BsData (CopyFrom or LoadData), reassign
					// CurrentData to pick up the new ones.
					m_objCurrentSetup = m_objCurrentData.Setup;
                    m_objCurrentEyeData = m_objCurrentData.EyeData;
                    m_objCurrentEyeProperties = m_objCurrentData.EyeProperties;
                    m_objCurrentMeasurementProperties = m_objCurrentData.MeasurementProperties;
                }
            }
            get {return m_objCurrentData;}
        }
        /// <summary>
        /// Current Setup object
        /// </summary>
        public static BsSetup CurrentSetup
        {
            get { return m_objCurrentSetup; }
        }

        /// <summary>
        /// Current EyeData object
        /// </summary>
        public static BsEyeData CurrentEyeData
        {
            get { return m_objCurrentEyeData; }
        }

        /// <summary>
        /// Current Eye Properties object
        /// </summary>
        public static BsEyeProperties CurrentEyeProperties
        {
            get { return m_objCurrentEyeProperties; }
        }

        /// <summary>
        /// Current measurement Properties object
        /// </summary>
        public static BsMeasurementProperties CurrentMeasurementProperties
        {
            get { return m_objCurrentMeasurementProperties; }
        }

        /// <summary>
        /// To Hold the Reference of BusScope Component Manager
        /// </summary>
        public static BsComponentManager GetBsComponentManager
        {
            get { return m_objBsComponentManager; }
        } //GetBsComponentManager		

        /// <summary>
        /// Assigning null also clears CurrentData and every cached sub-object; assigning a non-null
        /// instrument leaves CurrentData unchanged, so callers must set it separately.
        /// </summary>
        public static BsInstrument CurrentInstrument
        {
			set
			{
                m_objCurrentInstrument = value;
			    
			    //Assign the null or the appropriate currents.
                if (m_objCurrentInstrument == null)
                {
					CurrentData = null;
                }
            }
            get {return m_objCurrentInstrument;}
        }

        public static string BsComponentName
        {
            get { return m_sBsComponentName; }
        }
		        
        #endregion
        
        #region overrides methods
        /// <summary>
        /// Get plug-in instance
        /// </summary>
        /// <param name="m_objPlugInType"></param>
        public override void GetPlugInType(ref System.Type p_objPlugInType)
        {
            // Returns whatever PlugInType was given before; it is null if the setter was never
            // called, and GetSavedData then receives a null type.
            p_objPlugInType = this.m_objPlugInType;
        }

        /// <summary>
        /// Get plug-in instance
        /// </summary>
        /// <param name="m_objPlugInType"></param>
        public System.Type PlugInType
        {
            set
            {
                this.m_objPlugInType = value;
            }
        }        
        #endregion
        
        #region Public Methods
        /// <summary>
        /// MainWindowForm object
        /// </summary>
        public BsMainWindowForm BsMainWindowForm
        {
            get { return m_cBsMainWnd; }
        }

        /// <summary>
        /// Initialize the plug-in.
        /// </summary>
        public void Initialize()
        {
            //Update the reference of the plug-in
            m_sComponentName = m_sBsComponentName;

            //Create main form.
			m_cBsMainWnd = new BsMainWindowForm();

			// Initialize has a fixed order: the base class supplies m_objTlaPlugInSupport and
			// m_objTlaSystem, those are needed to fetch the service and the saved info, and the
			// saved info must be loaded before m_objInstrumentManager.Initialize, which reads it
			// through SavedInfo.
			string sFilePath = "";
			
			//Call the base class Initialize first. Otherwise it will not have the TlaSystem etc.
            base.Initialize();

			//Now update the references.
			m_objBsPlugInSupport = m_objTlaPlugInSupport;			

			Type BsServiceType = typeof(Zalrotor.LogicAnalyzer.TpiNet.IBusScopeService);
			// The service is fetched once here and cached for the plug-in's whole lifetime; every
			// Start, Stop and Default call goes through it.
			m_iBsService = (Zalrotor.LogicAnalyzer.TpiNet.IBusScopeService)m_objTlaPlugInSupport.GetService(BsServiceType);

			// A single delegate instance is kept so the same object can be added in StartAnalysis
			// and removed again in AnalysisStoped.
			m_hAnalysisStoped = new Zalrotor.LogicAnalyzer.TpiNet.AnalysisStoppedHandler(AnalysisStoped);

            //Create the instrument mage.r  This may change depending on the architecture later.
            m_objInstrumentManager = new BsInstrumentManager();
			
			//Read persisted information for the tjplugin. There is
			//no reason to check this since this comes out of a system
			//event.
			sFilePath = CmComponentManager.m_objTlaSystem.FilePath;

            // An empty path means the system has no file, so there is nothing saved to read.
            if (sFilePath != "")
            {
                // Any failure while reading the saved data is treated the same as having no saved
                // data.
                try
                {
                    //Find the BusScope persisted info.  If there is none then this thing will return nothing.
                    m_objPlugInSavedInfo = m_objBsPlugInSupport.GetSavedData(sFilePath, m_objPlugInType);
                }
                catch
                {
                    m_objPlugInSavedInfo = null;
                }
            }

			//Gets the last file saved from the TLA700.  If not there, 
			//this will create a default setup and instrument.
			m_objInstrumentManager.Initialize();

			//If saved information existed load the data.
            if (m_objPlugInSavedInfo != null)
            {
                SerializationInfo objInfo = null;
                int nInstrumentIndex = 0;
                int nSetupIndex = 0;

                // This repeats the outer null check, so it is always true here.
                if (m_objPlugInSavedInfo != null)
                {
                    objInfo = m_objPlugInSavedInfo.Info;

                    // If either key is missing, the index that failed keeps its default of 0, so
                    // loading falls back to the first instrument or setup.
                    try
                    {
                        nInstrumentIndex = objInfo.GetInt32("BsCurrentInst");
                        nSetupIndex = objInfo.GetInt32("BsCurrentSetup");
                    }
                    catch
                    {
                        System.Diagnostics.Trace.WriteLine("Exception in Initialize() BsComponentManager.cs");
                    }
                    
                    //Find the current instrument and setup.
                    m_objCurrentInstrument = (BsInstrument)m_objInstrumentManager.GetInstrument(nInstrumentIndex);

                    if (m_objCurrentInstrument != null)
                    {
                        // The setter refreshes the cached setup, eye data and properties together
                        // with the data.
                        CurrentData = m_objCurrentInstrument.DataManager.GetData(nSetupIndex);
                    }
                }

                //If we still didn't get properly saved data we need to put in some defaults.
                if (CurrentData == null && m_objCurrentInstrument != null)
                {
                    // Falls back to the first setup when the saved setup index no longer exists.
                    CurrentData = m_objCurrentInstrument.DataManager.GetData(0);
                }                
                // Once the instruments have loaded, the saved info is no longer needed; clearing
                // it keeps later BsDataManager.Initialize calls from loading stale data from it.
                m_objPlugInSavedInfo.Dispose();
                m_objPlugInSavedInfo = null;
            }
            else
            {
                // With no saved info, the first instrument and its first setup are selected; with
                // no instruments, the current data is cleared.
                m_objCurrentInstrument = (BsInstrument)m_objInstrumentManager.GetInstrument(0);

                if (m_objCurrentInstrument != null)
                {
                    CurrentData = m_objCurrentInstrument.DataManager.GetData(0);
                }
                else
                {
                    CurrentData = null;
                }
            }
        }
        #endregion
		
        #region Save API's

        /// <summary>
        /// Save basic information about the currently selected data sets and other information.  This is used for
        /// iVerify persistence.
        /// </summary>
        /// <param name="p_objInfo"></param>
		public void SaveBusScopeInfo(SerializationInfo p_objInfo) 
		{
			//If there is no current instrument then there 
			//is nothing to save.  Just quit.

			if (m_objCurrentInstrument == null)
			{
				// Nothing at all is written, not even the manager's instrument data.
				return;
			}

			//If its read only then overwrite the information with some defaults
			//so the loading later cannot not find anything and preload the system.

			if (m_objCurrentInstrument.ReadOnly == true)
			{
				// For a read-only instrument, both indices are saved as 0 instead of its real
				// position.
				p_objInfo.AddValue("BsCurrentInst",0);
				p_objInfo.AddValue("BsCurrentSetup",0);
			}
			else
			{
				int nInstIndex = 0;
				int nSetupIndex = 0;

				nInstIndex = m_objInstrumentManager.GetInstrumentPosition(m_objCurrentInstrument.InstrumentName);
				nSetupIndex = m_objCurrentInstrument.DataManager.GetDataPosition(m_objCurrentData);

				// A lookup that fails returns -1 and is stored as 0, so the file never contains a
				// negative index.
				if (nInstIndex < 0)
				{
					nInstIndex = 0;
				}

				if (nSetupIndex < 0)
				{
					nSetupIndex = 0;
				}
				
				// Keys written here must match those read by Initialize: "BsCurrentInst" and
				// "BsCurrentSetup".
				p_objInfo.AddValue("BsCurrentInst",nInstIndex);
				p_objInfo.AddValue("BsCurrentSetup",nSetupIndex);
			}
			
			((BsInstrumentManager)m_objInstrumentManager).SaveBusScopeInfo(p_objInfo);
		}
		#endregion
        
        #region Load API's

        /// <summary>
        /// Show the Main Window
        /// </summary>
        public bool ShowMainWindow()
        {
            //Update Custom Parent.
            m_objTlaPlugInSupport.TopLevelFormToChild(m_cBsMainWnd);
            m_cBsMainWnd.Show();
            
            // The window is initialized only after Show, so it is already visible and parented by
            // then.
            m_cBsMainWnd.Initialize();

            return true;
        }

        /// <summary>
        /// calls when user click the Browse.. button.
        /// Get the setup selected on the dialog box
        /// </summary>
        /// <param name="p_aSetupsTobeListed"></param>
        /// <param name="p_aSetupDescriptions"></param>
        public override void GetDataFromFile(SerializationInfo p_objInfo, 
			                                 ref ArrayList p_aSetupsTobeListed,
			                                 ref ArrayList p_aSetupDescriptions,
											 ref ArrayList p_aInstrumentNames)
        {
            try
            {
                // File layout: "BsInstCnt" holds the instrument count; for each instrument i there
                // are "BsInstName{i}" and "BsSetupCnt{i}"; for each setup j there are
                // "BsSetupName{i}-{j}" and "BsSetupDes{i}-{j}". Example: instrument 1, setup 2
                // uses "BsSetupName1-2".
                ArrayList aSetupCount = new ArrayList();
                ArrayList aSetupNames = new ArrayList();
                ArrayList aSetupDescription = new ArrayList();

                int nInstrumentCount = 0;

                //If no info, just return.
                if (p_objInfo == null)
                {
                    return;
                }

                //Get the number of instruments.
                nInstrumentCount = p_objInfo.GetInt16("BsInstCnt");

                //Create a list of all instrument names.  And all setups along with Setup Descriptions.
                for (int nCount = 0; nCount < nInstrumentCount; nCount++)
                {
                    // Instrument names are added to the caller's list directly, so on an exception
                    // the lists stay partly filled.
                    p_aInstrumentNames.Add(p_objInfo.GetString("BsInstName" + nCount.ToString()));
                    aSetupCount.Add(p_objInfo.GetInt16("BsSetupCnt" + nCount.ToString()));

                    // Converted to Int16, so the setup count for one instrument must fit in a
                    // short.
                    int nCount1 = System.Convert.ToInt16(aSetupCount[nCount].ToString());
                    for (int nCount2 = 0; nCount2 < nCount1; nCount2++)
                    {
                        p_aSetupDescriptions.Add(p_objInfo.GetString("BsSetupDes" + nCount.ToString() + "-" + nCount2.ToString()));
                        // Each entry reads "<instrument name> - <setup name>";
                        // GetInstrumentSetupIndex compares against exactly this format.
                        p_aSetupsTobeListed.Add(p_aInstrumentNames[nCount].ToString() + " - " 
                                                + p_objInfo.GetString("BsSetupName" + nCount.ToString() + "-" + nCount2.ToString()));
                    }                    
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception in GetDataFromFile() BsComponentManager.cs");
            }
        }

        /// <summary>
        /// Call when user clicked ok button on the import setup. 
        /// Get the Instrument & Setup from the plug- in data.
        /// </summary>
        /// <param name="p_objInfo"></param>
        /// <param name="p_sSelectedSetup"></param>
        /// <param name="p_sInstrumentSetupIndex"></param>
        public override void GetInstrumentSetupIndex(SerializationInfo p_objInfo, 
                                                     string p_sSelectedSetup, 
                                                     ref string p_sInstrumentSetupIndex)
        {
            try
            {
                int nInstrumentCount = 0;
                ArrayList aInstrumentNames = new ArrayList();
                ArrayList aSetupCount = new ArrayList();

                //If nothing is there, just quit.
                if (p_objInfo == null)
                {
                    return;
                }

                nInstrumentCount = p_objInfo.GetInt16("BsInstCnt");

                for (int nCount = 0; nCount < nInstrumentCount; nCount++)
                {
                    aInstrumentNames.Add(p_objInfo.GetString("BsInstName" + nCount.ToString()));
                    aSetupCount.Add(p_objInfo.GetInt16("BsSetupCnt" + nCount.ToString()));

                    int nMaxSetup = System.Convert.ToInt16(aSetupCount[nCount].ToString());

                    for (int nSetupCount = 0; nSetupCount < nMaxSetup; nSetupCount++)
                    {
                        // Builds the same "<instrument> - <setup>" text that GetDataFromFile
                        // listed, so that a selection from the dialog can be matched.
                        string sTemp = aInstrumentNames[nCount].ToString() +
                            " - " + p_objInfo.GetString("BsSetupName" + nCount.ToString() + "-" + nSetupCount.ToString());

                        // The loop does not stop at the first match; if two entries have the same
                        // text, the last one wins. If nothing matches, the ref argument is left
                        // unchanged.
                        if (sTemp == p_sSelectedSetup)
                        {
                            // The result has the form "{instrument}-{setup}", for example "0-3";
                            // BsData.LoadData and the other loaders take it in this form.
                            p_sInstrumentSetupIndex = nCount.ToString() + "-" + nSetupCount.ToString();
                        }
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception in GetInstrumentSetupIndex() BsComponentManager.cs");
            }
        }        

        /// <summary>
        /// Initialize main windows.
        /// </summary>
        public void InitializeMainWindow()
        {
            m_cBsMainWnd.Initialize();
        }        
        #endregion

        #region Start/ Stop/ Other Methods

        /// <summary>
        /// Start the analysis.
        /// </summary>
        public bool StartAnalysis()
        {
            try
            {
                Zalrotor.LogicAnalyzer.TpiNet.IExternalOscilloscopeModule objAnalyzerGUIModule = null;

                // The checks run in this order so each failure shows its own message. Every
                // failure returns false before the handler is attached, so no handler is left
                // subscribed.
                if (m_objTlaPlugInSupport.System.RunControl.IsRunning == true)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SYSTEM_RUNNING2, TlaPlugInType.IVERIFY,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (m_objInstrumentManager.InstrumentCount == 0)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_IVERIFY_COMPATIBLE_MODULES, TlaPlugInType.IVERIFY,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (m_objCurrentInstrument == null)
                {
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_IVERIFY_SETUP, TlaPlugInType.IVERIFY,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Can't use this current model plug-in.
                if (m_objCurrentInstrument.ReadOnly == true)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_READ_ONLY_SETUP, TlaPlugInType.IVERIFY,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if ( m_objCurrentData == null )
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_ACTIVE_SETUP, TlaPlugInType.IVERIFY,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return false;
                }


                // Resets the service to defaults before the module checks; the module is assigned
                // again below only when the service reports that it is not valid.
                m_iBsService.Default();

                if (!m_objCurrentInstrument.ModuleInterface.IsEnabled)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_LA_MODULE_DISABLED2, TlaPlugInType.IVERIFY,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // objAnalyzerGUIModule is filled in only inside this block; when IsValid is
                // already true it stays null, and the catch below turns the resulting exception
                // into a false return.
                if (m_iBsService.IsValid == false)
                {
                    try
                    {
                        m_iBsService.CurrentModule = m_objCurrentInstrument.ModuleInterface;
                        objAnalyzerGUIModule = m_iBsService.CurrentScopeModule;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, BsComponentManager.BsComponentName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                if (!objAnalyzerGUIModule.IsEnabled)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SCOPE_DISABLED, TlaPlugInType.IVERIFY,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Pushes the current setup to the service; when it fails, the method returns
                // before subscribing, so no handler is left attached.
                if (m_objCurrentData.Setup.SetBusScopeSettings(true) == false)
                {
                    return false;
                }

                // Attached just before Start; a Start failure, Complete, Aborted and a BusScopeError
                // stop detach it.
                m_iBsService.AnalysisEvent += m_hAnalysisStoped;

                string sErrorMsg;

                try
                {
                    m_iBsService.Start();
                }
                catch (Exception ex)
                {                    
                    m_iBsService.AnalysisEvent -= m_hAnalysisStoped;
                    sErrorMsg = CmErrorManager.GetErrorMessage (CmErrorManager.ErrorType.MSG_ERROR_PERFORMING_IVERIFY);
                    // The whole exception text, not only its message, is added to the error shown
                    // to the user.
                    sErrorMsg = sErrorMsg + " " + ex;
                    CmErrorManager.Show(sErrorMsg, TlaPlugInType.IVERIFY,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Set the current instrument
        /// </summary>
        public void SetCurrentInstrument()
        {
            // Resets the service first and then binds the current instrument's module; this throws
            // if there is no current instrument.
            m_iBsService.Default();
            m_iBsService.CurrentModule = m_objCurrentInstrument.ModuleInterface;
        }

        /// <summary>
        /// Stop the analysis.
        /// </summary>
        public bool StopAnalysis()
        {
            m_iBsService.Stop();
            return true;
        }

        /// <summary>
        /// Analysis stopped reason handler.
        /// </summary>
        /// <param name="p_objSource"></param>
        /// <param name="p_objEventArgs"></param>
        private void AnalysisStoped(object source, Zalrotor.LogicAnalyzer.TpiNet.AnalysisStoppedEventArgs e)
        {
                // Check why the Analysis was stop
                switch (e.Reason)
                {
                    // Complete and Aborted both do a final fetch (true) and refresh the tool tips.
                    // Cycle is an interim update: it fetches with false, keeps the handler
                    // attached and shows the results as temporary.
                    case Zalrotor.LogicAnalyzer.TpiNet.AnalysisStopReason.Complete:
                        m_cBsMainWnd.AnalysisProgress = 100;
                        // Remove the eventHandler
                        m_iBsService.AnalysisEvent -= m_hAnalysisStoped;

                        // The eye data must be fetched before MaxHit is copied and before the
                        // display is refreshed, because both use the new hit counts.
                        m_objCurrentEyeData.GetAcquistionData(true, m_objCurrentSetup.ChannelSetup);
                        m_objCurrentSetup.ChannelSetup.UpdateToolTip(m_objCurrentEyeData.AnalyzedChannels);

                        //Uodate new Max hits.
                        m_objCurrentEyeProperties.MaxHit = m_objCurrentEyeData.MaxHits;
                        // Now the anlysis is finish so show the Acquisition
                        m_cBsMainWnd.ShowAcquistionData(false);
                        break;

                    case Zalrotor.LogicAnalyzer.TpiNet.AnalysisStopReason.Cycle:
                        // The progress value is cast to int, so any fraction is dropped; for
                        // example, 42.9 becomes 42.
                        m_cBsMainWnd.AnalysisProgress = (int)(m_iBsService.GetProgress());
                        // Show temp result                        
                        m_objCurrentEyeData.GetAcquistionData(false, m_objCurrentSetup.ChannelSetup);

                        //Uodate new Max hits.
                        m_objCurrentEyeProperties.MaxHit = m_objCurrentEyeData.MaxHits;
                        m_cBsMainWnd.ShowAcquistionData(true);
                        break;

                    case Zalrotor.LogicAnalyzer.TpiNet.AnalysisStopReason.Aborted:
                        // Remove the eventHanlder
                        m_iBsService.AnalysisEvent -= m_hAnalysisStoped;

                        m_objCurrentEyeData.GetAcquistionData(true, m_objCurrentSetup.ChannelSetup);
                        m_objCurrentSetup.ChannelSetup.UpdateToolTip(m_objCurrentEyeData.AnalyzedChannels);


                        //Uodate new Max hits.
                        m_objCurrentEyeProperties.MaxHit = m_objCurrentEyeData.MaxHits;
                        //Show result of the analysis.
                        m_cBsMainWnd.ShowAcquistionData(false);
                        break;

                    case Zalrotor.LogicAnalyzer.TpiNet.AnalysisStopReason.BusScopeError:
                        // An error stop detaches the handler, flags the window and warns the user; it
                        // fetches no data.
                        m_iBsService.AnalysisEvent -= m_hAnalysisStoped;
                        System.Diagnostics.Trace.WriteLine("AnalysisStopReason.BusScopeError");
                        m_cBsMainWnd.SetAnalysisError();

                        CmErrorManager.Show(CmErrorManager.ErrorType.MSG_IVERIFY_ANALYSIS_ERROR, TlaPlugInType.IVERIFY,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        break;
                }
            }
        #endregion
    }
}
