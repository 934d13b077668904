using System;
using System.Drawing;
using System.Runtime.Serialization;
using BusScope.Enums;

namespace BusScope.Model
{
    /// <summary>
    /// A horizontal histogram of hits taken at one voltage level of the eye diagram; colour,
    /// visibility and the initialized flag come from BsMeasurement.
    /// </summary>
    public class BsHorzHistogram : BsMeasurement
    {
        #region Data Members

        private decimal m_nVoltageLevel;
        /// <summary>
        /// Set only by Duplicate and never read in the code shown.
        /// </summary>
        private decimal m_nDupVoltageLevel;
        private uint[] m_aHorzHits;
        private ScaleType m_eScale = ScaleType.LINEAR;

        #endregion

        #region Properties

        public uint[] HorizontalHits
        {
            get { return m_aHorzHits; }
            set { m_aHorzHits = value; }
        }

        public decimal VoltageLevel
        {
            get { return m_nVoltageLevel; }
            set { m_nVoltageLevel = value; }
        }

        public ScaleType Scale
        {
            get { return m_eScale; }
            set { m_eScale = value; }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public BsHorzHistogram()
        {

        }

        #region Functions

        /// <summary>
        /// Sets the defaults to the properties
        /// </summary>
        public void Initialize()
        {
            m_objColor = Color.Red;
            m_nVoltageLevel = 0;
            m_eScale = ScaleType.LINEAR;
        }

        /// <summary>
        /// Used to de-allocate the members created for the mornitoring volt histograms
        /// </summary>
        public void Dispose()
        {
            m_aHorzHits = null;
        }

        /// <summary>
        /// Shifts the voltage level by the given offset change
        /// </summary>
        /// <param name="p_nOffsetChange"></param>
        public void VoltOffsetChange(decimal p_nOffsetChange)
        {
            // The level moves along with the volt offset so it stays on the same point of the
            // waveform.
            m_nVoltageLevel += p_nOffsetChange;
        }

        #region Load and Save

        /// <summary>
        /// Loads the object from a serialization setup
        /// </summary>
        /// <param name="p_sInstrumentSetupIndex"></param>
        /// <param name="p_objLoadInfo"></param>
        public void LoadHorzHistogram(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
        {
            try
            {
                m_nVoltageLevel = p_objLoadInfo.GetDecimal("BsHorzHistoVoltLevel" + p_sInstrumentSetupIndex);
                // A scale value other than 0 or 1 keeps the current scale.
                uint nParameter = p_objLoadInfo.GetUInt32("BsHorzHistoScale" + p_sInstrumentSetupIndex);
                if (nParameter == 0)
                {
                    m_eScale = ScaleType.LINEAR;
                }
                else if (nParameter == 1)
                {
                    m_eScale = ScaleType.LOG;
                }
                // Visible must be read before the hits below, because it decides whether hits are
                // loaded.
                this.Visible = p_objLoadInfo.GetBoolean("BsHorzHistoVisible" + p_sInstrumentSetupIndex);
                IsInitialized = p_objLoadInfo.GetBoolean("BsHorzHistoIsInitialized" + p_sInstrumentSetupIndex);
                m_objColor = System.Drawing.Color.FromArgb(p_objLoadInfo.GetInt32("BsHorzHistoColor" + p_sInstrumentSetupIndex));

                if (this.Visible)
                {
                    // Hits are read only when the matching save condition held.
                    m_aHorzHits = (uint[])(p_objLoadInfo.GetValue("BsHorzHistoHits" + p_sInstrumentSetupIndex, typeof(uint[])));
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception in LoadHorzHistogram() BsHorzHistogram.cs");
            }
        }

        /// <summary>
        /// Saves the object to a serialized setup
        /// </summary>
        /// <param name="p_nInstIndex"></param>
        /// <param name="p_nSetupIndex"></param>
        /// <param name="p_objSaveInfo"></param>
        public void SaveHorzHistogram(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
        {
            // The key suffix is instrument index, a dash, then setup index, matching the string
            // passed to LoadHorzHistogram.
            string sPropertyIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();
            if (this.Visible)
            {
                // Hits are written only when the histogram is visible; otherwise the key is
                // absent.
                p_objSaveInfo.AddValue("BsHorzHistoHits" + sPropertyIndex, m_aHorzHits);
            }

            p_objSaveInfo.AddValue("BsHorzHistoVoltLevel" + sPropertyIndex, m_nVoltageLevel);
            p_objSaveInfo.AddValue("BsHorzHistoScale" + sPropertyIndex, (int)m_eScale);
            p_objSaveInfo.AddValue("BsHorzHistoColor" + sPropertyIndex, m_objColor.ToArgb());
            p_objSaveInfo.AddValue("BsHorzHistoVisible" + sPropertyIndex, this.Visible);
            p_objSaveInfo.AddValue("BsHorzHistoIsInitialized" + sPropertyIndex, IsInitialized);
        }

        #endregion

        /// <summary>
        /// Used to clean exisiting Data and create an empty horz histogram
        /// </summary>
        public void ClearData()
        {
            this.HorizontalHits = null;

            // Because the hit array was just cleared, InitializeValues may put the level back at
            // mid-range if it lies outside the current volt range.
            InitializeValues();
        }

        /// <summary>
        /// saves current level settings
        /// </summary>
        public void Duplicate()
        {
            m_nDupVoltageLevel = m_nVoltageLevel;
        }

        /// <summary>
        /// initialize the volt level of the histogram to mid
        /// </summary>
        public void InitializeValues()
        {
            // An initialized histogram whose level lies within the current volt range keeps its
            // level; the validity check itself may reset an out-of-range level to mid-range.
            if (m_bInitialized == true && IsValidHorzHisto() == true)
            {
                return;
            }

            // The flag is set before the eye data check, so with no eye data the histogram counts
            // as initialized but keeps its old level.
            m_bInitialized = true;

            // Uses CurrentData.EyeData, which throws NullReferenceException if no current data is
            // selected.
            BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;
            if (objEyeData == null)
            {
                return;
            }

            // The level is placed midway through the volt range; for -1 V to 3 V that is 1 V.
            m_nVoltageLevel = ( objEyeData.MaxVolt + objEyeData.MinVolt ) / 2;
        }

        /// <summary>
        /// copy properties from another horizontal histogram
        /// </summary>
        /// <param name="p_objBsHorzHistogram"></param>
        public void CopyFrom(BsHorzHistogram p_objBsHorzHistogram)
        {
            m_objColor = p_objBsHorzHistogram.m_objColor;
            m_nVoltageLevel = p_objBsHorzHistogram.VoltageLevel;
            m_eScale = p_objBsHorzHistogram.Scale;

            this.m_bVisible = p_objBsHorzHistogram.Visible;
            // Marked initialized so the next InitializeValues keeps the copied level, as long as
            // it lies in range.
            m_bInitialized = true;
        }

        /// <summary>
        /// Returns whether the level lies within the current volt range, inclusive at both ends; as
        /// a side effect an out-of-range level is moved to mid-range.
        /// </summary>
        private bool IsValidHorzHisto()
        {
            BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;
            if (objEyeData == null)
            {
                return false;
            }

            // check if the level of the histogram is out 
            if (this.m_nVoltageLevel < objEyeData.MinVolt)
            {
                this.m_nVoltageLevel = ( objEyeData.MaxVolt + objEyeData.MinVolt ) / 2;
                return false;
            }

            if ( this.m_nVoltageLevel > objEyeData.MaxVolt )
            {
                this.m_nVoltageLevel = (objEyeData.MaxVolt + objEyeData.MinVolt) / 2;
                return false;
            }

            return true;
        }

        #endregion
    }
}
