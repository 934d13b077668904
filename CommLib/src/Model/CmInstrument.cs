using System;
using System.Collections;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;
using System.Runtime.Serialization;

namespace CommLib.Model
{
	/// <summary>
	/// Instrument Base class .
	/// Creates instrument object.
	/// </summary>
	public abstract class CmInstrument
	{
        #region class Variables
        /// <summary>
        /// number of merged modules
        /// </summary>
        ushort m_nMergedModuleCount = 0;         
        /// <summary>
        /// stores number of instruments in a box
        /// </summary>
        ushort m_nNumberOfSlots = 0;
        /// <summary>
        /// stores instrument name
        /// </summary>
        string m_sInstrumentName = "";
        /// <summary>
        /// stores suport package name
        /// </summary>
        string m_sSuportPackageName = "";
        /// <summary>
        /// stores slot number for instrument
        /// </summary>
        int m_nSlotNumber = 0;
        /// <summary>
        /// stores channel count
        /// </summary>
        int m_nChannelCount = 0;
        /// <summary>
        /// stores channels id
        /// </summary>
        ArrayList m_aChannels = null;
        /// <summary>
        /// stores channel user names
        /// </summary>
        ArrayList m_aUserNames = null;

        /// <summary>stores memory depth for instrument</summary>
        long m_nMemoryDepth = 0;
        /// <summary>
        /// stores MagniVu speed
        /// </summary>
        int m_nMagniVuSpeed = 0;
        /// <summary>
        /// stores Timing Speed
        /// </summary>
        int m_nTimingSpeed = 0;
        /// <summary>
        /// stores State speed
        /// </summary>
        int m_nStateSpeed = 0;
        /// <summary>
        /// stores status whether the instrument is a reference or not
        /// </summary>
        bool m_bReference = false;

        /// <summary>
        /// stores Clock Qualifier List for Instrument
        /// </summary>
        CmClockQualifierSet m_objClockQualSet = null;
        #endregion

        #region Event handlers

        private EventHandler m_eModuleLoaded;
        private EventHandler m_eModuleSaved;
        private EventHandler m_eUserNameChanged;
        private EventHandler m_eLAModuleDefaulted;
        
        /// <summary>
        /// This will be used to access all the channel group related functionality
        /// </summary>
        protected CmChannelGroupManager m_objCmChannelGroupManager = null;
        #endregion

        #region Instrument variables
        /// <summary>
        /// Stores the IAcquisitionData Interface
        /// </summary>
        private Zalrotor.LogicAnalyzer.Common.IAcquisitionData m_iAcquisitionData = null;
        /// <summary>
        /// Stores Instrument - ILAModule instance
        /// </summary>
        private ILAModule m_iLAModule = null;

        /// <summary>
        /// This will be having the physical module associated with this module
        /// </summary>
        private string m_sPhysicalModuleNames = "";

        /// <summary>
        /// Will be used to store the changed username of a particular Logic Analyzer Modeule
        /// </summary>
        public string m_sUSerNameChanged = null;

        /// <summary>
        /// Indicates whether the this instrument is readonly or not
        /// </summary>
        private bool m_bIsReadOnly = false;

        /// <summary>
        /// Indicates whether module is defaulted
        /// </summary>
        private bool m_bIsDefaulted = false;

        /// <summary>
        /// Data source this instrument was initialized with
        /// </summary>
        private IDataSource m_objDataSource = null;

        /// <summary>
        /// The number of the mainframe the instrument is contained in.  
        /// Used to access the correct slot number in non mainframe based systems.
        /// </summary>
        private int m_nMainframeNumber = 0;

        private IFilters m_aiFilters = null;
        private IFilter m_iFilter = null;
        /// <summary>
        /// This is list of all the filters which are associated with this module
        /// </summary>
        private ArrayList m_aFilterNameList = null;

        /// <summary>
        /// Holds the sorted channels information.
        /// </summary>
        private CommLib.Utils.SortedChannels m_objSortedChannels = null;
        #endregion Instrument variables

        /// <summary>
        /// Adds the setups of the given file to the instrument
        /// </summary>
        /// <param name="p_sFileName">file name</param>
        /// <param name="p_aSetupNameList">setup names to add</param>
        public abstract void AddSetups(string p_sFileName, ArrayList p_aSetupNameList);

        /// <summary>
        /// Gets the list of setups of the instrument
        /// </summary>
        /// <param name="p_aSetupNameList">setup names</param>
        public abstract void GetSetupList(out ArrayList p_aSetupNameList);

