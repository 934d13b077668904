/*
 * Keeps one set of analysis arguments (horizontal and vertical range, resolution, range selection,
 * stop time and acquisition settings), gives them fixed defaults, and stores them in a
 * SerializationInfo under keys suffixed with the instrument and setup index. Duplicate copies the
 * live values into a parallel Dup set and RollBack copies them back, so the pair brackets an edit
 * that may be undone. ClearDuplicate resets that saved set.
 */
using System;
using System.Runtime.Serialization;

using BusScope.Enums;

namespace BusScope.Model
{
    public class BsAnalysisSetup
    {
        // Analysis Arguments State Saved
        private decimal m_nHorzMin = 0.0000000000m;
        private decimal m_nHorzMax = 0.0000000000m;
        private decimal m_nResolution = 0.000000000000m;
        private decimal m_nVertMin = 0.0000000000m;
        private decimal m_nVertMax = 0.0000000000m;
        private string m_sRangeSelection = "";
        private long m_nStopAfterTime = 0;
		private ScopeAcquisitionMode m_eScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
        private bool m_bFastAcq = true;

        // Analysis Arguments For Rollback
        private decimal m_nDupHorzMin = 0.0000000000m;
        private decimal m_nDupHorzMax = 0.0000000000m;
        private decimal m_nDupResolution = 0.0m;
        private decimal m_nDupVertMin = 0.0000000000m;
        private decimal m_nDupVertMax = 0.0000000000m;
        private string m_sDupRangeSelection = "";
        private long m_nDupStopAfterTime = 0;
		private ScopeAcquisitionMode m_eDupScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
        private bool m_bDupFastAcq = true;

        public BsAnalysisSetup()
        {
        }

        public decimal HorizontalMin
        {
            get { return m_nHorzMin; }
            set { m_nHorzMin = value; }
        }

        public decimal HorizontalMax
        {
            get { return m_nHorzMax; }
            set { m_nHorzMax = value; }
        }

        public decimal HorzResolution
        {
            get { return m_nResolution; }
            set { m_nResolution = value; }
        }

        public string RangeSelection
        {
            get { return m_sRangeSelection; }
            set { m_sRangeSelection = value; }
        }

		public ScopeAcquisitionMode ScopeAcqMode
        {
            get { return m_eScopeAcqMode; }
            set { m_eScopeAcqMode = value; }
        }

        public bool FastAcq
        {
            get { return m_bFastAcq; }
            set { m_bFastAcq = value; }
        }

        public decimal VerticalMin
        {
            get { return m_nVertMin; }
            set { m_nVertMin = value; }
        }

        public decimal VerticalMax
        {
            get { return m_nVertMax; }
            set { m_nVertMax = value; }
        }

        public long StopAfterTime
        {
            get { return m_nStopAfterTime; }
            set { m_nStopAfterTime = value; }
        }

        /// <summary>
        /// Sets the same defaults that ClearData applies. Resolution is derived from the horizontal
        /// range: 10 * ((10000 - (-10000)) / 10) / 500 = 10 * 2000 / 500 = 40, that is, the span
        /// divided by 500.
        /// </summary>
        public void Initialize()
        {
            m_nHorzMin = -10000.0m;
            m_nHorzMax = 10000.0m;
            m_nResolution = 10 * ((m_nHorzMax - m_nHorzMin)/10)/500;
            m_sRangeSelection = "TTL";
            m_nVertMin = -1000000000000;
            m_nVertMax = 4000000000000;
            m_nStopAfterTime = 60;
			m_eScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
            m_bFastAcq = true;
        }

