using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;

namespace BusScope.Model
{
	/// <summary>
	/// A line through two time/voltage points on the eye diagram, with an undo copy of those
	/// points.
	/// </summary>
	public class BsSlope : BusScope.Model.BsMeasurement
	{
		#region Properties

		/// <summary>
		/// Flag to indicate the slope is infinite or not.
		/// </summary>
		public bool Infinite
		{
			get {return m_bInfinite;}
			set {m_bInfinite = value;}
		}

		/// <summary>
		/// Value of the slope property.
		/// </summary>
		public decimal Slope
		{
			get {return(m_nSlope);}
			set {m_nSlope = value;}
		}

		/// <summary>
		/// Value of the InterceptTime property.
		/// </summary>
		public decimal InterceptTime
		{
			get {return(m_nInterceptTime);}
			set {m_nInterceptTime = value;}
		}

		/// <summary>
		/// Value of the InterceptVolt property.
		/// </summary>
		public decimal InterceptVolt
		{
			get {return(m_nInterceptVolt);}
			set {m_nInterceptVolt = value;}
		}

		/// <summary>
		/// Value of the Point1Time property.
		/// </summary>
		public decimal Point1Time
		{
			get {return(m_nPoint1Time);}
			set {m_nPoint1Time = value;}
		}

		/// <summary>
		/// Value of the Point1Volt property.
		/// </summary>
		public decimal Point1Volt
		{
			get {return(m_nPoint1Volt);}
			set {m_nPoint1Volt = value;}
		}

		/// <summary>
		/// Value of the Point2Time property.
		/// </summary>
		public decimal Point2Time
		{
			get {return(m_nPoint2Time);}
			set {m_nPoint2Time = value;}
		}

		/// <summary>
		/// Value of the Point2Volt property.
		/// </summary>
		public decimal Point2Volt
		{
			get {return(m_nPoint2Volt);}
			set {m_nPoint2Volt = value;}
		}


		#endregion
		#region Data Members

		// Data derived from the points below.
		private decimal m_nSlope;							// Slope
		/// <summary>
		/// The slope value and infinite flag are only saved and loaded while the slope is visible.
		/// </summary>
		private bool m_bInfinite;							// Slope goes to infinty

		private decimal m_nInterceptTime;           // X intercept
		private decimal m_nInterceptVolt;

		private decimal m_nPoint1Time;					// point 1
		private decimal m_nPoint1Volt;

		private decimal m_nPoint2Time;					// point 2
		private decimal m_nPoint2Volt;

		// Duplicate data
		private decimal m_nDupPoint1Time;
		private decimal m_nDupPoint1Volt;
		private decimal m_nDupPoint2Time;
		private decimal m_nDupPoint2Volt;

		#endregion

