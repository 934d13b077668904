/*
 * Holds one named deskew setup as four owned parts (clock, analysis, channel and properties) and
 * passes each whole-setup operation, Initialize, Copy, Default, SaveData, LoadData and Dispose, on
 * to the parts in a fixed order. Duplicate, RollBack and ClearDuplicate share a single undo
 * snapshot of the name, the description and three of the parts, guarded by m_bDupFlag. Saving and
 * loading go through the shared BusDeskewPlugIn.SerInfo store under keys built from the instrument
 * and setup indices, and LoadData reads back the same keys that SaveData writes. After Dispose the
 * part properties return null. ChannelName is a separate holder of three name strings.
 */
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.TpiNet;
using Microsoft.Win32;
namespace BusDeskew.Model
{
    /// <summary>
    /// One named deskew setup made of clock, analysis, channel and property settings, with a
    /// single-level undo copy.
    /// </summary>
    public class BdBusDeskewSetup
    {
        private string m_sSetupName;
        private string m_sDescription;
        /// <summary>
        /// The constructor creates these parts, and Copy, Default and RollBack write into the same
        /// objects rather than swapping in new ones.
        /// </summary>
        private BdClockSetup m_objClockSetup;
        private BdAnalysisSetup m_objAnalysisSetup;
        private BdChannelSetup m_objChannelSetup;
        private BdProperties m_objProperties;

        /// <summary>
        /// Starts as the range 0 to 0 and is set back to that by Initialize. SaveData, LoadData and
        /// Copy leave it alone.
        /// </summary>
        private TimeRange m_objInvalidRegion = new TimeRange(0, 0);

        #region "Temporary Variables"
        /// <summary>
        /// The snapshot is valid only while m_bDupFlag is true. Its part objects are separate
        /// instances created in Duplicate, not the live parts.
        /// </summary>
        private string m_sDupSetupName = null;
        private string m_sDupDescription = null;
        private BdClockSetup m_objDupClockSetup = null;
        private BdAnalysisSetup m_objDupAnalysisSetup = null;
        private BdChannelSetup m_objDupChannelSetup = null;
        private bool m_bDupFlag = false;
        #endregion

        /// <summary>
        /// SaveData and LoadData persist this flag, but Copy and the undo snapshot do not carry it.
        /// </summary>
        private bool m_bShowSHVW = false;
        public bool ShowSHVW
        {
            get { return m_bShowSHVW; }
            set { m_bShowSHVW = value; }
        }

        public TimeRange InvalidRegion
        {
            get { return m_objInvalidRegion; }
            set { m_objInvalidRegion = value; }
        }

        /// <summary>
        /// Initialize and Copy set this. Default checks it to decide whether to rebuild the SHVW
        /// defaults.
        /// </summary>
        private BdInstrument m_objInstrument = null;
        public BdInstrument CurrentInstrument
        {
            get { return m_objInstrument; }
            set { m_objInstrument = value; }
        }

        /// <summary>
        /// The name and description start empty and all four parts exist, but none is tied to an
        /// instrument until Initialize runs.
        /// </summary>
        public BdBusDeskewSetup()
        {
            m_sSetupName = "";
            m_sDescription = "";

            m_objClockSetup = new BdClockSetup();
            m_objAnalysisSetup = new BdAnalysisSetup();
            m_objChannelSetup = new BdChannelSetup();
            m_objProperties = new BdProperties();
        }

        /// <summary>
        /// Takes an undo copy only when none exists yet, so repeated calls keep the first state
        /// until RollBack or ClearDuplicate. Properties and ShowSHVW are not part of the copy.
        /// </summary>
        public void Duplicate()
        {
            if (!m_bDupFlag)
            {
                m_sDupSetupName = "";
                m_sDupDescription = "";
                m_objDupClockSetup = new BdClockSetup();
                m_objDupAnalysisSetup = new BdAnalysisSetup();
                m_objDupChannelSetup = new BdChannelSetup();

                // Strings are immutable, so copying the references is enough. The parts are filled
                // by Copy into the snapshot objects created above, and RollBack later copies back
                // from those objects.
                m_sDupSetupName = this.m_sSetupName;
                m_sDupDescription = this.m_sDescription;
                m_objDupClockSetup.Copy(this.ClockSetup);
                m_objDupAnalysisSetup.Copy(this.AnalysisSetup);
                m_objDupChannelSetup.Copy(this.ChannelSetup);
                m_bDupFlag = true;
            }
        }

