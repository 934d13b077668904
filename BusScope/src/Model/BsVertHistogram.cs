/*
 * Holds a vertical histogram's time level, its hit counts and its linear or log scale, on top of
 * the shared BsMeasurement color, visibility and initialized flag. InitializeValues centers the
 * time level in the current eye data's time range unless an already initialized level still lies
 * inside it. SaveVertHistogram and LoadVertHistogram use matching keys suffixed with an
 * "instrument-setup" index. The hit array is written and read only while the histogram is visible.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace BusScope.Model
{
	/// <summary>
	/// Class to keep track of all the vertical histogram parameters
	/// like the level where the histogram should be taken.
	/// </summary>
	public class BsVertHistogram : BsMeasurement
	{
		// Level where histogram has to be calculated.
		private decimal m_nTimeLevel = 0;

		// This particular histogram data.
		// Holds the number of hits of all the data points on 
		// particular time slice.
		private uint[] m_aVertHits;

		// To keep track of Scale type
		private Enums.ScaleType m_eScale = Enums.ScaleType.LINEAR; 

		// Temporary memebers to store the points if the points are changed from the section.
		private decimal m_nDupTimeLevel;

		public uint[] VerticalHits
		{
			get { return m_aVertHits;}
			set { m_aVertHits = value;}
		}

		public decimal TimeLevel
		{
			get { return m_nTimeLevel;}
			set { m_nTimeLevel = value;}
		}

		public Enums.ScaleType Scale 
		{
			get { return m_eScale;}
			set { m_eScale = value;}
		}

		#region Constructor

		public BsVertHistogram()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Resets color, level and scale but leaves the initialized flag as it was.
		/// </summary>
		public void Initialize()
		{
			m_objColor = Color.Red;
			m_nTimeLevel = 0;

			// Default scale is set to Linear.
			m_eScale = Enums.ScaleType.LINEAR;
		}

		public void Dispose()
		{
			m_aVertHits = null;
		}

		/// <summary>
		/// Moves the time level by a signed amount with no range check; InitializeValues pulls it
		/// back if it leaves the eye data's time range.
		/// </summary>
		public void TimeOffsetChange(decimal p_nOffsetChange)
		{
			m_nTimeLevel += p_nOffsetChange;
		}

		/// <summary>
		/// The suffix must match the "inst-setup" form SaveVertHistogram builds; a missing key
		/// stops loading at that point and leaves later fields unchanged.
		/// </summary>
		public void LoadVertHistogram(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
		{
			try
			{
				m_nTimeLevel = 
					p_objLoadInfo.GetDecimal("BsVertHistoTimeLevel" +
											p_sInstrumentSetupIndex);

				uint nScale = p_objLoadInfo.GetUInt32("BsVertHistoScale" +
													p_sInstrumentSetupIndex);

				// Scale is saved as its enum ordinal; a value other than 0 or 1 leaves the current
				// scale unchanged.
				if(nScale == 0)
					m_eScale = Enums.ScaleType.LINEAR;
				if(nScale == 1)
					m_eScale = Enums.ScaleType.LOG;

				Visible = 
					p_objLoadInfo.GetBoolean("BsVertHistoVisible" +
											p_sInstrumentSetupIndex);

				base.IsInitialized = 
					p_objLoadInfo.GetBoolean("BsVertHistoIsInitialized" +
											p_sInstrumentSetupIndex);

				m_objColor = 
					Color.FromArgb(p_objLoadInfo.GetInt32("BsVertHistoColor" +
														p_sInstrumentSetupIndex));

				if (this.Visible == true)
				{
					// Key names are case-sensitive; this key and the one in SaveVertHistogram must
					// stay spelled identically.
					m_aVertHits = (uint[])p_objLoadInfo.GetValue("BsvertHistoHits" +
														p_sInstrumentSetupIndex, typeof(uint[]));
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception in LoadVertHistogram() BsVertHistogram.cs");
			}
		}

		public void SaveVertHistogram(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
		{
			String sIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();

			if (this.Visible == true)
			{
				p_objSaveInfo.AddValue("BsvertHistoHits" + sIndex, m_aVertHits);
			}

			p_objSaveInfo.AddValue("BsVertHistoTimeLevel" + sIndex, m_nTimeLevel);
			p_objSaveInfo.AddValue("BsVertHistoScale" + sIndex, (int)m_eScale);
			p_objSaveInfo.AddValue("BsVertHistoColor" + sIndex, m_objColor.ToArgb());
			p_objSaveInfo.AddValue("BsVertHistoVisible" + sIndex, this.Visible);
			p_objSaveInfo.AddValue("BsVertHistoIsInitialized" + sIndex, this.IsInitialized);
		}

		/// <summary>
		/// Drops the hit counts; the time level is kept if it still lies within the eye data's time
		/// range.
		/// </summary>
		public void ClearData()
		{
			this.VerticalHits = null;

			InitializeValues();
		}

		public void Duplicate()
		{
			m_nDupTimeLevel = m_nTimeLevel;
		}

		public void InitializeValues()
		{
			// The validity check runs only once initialized; if it fails, it has already reset the
			// level, and the line below sets the same midpoint again.
			if (m_bInitialized == true && this.IsValidVertHisto())
				return;
			else
				m_bInitialized = true;

			BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;

			if (objEyeData == null)
				return; // No data loaded just exit.

			// With MinTime -2 and MaxTime 6 the level becomes (6 + -2) / 2 = 2.
			m_nTimeLevel  = (objEyeData.MaxTime + objEyeData.MinTime) / 2;
		}

		/// <summary>
		/// Copies level, scale, color and visibility but not hit counts, and marks the histogram
		/// initialized.
		/// </summary>
		public void CopyFrom(BsVertHistogram p_objBsVertHistogram)
		{
			m_objColor = p_objBsVertHistogram.m_objColor;
			m_nTimeLevel = p_objBsVertHistogram.TimeLevel;
			m_eScale = p_objBsVertHistogram.Scale;
			m_bVisible = p_objBsVertHistogram.Visible;
			m_bInitialized = true;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns true when the level lies in [MinTime, MaxTime], with both ends allowed;
		/// otherwise it recenters the level and returns false. Without eye data it returns false
		/// and changes nothing.
		/// </summary>
		private bool IsValidVertHisto()
		{
			BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;

			if (objEyeData == null)
				return false;	// No data loaded just exit.

			if (m_nTimeLevel < objEyeData.MinTime)
			{
				m_nTimeLevel  = (objEyeData.MaxTime + objEyeData.MinTime) / 2;
				return false;
			}
			if (m_nTimeLevel > objEyeData.MaxTime)
			{
				m_nTimeLevel  = (objEyeData.MaxTime + objEyeData.MinTime) / 2;
				return false;
			}

			return true;
		}

		#endregion
	}

}
