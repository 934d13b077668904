/*
 * A four-corner mask measurement on the eye diagram, holding a time and a voltage for each corner
 * plus hit totals and min/max hit arrays. InitializeValues places the corners 40% of the span in
 * from each edge of the current eye data. It skips that step when the mask is already initialized
 * and IsValid4PointMask accepts the corners; that check also snaps the first bad coordinate it
 * finds back to its default. Save4Point and Load4Point use the same keys with an instrument-setup
 * suffix, and the hit arrays are stored only while the mask is visible. The offset methods shift
 * all four corners together.
 */
using System;
using System.Runtime.Serialization;

using BusScope.Enums;
using BusScope;

namespace BusScope.Model
{
    public class Bs4Point : BsMeasurement
    {
        #region Member Variables

        /// <summary>
        /// Corner coordinates are in the eye data's time and voltage units. Each corner is set on
        /// its own, so IsValid4PointMask checks their ordering and bounds.
        /// </summary>
        private decimal m_nUpperLeftTime;

        private decimal m_nUpperLeftVolt;

        private decimal m_nUpperRightTime;

        private decimal m_nUpperRightVolt;

        private decimal m_nLowerLeftTime;

        private decimal m_nLowerLeftVolt;

        private decimal m_nLowerRightTime;

        private decimal m_nLowerRightVolt;

        /// <summary>
        /// Snapshot of the corner coordinates, written by Duplicate.
        /// </summary>
        private decimal m_nDupUpperLeftTime;

        private decimal m_nDupUpperLeftVolt;

        private decimal m_nDupUpperRightTime;

        private decimal m_nDupUpperRightVolt;

        private decimal m_nDupLowerLeftTime;

        private decimal m_nDupLowerLeftVolt;

        private decimal m_nDupLowerRightTime;

        private decimal m_nDupLowerRightVolt;

        /// <summary>
        /// Exposed as ChannelHits. ClearData sets it to null, and it is saved and loaded only while
        /// Visible is true.
        /// </summary>
        private uint[] m_aTotalHits;

        /// <summary>
        /// Exposed as MinHit; saved and loaded together with the hit totals, only while the mask is
        /// visible.
        /// </summary>
        private decimal[] m_aMinHit;

        /// <summary>
        /// Exposed as MaxHit; follows the same visibility rule for saving and loading as MinHit.
        /// </summary>
        private decimal[] m_aMaxHit;

        #endregion

        #region Public Properties

        /// <summary>
        /// Arrays are reference types, so the getter hands out the stored array itself and callers
        /// share it.
        /// </summary>
        public uint[] ChannelHits
        {
            get { return m_aTotalHits; }
            set { m_aTotalHits = value; }
        }

        public decimal[] MinHit
        {
            get { return m_aMinHit; }
            set { m_aMinHit = value; }
        }

        public decimal[] MaxHit
        {
            get { return m_aMaxHit; }
            set { m_aMaxHit = value; }
        }

        public decimal UpperLeftTime
        {
            get { return m_nUpperLeftTime; }
            set { m_nUpperLeftTime = value; }
        }

        public decimal UpperLeftVolt
        {
            get { return m_nUpperLeftVolt; }
            set { m_nUpperLeftVolt = value; }
        }

        public decimal UpperRightTime
        {
            get { return m_nUpperRightTime; }
            set { m_nUpperRightTime = value; }
        }

        public decimal UpperRightVolt
        {
            get { return m_nUpperRightVolt; }
            set { m_nUpperRightVolt = value; }
        }

        public decimal LowerLeftTime
        {
            get { return m_nLowerLeftTime; }
            set { m_nLowerLeftTime = value; }
        }

        public decimal LowerLeftVolt
        {
            get { return m_nLowerLeftVolt; }
            set { m_nLowerLeftVolt = value; }
        }

        public decimal LowerRightTime
        {
            get { return m_nLowerRightTime; }
            set { m_nLowerRightTime = value; }
        }

        public decimal LowerRightVolt
        {
            get { return m_nLowerRightVolt; }
            set { m_nLowerRightVolt = value; }
        }


