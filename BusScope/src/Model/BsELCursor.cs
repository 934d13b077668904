using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace BusScope.Model
{
	/// <summary>
	/// On-screen cursor over the eye diagram, holding a time and volt position plus the window
	/// edges it is drawn against; window edges are saved and loaded only while the cursor is
	/// visible.
	/// </summary>
	public class BsELCursor : BsMeasurement
	{
		private decimal m_nTime;
		public decimal Time
		{
			get { return m_nTime; }
			set { m_nTime = value; }
		}
		private decimal m_nVolt;
		public decimal Volt
		{
			get { return m_nVolt; }
			set { m_nVolt = value; }
		}
		private decimal m_nDupTime;
		private decimal m_nDupVolt;
		private decimal m_nTopVolt;	// to display our cursor relative to the scaling on side of the screen
		public decimal TopVolt
		{
			get { return m_nTopVolt; }
			set { m_nTopVolt = value; }
		}
		private decimal m_nBottomVolt;
		public decimal BottomVolt
		{
			get { return m_nBottomVolt; }
			set { m_nBottomVolt = value; }
		}
		private decimal m_nLeftTime;
		public decimal LeftTime
		{
			get { return m_nLeftTime; }
			set { m_nLeftTime = value; }
		}
		private decimal m_nRightTime;
		public decimal RightTime
		{
			get { return m_nRightTime; }
			set { m_nRightTime = value; }
		}

		public BsELCursor()
		{
		}

		public void Initialize()
		{
			this.m_objColor = System.Drawing.Color.Blue;
			m_nTime = 0;
			m_nVolt = 0;
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Shifts the cursor and its left and right window edges by the same amount, so the cursor
		/// keeps its place inside that window.
		/// </summary>
		public void TimeOffsetChange(decimal p_nOffsetChange)
		{
			// change the x (time) value of our cursor
			m_nTime += p_nOffsetChange;

			// also change our left and right time
			m_nLeftTime += p_nOffsetChange;
			m_nRightTime += p_nOffsetChange;
		}

		/// <summary>
		/// Same as the time shift but on the volt axis: cursor, top and bottom all move together.
		/// </summary>
		public void VoltOffsetChange(decimal p_nOffsetChange)
		{
			// change the y (volt) value of our cursor
			m_nVolt += p_nOffsetChange;

			// also change our top and bottom volt
			m_nTopVolt += p_nOffsetChange;
			m_nBottomVolt += p_nOffsetChange;
		}

		/// <summary>
		/// Keys are the prefix plus the setup index string, which must match the "inst-setup"
		/// string built in SaveELCursor, e.g. "BsELCurTime2-0". Any missing key throws into the
		/// catch, leaving fields read before it already changed.
		/// </summary>
		public void LoadELCursor(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
		{
			try
			{
				this.m_nTime = p_objLoadInfo.GetDecimal("BsELCurTime" + p_sInstrumentSetupIndex);
				this.m_nVolt = p_objLoadInfo.GetDecimal("BsELCurVolt" + p_sInstrumentSetupIndex);
				this.Visible = p_objLoadInfo.GetBoolean("BsELCurVisible" + p_sInstrumentSetupIndex);
				this.IsInitialized = p_objLoadInfo.GetBoolean("BsELCurIsInitialized" + p_sInstrumentSetupIndex);
				this.m_objColor = System.Drawing.Color.FromArgb(p_objLoadInfo.GetInt32("BsELCurColor" + p_sInstrumentSetupIndex));

				// Window edges were written only when the cursor was visible, so reading them under
				// other conditions would throw on the missing keys.
				if (this.Visible)
				{
					m_nTopVolt = p_objLoadInfo.GetDecimal("BsELCurTopVolt" + p_sInstrumentSetupIndex);
					m_nBottomVolt = p_objLoadInfo.GetDecimal("BsELCurBtmVolt" + p_sInstrumentSetupIndex);
					m_nLeftTime = p_objLoadInfo.GetDecimal("BsELCurLeftTime" + p_sInstrumentSetupIndex);
					m_nRightTime = p_objLoadInfo.GetDecimal("BsELCurRightTime" + p_sInstrumentSetupIndex);
				}

			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception in LoadELCursor() BsELCursor.cs");
			}
		}

		/// <summary>
		/// The key suffix is built as "inst-setup", e.g. instance 2 and setup 0 give "2-0".
		/// </summary>
		public void SaveELCursor(int p_nInstIndex,
									int p_nSetupIndex,
									SerializationInfo p_objSaveInfo)
		{
			string sSetupInstIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();
			if (this.Visible)
			{
				p_objSaveInfo.AddValue("BsELCurTopVolt" + sSetupInstIndex, m_nTopVolt);
				p_objSaveInfo.AddValue("BsELCurBtmVolt" + sSetupInstIndex, m_nBottomVolt);
				p_objSaveInfo.AddValue("BsELCurLeftTime" + sSetupInstIndex, m_nLeftTime);
				p_objSaveInfo.AddValue("BsELCurRightTime" + sSetupInstIndex, m_nRightTime);
			}
			// These keys are written whether or not the cursor is visible.
			p_objSaveInfo.AddValue("BsELCurTime" + sSetupInstIndex, m_nTime);
			p_objSaveInfo.AddValue("BsELCurVolt" + sSetupInstIndex, m_nVolt);
			p_objSaveInfo.AddValue("BsELCurColor" + sSetupInstIndex, this.m_objColor.ToArgb());
			p_objSaveInfo.AddValue("BsELCurVisible" + sSetupInstIndex, this.Visible);
			p_objSaveInfo.AddValue("BsELCurIsInitialized" + sSetupInstIndex, this.IsInitialized);
		}

		public void ClearData()
		{
			InitializeValues();
		}

		/// <summary>
		/// Snapshot of the current time and volt.
		/// </summary>
		public void Duplicate()
		{
			m_nDupTime = m_nTime;
			m_nDupVolt = m_nVolt;
		}

		/// <summary>
		/// A cursor already initialized and inside the eye window is kept; otherwise it is centered
		/// in the window, e.g. MinVolt -1 and MaxVolt 3 give 1.
		/// </summary>
		public void InitializeValues()
		{
			if (m_bInitialized && IsValidELCursor())
				return;

			// Set before the null check, so the next call keeps the cursor if it is valid even
			// when no eye data was present now.
			m_bInitialized = true;
            BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;
            if (null == objEyeData)
				return;

			m_nTime = (objEyeData.MaxTime + objEyeData.MinTime) / 2;
			m_nVolt = (objEyeData.MaxVolt + objEyeData.MinVolt) / 2;
		}

		/// <summary>
		/// Copies color, position and visibility only; the window edges are left as they are.
		/// </summary>
		public void CopyFrom(BsELCursor p_objBsELCursor)
		{
			this.m_objColor = p_objBsELCursor.m_objColor;
			m_nTime = p_objBsELCursor.Time;
			m_nVolt = p_objBsELCursor.Volt;
			this.m_bVisible = p_objBsELCursor.Visible;
			this.m_bInitialized = true;
		}

		/// <summary>
		/// A cursor at exactly (0, 0) counts as unset. Side effect: the first axis found out of
		/// range is recentered before returning false, and the other axis is left unchecked.
		/// </summary>
		private bool IsValidELCursor()
		{
            BsEyeData objEyeData = BsComponentManager.CurrentData.EyeData;
			if (null == objEyeData)
				return false;

			if (m_nTime == 0 && m_nVolt == 0)
				return false;

			if (m_nVolt < objEyeData.MinVolt)
			{
				// initialize the cursor
				m_nVolt = (objEyeData.MaxVolt + objEyeData.MinVolt) / 2;
				return false;
			}
			if (m_nVolt > objEyeData.MaxVolt)
			{
				// initialize the cursor
				m_nVolt = (objEyeData.MaxVolt + objEyeData.MinVolt) / 2;
				return false;
			}
			if (m_nTime < objEyeData.MinTime)
			{
				// initialize the cursor
				m_nTime = (objEyeData.MaxTime + objEyeData.MinTime) / 2;
				return false;
			}
			if (m_nTime > objEyeData.MaxTime)
			{
				// initialize the cursor
				m_nTime = (objEyeData.MaxTime + objEyeData.MinTime) / 2;
				return false;
			}
			return true;
		}
	}
}
