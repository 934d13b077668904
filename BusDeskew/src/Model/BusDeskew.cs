/*
 * Holds the channel, setup and clock settings of a bus deskew plug-in and moves them to and from
 * the shared SerializationInfo in BusDeskewPlugIn.SerInfo. BdChannelSetup owns an ArrayList of
 * BdChannel entries. It fills the list from an instrument in Initialize. To save or load, it
 * writes or reads a channel count and then passes each channel its list index. Each BdChannel
 * stores its flags, names, two TimeRange values and display mode under a fixed prefix followed by
 * the index values, then hands the same indices to its DVWData. BdClockInfo stores an edge and
 * four indices under row-first keys.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;

using BusDeskew.Enums;
using CommLib.Utils;
namespace BusDeskew.Model
{
    /// <summary>
    /// This class description the attribute of channel and deskew input signals
    /// </summary>
    public class BdChannel : IComparable
    {
        /// <summary>
        /// channel information
        /// </summary>
        public ChannelName ChannelBit = new ChannelName();
        /// <summary>
        /// Sort key used by CompareTo; BdChannelSetup.Initialize sets it to the hardware name.
        /// </summary>
        public string DisplayName = "";
        public bool Analysis;				//falg of analysis, whether this signal is analyzable
        public bool Apply;					//flag of display, whether this signal will be displayed
        public bool IsAnalyzed = false;		//flag of mode, whether this signal has been analyzed

        /// <summary>
        /// Saved as an int whose encoding depends on the path: SaveData writes PROBE 0, NAME 1 and
        /// anything else 2, while both SaveCustomData overloads write NAME 0 and anything else 1.
        /// </summary>
        public ShowChannelBy DisplayAttr;
        /// <summary>
        /// Each channel owns its DVWData: every loader replaces it with a new instance, and Dispose
        /// releases it.
        /// </summary>
        public DVWData DVW = new DVWData();
        /// <summary>
        /// Both windows are saved and loaded as whole TimeRange objects through AddValue and
        /// GetValue with typeof(TimeRange), under BdSSHW and BdSHVW or their Custom-prefixed forms.
        /// </summary>
        public TimeRange						SHW;//the time of start to highest
        public TimeRange						SHVW;//the time of start to highest value

        /// <summary>
        /// Copy a channel attribute from source channel
        /// </summary>
        /// <param name="p_objSource">source channel</param>
        public void Copy(BdChannel p_objSource)
        {
            // Copies field by field, including the three ChannelName strings, so this channel
            // keeps its own ChannelName object and does not share the source's; DVW is filled in
            // place through DVWData.Copy.
            this.Analysis = p_objSource.Analysis;
            this.Apply = p_objSource.Apply;
            this.ChannelBit.HardwareName = p_objSource.ChannelBit.HardwareName;
            this.ChannelBit.Name = p_objSource.ChannelBit.Name;
            this.ChannelBit.GroupName = p_objSource.ChannelBit.GroupName;
            this.SHW = p_objSource.SHW;
            this.SHVW = p_objSource.SHVW;
            this.DVW.Copy(p_objSource.DVW);
            this.DisplayAttr = p_objSource.DisplayAttr;
            this.DisplayName = p_objSource.DisplayName;
            this.IsAnalyzed = p_objSource.IsAnalyzed;
        }

        /// <summary>
        /// save channel data
        /// </summary>
        /// <param name="p_nInstIndex">inst index</param>
        /// <param name="p_nSetupIndex">setup index</param>
        /// <param name="p_nChanIndex">channel index</param>
        public void SaveData(int p_nInstIndex, int p_nSetupIndex, int p_nChanIndex)
        {
            // Each key is the prefix followed by the three indices as decimal text with no
            // separator. For instrument 0, setup 2, channel 5 this writes BdChanProbeName025,
            // BdDisplayAttr025 and so on, and LoadData must build the same strings.
            SerializationInfo si = BusDeskewPlugIn.SerInfo;
            int nDispAttr = 0;

            // Encodes the display mode as 0 for PROBE, 1 for NAME and 2 for any other value, the
            // inverse of the mapping LoadData applies.
            if (this.DisplayAttr == ShowChannelBy.PROBE)
            {
                nDispAttr = 0;
            }
            else if (this.DisplayAttr == ShowChannelBy.NAME)
            {
                nDispAttr = 1;
            }
            else
            {
                nDispAttr = 2;
            }

            // SerializationInfo.AddValue throws when a name has already been added, so saving the
            // same indices twice stops at the first duplicate. The empty catch then drops every
            // later value of this channel, including its DVW data.
            try
            {
                si.AddValue("BdChanProbeName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.HardwareName);
                si.AddValue("BdChanUserName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.Name);
                si.AddValue("AnalysisFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.Analysis);
                si.AddValue("ApplyFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.Apply);
                si.AddValue("AnalyzedFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.IsAnalyzed);

                si.AddValue("BdSSHW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.SHW);
                si.AddValue("BdSHVW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.SHVW);

                si.AddValue("BdDisplayAttr" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), nDispAttr);
                si.AddValue("BdDisplayName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.DisplayName);
                si.AddValue("BdGroupName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.GroupName);

                // DVWData receives the same three indices, so its entries line up with this
                // channel's when LoadData reads them back.
                this.DVW.SaveData(p_nInstIndex, p_nSetupIndex, p_nChanIndex);

            }
            catch
            { }
        }


        /// <summary>
        /// Reads what SaveData wrote for the same three indices, in a fixed order inside one try
        /// block. A missing key or wrong type makes SerializationInfo throw and the empty catch
        /// swallows it. Fields read before that point keep their new values, and the rest keep
        /// their earlier ones.
        /// </summary>
        public void LoadData(int p_nInstIndex, int p_nSetupIndex, int p_nChanIndex)
        {
            SerializationInfo si = BusDeskewPlugIn.SerInfo;
            int nDispAttr = 0;
            // A fresh DVWData is created before any read, so even a failed load does not leave the
            // previous DVW contents in place.
            this.DVW = new DVWData();

            try
            {
                this.ChannelBit.HardwareName = si.GetString("BdChanProbeName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                // The hardware name is passed by reference right after it is read, so the stored
                // probe name may be replaced before use. Neither custom loader makes this call.
                HelperFunctions.GetNewProbeName(ref this.ChannelBit.HardwareName);
                this.ChannelBit.Name = si.GetString("BdChanUserName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.Analysis = si.GetBoolean("AnalysisFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.Apply = si.GetBoolean("ApplyFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.IsAnalyzed = si.GetBoolean("AnalyzedFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.SHW = (TimeRange)si.GetValue("BdSSHW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), typeof(TimeRange));
                this.SHVW = (TimeRange)si.GetValue("BdSHVW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), typeof(TimeRange));
                // DVW is loaded before the display mode. A missing BdDisplayAttr key therefore
                // leaves DisplayAttr, DisplayName and GroupName unchanged, while the DVW data is
                // already loaded.
                this.DVW.LoadData(p_nInstIndex, p_nSetupIndex, p_nChanIndex);

                nDispAttr = si.GetInt32("BdDisplayAttr" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                // This read maps stored values back as SaveData wrote them. The custom loaders
                // below use a two-value mapping instead, so each loader must be paired with the
                // saver that wrote its keys.
                if (nDispAttr == 0)
                {
                    this.DisplayAttr = ShowChannelBy.PROBE;
                }
                else if (nDispAttr == 1)
                {
                    this.DisplayAttr = ShowChannelBy.NAME;
                }
                else
                {
                    // Any stored value other than 0 or 1 lands here, so the 2 that SaveData writes
                    // for GROUP comes back as GROUP.
                    this.DisplayAttr = ShowChannelBy.GROUP;
                }
                this.DisplayName = si.GetString("BdDisplayName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.ChannelBit.GroupName = si.GetString("BdGroupName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Writes the same fields under the same prefixes as SaveData, but keyed by instrument and
        /// channel index only; for instance, instrument 1, channel 4 gives BdChanProbeName14. The
        /// two-index LoadCustomData reads this layout.
        /// </summary>
        public void SaveCustomData(int p_nInstIndex, int p_nChanIndex)
        {
            SerializationInfo si = BusDeskewPlugIn.SerInfo;
            int nDispAttr = 0;

            // Only NAME is written as 0; PROBE, GROUP and any other value are all written as 1.
            if (this.DisplayAttr == ShowChannelBy.NAME)
            {
                nDispAttr = 0;
            }
            else
            {
                nDispAttr = 1;
            }

            try
            {
                si.AddValue("BdChanProbeName" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.HardwareName);
                si.AddValue("BdChanUserName" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.Name);
                si.AddValue("AnalysisFlag" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.Analysis);
                si.AddValue("ApplyFlag" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.Apply);
                si.AddValue("AnalyzedFlag" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.IsAnalyzed);

                si.AddValue("BdSSHW" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.SHW);
                si.AddValue("BdSHVW" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.SHVW);

                si.AddValue("BdDisplayAttr" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), nDispAttr);
                si.AddValue("BdDisplayName" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.DisplayName);
                si.AddValue("BdGroupName" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.GroupName);

                // DVWData is saved through its two-index custom method to match this key layout.
                this.DVW.SaveCustomData(p_nInstIndex, p_nChanIndex);

            }
            catch
            { }
        }

        /// <summary>
        /// Two-index counterpart of LoadData that reads the keys written by the two-index
        /// SaveCustomData. Like the other loaders, it stops silently at the first missing or
        /// mistyped value.
        /// </summary>
        public void LoadCustomData(int p_nInstIndex, int p_nChanIndex)
        {
            SerializationInfo si = BusDeskewPlugIn.SerInfo;
            int nDispAttr = 0;
            this.DVW = new DVWData();

            try
            {
                this.ChannelBit.HardwareName = si.GetString("BdChanProbeName" + p_nInstIndex.ToString() + p_nChanIndex.ToString());
                this.ChannelBit.Name = si.GetString("BdChanUserName" + p_nInstIndex.ToString() + p_nChanIndex.ToString());
                this.Analysis = si.GetBoolean("AnalysisFlag" + p_nInstIndex.ToString() + p_nChanIndex.ToString());
                this.Apply = si.GetBoolean("ApplyFlag" + p_nInstIndex.ToString() + p_nChanIndex.ToString());
                this.IsAnalyzed = si.GetBoolean("AnalyzedFlag" + p_nInstIndex.ToString() + p_nChanIndex.ToString());

                this.SHW = (TimeRange)si.GetValue("BdSSHW" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), typeof(TimeRange));
                this.SHVW = (TimeRange)si.GetValue("BdSHVW" + p_nInstIndex.ToString() + p_nChanIndex.ToString(), typeof(TimeRange));

                this.DVW.LoadCustomData(p_nInstIndex, p_nChanIndex);

                nDispAttr = si.GetInt32("BdDisplayAttr" + p_nInstIndex.ToString() + p_nChanIndex.ToString());
                // 0 reads back as NAME and every other value as PROBE, so a channel saved by a
                // custom saver with GROUP is restored as PROBE.
                if (nDispAttr == 0)
                {
                    this.DisplayAttr = ShowChannelBy.NAME;
                }
                else
                {
                    this.DisplayAttr = ShowChannelBy.PROBE;
                }
                this.DisplayName = si.GetString("BdDisplayName" + p_nInstIndex.ToString() + p_nChanIndex.ToString());

                this.ChannelBit.GroupName = si.GetString("BdGroupName" + p_nInstIndex.ToString() + p_nChanIndex.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Orders by DisplayName with the culture-sensitive String.CompareTo. A null argument or
        /// one that is not a BdChannel throws instead of returning, as does a null DisplayName on
        /// this instance. A null DisplayName on the other channel makes this one compare greater.
        /// </summary>
        public int CompareTo(object p_obj)
        {
            int nRtn = 0;
            string sTemp = null;
            sTemp = ((BdChannel)p_obj).DisplayName;
            nRtn = this.DisplayName.CompareTo(sTemp);
            return nRtn;
        }

        /// <summary>
        /// Uses its own Custom-prefixed names, such as BdCustomChanProbeName plus instrument, setup
        /// and channel indices, so these entries sit alongside those that SaveData writes for the
        /// same indices without replacing them.
        /// </summary>
        public void SaveCustomData(int p_nInstIndex, int p_nSetupIndex, int p_nChanIndex)
        {
            SerializationInfo si = BusDeskewPlugIn.SerInfo;
            int nDispAttr = 0;

            // Same two-value encoding as the two-index overload: NAME is 0 and everything else is
            // 1.
            if (this.DisplayAttr == ShowChannelBy.NAME)
            {
                nDispAttr = 0;
            }
            else
            {
                nDispAttr = 1;
            }

            try
            {
                si.AddValue("BdCustomChanProbeName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.HardwareName);
                si.AddValue("BdCustomChanUserName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.Name);
                si.AddValue("CustomAnalysisFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.Analysis);
                si.AddValue("CustomApplyFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.Apply);
                si.AddValue("CustomAnalyzedFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.IsAnalyzed);

                si.AddValue("BdCustomSSHW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.SHW);
                si.AddValue("BdCustomSHVW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.SHVW);

                si.AddValue("BdCustomDisplayAttr" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), nDispAttr);
                si.AddValue("BdCustomDisplayName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.DisplayName);
                si.AddValue("BdCustomGroupName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), this.ChannelBit.GroupName);

                this.DVW.SaveCustomData(p_nInstIndex, p_nSetupIndex, p_nChanIndex);

            }
            catch
            { }
        }

        /// <summary>
        /// Pairs only with the three-index SaveCustomData. Values that SaveData wrote under the
        /// same indices use other key names and are not read here.
        /// </summary>
        public void LoadCustomData(int p_nInstIndex, int p_nSetupIndex, int p_nChanIndex)
        {
            SerializationInfo si = BusDeskewPlugIn.SerInfo;
            int nDispAttr = 0;
            this.DVW = new DVWData();

            try
            {
                this.ChannelBit.HardwareName = si.GetString("BdCustomChanProbeName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.ChannelBit.Name = si.GetString("BdCustomChanUserName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.Analysis = si.GetBoolean("CustomAnalysisFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.Apply = si.GetBoolean("CustomApplyFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                this.IsAnalyzed = si.GetBoolean("CustomAnalyzedFlag" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());

                this.SHW = (TimeRange)si.GetValue("BdCustomSSHW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), typeof(TimeRange));
                this.SHVW = (TimeRange)si.GetValue("BdCustomSHVW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString(), typeof(TimeRange));

                this.DVW.LoadCustomData(p_nInstIndex, p_nSetupIndex, p_nChanIndex);

                nDispAttr = si.GetInt32("BdCustomDisplayAttr" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
                if (nDispAttr == 0)
                {
                    this.DisplayAttr = ShowChannelBy.NAME;
                }
                else
                {
                    this.DisplayAttr = ShowChannelBy.PROBE;
                }
                this.DisplayName = si.GetString("BdCustomDisplayName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());

                this.ChannelBit.GroupName = si.GetString("BdCustomGroupName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + p_nChanIndex.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Releases only the owned DVWData; names, flags and timing windows stay set.
        /// BdChannelSetup.Dispose calls this for each entry before dropping its list.
        /// </summary>
        public void Dispose()
        {
            if (DVW != null) DVW.Dispose();
        }


    }

    /// <summary>
    /// Channel list of one setup, filled from an instrument by Initialize or from SerInfo by
    /// LoadData, and answering flag queries by hardware name. SelectionList and the public field
    /// m_aChannelList are the same storage, so assigning either one replaces both. After Dispose
    /// the list is null, and GetAnalysisFlagStatus, GetApplyFlagStatus, Copy and Default then throw
    /// NullReferenceException.
    /// </summary>
    public class BdChannelSetup
    {
        /// <summary>
        /// selected channel list
        /// </summary>
        public System.Collections.ArrayList SelectionList
        {
            // The setter swaps the list reference outright; the previous entries are neither
            // disposed nor copied.
            set { m_aChannelList = value; }
            get { return m_aChannelList; }
        }

        /// <summary>
        /// Demux flag
        /// </summary>
        public bool DemuxFlag
        {
            // Copy transfers this flag, but SaveData does not write it and LoadData does not read
            // it, so it keeps its current value across a load.
            set { m_bDemuxFlag = value; }
            get { return m_bDemuxFlag; }
        }

        /// <summary>
        /// channel list
        /// </summary>
        public ArrayList m_aChannelList = null;
        /// <summary>
        /// demux flag
        /// </summary>
        private bool m_bDemuxFlag = false;

        // instrument ID
        private BdInstrument m_objInstrument = null;

        /// <summary>
        /// constructor
        /// </summary>
        public BdChannelSetup()
        {
            // Starts with an empty list so that Initialize and LoadData have something to add to.
            this.SelectionList = new ArrayList();
            DemuxFlag = false;
        }





        /// <summary>
        /// initialize attribute of input signals
        /// </summary>
        /// <param name="p_objInstrument"></param>
        public void Initialize(BdInstrument p_objInstrument)
        {
            // Stores the instrument before the null checks, then appends one BdChannel per
            // instrument channel to whatever the list already holds, without clearing it first.
            m_objInstrument = p_objInstrument;

            string sHardName = "";
            string sName = "";
            int nCount = 0;

            if (p_objInstrument == null)
            {
                return;
            }
            if (p_objInstrument.InstrumentChannels == null)
            {
                return;
            }

            // ChannelCount drives the loop while InstrumentChannels is indexed directly, so it
            // must hold at least that many entries, each castable to IChannelBit.
            nCount = p_objInstrument.ChannelCount;
            for (int i = 0; i < nCount; i++)
            {
                BdChannel BusDeskewChannel = new BdChannel();
                sHardName = ((IChannelBit)p_objInstrument.InstrumentChannels[i]).HardwareName;
                BusDeskewChannel.ChannelBit.HardwareName = sHardName;
                sName = ((IChannelBit)p_objInstrument.InstrumentChannels[i]).Name;
                BusDeskewChannel.ChannelBit.Name = sName;
                // A new channel starts with its analysis, display and analyzed flags cleared and
                // is shown by probe. DisplayName and the DVW probe name are both set to the
                // hardware name.
                BusDeskewChannel.Analysis = false;
                BusDeskewChannel.Apply = false;
                BusDeskewChannel.DisplayAttr = ShowChannelBy.PROBE;
                BusDeskewChannel.DisplayName = sHardName;
                BusDeskewChannel.IsAnalyzed = false;

                BusDeskewChannel.DVW.ProbeName = sHardName;
                m_aChannelList.Add(BusDeskewChannel);
            }
        }

        /// <summary>
        /// get analysis flag 
        /// </summary>
        /// <param name="p_sProbeName">channel name</param>
        /// <returns>analysis flag</returns>
        public bool GetAnalysisFlagStatus(string p_sProbeName)
        {
            // Returns the Analysis flag of the first channel whose hardware name matches exactly
            // under ordinal comparison. Names that differ only in case do not match, and an
            // unknown name or an empty list gives false.
            int nCount = 0;
            nCount = m_aChannelList.Count;
            for (int i = 0; i < nCount; i++)
            {
                if (String.CompareOrdinal(p_sProbeName, ((BdChannel)m_aChannelList[i]).ChannelBit.HardwareName) == 0)
                {
                    return ((BdChannel)m_aChannelList[i]).Analysis;
                }
            }
            return false;
        }

        /// <summary>
        /// get apply flag 
        /// </summary>
        /// <param name="p_sProbeName">channel name</param>
        /// <returns>apply flag</returns>
        public bool GetApplyFlagStatus(string p_sProbeName)
        {
            // Same lookup as GetAnalysisFlagStatus but returns Apply; a false result cannot tell a
            // cleared flag from a missing channel.
            int nCount = 0;
            nCount = m_aChannelList.Count;
            for (int i = 0; i < nCount; i++)
            {
                if (String.CompareOrdinal(p_sProbeName, ((BdChannel)m_aChannelList[i]).ChannelBit.HardwareName) == 0)
                {
                    return ((BdChannel)m_aChannelList[i]).Apply;
                }
            }
            return false;
        }

        /// <summary>
        /// copy a channel list from a source setup
        /// </summary>
        /// <param name="p_objSource">source setup</param>
        public void Copy(BdChannelSetup p_objSource)
        {
            // Clears this list, then adds a new BdChannel for each source entry before copying
            // into it. Index i here therefore matches source index i, and the two setups share no
            // channel objects.
            int nCount = 0;
            this.SelectionList.Clear();
            this.DemuxFlag = p_objSource.DemuxFlag;
            nCount = p_objSource.SelectionList.Count;
            for (int i = 0; i < nCount; i++)
            {
                BdChannel ObjChan = new BdChannel();
                this.SelectionList.Add(ObjChan);
                ((BdChannel)this.SelectionList[i]).Copy((BdChannel)p_objSource.SelectionList[i]);
            }
        }

        /// <summary>
        /// set to default value
        /// </summary>
        public void Default()
        {
            // Clears only the three flags of each channel; names, display settings, timing windows
            // and DVW data are kept.
            int nCount = 0;
            nCount = m_aChannelList.Count;
            for (int i = 0; i < nCount; i++)
            {
                ((BdChannel)m_aChannelList[i]).Analysis = false;
                ((BdChannel)m_aChannelList[i]).Apply = false;
                ((BdChannel)m_aChannelList[i]).IsAnalyzed = false;
            }
        }

        /// <summary>
        /// save channel setup data
        /// </summary>
        /// <param name="p_nInstIndex"></param>
        /// <param name="p_nSetupIndex"></param>
        public void SaveData(int p_nInstIndex, int p_nSetupIndex)
        {
            // Writes the channel count under BdChannelCount plus instrument and setup index, then
            // saves each channel with its list position as the channel index. LoadData relies on
            // these positions running from 0 to count minus 1.
            SerializationInfo si = BusDeskewPlugIn.SerInfo;

            BdChannel ObjChan = new BdChannel();

            int nCount = 0;

            // If AddValue throws on a duplicate count key, the catch skips every channel. Errors
            // inside a channel's own SaveData are swallowed there, so the loop moves on to the
            // next channel.
            try
            {
                nCount = m_aChannelList.Count;
                si.AddValue("BdChannelCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), nCount);

                for (int i = 0; i < nCount; i++)
                {
                    // A list entry that is not a BdChannel throws InvalidCastException here; the
                    // outer catch takes it, and the remaining channels are not saved.
                    ObjChan = (BdChannel)m_aChannelList[i];
                    ObjChan.SaveData(p_nInstIndex, p_nSetupIndex, i);
                }
            }
            catch
            { }

        }

        /// <summary>
        /// load channel setup data
        /// </summary>
        /// <param name="p_nInstIndex"></param>
        /// <param name="p_nSetupIndex"></param>
        public void LoadData(int p_nInstIndex, int p_nSetupIndex)
        {
            // Rebuilds the list from SerInfo: the count is read first, then channels 0 to count
            // minus 1 are loaded in order.
            SerializationInfo si = BusDeskewPlugIn.SerInfo;

            BdChannel ObjChan = null;

            int nCount = 0;

            // init来自ocx，调用plugin时会，OCX SelectionList=null；
            // 要RestoreOldlyFile时，这时来自OCX，SelectionList!=null；
            // 因OCX层SelectionList里存的是load前的数据，在Selectsetup中使用，
            // 如果不丢掉，而直接加，会加到一起。
            // 故在此new一下，若之前SelectionList!=null，其指针指向的堆空间，由evenhandler释放。
            if (SelectionList != null)
            {
                // Clear empties the old ArrayList object itself, so any other code still holding
                // that reference also sees it empty.
                SelectionList.Clear();
                SelectionList = null;
            }
            SelectionList = new ArrayList();

            try
            {
                // If the count key is missing, GetInt32 throws and the list stays empty. A channel
                // whose own keys are missing is still added with whatever fields it managed to
                // read, because BdChannel.LoadData swallows its own errors.
                nCount = si.GetInt32("BdChannelCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());

                for (int i = 0; i < nCount; i++)
                {
                    ObjChan = new BdChannel();
                    ObjChan.LoadData(p_nInstIndex, p_nSetupIndex, i);
                    SelectionList.Add(ObjChan);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// release channel setup memory
        /// </summary>
        public void Dispose()
        {
            // Disposes each non-null entry through BdChannel.Dispose, then clears and drops the
            // list; a second call finds null and does nothing.
            if (SelectionList != null)
            {

                int nCount = SelectionList.Count;

                for (int i = 0; i < nCount; i++)
                {
                    if (SelectionList[i] != null) ((BdChannel)SelectionList[i]).Dispose();
                }
                SelectionList.Clear();
                SelectionList = null;
            }
        }

    }

    /// <summary>
    /// deskew input clock
    /// </summary>
    public class BdClockInfo
    {
        // Define clock edge
        private BusDeskew.Enums.ClockEdge m_nClockEdge;
        // clock index
        private int m_nClock;
        // qualifier1 index
        private int m_nQual1;
        // qualifier2 index
        private int m_nQual2;
        // qualifier3 index
        private int m_nQual3;

        #region "PROPERTY:"
        /// <summary>
        /// retrieve or set clock index
        /// </summary>
        public int Clock
        {
            // Plain stored index with no range check; LoadData can set it to any int read from
            // SerInfo.
            set { m_nClock = value; }
            get { return m_nClock; }
        }

        /// <summary>
        /// retrieve or set qualifier1 index
        /// </summary>
        public int Qual1
        {
            set { m_nQual1 = value;}
            get { return m_nQual1; }
        }

        /// <summary>
        /// retrieve or set qualifier2 index
        /// </summary>
        public int Qual2
        {
            set { m_nQual2 = value; }
            get { return m_nQual2; }
        }

        /// <summary>
        /// retrieve or set qualifier3 index
        /// </summary>
        public int Qual3
        {
            set { m_nQual3 = value; }
            get { return m_nQual3; }
        }

        /// <summary>
        /// retrieve or set clock edge
        /// </summary>
        public BusDeskew.Enums.ClockEdge Edge
        {
            // SaveData records only whether this is RISING, so any other edge value is written and
            // reloaded as FALLING.
            set { m_nClockEdge = value; }
            get { return m_nClockEdge; }
        }

        #endregion

        /// <summary>
        /// constructor, initialize clock informatioon
        /// </summary>
        public BdClockInfo()
        {
            // Calls Default, so a new instance starts with a rising edge and all four indices at
            // 0.
            this.Default();
        }

        /// <summary>
        /// initialize clock informatioon with the a instrument
        /// </summary>
        /// <param name="p_objInstrument">instrument</param>
        public void Initialize(BdInstrument p_objInstrument)
        {
            if (p_objInstrument == null)
            {
                return;
            }
        }

        /// <summary>
        /// set to default value
        /// </summary>
        public void Default()
        {
            m_nClockEdge = BusDeskew.Enums.ClockEdge.RISING;
            // Convert.ToInt16(0) gives a short 0 that widens to int, so each index is simply 0.
            m_nClock = Convert.ToInt16(0);
            m_nQual1 = Convert.ToInt16(0);
            m_nQual2 = Convert.ToInt16(0);
            m_nQual3 = Convert.ToInt16(0);
        }

        /// <summary>
        /// save clock votdge data
        /// </summary>
        /// <param name="p_nInstIndex">inst index</param>
        /// <param name="p_nSetupIndex">setup index</param>
        /// <param name="p_nRowIndex">row index</param>
        public void SaveData(int p_nInstIndex, int p_nSetupIndex, int p_nRowIndex)
        {
            // Keys put the row index first, then instrument and setup, so row 3 of instrument 0,
            // setup 1 writes BdClockEdge301. LoadData must use the same order.
            int nClockEdge = 0;
            try
            {
                SerializationInfo si = BusDeskewPlugIn.SerInfo;

                // RISING is written as 0 and every other edge as 1.
                if (m_nClockEdge == ClockEdge.RISING)
                {
                    nClockEdge = 0;
                }
                else
                {
                    nClockEdge = 1;
                }
                si.AddValue("BdClockEdge" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), nClockEdge);
                si.AddValue("BdClock" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), m_nClock);
                si.AddValue("BdQual1" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), m_nQual1);
                si.AddValue("BdQual2" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), m_nQual2);
                si.AddValue("BdQual3" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), m_nQual3);
            }
            catch
            { }
        }

        /// <summary>
        /// load clock votdge data
        /// </summary>
        /// <param name="p_nInstIndex">inst index</param>
        /// <param name="p_nSetupIndex">setup index</param>
        /// <param name="p_nRowIndex">row index</param>
        public void LoadData(int p_nInstIndex, int p_nSetupIndex, int p_nRowIndex)
        {
            int nClockEdge = 0;
            try
            {
                SerializationInfo si = BusDeskewPlugIn.SerInfo;
                nClockEdge = si.GetInt32("BdClockEdge" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
                // 0 gives RISING, 1 gives FALLING, and any other stored value falls back to
                // RISING.
                switch (nClockEdge)
                {
                    case 0:
                        m_nClockEdge = ClockEdge.RISING;
                        break;
                    case 1:
                        m_nClockEdge = ClockEdge.FALLING;
                        break;
                    default:
                        m_nClockEdge = ClockEdge.RISING;
                        break;
                }
                // The index reads come after the edge, so a missing edge key throws first and
                // leaves the edge and all four indices as they were.
                m_nClock = si.GetInt32("BdClock" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
                m_nQual1 = si.GetInt32("BdQual1" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
                m_nQual2 = si.GetInt32("BdQual2" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
                m_nQual3 = si.GetInt32("BdQual3" + p_nRowIndex.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// release clock informatioon memory
        /// </summary>
        public void Dispose()
        {
        }

    }
}
