/*
 * Keeps the ordered list of BsData setups for one instrument and carries it to and from saved
 * plug-in info. Initialize fills the list from one of two sources. Read-only instruments use their
 * module's own saved file, and others use the component manager's SavedInfo. In both cases the
 * instrument's saved block is found by matching the module's user name against the "BsInstName"
 * entries; for an editable instrument with no match or no saved info, the list starts with a
 * single "DefaultSetup". Setups are then looked up, renamed, deleted or copied by SetupName, or
 * found by list position, which is also the setup index used when saving. The list is null until
 * Initialize runs and again after ClearAll or Dispose, and most members index it without a null
 * check.
 */
using System;
using System.Collections;
using System.Runtime;
using System.Runtime.Serialization;

using ITla = Zalrotor.LogicAnalyzer.TpiNet;

namespace BusScope.Model
{
    /// <summary>
    /// Summary description for BsDataManager.
    /// </summary>
    public class BsDataManager
    {
        //Basic variables
        private BsInstrument m_objInstrument = null;
        /// <summary>
        /// Kept in insertion order. Each entry's position is the setup index written by SaveBsData
        /// and read back by GetData(int) and GetDataPosition.
        /// </summary>
        private ArrayList m_aDataList = null;

        #region Constructor, Destructor & Dispose methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public BsDataManager()
        {
        }

        /// <summary>
        /// Dispose all resources used
        /// </summary>
        public void Dispose()
        {
            // Drops the instrument reference, then disposes every setup and leaves the list null.
            m_objInstrument = null;
            ClearAll();
        }

        /// <summary>
        /// Clear the Data List items.
        /// </summary>
        public void ClearAll()
        {
            // Every BsData is disposed before the list is emptied and set to null, so Initialize
            // must create a new list before other members are used.
            if (m_aDataList != null)
            {
                BsData objBsData = null;
                for (int nCount = 0; nCount < m_aDataList.Count; nCount++)
                {
                    objBsData = (BsData) m_aDataList[nCount];
                    objBsData.Dispose();
                }
                m_aDataList.Clear();
                m_aDataList = null;
            }
        }
        #endregion  

        /// <summary>
        /// Number of setups associated.
        /// </summary>
        public int Count
        {
            // Reads the list directly, so it only applies between Initialize and ClearAll.
            get {return m_aDataList.Count;}
        }

        /// <summary>
        /// Returns the position of the data within the bsdatamanager.  Sequential positions are 
        /// in the list.
        /// </summary>
        /// <param name="p_sDataName"></param>
        /// <returns></returns>
        public int GetDataPosition(BsData p_objData)
        {
            // Matches by setup name, not by object identity, and returns the first match. For
            // names [A, B, C], a data named B gives 1 and an unknown name gives -1, which
            // SaveBusScopeInfo turns into 0.
            for (int nCount=0;nCount<m_aDataList.Count;nCount++)
            {
                if (((BsData)m_aDataList[nCount]).Setup.SetupName == p_objData.Setup.SetupName)
                {
                    return nCount;
                }
            }                                                         

            return -1;
        }

        #region Public Methods
        
        /// <summary>
        /// Initialize and load Setups & Eyedata.
        /// </summary>
        public bool Initialize(BsInstrument p_objInstrument)
        {
            SerializationInfo objInfo = null;
            ITla.PlugInSavedInfo objSavedInfo = null;
            // -1 is the not-found value that GetInstrumentInfo also uses.
            int nInstrumentIndex = -1;

			// Stored before the list is rebuilt, because CreateInfoObject and GetInstrumentInfo
			// read the instrument's module interface.
			m_objInstrument = p_objInstrument;

            //Clean up a little.           
            ClearAll();

            //Create the data list for this instrument.
            m_aDataList = new ArrayList();

            //Find out if we are read only and take appropriate action
            if (m_objInstrument.ReadOnly == true)
            {
                // A read-only instrument loads its setups from the file its own module came from,
                // not from the component manager's info. Any failure on this path returns false
                // with an empty list.
                CreateInfoObject(ref objSavedInfo);

                if(objSavedInfo == null)
                {
                    return false;
                }

                objInfo = objSavedInfo.Info;

                if (objInfo == null)
                {
                    objSavedInfo.Dispose();
                    return false;
                }

                // -1 here means the module's user name is not among the saved names, or reading
                // them failed.
                GetInstrumentInfo(objInfo, ref nInstrumentIndex);

                if (nInstrumentIndex == -1)
                {
                    //We have a serious problem, this cannot happen.  
                    return false;
                }

                //Place in the setups into the appropriate instrument.
    		    LoadBsData(nInstrumentIndex, objInfo, true);
				// Disposed only after LoadBsData has finished reading from objInfo.
				objSavedInfo.Dispose();
				return true;
            }
            else
            {
                // The component manager disposes and nulls SavedInfo at the end of its own
                // Initialize, so this branch only sees saved info during that call. Later calls
                // get a default setup.
                if (BsComponentManager.SavedInfo != null)
                {
                    objInfo = BsComponentManager.SavedInfo.Info;

                    if (objInfo == null)
                    {
                        // Returns false with an empty list, without even a default setup.
                        return false;
                    }

                    GetInstrumentInfo(objInfo, ref nInstrumentIndex);

                    if (nInstrumentIndex != -1)
                    {
                        // A matched instrument gets all its saved setups, eye data included. An
                        // unmatched one starts with one empty default setup.
                        LoadBsData(nInstrumentIndex, objInfo, true);
                    }
                    else
                    {
                        AddBsData("DefaultSetup", "");
                    }
                }
                else
                {
                    AddBsData("DefaultSetup", "");
                }
            }
            return true;
        }

