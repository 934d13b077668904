using System.Collections;
using System.Windows.Forms;
using CommLib.Model;
using CommLib.Enums;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;

using ProtocolWindow.Forms;

namespace ProtocolWindow.Model
{
    /// <summary>
    /// This is the main class where core functionality resides and the class with which PA\TL interact with ProtocolObject(Generated class)
    /// </summary>
    public class PwInstrument: CmInstrument
    {
        #region Public or private variables used
        private PwDataManager m_objPwDataManager = null; ///< Reference to Datamanger object
        private PwFramer m_objPwFramer = null; ///< Reference to the Framer object
        private PwMainWindowForm m_objPwMainWindowForm = null;    ///< Reference to Form
        public PwChannelGroupManager m_objPwChannelGroupManager = null; ///< Reference to the channel group manager object
        private bool m_bDataSel = false;  ///< Flag used to indicate RawDatarecordread availability or not
#endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public PwInstrument()
        {
        }

        /// <summary>
        /// Method to create the GroupManager object
        /// </summary>
        override public void CreateChannelGroupManager()
        {
            // The base-class field and the typed field refer to the same object, so both must be
            // set together here.
            m_objCmChannelGroupManager = new PwChannelGroupManager();
            m_objPwChannelGroupManager = (PwChannelGroupManager)m_objCmChannelGroupManager;
        }

        /// <summary>
        /// Initialize method
        /// </summary>
        /// <param name="p_objDataSource"></param>
        /// <returns></returns>
        override public bool Initialize(IDataSource p_objDataSource)
        {
            base.Initialize(p_objDataSource);

            return true;
        }

        /// <summary>
        /// Method to obtain the Saved Setup list
        /// </summary>
        /// <param name="p_aSetupNameList">Setup names list</param>
        override public void GetSetupList(out ArrayList p_aSetupNameList)
        {
            p_aSetupNameList = new ArrayList();
        }

        /// <summary>
        /// Method to obtain the Saved Setup list
        /// </summary>
        /// <param name="p_sFileName">File name</param>
        /// <param name="p_aSetupNameAndDesc">Setup names and Description list</param>
        override public void GetSetupList(string p_sFileName, out ArrayList p_aSetupNameAndDesc)
        {
            // The file name is a value parameter, so clearing it does not affect the caller.
            p_aSetupNameAndDesc = new ArrayList();
            p_sFileName = "";
        }

        /// <summary>
        /// Method to add setups
        /// </summary>
        /// <param name="p_sFileName">File name</param>
        /// <param name="p_aSetupNameList">Setup names list</param>
        override public void AddSetups(string p_sFileName, ArrayList p_aSetupNameList)
        {
        }

        /// <summary>
        /// Reads/writes the flag to indicate RawDatarecordread availability or not
        /// </summary>
        public bool GetDataSel
        {
            get
            {
                return m_bDataSel;
            }
            set 
            { 
                m_bDataSel = value; 
            }
        }
        

        /// <summary>
        /// The module(Plugin) has finished loading
        /// </summary>
        /// <param name="p_iLAmodule">ILAModule object</param>
        override public void ModuleLoaded(ref ILAModule p_iLAmodule)
        {
            string sPackageName = "";
            PwMainWindowForm pwForm = null;
            // The module is used as the data source; ModuleLoaded relies on the ILAModule also
            // implementing IDataSource.
            IDataSource dataSource = (IDataSource)p_iLAmodule;
            Initialize(dataSource);

            PwInstrumentManager objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
            ArrayList pwList = objPwInstrumentManager.m_aProtocolWindowList;
            if (pwList != null)
            {
                // Every open protocol window gets the same package name and framer check, and its
                // marks are reset whether a package exists or not.
                for (int i = 0; i < pwList.Count; i++)
                {
                    pwForm = (PwMainWindowForm)pwList[i];
                    // The fields keep the last window's data manager and framer after the loop
                    // ends.
                    m_objPwDataManager = pwForm.m_objPwPacketManager.m_objPwDataManager;
                    if (m_objPwDataManager != null)
                        m_objPwFramer = m_objPwDataManager.Framer;
                    sPackageName = p_iLAmodule.GetSupportPackageName();
                    if (sPackageName != "")
                    {
                        if (m_objPwFramer != null)
                            m_objPwFramer.CheckFramer(sPackageName);

                        /// Mark information should be set up here.
                        if (pwForm != null) 
                            pwForm.SetMarks(0);
                    }
                    else if ((sPackageName == "") && (pwForm != null))
                        pwForm.SetMarks(0);
                }
            }
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        override public void Dispose()
        {
            base.Dispose();
        }
    }
}
