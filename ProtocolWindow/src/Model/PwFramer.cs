using System;
using System.Reflection;
using System.Collections;
using System.IO;
using ProtocolWindow.Forms;
using FramerInterface;
using CommLib.Model;

namespace ProtocolWindow.Model
{
    /// <summary>
    /// This class handles the Framer module
    /// </summary>
    public class PwFramer
    {
        /// <summary>
        /// Path, file name and found flag describe the last framer looked up by CheckFramer or
        /// BuildGenericFramerDllWithBusName.
        /// </summary>
        private string m_sFinalPath = null;
        private string m_sName = null;
        private string m_sFileName = null;
        private bool m_bFramerFound = false; //Check framer availability

        #region Public or private variables used

        private string m_sFramerPath = null; 
        public string m_sSupportPackageName = null; 
        /// <summary>
        /// The bus last sent to the generic framer; a session keeps it.
        /// </summary>
        public string m_sBusName = null;
        private System.Reflection.Assembly m_objAsmbFramer = null;
        private System.Type m_currentType = null;
        /// <summary>
        /// Every call into the framer goes through this instance; when it is null each wrapper
        /// method does nothing or returns its default.
        /// </summary>
        private IFramerInterface InstantiatedFramer = null;

        public string m_sFramerOptions = null;
        public bool m_bFramerAcrossGaps = false;

        private bool m_bLoadFlag = false;
        private bool m_bFramerGaps = false;
        private string m_sOptions = null;
        private bool m_bFramerCalled = false;

        private CmFolderManager m_objFolderManager = null;

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public PwFramer()
        {
        }

        /// <summary>
        /// The framer is disposed but the reference is kept, so callers must not use it afterwards
        /// unless it is replaced.
        /// </summary>
        public void ClearFramerData()
        {
            if (InstantiatedFramer != null)
                InstantiatedFramer.Dispose();
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            ClearFramerData();
            InstantiatedFramer = null;
            m_objFolderManager = null;
        }

        /// <summary>
        /// Initialize method
        /// </summary>
        public void Initialize()
        {
            // Must run before CheckFramer or BuildGenericFramerDllWithBusName, which both use the
            // folder manager to locate framers.
            m_objFolderManager = new CmFolderManager();
            m_sFramerPath = "";
        }

        /// <summary>
        /// Method to check if a framer is present or not
        /// </summary>
        public void CheckFramer( string p_sSupportPackageName )
        {
            m_sSupportPackageName = p_sSupportPackageName;
            // A non-empty package name loads "<path><name>\<name>Framer.dll", e.g. package "I2C"
            // gives "<path>I2C\I2CFramer.dll".
            if (string.CompareOrdinal(p_sSupportPackageName, string.Empty) != 0)
            {
                m_sName = p_sSupportPackageName + "Framer";
                m_sFileName = p_sSupportPackageName + "Framer.dll";

                m_sFramerPath = m_objFolderManager.GetFramersPath();

                m_sFinalPath = m_sFramerPath + p_sSupportPackageName + "\\" + p_sSupportPackageName + "Framer.dll";
                // If no type carries the attribute, the flag stays false but any earlier framer
                // instance is left in place; a missing file clears the earlier framer.
                m_bFramerFound = false;

                if (System.IO.File.Exists(m_sFinalPath))
                {
                    // LoadFrom keeps the assembly loaded for the process; loading again for
                    // another package adds a second assembly rather than replacing the first.
                    m_objAsmbFramer = System.Reflection.Assembly.LoadFrom(m_sFinalPath);

                    Type[] assemblyTypes = m_objAsmbFramer.GetTypes();
                    foreach (Type currentType in assemblyTypes)
                    {
                        // The type is stored before the attribute test, so after the loop it is
                        // the matching type, or the last type scanned when none matched.
                        m_currentType = currentType;
                        Attribute[] CustomArray = Attribute.GetCustomAttributes(currentType);
                        foreach (Attribute loopattrib in CustomArray)
                        {
                            // Attributes are matched by their type name text, so a framer must be
                            // marked with exactly this attribute type to be picked up.
                            if (string.CompareOrdinal(loopattrib.ToString(), "FramerInterface.FramerInstantiationAttribute") == 0)
                            {
                                InstantiatedFramer = (IFramerInterface)m_objAsmbFramer.CreateInstance(m_currentType.FullName);
                                m_bFramerFound = true;
                                break;
                            }
                        }
                        if (m_bFramerFound)
                            break;
                    }
                }
                else
                {
                    m_bFramerFound = false;
                    InstantiatedFramer = null;
                    EnableGaps = false;
                }
            }
            else
            {
                m_bFramerFound = false;
                InstantiatedFramer = null;
                EnableGaps = false;

            }
        }

