/*
 * Holds the twelve time and volt coordinates of a six-point eye-diagram mask, plus per-channel hit
 * arrays, and moves them between memory, a SerializationInfo and another instance.
 * InitializeValues places the points at fixed fractions of the current eye data's time and volt
 * span. Once the mask is marked initialized, InitializeValues first asks IsValid6PointMask whether
 * the existing positions can be kept. Save6Point and Load6Point use the same key names with an
 * instrument-setup suffix, and both handle the hit arrays only while Visible is true.
 * TimeOffsetChange and VoltOffsetChange shift all six points together, and Duplicate snapshots the
 * coordinates into a second set of fields.
 */
using System;
using System.Runtime.Serialization;

namespace BusScope.Model
{
    /// <summary>
    /// One mask of six points (upper, middle and lower, each with a left and a right point) placed
    /// on the eye diagram in time and volt units. It also holds per-channel hit statistics that are
    /// only stored while the mask is visible.
    /// </summary>
    public class Bs6Point : BsMeasurement
    {
        /// <summary>
        /// Live mask coordinates, one time and one volt per point. IsValid6PointMask rejects the
        /// all-zero state they start in outright, so the first InitializeValues after construction
        /// or Initialize places the points from the eye data.
        /// </summary>
        private decimal m_nUpperLeftTime = 0.0000000m;
        private decimal m_nUpperLeftVolt = 0.0000000m;
        private decimal m_nUpperRightTime = 0.0000000m;
        private decimal m_nUpperRightVolt = 0.0000000m;
        private decimal m_nMiddleLeftTime = 0.0000000m;
        private decimal m_nMiddleLeftVolt = 0.0000000m;
        private decimal m_nMiddleRightTime = 0.0000000m;
        private decimal m_nMiddleRightVolt = 0.0000000m;
        private decimal m_nLowerLeftTime = 0.0000000m;
        private decimal m_nLowerLeftVolt = 0.0000000m;
        private decimal m_nLowerRightTime = 0.0000000m;
        private decimal m_nLowerRightVolt = 0.0000000m;
		/// <summary>
		/// Snapshot of the twelve coordinates, written only by Duplicate.
		/// </summary>
		private decimal m_nDupUpperLeftTime = 0;
		private decimal m_nDupUpperLeftVolt = 0;
		private decimal m_nDupUpperRightTime = 0;
		private decimal m_nDupUpperRightVolt = 0;
		private decimal m_nDupMiddleLeftTime = 0;
		private decimal m_nDupMiddleLeftVolt = 0;
		private decimal m_nDupMiddleRightTime = 0;
		private decimal m_nDupMiddleRightVolt = 0;
		private decimal m_nDupLowerLeftTime = 0;
		private decimal m_nDupLowerLeftVolt = 0;
		private decimal m_nDupLowerRightTime = 0;
		private decimal m_nDupLowerRightVolt = 0;

        // Stats
        private uint[] m_aTotalHits = null;
        /// <summary>
        /// The three statistics arrays stay null until they are set through their properties or
        /// loaded. Dispose sets all three back to null, and ClearData does so for the total hits
        /// only.
        /// </summary>
        private decimal[] m_aMinHit = null;
        private decimal[] m_aMaxHit = null;

        public Bs6Point()
        {
        }

        /// <summary>
        /// Exposes m_aTotalHits under a different name. The getter returns and the setter stores
        /// the array reference itself, so callers share one array with this object.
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

        /// <summary>
        /// The twelve coordinate properties read and write the fields directly, with no range or
        /// ordering check. Out-of-range or crossed points are only caught by IsValid6PointMask.
        /// </summary>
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

        public decimal MiddleLeftTime
        {
            get { return m_nMiddleLeftTime; }
            set { m_nMiddleLeftTime = value; }
        }

        public decimal MiddleLeftVolt
        {
            get { return m_nMiddleLeftVolt; }
            set { m_nMiddleLeftVolt = value; }
        }