        /// <summary>
        /// Gets the list of setups with their descriptions from the given file
        /// </summary>
        /// <param name="p_sFileName">file name</param>
        /// <param name="p_aSetupNameAndDesc">setup names and descriptions</param>
        public abstract void GetSetupList(string p_sFileName, out ArrayList p_aSetupNameAndDesc);

        /// <summary>
        /// Default constructor
        /// </summary>
        public CmInstrument ()
		{
			m_nChannelCount = 0;
		}

        /// <summary>
        /// Returns the accessor methods for the utils of the channels available for this instrument
        /// Map internal numbers to external numbers as displayed in the instrument GUI. 
        /// </summary>
        public CommLib.Utils.SortedChannels SortChannels
        {
            get
            {
                return m_objSortedChannels;
            }           
        }

        /// <summary>
        /// Gets the data source object
        /// </summary>
        public Zalrotor.LogicAnalyzer.Common.IDataSource DataSource
        {
            get
            {
                return m_objDataSource;
            }
        }

        /// <summary>
        /// Instrument Interface method
        /// Adds the new setup to the instrument key
        /// </summary>
        /// <param name="p_sSetupName">new setup name</param>
        /// <param name="p_sSetupDescription">setup description</param>
        /// <returns>true if the setup is added, false if the setup is not added</returns>
        public virtual bool AddNewSetup (string p_sSetupName, string p_sSetupDescription)
        {
            return true;

        }

        /// <summary>
        /// Instrument Interface method
        /// Adds the passed setup name and description to the instrument key
        /// </summary>
        /// <param name="p_objClipBoardInstrument">ClipBoard Instrument Object</param>
        /// <param name="p_sClipBoardSetup">The Clipboard Setup</param>
        /// <param name="p_sNewSetupName">The New setup name</param>
        /// <returns>Status of copy</returns>
        public virtual bool CopySetup (CmInstrument p_objClipBoardInstrument, string p_sClipBoardSetup, string p_sNewSetupName)
        {
            return true;
        }

        /// <summary>
        /// Instrument Interface method
        /// Adds the passed setup info to the instrument
        /// </summary>
        /// <param name="p_objInfo">Serialization info</param>
        /// <param name="p_sInstrumentSetupIndex">setup index</param>
        /// <param name="p_sNewSetupName">the setup name</param>
        /// <returns>true if the setup is added, false if the setup is not added</returns>
        public virtual bool AddSetup (SerializationInfo p_objInfo, string p_sInstrumentSetupIndex,string p_sNewSetupName)
        {
            return true;
        }

        /// <summary>
        /// Instrument Interface method
        /// Replaces a setup with the passed info
        /// </summary>
        /// <param name="p_objInfo">Serialization info</param>
        /// <param name="p_sInstrumentSetupIndex">setup index</param>
        /// <param name="p_sOldSetupName">old setup name</param>
        /// <param name="p_sNewSetupName">new setup name</param>
        /// <returns>true if the setup is added, false if the setup is not added</returns>
        public virtual bool ReplaceSetup (SerializationInfo p_objInfo, string p_sInstrumentSetupIndex, 
            string p_sOldSetupName, string p_sNewSetupName)
        {
            return true;
        }

        /// <summary>
        /// Instrument Interface method
        /// Deletes the particular setup in the instrument key
        /// </summary>
        /// <param name="p_sSetupName">delete setup name</param>
        /// <returns>true if the setup is deleted, false if the setup is not added</returns>
        public virtual bool DeleteSetup (string p_sSetupName)
        {
            return true;
        }

        /// <summary>
        /// Instrument Interface method
        /// Renames the particular setup in the instrument key
        /// </summary>
        /// <param name="p_sSetupOldName">old name</param>
        /// <param name="p_sSetupNewName">new name</param>
        /// <returns>true if the setup is renamed, false if the setup is not renamed</returns>
        public virtual bool RenameSetup (string p_sSetupOldName, string p_sSetupNewName)
        {
            return true;
        }

        /// <summary>
        /// instrument Interface method
        /// Checks whether the setup is present in the instrument key or not
        /// </summary>
        /// <param name="p_sSetupName">setup name</param>
        /// <returns>true if setup is present, false if setup is not present</returns>
        public virtual bool IsSetupPresent (string p_sSetupName)
        {
            return true;
        }

        /// <summary>
        /// Returns the channel group list
        /// </summary>
        /// <returns>list of channel groups</returns>
        public System.Collections.ArrayList GetGroupList ()
        {
            return m_objCmChannelGroupManager.GetGroupList ();
        }