        /// <summary>
        /// Restores the undo copy and drops it; without a pending copy it does nothing.
        /// </summary>
        public void RollBack()
        {
            if (m_bDupFlag)
            {
                this.m_sSetupName = m_sDupSetupName;
                this.m_sDescription = m_sDupDescription;
                // Copies back into the existing live objects, so any code holding references to
                // ClockSetup, AnalysisSetup or ChannelSetup sees the restored values.
                this.ClockSetup.Copy(m_objDupClockSetup);
                this.AnalysisSetup.Copy(m_objDupAnalysisSetup);
                this.ChannelSetup.Copy(m_objDupChannelSetup);

                m_sDupSetupName = "";
                m_sDupDescription = "";
                m_objDupClockSetup = null;
                m_objDupAnalysisSetup = null;
                m_objDupChannelSetup = null;
                m_bDupFlag = false;
            }
        }

        /// <summary>
        /// Drops the undo copy without restoring it, as when the edits are accepted.
        /// </summary>
        public void ClearDuplicate()
        {
            // Unlike RollBack, this runs whatever the flag is. With no pending snapshot it only
            // resets the fields to their empty state.
            m_sDupSetupName = "";
            m_sDupDescription = "";
            m_objDupClockSetup = null;
            m_objDupAnalysisSetup = null;
            m_objDupChannelSetup = null;
            m_bDupFlag = false;
        }

        /// <summary>
        /// Overwrites any name and description already set with "DefaultSetup" and an empty
        /// description. The loop runs only after all four parts are initialised, so it reads the
        /// selection list and the analysis range as those calls left them.
        /// </summary>
        public void Initialize(BdInstrument p_objInstrument)
        {
            m_objInstrument = p_objInstrument;
            m_sSetupName = "DefaultSetup";
            m_sDescription = "";

            this.m_objClockSetup.Initialize(m_objInstrument);
            this.m_objAnalysisSetup.Initialize(m_objInstrument);
            this.m_objChannelSetup.Initialize(m_objInstrument);
            this.m_objProperties.Initialize(m_objInstrument);
            // The count is read once before the loop. Each entry is cast to BdChannel, so any
            // other item type in SelectionList throws InvalidCastException here.
            int l_nCount = m_objChannelSetup.SelectionList.Count;
            // Gives every selected channel the analysis range as its starting setup/hold violation
            // window.
            for (int l_nLoopCnt = 0; l_nLoopCnt < l_nCount; l_nLoopCnt++)
            {
                ((BdChannel)(this.ChannelSetup.SelectionList[l_nLoopCnt])).SHVW = this.AnalysisSetup.SHVWSetup.AnalysisRange;
            }

            this.InvalidRegion = new TimeRange((decimal)0, (decimal)0);

        }

        /// <summary>
        /// InvalidRegion and ShowSHVW are not copied and keep their current values.
        /// </summary>
        public void Copy(BdBusDeskewSetup p_objSource)
        {
            // The instrument reference is shared with the source. The four parts are copied into
            // this object's own instances.
            this.m_objInstrument = p_objSource.CurrentInstrument;
            this.SetupDescription = p_objSource.SetupDescription;
            this.SetupName = p_objSource.SetupName;
            this.AnalysisSetup.Copy(p_objSource.AnalysisSetup);
            this.ChannelSetup.Copy(p_objSource.ChannelSetup);
            this.ClockSetup.Copy(p_objSource.ClockSetup);
            this.Properties.Copy(p_objSource.Properties);
        }

        /// <summary>
        /// SetupName, InvalidRegion and ShowSHVW keep their current values, and the instrument is
        /// left in place.
        /// </summary>
        public void Default()
        {
            m_sDescription = "This is an AutoDeskew Setup";
            this.ClockSetup.Default();
            this.AnalysisSetup.Default();
            // SHVW defaults depend on the instrument, so they are only set up again once an
            // instrument is known.
            if (m_objInstrument != null)
            {
                // Runs after AnalysisSetup.Default, so instrument-based SHVW values replace the
                // plain defaults that call set.
                this.AnalysisSetup.SHVWSetup.Initialize(m_objInstrument);
            }
            this.ChannelSetup.Default();
            this.Properties.Default();
        }