        /// <summary>
        /// Leaves p_objSavedInfo as the caller passed it (null from Initialize) when there is no
        /// manager or instrument.
        /// </summary>
        private void CreateInfoObject(ref ITla.PlugInSavedInfo p_objSavedInfo)
        {
            System.Type                         PlugInType      = null;
            string                              sFilePath       = "";                        
            BsComponentManager objManager     = BsComponentManager.GetBsComponentManager;

            if (objManager == null)
            {
                return;
            }

            // GetSavedData is asked for the data stored under this plug-in type.
            objManager.GetPlugInType(ref PlugInType);

            if ( m_objInstrument == null )
            {
                return;
            }

            // The module's path and file name are joined directly, with no separator added.
            sFilePath = m_objInstrument.ModuleInterface.FilePath + m_objInstrument.ModuleInterface.FileName;

            try
            {
                // A read failure is treated the same as no saved data.
                p_objSavedInfo = objManager.PlugInSupport.GetSavedData(sFilePath, PlugInType);
            }
            catch
            {
                p_objSavedInfo = null;
            }
        }

        #endregion
        
        #region Private Methods
        /// <summary>
        /// Scans BsInstName0 through BsInstName(n-1), with n read from BsInstCnt, and returns the
        /// first index whose name equals this module's user name. With BsInstCnt 3 and a match at
        /// BsInstName1, the index is 1. Any exception is traced and leaves the index at -1.
        /// </summary>
        private void GetInstrumentInfo(SerializationInfo p_objInfo, 
            ref int p_nInstrumentIndex)
        {
            int nCount = 0;
            string sInstName = "";    

            try
            {

                sInstName = m_objInstrument.ModuleInterface.UserName;

                nCount = p_objInfo.GetInt16("BsInstCnt");

                //Initialize to a 'not found' state.
                p_nInstrumentIndex = -1;

                //Iterate trhough all names to find if our module name is in the names list.
                for (int nCount1 = 0; nCount1 < nCount; nCount1++)
                {
                    if (sInstName == p_objInfo.GetString("BsInstName" + nCount1.ToString()))
                    {
                        p_nInstrumentIndex = nCount1;
                        return;
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception in GetInstrumentInfo() BsDataManager.cs");
            }
            return;
        }

        /// <summary>
        /// Clear the Old Data.
        /// </summary>
        public void ClearBsData()
        {
            // Resets each setup's contents in place. The BsData objects stay in the list in the
            // same order.
            for (int nCurrentSetup = m_aDataList.Count, 
                     nCount = 0; 
                     nCount < nCurrentSetup; 
                     nCount++)
            {
                BsData objBsData = (BsData) m_aDataList[nCount];

                objBsData.ClearData();
            }
        }

        /// <summary>
        /// Save Setups.
        /// </summary>
        /// <param name="p_nInstIndex">Current Instrument index.</param>
        /// <param name="p_objSaveInfo">For file.</param>
        /// 
        public void SaveBsData(int p_nInstIndex, SerializationInfo p_objSaveInfo)
        {
            // The count key is BsSetupCnt followed by the instrument index, and each setup is
            // saved under its list position. Instrument 2 with three setups writes BsSetupCnt2 and
            // setups 2-0, 2-1 and 2-2, the same entries LoadBsData reads.
            string sInstrument = p_nInstIndex.ToString();
            p_objSaveInfo.AddValue("BsSetupCnt" + sInstrument, m_aDataList.Count);

            for (int nCount = 0; nCount < m_aDataList.Count; nCount++)
            {
                BsData objBsData = (BsData) m_aDataList[nCount];

                objBsData.SaveData(p_nInstIndex, nCount, p_objSaveInfo);
            }
        }


        /// <summary>
        /// Called  when user clicked ok button on the load setup. Load all setups.
        /// </summary>
        /// <param name="p_sInstrumentSetupIndex">Index of the Instrument & Setup separated by "-" separator</param>
        /// <param name="p_objLoadInfo">From file.</param>
        public void LoadBsData(int p_nInstrumentIndex, 
                               SerializationInfo p_objLoadInfo,
                               bool p_bLoadData)
        {
            try
            {
                int nSetupCount = 0;
                string sInstrumentSetupIndex = "";

                // For each saved setup, builds the index string, such as "0-1", and appends a
                // BsData loaded with its saved name. An exception stops the loop and is traced,
                // and the setups already added are kept.
                nSetupCount = p_objLoadInfo.GetInt16("BsSetupCnt" + p_nInstrumentIndex.ToString());

                for (int nCount = 0; nCount < nSetupCount; nCount++)
                {
                    sInstrumentSetupIndex = p_nInstrumentIndex.ToString() + "-" + nCount.ToString();
                    AddBsData(p_objLoadInfo, sInstrumentSetupIndex, "", p_bLoadData);
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception in LoadBsData() BsDataManager.cs");
            }
        }

        /// <summary>
        /// Add new BusScope Data.
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <param name="p_objInfo"></param>
        public bool AddBsData(SerializationInfo p_objInfo,
                              string p_sInstrumentSetupIndex,
                              string p_sNewSetupName,
                              bool p_bLoadData)
        {
            // LoadBsData passes an empty new name, so the loaded setup keeps its saved name.
            BsData objBsData = new BsData();
            //Load BsData from info.

            objBsData.LoadData(p_sInstrumentSetupIndex, m_objInstrument, p_objInfo, p_sNewSetupName, p_bLoadData);

            // A failed LoadData throws, so nothing is added then. A duplicate name is not checked.
            m_aDataList.Add(objBsData);
            return true;
        }

        /// <summary>
        /// Replace exist setup with new setup.
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <param name="p_objInfo"></param>
        public bool ReplaceBsData(SerializationInfo p_objInfo,
                                  string p_sInstrumentSetupIndex,
                                  string p_sOldSetupName,
                                  string p_sNewSetupName,
			                      bool p_bLoadData)
        {
            // Reloads the existing BsData in place with the replace flag always set, so the object
            // and its list position stay the same. Holders of its parts, such as the component
            // manager's current references, see the new contents.
            BsData objBsData = GetData(p_sOldSetupName);

            if (objBsData == null)
            {
                return false;
            }

            objBsData.ReplaceData(p_sInstrumentSetupIndex, p_objInfo, p_sNewSetupName, true, p_bLoadData);
            return true;
        }

        public bool AddBsData(string p_sNewDataName, 
                              string p_sNewDataDescription)
        {
            // A name already in the list is refused with false. Otherwise a freshly initialized
            // BsData is appended at the end.
            if (IsBsDataPresent(p_sNewDataName))
            {
                return false;
            }

            BsData objBsData = new BsData ();
            objBsData.Initialize(m_objInstrument);
            objBsData.Setup.SetupName = p_sNewDataName;
            objBsData.Setup.SetupDescription = p_sNewDataDescription;
            m_aDataList.Add(objBsData);
            return true;
        }

        /// <summary>
        /// Copy BsData from the clip board.
        /// </summary>
        /// <param name="p_objClipBoardInstrument"></param>
        /// <param name="p_sClipBoardSetup"></param>
        /// <param name="p_sNewSetupName"></param>
        public bool CopyBsData(BsInstrument p_objClipBoardInstrument, 
                               string p_sClipBoardSetup,
			                   string p_sNewSetupName)
        {
            // The source is looked up by name in the clipboard instrument's manager, which may be
            // this one, and a missing name returns false. Unlike AddBsData(string, string),
            // p_sNewSetupName is not checked against existing names.
            BsData objClipboardData = p_objClipBoardInstrument.DataManager.GetData(p_sClipBoardSetup);

            if (objClipboardData == null)
            {
                return false;
            }

            BsData objBsData = new BsData();
            objBsData.Instrument = m_objInstrument;
            objBsData.CopyFrom(objClipboardData);
            objBsData.Setup.SetupName = p_sNewSetupName;
            objBsData.Setup.SetupDescription = objClipboardData.Setup.SetupDescription;

            m_aDataList.Add(objBsData);
            return true;
        }

        /// <summary>
        /// Delete all setups.
        /// </summary>
        public void DeleteAll()
        {
            // Disposes every setup and empties the list. Unlike ClearAll, it keeps the list
            // object, so setups can be added right away.
            for (int nCurrentCount = m_aDataList.Count, nCount = 0;
                     nCount < nCurrentCount;
                     nCount++)
            {
                BsData objBsData = (BsData) m_aDataList[nCount];
                objBsData.Dispose();
            }
            m_aDataList.Clear();
        }

        /// <summary>
        /// Delete a setup.
        /// </summary>
        /// <param name="p_sSetupName"></param>
        public bool DeleteBsData(string p_sSetupName)
        {
            // Removes and disposes only the first setup with the name. Returning inside the loop
            // means the loop never continues with the count taken before Remove shrank the list.
            if (!IsBsDataPresent(p_sSetupName))
            {
                return false;
            }

            BsData objBsData = null;

            for (int nListCount = m_aDataList.Count, nCount = 0; nCount < nListCount; nCount++)
            {
                objBsData = (BsData) m_aDataList[nCount];
                if(objBsData.Setup.SetupName == p_sSetupName)
                {
                    objBsData.Dispose();
                    m_aDataList.Remove(objBsData);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Renames the setup.
        /// </summary>
        /// <param name="p_sSetupOldName"></param>
        /// <param name="p_sSetupNewName"></param>
        /// <returns></returns>
        public bool RenameBsData(string p_sSetupOldName,
                                 string p_sSetupNewName)
        {
            // Renames only the first match. The new name is not checked against the names already
            // in use.
            for (int nListCount = m_aDataList.Count, nCount = 0; nCount < nListCount; nCount++)
            {
                BsData objBsData = (BsData) m_aDataList[nCount];
                if(objBsData.Setup.SetupName == p_sSetupOldName)
                {
                    objBsData.Setup.SetupName = p_sSetupNewName;
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Is setup present
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <returns></returns>
        public bool IsBsDataPresent(string p_sSetupName)
        {
            for (int nListCount = m_aDataList.Count, nCount = 0; nCount < nListCount; nCount++)
            {
                BsData objBsData = (BsData) m_aDataList[nCount];

                if(objBsData.Setup.SetupName == p_sSetupName)
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Get the BsData from the list...
        /// </summary>
        /// <param name="p_sNewDataName"></param>
        /// <returns></returns>
        public BsData GetData(string p_sNewDataName)
        {
            // The first setup with the name wins, and null is returned when none matches.
            for (int nCurrentCount = m_aDataList.Count, nCount = 0; nCount < nCurrentCount; nCount++)
            {
                if (((BsData) m_aDataList[nCount]).Setup.SetupName == p_sNewDataName)
                {
                    return (BsData) m_aDataList[nCount];
                }
            }
            return null;
       }

        /// <summary>
        /// Get the BsData from the list...
        /// </summary>
        /// <param name="p_sNewDataName">position in the list (zero-based)</param>
        /// <returns></returns>
        public BsData GetData(int p_nDataPosition)
        {
            // Walks to the position, so any value outside 0..Count-1, negatives included, returns
            // null instead of throwing. With two setups, position 2 gives null, and the component
            // manager then falls back to position 0.
            for (int nCurrentCount = m_aDataList.Count, nCount = 0; nCount < nCurrentCount; nCount++)
            {
                if(nCount == p_nDataPosition)
                {
                    return (BsData) m_aDataList[nCount];
                }
            }
            return null;
        }
        
        /// <summary>
        /// Get the list of Setups.
        /// </summary>
        /// <param name="p_aSetupNameList"></param>
        public void GetSetupList(out ArrayList p_aSetupNameList)
        {
            // Always builds a new list in list order, so each name's index matches the position
            // GetData(int) accepts.
            p_aSetupNameList = new ArrayList();
            for (int nCurrentCount = m_aDataList.Count, nCount = 0; nCount < nCurrentCount; nCount++)
            {
                p_aSetupNameList.Add(((BsData) m_aDataList[nCount]).Setup.SetupName);
            }
        }
        #endregion
    }
}
