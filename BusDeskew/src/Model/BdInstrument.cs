/*
 * Holds the bus deskew state for one logic analyzer module: its setups, custom setups, clock mode
 * tables, channel array, and the timing limits from which the dropdown text lists are built.
 * Initialize is the entry point. It creates the list fields, then either restores saved data
 * (LoadData followed by InitializeInstrumentInfo) or builds defaults from the module manager.
 * Every list builder reads the range fields filled by InitializeModuleSpecificProperties, so that
 * call has to come first. SaveData and LoadData share the serialization object kept on
 * BusDeskewPlugIn.SerInfo and key each value by instrument index, and Dispose tears down lists
 * that Initialize later rebuilds.
 */
using System;
using System.Collections;

using System.Windows.Forms;

#region Default Using
using System.Collections.Generic;
using System.Text;
#endregion


using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.Common;
using CommLib.Model;
using TpiNet = Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Model
{
    /// <summary>
    /// Extends CmInstrument with bus deskew data. The inherited members ModuleInterface,
    /// InstrumentChannels, ClockQualifierSet, SuportPackageName and InstrumentName are read
    /// throughout this class.
    /// </summary>
    public class BdInstrument : CmInstrument
    {

        /// <summary>
        /// Position in the setup list of the setup returned by GetDefaultBusDeskewSetup. It is
        /// restored from the BdDefaultSetup key; otherwise it stays 0, the first setup.
        /// </summary>
        int m_nDefaultSetupIndex = 0;

        /// <summary>
        /// Array copy of the instrument's channel bits, rebuilt by Initialize from
        /// InstrumentChannels and searched by GetChannelBit. DeleteInstrumentData and DisposeData
        /// set it to null.
        /// </summary>
        Zalrotor.LogicAnalyzer.Common.IChannelBit[] m_aChannels = null;
        /// <summary>
        /// Clock mode object fetched from the module by both clocking initializers; DisposeData and
        /// DeleteInstrumentData drop it.
        /// </summary>
        Zalrotor.LogicAnalyzer.TpiNet.IClockMode m_objClockMode = null;
        /// <summary>
        /// The name array and the value list below are parallel: entry i of the strings names entry
        /// i of the ArrayList. That pairing is what lets GetClockIndex and GetClockModeForIndex
        /// translate between a displayed name and a clock mode value.
        /// </summary>
        string[] m_aClockModeStringList = null;
        ArrayList m_aClockModeList = null;

        /// <summary>
        /// Written only by SetAutoDeskewEnabled. It becomes true only with a non-empty support
        /// package name and a non-null configuration list from the bus deskew service.
        /// </summary>
        bool m_bIsAutoDeskewEnabled = false;

        /// <summary>
        /// Starts as INVALID and is set either from the module manager or from the saved model
        /// name. It selects both the ModuleParam values and the fixed clock table.
        /// </summary>
        CommLib.Enums.ModuleType m_objModuleType = CommLib.Enums.ModuleType.INVALID;


        string m_sModelName = "";

        /// <summary>
        /// Current custom setup; DisposeData disposes it and sets it to null.
        /// </summary>
        CustomSetup m_objCustomSetup = null;

        /// <summary>
        /// Both enums are stored as 0 or 1 by SaveData. DVW and MANUAL map to 0, and any other
        /// value maps to 1.
        /// </summary>
        Enums.ManualOrCustom m_bAnalysisMode = Enums.ManualOrCustom.MANUAL;

        Enums.AnalysisType m_bAnalysisType = Enums.AnalysisType.DVW;

        /// <summary>
        /// Names of the most recent custom configuration and setting, saved and restored under the
        /// BdRecent keys.
        /// </summary>
        string m_sLatestConfig = "";
        string m_sLatestSetting = "";

        /// <summary>
        /// Timing limits copied from ModuleParam by InitializeModuleSpecificProperties. The list
        /// builders treat them as picoseconds: they divide by 1000 to print nanoseconds, and they
        /// print magnitudes below 1000 as picoseconds.
        /// </summary>
        int m_nSetupTimeStart = 0;
        int m_nSetupTimeEnd = 0;
        int m_nHoldTimeStart = 0;
        int m_nHoldTimeEnd = 0;

        int m_nMinDVWRange = 0;
        int m_nMinSHVRange = 0;
        int m_nSkew = 0;
        int m_nSHWindowSize = 0;
        int m_nSHSkewRangeStart = 0;
        int m_nSHSkewRangeEnd = 0;
        int m_nSHSkewRange = 0;
        int m_nSHWindowIncrement = 0;
        int m_nViolSetupMax = 0;
        int m_nViolSetupMin = 0;
        int m_nViolHoldMax = 0;
        int m_nViolHoldMin = 0;

        /// <summary>
        /// Bus deskew service taken from BusDeskewPlugIn.BdService in SetAutoDeskewEnabled, which
        /// also sets this module as the service's current module.
        /// </summary>
        Zalrotor.LogicAnalyzer.TpiNet.IBusDeskewService m_objBdS = null;

        /// <summary>
        /// Data source passed to Initialize; InitDefaultInstrumentInfo reads it again to find the
        /// physical module.
        /// </summary>
        Zalrotor.LogicAnalyzer.Common.IDataSource m_objDataSource = null;

        /// <summary>
        /// Skew Hold Range
        /// </summary>
        public int SHRange
        {
            // Divided by SHIncrement with integer division to get the number of skew/hold entries,
            // so any remainder is dropped. For a range of 2100 and a step of 250, the count is 8.
            get { return m_nSHSkewRange; }
            set { m_nSHSkewRange = value; }
        }
        /// <summary>
        /// SH Start
        /// </summary>
        public int SHRangeStart
        {
            get { return m_nSHSkewRangeStart; }
            set { m_nSHSkewRangeStart = value; }
        }
        /// <summary>
        /// SH End
        /// </summary>
        public int SHRangeEnd
        {
            get { return m_nSHSkewRangeEnd; }
            set { m_nSHSkewRangeEnd = value; }
        }
        /// <summary>
        /// SH Increment
        /// </summary>
        public int SHIncrement
        {
            // Step used by every list builder. It must be nonzero before InitSHList,
            // InitSetupHoldList, InitSamplePointList or GetSHWindow run, since they divide by it,
            // and positive for the InitViolList loops to advance.
            get { return m_nSHWindowIncrement; }
            set { m_nSHWindowIncrement = value; }
        }
        /// <summary>
        /// Violation Setup max
        /// </summary>
        public int ViolSetupMax
        {
            get { return m_nViolSetupMax; }
            set { m_nViolSetupMax = value; }
        }

        /// <summary>
        /// Violation Setup min
        /// </summary>
        public int ViolSetupMin
        {
            get { return m_nViolSetupMin; }
            set { m_nViolSetupMin = value; }
        }

        /// <summary>
        /// Violation Hold max
        /// </summary>
        public int ViolHoldMax
        {
            get { return m_nViolHoldMax; }
            set { m_nViolHoldMax = value; }
        }

        /// <summary>
        /// Violation Hold min
        /// </summary>
        public int ViolHoldMin
        {
            get { return m_nViolHoldMin; }
            set { m_nViolHoldMin = value; }
        }
        /// <summary>
        /// Skew Window Size
        /// </summary>
        public int SHWindowSize
        {
            get { return m_nSHWindowSize; }
            set { m_nSHWindowSize = value; }
        }
        /// <summary>
        /// Module Skew
        /// </summary>
        public int Skew
        {
            get { return m_nSkew; }
            set { m_nSkew = value; }
        }
        /// <summary>
        /// Minimum SHV Range
        /// </summary>
        public int MinSHVRange
        {
            get { return m_nMinSHVRange; }
            set { m_nMinSHVRange = value; }
        }
        /// <summary>
        /// Minimum DVW Range
        /// </summary>
        public int MinDVWRange
        {
            get { return m_nMinDVWRange; }
            set { m_nMinDVWRange = value; }
        }
        /// <summary>
        /// Setup Time Start
        /// </summary>
        public int SetupTimeStart
        {
            get { return m_nSetupTimeStart; }
            set { m_nSetupTimeStart = value; }
        }
        /// <summary>
        /// Setup Time End
        /// </summary>
        public int SetupTimeEnd
        {
            get { return m_nSetupTimeEnd; }
            set { m_nSetupTimeEnd = value; }
        }
        /// <summary>
        /// Hold Time Start
        /// </summary>
        public int HoldTimeStart
        {
            get { return m_nHoldTimeStart; }
            set { m_nHoldTimeStart = value; }
        }
        /// <summary>
        /// Hold Time End
        /// </summary>
        public int HoldTimeEnd
        {
            get { return m_nHoldTimeEnd; }
            set { m_nHoldTimeEnd = value; }
        }
        /// <summary>
        /// Group List
        /// </summary>
        public ArrayList GroupList
        {
            get { return m_aGroupList; }
            set { m_aGroupList = value; }
        }
        /// <summary>
        /// LatestSetting
        /// </summary>
        public string LatestSetting
        {
            get { return m_sLatestSetting; }
            set { m_sLatestSetting = value; }
        }
        /// <summary>
        /// LatestConfig
        /// </summary>
        public string LatestConfig
        {
            get { return m_sLatestConfig; }
            set { m_sLatestConfig = value; }
        }
        /// <summary>
        /// CustomSetupList
        /// </summary>
        public ArrayList CustomSetupList
        {
            get { return m_aCustomSetupList; }
            set { m_aCustomSetupList = value; }
        }
        /// <summary>
        /// AnaType
        /// </summary>
        public Enums.AnalysisType AnaType
        {
            get { return m_bAnalysisType; }
            set { m_bAnalysisType = value; }
        }
        /// <summary>
        /// AnalysisMode
        /// </summary>
        public Enums.ManualOrCustom AnalysisMode
        {
            get { return m_bAnalysisMode; }
            set { m_bAnalysisMode = value; }
        }
        /// <summary>
        /// CurrentCustomSetup
        /// </summary>
        public CustomSetup CurrentCustomSetup
        {
            get { return m_objCustomSetup; }
            set { m_objCustomSetup = value; }
        }

        /// <summary>
        /// Index of the setup returned by GetDefaultBusDeskewSetup; it must lie inside the setup
        /// list when that method reads it.
        /// </summary>
        public int DefaultSetupIndex
        {
            get { return m_nDefaultSetupIndex; }
            set { m_nDefaultSetupIndex = value; }
        }

        /// <summary>
        /// Model name
        /// </summary>
        public string ModelName
        {
            set { m_sModelName = value; }
            get { return m_sModelName; }
        }
        /// <summary>
        /// Type of the module
        /// </summary>
        public CommLib.Enums.ModuleType InstModuleType
        {
            set { m_objModuleType = value; }
            get { return m_objModuleType; }
        }
        /// <summary>
        /// Is Auto Deskew Enabled
        /// </summary>
        public bool AutoDeskewEnabled
        {
            get { return m_bIsAutoDeskewEnabled; }
            set { m_bIsAutoDeskewEnabled = value; }
        }
        /// <summary>
        /// ClockModeList
        /// </summary>
        public string[] ClockModeNames
        {
            get { return m_aClockModeStringList; }
            set { m_aClockModeStringList = value; }
        }
        /// <summary>
        /// ClockModeList
        /// </summary>
        public ArrayList PossibleClockModes
        {
            get { return m_aClockModeList; }
            set { m_aClockModeList = value; }
        }
        /// <summary>
        /// Stated module clock mode
        /// </summary>
        public Zalrotor.LogicAnalyzer.TpiNet.IClockMode ModuleClockMode
        {
            set { m_objClockMode = value; }
            get { return m_objClockMode; }
        }

        /// <summary>
        /// SetupTimeList
        /// </summary>
        public ArrayList SetupTimeList
        {
            set { m_aSetupTimeList = value; }
            get { return m_aSetupTimeList; }
        }

        /// <summary>
        /// HoldTimeList
        /// </summary>
        public ArrayList HoldTimeList
        {
            set { m_aHoldTimeList = value; }
            get { return m_aHoldTimeList; }
        }

        /// <summary>
        /// Total setups
        /// </summary>
        public ulong TotalSetups
        {
            // Number of setups the default paths create; the constructor sets it to 1.
            get { return m_nTotalSetups; }
            set { m_nTotalSetups = value; }
        }
        /// <summary>
        /// SetupList
        /// </summary>
        public ArrayList SetupList
        {
            set { m_aSetupList = value; }
            get { return m_aSetupList; }
        }
        /// <summary>
        /// Sample Point List
        /// </summary>
        public ArrayList SamplePointList
        {
            get { return m_aSamplePointList; }
            set { m_aSamplePointList = value; }
        }
        /// <summary>
        /// Skew Hold List
        /// </summary>
        public ArrayList SHList
        {
            get { return m_aSHList; }
            set { m_aSHList = value; }
        }
        /// <summary>
        /// Violation Set up List
        /// </summary>
        public ArrayList ViolSetupList
        {
            get { return m_aViolSetupList; }
            set { m_aViolSetupList = value; }
        }
        /// <summary>
        /// Violation Hold List
        /// </summary>
        public ArrayList ViolHoldList
        {
            get { return m_aViolHoldList; }
            set { m_aViolHoldList = value; }
        }

        /// <summary>
        /// The setup list holds BdBusDeskewSetup objects found by name with an ordinal,
        /// case-sensitive comparison. It is null until Initialize or LoadData creates it, so
        /// AddSetup and the name searches that do not check for null need one of those calls first.
        /// </summary>
        ArrayList m_aSetupList;
        ArrayList m_aGroupList;
        ArrayList m_aCustomSetupList;

        /// <summary>
        /// Display string lists filled by the Init methods. Initialize creates them empty, and
        /// ClearAllLists sets them back to null.
        /// </summary>
        ArrayList m_aSamplePointList;
        ArrayList m_aSHList;
        ArrayList m_aViolSetupList;
        ArrayList m_aViolHoldList;
        ulong m_nTotalSetups;

        ArrayList m_aChannelList; //Local copy of the instrument channels.

        ArrayList m_aSetupTimeList;
        ArrayList m_aHoldTimeList;

        /// <summary>
        /// Class Constructor
        /// </summary>
        public BdInstrument()
            : base()
        {
            // One default setup unless changed. SetupList stays null until Initialize or LoadData
            // runs, and the channel list starts empty rather than null.
            TotalSetups = 1;
            SetupList = null;
            m_aChannelList = new ArrayList();  //Clear instant group lists.
        }

        /// <summary>
        /// Add setup
        /// </summary>
        /// <param name="p_objBdSetup"></param>
        public void AddSetup(ref BdBusDeskewSetup p_objBdSetup)
        {
            // Appends the reference as given, with no check for a duplicate name. Later name
            // lookups return the first match.
            m_aSetupList.Add(p_objBdSetup);
        }

        /// <summary>
        /// Check whether setup is present
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <returns></returns>
        public override bool IsSetupPresent(string p_sSetupName)
        {
            // Linear scan with an ordinal, case-sensitive comparison; it returns true at the first
            // setup whose name matches exactly.
            int l_nCnt = 0;
            l_nCnt = m_aSetupList.Count;
            for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
            {
                if (string.CompareOrdinal(((BdBusDeskewSetup)m_aSetupList[l_nLoop]).SetupName, p_sSetupName) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delete Setup
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <returns></returns>
        public override bool DeleteSetup(string p_sSetupName)
        {
            // An absent name returns false before anything is touched. Otherwise only the first
            // setup with that name is removed.
            if (!(IsSetupPresent(p_sSetupName)))
            {
                return false;
            }

            int l_nCnt = 0;
            l_nCnt = m_aSetupList.Count;

            for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
            {
                if (string.CompareOrdinal(((BdBusDeskewSetup)m_aSetupList[l_nLoop]).SetupName, p_sSetupName) == 0)
                {
                    // When the setup being removed is the one on screen, the main window is reset
                    // before RemoveAt. IsSetupDisplayed reads the window's current instrument, so
                    // one must be set for this check.
                    if (IsSetupDisplayed(p_sSetupName))
                    {
                        // Reset display
                        BusDeskewPlugIn.MainWindow.Default();
                    }
                    m_aSetupList.RemoveAt(l_nLoop);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replace Setup
        /// </summary>
        /// <param name="p_objInfo"></param>
        /// <param name="p_sInstrumentSetupIndex"></param>
        /// <param name="p_sOldSetupName"></param>
        /// <param name="p_sNewSetupName"></param>
        /// <returns></returns>
        public override bool ReplaceSetup(System.Runtime.Serialization.SerializationInfo p_objInfo, string p_sInstrumentSetupIndex, string p_sOldSetupName, string p_sNewSetupName)
        {
            int l_nInstIndex = 0;
            int l_nSetupIndex = 0;
            int l_nIndex = 0;
            string l_sTemp = "";

            int l_nSetupCount = SetupList.Count;
            // The serialization info is stored on BusDeskewPlugIn.SerInfo before the new setup's
            // LoadData is called with only the two indexes.
            BusDeskewPlugIn.SerInfo = p_objInfo;

            // The index string has the form instrument, dash, setup: for example "2-5" gives
            // instrument 2 and setup 5. Without a dash, IndexOf returns -1 and Substring throws. A
            // non-numeric part makes Convert.ToInt32 throw FormatException. Neither exception is
            // caught here.
            l_nIndex = p_sInstrumentSetupIndex.IndexOf("-");
            l_sTemp = p_sInstrumentSetupIndex.Substring(0, l_nIndex);
            l_nInstIndex = Convert.ToInt32(l_sTemp);

            l_nIndex++;
            l_sTemp = p_sInstrumentSetupIndex.Substring(l_nIndex);
            l_nSetupIndex = Convert.ToInt32(l_sTemp);

            BdBusDeskewSetup l_objBdSetup = new BdBusDeskewSetup();
            l_objBdSetup.LoadData(l_nInstIndex, l_nSetupIndex);
            l_objBdSetup.SetupName = p_sNewSetupName;
            l_objBdSetup.CurrentInstrument = this;

            // The loop does not stop at the first match, so every setup with the old name is
            // replaced, at its own position, by the same new object, and list order is kept. The
            // method returns true whether or not any name matched.
            for (int l_nLoop = 0; l_nLoop < l_nSetupCount; l_nLoop++)
            {
                if (string.CompareOrdinal(p_sOldSetupName, ((BdBusDeskewSetup)SetupList[l_nLoop]).SetupName) == 0)
                {
                    SetupList.RemoveAt(l_nLoop);
                    SetupList.Insert(l_nLoop, l_objBdSetup);
                }
            }
            return true;
        }
        /// <summary>
        /// Add Setup
        /// </summary>
        /// <param name="p_objInfo"></param>
        /// <param name="p_sInstrumentSetupIndex"></param>
        /// <param name="p_sNewSetupName"></param>
        /// <returns></returns>
        public override bool AddSetup(System.Runtime.Serialization.SerializationInfo p_objInfo, string p_sInstrumentSetupIndex, string p_sNewSetupName)
        {
            // Same parsing and loading as ReplaceSetup, but the loaded setup is appended under the
            // new name without a duplicate check. A malformed index string throws in the same way.
            int l_nInstIndex = 0;
            int l_nSetupIndex = 0;
            int l_nIndex = 0;
            string l_sTemp = "";

            BusDeskewPlugIn.SerInfo = p_objInfo;

            l_nIndex = p_sInstrumentSetupIndex.IndexOf("-");
            l_sTemp = p_sInstrumentSetupIndex.Substring(0, l_nIndex);
            l_nInstIndex = Convert.ToInt32(l_sTemp);

            l_nIndex++;
            l_sTemp = p_sInstrumentSetupIndex.Substring(l_nIndex);
            l_nSetupIndex = Convert.ToInt32(l_sTemp);

            BdBusDeskewSetup l_objBdSetup = new BdBusDeskewSetup();
            l_objBdSetup.LoadData(l_nInstIndex, l_nSetupIndex);
            l_objBdSetup.SetupName = p_sNewSetupName;

            l_objBdSetup.CurrentInstrument = this;
            SetupList.Add(l_objBdSetup);

            return true;
        }
        /// <summary>
        /// Copy Setup
        /// </summary>
        /// <param name="p_objClipBoardInstrument"></param>
        /// <param name="p_sClipBoardSetup"></param>
        /// <param name="p_sNewSetupName"></param>
        /// <returns></returns>
        public override bool CopySetup(CmInstrument p_objClipBoardInstrument, string p_sClipBoardSetup, string p_sNewSetupName)
        {
            // The clipboard instrument is cast to BdInstrument, so it must be one. The new setup
            // is initialized against this instrument before Copy is called with the clipboard
            // setup. If the clipboard name is not found, GetSetup leaves l_objBdSetupOld null, and
            // that null is what Copy receives.
            BdBusDeskewSetup l_objBdSetupOld = null;
            BdBusDeskewSetup l_objBdSetup = new BdBusDeskewSetup();

            l_objBdSetup.Initialize(this);

            ((BdInstrument)p_objClipBoardInstrument).GetSetup(out l_objBdSetupOld, p_sClipBoardSetup);
            l_objBdSetup.Copy(l_objBdSetupOld);

            l_objBdSetup.SetupName = p_sNewSetupName;


            AddSetup(ref l_objBdSetup);
            return true;
        }


        /// <summary>
        /// Stores the instrument specific data in the serialization info
        /// and lets every setup and custom setup store its own data.
        /// </summary>
        /// <param name="p_nInstIndex"></param>
        public void SaveData(int p_nInstIndex)
        {
            // Every key is a base name plus the instrument index, for example BdSetupCnt3 for
            // instrument 3, so several instruments can share one serialization object. Each setup
            // and custom setup then adds its own keys by instrument index and list position.
            System.Runtime.Serialization.SerializationInfo l_objInfo = BusDeskewPlugIn.SerInfo;
            string l_sIndex = p_nInstIndex.ToString();
            int l_nCnt = 0;
            BdBusDeskewSetup l_objSetup = null;

            int l_nAnalysisType = 0;
            int l_nAnalysisMode = 0;
            int l_nCustomSetupCount = 0;

            if (CustomSetupList != null)
                l_nCustomSetupCount = CustomSetupList.Count;

            // The enums are written as integers: DVW gives 0 and any other type gives 1; MANUAL
            // gives 0 and any other mode gives 1.
            if (AnaType == Enums.AnalysisType.DVW)
                l_nAnalysisType = 0;
            else
                l_nAnalysisType = 1;

            if (AnalysisMode == Enums.ManualOrCustom.MANUAL)
                l_nAnalysisMode = 0;
            else
                l_nAnalysisMode = 1;

            // The two try blocks are separate so that an exception in the setup part, such as the
            // SerializationException AddValue raises for a key already present, does not stop the
            // recent config and custom setup part. Any exception is discarded, and keys written
            // before it stay.
            try
            {
                // A null setup list is saved as a count of 0, so LoadData later builds an empty
                // list.
                if (SetupList != null)
                    l_nCnt = SetupList.Count;

                l_objInfo.AddValue("BdInstName" + l_sIndex, this.InstrumentName);
                l_objInfo.AddValue("BdChanCnt" + l_sIndex, this.ChannelCount);
                l_objInfo.AddValue("BdSetupCnt" + l_sIndex, l_nCnt);
                l_objInfo.AddValue("BdModelName" + l_sIndex, ModelName);
                l_objInfo.AddValue("BdDefaultSetup" + l_sIndex, DefaultSetupIndex);
                l_objInfo.AddValue("BdAnalysisType" + l_sIndex, l_nAnalysisType);
                l_objInfo.AddValue("BdAnalysisMode" + l_sIndex, l_nAnalysisMode);
                l_objInfo.AddValue("BdMergedModCnt" + l_sIndex, this.MergedModuleCount);
                for (int l_nIndex = 0; l_nIndex < l_nCnt; l_nIndex++)
                {
                    l_objSetup = (BdBusDeskewSetup)SetupList[l_nIndex];
                    l_objSetup.SaveData(p_nInstIndex, l_nIndex);
                }
            }
            catch
            {
            }

            try
            {
                l_objInfo.AddValue("BdRecentConfig" + l_sIndex, LatestConfig);
                l_objInfo.AddValue("BdRecentSetting" + l_sIndex, LatestSetting);
                l_objInfo.AddValue("BdCustomSetupCount" + l_sIndex, l_nCustomSetupCount);
                for (int l_nIndex = 0; l_nIndex < l_nCustomSetupCount; l_nIndex++)
                {
                    ((CustomSetup)CustomSetupList[l_nIndex]).SaveData(p_nInstIndex, l_nIndex);
                }
            }
            catch
            {
            }



        }
        /// <summary>
        /// Loads the instrument specific data from the serialization info
        /// together with its setups and custom setups.
        /// </summary>
        /// <param name="p_nInstIndex"></param>
        public void LoadData(int p_nInstIndex)
        {
            // Fetch the serialized info object
            System.Runtime.Serialization.SerializationInfo l_objInfo = BusDeskewPlugIn.SerInfo;
            BdBusDeskewSetup l_objBdSetup = null;

            int l_nCnt = 0;
            int l_nAnalysisType = 0;
            int l_nAnalysisMode = 0;
            int l_nCustomSetupCount = 0;

            // Get instrument data
            try
            {
                // If BdSetupCnt is missing, GetInt32 throws before the setup list is replaced. The
                // old list then stays, and the rest of this block is skipped.
                l_nCnt = l_objInfo.GetInt32("BdSetupCnt" + p_nInstIndex.ToString());

                m_aSetupList = new ArrayList();

                DefaultSetupIndex = l_objInfo.GetInt32("BdDefaultSetup" + p_nInstIndex.ToString());

                ModelName = l_objInfo.GetString("BdModelName" + p_nInstIndex.ToString());
                // BdChanCnt and BdMergedModCnt, which SaveData writes, are not read back here.
                InstrumentName = l_objInfo.GetString("BdInstName" + p_nInstIndex.ToString());
                l_nAnalysisType = l_objInfo.GetInt32("BdAnalysisType" + p_nInstIndex.ToString());
                l_nAnalysisMode = l_objInfo.GetInt32("BdAnalysisMode" + p_nInstIndex.ToString());

                // Zero restores DVW and MANUAL; any other stored value restores SHVW and CUSTOM.
                if (l_nAnalysisType == 0)
                    AnaType = Enums.AnalysisType.DVW;
                else
                    AnaType = Enums.AnalysisType.SHVW;
                if (l_nAnalysisMode == 0)
                    AnalysisMode = Enums.ManualOrCustom.MANUAL;
                else
                    AnalysisMode = Enums.ManualOrCustom.CUSTOM;

                for (int l_nIndex = 0; l_nIndex < l_nCnt; l_nIndex++)
                {
                    // A setup that fails to load is left out and the loop continues. The list can
                    // therefore end up shorter than BdSetupCnt, with later setups moving up one
                    // position.
                    try
                    {

                        l_objBdSetup = new BdBusDeskewSetup();
                        l_objBdSetup.LoadData(p_nInstIndex, l_nIndex);
                        l_objBdSetup.CurrentInstrument = this;
                        // Each loaded setup is given the clock and qualifier lists of this
                        // instrument's ClockQualifierSet.
                        l_objBdSetup.ClockSetup.ClockList = ClockQualifierSet.ClockList;
                        l_objBdSetup.ClockSetup.QualList = ClockQualifierSet.QualList;
                        m_aSetupList.Add(l_objBdSetup);
                    }
                    catch
                    {
                        l_objBdSetup = null;
                    }
                }
            }
            catch
            {
            }

            // Get saved custom setup installed on the instrument
            try
            {
                // The custom setup list is replaced before any key is read. Even when the keys are
                // missing, the previous custom setups are dropped and an empty list remains.
                CustomSetupList = new ArrayList();	// Clear the existing custom setup

                LatestConfig = l_objInfo.GetString("BdRecentConfig" + p_nInstIndex.ToString());
                LatestSetting = l_objInfo.GetString("BdRecentSetting" + p_nInstIndex.ToString());


                l_nCustomSetupCount = l_objInfo.GetInt32("BdCustomSetupCount" + p_nInstIndex.ToString());
                for (int l_nIndex = 0; l_nIndex < l_nCustomSetupCount; l_nIndex++)
                {
                    CustomSetup l_objCustomSetup = new CustomSetup();
                    l_objCustomSetup.LoadData(p_nInstIndex, l_nIndex);

                    CustomSetupList.Add(l_objCustomSetup);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rename Setup
        /// </summary>
        /// <param name="p_sSetupOldName"></param>
        /// <param name="p_sSetupNewName"></param>
        /// <returns></returns>
        public override bool RenameSetup(string p_sSetupOldName, string p_sSetupNewName)
        {
            // The old name must be present, because GetSetup sets the reference to null when no
            // setup matches. The renamed object is the one held in the list, so the name changes
            // in place and its position is kept.
            BdBusDeskewSetup t_objBdSetup = new BdBusDeskewSetup();
            t_objBdSetup.Initialize(this);

            GetSetup(out t_objBdSetup, p_sSetupOldName);	// Get BusDeskew Setup Instance
            t_objBdSetup.SetupName = p_sSetupNewName;		// Change name


            return true;
        }

        /// <summary>
        /// ModuleNameChanged
        /// </summary>
        /// <param name="p_sOldModuleName"></param>
        /// <param name="p_sNewModuleName"></param>
        public override void ModuleNameChanged(ref string p_sOldModuleName, ref string p_sNewModuleName)
        {
            // Only the instrument shown in the window updates the title, which is built from the
            // component name and this instrument's current InstrumentName.
            if (Forms.BdBusDeskewWindow.CurrentInstrument == this) // Refresh content
            {
                BusDeskewPlugIn.MainWindow.Text = (BdComponentManager.BdComponentName + ": " + InstrumentName);
            }
        }

        public void ClearAllLists()
        {
            // Clears and then nulls the six display lists. Afterwards the Init list builders and
            // DeleteInstrumentData need these lists again, which Initialize creates.
            if (m_aSHList != null)
            {
                m_aSHList.Clear();
                m_aSHList = null;
            }
            if (m_aViolSetupList != null)
            {
                m_aViolSetupList.Clear();
                m_aViolSetupList = null;
            }
            if (m_aViolHoldList != null)
            {
                m_aViolHoldList.Clear();
                m_aViolHoldList = null;
            }
            if (m_aSetupTimeList != null)
            {
                m_aSetupTimeList.Clear();
                m_aSetupTimeList = null;
            }
            if (m_aHoldTimeList != null)
            {
                m_aHoldTimeList.Clear();
                m_aHoldTimeList = null;
            }
            if (m_aSamplePointList != null)
            {
                m_aSamplePointList.Clear();
                m_aSamplePointList = null;
            }

        }
        /// <summary>
        /// This function Initializes class items to default values
        /// </summary>
        /// <param name="p_objDataSource"></param>
        /// <returns></returns>
        public override bool Initialize(IDataSource p_objDataSource)
        {
            BdBusDeskewSetup t_objBdSetup = null;


            // Kept for InitDefaultInstrumentInfo, which is reached later in this call when no
            // saved instrument matches.
            m_objDataSource = p_objDataSource;

            Zalrotor.LogicAnalyzer.TpiNet.IPhysicalLAModule l_objPLA = null;
            string l_sClassType = p_objDataSource.GetType().Name;
            int l_nChannelCnt = 0;

            ClearAll();

            // The display lists are created before base.Initialize and before any branch below,
            // because the branches end in list builders that add to them.
            m_aSHList = new ArrayList();
            m_aViolSetupList = new ArrayList();
            m_aViolHoldList = new ArrayList();
            m_aSetupTimeList = new ArrayList();
            m_aHoldTimeList = new ArrayList();
            m_aSamplePointList = new ArrayList();
            base.Initialize(p_objDataSource);

            // The channel bits are copied into an array so GetChannelBit can search by hardware
            // name. Each entry of InstrumentChannels is cast to IChannelBit.
            GroupList = GetGroupList();
            m_aChannelList = InstrumentChannels;
            l_nChannelCnt = m_aChannelList.Count;
            m_aChannels = new Zalrotor.LogicAnalyzer.Common.IChannelBit[l_nChannelCnt];
            for (int l_nCnt = 0; l_nCnt < l_nChannelCnt; l_nCnt++)
            {
                m_aChannels[l_nCnt] = ((Zalrotor.LogicAnalyzer.Common.IChannelBit)m_aChannelList[l_nCnt]);
            }

            // There are three sources for the setup data. A read-only setup reads saved data from
            // the module's own file. Otherwise the component's saved info is searched for this
            // instrument. With no saved info at all, defaults come from the module manager.
            if (p_objDataSource.IsReadOnlySetup)
            {
                // A false return from the virtual module load ends Initialize with false, and the
                // lists created above stay empty.
                if (!(InitializeVirtualModule()))	// Virtual module initialization failed
                    return false;
            }

            else if (BdComponentManager.SavedInfo != null)
            {
                if (BdComponentManager.SavedInfo.Info != null)
                {
                    System.Runtime.Serialization.SerializationInfo l_objInfo = BdComponentManager.SavedInfo.Info;
                    // get info about the data stored for this component if any
                    int l_N = -1;

                    BusDeskewPlugIn.SerInfo = l_objInfo;
                    GetInstrumentInfo(l_objInfo, ref l_N);
                    // A value of -1 means no saved instrument name matched this module's user
                    // name, so defaults are built. Otherwise the setups at that index are restored
                    // and the display lists are rebuilt from the saved model name.
                    if (l_N == -1)	// no info found
                    {
                        InitDefaultInstrumentInfo();
                    }
                    else // Restore the setups
                    {
                        LoadData(l_N);
                        InitializeInstrumentInfo(ModelName);
                    }
                }
                else
                {
                    // A saved info holder with no Info object counts this module out of
                    // BdInstrumentManager.ValidModules, never going below 0. No setups are built
                    // on this path.
                    if (BdInstrumentManager.ValidModules > 0)
                        BdInstrumentManager.ValidModules--;
                }
            }
            else // Apply default settings
            {
                // l_objPLA is assigned only when the runtime type name is exactly LAModule, and
                // the next call reads its MainframeNumber and Slot, so this path relies on that
                // type. The first physical module supplies the mainframe and slot used to look up
                // the module type and name.
                if (string.CompareOrdinal(l_sClassType, "LAModule") == 0)
                    l_objPLA = ((Zalrotor.LogicAnalyzer.TpiNet.ILAModule)p_objDataSource).PhysicalLAModules[0];

                CommLib.Model.CmModule t_objModule = null;
                CommLib.Model.CmComponentManager.ModuleManager.GetModule(l_objPLA.MainframeNumber, l_objPLA.Slot, out t_objModule);

                InstModuleType = t_objModule.Type;
                ModelName = t_objModule.ModuleName;

                // Order matters: the module parameters must be set before the list builders, which
                // divide by SHIncrement. This branch takes clock modes from the module's supported
                // list, whereas InitDefaultInstrumentInfo uses the fixed tables of
                // InitModuleClocking.
                InitializeModuleSpecificProperties(InstModuleType);

                InitSHList();
                InitViolList();
                InitModuleClockingModes();
                InitSetupHoldList();

                SetAutoDeskewEnabled();

                // The custom setup list is replaced only when auto deskew is available. Otherwise
                // it keeps whatever it held, which may be null, and CreateNewCustomSetup then
                // skips storing new entries.
                if(AutoDeskewEnabled)
                {
                    if (CustomSetupList != null)
                    {
                        CustomSetupList.Clear();
                        CustomSetupList = null;
                    }
                    CustomSetupList = new ArrayList();
                }
                if (m_aSetupList != null)
                {
                    m_aSetupList.Clear();
                    m_aSetupList = null;
                }
                m_aSetupList = new ArrayList();
                // TotalSetups default setups are created, each initialized against this
                // instrument. With the constructor's value of 1, the list holds one setup.
                for (ulong l_nCnt = 0; l_nCnt < m_nTotalSetups; l_nCnt++)
                {
                    t_objBdSetup = new BdBusDeskewSetup();
                    t_objBdSetup.Initialize(this);
                    t_objBdSetup.SetupName = t_objBdSetup.SetupName;
                    t_objBdSetup.SetupDescription = t_objBdSetup.SetupDescription;
                    t_objBdSetup.CurrentInstrument = this;
                    m_aSetupList.Add(t_objBdSetup);
                }
                InitSamplePointList();
            }

            return true;
        }
        public override void ModuleLoaded(ref Zalrotor.LogicAnalyzer.TpiNet.ILAModule p_iLAModule)
        {
            // When this instrument is on screen, the window is reset first and any exception from
            // that reset is discarded. Dispose then empties and nulls the lists, and Initialize
            // with the new module creates them again, so the two calls must stay in this order.
            try
            {
                if (Forms.BdBusDeskewWindow.CurrentInstrument == this)
                {
                    BusDeskewPlugIn.MainWindow.Default();
                }
            }
            catch
            {
            }
            Dispose();
            Initialize(p_iLAModule);
        }
        /*
         *Initialize the Skew Hold list to be populated in the Skew/Hold Window dropdown
         */
        public void InitSHList()
        {
            int l_nCnt = 0;
            string l_sTemp = "";

            // Each entry pairs a setup side and a hold side that add up to SHWindowSize. For
            // example, with SHRangeStart 1500, SHIncrement 250, SHRange 2000 and SHWindowSize 2000
            // the count is 8. The first entry has setup 1.5 and hold 0.5, printed 1.5ns/500ps. The
            // setup side then steps down by 0.25 per entry, ending at -0.25, printed
            // -250ps/2.25ns.
            l_nCnt = SHRange / SHIncrement;

            float l_nSetupSide;
            float l_nHoldSide;
            float l_nActualSetupSide;
            for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
            {
                l_nSetupSide = (SHRangeStart - (l_nLoop * SHIncrement)) / 1000.0f;

                if (l_nSetupSide != 0)
                {
                    if (l_nSetupSide < 0)
                        l_nActualSetupSide = -l_nSetupSide;

                    else
                        l_nActualSetupSide = l_nSetupSide;

                    // Magnitudes below 1000 ps are printed in picoseconds by scaling back up;
                    // larger ones are printed in nanoseconds, and exactly 0 prints as 0s. Float
                    // ToString follows the current culture, so the decimal separator can differ
                    // between machines.
                    if ((l_nActualSetupSide * 1000.0f) < 1000)
                        l_sTemp = ((l_nSetupSide * 1000.0f).ToString()) + "ps/";
                    else
                        l_sTemp = (l_nSetupSide.ToString()) + "ns/";
                }
                else
                    l_sTemp = (l_nSetupSide.ToString()) + "s/";


                l_nHoldSide = ((SHWindowSize / 1000.0f) - l_nSetupSide);
                if (l_nHoldSide != 0)
                {
                    if (l_nHoldSide < 0)
                        l_nActualSetupSide = -l_nHoldSide;

                    else
                        l_nActualSetupSide = l_nHoldSide;

                    if ((l_nActualSetupSide * 1000.0f) < 1000)
                        l_sTemp += ((l_nHoldSide * 1000.0f).ToString()) + "ps";
                    else
                        l_sTemp += (l_nHoldSide.ToString()) + "ns";
                }
                else
                    l_sTemp += (l_nHoldSide.ToString()) + "s";

                m_aSHList.Add(l_sTemp);
            }
        }

        /*
         *Initialize the Skew Hold list to be populated in the Skew/Hold Window dropdown for Custom Setups
         */
        public void InitSetupHoldList()
        {
            int l_nCnt = 0;

            // Makes one entry fewer than InitSHList: with SHRange 2000 and SHIncrement 250 it
            // makes 7. Setup times count down from SetupTimeStart and hold times count up from
            // HoldTimeStart by the same step, each printed alone with no slash. With
            // SetupTimeStart 1000, the setup list reads 1ns, 750ps, 500ps, 250ps, 0s, -250ps,
            // -500ps.
            l_nCnt = SHRange / SHIncrement;
            l_nCnt--;
            float l_nTime;
            float l_nAbsTime;
            string l_sTemp = "";
            int l_nLoop;

            for (l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
            {
                l_sTemp = "";
                l_nTime = ((SetupTimeStart - (l_nLoop * SHIncrement)) / 1000.0f);
                if (l_nTime != 0)
                {
                    if (l_nTime < 0)
                        l_nAbsTime = -l_nTime;

                    else
                        l_nAbsTime = l_nTime;

                    if ((l_nAbsTime * 1000.0f) < 1000)
                        l_sTemp = ((l_nTime * 1000.0f).ToString()) + "ps";
                    else
                        l_sTemp = (l_nTime.ToString()) + "ns";
                }
                else
                    l_sTemp = (l_nTime.ToString()) + "s";

                // Both lists get the same number of entries, so an index into one matches the same
                // step count in the other.
                m_aSetupTimeList.Add(l_sTemp);
            }
            int l_nLoop1;
            for (l_nLoop1 = 0; l_nLoop1 < l_nCnt; l_nLoop1++)
            {
                l_sTemp = "";
                l_nTime = ((HoldTimeStart + (l_nLoop1 * SHIncrement)) / 1000.0f);
                if (l_nTime != 0)
                {
                    if (l_nTime < 0)
                        l_nAbsTime = -l_nTime;

                    else
                        l_nAbsTime = l_nTime;

                    if ((l_nAbsTime * 1000.0f) < 1000)
                        l_sTemp = ((l_nTime * 1000.0f).ToString()) + "ps";
                    else
                        l_sTemp = (l_nTime.ToString()) + "ns";
                }
                else
                    l_sTemp = (l_nTime.ToString()) + "s";

                m_aHoldTimeList.Add(l_sTemp);

            }

        }
        /*
         *Initialize the Explore Violation list to be populated in the Explore Violation Window dropdown
         */
        public void InitViolList()
        {
            string l_sTime = "";
            int l_nCat;
            int l_nize;
            float l_nTime;
            float l_nAbsTime;

            // Both loops include their end value and step by SHIncrement. With ViolSetupMin -500,
            // ViolSetupMax 500 and SHIncrement 250, the setup list is -500ps, -250ps, 0s, 250ps,
            // 500ps. A minimum above the maximum leaves the list empty.
            for (l_nCat = ViolSetupMin; l_nCat <= ViolSetupMax; l_nCat += SHIncrement)
            {
                l_nTime = l_nCat / 1000.0f;
                if (l_nTime != 0)
                {
                    if (l_nCat < 0)
                        l_nAbsTime = -l_nTime;

                    else
                        l_nAbsTime = l_nTime;
                    if ((l_nAbsTime * 1000.0f) < 1000)
                        l_sTime = ((l_nTime * 1000.0f).ToString()) + "ps";
                    else
                        l_sTime = (l_nTime.ToString()) + "ns";
                }
                else
                    l_sTime = (l_nTime.ToString()) + "s";

                m_aViolSetupList.Add(l_sTime);
            }
            for (l_nize = ViolHoldMin; l_nize <= ViolHoldMax; l_nize += SHIncrement)
            {
                l_nTime = l_nize / 1000.0f;
                if (l_nTime != 0)
                {
                    if (l_nize < 0)
                        l_nAbsTime = -l_nTime;

                    else
                        l_nAbsTime = l_nTime;

                    if ((l_nAbsTime * 1000.0f) < 1000)
                        l_sTime = ((l_nTime * 1000.0f).ToString()) + "ps";
                    else
                        l_sTime = (l_nTime.ToString()) + "ns";
                }
                else
                    l_sTime = (l_nTime.ToString()) + "s";

                m_aViolHoldList.Add(l_sTime);
            }
        }

        /// <summary>
        /// GetClockModeForIndex
        /// </summary>
        /// <param name="p_nIndex"></param>
        /// <returns></returns>
        public Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue GetClockModeForIndex(int p_nIndex)
        {
            // Index into PossibleClockModes. An index from GetClockIndex fits here because both
            // lists are filled in step. An index of -1, or one past the end, throws
            // ArgumentOutOfRangeException.
            return (Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue)PossibleClockModes[p_nIndex];
        }

        /// <summary>
        /// GetClockIndex
        /// </summary>
        /// <param name="p_sClockModeName"></param>
        /// <returns></returns>
        public int GetClockIndex(string p_sClockModeName)
        {
            // Ordinal match against ClockModeNames that returns the first matching position, or
            // -1. The counter l_nRetValue always equals i.
            int l_nCnt = 0;
            int l_nRetValue = 0;
            l_nCnt = ClockModeNames.Length;
            for (int i = 0; i < l_nCnt; i++)
            {
                if (string.CompareOrdinal(p_sClockModeName, ClockModeNames[i]) == 0)
                {
                    return l_nRetValue;
                }

                l_nRetValue++;
            }
            return -1;
        }
        /// <summary>
        /// This function initializes a clock string list for all the clock modes
        /// supported by an instrument
        /// </summary>
        /// <param name="p_nModuleType">Module type</param>
        public void InitModuleClocking(CommLib.Enums.ModuleType p_nModuleType)
        {
            int l_nCnt = 0;

            // Fixed tables cover four groups of module types; any other type falls through to
            // InitModuleClockingModes, which asks the module. Each table adds values and names in
            // the same order. CUSTOM and its name are appended last, only when SuportPackageName
            // is non-empty, so a STATEONLY module has 7 or 8 modes.
            ClockModeNames = null;
            PossibleClockModes = new ArrayList();

            // The module's clock mode object is fetched even when a fixed table decides the list.
            m_objClockMode = ModuleInterface.GetClockModeObject();

            // add state clocking modes for state modules.
            if (p_nModuleType == CommLib.Enums.ModuleType.STATEONLY)
            {
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT_2X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT_4X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT_2X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT_4X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.SOURCE_SYNC);

                // The name array is sized from the value count, so the Custom name slot at index 7
                // exists exactly when CUSTOM was added.
                if (SuportPackageName.Length > 0)
                    PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.CUSTOM);

                l_nCnt = PossibleClockModes.Count;
                ClockModeNames = new String[l_nCnt];

                ClockModeNames[0] = "Internal";
                ClockModeNames[1] = "Internal 2X";
                ClockModeNames[2] = "Internal 4X";
                ClockModeNames[3] = "External";
                ClockModeNames[4] = "External 2X";
                ClockModeNames[5] = "External 4X";
                ClockModeNames[6] = "Source Sync";
                if (SuportPackageName.Length > 0)
                    ClockModeNames[7] = "Custom";

                return;
            }

            // add state clocking modes without external 4X for mixed modules.
            if (p_nModuleType == CommLib.Enums.ModuleType.MIXED)
            {
                // The MIXED table is the STATEONLY table without STATE_EXT_4X, so Source Sync
                // moves to index 5 and Custom to index 6.
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT_2X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT_4X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT_2X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.SOURCE_SYNC);

                if (SuportPackageName.Length > 0)
                    PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.CUSTOM);

                l_nCnt = PossibleClockModes.Count;
                ClockModeNames = new String[l_nCnt];

                ClockModeNames[0] = "Internal";
                ClockModeNames[1] = "Internal 2X";
                ClockModeNames[2] = "Internal 4X";
                ClockModeNames[3] = "External";
                ClockModeNames[4] = "External 2X";
                ClockModeNames[5] = "Source Sync";
                if (SuportPackageName.Length > 0)
                    ClockModeNames[6] = "Custom";

                return;
            }

            // add all state clocking modes for logic modules with uP software package.
            if (p_nModuleType == CommLib.Enums.ModuleType.LOGICWITHSOFTWARE)
            {
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT_2X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT_4X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT_2X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT_4X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.SOURCE_SYNC);

                if (SuportPackageName.Length > 0)
                    PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.CUSTOM);

                l_nCnt = PossibleClockModes.Count;
                ClockModeNames = new String[l_nCnt];

                ClockModeNames[0] = "Internal";
                ClockModeNames[1] = "Internal 2X";
                ClockModeNames[2] = "Internal 4X";
                ClockModeNames[3] = "External";
                ClockModeNames[4] = "External 2X";
                ClockModeNames[5] = "External 4X";
                ClockModeNames[6] = "Source Sync";
                if (SuportPackageName.Length > 0)
                    ClockModeNames[7] = "Custom";

                return;
            }

            // add basic state clocking modes for logic modules.
            if (p_nModuleType == CommLib.Enums.ModuleType.LOGIC || p_nModuleType == CommLib.Enums.ModuleType.MIXEDWITHSOFTWARE || p_nModuleType == CommLib.Enums.ModuleType.RS232WITHSOFTWARE)
            {
                // These three types get only Internal, Internal 2X and External, so Custom, when
                // present, sits at index 3.
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_INT_2X);
                PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.STATE_EXT);

                if (SuportPackageName.Length > 0)
                    PossibleClockModes.Add(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue.CUSTOM);

                l_nCnt = PossibleClockModes.Count;
                ClockModeNames = new String[l_nCnt];

                ClockModeNames[0] = "Internal";
                ClockModeNames[1] = "Internal 2X";
                ClockModeNames[2] = "External";

                if (SuportPackageName.Length > 0)
                    ClockModeNames[3] = "Custom";

                return;
            }

            // A module type with no fixed table takes the clocking modes the module reports.
            InitModuleClockingModes();
        }

        /// <summary>
        /// Returns the names of all setups of the instrument
        /// </summary>
        /// <param name="p_aSetupNameList"></param>
        public override void GetSetupList(out ArrayList p_aSetupNameList)
        {
            // Returns a new list of names in setup order, empty when no setup list exists yet. The
            // caller never receives the internal list.
            if (m_aSetupList == null)
            {
                p_aSetupNameList = new ArrayList();
                return;
            }

            int l_nCnt = m_aSetupList.Count;
            string lTemp = "";
            p_aSetupNameList = new ArrayList();
            for (int l_nCntr = 0; l_nCntr < l_nCnt; l_nCntr++)
            {
                lTemp = ((BdBusDeskewSetup)m_aSetupList[l_nCntr]).SetupName;
                p_aSetupNameList.Add(lTemp);
            }
        }

        /// <summary>
        /// Get setup with given index
        /// </summary>
        /// <param name="p_objBdSetup"></param>
        /// <param name="p_nIndex"></param>
        public void GetSetup(out BdBusDeskewSetup p_objBdSetup, int p_nIndex)
        {
            // No range check: an index outside the list throws ArgumentOutOfRangeException.
            p_objBdSetup = (BdBusDeskewSetup)m_aSetupList[p_nIndex];
        }
        /// <summary>
        /// Get Setup
        /// </summary>
        /// <param name="p_objBdSetup"></param>
        /// <returns></returns>
        public void GetSetup(ref BdBusDeskewSetup p_objBdSetup)
        {
            // The caller's object supplies only the name to look for. On the first ordinal match,
            // its Copy method is called with the stored setup; with no match, the object is left
            // as passed.
            int l_nIndex = 0;
            int l_nCnt = m_aSetupList.Count;
            string l_sTemp = p_objBdSetup.SetupName;

            for (l_nIndex = 0; l_nIndex < l_nCnt; l_nIndex++)
            {
                if (string.CompareOrdinal(((BdBusDeskewSetup)(m_aSetupList[l_nIndex])).SetupName, l_sTemp) == 0)
                {
                    p_objBdSetup.Copy((BdBusDeskewSetup)m_aSetupList[l_nIndex]);
                    return;
                }
            }
        }

        /// <summary>
        /// Save setup
        /// </summary>
        /// <param name="p_objBdSetup"></param>
        public void SaveSetup(BdBusDeskewSetup p_objBdSetup)
        {
            // Puts the given reference in place of the first setup with the same name, keeping its
            // position. A name not already in the list is not added.
            int l_nIndex = 0;
            int l_nCnt = m_aSetupList.Count;
            string l_sTemp = p_objBdSetup.SetupName;

            for (l_nIndex = 0; l_nIndex < l_nCnt; l_nIndex++)
            {
                if (string.CompareOrdinal(((BdBusDeskewSetup)(m_aSetupList[l_nIndex])).SetupName, l_sTemp) == 0)
                {
                    m_aSetupList[l_nIndex] = p_objBdSetup;
                    return;
                }
            }
        }

        /// <summary>
        /// GetSetup
        /// </summary>
        /// <param name="p_objBdSetup"></param>
        /// <param name="p_sSetupName"></param>
        public void GetSetup(out BdBusDeskewSetup p_objBdSetup, string p_sSetupName)
        {
            // The out value is set to null first, so a missing list or an unknown name gives null.
            // RenameSetup and CopySetup pass the result on without checking it.
            int l_nIndex = 0;
            int l_nCnt = 0;
            p_objBdSetup = null;

            if (m_aSetupList != null)
            {
                l_nCnt = m_aSetupList.Count;
            }

            for (l_nIndex = 0; l_nIndex < l_nCnt; l_nIndex++)
            {
                if (string.CompareOrdinal(((BdBusDeskewSetup)(m_aSetupList[l_nIndex])).SetupName, p_sSetupName) == 0)
                {
                    p_objBdSetup = (BdBusDeskewSetup)m_aSetupList[l_nIndex];
                    return;
                }
            }
        }

        /// <summary>
        /// Add New Setup
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <param name="p_sDescription"></param>
        /// <returns></returns>
        public override bool AddNewSetup(string p_sSetupName, string p_sDescription)
        {
            // The name and description are set after Initialize, so they take effect over any
            // values Initialize assigned. The setup is then appended without a duplicate name
            // check.
            BdBusDeskewSetup l_objBdSetup = new BdBusDeskewSetup();

            l_objBdSetup.Initialize(this);

            l_objBdSetup.SetupName = p_sSetupName;
            l_objBdSetup.SetupDescription = p_sDescription;

            AddSetup(ref l_objBdSetup);
            return true;
        }

        /// <summary>
        /// Add Setups
        /// </summary>
        /// <param name="p_sFileName"></param>
        /// <param name="p_aSetupNameList"></param>
        public override void AddSetups(string p_sFileName, ArrayList p_aSetupNameList)
        {
        }

        /// <summary>
        /// Get Setup List
        /// </summary>
        /// <param name="p_sFileName"></param>
        /// <param name="p_aSetupNameAndDesc"></param>
        public override void GetSetupList(string p_sFileName, out ArrayList p_aSetupNameAndDesc)
        {
            // Hands back a new empty list whatever file name is given.
            p_aSetupNameAndDesc = new ArrayList();
        }

        /// <summary>
        /// This function returnes the index number of a skew hold window
        /// amoung a list of skew hold windows.
        /// </summary>
        /// <param name="p_sSHString">The string that contains the skew hold 
        /// values</param>
        public int GetSHIndex(String p_sSHString)
        {
            int l_nCnt = 0;

            // Position of the exact text in SHList, as built by InitSHList, or -1. A string from
            // GetSHWindow(int) matches only when its setup value lies on the same step grid and
            // prints identically.
            l_nCnt = SHList.Count;
            for (int i = 0; i < l_nCnt; i++)
            {
                if (string.CompareOrdinal(p_sSHString, SHList[i].ToString()) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// ChannelBits
        /// </summary>
        /// <returns></returns>
        public Zalrotor.LogicAnalyzer.Common.IChannelBit[] ChannelBits()
        {
            // Returns the internal array itself, which is null after DeleteInstrumentData or
            // DisposeData.
            return m_aChannels;
        }

        /// <summary>
        /// GetChannelBit
        /// </summary>
        /// <param name="p_sProbeName"></param>
        /// <returns></returns>
        public Zalrotor.LogicAnalyzer.Common.IChannelBit GetChannelBit(string p_sProbeName)
        {
            int l_nCnt = 0;
            // Matches HardwareName with an ordinal comparison and returns null when no channel
            // matches. m_aChannels must already have been built by Initialize.
            l_nCnt = m_aChannels.Length;

            for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
            {
                if (string.CompareOrdinal(m_aChannels[l_nLoop].HardwareName, p_sProbeName) == 0)
                {
                    return m_aChannels[l_nLoop];
                }
            }
            return null;
        }

        /// <summary>
        /// Resets the display if this instrument is shown and
        /// clears the instrument data.
        /// </summary>
        public override void Default()
        {
            // The window is reset only when it shows this instrument; the data is cleared in
            // either case.
            if (Forms.BdBusDeskewWindow.CurrentInstrument == this)
                BusDeskewPlugIn.MainWindow.Default();
            DeleteInstrumentData();
        }

        /// <summary>
        /// This function returns the busdeskew setup which is 
        /// situated in an index 
        /// availabel in setup list.
        /// </summary>
        public BdBusDeskewSetup GetDefaultBusDeskewSetup()
        {
            // Returns null when there are no setups. Otherwise DefaultSetupIndex must be inside
            // the list: a stored index larger than the list, for example after a setup failed to
            // load, throws ArgumentOutOfRangeException.
            if ((m_aSetupList != null) && (m_aSetupList.Count > 0))
            {
                return (BdBusDeskewSetup)m_aSetupList[DefaultSetupIndex];
            }
            return null;
        }

        /// <summary>
        /// This function retrieves the skew and hold window values
        /// selected in the skew and hold window drop down as a TimeRange
        /// </summary>
        public TpiNet.TimeRange GetSHWindow(decimal p_nSetupTime)
        {

            int l_nCnt = 0;

            // Walks the same grid as InitSHList and compares each setup side, truncated to whole
            // picoseconds, with p_nSetupTime. With SHRangeStart 1500, SHIncrement 250 and
            // SHWindowSize 2000, an input of 1000 matches the third step and gives setup 1000 and
            // hold 2000 - 1000 = 1000. A value off the grid returns a range of 0 and 0.
            l_nCnt = SHRange / SHIncrement;
            float l_nSetupChannel;
            float l_nSetupTime;

            int l_nSetupTimeRetValue = 0;
            int l_nHoldTimeRetValue = 0;
            for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
            {
                l_nSetupChannel = ((SHRangeStart - (l_nLoop * SHIncrement)) / 1000.0f);

                if (p_nSetupTime == (decimal)((int)(l_nSetupChannel * 1000.0f)))
                {
                    l_nSetupTimeRetValue = (int)p_nSetupTime;
                    l_nSetupTime = ((SHWindowSize / 1000.0f) - l_nSetupChannel);
                    l_nHoldTimeRetValue = ((int)(l_nSetupTime * 1000.0f));
                    break;
                }
            }

            // TimeRange receives the setup value first and the hold value second.
            Zalrotor.LogicAnalyzer.TpiNet.TimeRange l_objTimeRange = new TpiNet.TimeRange(l_nSetupTimeRetValue, l_nHoldTimeRetValue);
            return l_objTimeRange;
        }

        /// <summary>
        /// This function returns the name of a clock mode without its prefix.
        /// </summary>
        public string GetClockString(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue p_objClockMode)
        {
            String l_sClockMode = "External"; 
            l_sClockMode = p_objClockMode.ToString();
            // This drops the "STATE_" prefix of the enum name when present. Other names are
            // returned whole. The "External" start value is always overwritten.
            if (l_sClockMode.StartsWith("STATE_", StringComparison.Ordinal))
                l_sClockMode = l_sClockMode.Substring(6);
            // For example, STATE_INT_2X becomes INT_2X, while SOURCE_SYNC and CUSTOM come back
            // unchanged.
            return l_sClockMode;
        }
        public void SetAutoDeskewEnabled()
        {
            // Without a support package, auto deskew is off. Otherwise the shared service is given
            // this module as current and asked for its configurations; a null result or any
            // exception turns the flag off. The service keeps this module as its current one after
            // the call.
            String[] l_aModes = null;

            if (SuportPackageName.Length == 0)
            {
                AutoDeskewEnabled = false;
                return;
            }

            try
            {
                AutoDeskewEnabled = true;
                m_objBdS = BusDeskewPlugIn.BdService;
                m_objBdS.CurrentModule = ModuleInterface;
                l_aModes = m_objBdS.GetBDConfigurations();

                if (l_aModes == null)
                {
                    AutoDeskewEnabled = false;
                }
            }
            catch
            {
                AutoDeskewEnabled = false;
            }
        }

        /// <summary>
        /// This function returns the string skew & hold window from the setup index.
        /// </summary>
        public string GetSHWindow(int p_nSetup)
        {
            String l_sShvRange = "";

            // Formats one skew/hold pair the same way InitSHList does. With SHWindowSize 2000, an
            // input of 750 gives 750ps/1.25ns, and an input of 0 gives 0s/2ns.
            float l_nSetupTime = (p_nSetup / 1000.0f);
            if (l_nSetupTime != 0)
            {
                float l_nActualSetUpTime;

                if (l_nSetupTime < 0)
                    l_nActualSetUpTime = -l_nSetupTime;

                else
                    l_nActualSetUpTime = l_nSetupTime;

                if ((l_nActualSetUpTime * 1000.0f) < 1000)
                    l_sShvRange = ((l_nSetupTime * 1000.0f).ToString()) + "ps/";
                else
                    l_sShvRange = (l_nSetupTime.ToString()) + "ns/";
            }
            else
                l_sShvRange = (l_nSetupTime.ToString()) + "s/";


            float l_nHoldTime = ((SHWindowSize / 1000.0f) - l_nSetupTime);
            if (l_nHoldTime != 0)
            {
                float l_nActualHoldTime;

                if (l_nHoldTime < 0)
                    l_nActualHoldTime = -l_nHoldTime;

                else
                    l_nActualHoldTime = l_nHoldTime;

                if ((l_nActualHoldTime * 1000.0f) < 1000)
                    l_sShvRange = l_sShvRange + ((l_nHoldTime * 1000.0f).ToString()) + "ps";
                else
                    l_sShvRange = l_sShvRange + (l_nHoldTime.ToString()) + "ns";
            }
            else
                l_sShvRange = l_sShvRange + (l_nHoldTime.ToString()) + "s";

            return l_sShvRange;
        }

        /// <summary>
        /// Delete Instrument Data
        /// </summary>
        public void DeleteInstrumentData()
        {
            // Clears the lists in place rather than replacing them, so each list used here must
            // exist. After Dispose, which sets them to null, Initialize has to run first. The
            // sample point, group and custom setup lists are not touched.
            m_aSetupList.Clear();

            m_aSHList.Clear();
            m_aViolSetupList.Clear();
            m_aViolHoldList.Clear();
            m_aChannelList.Clear();
            m_aSetupTimeList.Clear();
            m_aHoldTimeList.Clear();
            m_aChannels = null;
            m_objClockMode = null;
            m_aClockModeStringList = null;
            m_aClockModeList.Clear();
        }

        /// <summary>
        /// Initialize the Sample Point list to be populated in the Sample
        /// Point dropdown in InstrumentSetupForm
        /// </summary>
        public void InitSamplePointList()
        {
            int l_nCnt = 0;
            string l_sTemp = "";

            // Has the same entry count as InitSHList. Each sample point is the setup side minus
            // the module Skew, with the sign reversed. With SHRangeStart 1500, Skew 200 and
            // SHIncrement 250, the first entry is -1300 ps, printed -1.3ns, and the next is
            // -1.05ns.
            l_nCnt = SHRange / SHIncrement;

            float l_nSetupSide;
            float l_nHoldSide;
            float l_nActualSetupSide;

            for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
            {
                l_nSetupSide = (SHRangeStart - Skew - (l_nLoop * SHIncrement)) / 1000.0f;
                l_nSetupSide = -1 * l_nSetupSide;
                if (l_nSetupSide != 0)
                {
                    if (l_nSetupSide < 0)
                        l_nActualSetupSide = -l_nSetupSide;
                    else
                        l_nActualSetupSide = l_nSetupSide;

                    if ((l_nActualSetupSide * 1000.0f) < 1000)
                        l_sTemp = ((l_nSetupSide * 1000.0f).ToString()) + "ps";
                    else
                        l_sTemp = (l_nSetupSide.ToString()) + "ns";
                }
                else
                    l_sTemp = (l_nSetupSide.ToString()) + "s";

                m_aSamplePointList.Add(l_sTemp);
            }
        }

        /// <summary>
        /// Get Setup Position
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <returns></returns>
        public int GetSetupPosition(string p_sSetupName)
        {
            // Returns 0 both for the first setup and for a name that is not found or a missing
            // list, so the result alone cannot tell these cases apart.
            if (m_aSetupList != null)
            {
                int l_nCnt = m_aSetupList.Count;
                string l_sName = "";

                for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
                {
                    l_sName = ((BdBusDeskewSetup)this.SetupList[l_nLoop]).SetupName;
                    if (string.CompareOrdinal(p_sSetupName, l_sName) == 0)
                    {
                        return l_nLoop;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Create New Custom Setup
        /// </summary>
        /// <param name="p_sConfigName"></param>
        /// <param name="p_sSettingName"></param>
        /// <returns></returns>
        public CustomSetup CreateNewCustomSetup(string p_sConfigName, string p_sSettingName)
        {
            // A new instance of CustomSetup class is created and returned
            CustomSetup l_objCustomSetup = new CustomSetup();

            // The new setup is stored only when a custom setup list exists; otherwise the caller
            // gets an object that no list holds.
            l_objCustomSetup.Config = p_sConfigName;
            l_objCustomSetup.Setting = p_sSettingName;

            if (CustomSetupList != null)
            {
                CustomSetupList.Add(l_objCustomSetup);
            }

            return l_objCustomSetup;
        }
        /// <summary>
        /// Get Custom Setup
        /// </summary>
        /// <param name="p_sConfigName"></param>
        /// <param name="p_sSettingName"></param>
        /// <param name="p_objCustomSetup"></param>
        public void GetCustomSetup(string p_sConfigName, string p_sSettingName, out CustomSetup p_objCustomSetup)
        {
            // Looks for a setup with both the same config and the same setting, using string
            // equality. When none exists, a new one is created through CreateNewCustomSetup, so
            // once it is stored, repeated calls with the same pair return the same object.
            int l_nCnt = 0;
            String l_sConfigName = "";
            String l_sSettingName = "";

            if (CustomSetupList != null)
            {
                l_nCnt = CustomSetupList.Count;
            }

            for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
            {
                l_sConfigName = ((CustomSetup)CustomSetupList[l_nLoop]).Config;
                l_sSettingName = ((CustomSetup)CustomSetupList[l_nLoop]).Setting;

                if ((p_sConfigName == l_sConfigName) && (p_sSettingName == l_sSettingName))
                {
                    p_objCustomSetup = (CustomSetup)CustomSetupList[l_nLoop];
                    return;
                }
            }
            p_objCustomSetup = CreateNewCustomSetup(p_sConfigName, p_sSettingName);
        }

        public bool InitializeVirtualModule()
        {
            // Returns false when the saved data has no Info or holds no instrument with this
            // module's user name. When no saved data could be read at all, the module is counted
            // out of ValidModules, and the method still returns true with no setups loaded.
            System.Runtime.Serialization.SerializationInfo l_objInfo = null;
            Zalrotor.LogicAnalyzer.TpiNet.PlugInSavedInfo l_objSavedInfo = null;

            int l_nInstrumentNum = -1;

            //Create the info object
            CreateInfoObject(out l_objSavedInfo);

            if (l_objSavedInfo != null)
            {
                l_objInfo = l_objSavedInfo.Info;

                if (l_objInfo == null)
                {
                    l_objSavedInfo.Dispose();
                    return false;
                }
                //Gets instrument info
                GetInstrumentInfo(l_objInfo, ref l_nInstrumentNum);

                if (l_nInstrumentNum == -1)
                    return false;

                // SerInfo must point at this file's data before LoadData runs, since LoadData
                // reads from BusDeskewPlugIn.SerInfo. The model name it restores then drives
                // InitializeInstrumentInfo.
                BusDeskewPlugIn.SerInfo = l_objInfo;
                LoadData(l_nInstrumentNum);		// Loads instrument data

                l_objSavedInfo.Dispose();

                InitializeInstrumentInfo(ModelName);
            }
            else
            {
                if (BdInstrumentManager.ValidModules > 0)
                    BdInstrumentManager.ValidModules--;
            }
            return true;
        }
        private void CreateInfoObject(out Zalrotor.LogicAnalyzer.TpiNet.PlugInSavedInfo p_objSavedInfo)
        {
            Type l_objPlugInType = null;
            string l_sFileNameAndPath = "";

            // The file path is FilePath and FileName joined directly, so FilePath must already end
            // with a separator. Any exception while reading the saved data yields a null result.
            BusDeskewPlugIn.ComponentManager.GetPlugInType(ref l_objPlugInType);
            l_sFileNameAndPath = ModuleInterface.FilePath + ModuleInterface.FileName;
            try
            {
                p_objSavedInfo = BusDeskewPlugIn.ComponentManager.PlugInSupport.GetSavedData(l_sFileNameAndPath, l_objPlugInType);
            }
            catch
            {
                p_objSavedInfo = null;
            }
        }

        private void GetInstrumentInfo(System.Runtime.Serialization.SerializationInfo p_objInfo, ref int p_nInstrumentIndex)
        {
            // Looks for the first saved index n below BdInstCnt whose BdInstName key for n equals
            // the module's user name, compared ordinally. The index stays -1 when BdInstCnt is
            // missing, when a key read throws, or when no name matches.
            int l_nInstRecorded = 0;	// no of instruments for which data is saved
            string l_sInstName = "";
            p_nInstrumentIndex = -1;

            try
            {
                l_sInstName = ModuleInterface.UserName;
                l_nInstRecorded = p_objInfo.GetInt32("BdInstCnt");
                p_nInstrumentIndex = -1;
                for (int l_nCnt = 0; l_nCnt < l_nInstRecorded; l_nCnt++)
                {
                    if (string.CompareOrdinal(l_sInstName, p_objInfo.GetString("BdInstName" + l_nCnt.ToString())) == 0)
                    {
                        p_nInstrumentIndex = l_nCnt;
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        public void InitializeInstrumentInfo(string p_sModelName)
        {
            // Rebuilds everything derived from the module type once saved setups are loaded. The
            // type comes from the model name, followed in order by parameters, display lists, the
            // fixed clock table, the auto deskew flag and sample points. Setups and custom setups
            // are left as LoadData set them.
            InstModuleType = CmModuleManager.GetModuleType(p_sModelName);

            InitializeModuleSpecificProperties(InstModuleType);
            InitSHList();
            InitViolList();
            // Here the fixed clock tables are used where the module type has one.
            InitModuleClocking(InstModuleType);
            InitSetupHoldList();

            SetAutoDeskewEnabled();


            InitSamplePointList();
        }
        //Clear all the setups present in Internal lists
        //Clear all custom setups present in Internal lists
        public void ClearSetupLists()
        {
            // Disposes every setup and custom setup but leaves the objects in their lists.
            int l_nCnt = 0;
            if (m_aSetupList != null)
            {
                l_nCnt = 0;
                l_nCnt = m_aSetupList.Count;
                //Clear out every setup
                for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
                {
                    ((BdBusDeskewSetup)m_aSetupList[l_nLoop]).Dispose();
                }
            }

            if (m_aCustomSetupList != null)
            {
                l_nCnt = 0;
                l_nCnt = m_aCustomSetupList.Count;
                //Clear out every Custom Setup
                for (int l_nLoop = 0; l_nLoop < l_nCnt; l_nLoop++)
                {
                    ((CustomSetup)m_aCustomSetupList[l_nLoop]).Dispose();
                }
            }
        }
        //Clear all the Channels and Group list
        public void ClearChannelGroupLists()
        {
            // Clears and nulls the group and channel lists; Initialize fills them again from
            // GetGroupList and InstrumentChannels.
            if (m_aGroupList != null)
            {
                m_aGroupList.Clear();
                m_aGroupList = null;
            }
            if (m_aChannelList != null)
            {
                m_aChannelList.Clear();
                m_aChannelList = null;
            }
        }
        //Null all objects
        public void DisposeData()
        {
            // Drops the channel and clock references, disposes the current custom setup, and
            // clears the clock mode list before setting it to null.
            if (m_aChannels != null)
            {
                m_aChannels = null;
            }
            if (m_objClockMode != null)
            {
                m_objClockMode = null;
            }
            if (m_objCustomSetup != null)
            {
                m_objCustomSetup.Dispose();
                m_objCustomSetup = null;
            }
            if (m_aClockModeStringList != null)
            {
                m_aClockModeStringList = null;
            }
            if (m_aClockModeList != null)
            {
                m_aClockModeList.Clear();
                m_aClockModeList = null;
            }

        }
        public override void Dispose()
        {
            // Setups are disposed before the lists are dropped. ClearAllLists then nulls the
            // display lists, so Initialize must run before they are used again, as ModuleLoaded
            // does.
            ClearSetupLists();
            ClearChannelGroupLists();
            DisposeData();
            ClearAllLists();
            base.Dispose();
        }
        /// <summary>
        /// Check whether setup is displayed
        /// </summary>
        /// <param name="p_sSetupName"></param>
        /// <returns></returns>
        public bool IsSetupDisplayed(string p_sSetupName)
        {
            // Check whether this instrument and setup are the ones displayed
            if ((string.CompareOrdinal(this.InstrumentName, Forms.BdBusDeskewWindow.CurrentInstrument.InstrumentName) == 0) &&
                (string.CompareOrdinal(p_sSetupName, Forms.BdBusDeskewWindow.m_sCurrentBdSetup) == 0))
            {
                // Instruments are compared by name, not by reference, so any instrument sharing
                // the shown instrument's name counts as displayed for a matching setup name.
                return true;
            }
            return false;
        }


        /// <summary>
        /// This method initializes a new BusDeskew instrument by creating a 
        /// default configuration based on its profile
        /// </summary>
        public void InitDefaultInstrumentInfo()
        {
            // Performs the same default build as the last branch of Initialize, except that clock
            // modes come from the fixed tables of InitModuleClocking. It relies on
            // m_objDataSource, set by Initialize, being an LAModule so that l_objPLA is assigned.
            BdBusDeskewSetup t_objBdSetup = null;

            Zalrotor.LogicAnalyzer.TpiNet.IPhysicalLAModule l_objPLA = null;
            string l_sClassType = m_objDataSource.GetType().Name;


            if (string.CompareOrdinal(l_sClassType, "LAModule") == 0)
                l_objPLA = ((Zalrotor.LogicAnalyzer.TpiNet.ILAModule)m_objDataSource).PhysicalLAModules[0];


            CommLib.Model.CmModule t_objModule = null;
            CommLib.Model.CmComponentManager.ModuleManager.GetModule(l_objPLA.MainframeNumber, l_objPLA.Slot, out t_objModule);

            InstModuleType = t_objModule.Type;
            ModelName = t_objModule.ModuleName;

            InitializeModuleSpecificProperties(InstModuleType);
            InitSHList();
            InitViolList();
            InitModuleClocking(InstModuleType);
            InitSetupHoldList();

            SetAutoDeskewEnabled();

            if(AutoDeskewEnabled)
            {
                if (CustomSetupList != null)
                {
                    CustomSetupList.Clear();
                    CustomSetupList = null;
                }
                CustomSetupList = new ArrayList();
            }
            if (m_aSetupList != null)
            {
                m_aSetupList.Clear();
                m_aSetupList = null;
            }
            m_aSetupList = new ArrayList();
            // With TotalSetups at 1, this leaves a single fresh setup in a new list that replaces
            // the earlier one.
            for (ulong l_nCnt = 0; l_nCnt < m_nTotalSetups; l_nCnt++)
            {
                t_objBdSetup = new BdBusDeskewSetup();
                t_objBdSetup.Initialize(this);
                t_objBdSetup.SetupName = t_objBdSetup.SetupName;
                t_objBdSetup.SetupDescription = t_objBdSetup.SetupDescription;
                t_objBdSetup.CurrentInstrument = this;
                m_aSetupList.Add(t_objBdSetup);
            }

            InitSamplePointList();
        }
        /// <summary>
        /// Initialize module specific properties using default module parameters 
        /// for given module type
        /// </summary>
        /// <param name="p_nModuleType"></param>
        private void InitializeModuleSpecificProperties(CommLib.Enums.ModuleType p_nModuleType)
        {
            // Every range, step and skew field comes from the ModuleParam for the type, so calling
            // this again with another type replaces all of them. The list builders read these
            // fields and must run afterwards.
            ModuleParam l_objModuleParam = new ModuleParam(p_nModuleType);
            SHRange = l_objModuleParam.SHRange;
            SHRangeStart = l_objModuleParam.SHRangeStart;
            SHRangeEnd = l_objModuleParam.SHRangeEnd;
            SHIncrement = l_objModuleParam.SHIncrement;
            SHWindowSize = l_objModuleParam.SHWindowSize;
            ViolSetupMax = l_objModuleParam.ViolSetupMax;
            ViolSetupMin = l_objModuleParam.ViolSetupMin;
            ViolHoldMax = l_objModuleParam.ViolHoldMax;
            ViolHoldMin = l_objModuleParam.ViolHoldMin;
            SetupTimeStart = l_objModuleParam.SetupTimeStart;
            SetupTimeEnd = l_objModuleParam.SetupTimeEnd;
            HoldTimeStart = l_objModuleParam.HoldTimeStart;
            HoldTimeEnd = l_objModuleParam.HoldTimeEnd;
            MinDVWRange = l_objModuleParam.MinDVWRange;
            MinSHVRange = l_objModuleParam.MinSHVRange;
            Skew = l_objModuleParam.Skew;
        }
        
        /// <summary>
        /// This function initializes a clock string list for all the clock modes
        /// supported by the module
        /// </summary>
        public void InitModuleClockingModes()
        {
            int l_nCnt = 0;

            ClockModeNames = null;
            PossibleClockModes = new ArrayList();

            // Takes the set and order of modes from the module's SupportedClockModes. Names come
            // from GetClockModeString, which gives an empty name for any value it does not list.
            m_objClockMode = ModuleInterface.GetClockModeObject();

            Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue[] l_aClockModes = null;
            l_aClockModes = m_objClockMode.SupportedClockModes;

            l_nCnt = l_aClockModes.Length;
            ClockModeNames = new String[l_nCnt];

            for (int l_nListCount = 0; l_nListCount < l_nCnt; l_nListCount++)
            {
                PossibleClockModes.Add(l_aClockModes[l_nListCount]);
                ClockModeNames[l_nListCount] = GetClockModeString(l_aClockModes[l_nListCount]);
            }
        }

        private string GetClockModeString(Zalrotor.LogicAnalyzer.TpiNet.ClockModeValue l_objClockMode)
        {
            // STATE_EXT_450 is named only here, so it appears in the lists only when the module
            // reports it; the fixed tables never add it.
            switch (l_objClockMode)
            {
                case TpiNet.ClockModeValue.CUSTOM: return "Custom";
                case TpiNet.ClockModeValue.STATE_EXT: return "External" ;
                case TpiNet.ClockModeValue.STATE_EXT_2X: return "External 2X";
                case TpiNet.ClockModeValue.STATE_EXT_450: return "External 450";
                case TpiNet.ClockModeValue.STATE_EXT_4X: return "External 4X";
                case TpiNet.ClockModeValue.STATE_INT: return "Internal";
                case TpiNet.ClockModeValue.STATE_INT_2X: return "Internal 2X";
                case TpiNet.ClockModeValue.STATE_INT_4X: return "Internal 4X";
                case TpiNet.ClockModeValue.SOURCE_SYNC: return "Source Sync";
                default: return "";
            }
        }
    }
}