        public bool FramerPresent
        {
            get
            {
                return m_bFramerFound;
            }
            set
            {
                m_bFramerFound = value;
            }
        }
        

        /// <summary>
        /// Method to check how many packets framer returns
        /// </summary>
        public void GetPacketCount()
        {
            if (InstantiatedFramer != null)
            {
                // Each wrapper asks the stored type whether it declares the method before calling
                // it through the interface.
                MethodInfo methodInfo = m_currentType.GetMethod("PacketCount");
                if (methodInfo != null)
                {
                    // The count written back by the framer is not kept or returned.
                    int value = 100;
                    InstantiatedFramer.PacketCount(ref value);
                }
            }
        }
        
        /// <summary>
        /// Method to stop the framer 
        /// </summary>
        public void StopFraming(bool p_bAbort)
        {
            if (InstantiatedFramer != null)
            {
                MethodInfo methodInfo = m_currentType.GetMethod("AbortFraming");
                if (methodInfo != null)
                {
                    InstantiatedFramer.AbortFraming(p_bAbort);
                }
            }
        }

        /// <summary>
        /// Method to obtain the group names the framer returns
        /// </summary>
        /// <returns>Returns group names</returns>
        public string[] GetGroupName()
        {
            string[] group_name = null;
            if (InstantiatedFramer != null)
            {
                MethodInfo minfo = m_currentType.GetMethod("GetGroupNames");
                if (minfo != null)
                {
                    // A null result means no framer, no such method, or a framer that returned
                    // nothing; the status code does not change what is returned.
                    long blCheck = InstantiatedFramer.GetGroupNames(ref group_name);
                    if (blCheck == 1)
                        return group_name;
                }
                return group_name;
            }
            else
                return group_name;
        }
        
        /// <summary>
        /// Method to obtain the group size names the framer returns
        /// </summary>
        /// <returns>Returns group size</returns>
        public ArrayList GetGroupSize()
        {
            ArrayList list = null;
            if (InstantiatedFramer != null)
            {
                MethodInfo minfo = m_currentType.GetMethod("GetGroupSize");
                if (minfo != null)
                {
                    // The list is created before the call so the framer fills a fresh list rather
                    // than a null reference.
                    list = new ArrayList();
                    long blCheck = InstantiatedFramer.GetGroupSize(ref list);
                    if (blCheck == 1)
                        return list;
                }
                return list;
            }
            else
                return list;
        }

