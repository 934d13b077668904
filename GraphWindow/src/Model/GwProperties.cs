/*
 * Holds the display settings of one graph window: colours, graticule look, raw axis limits,
 * per-division scales, readout radix and label names. It converts between raw ("original") axis
 * values and the logical values shown to the user, using the axis type, trigger sample and range.
 * Initialize must run first, because it creates the two per-division lists that
 * InitializeZoomRange fills and that the zoom helpers walk. Update reads axis types from the
 * shared series manager and stores rounded ranges; InitializeZoomRange uses those ranges to pick
 * its larger steps. SaveGraphWindowpage and LoadGraphWindowpage move a subset of the settings
 * through SerializationInfo by key, and ClearAll releases the manager and lists.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CommLib.Enums;

namespace GraphWindow.Model
{
	public class GwProperties
	{
		/// <summary>
		/// These exact strings are matched by == or ordinal comparison and are also written by
		/// SaveGraphWindowpage, so spelling and case decide which base and which offset rule apply.
		/// </summary>
		public const string STR_AXIS_READOUT_RADIX_DECIMAL = "Decimal";
		public const string STR_AXIS_READOUT_RADIX_HEX = "Hex";
		public const string STR_AXIS_READOUT_RADIX_OCTAL = "Octal";
		public const string STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL = "Signed Decimal";

		/// <summary>
		/// Bit-width limits (2^n - 1) that sort a range into tiers, always with a strict &gt;. A
		/// range of exactly 65535 stays in the base tier, while 65536 adds the 5e5 and 1e6 steps.
		/// </summary>
		private const double MAX_16_BIT = 65535;
		private const double MAX_20_BIT = 1048575;
		private const double MAX_24_BIT = 16777215;
		private const double MAX_28_BIT = 268435455;

		private Color m_nGraticuleColor;
		private LineStyle m_nGraticuleStyle;
		/// <summary>
		/// Holds an int line thickness despite its prefix; Initialize sets it to 1.
		/// </summary>
		private int m_strGraticuleThickness;
		private bool m_bShowGraticuleChkBx;
		/// <summary>
		/// The plain Min/Max/PerDiv fields hold raw values. The Logical fields hold the same limits
		/// after GetLogicalValueFromOrigValue has applied the axis-type offset.
		/// </summary>
		private double m_dXaxisMinValue;
		private double m_dXaxisMaxValue;
		private double m_dXvaluePerDivValue;
		private double m_dXaxisLogicalMinValue;
		private double m_dXaxisLogicalMaxValue;
		private string m_strXLblName;
		private string m_strXReadoutRadix;
		private double m_dYaxisMinValue;
		private double m_dYaxisMaxValue;
		private double m_dYvaluePerDivValue;
		private double m_dYaxisLogicalMinValue;
		private double m_dYaxisLogicalMaxValue;
		private string m_strYLblName;
		private string m_strYReadoutRadix;
		private bool m_bAxisReadoutChkBx;
		private Color m_nAxisReadoutColor;
		private Color m_nBkGroundColor;
		private bool m_bAutoUpDateChkBx;

		/// <summary>
		/// Logical values of raw 0 and of the full range on each axis, filled by
		/// UpdateLogicalRangeValuesFromOrig; they stay 0 until Update or that method runs.
		/// </summary>
		private double m_dLogicalXRangeMin = 0;
		private double m_dLogicalXRangeMax = 0;
		private double m_dLogicalYRangeMin = 0;
		private double m_dLogicalYRangeMax = 0;

		/// <summary>
		/// Ascending per-division steps. They are null until Initialize and empty until
		/// InitializeZoomRange. Min/Max*PerDivision and the zoom-step helpers depend on the
		/// ascending order.
		/// </summary>
		private ArrayList m_aXValuesPerDivList = null;
		private ArrayList m_aYValuesPerDivList = null;

		private AxisType m_eXAxisType = AxisType.None;
		private AxisType m_eYAxisType = AxisType.None;

		/// <summary>
		/// Raw sample index that becomes logical 0 when the axis type is SampleNumberTrigger.
		/// </summary>
		private long   m_ulXTriggerSample = 0;
		private long   m_ulYTriggerSample = 0;

		/// <summary>
		/// Full raw extents, stored by Update after rounding. They select the zoom tiers, scale
		/// normalized readouts, and supply the offsets for the SampleNumberEnd and Groups axis
		/// types.
		/// </summary>
		double m_dXRange    = 0;
		double m_dYRange    = 0;
		UInt64 m_nAcqDepth  = 0;

		GwSeriesManager m_objSeriesManager = null;

		public AxisType XAxisType
		{
			get	{ return m_eXAxisType; }
			set { m_eXAxisType = value;}
		}

		public AxisType YAxisType
		{
			get	{ return m_eYAxisType; }
			set { m_eYAxisType = value; }
		}

		public UInt64 AcqDepth
		{
			get	{ return m_nAcqDepth; }
			set	{ m_nAcqDepth = value; }
		}

		/// <summary>
		/// Fixed division size of 40 pixels. PreparePlotFor8kSamples uses it to turn a pixel width
		/// or height into a value per division.
		/// </summary>
		public double PixelPerDivision
		{
			get { return 40; }
		}

		public GwSeriesManager SeriesManager
		{
			get {return m_objSeriesManager;}
			set {m_objSeriesManager = value;}
		}	

		/// <summary>
		/// Returns the last, and so the largest, entry, or 0 for an empty list. This throws if the
		/// list is null, which is the case before Initialize or after ClearAll.
		/// </summary>
		public double MaxXPerDivision
		{
			get
			{
				if (XValuesPerDivList.Count > 0)
				{
					return (double)(XValuesPerDivList[XValuesPerDivList.Count - 1]);
				}
				return 0;
			}
		}

		/// <summary>
		/// Returns the first, and so the smallest, entry, normally 0.25, or 0 for an empty list.
		/// </summary>
		public double MinXPerDivision
		{
			get
			{
				if (XValuesPerDivList.Count > 0)
				{
					return (double)(XValuesPerDivList[0]);
				}
				return 0;
			}
		}	

		public double MaxYPerDivision
		{
			get
			{
				if (YValuesPerDivList.Count > 0)
				{
					return (double)(YValuesPerDivList[YValuesPerDivList.Count - 1]);
				}
				return 0;
			}
		}

		public double MinYPerDivision
		{
			get
			{
				if (YValuesPerDivList.Count > 0)
				{
					return (double)(YValuesPerDivList[0]);
				}
				return 0;
			}
		}

		/// <summary>
		/// Stores the shared series manager, creates empty per-division lists and resets colours,
		/// limits (0..1024 at 40 per division), radices and check boxes. Axis types, ranges,
		/// trigger samples and label names are left as they are. Always returns 0.
		/// </summary>
		public long Initialize(ref GwSeriesManager p_objGwSeriesManager)
		{
			SeriesManager = p_objGwSeriesManager;
			m_aXValuesPerDivList = new ArrayList();
			m_aYValuesPerDivList = new ArrayList();
			m_nGraticuleStyle = LineStyle.SolidLine;
			m_dXaxisMinValue = 0;
			m_dXaxisMaxValue = 1024;
			m_dXvaluePerDivValue = 40;
			m_dXaxisLogicalMinValue = 0;
			m_dXaxisLogicalMaxValue = 1024;
			m_strXReadoutRadix = STR_AXIS_READOUT_RADIX_DECIMAL;
			m_dYaxisMinValue = 0;
			m_dYaxisMaxValue = 1024;
			m_dYvaluePerDivValue = 40;
			m_dYaxisLogicalMinValue = 0;
			m_dYaxisLogicalMaxValue = 1024;
			m_strYReadoutRadix = STR_AXIS_READOUT_RADIX_DECIMAL;
			m_bAxisReadoutChkBx = true;
			m_strGraticuleThickness = 1;
			m_bShowGraticuleChkBx = true;
			m_bAutoUpDateChkBx = true;
			m_nGraticuleColor = Color.Olive;
			m_nBkGroundColor = Color.Black;
			m_nAxisReadoutColor = Color.White;
			return 0;
		}

		/// <summary>
		/// Returns -1 if Initialize has not created the lists, or after ClearAll. Otherwise it
		/// rebuilds both lists from scratch, so repeated calls never add duplicate entries.
		/// </summary>
		public long InitializeZoomRange()
		{
			if((m_aXValuesPerDivList == null)||(m_aYValuesPerDivList == null))
			{
				return -1;
			}
			else
			{
				m_aXValuesPerDivList.Clear();
				m_aYValuesPerDivList.Clear();

				// The 29 base steps run from 0.25 to 200000 in ascending order, and every later
				// addition is larger, so the order holds.
				m_aXValuesPerDivList.Add(0.25);
				m_aXValuesPerDivList.Add(0.5);
				m_aXValuesPerDivList.Add(1.0);
				m_aXValuesPerDivList.Add(2.0);
				m_aXValuesPerDivList.Add(5.0);
				m_aXValuesPerDivList.Add(10.0);
				m_aXValuesPerDivList.Add(15.0);
				m_aXValuesPerDivList.Add(20.0);
				m_aXValuesPerDivList.Add(25.0);
				m_aXValuesPerDivList.Add(30.0);
				m_aXValuesPerDivList.Add(35.0);
				m_aXValuesPerDivList.Add(40.0);
				m_aXValuesPerDivList.Add(50.0);
				m_aXValuesPerDivList.Add(60.0);
				m_aXValuesPerDivList.Add(  100.0);
				m_aXValuesPerDivList.Add(  200.0);
				m_aXValuesPerDivList.Add(  500.0);
				m_aXValuesPerDivList.Add(  1000.0);
				m_aXValuesPerDivList.Add(  2000.0);
				m_aXValuesPerDivList.Add(  3000.0);
				m_aXValuesPerDivList.Add(  4000.0);
				m_aXValuesPerDivList.Add(  5000.0);
				m_aXValuesPerDivList.Add(  7000.0);
				m_aXValuesPerDivList.Add(  9000.0);
				m_aXValuesPerDivList.Add(  10000.0);
				m_aXValuesPerDivList.Add(  20000.0);
				m_aXValuesPerDivList.Add(  50000.0);
				m_aXValuesPerDivList.Add(  100000.0);
				m_aXValuesPerDivList.Add(  200000.0);
				// Each nested tier is reached only after all smaller thresholds are passed. Adding
				// 2, 2, 2 and 3 steps gives lists of 31, 33, 35 or 38 entries. For example, XRange
				// 1,000,000 exceeds 65535 but not 1048575, so the list ends ..., 200000, 5e5, 1e6.
				// Set XRange (through Update) before calling this method, or only the base steps
				// appear.
				if(this.m_dXRange > MAX_16_BIT)
				{
					m_aXValuesPerDivList.Add(5e5);
					m_aXValuesPerDivList.Add(1e6);
					if(this.m_dXRange > MAX_20_BIT)
					{
						m_aXValuesPerDivList.Add(2e6);
						m_aXValuesPerDivList.Add(5e6);
						if(this.m_dXRange > MAX_24_BIT)
						{
							m_aXValuesPerDivList.Add(1e7);
							m_aXValuesPerDivList.Add(2e7);
							if(this.m_dXRange > int.MaxValue)
							{
								m_aXValuesPerDivList.Add(5e7);
								m_aXValuesPerDivList.Add(1e8);
								m_aXValuesPerDivList.Add(5e8);
							}
						}
					} 
				}

				// The Y list is built by the same rule as the X list, keyed on YRange.
				m_aYValuesPerDivList.Add(0.25);
				m_aYValuesPerDivList.Add(0.5);
				m_aYValuesPerDivList.Add(1.0);
				m_aYValuesPerDivList.Add(2.0);
				m_aYValuesPerDivList.Add(5.0);
				m_aYValuesPerDivList.Add(10.0);
				m_aYValuesPerDivList.Add(15.0);
				m_aYValuesPerDivList.Add(20.0);
				m_aYValuesPerDivList.Add(25.0);
				m_aYValuesPerDivList.Add(30.0);
				m_aYValuesPerDivList.Add(35.0);
				m_aYValuesPerDivList.Add(40.0);
				m_aYValuesPerDivList.Add(50.0);
				m_aYValuesPerDivList.Add(60.0);
				m_aYValuesPerDivList.Add(  100.0);
				m_aYValuesPerDivList.Add(  200.0);
				m_aYValuesPerDivList.Add(  500.0);
				m_aYValuesPerDivList.Add(  1000.0);
				m_aYValuesPerDivList.Add(  2000.0);
				m_aYValuesPerDivList.Add(  3000.0);
				m_aYValuesPerDivList.Add(  4000.0);
				m_aYValuesPerDivList.Add(  5000.0);
				m_aYValuesPerDivList.Add(  7000.0);
				m_aYValuesPerDivList.Add(  9000.0);
				m_aYValuesPerDivList.Add(  10000.0);
				m_aYValuesPerDivList.Add(  20000.0);
				m_aYValuesPerDivList.Add(  50000.0);
				m_aYValuesPerDivList.Add(  100000.0);
				m_aYValuesPerDivList.Add(  200000.0);
				if(this.m_dYRange > MAX_16_BIT)
				{
					m_aYValuesPerDivList.Add(5e5);
					m_aYValuesPerDivList.Add(1e6);
					if(this.m_dYRange > MAX_20_BIT)
					{
						m_aYValuesPerDivList.Add(2e6);
						m_aYValuesPerDivList.Add(5e6);
						if(this.m_dYRange > MAX_24_BIT)
						{
							m_aYValuesPerDivList.Add(1e7);
							m_aYValuesPerDivList.Add(2e7);
							if(this.m_dYRange > int.MaxValue)
							{
								m_aYValuesPerDivList.Add(5e7);
								m_aYValuesPerDivList.Add(1e8);
								m_aYValuesPerDivList.Add(5e8);
							}
						}
					}
				}			
			}
			return 0;
		}

		/// <summary>
		/// Needs a non-null SeriesManager. Math.Round uses round-half-to-even, so 1023.6 gives 1024
		/// and 2.5 gives 2; a value that rounds below zero makes Convert.ToUInt64 throw. Logical
		/// range limits are then refreshed with the stored radices. The per-division lists are not
		/// rebuilt here.
		/// </summary>
		public void Update(double p_dXRange, double p_dYRange)
		{
			this.XAxisType = m_objSeriesManager.GetXAxisType();
			this.YAxisType = m_objSeriesManager.GetYAxisType();
			this.XRange = System.Convert.ToUInt64(System.Math.Round(p_dXRange));
			this.YRange = System.Convert.ToUInt64(System.Math.Round(p_dYRange));
			this.UpdateLogicalRangeValuesFromOrig(this.XaxisReadoutRadix, this.YaxisReadoutRadix);
		}

		public bool CanZoom1To1()
		{
			return true;
		}

		/// <summary>
		/// 0.25 is the smallest step in the list, so zooming in stops once that step is reached.
		/// </summary>
		public bool CanXZoomIn()
		{
			return(this.XaxisValuePerDiv > 0.25);
		}

		/// <summary>
		/// The ceiling follows the same tiers as InitializeZoomRange and equals the last list entry
		/// for each tier: 200000, 1e6, 5e6, 2e7 or 5e8. For example, with XRange 2e7 (above
		/// 16777215 but not int.MaxValue), zooming out is allowed while the value per division is
		/// below 2e7.
		/// </summary>
		public bool CanXZoomOut()
		{
			bool bCanZoom = false;

			bCanZoom = this.XaxisValuePerDiv < 200000;

			if(this.m_dXRange > MAX_16_BIT )
			{
				bCanZoom = this.XaxisValuePerDiv < 1000000; // do not allow any more zoom out past this point 
				if(this.m_dXRange > MAX_20_BIT )
				{
					bCanZoom = this.XaxisValuePerDiv < 5e6; 
					if(this.m_dXRange > MAX_24_BIT )
					{
						bCanZoom = this.XaxisValuePerDiv < 2e7; 
						if(this.m_dXRange > int.MaxValue )
						{
							bCanZoom = this.XaxisValuePerDiv < 5e8; 
						}
					}
				}
			}

			return bCanZoom;
		}

		public bool CanYZoomIn()
		{
			return(this.YaxisValuePerDiv > 0.25);
		}

		/// <summary>
		/// Y counterpart of CanXZoomOut, using YRange and the same tier ceilings.
		/// </summary>
		public bool CanYZoomOut()
		{
			bool bCanZoom = false;

			bCanZoom = this.YaxisValuePerDiv < 200000;

			if(this.m_dYRange > MAX_16_BIT )
			{
				bCanZoom = this.YaxisValuePerDiv < 1000000;
				if(this.m_dYRange > MAX_20_BIT )
				{
					bCanZoom = this.YaxisValuePerDiv < 5e6;
					if(this.m_dYRange > MAX_24_BIT )
					{
						bCanZoom = this.YaxisValuePerDiv < 2e7;
						if(this.m_dYRange > int.MaxValue )
						{
							bCanZoom = this.YaxisValuePerDiv < 5e8;
						}
					} 
				}
			}

			return bCanZoom;
		}

		public ArrayList XValuesPerDivList
		{
			get{return m_aXValuesPerDivList;}
		}

		public ArrayList YValuesPerDivList
		{
			get{return m_aYValuesPerDivList;}
		}

		public Color GraticuleColor
		{
			get{ return m_nGraticuleColor; }
			set{ m_nGraticuleColor = value; }
		}

		public LineStyle GraticuleStyle
		{
			get{ return m_nGraticuleStyle; }
			set{ m_nGraticuleStyle = value;}
		}

		public int GraticuleThickness
		{
			get{ return m_strGraticuleThickness; }
			set{ m_strGraticuleThickness = value; }
		}

		public bool ShowGraticuleChkBx
		{
			get{ return m_bShowGraticuleChkBx;	}
			set{ m_bShowGraticuleChkBx = value;}
		}

		public string XaxisReadoutRadix
		{
			get{ return m_strXReadoutRadix; }
			set{ m_strXReadoutRadix = value; }
		}
		
		public double XaxisMinValue
		{
			get{ return m_dXaxisMinValue; }
			set{ m_dXaxisMinValue = value; }
		}

		public double XaxisMaxValue
		{
			get{ return m_dXaxisMaxValue; }
			set{ m_dXaxisMaxValue = value; }
		}

		public double XaxisLogicalMinValue
		{
			get{ return m_dXaxisLogicalMinValue; }
			set{ m_dXaxisLogicalMinValue = value;	}
		}

		public double XaxisLogicalMaxValue
		{
			get{ return m_dXaxisLogicalMaxValue; }
			set{ m_dXaxisLogicalMaxValue = value; }
		}
		
		/// <summary>
		/// Need not be a list entry. PreparePlotFor8kSamples can set any value, and the zoom-step
		/// helpers then snap to the nearest neighbouring entry.
		/// </summary>
		public double XaxisValuePerDiv
		{
			get{ return m_dXvaluePerDivValue; }
			set{ m_dXvaluePerDivValue = value; }
		}
		
		public double YaxisMinValue
		{
			get{ return m_dYaxisMinValue; }
			set{ m_dYaxisMinValue = value; }
		}

		public double YaxisMaxValue
		{
			get{ return m_dYaxisMaxValue; }
			set{ m_dYaxisMaxValue = value; }
		}

		public double YaxisLogicalMinValue
		{
			get{ return m_dYaxisLogicalMinValue; }
			set{ m_dYaxisLogicalMinValue = value;	}
		}

		public double YaxisLogicalMaxValue
		{
			get{ return m_dYaxisLogicalMaxValue; }
			set{ m_dYaxisLogicalMaxValue = value; }
		}

		public double YaxisValuePerDiv
		{
			get{ return m_dYvaluePerDivValue; }
			set{ m_dYvaluePerDivValue = value;}
		}

		public double XRangeLogicalMin
		{
			get{return m_dLogicalXRangeMin;}
			set{m_dLogicalXRangeMin = value;}
		}

		public double XRangeLogicalMax
		{
			get{return m_dLogicalXRangeMax;}
			set{m_dLogicalXRangeMax = value;}
		}

		public double YRangeLogicalMin
		{
			get{return m_dLogicalYRangeMin;}
			set{m_dLogicalYRangeMin = value;}
		}

		public double YRangeLogicalMax
		{
			get{return m_dLogicalYRangeMax;}
			set{m_dLogicalYRangeMax = value;}
		}

		public string XaxisLblName
		{
			get{ return m_strXLblName; }
			set{ m_strXLblName = value; }
		}
		
		public string YaxisReadoutRadix
		{
			get{ return m_strYReadoutRadix; }
			set{ m_strYReadoutRadix = value;}
		}
		
		public string YaxisLblName
		{
			get{ return m_strYLblName; }
			set{ m_strYLblName = value; }
		}

		public bool ShowReadOutChkBx
		{
			get{ return m_bAxisReadoutChkBx; }
			set{ m_bAxisReadoutChkBx = value; }
		}

		public Color AxisReadOutColor
		{
			get{ return m_nAxisReadoutColor; }
			set{ m_nAxisReadoutColor = value;		}
		}

		public Color BackGroundColor
		{
			get{ return m_nBkGroundColor; }
			set{ m_nBkGroundColor = value; }
		}

		public bool AutoUpDateChkBx
		{
			get{ return m_bAutoUpDateChkBx; }
			set{ m_bAutoUpDateChkBx = value; }
		}

		public long XTriggerSample
		{
			get{ return m_ulXTriggerSample; }
			set{ m_ulXTriggerSample = value; }
		}

		public long YTriggerSample
		{
			get{ return m_ulYTriggerSample; }
			set{ m_ulYTriggerSample = value; }
		}

		public double XRange
		{
			get{ return m_dXRange; }
			set{ m_dXRange = value; }
		}

		public double YRange
		{
			get{ return m_dYRange; }
			set{ m_dYRange = value; }
		}

		/// <summary>
		/// Colours are stored as ARGB integers. The axis limits are written as doubles, and
		/// LoadGraphWindowpage reads them back as doubles.
		/// </summary>
		public void SaveGraphWindowpage(SerializationInfo p_info)
		{
			// Key names must match those read in LoadGraphWindowpage. Logical values, ranges, axis
			// types and trigger samples are not written, so they have to be recomputed after a
			// load.
			Color graticuleColor = GraticuleColor;
			int graticuleColorId = ConverColorToInt(graticuleColor);
			Color axisReadOutColor = AxisReadOutColor;
			int axisReadOutColorId = ConverColorToInt(axisReadOutColor);
			Color backGroundColor = BackGroundColor;
			int backGroundColorId = ConverColorToInt(backGroundColor);
			p_info.AddValue("GraticuleColor",graticuleColorId );
			p_info.AddValue("GraticuleStyle",(int)GraticuleStyle );
			p_info.AddValue("GraticuleThickness",GraticuleThickness );
			p_info.AddValue("AxisReadOutColor",axisReadOutColorId );
			p_info.AddValue("BackGroundColor",backGroundColorId );
			p_info.AddValue("AutoUpDateChkBx",AutoUpDateChkBx );
			p_info.AddValue("ShowReadOutChkBx",ShowReadOutChkBx );
			p_info.AddValue("ShowGraticuleChkBx",ShowGraticuleChkBx );
			p_info.AddValue("XaxisLblName",XaxisLblName );
			p_info.AddValue("YaxisLblName",YaxisLblName );
			p_info.AddValue("XaxisMinValue",XaxisMinValue );
			p_info.AddValue("XaxisMaxValue",XaxisMaxValue );
			p_info.AddValue("YaxisMinValue",YaxisMinValue );
			p_info.AddValue("YaxisMaxValue",YaxisMaxValue );
			p_info.AddValue("XaxisValuePerDiv",XaxisValuePerDiv );
			p_info.AddValue("YaxisValuePerDiv",YaxisValuePerDiv );
			p_info.AddValue("XaxisReadoutRadix",XaxisReadoutRadix );
			p_info.AddValue("YaxisReadoutRadix",YaxisReadoutRadix );
		}

		/// <summary>
		/// Restores settings by key; a missing key makes SerializationInfo throw. The axis limits
		/// are read back as doubles.
		/// </summary>
		public void LoadGraphWindowpage(SerializationInfo p_info)
		{
			// Color.FromArgb rebuilds only the ARGB value, so a saved Color.Olive comes back with
			// the same value but not as the named colour, and == against Color.Olive is false.
			int graticulecolorint = p_info.GetInt32("GraticuleColor");
			int axisReadOutColorint = p_info.GetInt32("AxisReadOutColor");
			int backGroundColorint = p_info.GetInt32("BackGroundColor");
			GraticuleColor = Color.FromArgb(graticulecolorint);
			AxisReadOutColor = Color.FromArgb(axisReadOutColorint);
			BackGroundColor = Color.FromArgb(backGroundColorint);
			GraticuleThickness = p_info.GetInt32("GraticuleThickness");
			// Any stored int is accepted as a LineStyle, with no check against the defined
			// members.
			GraticuleStyle = (LineStyle)p_info.GetInt32("GraticuleStyle");
			ShowReadOutChkBx = p_info.GetBoolean("ShowReadOutChkBx");
			ShowGraticuleChkBx = p_info.GetBoolean("ShowGraticuleChkBx");
			AutoUpDateChkBx = p_info.GetBoolean("AutoUpDateChkBx");
			XaxisLblName = p_info.GetString("XaxisLblName");
			YaxisLblName = p_info.GetString("YaxisLblName");
			XaxisReadoutRadix = p_info.GetString("XaxisReadoutRadix");
			YaxisReadoutRadix = p_info.GetString("YaxisReadoutRadix");
			// Only raw limits and per-division values are restored. Call
			// UpdateLogicalValuesFromOriginal afterwards so that the logical limits match them.
			XaxisValuePerDiv = p_info.GetDouble("XaxisValuePerDiv");
			YaxisValuePerDiv = p_info.GetDouble("YaxisValuePerDiv");
			XaxisMaxValue = p_info.GetDouble("XaxisMaxValue");
			YaxisMaxValue = p_info.GetDouble("YaxisMaxValue");
			XaxisMinValue = p_info.GetDouble("XaxisMinValue");
			YaxisMinValue = p_info.GetDouble("YaxisMinValue");
		}

		/// <summary>
		/// ToArgb packs alpha into the top byte, so fully opaque colours give negative ints;
		/// Color.Black, for example, gives -16777216.
		/// </summary>
		private  int ConverColorToInt(Color  p_objColor)
		{
			int objColorid = p_objColor.ToArgb();
			return objColorid;
		}

		/// <summary>
		/// Compares six values after rounding each to a whole number and stops at the first
		/// mismatch. Because rounding is half-to-even, a per-division change from 0.25 to 0.5
		/// rounds to 0 on both sides and is reported as not different.
		/// </summary>
		public bool IsDifferent(double p_dXMin, double p_dXMax, double p_dYMin, double p_dYMax,double p_dXaxisValuePerDiv,double p_dYaxisValuePerDiv)
		{
			bool bIsDifferent = false;

			bIsDifferent = Math.Round(this.XaxisMinValue,0) == Math.Round(p_dXMin,0) ? false : true;

			if(!bIsDifferent)
			{
				bIsDifferent = Math.Round(this.XaxisMaxValue,0) == Math.Round(p_dXMax,0) ? false : true;
			}
			
			if(!bIsDifferent)
			{
				bIsDifferent = Math.Round(this.YaxisMinValue,0) == Math.Round(p_dYMin,0) ? false : true;
			}
			
			if(!bIsDifferent)
			{
				bIsDifferent = Math.Round(this.YaxisMaxValue,0) == Math.Round(p_dYMax,0) ? false : true;
			}
			
			if(!bIsDifferent)
			{
				bIsDifferent = Math.Round(this.XaxisValuePerDiv, 0) == Math.Round(p_dXaxisValuePerDiv, 0) ? false : true;
			}
			
			if(!bIsDifferent)
			{
				bIsDifferent = Math.Round(this.YaxisValuePerDiv, 0) == Math.Round(p_dYaxisValuePerDiv, 0) ? false : true;
			}
			return bIsDifferent;
		}			

		/// <summary>
		/// Walks from the largest entry down and returns the first entry strictly below the current
		/// value per division. For example, 40 gives 35 and 37 also gives 35. If nothing is smaller
		/// (at 0.25 or below, or with an empty list), it returns 200000, or 5e6 when the given
		/// range exceeds int.MaxValue.
		/// </summary>
		public double GetXPerDivValueforZoomIn(double p_dXRange)
		{
			double dMaxValue = 200000;
			if(p_dXRange > int.MaxValue)
			{
				dMaxValue = 5e6;
			}

			for (int i = m_aXValuesPerDivList.Count-1; i >=0; i--)
			{
				if(XaxisValuePerDiv > (double)m_aXValuesPerDivList[i])
				{
					dMaxValue = (double)m_aXValuesPerDivList[i];
					break;
				}
			}

			return dMaxValue;
		}

		/// <summary>
		/// Finds the largest entry that is less than or equal to the current value and returns the
		/// next entry up: 40 gives 50, and 37 matches 35 and gives 40. At the last entry it returns
		/// that entry again, and below 0.25 it returns 0.25.
		/// </summary>
		public double GetXPerDivValueforZoomOut()
		{
			double dMinValue = 0.25;
			
			for (int i = this.m_aXValuesPerDivList.Count-1; i >=0; i--)
			{
				if(XaxisValuePerDiv >= (double)m_aXValuesPerDivList[i])
				{
					if(i == this.m_aXValuesPerDivList.Count-1)
					{
						dMinValue = (double)m_aXValuesPerDivList[this.m_aXValuesPerDivList.Count-1];
						break;
					}
					else
					{
						dMinValue = (double)m_aXValuesPerDivList[i+1];
						break;
					}
				}
			}

			return dMinValue;
		}

		/// <summary>
		/// Y counterpart of GetXPerDivValueforZoomIn, with the same fallbacks, driven by
		/// YaxisValuePerDiv.
		/// </summary>
		public double GetYPerDivValueforZoomIn(double p_dYRange)
		{
			double dMaxValue = 200000;
			if(p_dYRange > int.MaxValue)
			{
				dMaxValue = 5e6;
			}

			for (int i= m_aYValuesPerDivList.Count-1;i>=0 ;i--)
			{
				if(YaxisValuePerDiv > (double)m_aYValuesPerDivList[i])
				{
					dMaxValue = (double)m_aYValuesPerDivList[i];
					break;
				}
			}

			return dMaxValue;
		}

		/// <summary>
		/// Y counterpart of GetXPerDivValueforZoomOut, stepping one entry up from YaxisValuePerDiv.
		/// </summary>
		public double GetYPerDivValueforZoomOut()
		{
			double dMinValue = 0.25;
			
			for (int i = this.m_aYValuesPerDivList.Count-1; i >= 0; i--)
			{
				if(YaxisValuePerDiv >= (double)m_aYValuesPerDivList[i])
				{
					if(i == this.m_aYValuesPerDivList.Count-1)
					{
						dMinValue = (double)m_aYValuesPerDivList[this.m_aYValuesPerDivList.Count-1];
						break;
					}
					else
					{
						dMinValue = (double)m_aYValuesPerDivList[i+1];
						break;
					}
				}
			}

			return dMinValue;
		}

		/// <summary>
		/// Exact string match against the stored radix, so any other spelling counts as not signed.
		/// </summary>
		public bool IsXAxisSignedDecimal()
		{
			return (XaxisReadoutRadix == STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL);
		}

		public bool IsYAxisSignedDecimal()
		{
			return (YaxisReadoutRadix == STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL);
		}

		/// <summary>
		/// The axis type argument is used only in the trace message. Any exception, such as a null
		/// SeriesManager or an unknown radix that GetBaseForRadix maps to 0, is caught and yields
		/// an empty string.
		/// </summary>
		public string GetLogicalStringFromOrigValue(double p_dOrigValue, GraphAxisType p_eGraphAxisType, AxisType p_eAxisType)
		{
			string strValue = string.Empty;
			double dValue = 0;
			string strRadix = STR_AXIS_READOUT_RADIX_DECIMAL;
			double dResult = 0;
			double dData = 0;
			
			try
			{
				// Normalized readout maps the raw value linearly onto the manager's min/max span
				// and rounds to 3 decimals. For example, with min -1, max 1, XRange 1000 and raw
				// 250: -1 + (2/1000)*250 = -0.5.
				if(GraphAxisType.XAXIS == p_eGraphAxisType && m_objSeriesManager.NormalizedXchkState )
				{
					dData = Math.Abs(m_objSeriesManager.NormalizedXmaxRange - m_objSeriesManager.NormalizedXminRange );
					dResult = m_objSeriesManager.NormalizedXminRange + ((dData/this.XRange) * (double)p_dOrigValue);
					dResult = Math.Round(dResult, 3);
					strValue = dResult.ToString();
				}
				else
					if(GraphAxisType.YAXIS == p_eGraphAxisType && m_objSeriesManager.NormalizedYchkState )
				{
					dData = Math.Abs(m_objSeriesManager.NormalizedYmaxRange - m_objSeriesManager.NormalizedYminRange );
					dResult = m_objSeriesManager.NormalizedYminRange + ((dData/this.YRange) * (double)p_dOrigValue);
					dResult = Math.Round(dResult, 3);
					strValue = dResult.ToString();
				}
				else
				{
					strRadix = (p_eGraphAxisType == GraphAxisType.XAXIS)? this.XaxisReadoutRadix: this.YaxisReadoutRadix;
					dValue = GetLogicalValueFromOrigValue(p_dOrigValue, p_eGraphAxisType);
					// The cast to long truncates toward zero (-3.7 becomes -3). In Hex or Octal a
					// negative value prints as its 64-bit two's-complement digits.
					strValue = ConvertNumericToString((long)dValue, strRadix);
				}
			}
			catch
			{
				Trace.WriteLine("Exception - GwProperties::GetLogicalStringFromOrigValue-" + p_dOrigValue + "-" + p_eAxisType.ToString());
			}

			return strValue;
		}	
	
		/// <summary>
		/// SampleNumberTrigger makes the trigger sample 0. SampleNumberEnd makes the full range 0,
		/// so earlier samples are negative. Groups with Signed Decimal centres the range: with
		/// XRange 1000, raw 0 becomes -500 and raw 1000 becomes 500. Every other case returns the
		/// value unchanged. The signed check uses the stored radix.
		/// </summary>
		public double GetLogicalValueFromOrigValue(double p_dOrigValue, GraphAxisType p_eAxisType)
		{
			if (p_eAxisType == GraphAxisType.XAXIS)
			{
				switch(this.XAxisType)
				{
					case AxisType.SampleNumberTrigger:
						return Convert.ToDouble(p_dOrigValue - this.XTriggerSample);

					case AxisType.SampleNumberEnd:
						return Convert.ToDouble(p_dOrigValue - this.XRange);

					case AxisType.Groups:
						if(IsXAxisSignedDecimal())
						{
							return Convert.ToDouble(p_dOrigValue - this.XRange / 2);
						}
						break;
				}
			}
			else if (p_eAxisType == GraphAxisType.YAXIS)
			{		
				switch(this.YAxisType)
				{
					case AxisType.SampleNumberTrigger:
						return Convert.ToDouble(p_dOrigValue - this.YTriggerSample);

					case AxisType.SampleNumberEnd:
						return Convert.ToDouble(p_dOrigValue - this.YRange);

					case AxisType.Groups:
						if(IsYAxisSignedDecimal())
						{
							return Convert.ToDouble(p_dOrigValue - this.YRange / 2);
						}
						break;
				}
			}
			return Convert.ToDouble(p_dOrigValue);
		}

		/// <summary>
		/// Same mapping, but the signed check uses the given radix, so a caller can compute limits
		/// for a radix that is not stored yet.
		/// </summary>
		public double GetLogicalValueFromOrigValue(double p_dOrigValue, GraphAxisType p_eAxisType, string p_sRadix)
		{
			if (p_eAxisType == GraphAxisType.XAXIS)
			{
				switch(this.XAxisType)
				{
					case AxisType.SampleNumberTrigger:
						return Convert.ToDouble(p_dOrigValue - this.XTriggerSample);

					case AxisType.SampleNumberEnd:
						return Convert.ToDouble(p_dOrigValue - this.XRange);

					case AxisType.Groups:
						if(string.CompareOrdinal(p_sRadix, STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL) == 0)
						{
							return Convert.ToDouble(p_dOrigValue - this.XRange / 2);
						}
						break;
				}
			}
			else if (p_eAxisType == GraphAxisType.YAXIS)
			{		
				switch(this.YAxisType)
				{
					case AxisType.SampleNumberTrigger:
						return Convert.ToDouble(p_dOrigValue - this.YTriggerSample);

					case AxisType.SampleNumberEnd:
						return Convert.ToDouble(p_dOrigValue - this.YRange);

					case AxisType.Groups:
						if(string.CompareOrdinal(p_sRadix, STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL) == 0)
						{
							return Convert.ToDouble(p_dOrigValue - this.YRange / 2);
						}
						break;
				}
			}
			return Convert.ToDouble(p_dOrigValue);
		}

		/// <summary>
		/// Inverse of GetLogicalValueFromOrigValue, adding the offset that method subtracts. For
		/// example, with SampleNumberEnd and range 1000, logical -200 becomes raw 800.
		/// </summary>
		public double GetOrigValueFromLogicalValue(double p_dLogicalValue, GraphAxisType p_eAxisType)
		{
			if (p_eAxisType == GraphAxisType.XAXIS)
			{
				switch(this.XAxisType)
				{
					case AxisType.SampleNumberTrigger:
						return Convert.ToDouble(p_dLogicalValue + this.XTriggerSample);

					case AxisType.SampleNumberEnd:
						return Convert.ToDouble(p_dLogicalValue + this.XRange);

					case AxisType.Groups:
						if(IsXAxisSignedDecimal())
						{
							return Convert.ToDouble(p_dLogicalValue + this.XRange / 2);
						}
						break;
				}
			}
			else if (p_eAxisType == GraphAxisType.YAXIS)
			{		
				switch(this.YAxisType)
				{
					case AxisType.SampleNumberTrigger:
						return Convert.ToDouble(p_dLogicalValue + this.YTriggerSample);

					case AxisType.SampleNumberEnd:
						return Convert.ToDouble(p_dLogicalValue + this.YRange);

					case AxisType.Groups:
						if(IsYAxisSignedDecimal())
						{
							return Convert.ToDouble(p_dLogicalValue + this.YRange / 2);
						}
						break;
				}
			}
			return Convert.ToDouble(p_dLogicalValue);
		}

		/// <summary>
		/// Inverse mapping that takes the radix as a parameter, matching the three-argument
		/// GetLogicalValueFromOrigValue.
		/// </summary>
		public double GetOrigValueFromLogicalValue(double p_dLogicalValue, GraphAxisType p_eAxisType, string p_sRadix)
		{
			if (p_eAxisType == GraphAxisType.XAXIS)
			{
				switch(this.XAxisType)
				{
					case AxisType.SampleNumberTrigger:
						return Convert.ToDouble(p_dLogicalValue + this.XTriggerSample);

					case AxisType.SampleNumberEnd:
						return Convert.ToDouble(p_dLogicalValue + this.XRange);

					case AxisType.Groups:
						if(string.CompareOrdinal(p_sRadix, STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL) == 0)
						{
							return Convert.ToDouble(p_dLogicalValue + this.XRange / 2);
						}
						break;
				}
			}
			else if (p_eAxisType == GraphAxisType.YAXIS)
			{		
				switch(this.YAxisType)
				{
					case AxisType.SampleNumberTrigger:
						return Convert.ToDouble(p_dLogicalValue + this.YTriggerSample);

					case AxisType.SampleNumberEnd:
						return Convert.ToDouble(p_dLogicalValue + this.YRange);

					case AxisType.Groups:
						if(string.CompareOrdinal(p_sRadix, STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL) == 0)
						{
							return Convert.ToDouble(p_dLogicalValue + this.YRange / 2);
						}
						break;
				}
			}
			return Convert.ToDouble(p_dLogicalValue);
		}

		/// <summary>
		/// These eight helpers map the stored min/max of one axis in one direction. They use the
		/// stored radix and the current axis type and range.
		/// </summary>
		public double GetLogicalXMinFromXMin()
		{
			return GetLogicalValueFromOrigValue(this.XaxisMinValue, GraphAxisType.XAXIS);
		}

		public double GetLogicalXMaxFromXMax()
		{
			return GetLogicalValueFromOrigValue(this.XaxisMaxValue, GraphAxisType.XAXIS);
		}

		public double GetLogicalYMinFromYMin()
		{
			return GetLogicalValueFromOrigValue(this.YaxisMinValue, GraphAxisType.YAXIS);
		}

		public double GetLogicalYMaxFromYMax()
		{
			return GetLogicalValueFromOrigValue(this.YaxisMaxValue, GraphAxisType.YAXIS);
		}

		public double GetXMinFromLogicalXMin()
		{
			return GetOrigValueFromLogicalValue(this.XaxisLogicalMinValue, GraphAxisType.XAXIS);
		}

		public double GetXMaxFromLogicalXMax()
		{
			return GetOrigValueFromLogicalValue(this.XaxisLogicalMaxValue, GraphAxisType.XAXIS);
		}

		public double GetYMinFromLogicalYMin()
		{
			return GetOrigValueFromLogicalValue(this.YaxisLogicalMinValue, GraphAxisType.YAXIS);
		}

		public double GetYMaxFromLogicalYMax()
		{
			return GetOrigValueFromLogicalValue(this.YaxisLogicalMaxValue, GraphAxisType.YAXIS);
		}

		/// <summary>
		/// Recomputes all four logical limits from the raw limits and always returns 0. Call it
		/// after raw limits, ranges, axis types or radices change.
		/// </summary>
		public long UpdateLogicalValuesFromOriginal()
		{
			this.XaxisLogicalMinValue = GetLogicalXMinFromXMin();
			this.XaxisLogicalMaxValue = GetLogicalXMaxFromXMax();

			this.YaxisLogicalMinValue = GetLogicalYMinFromYMin();
			this.YaxisLogicalMaxValue = GetLogicalYMaxFromYMax();

			return 0;
		}

		/// <summary>
		/// Logical values of the two ends of the full range, raw 0 and raw range, using the radices
		/// passed in; Update passes the stored ones.
		/// </summary>
		public void UpdateLogicalRangeValuesFromOrig(string p_sXRadix,string p_sYRadix)
		{
			this.XRangeLogicalMin = GetLogicalValueFromOrigValue(0,  GraphAxisType.XAXIS, p_sXRadix);
			this.XRangeLogicalMax = GetLogicalValueFromOrigValue(this.XRange,  GraphAxisType.XAXIS, p_sXRadix);

			this.YRangeLogicalMin = GetLogicalValueFromOrigValue(0,  GraphAxisType.YAXIS, p_sYRadix);
			this.YRangeLogicalMax = GetLogicalValueFromOrigValue(this.YRange,  GraphAxisType.YAXIS, p_sYRadix);
		}

		/// <summary>
		/// Rewrites the value in place from the previous radix to the current one. An empty string
		/// returns -1 and leaves the value untouched. Input that does not parse becomes 0, so it is
		/// rewritten as "0". For example, Hex "FF" gives 255, which becomes Octal "377".
		/// </summary>
		public long ConvertRadix(ref string p_sValue, string p_sPrevRadix, string p_sCurrRadix, double p_dRange)
		{
			long result = 0;

			if(p_sValue == string.Empty)
			{
				return -1;
			}

			result = this.ConvertStringToNumeric1(p_sValue, p_sPrevRadix, p_dRange);
			p_sValue = this.ConvertNumericToString1(result, p_sCurrRadix, p_dRange);

			return 0;
		}

		/// <summary>
		/// Signed Decimal text is shifted up by half the range, so it matches the unsigned raw
		/// scale. For example, with range 256, "-28" becomes -28 + 128 = 100. With an odd range the
		/// half has a fraction that the cast truncates: with 255, -28 + 127.5 = 99.5 becomes 99.
		/// Parse errors, overflow and base 0 from an unknown radix all give 0.
		/// </summary>
		private long ConvertStringToNumeric1(string p_sValue, string p_sRadix, double p_dRange)
		{
			long result = 0;

			if(p_sRadix != STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL)
			{
				try
				{
					result = Convert.ToInt64(p_sValue, this.GetBaseForRadix(p_sRadix));
				}

				catch
				{
					result = 0;
				}
			}
			else
			{
				try
				{
					result = Convert.ToInt64(p_sValue, 10);
					result = (long)(result + p_dRange / 2);
				}
				catch
				{
					result = 0;
				}
			}

			return result;
		}

		/// <summary>
		/// Reverses the half-range shift for Signed Decimal: 100 - 128 = -28. Other radices are
		/// formatted in their base and upper-cased for hex digits. An unknown radix gives base 0,
		/// which Convert.ToString rejects with an uncaught exception.
		/// </summary>
		private string ConvertNumericToString1(long p_nValue, string p_sRadix, double p_dRange)
		{
			string resultString = "";

			if(p_sRadix != STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL)
			{
				resultString = Convert.ToString(p_nValue, this.GetBaseForRadix(p_sRadix));
				resultString = resultString.ToUpper();
			}

			else
			{
				p_nValue = (long)(p_nValue - p_dRange / 2);
				resultString = Convert.ToString(p_nValue, 10);
			}

			return resultString;
		}

		/// <summary>
		/// Every failure returns 0, so "0" and unparsable or overflowing text give the same result.
		/// No signed offset is applied here.
		/// </summary>
		public long ConvertStringToNumeric(string p_sValue, string p_sRadix)
		{
			long result = 0;
			
			try
			{
				result = Convert.ToInt64(p_sValue, this.GetBaseForRadix(p_sRadix));
			} 
			catch(OverflowException)
			{
				result = 0;
			}
			catch 
			{
				result = 0;
			}
			
			
			return result;
		}

		/// <summary>
		/// No signed offset and no exception handling. Base 0 from an unknown or null radix makes
		/// Convert.ToString throw, and a negative value in Hex prints as 64-bit two's complement
		/// (-1 becomes "FFFFFFFFFFFFFFFF").
		/// </summary>
		public string ConvertNumericToString(long p_nValue, string p_sRadix)
		{
			string resultString = "";

			resultString = Convert.ToString(p_nValue, this.GetBaseForRadix(p_sRadix));
			resultString = resultString.ToUpper();
			return resultString;
		}

		/// <summary>
		/// Signed Decimal shares base 10 with Decimal; the half-range offset is applied by the
		/// callers. An unmatched or null radix falls through to 0.
		/// </summary>
		private int GetBaseForRadix(string p_sRadix)
		{
			try
			{
				if (string.CompareOrdinal(p_sRadix, STR_AXIS_READOUT_RADIX_DECIMAL) == 0)  
				{
					return 10;
				}
				else if (string.CompareOrdinal(p_sRadix, STR_AXIS_READOUT_RADIX_HEX) == 0)  
				{
					return 16;
				}
				else if (string.CompareOrdinal(p_sRadix, STR_AXIS_READOUT_RADIX_OCTAL) == 0)  
				{
					return 8;
				}
				else if (string.CompareOrdinal(p_sRadix, STR_AXIS_READOUT_RADIX_SIGNEDDECIMAL) == 0)  
				{
					return 10;
				}
			}
			catch
			{
				Trace.WriteLine("Exception - GwProperties::GetBaseForRadix");
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Caps the raw maximum of the chosen axis at 16383, then picks a value per division so
		/// that the span fills the pixel size. For example, min 0, max 20000 (capped to 16383) and
		/// width 800 give 16383 / 800 * 40 = 819.15. Logical limits are refreshed afterwards. An
		/// exception returns -1, otherwise 0.
		/// </summary>
		public long PreparePlotFor8kSamples(GraphAxisType p_eOptimizedGraphAxis, int p_nWidth, int p_nHeight)
		{
			try
			{
				switch(p_eOptimizedGraphAxis)
				{
					case GraphAxisType.XAXIS:
						if(this.XaxisMaxValue > 16383)
						{
							this.XaxisMaxValue = 16383;
						}
						XaxisValuePerDiv = Math.Round((XaxisMaxValue - XaxisMinValue) / p_nWidth * PixelPerDivision, 2 );
						break;
					case GraphAxisType.YAXIS:
						if(this.YaxisMaxValue > 16383)
						{
							this.YaxisMaxValue = 16383;
						}
						YaxisValuePerDiv = Math.Round((YaxisMaxValue - YaxisMinValue) / p_nHeight * PixelPerDivision, 2 );
						break;
				}
				UpdateLogicalValuesFromOriginal();
			}
			catch
			{
				Trace.WriteLine("Exception - GwProperties::PreparePlotFor8kSamples");
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// After this call, InitializeZoomRange returns -1, the Min/Max*PerDivision getters throw
		/// and Update fails until Initialize runs again. The null radices make GetBaseForRadix
		/// return 0.
		/// </summary>
		public void ClearAll()
		{
			this.SeriesManager = null;
			
			if (m_aXValuesPerDivList != null)
			{
				m_aXValuesPerDivList.Clear();
				m_aXValuesPerDivList = null;
			}

			if (m_aYValuesPerDivList != null)
			{
				m_aYValuesPerDivList.Clear();
				m_aYValuesPerDivList = null;
			}

			m_strXReadoutRadix = null;
			m_strYReadoutRadix = null;
		}

		/// <summary>
		/// Only delegates to ClearAll; a second call changes nothing more, because every step
		/// either checks for null or sets null.
		/// </summary>
		public void	Dispose()
		{
			ClearAll();
		}

		/// <summary>
		/// SaveGraphWindowpage stores these values as ints and LoadGraphWindowpage casts them back,
		/// so renumbering members changes the meaning of saved data.
		/// </summary>
		public enum LineStyle
		{
			SolidLine = 0,
			DottedLine = 1,
			DashedLine = 2,
		}
	}
 }