        #endregion

        #region Constructor
        public Bs4Point()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Default values initialization
        /// </summary>
        public void Initialize()
        {
            // Resets the colour to yellow and all corners to zero. Visible, IsInitialized and the
            // hit arrays are left unchanged. All-zero corners are what IsValid4PointMask treats as
            // unset, so a later InitializeValues places the defaults.
            m_objColor = System.Drawing.Color.Yellow;

            m_nUpperLeftTime = 0;
            m_nUpperLeftVolt = 0;

            m_nUpperRightTime = 0;
            m_nUpperRightVolt = 0;

            m_nLowerLeftTime = 0;
            m_nLowerLeftVolt = 0;

            m_nLowerRightTime = 0;
            m_nLowerRightVolt = 0;
        }

        public void Dispose()
        {
            // Only drops the three hit-array references; corners, colour and flags are untouched.
            m_aTotalHits = null;
            m_aMinHit = null;
            m_aMaxHit = null;
        }

        public void TimeOffsetChange(decimal p_nOffsetChange)
        {
            // All four corners move by the same amount, so the mask keeps its shape; an offset of
            // -0.5 turns an upper-left time of 3.0 into 2.5.
            m_nUpperLeftTime += p_nOffsetChange;
            m_nUpperRightTime +=p_nOffsetChange;
            m_nLowerLeftTime +=p_nOffsetChange;
            m_nLowerRightTime += p_nOffsetChange;
        }