        /// <summary>
        /// Method to send the Group Sizes to framer
        /// </summary>
        /// <returns>Flag value</returns>
        public long SetGroupSizes(ref ArrayList p_objGroupSizes)
        {
            if (InstantiatedFramer != null)
            {
                MethodInfo minfo = m_currentType.GetMethod("SetGroupSizes");
                if (minfo != null)
                {
                    long blCheck = InstantiatedFramer.SetGroupSizes(ref p_objGroupSizes);

                    // The framer's success code 1 becomes -1 here; other framer results give 0,
                    // and having no framer gives -1 as well.
                    if (blCheck == 1)
                        return -1;
                }
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Method to Send the data to framer
        /// </summary>
        public void SetData(ref byte[,] p_Data)
        {
            if (InstantiatedFramer != null)
            {
                MethodInfo methodInfo = m_currentType.GetMethod("GetData");
                if (methodInfo != null)
                {
                    // The capture data goes to the framer's method named GetData; its status
                    // result is not used.
                    long lFlag = InstantiatedFramer.GetData(ref p_Data);
                }
            }
        }


        /// <summary>
        /// Method to obtain the framer options from framer
        /// </summary>
        /// <returns>Return the framer options</returns>
        public string GetFramerOptions()
        {
            string sFramerOptions = null;

            if (InstantiatedFramer != null)
            {

                MethodInfo methodInfo = m_currentType.GetMethod("GetFramerOptions");
                if (methodInfo != null)
                {
                    long blCheck = InstantiatedFramer.GetFramerOptions(ref sFramerOptions);
                    if (blCheck == 1)
                        return sFramerOptions;
                }
                return sFramerOptions;
            }
            else
                return sFramerOptions;
        }

        /// <summary>
        /// Method to send the fraemr options to the framer
        /// </summary>
        /// <param name="p_sFramerOptionsSet">Framer options</param>
        public void SendFramerOptions(ref string p_sFramerOptionsSet)
        {
            // Any error message the framer writes back is dropped.
            string sFramerErrMsg = "";
            if (InstantiatedFramer != null)
            {

                MethodInfo methodInfo = m_currentType.GetMethod("SetFramerOptions");
                if (methodInfo != null)
                {
                    long blCheck = InstantiatedFramer.SetFramerOptions(ref p_sFramerOptionsSet, ref sFramerErrMsg);
                }
            }
        }

        /// <summary>
        /// Method to obtain packet list to the framer
        /// </summary>
        /// <param name="p_aPacketList">Packet list</param>
        /// <returns>FLag value</returns>
        public long GetCurrentPacketList(ref ArrayList p_aPacketList)
        {
            if (InstantiatedFramer != null)
            {

                MethodInfo methodInfo = m_currentType.GetMethod("GetCurrentPacketList");
                if (methodInfo != null)
                {
                    long blCheck = InstantiatedFramer.GetCurrentPacketList(ref p_aPacketList);

                    // Same mapping as SetGroupSizes: framer code 1 becomes -1, other codes 0, no
                    // framer -1.
                    if (blCheck == 1)
                        return -1;
                }
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Method to obtain the sample list from the framer
        /// </summary>
        /// <param name="p_aSampleList">Sample list</param>
        /// <returns>Flag value</returns>
        public long GetCurrentSampleList(ref ArrayList p_aSampleList)
        {
            if (InstantiatedFramer != null)
            {

                MethodInfo methodInfo = m_currentType.GetMethod("GetCurrentSampleList");
                if (methodInfo != null)
                {
                    long blCheck = InstantiatedFramer.GetCurrentSampleList(ref p_aSampleList);

                    if (blCheck == 1)
                        return -1;
                }
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Method to obtain the framer is enabled or not
        /// </summary>
        /// <param name="p_bEnableAcrossGaps"></param>
        public void GetFramerAcrossGaps(ref bool p_bEnableAcrossGaps)
        {
            if (InstantiatedFramer != null)
            {

                MethodInfo methodInfo = m_currentType.GetMethod("GetFramerAcrossGaps");
                if (methodInfo != null)
                {
                    long blCheck = InstantiatedFramer.GetFramerAcrossGaps(ref p_bEnableAcrossGaps);
                }
            }
        }

        /// <summary>
        /// Method to enable the framer
        /// </summary>
        /// <param name="p_aPacketList">Packet list</param>
        /// <param name="p_aSampleList">Sampel list</param>
        /// <returns>Flag value</returns>
        public long StartFraming( ref ArrayList p_aPacketList, ref ArrayList p_aSampleList)
        {
            // This method always returns 0, whatever the framer reports.
            long lFlag = 0;
            if (InstantiatedFramer != null)
            {
                MethodInfo methodInfo = m_currentType.GetMethod("StartFraming");
                if (methodInfo != null)
                {
                    // Both lists are replaced with new empty ones before framing, so the caller's
                    // old lists are never passed to the framer.
                    p_aPacketList = new ArrayList();
                    p_aSampleList = new ArrayList();
                    // Set before the call, so it stays true even if framing throws or fails.
                    FramerCalled = true;
                    lFlag = InstantiatedFramer.StartFraming( ref p_aPacketList, ref p_aSampleList);
                    
                    if (lFlag == 1)
                        return 0;
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Method to handle logic for generic framer
        /// </summary>
        /// <param name="p_sBusName">Bus name</param>
        /// <returns>Framer present or not</returns>
        public long BuildGenericFramerDllWithBusName( string p_sBusName )
        {
            // A non-empty bus name always loads the shared generic framer; the name itself is not
            // used here and goes to the framer through SetBusName.
            if (string.CompareOrdinal(p_sBusName, string.Empty) != 0)
            {
                m_sFramerPath = m_objFolderManager.GetFramersPath();
                m_sFinalPath = m_sFramerPath + @"Generic\GenericFramer.dll";
                m_bFramerFound = false;

                if (System.IO.File.Exists(m_sFinalPath))
                {
                    m_objAsmbFramer = System.Reflection.Assembly.LoadFrom(m_sFinalPath);

                    Type[] assemblyTypes = m_objAsmbFramer.GetTypes();
                    foreach (Type currentType in assemblyTypes)
                    {
                        m_currentType = currentType;
                        Attribute[] CustomArray = Attribute.GetCustomAttributes(currentType);
                        foreach (Attribute loopattrib in CustomArray)
                        {
                            if (string.CompareOrdinal(loopattrib.ToString(), "FramerInterface.FramerInstantiationAttribute") == 0)
                            {
                                InstantiatedFramer = (IFramerInterface)m_objAsmbFramer.CreateInstance(m_currentType.FullName);
                                m_bFramerFound = true;
                                break;
                            }
                        }
                        if (m_bFramerFound)
                            break;
                    }
                }
                else if (string.CompareOrdinal(p_sBusName, string.Empty) == 0)
                {
                    m_bFramerFound = false;
                    InstantiatedFramer = null;
                    EnableGaps = false;
                }
            }
            else if (string.CompareOrdinal(p_sBusName, string.Empty) == 0)
            {
                m_bFramerFound = false;
                InstantiatedFramer = null;
                EnableGaps = false;
            }

            // Always 0, whether or not a framer was found; callers should check FramerPresent.
            return 0;
        }
        /// <summary>
        /// Method to send the bus name to the framer
        /// </summary>
        /// <param name="p_strBusName">Bus name</param>
        /// <returns>Flag value</returns>
        public long SetBusName(string p_strBusName)
        {
            m_sBusName = p_strBusName;
            if (InstantiatedFramer != null)
            {
                MethodInfo minfo = m_currentType.GetMethod("SetBusName");
                if (minfo != null)
                {
                    long blCheck = InstantiatedFramer.SetBusName(ref p_strBusName);

                    // Framer code 1 becomes -1, other codes 0, no framer -1.
                    if (blCheck == 1)
                        return -1;
                }
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Saves the framer options selected by the user
        /// </summary>
        public void SaveFramerOptions(ref PwDataManager p_objPwDataManager, string p_sSupportPackegeName)
        {
            PwDataManager pwDataManager = p_objPwDataManager;
            PwMainWindowForm pwMainWindow = pwDataManager.MainWindow;
            // With the properties dialog open, options are read from its controls; otherwise they
            // are asked from the loaded framer.
            if (pwMainWindow != null && pwMainWindow.m_objPwPropertiesDlg != null)
            {
                // Options are read from the dialog only when a support package is set; the gaps
                // checkbox is read either way.
                if (string.CompareOrdinal(p_sSupportPackegeName, string.Empty) != 0)
                    m_sFramerOptions = pwMainWindow.m_objPwPropertiesDlg.m_objFramerOptionsPage.m_objFramerCtrl.GetFramerOptions_WithCtrlNames();
                // m_bFramerAcrossGaps is the field that is saved, while EnableGaps holds the value
                // applied at load time.
                m_bFramerAcrossGaps = pwMainWindow.m_objPwPropertiesDlg.m_objFramerOptionsPage.m_cPwEnableGapsChkBox.Checked;
            }
            else if (pwMainWindow != null)
            {
                m_sFramerOptions = GetFramerOptions();
            }
        }

        /// <summary>
        /// Loads the framer options in case of a mismatch
        /// </summary>
        /// <param name="p_sFramer">Framer options</param>
        /// <param name="p_bFramerCheck">Framer enable flag </param>
        /// <param name="p_sSupportPackegeName">Support package name</param>
        public void LoadFramerOptions(string p_sFramer, bool p_bFramerCheck, string p_sSupportPackegeName)
        {
            FramerOptions = p_sFramer;
            EnableGaps = p_bFramerCheck;
            m_sSupportPackageName = p_sSupportPackegeName;
        }

        /// <summary>
        /// Flag to know if the signals are loaded while framer is enabled
        /// </summary>
        public bool LoadFlag
        {
            get
            {
                return m_bLoadFlag;
            }
            set
            {
                m_bLoadFlag = value;
            }
        }
        /// <summary>
        /// Enable flag which is used to signal that PGAP is to be used.
        /// </summary>
        public bool EnableGaps
        {
            set
            {
                m_bFramerGaps = value;
            }

            get
            {
                return m_bFramerGaps;
            }
        }
        /// <summary>
        /// String variable used for framer options.
        /// </summary>
        public string FramerOptions
        {
            set
            {
                m_sOptions = value;
            }

            get
            {
                return m_sOptions;
            }
        }

        /// <summary>
        /// Flag to know if framer is called or not.
        /// </summary>
        public bool FramerCalled
        {
            set
            {
                m_bFramerCalled = value;
            }

            get
            {
                return m_bFramerCalled;
            }
        }
    }
}