        public decimal MiddleRightTime
        {
            get { return m_nMiddleRightTime; }
            set { m_nMiddleRightTime = value; }
        }

        public decimal MiddleRightVolt
        {
            get { return m_nMiddleRightVolt; }
            set { m_nMiddleRightVolt = value; }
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

        /// <summary>
        /// Resets color to Cyan and every coordinate to zero, leaving the hit arrays and the
        /// initialized flag untouched. Because all zeros fail IsValid6PointMask, the next
        /// InitializeValues call recomputes the default positions from the eye data.
        /// </summary>
        public void Initialize()
        {
            m_objColor = System.Drawing.Color.Cyan;
            m_nUpperLeftTime =  0.0000000m;
            m_nUpperLeftVolt = 0.0000000m;
            m_nUpperRightTime = 0.0000000m;
            m_nUpperRightVolt = 0.0000000m;
            m_nMiddleLeftTime = 0.0000000m;
            m_nMiddleLeftVolt = 0.0000000m;
            m_nMiddleRightTime = 0.0000000m;
            m_nMiddleRightVolt = 0.0000000m;
            m_nLowerLeftTime = 0.0000000m;
            m_nLowerLeftVolt = 0.0000000m;
            m_nLowerRightTime = 0.0000000m;
            m_nLowerRightVolt = 0.0000000m;
        }

        /// <summary>
        /// Releases only the three hit arrays; coordinates, color and flags keep their values.
        /// </summary>
        public void Dispose()
        {
            m_aTotalHits = null;
            m_aMinHit = null;
            m_aMaxHit = null;
        }

        /// <summary>
        /// Adds the same amount to all six time coordinates, so the mask keeps its shape and only
        /// slides along the time axis. For example, an offset of -5 moves a left time of 40 to 35
        /// and a right time of 60 to 55. No bounds are checked here, so a shift past MinTime or
        /// MaxTime is left for IsValid6PointMask to catch.
        /// </summary>
        public void TimeOffsetChange(decimal p_nOffsetChange)
        {
            m_nUpperLeftTime += p_nOffsetChange;
            m_nUpperRightTime += p_nOffsetChange;
            m_nMiddleLeftTime += p_nOffsetChange;
            m_nMiddleRightTime += p_nOffsetChange;
            m_nLowerLeftTime += p_nOffsetChange;
            m_nLowerRightTime += p_nOffsetChange;
        }

        /// <summary>
        /// Same as TimeOffsetChange on the volt axis; time coordinates are not touched.
        /// </summary>
        public void VoltOffsetChange(decimal p_nOffsetChange)
        {
            m_nUpperLeftVolt += p_nOffsetChange;
            m_nUpperRightVolt += p_nOffsetChange;
            m_nMiddleLeftVolt += p_nOffsetChange;
            m_nMiddleRightVolt += p_nOffsetChange;
            m_nLowerLeftVolt += p_nOffsetChange;
            m_nLowerRightVolt += p_nOffsetChange;
        }

        /// <summary>
        /// Reads back the keys Save6Point writes, so p_sInstrumentSetupIndex must be the same
        /// inst-setup suffix used at save time. GetDecimal, GetBoolean and GetInt32 throw on a
        /// missing key, and the catch only traces. The load therefore stops at that key, with
        /// earlier fields already replaced and later ones keeping their previous values.
        /// </summary>
        public void Load6Point(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
        {
            try
            {
                m_nUpperLeftTime = (decimal)p_objLoadInfo.GetDecimal("Bs6PtULTime" + p_sInstrumentSetupIndex);
                m_nUpperLeftVolt = (decimal)p_objLoadInfo.GetDecimal("Bs6PtULVolt" + p_sInstrumentSetupIndex);
                m_nUpperRightTime = (decimal)p_objLoadInfo.GetDecimal("Bs6PtURTime" + p_sInstrumentSetupIndex);
                m_nUpperRightVolt = (decimal)p_objLoadInfo.GetDecimal("Bs6PtURVolt" + p_sInstrumentSetupIndex);
                m_nMiddleLeftTime = (decimal)p_objLoadInfo.GetDecimal("Bs6PtMLTime" + p_sInstrumentSetupIndex);
                m_nMiddleLeftVolt = (decimal)p_objLoadInfo.GetDecimal("Bs6PtMLVolt" + p_sInstrumentSetupIndex);
                m_nMiddleRightTime = (decimal)p_objLoadInfo.GetDecimal("Bs6PtMRTime" + p_sInstrumentSetupIndex);
                m_nMiddleRightVolt = (decimal)p_objLoadInfo.GetDecimal("Bs6PtMRVolt" + p_sInstrumentSetupIndex);
                m_nLowerLeftTime = (decimal)p_objLoadInfo.GetDecimal("Bs6PtLLTime" + p_sInstrumentSetupIndex);
                m_nLowerLeftVolt = (decimal)p_objLoadInfo.GetDecimal("Bs6PtLLVolt" + p_sInstrumentSetupIndex);
                m_nLowerRightTime = (decimal)p_objLoadInfo.GetDecimal("Bs6PtLRTime" + p_sInstrumentSetupIndex);
                m_nLowerRightVolt = (decimal)p_objLoadInfo.GetDecimal("Bs6PtLRVolt" + p_sInstrumentSetupIndex);
                Visible = p_objLoadInfo.GetBoolean("Bs6PtVisible" + p_sInstrumentSetupIndex);
                IsInitialized = p_objLoadInfo.GetBoolean("Bs6PtIsInitialized" + p_sInstrumentSetupIndex);
                // Color is stored as a packed ARGB integer and rebuilt here with FromArgb.
                m_objColor = System.Drawing.Color.FromArgb(p_objLoadInfo.GetInt32("Bs6PtColor" + p_sInstrumentSetupIndex));
                // When the loaded Visible is false, the existing hit arrays are left untouched
                // rather than cleared.
                if (Visible == true)
                {
                    m_aTotalHits = (uint[])p_objLoadInfo.GetValue("Bs6PtTotalHits" + p_sInstrumentSetupIndex, typeof(uint[]));
                    m_aMinHit = (decimal[])p_objLoadInfo.GetValue("Bs6PtMinHit" + p_sInstrumentSetupIndex, typeof(decimal[]));
                    m_aMaxHit = (decimal[])p_objLoadInfo.GetValue("Bs6PtMaxHit" + p_sInstrumentSetupIndex, typeof(decimal[]));
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception in Load6Point() Bs6Point.cs");
            }
        }

        /// <summary>
        /// The key suffix is "inst-setup", for example "2-0" for instrument 2, setup 0.
        /// </summary>
        public void Save6Point(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
        {
            string sSetupInd = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();
            // This is the same condition under which Load6Point reads the statistics. The keys are
            // only present in the file when it is true at save time.
            if (Visible == true)
            {
                p_objSaveInfo.AddValue("Bs6PtTotalHits" + sSetupInd, (object)this.m_aTotalHits);
                p_objSaveInfo.AddValue("Bs6PtMinHit" + sSetupInd, (object)this.m_aMinHit);
                p_objSaveInfo.AddValue("Bs6PtMaxHit" + sSetupInd, (object)this.m_aMaxHit);
            }

            // Each key is the field tag plus the suffix, so several instrument setups can share
            // one SerializationInfo without name clashes. AddValue throws on a repeated name, so
            // each instrument and setup pair can be saved only once per info.
            p_objSaveInfo.AddValue("Bs6PtULTime" + sSetupInd, m_nUpperLeftTime);
            p_objSaveInfo.AddValue("Bs6PtULVolt" + sSetupInd, m_nUpperLeftVolt);
            p_objSaveInfo.AddValue("Bs6PtURTime" + sSetupInd, m_nUpperRightTime);
            p_objSaveInfo.AddValue("Bs6PtURVolt" + sSetupInd, m_nUpperRightVolt);
            p_objSaveInfo.AddValue("Bs6PtMLTime" + sSetupInd, m_nMiddleLeftTime);
            p_objSaveInfo.AddValue("Bs6PtMLVolt" + sSetupInd, m_nMiddleLeftVolt);
            p_objSaveInfo.AddValue("Bs6PtMRTime" + sSetupInd, m_nMiddleRightTime);
            p_objSaveInfo.AddValue("Bs6PtMRVolt" + sSetupInd, m_nMiddleRightVolt);
            p_objSaveInfo.AddValue("Bs6PtLLTime" + sSetupInd, m_nLowerLeftTime);
            p_objSaveInfo.AddValue("Bs6PtLLVolt" + sSetupInd, m_nLowerLeftVolt);
            p_objSaveInfo.AddValue("Bs6PtLRTime" + sSetupInd, m_nLowerRightTime);
            p_objSaveInfo.AddValue("Bs6PtLRVolt" + sSetupInd, m_nLowerRightVolt);
            p_objSaveInfo.AddValue("Bs6PtColor" + sSetupInd, m_objColor.ToArgb());
            p_objSaveInfo.AddValue("Bs6PtVisible" + sSetupInd, Visible);
            p_objSaveInfo.AddValue("Bs6PtIsInitialized" + sSetupInd, IsInitialized);
        }

        /// <summary>
        /// this function clears all the possible stuffs.
        /// Calling this function on Reset Dialog box may remove
        /// values from the 6 Point box
        /// </summary>
        public void ClearData()
        {
            // Only the total-hit array is dropped here; MinHit and MaxHit keep their references.
            ChannelHits = null;

            // InitializeValues returns early if the mask is already initialized and still valid.
            // In that case the coordinates are kept and only the hit counts are cleared.
            InitializeValues();
        }

        /// <summary>
        /// Copies the live coordinates into the Dup fields; color, visibility and hit arrays are
        /// not included.
        /// </summary>
        public void Duplicate()
        {
            m_nDupUpperLeftTime = m_nUpperLeftTime;
            m_nDupUpperLeftVolt = m_nUpperLeftVolt;
            m_nDupUpperRightTime = m_nUpperRightTime;
            m_nDupUpperRightVolt = m_nUpperRightVolt;
            m_nDupMiddleLeftTime = m_nMiddleLeftTime;
            m_nDupMiddleLeftVolt = m_nMiddleLeftVolt;
            m_nDupMiddleRightTime = m_nMiddleRightTime;
            m_nDupMiddleRightVolt = m_nMiddleRightVolt;
            m_nDupLowerLeftTime = m_nLowerLeftTime;
            m_nDupLowerLeftVolt = m_nLowerLeftVolt;
            m_nDupLowerRightTime = m_nLowerRightTime;
            m_nDupLowerRightVolt = m_nLowerRightVolt;
        }

        /// <summary>
        /// Places the six points at default fractions of the eye data span, unless the mask is
        /// already initialized and passes IsValid6PointMask. When m_bInitialized is false the
        /// &amp;&amp; short-circuits, so the check and its single-field corrections are skipped and
        /// the defaults are applied. When the check fails, the coordinate it corrected is
        /// overwritten below along with all the others.
        /// </summary>
        public void InitializeValues()
        {
            if (m_bInitialized && IsValid6PointMask())
                return;

            // The flag is set before the eye-data check, so a call with no eye data still marks
            // the mask initialized while leaving the coordinates as they were.
            m_bInitialized = true;
            BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;
            if (objEyeData == null)
                return;

            // Worked example with time 0 to 100 and volt 0 to 10: the upper points go to time 40
            // and 60 at volt 7, the middle points to time 30 and 70 at volt 5, and the lower
            // points to time 40 and 60 at volt 3. The middle row is wider than the upper and lower
            // rows, and every row is symmetric about the centre of the time span.
            decimal nHorzSize = objEyeData.MaxTime - objEyeData.MinTime;
            decimal nVertSize = objEyeData.MaxVolt - objEyeData.MinVolt;
            m_nUpperLeftTime = objEyeData.MinTime + nHorzSize * 0.4m;
            m_nUpperLeftVolt = objEyeData.MaxVolt - (nVertSize * 0.3m);
            m_nUpperRightTime = objEyeData.MaxTime - (nHorzSize * 0.4m);
            m_nUpperRightVolt = objEyeData.MaxVolt - (nVertSize * 0.3m);
            m_nMiddleLeftTime = objEyeData.MinTime + (nHorzSize * 0.3m);
            m_nMiddleLeftVolt = objEyeData.MinVolt + (nVertSize * 0.5m);
            m_nMiddleRightTime = objEyeData.MaxTime - (nHorzSize * 0.3m);
            m_nMiddleRightVolt = objEyeData.MinVolt + (nVertSize * 0.5m);
            m_nLowerLeftTime = objEyeData.MinTime + (nHorzSize * 0.4m);
            m_nLowerLeftVolt = objEyeData.MinVolt + (nVertSize * 0.3m);
            m_nLowerRightTime = objEyeData.MaxTime - (nHorzSize * 0.4m);
            m_nLowerRightVolt = objEyeData.MinVolt + (nVertSize * 0.3m);
        }

		/// <summary>
		/// Copies color, all coordinates and visibility from another mask and marks this one
		/// initialized. A following InitializeValues therefore keeps the copied points if they pass
		/// IsValid6PointMask. The hit arrays and the Dup snapshot are not copied, and a null
		/// argument throws NullReferenceException.
		/// </summary>
		public void CopyFrom(Bs6Point p_objBs6Point)
		{
			m_objColor = p_objBs6Point.m_objColor;
			m_nUpperLeftTime = p_objBs6Point.UpperLeftTime;
			m_nUpperLeftVolt = p_objBs6Point.UpperLeftVolt;
			m_nUpperRightTime = p_objBs6Point.UpperRightTime;
			m_nUpperRightVolt = p_objBs6Point.UpperRightVolt;
			m_nMiddleLeftTime = p_objBs6Point.MiddleLeftTime;
			m_nMiddleLeftVolt = p_objBs6Point.MiddleLeftVolt;
			m_nMiddleRightTime = p_objBs6Point.MiddleRightTime;
			m_nMiddleRightVolt = p_objBs6Point.MiddleRightVolt;
			m_nLowerLeftTime = p_objBs6Point.LowerLeftTime;
			m_nLowerLeftVolt = p_objBs6Point.LowerLeftVolt;
			m_nLowerRightTime = p_objBs6Point.LowerRightTime;
			m_nLowerRightVolt = p_objBs6Point.LowerRightVolt;
			m_bVisible = p_objBs6Point.Visible;
			m_bInitialized = true;
		}

        /// <summary>
        /// Returns true only when the eye data exists, the coordinates are not all zero, and every
        /// ordering and bound check below passes. At the first failing check it moves just that one
        /// coordinate back to its InitializeValues default and returns false, so it changes state
        /// as well as testing it.
        /// </summary>
        private bool IsValid6PointMask()
        {
            BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;
            if (objEyeData == null)
                return false;

            // This logic handles the cycle change or Unit change or Range Selection change on which the 6 Point also
            // needs reset.
            bool bReturn = true;
            // All twelve values zero means the mask was never placed or was reset by Initialize;
            // nothing is changed before returning false.
            if (m_nUpperLeftTime == 0.0m && m_nUpperLeftVolt == 0.0m
                && m_nUpperRightTime == 0.0m && m_nUpperRightVolt == 0.0m
                && m_nLowerLeftTime == 0.0m && m_nLowerLeftVolt == 0.0m
                && m_nLowerRightTime == 0.0m && m_nLowerRightVolt == 0.0m
                && m_nMiddleLeftTime == 0.0m && m_nMiddleLeftVolt == 0.0m
                && m_nMiddleRightTime == 0.0m && m_nMiddleRightVolt == 0.0m)
                return false;

            decimal nHorzSize = objEyeData.MaxTime - objEyeData.MinTime;
            decimal nVertSize = objEyeData.MaxVolt - objEyeData.MinVolt;
            // Time checks, row by row: the left point must not be later than the right one, the
            // left point must not be before MinTime, and the right point must not be after
            // MaxTime. Equal values pass because the comparisons are strict. For example, with
            // time 0 to 100, an upper-left time of 70 against an upper-right time of 60 is reset
            // to 40.
            if (m_nUpperLeftTime > m_nUpperRightTime)
            {
                m_nUpperLeftTime = objEyeData.MinTime + nHorzSize * 0.4m;
                return false;
            }

            if (m_nUpperLeftTime < objEyeData.MinTime)
            {
                m_nUpperLeftTime = objEyeData.MinTime + nHorzSize * 0.4m;
                return false;
            }

            if (m_nUpperRightTime > objEyeData.MaxTime)
            {
                m_nUpperRightTime = objEyeData.MaxTime - nHorzSize * 0.4m;
                return false;
            }

            if (m_nMiddleLeftTime > m_nMiddleRightTime)
            {
                m_nMiddleLeftTime = objEyeData.MinTime + nHorzSize * 0.3m;
                return false;
            }

            if (m_nMiddleLeftTime < objEyeData.MinTime)
            {
                m_nMiddleLeftTime = objEyeData.MinTime + nHorzSize * 0.3m;
                return false;
            }

            if (m_nMiddleRightTime > objEyeData.MaxTime)
            {
                m_nMiddleRightTime = objEyeData.MaxTime - nHorzSize * 0.3m;
                return false;
            }

            if (m_nLowerLeftTime > m_nLowerRightTime)
            {
                m_nLowerLeftTime = objEyeData.MinTime + nHorzSize * 0.4m;
                return false;
            }

            if (m_nLowerLeftTime < objEyeData.MinTime)
            {
                m_nLowerLeftTime = objEyeData.MinTime + nHorzSize * 0.4m;
                return false;
            }

            if (m_nLowerRightTime > objEyeData.MaxTime)
            {
                m_nLowerRightTime = objEyeData.MaxTime - nHorzSize * 0.4m;
                return false;
            }

            // Volt checks: each upper point must be at least its middle point and at most MaxVolt,
            // each middle point at least its lower point, and each lower point at least MinVolt.
            if (m_nUpperLeftVolt < m_nMiddleLeftVolt)
            {
                m_nUpperLeftVolt = objEyeData.MaxVolt - (nVertSize * 0.3m);
                return false;
            }

            if (m_nUpperLeftVolt > objEyeData.MaxVolt)
            {
                m_nUpperLeftVolt = objEyeData.MaxVolt - (nVertSize * 0.3m);
                return false;
            }

            if (m_nUpperRightVolt < m_nMiddleRightVolt)
            {
                m_nUpperRightVolt = objEyeData.MaxVolt - (nVertSize * 0.3m);
                return false;
            }

            if (m_nUpperRightVolt > objEyeData.MaxVolt)
            {
                m_nUpperRightVolt = objEyeData.MaxVolt - (nVertSize * 0.3m);
                return false;
            }

            if (m_nMiddleLeftVolt < m_nLowerLeftVolt)
            {
                m_nMiddleLeftVolt = objEyeData.MinVolt + (nVertSize * 0.5m);
                return false;
            }

            if (m_nMiddleRightVolt < m_nLowerRightVolt)
            {
                m_nMiddleRightVolt = objEyeData.MinVolt + (nVertSize * 0.5m);
                return false;
            }

            if (m_nLowerLeftVolt < objEyeData.MinVolt)
            {
                m_nLowerLeftVolt = objEyeData.MinVolt + (nVertSize * 0.3m);
                return false;
            }

            if (m_nLowerRightVolt < objEyeData.MinVolt)
            {
                m_nLowerRightVolt = objEyeData.MinVolt + (nVertSize * 0.3m);
                return false;
            }

            // Reaching here means no check failed and no coordinate was changed.
            return bReturn;
        }
    }
}