        /// <summary>
        /// Reads the keys SaveAnalysisSetup writes, so p_sInstrumentSetupIndex must be the same
        /// inst-setup suffix. A missing key throws inside the try and the catch only traces,
        /// leaving earlier fields loaded and later ones at their previous values.
        /// </summary>
        public void LoadAnalysisSetup(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
        {
            try
            {
                m_nHorzMin = (decimal)p_objLoadInfo.GetDecimal("BsHorzMin" + p_sInstrumentSetupIndex);
                m_nHorzMax = (decimal)p_objLoadInfo.GetDecimal("BsHorzMax" + p_sInstrumentSetupIndex);
                m_nResolution = (decimal)p_objLoadInfo.GetDecimal("BsHorzRes" + p_sInstrumentSetupIndex);
                m_sRangeSelection = (string)p_objLoadInfo.GetString("BsRangeSel" + p_sInstrumentSetupIndex);
                m_nVertMin = (decimal)p_objLoadInfo.GetDecimal("BsVertMin" + p_sInstrumentSetupIndex);
                m_nVertMax = (decimal)p_objLoadInfo.GetDecimal("BsVertMax" + p_sInstrumentSetupIndex);
                m_nStopAfterTime = (long)p_objLoadInfo.GetInt64("BsStopTime" + p_sInstrumentSetupIndex);
                Int32 nScopeAcqMode = 0;
                // A stored number outside 0 to 3 matches no branch and leaves the current
                // acquisition mode unchanged.
                nScopeAcqMode = (Int32)p_objLoadInfo.GetInt16("BsScopeAcqMode" + p_sInstrumentSetupIndex);
                if (nScopeAcqMode == 0)
                    m_eScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
                else if (nScopeAcqMode == 1)
                    m_eScopeAcqMode = ScopeAcquisitionMode.WFMDB;
                else if (nScopeAcqMode == 2)
                    m_eScopeAcqMode = ScopeAcquisitionMode.FASTACQ_WFMDB;
                else if (nScopeAcqMode == 3)
                    m_eScopeAcqMode = ScopeAcquisitionMode.NO_SCOPE;
                m_bFastAcq = (bool)p_objLoadInfo.GetBoolean("BsFastAcq" + p_sInstrumentSetupIndex);
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception in LoadAnalysisSetup() BsAnalysisSetup.cs");
            }
        }

        /// <summary>
        /// Builds the same inst-setup suffix as Bs6Point.Save6Point, for example "2-0", but with
        /// different key names, so both can write to one SerializationInfo. The acquisition mode is
        /// saved as its Int32 value.
        /// </summary>
        public void SaveAnalysisSetup(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
        {
            string sSetupInd = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();
            p_objSaveInfo.AddValue("BsHorzMin" + sSetupInd, m_nHorzMin);
            p_objSaveInfo.AddValue("BsHorzMax" + sSetupInd, m_nHorzMax);
            p_objSaveInfo.AddValue("BsHorzRes" + sSetupInd, m_nResolution);
            p_objSaveInfo.AddValue("BsRangeSel" + sSetupInd, m_sRangeSelection);
            p_objSaveInfo.AddValue("BsVertMin" + sSetupInd, m_nVertMin);
            p_objSaveInfo.AddValue("BsVertMax" + sSetupInd, m_nVertMax);
            p_objSaveInfo.AddValue("BsStopTime" + sSetupInd, m_nStopAfterTime);
            p_objSaveInfo.AddValue("BsScopeAcqMode" + sSetupInd, (Int32)m_eScopeAcqMode);
            p_objSaveInfo.AddValue("BsFastAcq" + sSetupInd, m_bFastAcq);
        }

        /// <summary>
        /// Nulls both range-selection strings. After this, Duplicate and RollBack throw, because
        /// String.Copy rejects a null argument.
        /// </summary>
        public void Dispose()
        {
            m_sRangeSelection = null;
            m_sDupRangeSelection = null;
        }

        /// <summary>
        /// This function clears all the possible reference to the data structures.
        /// On this function call, Reset Dialog box may remove values from the 
        /// Analysis Arguments
        /// </summary>
        public void ClearData()
        {
            // The Dup values are left as they were, so a later RollBack can still return to the
            // last snapshot.
            m_nHorzMin = -10000.0m;
            m_nHorzMax = 10000.0m;
            m_nResolution = 10 * ((m_nHorzMax - m_nHorzMin) / 10) / 500;
            m_sRangeSelection = "TTL";
            m_nVertMin = -1000000000000;
            m_nVertMax = 4000000000000;
            m_nStopAfterTime = 60;
			m_eScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
            m_bFastAcq = true;
        }

        /// <summary>
        /// Copies the live arguments from another setup, sharing its range-selection string
        /// reference; the Dup values of either object are not touched.
        /// </summary>
        public void CopyFrom(BsAnalysisSetup p_objAnalysisSetup)
        {
            m_nHorzMin = p_objAnalysisSetup.HorizontalMin;
            m_nHorzMax = p_objAnalysisSetup.HorizontalMax;
            m_nResolution = p_objAnalysisSetup.HorzResolution;
            m_sRangeSelection = p_objAnalysisSetup.RangeSelection;
            m_nVertMin = p_objAnalysisSetup.VerticalMin;
            m_nVertMax = p_objAnalysisSetup.VerticalMax;
            m_nStopAfterTime = p_objAnalysisSetup.StopAfterTime;
            m_eScopeAcqMode = p_objAnalysisSetup.ScopeAcqMode;
            m_bFastAcq = p_objAnalysisSetup.FastAcq;
        }

        /// <summary>
        /// Snapshot for RollBack. String.Copy makes a separate string instance and throws if the
        /// range selection is null.
        /// </summary>
        public void Duplicate()
        {
            m_nDupHorzMin = m_nHorzMin;
            m_nDupHorzMax = m_nHorzMax;
            m_nDupResolution = m_nResolution;
            m_nDupVertMin = m_nVertMin;
            m_nDupVertMax = m_nVertMax;
            m_sDupRangeSelection = String.Copy(m_sRangeSelection);
            m_nDupStopAfterTime = m_nStopAfterTime;
            m_eDupScopeAcqMode = m_eScopeAcqMode;
            m_bDupFastAcq = m_bFastAcq;
        }

        /// <summary>
        /// Restores the values saved by the last Duplicate. Without a prior Duplicate, or after
        /// ClearDuplicate, this sets zero ranges and resolution, an empty range selection, FASTACQ
        /// and FastAcq true, rather than the Initialize defaults.
        /// </summary>
        public void RollBack()
        {
            m_nHorzMin = m_nDupHorzMin;
            m_nHorzMax = m_nDupHorzMax;
            m_nResolution = m_nDupResolution;
            m_nVertMin = m_nDupVertMin;
            m_nVertMax = m_nDupVertMax;
            m_sRangeSelection = String.Copy(m_sDupRangeSelection);
            m_nStopAfterTime = m_nDupStopAfterTime;
            m_eScopeAcqMode = m_eDupScopeAcqMode;
            m_bFastAcq = m_bDupFastAcq;
        }

        /// <summary>
        /// Resets the snapshot to the same values the Dup fields start with.
        /// </summary>
        public void ClearDuplicate()
        {
            // Analysis Arguments For Rollback
            m_nDupHorzMin = 0;
            m_nDupHorzMax = 0;
            m_nDupResolution = 0;
            m_nDupVertMin = 0;
            m_nDupVertMax = 0;
            m_sDupRangeSelection = "";
            m_nDupStopAfterTime = 0;
			m_eDupScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
            m_bDupFastAcq = true;
        }
    }
}