        public void VoltOffsetChange(decimal p_nOffsetChange)
        {
            // Voltage shift applied the same way to every corner, again keeping the shape.
            m_nUpperLeftVolt += p_nOffsetChange;
            m_nUpperRightVolt += p_nOffsetChange;
            m_nLowerLeftVolt +=p_nOffsetChange;
            m_nLowerRightVolt +=p_nOffsetChange;

        }
        /// <summary>
        /// Loads the rectangular 4 Point mask
        /// </summary>
        public void Load4Point(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
        {
            // Keys must match Save4Point exactly, so p_sInstrumentSetupIndex must already be in
            // the instrument-hyphen-setup form that Save4Point builds.
            try
            {
                m_nUpperLeftTime = p_objLoadInfo.GetDecimal("Bs4PtULTime" + p_sInstrumentSetupIndex);
                m_nUpperLeftVolt = p_objLoadInfo.GetDecimal("Bs4PtULVolt" + p_sInstrumentSetupIndex);
                m_nUpperRightTime = p_objLoadInfo.GetDecimal("Bs4PtURTime" + p_sInstrumentSetupIndex);
                m_nUpperRightVolt = p_objLoadInfo.GetDecimal("Bs4PtURVolt" + p_sInstrumentSetupIndex);
                m_nLowerLeftTime = p_objLoadInfo.GetDecimal("Bs4PtLLTime" + p_sInstrumentSetupIndex);
                m_nLowerLeftVolt = p_objLoadInfo.GetDecimal("Bs4PtLLVolt" + p_sInstrumentSetupIndex);
                m_nLowerRightTime = p_objLoadInfo.GetDecimal("Bs4PtLRTime" + p_sInstrumentSetupIndex);
                m_nLowerRightVolt = p_objLoadInfo.GetDecimal("Bs4PtLRVolt" + p_sInstrumentSetupIndex);
                // Visible is read before the arrays because it decides whether they are present.
                Visible = p_objLoadInfo.GetBoolean("Bs4PtVisible" + p_sInstrumentSetupIndex);
                IsInitialized = p_objLoadInfo.GetBoolean("Bs4PtIsInitialized" + p_sInstrumentSetupIndex);
                // Colour is stored as an ARGB integer and rebuilt with Color.FromArgb.
                m_objColor = System.Drawing.Color.FromArgb((int)p_objLoadInfo.GetInt32("Bs4PtColor" + p_sInstrumentSetupIndex));
                    // Hit arrays are written only when the mask is
                    // visible, so they are read back under the same conditions to avoid a
                    // missing-key exception.
                    if (Visible)
                    {
                        m_aTotalHits = (uint[])p_objLoadInfo.GetValue("Bs4PtTotalHits" + p_sInstrumentSetupIndex,
                                                                typeof(uint[]));
                        m_aMinHit = (decimal[])p_objLoadInfo.GetValue("Bs4PtMinHit" + p_sInstrumentSetupIndex, typeof(decimal[]));
                        m_aMaxHit = (decimal[])p_objLoadInfo.GetValue("Bs4PtMaxHit" + p_sInstrumentSetupIndex, typeof(decimal[]));
                    }
            }
            catch
            {
                // A missing key or failed cast stops loading at that point: fields already read
                // keep their new values, the rest keep their old ones, and only a trace line
                // records it.
                System.Diagnostics.Trace.WriteLine("Exception in Load4Point() Bs4Point.cs");
            }
        }
        /// <summary>
        /// Save the rectangular 4 Point mask
        /// </summary>
        public void Save4Point(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
        {
            // Key suffix joins the two indexes with a hyphen; instrument 2 with setup 0 gives
            // "2-0".
            string l_sInstSetupIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();
                if (Visible)
                {
                    p_objSaveInfo.AddValue("Bs4PtTotalHits" + l_sInstSetupIndex, m_aTotalHits);
                    p_objSaveInfo.AddValue("Bs4PtMinHit" + l_sInstSetupIndex, m_aMinHit);
                    p_objSaveInfo.AddValue("Bs4PtMaxHit" + l_sInstSetupIndex, m_aMaxHit);
                }
            p_objSaveInfo.AddValue("Bs4PtULTime" + l_sInstSetupIndex, m_nUpperLeftTime);
            p_objSaveInfo.AddValue("Bs4PtULVolt" + l_sInstSetupIndex, m_nUpperLeftVolt);
            p_objSaveInfo.AddValue("Bs4PtURTime" + l_sInstSetupIndex, m_nUpperRightTime);
            p_objSaveInfo.AddValue("Bs4PtURVolt" + l_sInstSetupIndex, m_nUpperRightVolt);
            p_objSaveInfo.AddValue("Bs4PtLLTime" + l_sInstSetupIndex, m_nLowerLeftTime);
            p_objSaveInfo.AddValue("Bs4PtLLVolt" + l_sInstSetupIndex, m_nLowerLeftVolt);
            p_objSaveInfo.AddValue("Bs4PtLRTime" + l_sInstSetupIndex, m_nLowerRightTime);
            p_objSaveInfo.AddValue("Bs4PtLRVolt" + l_sInstSetupIndex, m_nLowerRightVolt);
            // Stored as ARGB so Load4Point can rebuild the colour from an integer.
            p_objSaveInfo.AddValue("Bs4PtColor" + l_sInstSetupIndex, m_objColor.ToArgb());
            p_objSaveInfo.AddValue("Bs4PtVisible" + l_sInstSetupIndex, Visible);
            p_objSaveInfo.AddValue("Bs4PtIsInitialized" + l_sInstSetupIndex, IsInitialized);
        }

        public void ClearData()
        {   
            // Only ChannelHits is cleared here; MinHit and MaxHit stay. InitializeValues then
            // keeps the corners if they are initialized and valid, and otherwise places the
            // defaults.
            ChannelHits = null;
            InitializeValues();
        }
        /// <summary>
        /// Copy the current mask position for later re-use.
        /// </summary>
        public void Duplicate()
        {
            // Copies the current corners into the snapshot fields; the live corners are not
            // changed.
            m_nDupUpperLeftTime = this.m_nUpperLeftTime;
            m_nDupUpperLeftVolt = this.m_nUpperLeftVolt;
            m_nDupUpperRightTime = this.m_nUpperRightTime;
            m_nDupUpperRightVolt = this.m_nUpperRightVolt;
            m_nDupLowerLeftTime = this.m_nLowerLeftTime;
            m_nDupLowerLeftVolt = this.m_nLowerLeftVolt;
            m_nDupLowerRightTime = this.m_nLowerRightTime;
            m_nDupLowerRightVolt = this.m_nLowerRightVolt;
        }

        public void InitializeValues()
        {
            // Keeps the current corners when they are initialized and valid. IsValid4PointMask may
            // have reset one coordinate while returning false, but the full default placement
            // below then overwrites every corner anyway.
            if (m_bInitialized && IsValid4PointMask())
            {
                return;
            }
           // The flag is set before the null check, so a call without eye data still marks the
           // mask initialized and leaves the corners as they were.
           m_bInitialized = true;
            BsEyeData l_objEyeData = BsComponentManager.CurrentData.EyeData;
            if (l_objEyeData == null)
            {
                return;
            }
            // Full time and voltage spans of the current eye data; each corner sits 40% of a span
            // in from its edge.
            decimal l_nOriginX = l_objEyeData.MaxTime - l_objEyeData.MinTime;
            decimal l_nOriginY = l_objEyeData.MaxVolt - l_objEyeData.MinVolt;

            // For MinTime 0 and MaxTime 10, the left corners land at 4 and the right ones at 6.
            // For MinVolt -1 and MaxVolt 1, the upper corners land at 0.2 and the lower ones at
            // -0.2, so the default rectangle covers the middle fifth of each axis.
            this.m_nUpperLeftTime = l_objEyeData.MinTime + (l_nOriginX * (decimal)(0.4));
            this.m_nUpperLeftVolt = l_objEyeData.MaxVolt - (l_nOriginY * (decimal)(0.4));

            this.m_nUpperRightTime = l_objEyeData.MaxTime - (l_nOriginX * (decimal)(0.4));
            this.m_nUpperRightVolt = l_objEyeData.MaxVolt - (l_nOriginY * (decimal)(0.4));

            this.m_nLowerLeftTime = l_objEyeData.MinTime + (l_nOriginX * (decimal)(0.4));
            this.m_nLowerLeftVolt = l_objEyeData.MinVolt + (l_nOriginY * (decimal)(0.4));

            this.m_nLowerRightTime = l_objEyeData.MaxTime - (l_nOriginX * (decimal)(0.4));
            this.m_nLowerRightVolt = l_objEyeData.MinVolt + (l_nOriginY * (decimal)(0.4));
        }

        public void CopyFrom(Bs4Point p_objBs4Point)
        {
            // Copies colour, corners and visibility, then marks this mask initialized so
            // InitializeValues can keep the copied corners. Hit arrays and the snapshot fields are
            // not copied.
            this.m_objColor = p_objBs4Point.m_objColor;
            this.m_nUpperLeftTime = p_objBs4Point.UpperLeftTime;
            this.m_nUpperLeftVolt = p_objBs4Point.UpperLeftVolt;
            this.m_nUpperRightTime = p_objBs4Point.UpperRightTime;
            this.m_nUpperRightVolt = p_objBs4Point.UpperRightVolt;
            this.m_nLowerLeftTime = p_objBs4Point.LowerLeftTime;
            this.m_nLowerLeftVolt = p_objBs4Point.LowerLeftVolt;
            this.m_nLowerRightTime = p_objBs4Point.LowerRightTime;
            this.m_nLowerRightVolt = p_objBs4Point.LowerRightVolt;
            this.m_bVisible = p_objBs4Point.Visible;
            this.m_bInitialized = true;
        }


        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, resetting only the coordinate
        /// that failed to its default. Returns true only when the corners are not all zero, left
        /// times are not past right times, times stay inside MinTime and MaxTime, and upper
        /// voltages are not below lower ones while staying inside MinVolt and MaxVolt.
        /// </summary>
        private bool IsValid4PointMask()
        {
            // Without eye data there are no bounds to check, so the mask counts as invalid.
            BsEyeData l_objEyeData = BsComponentManager.CurrentData.EyeData;
            if(l_objEyeData == null)
            {
                return false;
            }
            //If nothing has been set.
            if ((m_nUpperLeftTime == 0 && m_nUpperLeftVolt == 0 &&
                m_nUpperRightTime == 0 && m_nUpperRightVolt == 0 &&
                m_nLowerLeftTime == 0 && m_nLowerLeftVolt == 0 &&
                m_nLowerRightTime == 0 && m_nLowerRightVolt == 0))
            {
                // All eight coordinates at zero are treated as never placed, which is the state
                // Initialize leaves.
                return false; //invalid.
            }

            //Make sure the parameters are in the right positions.

            decimal l_nOriginX = l_objEyeData.MaxTime - l_objEyeData.MinTime;
            decimal l_nOriginY = l_objEyeData.MaxVolt - l_objEyeData.MinVolt;

            // With eye time 0 to 10, an upper-left time of 7 against an upper-right time of 6 is
            // reset to 4, and the call reports invalid.
            if (m_nUpperLeftTime > m_nUpperRightTime)
            {
                //Just default it.
                this.m_nUpperLeftTime = l_objEyeData.MinTime + (l_nOriginX * (decimal)(0.4));
                return false; //invalid.
            }

            if (m_nUpperLeftTime < l_objEyeData.MinTime)
            {
                //Just default it.
                this.m_nUpperLeftTime = l_objEyeData.MinTime + (l_nOriginX * (decimal)(0.4));
                return false; //invalid.
            }

            if (m_nLowerLeftTime > m_nLowerRightTime)
            {
                //Just default it.
                this.m_nLowerLeftTime = l_objEyeData.MinTime + (l_nOriginX * (decimal)(0.4));
                return false; //invalid.
            }

            if (m_nLowerLeftTime < l_objEyeData.MinTime)
            {
                //Just default it.
                this.m_nLowerLeftTime = l_objEyeData.MinTime + (l_nOriginX * (decimal)(0.4));
                return false; //invalid.
            }


            // Right-side times are checked only against MaxTime; their lower bound follows from
            // the left-versus-right checks above.
            if (m_nUpperRightTime > l_objEyeData.MaxTime)
            {
                //Just default it.
                this.m_nUpperRightTime = l_objEyeData.MaxTime - (l_nOriginX * (decimal)(0.4));
                return false; //invalid.
            }

            if (m_nLowerRightTime > l_objEyeData.MaxTime)
            {
                //Just default it.
                this.m_nLowerRightTime = l_objEyeData.MaxTime - (l_nOriginX * (decimal)(0.4));
                return false; //invalid.
            }

            // An upper voltage below the lower voltage on the same side is treated as flipped;
            // only the upper value is reset.
            if (m_nUpperLeftVolt < m_nLowerLeftVolt)
            {
                //Just default it.
                this.m_nUpperLeftVolt = l_objEyeData.MaxVolt - (l_nOriginY * (decimal)(0.4));
                return false; //invalid.
            }

            if (m_nUpperLeftVolt > l_objEyeData.MaxVolt)
            {
                //Just default it.
                this.m_nUpperLeftVolt = l_objEyeData.MaxVolt - (l_nOriginY * (decimal)(0.4));
                return false; //invalid.
            }

            if (m_nLowerLeftVolt < l_objEyeData.MinVolt)
            {
                //Just default it.
                this.m_nLowerLeftVolt = l_objEyeData.MinVolt + (l_nOriginY * (decimal)(0.4));
                return false; //invalid.
            }


            // The right-side voltages follow the same three checks as the left side.
            if (m_nUpperRightVolt < m_nLowerRightVolt)
            {
                //Just default it.
                this.m_nUpperRightVolt = l_objEyeData.MaxVolt - (l_nOriginY * (decimal)(0.4));
                return false; //invalid.
            }

            if (m_nUpperRightVolt > l_objEyeData.MaxVolt)
            {
                //Just default it.
                this.m_nUpperRightVolt = l_objEyeData.MaxVolt - (l_nOriginY * (decimal)(0.4));
                return false; //invalid.
            }

            if (m_nLowerRightVolt < l_objEyeData.MinVolt)
            {
                //Just default it.
                this.m_nLowerRightVolt = l_objEyeData.MinVolt + (l_nOriginY * (decimal)(0.4));
                return false; //invalid.
            }
            // Reached only when every ordering and bounds check has passed without changing any
            // coordinate.
            return true; //Valid
        }
        #endregion
    }
}
