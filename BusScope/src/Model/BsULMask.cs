/*
 * Holds an upper and a lower voltage mask position over the eye data, plus hit and violation
 * arrays, on top of the shared BsMeasurement color, visibility and initialized flag.
 * InitializeValues places default positions from the current eye data's voltage span and uses
 * IsValidULMask to keep positions that still fit. ClearData drops the arrays and reruns that
 * check. SaveULMask and LoadULMask use the same keys, each suffixed with an "instrument-setup"
 * index, and move the hit arrays only while the mask is visible.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;

namespace BusScope.Model
{
	/// <summary>
	/// Upper/lower voltage mask measurement; hit arrays are persisted only when the mask is
	/// visible.
	/// </summary>
	public class BsULMask : BsMeasurement
	{
		/// <summary>
		/// Both positions at zero is read by IsValidULMask as "not placed yet".
		/// </summary>
		private decimal m_nUpperMaskPos = 0;
		private decimal m_nLowerMaskPos = 0;

		/// <summary>
		/// Snapshot of the positions, taken by Duplicate.
		/// </summary>
		private decimal m_nDupUpperMaskPos;
		private decimal m_nDupLowerMaskPos;
		/// <summary>
		/// Hit data stays null until assigned; Dispose and ClearData set it back to null.
		/// </summary>
		private uint[] m_aUpperViolation;
		private uint[] m_aMaskRegionHits;
		private uint[] m_aLowerViolation;

		private decimal[] m_aMinHit, m_aMaxHit;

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

		public decimal UpperMaskPos
		{
			get { return m_nUpperMaskPos; }
			set { m_nUpperMaskPos = value; }
		}

		public decimal LowerMaskPos
		{
			get { return m_nLowerMaskPos; }
			set { m_nLowerMaskPos = value; }
		}

		public uint[] UpperViolation
		{
			get { return m_aUpperViolation; }
			set { m_aUpperViolation = value; }
		}

		public uint[] MaskRegionHits
		{
			get { return m_aMaskRegionHits; }
			set { m_aMaskRegionHits = value; }
		}

		public uint[] LowerViolation
		{
			get { return m_aLowerViolation; }
			set { m_aLowerViolation = value; }
		}

		#region Constructor

		public BsULMask()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Resets color and positions but leaves the initialized flag as it was.
		/// </summary>
		public void Initialize()
		{
			m_objColor = Color.LightGreen;
			m_nUpperMaskPos = 0;
			m_nLowerMaskPos = 0;
		}

		public void Dispose()
		{
			m_aUpperViolation = null;
			m_aMaskRegionHits = null;
			m_aLowerViolation = null;
			m_aMinHit = null;
			m_aMaxHit = null;
		}

		/// <summary>
		/// Shifts both positions by the same amount, so the gap between them is kept.
		/// </summary>
		public void VoltOffsetChange(decimal p_nOffsetChange)
		{
			m_nUpperMaskPos += p_nOffsetChange;
			m_nLowerMaskPos += p_nOffsetChange;
		}

		/// <summary>
		/// The suffix must have the "inst-setup" form SaveULMask builds, such as "2-0", or no key
		/// matches.
		/// </summary>
		public void LoadULMask(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
		{
			// Keys are read in order; if one is missing the catch logs a trace, fields read before
			// the failure keep their new values, and later ones keep their old values.
			try
			{
				m_nUpperMaskPos = p_objLoadInfo.GetDecimal("BsULMaskUpperPos" +
															p_sInstrumentSetupIndex);
				m_nLowerMaskPos = p_objLoadInfo.GetDecimal("BsULMaskLowerPos" +
															p_sInstrumentSetupIndex);
				this.Visible = p_objLoadInfo.GetBoolean("BsULMaskVisible" +
														p_sInstrumentSetupIndex);
				base.IsInitialized = p_objLoadInfo.GetBoolean("BsULMaskIsInitialized" +
																p_sInstrumentSetupIndex);

				// Color is stored as a packed ARGB integer, the inverse of ToArgb in SaveULMask.
				m_objColor = Color.FromArgb(p_objLoadInfo.GetInt32("BsULMaskColor" +
													p_sInstrumentSetupIndex));

				// Uses the visibility just loaded, matching SaveULMask, which writes the arrays
				// only when visible.
				if (this.Visible == true)
				{
					m_aUpperViolation = (uint[])p_objLoadInfo.GetValue("BsULMaskUpperVio" +
														p_sInstrumentSetupIndex, typeof(uint[]));
					m_aMaskRegionHits = (uint[])p_objLoadInfo.GetValue("BsULMaskRegionHits" +
														p_sInstrumentSetupIndex, typeof(uint[]));
					m_aLowerViolation = (uint[])p_objLoadInfo.GetValue("BsULMaskLowerVio" +
														p_sInstrumentSetupIndex, typeof(uint[]));
					m_aMinHit = (decimal[])p_objLoadInfo.GetValue("BsULMaskMinHit" +
														p_sInstrumentSetupIndex, typeof(decimal[]));
					m_aMaxHit = (decimal[])p_objLoadInfo.GetValue("BsULMaskMaxHit" +
														p_sInstrumentSetupIndex, typeof(decimal[]));
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception in LoadULMask() BsULMask.cs");
			}
		}

		public void SaveULMask(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
		{
			// For instrument 2, setup 0, the suffix is "2-0".
			String sIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();

			if (this.Visible == true)
			{
				p_objSaveInfo.AddValue("BsULMaskUpperVio" + sIndex, m_aUpperViolation);
				p_objSaveInfo.AddValue("BsULMaskRegionHits" + sIndex, m_aMaskRegionHits);
				p_objSaveInfo.AddValue("BsULMaskLowerVio" + sIndex, m_aLowerViolation);
				p_objSaveInfo.AddValue("BsULMaskMinHit" + sIndex, m_aMinHit);
				p_objSaveInfo.AddValue("BsULMaskMaxHit" + sIndex, m_aMaxHit);
			}

			p_objSaveInfo.AddValue("BsULMaskUpperPos" + sIndex, m_nUpperMaskPos);
			p_objSaveInfo.AddValue("BsULMaskLowerPos" + sIndex, m_nLowerMaskPos);
			p_objSaveInfo.AddValue("BsULMaskColor" + sIndex, m_objColor.ToArgb());
			p_objSaveInfo.AddValue("BsULMaskVisible" + sIndex, this.Visible);
			p_objSaveInfo.AddValue("BsULMaskIsInitialized" + sIndex, this.IsInitialized);
		}

		/// <summary>
		/// Places default mask positions unless already initialized positions are still valid.
		/// </summary>
		public void InitializeValues()
		{
			// IsValidULMask runs only when already initialized; it may repair one position and
			// return false, after which both positions are recomputed below.
			if (m_bInitialized == true && this.IsValidULMask())
				return;
			else
				m_bInitialized = true;

			// The flag is already set here, so with no eye data the positions stay as they were
			// and the next call goes to the validity check.
			BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;

			if (objEyeData == null)
				return; // No data loaded just exit.

			// With MaxVolt 5 and MinVolt 0 the span is 5, so the upper mask is 5 - 1 = 4 and the
			// lower mask is 0 + 0.5 = 0.5.
			decimal nData = objEyeData.MaxVolt - objEyeData.MinVolt;

			m_nUpperMaskPos = objEyeData.MaxVolt - (nData * (decimal)0.20);

			m_nLowerMaskPos = objEyeData.MinVolt + (nData * (decimal)0.10);
		}

		/// <summary>
		/// Drops all hit data; positions are kept if they are still valid for the current eye data.
		/// </summary>
		public void ClearData()
		{
			this.UpperViolation = null;
			this.MaskRegionHits = null;
			this.LowerViolation = null;
			this.MaxHit = null;
			this.MinHit = null;

			this.InitializeValues();
		}

		public void Duplicate()
		{
			this.m_nDupUpperMaskPos = this.m_nUpperMaskPos;
			this.m_nDupLowerMaskPos = this.m_nLowerMaskPos;
		}

		/// <summary>
		/// Copies placement and visibility but not hit data; marking it initialized lets a later
		/// InitializeValues keep these positions if they are valid.
		/// </summary>
		public void CopyFrom(BsULMask p_objBsULMask)
		{
			m_objColor = p_objBsULMask.m_objColor;
			m_nUpperMaskPos = p_objBsULMask.UpperMaskPos;
			m_nLowerMaskPos = p_objBsULMask.LowerMaskPos;
			m_bVisible = p_objBsULMask.Visible;
			m_bInitialized = true;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Returns true only when eye data exists, the positions are not both zero, upper is at
		/// least lower, upper is at most MaxVolt and lower is at least MinVolt.
		/// </summary>
		private bool IsValidULMask()
		{
			BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;

			if (objEyeData == null)
				return false;	// No data loaded just exit.

			// Both positions at zero means the mask has not been set yet.
			if ((m_nUpperMaskPos == 0) && (m_nLowerMaskPos == 0))
				return false;

			decimal nData = objEyeData.MaxVolt - objEyeData.MinVolt;

			// Only the first failing check repairs its position before returning false. For
			// example, an upper of 6 with MaxVolt 5 and a span of 5 is reset to 4.
			if (m_nUpperMaskPos < m_nLowerMaskPos)
			{
				m_nUpperMaskPos = objEyeData.MaxVolt - (nData * (decimal)0.20);
				return false;
			}

			if (m_nUpperMaskPos > objEyeData.MaxVolt)
			{
				m_nUpperMaskPos = objEyeData.MaxVolt - (nData * (decimal)0.20);
				return false;
			}

			if (m_nLowerMaskPos < objEyeData.MinVolt)
			{
				m_nLowerMaskPos = objEyeData.MinVolt + (nData * (decimal)0.10);
				return false;
			}

			return true;
		}

		#endregion
	}
}
