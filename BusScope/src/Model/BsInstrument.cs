using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

using CommLib.Model;
using CommLib.Utils;

namespace BusScope.Model
{
    /// <summary>
    /// Inherits the abstract class CmInstrument
    /// this class will be used by the Common library
    /// </summary>
    
    public class BsInstrument : CmInstrument
    {
        #region Data members
        private BsDataManager m_objDataManager = null;
        #endregion

        #region Properties

        public BsDataManager DataManager
        {
            get { return m_objDataManager; }
        }

        #endregion

        #region Constructor and Destructor

        public BsInstrument()
        {
        }

        #endregion

        #region Functions


        /// <summary>
        /// create and initializes the send any other instance variable
        /// that must be cleaned before initialization
        /// </summary>
        /// <param name="p_iDataSource"></param>
        /// <returns></returns>
        public override bool Initialize(IDataSource p_iDataSource)
        {
            // Dispose runs first so a repeated Initialize drops the previous data manager before a
            // new one is built; without it the old manager would never be disposed.
            Dispose();
            base.Initialize(p_iDataSource);

            // A constructor call never yields null, so the null check below can never take the
            // false path; only the Initialize result can make this method fail.
            m_objDataManager = new BsDataManager();
            if ( m_objDataManager == null )
            {
                return false;
            }
            if ( m_objDataManager.Initialize( this ) == false)
            {
                return false;
            }
            // Only the instrument currently shown in the main window moves the current data and
            // refreshes the UI; other instruments initialize silently.
            if(this == BsComponentManager.CurrentInstrument)
            {
                // The current data is reset to the first setup, so any selection from before the
                // reinitialize is lost.
                BsComponentManager.CurrentData = m_objDataManager.GetData(0);  //set it to the first data
                // update the UI
                BsComponentManager.GetBsComponentManager.BsMainWindowForm.UpdateMainWindow();
            }

            return true;
        }