        /// <summary>
        /// Keys are the field name followed by both indices with no separator, so instance 1 setup
        /// 12 and instance 11 setup 2 both produce "...112".
        /// </summary>
        public void SaveData(int p_nInstIndex, int p_nSetupIndex)
        {
            int l_nSaveInt = 0;
            try
            {
                // Every setup writes into the one shared SerializationInfo. For example,
                // instrument 2 and setup 3 give the key "BdSetupName23".
                // SerializationInfo.AddValue throws if a name is already present, so saving the
                // same indices twice into the same store fails at the first key.
                System.Runtime.Serialization.SerializationInfo l_objSerInfo =  BusDeskewPlugIn.SerInfo;
                l_objSerInfo.AddValue("BdSetupName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(),this.SetupName);
                l_objSerInfo.AddValue("BdSetupDescription" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), this.SetupDescription);
                // The flag is stored as an integer, 0 for false and 1 for true.
                if (this.ShowSHVW == false)
                {
                    l_nSaveInt = 0;
                }
                else
                {
                    l_nSaveInt = 1;
                }
                l_objSerInfo.AddValue("BdSetupShowSHVW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), l_nSaveInt);
                // The parts are saved after the three top-level values. If any call throws, the
                // empty catch ends SaveData at that point without reporting it, and the later
                // parts are not written.
                this.AnalysisSetup.SaveData(p_nInstIndex, p_nSetupIndex);
                this.ChannelSetup.SaveData(p_nInstIndex, p_nSetupIndex);
                this.ClockSetup.SaveData(p_nInstIndex, p_nSetupIndex);
                this.Properties.SaveData(p_nInstIndex, p_nSetupIndex);
            }
            catch
            {
            }
        }

        public void LoadData(int p_nInstIndex, int p_nSetupIndex)
        {
            int l_nSaveInt = 0;
            try
            {
                // GetString and GetInt32 throw when a key is missing. The catch then ends
                // LoadData, so values already read stay set and the rest keep their earlier
                // contents. The part order matches SaveData.
                System.Runtime.Serialization.SerializationInfo l_objSerInfo = BusDeskewPlugIn.SerInfo;
                this.SetupName = l_objSerInfo.GetString("BdSetupName" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
                this.SetupDescription = l_objSerInfo.GetString("BdSetupDescription" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
                l_nSaveInt = l_objSerInfo.GetInt32("BdSetupShowSHVW" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
                // Any non-zero value reads as true.
                if (l_nSaveInt == 0)
                {
                    this.ShowSHVW = false;
                }
                else
                {
                    this.ShowSHVW = true;
                }
                this.AnalysisSetup.LoadData(p_nInstIndex, p_nSetupIndex);
                this.ChannelSetup.LoadData(p_nInstIndex, p_nSetupIndex);
                this.ClockSetup.LoadData(p_nInstIndex, p_nSetupIndex);
                this.Properties.LoadData(p_nInstIndex, p_nSetupIndex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Releases the undo copies as well as the live parts.
        /// </summary>
        public void Dispose()
        {
            // Both the live parts and any pending snapshot parts are disposed and set to null.
            // m_bDupFlag is not reset here.
            if (this.m_objClockSetup != null)
            {
                this.m_objClockSetup.Dispose();
                this.m_objClockSetup = null;
            }
            if (this.m_objAnalysisSetup != null)
            {
                this.m_objAnalysisSetup.Dispose();
                this.m_objAnalysisSetup = null;
            }
            if (this.m_objChannelSetup != null)
            {
                this.m_objChannelSetup.Dispose();
                this.m_objChannelSetup = null;
            }
            if (this.m_objProperties != null)
            {
                this.m_objProperties.Dispose();
                this.m_objProperties = null;
            }
            if (this.m_objDupClockSetup != null)
            {
                this.m_objDupClockSetup.Dispose();
                this.m_objDupClockSetup = null;
            }
            if (this.m_objDupAnalysisSetup != null)
            {
                this.m_objDupAnalysisSetup.Dispose();
                this.m_objDupAnalysisSetup = null;
            }
            if (this.m_objDupChannelSetup != null)
            {
                this.m_objDupChannelSetup.Dispose();
                this.m_objDupChannelSetup = null;
            }
        }

        public string SetupName
        {
            get { return m_sSetupName; }
            set { m_sSetupName = value; }
        }

        public string SetupDescription
        {
            get { return m_sDescription; }
            set { m_sDescription = value; }
        }

        /// <summary>
        /// A public setter replaces the owned object outright. Dispose will then dispose whatever
        /// object is assigned at that time.
        /// </summary>
        public BdClockSetup ClockSetup
        {
            get { return m_objClockSetup; }
            set { m_objClockSetup = value; }
        }

        public BdAnalysisSetup AnalysisSetup
        {
            get { return m_objAnalysisSetup; }
            set { m_objAnalysisSetup = value; }
        }
        public BdChannelSetup ChannelSetup
        {
            get { return m_objChannelSetup; }
            set { m_objChannelSetup = value; }
        }
        public BdProperties Properties
        {
            get { return m_objProperties; }
            set { m_objProperties = value; }
        }
    }

    /// <summary>
    /// Holds the three names a channel can be shown by.
    /// </summary>
    public class ChannelName
    {
        /// <summary>
        /// The fields start as empty strings rather than null.
        /// </summary>
        public string HardwareName = "";
        public string Name = "";
        public string GroupName = "";
    }
}