		#region Constructors
		public BsSlope()
		{
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Initialize the slope properties.
		/// </summary>
		public void Initialize()
		{
			// The color of the slope is defaulted to Turquoise
			m_objColor = Color.Turquoise;
			// Four zero coordinates mark an unplaced slope, which IsValidSlope treats as invalid.
			m_nPoint1Time = 0;
			m_nPoint1Volt = 0;
			m_nPoint2Time = 0;
			m_nPoint2Volt = 0;
		}

		/// <summary>
		/// Call the default Dispose functionality.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Change the offsets.
		/// </summary>
		/// <param name="p_nOffsetChange"></param>
		public void TimeOffsetChange(decimal p_nOffsetChange)
		{
			// Both points move by the same amount, so the slope value is unchanged.
			m_nPoint1Time += p_nOffsetChange;
			m_nPoint2Time += p_nOffsetChange;

		}
		/// <summary>
		/// Change the offsets.
		/// </summary>
		/// <param name="p_nOffsetChange"></param>
		public void VoltOffsetChange(decimal p_nOffsetChange)
		{
			m_nPoint1Volt += p_nOffsetChange;
			m_nPoint2Volt += p_nOffsetChange;
		}

		public void LoadSlope(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
		{
			try
			{
				m_nPoint1Time = p_objLoadInfo.GetDecimal("BsSlopePt1Time" + p_sInstrumentSetupIndex);
				m_nPoint1Volt = p_objLoadInfo.GetDecimal("BsSlopePt1Volt" + p_sInstrumentSetupIndex);
				// This key name must stay the same in SaveSlope or saved point 2 times will not
				// load.
				m_nPoint2Time = p_objLoadInfo.GetDecimal("BsSlopePt21Time" + p_sInstrumentSetupIndex);
				m_nPoint2Volt = p_objLoadInfo.GetDecimal("BsSlopePt2Volt" + p_sInstrumentSetupIndex);
				Visible = p_objLoadInfo.GetBoolean("BsSlopeVisible" + p_sInstrumentSetupIndex);
				IsInitialized = p_objLoadInfo.GetBoolean("BsSlopeIsInitialized" + p_sInstrumentSetupIndex);
				m_objColor = Color.FromArgb(p_objLoadInfo.GetInt32("BsSlopeColor" + p_sInstrumentSetupIndex));

				if (Visible)
				{
					m_nSlope = p_objLoadInfo.GetDecimal("BsSlopeSlopeVal" + p_sInstrumentSetupIndex);
					m_bInfinite = p_objLoadInfo.GetBoolean("BsSlopeInfinite" + p_sInstrumentSetupIndex);
				}
			}
			catch
			{
				Trace.WriteLine("Exception in LoadSlope() BsSlope.cs");
			}	
		}

		public void SaveSlope(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
		{
			string sIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();

			if (Visible)
			{
				p_objSaveInfo.AddValue("BsSlopeSlopeVal" + sIndex, m_nSlope);
				p_objSaveInfo.AddValue("BsSlopeInfinite" + sIndex, m_bInfinite);
			}
			
			p_objSaveInfo.AddValue("BsSlopePt1Time" + sIndex, m_nPoint1Time);
			p_objSaveInfo.AddValue("BsSlopePt1Volt" + sIndex, m_nPoint1Volt);
			p_objSaveInfo.AddValue("BsSlopePt21Time" + sIndex, m_nPoint2Time);
			p_objSaveInfo.AddValue("BsSlopePt2Volt" + sIndex, m_nPoint2Volt);
			p_objSaveInfo.AddValue("BsSlopeColor" + sIndex, m_objColor.ToArgb());
			p_objSaveInfo.AddValue("BsSlopeVisible" + sIndex, Visible);
			p_objSaveInfo.AddValue("BsSlopeIsInitialized" + sIndex, IsInitialized);
		}

		public void ClearData()
		{			
			// Keeps a valid existing slope; otherwise it places default points.
			InitializeValues();
		}

		////////////////////////////////
		public void Duplicate()
		////////////////////////////////
		{
			// Only the points are copied; nothing shown restores from these fields.
			m_nDupPoint1Time = m_nPoint1Time;
			m_nDupPoint1Volt = m_nPoint1Volt;
			m_nDupPoint2Time = m_nPoint2Time;
			m_nDupPoint2Volt = m_nPoint2Volt;
		}

		/// <summary>
		/// Just zero the values.
		/// </summary>
		public void InitializeValues()
		{
			if (m_bInitialized)
			{
				if (IsValidSlope())
				{
					// Don't throw the slope back to zero if it is legit.
					return;
				}
			}
			// Set before the eye data check, so with no eye data the points stay as they were.
			m_bInitialized = true;

			BsEyeData eObjBsEyeData = BsComponentManager.CurrentData.EyeData;
			if (eObjBsEyeData == null)
			{
				return;
			}


			// Points sit 40% in from opposite corners; for a range of 0 to 10 ns and 0 to 1 V,
			// point 1 is (4 ns, 0.6 V) and point 2 is (6 ns, 0.4 V).
			decimal nHorzRange = eObjBsEyeData.MaxTime - eObjBsEyeData.MinTime;
			decimal nVertRange = eObjBsEyeData.MaxVolt - eObjBsEyeData.MinVolt;
			m_nPoint1Time = eObjBsEyeData.MinTime + (nHorzRange * .4M);
			m_nPoint1Volt = eObjBsEyeData.MaxVolt - (nVertRange * .4M);
			m_nPoint2Time = eObjBsEyeData.MaxTime - (nHorzRange * .4M);
			m_nPoint2Volt = eObjBsEyeData.MinVolt + (nVertRange * .4M);
		}

		/// <summary>
		/// Copy the settings of another slope.
		/// </summary>
		/// <param name="p_objBsSlope"></param>
		public void CopyFrom(BsSlope p_objBsSlope)
		{
			// The points are not copied, so this slope keeps its own positions.
			m_objColor = p_objBsSlope.m_objColor;
			m_nSlope = p_objBsSlope.Slope;
			m_nInterceptTime = p_objBsSlope.InterceptTime;
			m_nInterceptVolt = p_objBsSlope.InterceptVolt;
			m_bVisible = p_objBsSlope.Visible;

			m_bInitialized = true;
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Make sure that the slope points are set up within the current eye diagram
		/// graph.
		/// </summary>
		/// <returns></returns>
		private bool IsValidSlope()
		{
			// Also moves an out-of-range point back to its default spot before returning false, so
			// a call can change the points.
			BsEyeData eObjBsEyeData = BsComponentManager.CurrentData.EyeData;
			if (eObjBsEyeData == null)
			{
				return false;
			}


			// Do test for validity here.  Return true if valid and false if not.
			if ((m_nPoint1Time == 0) && (m_nPoint1Volt == 0) && (m_nPoint2Time == 0) && (m_nPoint2Volt == 0))
			{
				return false;
			}

			decimal nHorzRange = eObjBsEyeData.MaxTime - eObjBsEyeData.MinTime;
			decimal nVertRange = eObjBsEyeData.MaxVolt - eObjBsEyeData.MinVolt;
			
			// Points with equal time or equal voltage skip the range checks and are treated as
			// valid unless they coincide at non-zero values.
			if(m_nPoint1Time == m_nPoint2Time)
			{
				if((m_nPoint1Volt == m_nPoint2Volt) && (m_nPoint2Volt != 0 ) && (m_nPoint1Volt != 0))
				{
					return false;
				}
			}
			
			else if(m_nPoint1Volt == m_nPoint2Volt)
			{
				if((m_nPoint1Time == m_nPoint2Time) && (m_nPoint1Time != 0 ) && (m_nPoint2Time != 0))
				{
					return false;
				}
			}
			
			else
			{
				// Make sure the points are on the screen.
				if (m_nPoint1Time < eObjBsEyeData.MinTime)
				{
					m_nPoint1Time = eObjBsEyeData.MinTime + (nHorzRange * .4M);
					return false;
				}
				if (m_nPoint1Time > eObjBsEyeData.MaxTime)
				{
					m_nPoint1Time = eObjBsEyeData.MinTime + (nHorzRange * .4M);
					return false;
				}
				if (m_nPoint2Time < eObjBsEyeData.MinTime)
				{
					m_nPoint2Time = eObjBsEyeData.MaxTime - (nHorzRange * .4M);
					return false;
				}
				if (m_nPoint2Time > eObjBsEyeData.MaxTime)
				{
					m_nPoint2Time = eObjBsEyeData.MaxTime - (nHorzRange * .4M);
					return false;
				}

				if (m_nPoint1Volt < eObjBsEyeData.MinVolt)
				{
					m_nPoint1Volt = eObjBsEyeData.MaxVolt - (nVertRange * .4M);
					return false;
				}
				if (m_nPoint1Volt > eObjBsEyeData.MaxVolt)
				{
					m_nPoint1Volt = eObjBsEyeData.MaxVolt - (nVertRange * .4M);
					return false;
				}
				if (m_nPoint2Volt < eObjBsEyeData.MinVolt)
				{
					m_nPoint2Volt = eObjBsEyeData.MinVolt + (nVertRange * .4M);
					return false;
				}
				if (m_nPoint2Volt > eObjBsEyeData.MaxVolt)
				{
					m_nPoint2Volt = eObjBsEyeData.MinVolt + (nVertRange * .4M);
					return false;
				}

				// Slope is valid.
				return true;
			}
			return true;
		}
		#endregion
	} // End of bsslope
}