        /// <summary>
        /// frees all the resources related to the instrument.
        /// </summary>
        public override void Dispose()
        {
            if (m_objDataManager != null)
            {
                m_objDataManager.Dispose();
                m_objDataManager = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Clears all the data of the instrument
        /// </summary>
        public override void Default()
        {
            // Clear all the data
            m_objDataManager.DeleteAll();
        }

        /// <summary>
        /// This method is called by the LA api when the instrument is loaded.
        /// </summary>
        /// <param name="p_iLAModule"></param>
        public override void ModuleLoaded(ref ILAModule p_iLAModule)
        {
            // ModuleLoaded reinitializes from scratch, which also disposes and replaces the
            // existing data manager and every setup it held.
            Initialize(p_iLAModule);
        }

        /// <summary>
        /// Calls CommLib to update the GUI if there is a change in the instrument. 
        /// </summary>
        /// <param name="p_sOldModuleName"></param>
        /// <param name="p_sInstrumentName"></param>
        public override void ModuleNameChanged(ref string p_sOldModuleName, ref string p_sInstrumentName)
        {
            // if the current instrument is changed then update the window title
            if (this == BsComponentManager.CurrentInstrument)
            {
                // Only the title is refreshed; the stored instrument name is not read or changed
                // here.
                BsComponentManager.GetBsComponentManager.BsMainWindowForm.UpdateWindowTitle();
            }
        }

        /// <summary>
        /// This function saves the data in serialized object - BsInstrument
        /// </summary>
        /// <param name="p_nInstIndex"></param>
        /// <param name="p_objInfo"></param>
        public void SaveInstrumentInfo(int p_nInstIndex, SerializationInfo p_objInfo)
        {
            // Every key is suffixed with the instrument index, so several instruments can be
            // written to one SerializationInfo without their keys colliding.
            string sInstrumentIndex = p_nInstIndex.ToString();

            p_objInfo.AddValue("BsInstName" + sInstrumentIndex, InstrumentName);
            p_objInfo.AddValue("BsChanCnt" + sInstrumentIndex, ChannelCount);
            p_objInfo.AddValue("BsMergedModCnt" + sInstrumentIndex, MergedModuleCount);
            p_objInfo.AddValue("BsModelName" + sInstrumentIndex, LAModelName);

            // One extra model name is written per merged module, keyed as index-dash-count; for
            // instrument 2 with two merged modules the keys are BsModelName2-0 and BsModelName2-1.
            for (int nMergeCount = 0; nMergeCount < MergedModuleCount; nMergeCount++)
            {
                // DataSource is cast to ILAModule here, so this only works when the instrument was
                // initialized from an ILAModule, as ModuleLoaded does.
                p_objInfo.AddValue("BsModelName" + sInstrumentIndex + "-" + nMergeCount.ToString(), ((IPhysicalModule)((ILAModule)DataSource).PhysicalLAModules[nMergeCount]).ModelName);
            }

            // The setup data is written after the instrument header, using the same instrument
            // index in its keys.
            m_objDataManager.SaveBsData(p_nInstIndex, p_objInfo);
        }

        /// <summary>
        /// This function adds a new Setup to the BsDataManager
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <param name="p_sSetupDescription"></param>
        /// <returns></returns>
        public override bool AddNewSetup(string p_sSetupName, string p_sSetupDescription)
        {
            return m_objDataManager.AddBsData(p_sSetupName, p_sSetupDescription);
        }

        /// <summary>
        /// This function copies a setup from clipboard setup list
        /// </summary>
        /// <param name="p_objClipBoardInstrument"></param>
        /// <param name="p_sClipBoardSetup"></param>
        /// <param name="p_sNewSetupName"></param>
        /// <returns></returns>
        public override bool CopySetup(CmInstrument p_objClipBoardInstrument, string p_sClipBoardSetup, string p_sNewSetupName)
        {
            // The clipboard instrument is cast to BsInstrument, so copying from any other
            // CmInstrument type throws InvalidCastException.
            return m_objDataManager.CopyBsData((BsInstrument)p_objClipBoardInstrument, p_sClipBoardSetup, p_sNewSetupName);
        }

        /// <summary>
        /// This function deletes a setup from BsDataManager
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <returns></returns>
        public override bool DeleteSetup(string p_sSetupName)
        {
            bool bDelete = false;
            bool bStatus = false;

            // Whether the deleted setup is the one on display must be checked before deleting,
            // because GetData by that name can no longer find it afterwards.
            if ( (BsComponentManager.CurrentInstrument == this) 
                && (BsComponentManager.CurrentData == m_objDataManager.GetData(p_sSetupName)) )
            {
                bDelete = true;
            }

            bStatus = m_objDataManager.DeleteBsData(p_sSetupName);

            if ( bDelete == true )
            {
                // After the displayed setup is deleted, the display falls back to the first setup,
                // which may not exist if the list is now empty.
                BsComponentManager.CurrentData = m_objDataManager.GetData(0);
            }

            return bStatus;
        }

        /// <summary>
        /// This function renames a setup in BsDataManager
        /// </summary>
        /// <param name="p_sSetupOldName"></param>
        /// <param name="p_sSetupNewName"></param>
        /// <returns></returns>
        public override bool RenameSetup(string p_sSetupOldName, string p_sSetupNewName)
        {
            return m_objDataManager.RenameBsData(p_sSetupOldName, p_sSetupNewName);
        }

        /// <summary>
        /// This functions checks if setup name is present in BsDataManager
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <returns></returns>
        public override bool IsSetupPresent(string p_sSetupName)
        {
            return m_objDataManager.IsBsDataPresent(p_sSetupName);
        }

        /// <summary>
        /// deletes all the data of the instrument
        /// </summary>
        /// <param name="p_sInstrumentName"></param>
        public void DeleteInstrumentData(string p_sInstrumentName)
        {
            m_objDataManager.DeleteAll();
        }

        /// <summary>
        /// This function adds a setup from other session
        /// </summary>
        /// <param name="p_objInfo"></param>
        /// <param name="p_sInstrumentSetupIndex"></param>
        /// <param name="p_sNewSetupName"></param>
        /// <returns></returns>
        public override bool AddSetup(SerializationInfo p_objInfo, string p_sInstrumentSetupIndex, string p_sNewSetupName)
        {
            // The final false flag is passed on to the data manager unchanged; its meaning is
            // decided there.
            return m_objDataManager.AddBsData(p_objInfo, p_sInstrumentSetupIndex, p_sNewSetupName, false);
        }

        /// <summary>
        /// This function replaces a setup
        /// </summary>
        /// <param name="p_objInfo"></param>
        /// <param name="p_sInstrumentSetupIndex"></param>
        /// <param name="p_sOldSetupName"></param>
        /// <param name="p_sNewSetupName"></param>
        /// <returns></returns>
        public override bool ReplaceSetup(SerializationInfo p_objInfo, string p_sInstrumentSetupIndex, string p_sOldSetupName, string p_sNewSetupName)
        {
            return m_objDataManager.ReplaceBsData(p_objInfo, p_sInstrumentSetupIndex, p_sOldSetupName, p_sNewSetupName, false);
        }

        /// <summary>
        /// Refreshes the measurement panes
        /// To be called after user channel list is updated on the LAP 
        /// </summary>
        public override void UserChannelListUpdated()
        {
            // The base class updates the channel list first, so the panes are refreshed from the
            // new list.
            base.UserChannelListUpdated();
            BsComponentManager.GetBsComponentManager.BsMainWindowForm.UpdateMeasurementPanes();
        }
        /// <summary>
        /// Dummy function to add setup from a saved file
        /// </summary>
        /// <param name="p_sFileName"></param>
        /// <param name="p_aSetupNameList"></param>
        public override void AddSetups(string p_sFileName, ArrayList p_aSetupNameList)
        {
        }

        /// <summary>
        /// Function to set the list of setups for the instrument for copy setup dialog
        /// </summary>
        /// <param name="p_aSetupNameList"></param>
        public override void GetSetupList(out ArrayList p_aSetupNameList)
        {
            // The list is filled by the data manager; this instrument adds nothing to it.
            m_objDataManager.GetSetupList(out p_aSetupNameList);
        }

        /// <summary>
        /// Function to get setup list from an old session for open/merge dialog
        /// </summary>
        /// <param name="p_aSetupNameAndDesc"></param>
        public override void GetSetupList(string p_sFileName, out ArrayList p_aSetupNameAndDesc)
        {
            // Setups from an old session file are never listed for this instrument; callers always
            // get null and must check for it.
            p_aSetupNameAndDesc = null;
        }

        #endregion
    }
}