        /// <summary>
        /// To access channel group Interface object
        /// </summary>
        /// <returns>Channel Group Interface</returns>
        public IChannelGrouping GetChannelGroupingInterface ()
        {
            return m_objCmChannelGroupManager.GetChannelGroupingInterface ();
        }

        /// <summary>
        /// Returns the CmChannelGroupManager
        /// </summary>
        /// <returns>CmChannelGroupManager</returns>
        public CmChannelGroupManager GetChannelGroupManager ()
        {
            return m_objCmChannelGroupManager;
        }


        /// <summary>
        /// To access record access Interface object
        /// </summary>
        /// <returns>record Interface</returns>
        public IRecordAccess GetRecordAccessInterface ()
        {
            // The acquisition data object is fetched again on each call, so the cached field
            // always holds the latest one.
            m_iAcquisitionData = ((IStandardDataSource) m_iLAModule).GetAcquisitionDataObject ();
            return m_iAcquisitionData.CreateRecordAccessObject ();
        }

        /// <summary>
        /// To access acquisition data Interface object
        /// </summary>
        /// <returns>acquisition data interface</returns>
        public IAcquisitionData GetAcquisitionDataInterface ()
        {
            m_iAcquisitionData = ((IStandardDataSource) m_iLAModule).GetAcquisitionDataObject ();
            return m_iAcquisitionData;
        }
        /// <summary>
        /// Checks whether the data is acquired or not
        /// </summary>
        /// <returns>true if data is acquired, false if data is not 
        /// acquired</returns>
        public bool IsDataValid ()
        {
            IAcquisitionData iAcqData = GetAcquisitionDataInterface ();
		
            if( iAcqData != null && iAcqData.IsValid)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Gets the Filter Object to the corresponding name
        /// </summary>
        /// <param name="p_sFilterName">Name of the Filter</param>
        /// <returns>returns the filter object</returns>
        public IFilter GetFilterObject (string p_sFilterName)
        {

            m_aiFilters = m_iLAModule.GetFiltersObject ();

            ArrayList aFilters = m_aiFilters.List;

            for (int nIndex = 0; nIndex < aFilters.Count; nIndex ++)
            {
                m_iFilter = (IFilter) aFilters [nIndex];
                string sName = m_iFilter.Name;
                // The result of this first comparison is discarded; the comparison in the
                // condition below is the one that counts.
                sName.CompareTo (p_sFilterName);
                if ( sName.CompareTo (p_sFilterName) == 0)
                {
                    return m_iFilter;
                }
            }
		
            // If no filter matches, or the list is empty, null is returned.
            return null;
        }


        /// <summary>
        /// Creates list of all the filters which are associated with this instrument
        /// </summary>
        /// <param name="p_sFilterName"> Name of the Filter</param>
        /// <param name="p_bCreateNew">Boolean to create list.If this variab
        /// le is true then create new list otherwise append to the same list</param>
        public void CreateFiltersList ( string p_sFilterName,bool p_bCreateNew)
        {
            // Read-only modules keep their filter list unchanged; names passed in are ignored.
            if ( !m_bIsReadOnly)
            {
                if ( p_bCreateNew)
                {
                    if ( m_aFilterNameList != null)
                    {
                        m_aFilterNameList.Clear ();
                        m_aFilterNameList = null;
                    }
                    m_aFilterNameList = new ArrayList ();
                }
                // When p_bCreateNew is false this appends to the current list, which is null after
                // ClearAll until Initialize or a create-new call runs.
                m_aFilterNameList.Add ( p_sFilterName);
            }
        }

        /// <summary>
        /// Returns all the filter names which are associated with this Logic Analyzer module
        /// </summary>
        public ArrayList GetAllFilters
        {
            get 
            {
                return m_aFilterNameList;
            }
        }

        #region Properties
        /// <summary>
        /// Gets/Sets the Instrument Name
        /// </summary>
        public string InstrumentName
        {
            get
            {
                return m_sInstrumentName;
            }
            set
            {
                m_sInstrumentName = value;
            }
        }

        /// <summary>
        /// Returns the file path of this module if it is an offline one
        /// </summary>
        public string FilePath
        {
            get
            {
                if (((IDataSource)m_iLAModule).IsReadOnlySetup)
                {
                    // The path and file name are joined with no separator, so FilePath must
                    // already end in one.
                    return ((IDataSource)m_iLAModule).FilePath + ((IDataSource)m_iLAModule).FileName;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns the File Name without its extension
        /// </summary>
        public string FileName
        {
            get
            {
                string sFileName = ((IDataSource) m_iLAModule).FileName;
                int nExtentionIndex = sFileName.LastIndexOf('.');
                if (nExtentionIndex == -1)
                {
                    return sFileName;
                }
                else
                {
                    return sFileName.Substring(0,nExtentionIndex);
                }
                
            }
        }

        /// <summary>
        /// Gets/Sets the Slot number
        /// </summary>
        public int SlotNumber
        {
            get
            {
                return m_nSlotNumber;
            }
            set
            {
                m_nSlotNumber = value;
            }	
        }
        /// <summary>
        /// Gets the Clock Qualifier Set associated with the module
        /// </summary>
        public CmClockQualifierSet ClockQualifierSet
        {
            get
            {
                return m_objClockQualSet;
            }
        }

        /// <summary>
        /// Gets/Sets the SuportPackageName
        /// </summary>
        public string SuportPackageName
        {
            get
            {
                return m_sSuportPackageName;
            }
			
            set
            {
                m_sSuportPackageName = value;
            }
        }

        /// <summary>
        /// Gets/Sets memory depth for instrument
        /// </summary>
        public long MemoryDepth
        {
            get
            {
                return m_nMemoryDepth;
            }
            set
            {
                m_nMemoryDepth = value;
            }
        }

        /// <summary>
        /// Gets/Sets magnived speed 
        /// </summary>
        public int MagniVuSpeed
        {
            get
            {
                return m_nMagniVuSpeed;
            }
            set
            {
                m_nMagniVuSpeed = value;
            }
        }

        /// <summary>
        /// Gets/Sets timing speed
        /// </summary>
        public int TimingSpeed
        {
            get
            {
                return m_nTimingSpeed;
            }
            set
            {
                m_nTimingSpeed = value;
            }
        }
        /// <summary>
        /// Gets/Sets state speed
        /// </summary>
        public int StateSpeed
        {
            get
            {
                return m_nStateSpeed;
            }
            set
            {
                m_nStateSpeed = value;
            }		
        }
        /// <summary>
        /// Gets the Numer of merged modules count
        /// </summary>
        public ushort MergedModuleCount
        {
            get
            {
                return m_nMergedModuleCount; 
            }
        }
        /// <summary>
        /// Gets/Sets the channel count of the instrument
        /// </summary>
        public int ChannelCount
        {
            get
            {
                return m_nChannelCount;
            }
            set
            {
                m_nChannelCount = value;
            }
        }

        /// <summary>
        /// Returns the logic analyzer module interface
        /// </summary>
        public ILAModule ModuleInterface
        {
            get
            {
                return m_iLAModule;
            }
        }
        /// <summary>
        /// Returns number of instruments in a box
        /// </summary>
        /// <returns>number of instruments</returns>
        public ushort GetNumberOfSlots ()
        {
            return m_nNumberOfSlots;
        }

        /// <summary>
        /// Gets the slot numbers(Modules Interconnected)
        /// </summary>
        public string SlotNumbers
        {
            get
            {
                // This is the end of an inclusive range, counting two slots per merged module.
                // Slot 2 with 2 merged modules gives "2-5". With a merged count of 0 (a reference
                // module) it gives "2-1".
                return m_nSlotNumber.ToString () + "-" + 
                    (m_nSlotNumber + ((m_nMergedModuleCount *2) -1 )).ToString ();
            }
        }

        /// <summary>
        /// Gets the Logic Analyzer Model Name
        /// </summary>
        public string LAModelName
        {
            get
            {
                string sModelName = "";
                IPhysicalLAModule[] aPhysicalLAModule = m_iLAModule.PhysicalLAModules;
                // Only the first physical module's model is reported. For merged modules use
                // LAModuleType for the full list.
                sModelName = aPhysicalLAModule [0].ModelName;
                return sModelName;
            }
        }

        /// <summary>
        /// Gets the Module type with LA musltip
        /// </summary>
        public string LAModuleType
        {
            get
            {
                string sModuleType = "";

                IPhysicalLAModule[] aPhysicalLAModule = m_iLAModule.PhysicalLAModules;

                for ( int nIndex = 0; nIndex < aPhysicalLAModule.Length; nIndex ++)
                {
                    if ( nIndex != 0)
                    {
                        sModuleType += " + ";
                    }
                    sModuleType += aPhysicalLAModule[nIndex].ModelName;
                }
                // Two modules with model A and model B give "A + B LA".
                sModuleType += " LA";
                return sModuleType;
            }
        }

        /// <summary>
        /// Gets/Sets Physical module names
        /// </summary>
        public string PhysicalModuleNames
        {
            get
            {
                return m_sPhysicalModuleNames;
            }
            set
            {
                m_sPhysicalModuleNames = value;
            }
        }

        /// <summary>
        /// Gets LogicAnalyzer instances channel ids. <br >
        /// The returned Array list contains string objects<br >
        /// Format as one of the followings:<br >
        /// sGroup.sBitName<br> 
        /// sBitName<br> 
        /// Hyphansed bit positions<br>
        /// sGroup.Hyphansed bit position<br>
        /// sSignal<br>
        /// Group.Hyphansed group positions <br>
        /// where Hyphansed position,group..is Hyphansed bit position,group bit position<br >
        /// These formats are obtained from the Properties IChannelGrouping::Associations(), <br >
        /// IChannelGroup::SignalName() and IChannelGroup::BitName(
        /// unsigned short). 
        /// </summary>
        public ArrayList InstrumentChannels
        {
            get
            {
                return m_aChannels;
            }			
        } 

        /// <summary>
        /// Gets/Sets MainframeNumber for this module
        /// </summary>
        public int MainframeNumber
        {
            get
            {
                return m_nMainframeNumber;
            }
            set
            {
                m_nMainframeNumber = value;
            }
        }

        /// <summary>
        /// Gets the status of the module readonly or not readonly
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return m_bIsReadOnly;
            }
        }

        /// <summary>
        /// Gets the m_bIsDefaulted member value
        /// </summary>
        public bool ModuleDefaulted
        {
            get
            {
                return m_bIsDefaulted;
            }
        }
        /// <summary>
        /// This is having the Usernames for the hardware channels
        /// Will not c=be available for a readonly module.  
        /// 
        /// If this is readonly - Use CmModuleManagar.ReadAndInitializeInstrumentFileNames method to initialize
        /// </summary>
        public ArrayList UserChannelNames
        {
            get
            {
                return m_aUserNames;
            }
        }
        /// <summary>
        /// Gets the status of the instrument
        /// </summary>
        public bool IsReference
        {
            get
            {
                return m_bReference;
            }
        }
        #endregion Properties


        /// <summary>
        /// Subscribes to the events associated with a module
        /// </summary>
        public void SubscribeEvents()
        {
            // Each handler is only attached while its field is null, so repeated calls never
            // subscribe twice.
            if (m_eModuleLoaded == null)
            {
                m_eModuleLoaded = new EventHandler ( m_iLAModule_ModuleLoaded);
                m_iLAModule.ModuleLoaded += m_eModuleLoaded;
            }

            if (m_eModuleSaved == null)
            {
                m_eModuleSaved = new EventHandler ( m_iLAModule_ModuleSaved);
                m_iLAModule.ModuleSaved += m_eModuleSaved;
            }

            if (m_eUserNameChanged == null)
            {
                m_eUserNameChanged = new EventHandler ( UserNameChanged);
                m_iLAModule.UserNameChanged += m_eUserNameChanged;
            }
            
            if (m_eLAModuleDefaulted == null)
            {
                m_eLAModuleDefaulted = new EventHandler ( LAModuleDefaulted);
                m_iLAModule.Defaulted += m_eLAModuleDefaulted;
            }
        }

        /// <summary>
        /// Unsubscribes from all the events associated with a module
        /// </summary>
        public void UnsubscribeEvents()
        {
            if (m_eModuleLoaded != null)
            {
                // The handler instance stored at subscribe time is the one removed. Nulling the
                // field allows a later SubscribeEvents to attach again.
                m_iLAModule.ModuleLoaded -= m_eModuleLoaded;
                m_eModuleLoaded = null;
            }

            if (m_eModuleSaved != null)
            {
                m_iLAModule.ModuleSaved -= m_eModuleSaved;
                m_eModuleSaved = null;
            }

            if (m_eUserNameChanged != null)
            {
                m_iLAModule.UserNameChanged -= m_eUserNameChanged;
                m_eUserNameChanged = null;
            }

            if (m_eLAModuleDefaulted != null)
            {
                m_iLAModule.Defaulted -= m_eLAModuleDefaulted;
                m_eLAModuleDefaulted = null;
            }
        }

        /// <summary>
        /// Clears the memory associated with the object elements
        /// </summary>
        public virtual void ClearAll()
        {
            if (m_aUserNames != null)
            {
                m_aUserNames.Clear();
                m_aUserNames = null;
            }

            if (m_aFilterNameList != null)
            {
                m_aFilterNameList.Clear();
                m_aFilterNameList = null;
            }
            
            if (m_objSortedChannels != null)
            {
                m_objSortedChannels.ClearAll();
                m_objSortedChannels = null;
            }
        }

        /// <summary>
        /// Initializes member variables
        /// </summary>
        /// <param name="p_objDataSource">Instance of IDataSource object</param>
        public virtual bool Initialize(IDataSource p_objDataSource)
        {
            IPhysicalLAModule iPhysicalLAModule = null;
            m_objDataSource = p_objDataSource;
            // Old user names, filters and sorted channels are dropped before rebuilding, so
            // calling Initialize again (as after a default) starts clean.
            ClearAll();

            m_aUserNames = new ArrayList();
            m_aFilterNameList = new ArrayList();

            string sInstrumentType = p_objDataSource.GetType().Name;
            // The runtime type name must equal "LAModule" exactly and ordinally. For any other
            // data source m_iLAModule is never assigned or subscribed here, and the later
            // m_iLAModule calls depend on an earlier assignment.
            if (string.CompareOrdinal(sInstrumentType, "LAModule") == 0)
            {
                // Subscribe for the events for this particluar module
                m_iLAModule = (ILAModule)p_objDataSource;
                SubscribeEvents();
                // The reference flag decides every later branch that touches physical modules.
                // Reference modules skip slot, mainframe and merged-count setup.
                m_bReference = p_objDataSource.IsReference;
                if (m_bReference == false)
                {
                    // Only the first physical module supplies the mainframe number; merged modules
                    // are assumed to share it.
                    iPhysicalLAModule = ((ILAModule)p_objDataSource).PhysicalLAModules[0];
                    m_nMainframeNumber = ((IPhysicalInternalModule)iPhysicalLAModule).MainframeNumber;
                }
            }
            
            IMemoryDepth objMemoryDepth;
            if (m_bReference == false)
            {
                // nMainFrameNumber and nSlot come from iPhysicalLAModule, which is only set inside
                // the LAModule branch above. A non-LAModule source that is not a reference reaches
                // this with null.
                CmModuleManager objModuleManager = CmComponentManager.ModuleManager;
                int nMainFrameNumber = (int)((IPhysicalInternalModule)iPhysicalLAModule).MainframeNumber;
                int nSlot = (int)((IPhysicalInternalModule)iPhysicalLAModule).Slot;
                CmModule objModule = null;
                objModuleManager.GetModule(nMainFrameNumber, nSlot, out objModule);
                // The merged count is the number of physical modules backing this logical module.
                // SlotNumbers and the physical-name loop below both depend on it.
                m_nMergedModuleCount = (ushort)m_iLAModule.PhysicalLAModules.Length;

            }

            // Add all the informations related to the module here 
            InstrumentName = p_objDataSource.UserName;

            objMemoryDepth = m_iLAModule.GetMemoryDepthObject ();
            MemoryDepth = objMemoryDepth.MemoryDepth;
            MagniVuSpeed = 0;
            StateSpeed = 0;
            SuportPackageName = m_iLAModule.GetSupportPackageName();
            TimingSpeed = 0;
            ChannelCount = (int) ((IStandardDataSource) (ILAModule)p_objDataSource).GetChannelGroupingObject().Bits.Count;
            // This raw bit list is only temporary. It is replaced below by the hardware name list
            // from SortedChannels.
            m_aChannels = ((IStandardDataSource) (ILAModule)p_objDataSource).GetChannelGroupingObject().Bits;
            
            if (m_objSortedChannels != null)
            {
                m_objSortedChannels.ClearAll(); 
                m_objSortedChannels = null;           
            }
            
            // SortedChannels.Initialize receives this instance, so ChannelCount and the channel
            // list must already be set at this point.
            m_objSortedChannels = new CommLib.Utils.SortedChannels ();
            m_objSortedChannels.Initialize(this);
            
            // Channels and user names are taken from the sorted view so that both lists share the
            // display order.
            m_aChannels = m_objSortedChannels.GetHardwareNameList ();
            m_aUserNames = m_objSortedChannels.GetUserNameList();
            m_bIsReadOnly = ((IDataSource)m_iLAModule).IsReadOnlySetup;

            if (m_bReference == false)
            {
                this.m_nSlotNumber = (int) ((IPhysicalInternalModule) m_iLAModule.PhysicalLAModules[0]).Slot;
            }

            if (m_bReference == false)
            {
                this.m_sPhysicalModuleNames = "";
                for ( int nIndex = 0; nIndex < m_nMergedModuleCount; nIndex ++)
                {
                    if ( nIndex != 0)
                    {
                        this.m_sPhysicalModuleNames += " + ";
                    }
                    this.m_sPhysicalModuleNames += m_iLAModule.PhysicalLAModules[nIndex].ModelName;
                }
            }

            // InitClockQualList sizes itself from ChannelCount, so it must run after ChannelCount
            // is assigned.
            InitClockQualList();

            // The factory is virtual so derived instruments can supply their own group manager
            // before it is initialized with the data source.
            CreateChannelGroupManager ();
            // Initialize Channel Group Manager Object
            m_objCmChannelGroupManager.Initialize ( p_objDataSource);

            return true;
        }

        /// <summary>
        /// Instantiates the Channel Group Manager object which is specific to each instrument type
        /// </summary>
        public virtual void CreateChannelGroupManager ()
        {
            m_objCmChannelGroupManager = new CmChannelGroupManager ();
        }

        /// <summary>
        /// Gets the slot numbers
        /// </summary>
        /// <returns>slot numbers of the physical modules</returns>
        public ArrayList GetSlotsNumber()
        {
            ArrayList aSlots = new ArrayList();
            IPhysicalLAModule [] aModules = m_iLAModule.PhysicalLAModules;
            foreach ( IPhysicalLAModule objModule in aModules)
            {
                aSlots.Add(((IPhysicalInternalModule)objModule).Slot.ToString ());
            }
            return aSlots;
        }

        /// <summary>
        /// Returns the slot number of physical modules as I-J - wherer the i represents the Slot Number
        /// of the first in the sequence. J represents the last Physical Module slot number
        /// Ex. 0-2
        /// </summary>
        /// <returns>slot range string</returns>
        public string GetSlotNumberString ()
        {
            IPhysicalLAModule[] aPhyModules = m_iLAModule.PhysicalLAModules;
            string sSlot = string.Empty;
            int nTemp = -1;
            if ( aPhyModules.Length > 1 )
            {
                // The upper bound is the last physical module's slot plus one. Slots 0 and 1 give
                // "0-2", and a single module in slot 3 gives "3-4".
                nTemp = (int)((IPhysicalInternalModule)aPhyModules [aPhyModules.Length - 1]).Slot + 1;
                sSlot = ((IPhysicalInternalModule)aPhyModules [0]).Slot + @"-" + nTemp;
            }
            else
            {
                nTemp = (int)((IPhysicalInternalModule)aPhyModules [0]).Slot + 1;
                sSlot = ((IPhysicalInternalModule)aPhyModules [0]).Slot + @"-" + nTemp;
            }
            return sSlot;
        }

        /// <summary>
        /// Initializes the clock qualifier collection object
        /// </summary>
        public void InitClockQualList()
        {
            int nNumOfClocks =0;
            int nNumOfQual = 0;
            string sSetName = "";

            // Thresholds are checked from the top down. With 102 channels this gives 4 clocks and
            // 2 qualifiers; under 34 channels there are no clocks or qualifiers.
            if (this.ChannelCount >= 136)
            {
                nNumOfClocks = 4;
                nNumOfQual = 4;
            }
            else if(this.ChannelCount >= 102)
            {
                nNumOfClocks = 4;
                nNumOfQual = 2;
            }
            else if(this.ChannelCount >= 68)
            {
                nNumOfClocks = 4;
                nNumOfQual = 0;
            }
            else if(this.ChannelCount >= 34)
            {
                nNumOfClocks = 2;
                nNumOfQual = 0;
            }

            if( m_objClockQualSet != null )
            {
                m_objClockQualSet.DeleteAll ();	
                m_objClockQualSet = null;
            }

            m_objClockQualSet = new CmClockQualifierSet();

            for(int nIndex = 0; nIndex < nNumOfClocks; nIndex++)
            {
                sSetName = "CK" + nIndex.ToString() + "()" ;
                // With 34–67 channels the two clocks are named CK0() and CK3(), not CK0() and
                // CK1().
                if((this.ChannelCount >= 34) && (this.ChannelCount < 68) && (nIndex == 1))
                {
                    sSetName = "CK3()";
                }
                m_objClockQualSet.AddClock(sSetName);
            }
            // Each qualifier index adds a pair, Qn() and /Qn(). With 4 qualifiers that makes 8
            // entries.
            for(int i = 0; i < nNumOfQual; i++)
            {
                sSetName = "Q" + i.ToString() + "()";
                m_objClockQualSet.AddQualifier(sSetName);
                sSetName = "/Q" + i.ToString() + "()";
                m_objClockQualSet.AddQualifier(sSetName);
            }
        }

        /// <summary>
        /// Event called when the module is loaded
        /// </summary>
        /// <param name="p_iLAModule">loded instance of module</param>
        public virtual void ModuleLoaded (ref ILAModule p_iLAModule)
        {
            
        }

        /// <summary>
        /// Releases the instrument when the module is defaulted
        /// </summary>
        public virtual void Default()
        {
            Dispose();
        } // end of Default method

        /// <summary>
        /// Called when the module user name has changed
        /// </summary>
        public virtual void ModuleNameChanged(ref string p_sOldModuleName, ref string p_sInstrumentName)
        {
            
        } // end of ModuleNameChanged method

        /// <summary>
        /// Calls when the setup has being loaded 
        /// </summary>
        public virtual void UserChannelListUpdated ()
        {
            if (m_objSortedChannels != null)
            {
                this.m_aUserNames = m_objSortedChannels.GetUserNameList(); 
            }
        }

        /// <summary>
        /// Invoked when module is defaulted 
        /// Clears all and reinitializes member variables
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs Object</param>
        public void LAModuleDefaulted (object sender, EventArgs e)
        {
            // Default calls Dispose, which unsubscribes events and clears the lists. Initialize
            // then rebuilds everything from the same data source and subscribes again.
            Default();
            Initialize (this.m_objDataSource);
            // Set last, because Initialize does not reset this flag. Once a module has been
            // defaulted the flag stays true.
            m_bIsDefaulted = true;
        } // end of LAModuleDefaulted method


        /// <summary>
        /// Invoked when module username is changed i.e., SetUserName is called on Logic Module Instance
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs object</param>
        public void UserNameChanged (object sender, EventArgs e)
        {
            string sOldModuleName = this.m_sInstrumentName;
            // The old name is captured before it is overwritten, so ModuleNameChanged receives
            // both names.
            this.m_sInstrumentName = ((IDataSource)this.m_iLAModule).UserName;
            ModuleNameChanged (ref sOldModuleName,ref this.m_sInstrumentName);
        }

        #region Events on module (ILAModule)
        /// <summary>
        /// Event called when the Load method is called on Logic Analyzer Module Instance
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs object</param>
        private void m_iLAModule_ModuleLoaded (object sender,EventArgs e)
        {
            ModuleLoaded (ref this.m_iLAModule);
        }

        /// <summary>
        /// Event called when the Save method is called on Logic Analyzer Module Instance
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs object</param>
        private void m_iLAModule_ModuleSaved (object sender,EventArgs e)
        {
        }

        #endregion Events on module (ILAModule)
        #region Generic Public methods for this base class

        /// <summary>
        /// Releases unmanaged resources, Clears the member variables
        /// </summary>
        public virtual void Dispose()
        {
            this.ClearAll ();

            // The group manager is disposed but the reference is kept. A later Initialize replaces
            // it through CreateChannelGroupManager.
            if ( m_objCmChannelGroupManager != null)
            {
                m_objCmChannelGroupManager.Dispose ();
            }
            // Events are removed last; m_iLAModule must still be set for UnsubscribeEvents to
            // detach them.
            this.UnsubscribeEvents ();
        } // end of Dispose method

        #endregion Generic public methods for this base class

        /// <summary>
        /// Provides the datasource name...that information to be used at various places in 
        /// Logic Analyzer 
        /// </summary>
        /// <returns>Data source name</returns>
        public string GetDataSourceName()
        {
            string sModuleName;

            if (this.ReadOnly)
            {
                // Offline modules are prefixed with their file name without its extension, for
                // example "run1: LA 1".
                sModuleName = this.FileName + ": " + this.InstrumentName;
            }
            else
            {
                sModuleName = this.InstrumentName;
            }
            return sModuleName;
        }

        /// <summary>
        /// Provides the datasource name...that information to be used at various places in 
        /// Logic Analyzer 
        /// </summary>
        /// <param name="p_sFilterName">Fiters applied to the module</param>
        /// <returns>Data source name</returns>
        public string GetFilteredDataSourceName(string p_sFilterName)
        {
            string sModuleName = this.GetDataSourceName() + ": " + p_sFilterName;            
            return sModuleName;
        }
    }
} // end of CommLib
