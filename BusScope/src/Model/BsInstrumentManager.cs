/*
 * Creates and tracks bus-scope instruments built from logic-analyzer data sources, and works out
 * where each source sits among the instruments of a saved setup. CreateInstrument accepts a
 * read-only (file-backed) source without further checks and remembers it as the virtual
 * instrument. A live source is accepted only when one of its physical modules is of BANJO type.
 * Whenever no current instrument is set, the new one becomes current and the main window is
 * initialized. The most recently constructed manager is kept in a static field and reached through
 * GetInstrumentManager. Saved setups use the keys "BsInstCnt", "BsChanCnt<n>",
 * "BsMergedModCnt<n>", "BsInstName<n>" and "BsModelName…", and the readers here must match those
 * writers.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;

namespace BusScope.Model
{
    public class BsInstrumentManager : CommLib.Model.CmInstrumentManager
    {
        #region - Constructors & Destructors -

        /// <summary>
        /// Registers this instance as the static manager, so a later construction replaces the one
        /// GetInstrumentManager returns.
        /// </summary>
        public BsInstrumentManager()
        {
            m_objInstrumentManager = this;
        }

        #endregion

        #region - Public Methods -

        /// <summary>
        /// Base cleanup runs first, then the static manager and the remembered virtual instrument
        /// are cleared, so GetInstrumentManager returns null afterwards.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            m_objInstrumentManager = null;
            m_objVirtualInstrument = null;
        }

        public override CommLib.Model.CmInstrument CreateInstrument(Zalrotor.LogicAnalyzer.Common.IDataSource p_iDataSource)
        {
            BsInstrument objNewBsInstrument = null;

            // A read-only source skips the BANJO check; if Initialize fails the method returns
            // null and the virtual instrument keeps its previous value.
            if (p_iDataSource.IsReadOnlySetup)
            {
                objNewBsInstrument = new BsInstrument();
                if (!objNewBsInstrument.Initialize(p_iDataSource))
                    return null;
                // Each successful read-only source replaces the previous one here;
                // GetInstrumentIndexFromFile later reads the file path, file name and user name
                // from it.
                m_objVirtualInstrument = objNewBsInstrument;
            }
            else
            {
                // A live source without a BANJO module leaves objNewBsInstrument null, so null is
                // returned and no current instrument is set.
                if (IsiVerifyAnalysisSupported(p_iDataSource))
                {
                    objNewBsInstrument = new BsInstrument();
                    if (!objNewBsInstrument.Initialize(p_iDataSource))
                        return null;                    
                }
            }

            if (objNewBsInstrument != null)
            {
                // Only the first instrument created while no current one exists takes over:
                // position resets to 0, and current data becomes item 0 of its data manager.
                if (BsComponentManager.CurrentInstrument == null)
                {
                    m_nCurrentInstrumentPos = 0;
                    BsComponentManager.CurrentInstrument = objNewBsInstrument;
                    BsComponentManager.CurrentData = objNewBsInstrument.DataManager.GetData(0);

                    BsComponentManager.GetBsComponentManager.InitializeMainWindow();
                    
                }
            }
            return objNewBsInstrument;
        }

        /// <summary>
        /// Casts the source to ILAModule, so a source that does not implement it throws
        /// InvalidCastException. Returns true at the first BANJO module and false when there are no
        /// physical modules.
        /// </summary>
        private bool IsiVerifyAnalysisSupported(Zalrotor.LogicAnalyzer.Common.IDataSource p_iDataSource)
        {
            bool bCreateInstrument = false;
            string strModelname = "";
            int nPhyModCount = -1;
           
            nPhyModCount = ((Zalrotor.LogicAnalyzer.TpiNet.ILAModule)p_iDataSource).PhysicalLAModules.Length;
            for (int i = 0; i < nPhyModCount; i++)
            {
                strModelname = ((Zalrotor.LogicAnalyzer.TpiNet.ILAModule)p_iDataSource).PhysicalLAModules[i].ModelName;
                if (CommLib.Model.CmModuleManager.GetModuleType(strModelname) == CommLib.Enums.ModuleType.BANJO)
                {
                   bCreateInstrument = true; 
                   return bCreateInstrument;
                }
            }
            return bCreateInstrument;
        }

        /// <summary>
        /// Writes the count, then only the non-read-only instruments under consecutive indices; for
        /// a list [live, read-only, live] the two live ones are saved as 0 and 1.
        /// </summary>
        public void SaveBusScopeInfo(SerializationInfo p_objInfo)
        {
            p_objInfo.AddValue("BsInstCnt", RealInstrumentCount);

            int nInsIndex = 0;
            for (int i = 0; i < m_aInstrumentList.Count; i++)
            {
                if (((BsInstrument)m_aInstrumentList[i]).ReadOnly == true)
                    continue;
                ((BsInstrument)m_aInstrumentList[i]).SaveInstrumentInfo(nInsIndex, p_objInfo);
                nInsIndex++;
            }
        }

        /// <summary>
        /// Does nothing, so instruments enter the list only through other paths.
        /// </summary>
        public override void AddInstrument(string p_sNewInstrumentName)
        {      
            return;
        }

        /// <summary>
        /// Removes the instrument's data and list entry; if it was current, the current instrument
        /// becomes null and no replacement is chosen.
        /// </summary>
        public override void DeleteInstrument(string p_sInstrumentName)
        {
            BsInstrument objCurInstrument = (BsInstrument)GetInstrumentManager.GetInstrument(p_sInstrumentName);
            objCurInstrument.DeleteInstrumentData(p_sInstrumentName);
            m_aInstrumentList.Remove(objCurInstrument);
            if (objCurInstrument == BsComponentManager.CurrentInstrument)
                BsComponentManager.CurrentInstrument = null;

        }

        /// <summary>
        /// Only sources whose runtime type is named "LAModule" are considered. Live BANJO sources
        /// are counted in list order, so for [live BANJO A, live non-BANJO B, live BANJO C], C
        /// gives 1. A read-only match adds its position in the saved file instead.
        /// </summary>
        public override int IndexofDataSource(Zalrotor.LogicAnalyzer.Common.IDataSource p_iDataSource)
        {
            int nRetDSIndex = 0;
            int nFileInstIndex = -1;
            string sFileInstModelName = "";

            for (int i = 0; i < m_aDataSourceList.Count; i++)
            {
                Zalrotor.LogicAnalyzer.Common.IDataSource iDataSource = (IDataSource)m_aDataSourceList[i];
                // Compares the runtime type's short name exactly, so a source of any other type
                // is never counted.
                if (iDataSource.GetType().Name == "LAModule")
                {
                    if (iDataSource.IsReadOnlySetup == false)
                    {
                        if (IsiVerifyAnalysisSupported(iDataSource))
                        {
                            if (p_iDataSource == iDataSource)
                                return nRetDSIndex;
                            nRetDSIndex++;
                        }
                        else
                            continue;
                    }
                    else
                    {
                        // The lookup reads the file of the remembered virtual instrument, not
                        // iDataSource itself, and leaves nFileInstIndex at -1 when the manager,
                        // the virtual instrument or the saved data is unavailable.
                        GetInstrumentIndexFromFile(ref nFileInstIndex, ref sFileInstModelName); // find index of instrument with same name in the file
                        // A failed lookup ends the whole search with -1, even if later sources
                        // could have matched.
                        if (nFileInstIndex == -1)
                            return -1;
                        if (CommLib.Model.CmModuleManager.GetModuleType(sFileInstModelName) == CommLib.Enums.ModuleType.BANJO)
                        {
                            if (p_iDataSource == iDataSource)
                                return (nRetDSIndex + nFileInstIndex);
                        }
                       
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks that the named instrument matches saved entry p_nInstrumentIndexinFile on merged
        /// module count, each module's model name in order, and channel count. Any exception, such
        /// as an index beyond the saved count, is traced and gives false.
        /// </summary>
        public override bool IsCompatible(string p_sInstrument, int p_nInstrumentIndexinFile, string p_sFilePath)
        {
            try                         //to ensure catch return value of type bool.
            {
                ArrayList aListBsChanCnt = new System.Collections.ArrayList();
                ArrayList aListBsMergedModCnt = new System.Collections.ArrayList();
                ArrayList aModelNameList = new System.Collections.ArrayList();
                int nBsChanCnt = 0;
                int nBsMergedModCnt = 0;
                int nBsInstCnt = -1;
                string sModelNameBs = "";
                string sModelNameVs = "";

                BsInstrument objVirtInstrument = (BsInstrument)GetInstrumentManager.GetInstrument(p_sInstrument);
                if (objVirtInstrument == null)
                    return false;

                SerializationInfo objLoadInfo = null;

                PlugInSavedInfo objPlugInSavedInfo = null;

                BsComponentManager.GetBsComponentManager.GetSerializationInfo(p_sFilePath, ref objPlugInSavedInfo);
                if (objPlugInSavedInfo == null)
                {
                    return false;
                }

                objLoadInfo = objPlugInSavedInfo.Info;
                if (objLoadInfo == null)
                    return false;

                // The saved counts are read as 16-bit integers; per-instrument values are gathered
                // first so they can be indexed by the requested position.
                nBsInstCnt = objLoadInfo.GetInt16("BsInstCnt");
                for (int h = 0; h < nBsInstCnt; h++)
                {
                    aListBsChanCnt.Add(objLoadInfo.GetInt16("BsChanCnt" + h.ToString()));                    
                    aListBsMergedModCnt.Add(objLoadInfo.GetInt16("BsMergedModCnt" + h.ToString()));            
                }
                // An index outside the gathered list throws ArgumentOutOfRangeException, which the
                // catch turns into false.
                nBsChanCnt = Convert.ToInt32(aListBsChanCnt[p_nInstrumentIndexinFile].ToString());
                nBsMergedModCnt = Convert.ToInt32(aListBsMergedModCnt[p_nInstrumentIndexinFile].ToString());

                for (int j = 0; j < nBsMergedModCnt; j++)
                {
                    string sModName = "";
                    // Builds per-module keys such as "BsModelName2-0" for instrument 2, module 0.
                    sModName = "BsModelName"+ p_nInstrumentIndexinFile.ToString() + "-" + j.ToString();
                    aModelNameList.Add(objLoadInfo.GetString(sModName));
                }
                
                // The saved data is released once every needed value has been copied into local
                // lists.
                objLoadInfo = null;  
                objPlugInSavedInfo.Dispose();
              
                // Checking the counts first keeps the index i valid for aModelNameList in the loop
                // below.
                if (objVirtInstrument.MergedModuleCount != nBsMergedModCnt)
                    return false;
                for (int i = 0; i < objVirtInstrument.MergedModuleCount; i++)
                {
                    // Names are compared by position, so the same modules in a different order are
                    // not compatible.
                    sModelNameVs = ((Zalrotor.LogicAnalyzer.TpiNet.ILAModule)objVirtInstrument.DataSource).PhysicalLAModules[i].ModelName;
                    sModelNameBs = aModelNameList[i].ToString();
                    if (sModelNameVs != sModelNameBs)
                    {
                        return false;
                    }
                }
                if (objVirtInstrument.ChannelCount != nBsChanCnt)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                Trace.WriteLine("Exception in IsCompatible() in BsInstrumentManager.cs");
                return false;
            }
        }

        #endregion

        #region - Public Properties -

        /// <summary>
        /// Null before any manager is constructed and after Dispose.
        /// </summary>
        public static BsInstrumentManager GetInstrumentManager
        {
            get { return m_objInstrumentManager; }
        }
        #endregion

        #region - Private Methods -
        /// <summary>
        /// Opens the saved data of the virtual instrument's file and finds the entry whose
        /// "BsInstName&lt;i&gt;" equals that source's user name. It returns that entry's index and
        /// model name through the ref parameters. Each early return leaves both ref parameters
        /// unchanged.
        /// </summary>
        private void GetInstrumentIndexFromFile(ref int p_nInstrumentIndexInFile, ref string p_sModelName)
        {
            SerializationInfo objLoadInfo = null;

            PlugInSavedInfo objPlugInSavedInfo = null;
            System.Type objPluginType = null;

            string sFile = "";
            int nInstCountInFile = 0;
            string sVsName = "";

            BsComponentManager objBsCompMan = BsComponentManager.GetBsComponentManager;
            if (objBsCompMan == null)
                return;

            objBsCompMan.GetPlugInType(ref objPluginType);

            if (m_objVirtualInstrument == null)
                return;

            // No separator is inserted, so the path is correct only when FilePath already ends
            // with one.
            sFile = ((Zalrotor.LogicAnalyzer.Common.IDataSource)m_objVirtualInstrument.ModuleInterface).FilePath
                                + ((Zalrotor.LogicAnalyzer.Common.IDataSource)m_objVirtualInstrument.ModuleInterface).FileName;

            // An exception while loading is treated the same as no saved data.
            try
            {
                objPlugInSavedInfo = objBsCompMan.PlugInSupport.GetSavedData(sFile, objPluginType);
            }
            catch
            {
                objPlugInSavedInfo = null;
            }

            if (objPlugInSavedInfo == null)
                return;

            objLoadInfo = objPlugInSavedInfo.Info;
            if (objLoadInfo == null)
            {
                objPlugInSavedInfo.Dispose();
                return;
            }

            sVsName = ((Zalrotor.LogicAnalyzer.Common.IDataSource)m_objVirtualInstrument.ModuleInterface).UserName;

            nInstCountInFile = objLoadInfo.GetInt16("BsInstCnt");
            // The loop does not stop at a match, so the last matching entry wins; if entries 0 and
            // 2 both match, the index is 2.
            for (int i = 0; i < nInstCountInFile; i++)
            {
                if (sVsName == objLoadInfo.GetString("BsInstName" + i.ToString()))
                    p_nInstrumentIndexInFile = i;                  
            }

            // Reads "BsModelName<i>" with no module suffix, unlike the per-module
            // "BsModelName<i>-<j>" keys read in IsCompatible.
            p_sModelName = objLoadInfo.GetString("BsModelName" + p_nInstrumentIndexInFile.ToString());

            objPlugInSavedInfo.Dispose();
        }


        #endregion

        #region - Private Variables -
        /// <summary>
        /// Shared across all instances; set by the constructor and cleared by Dispose.
        /// </summary>
        static private BsInstrumentManager m_objInstrumentManager = null;
        /// <summary>
        /// The last read-only instrument that initialized successfully; null until one exists and
        /// after Dispose.
        /// </summary>
        BsInstrument m_objVirtualInstrument = null;
        #endregion

    }
}
