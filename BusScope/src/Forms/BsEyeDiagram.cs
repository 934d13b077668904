/*
 * Shows an eye diagram inside a PictureBox: a bitmap of hit counts drawn over a time and voltage
 * grid, with interactive measurement overlays and a zoom tracking rectangle on top. Settings and
 * data flow from BsComponentManager through SetCurrentInfo and InitializeEyeParameters into cell
 * ranges, pixels per cell, offsets and scroll positions. EyeAreaSetup draws the grid bitmap,
 * ReDrawImage clones it and paints the hits and labels, and the paint handler draws the overlays
 * clipped to the plot region. The three mouse handlers share a set of drag and selection flags:
 * MouseDown picks a target, MouseMove moves it and converts pixels back to values with
 * GetActualX/GetActualY, and MouseUp clears the flags. ReDrawImage leaves the plot's right and top
 * pixel edges in m_nXDotPos/m_nYDotPos, which every hit test and drag bound reads afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using CommLib.Enums;
using CommLib.Model;
using CommLib.Utils;

using BusScope.Model;
using BusScope.Enums;

using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusScope.Forms
{
	public partial class BsEyeDiagram : System.Windows.Forms.PictureBox
	{

		#region constants
		/// <summary>
		/// Layout in pixels: the plot starts AXIS_SIZE pixels from the left, and its baseline sits
		/// GRID_SIZE pixels above the bottom edge. Each major division is GRID_SIZE pixels, so one
		/// per-division settings step maps to 50 pixels. CLOCK_SIZE is kept free above the plot for
		/// the clock marker.
		/// </summary>
		public const int    GRID_SIZE          = 50;
		public const int    AXIS_SIZE          = 50;
		public const int    CLOCK_LABEL_WIDTH  = 50;
		public const int    CLOCK_LABEL_HEIGHT = 20;
		public const int    CLOCK_SIZE         = 30;
		
		/// <summary>
		/// Minor tick length and minor tick spacing for DrawGraticules. m_nTimePos (30) places the
		/// Time caption and limits the clock and voltage labels. m_nLabelPos is 10 * 9 / 2 = 45 in
		/// integer math and positions the time-axis labels.
		/// </summary>
		private const int   m_nSmallScaleSize = 5;
		private const int   m_nSmallGridSize  = 10;
		private const int   m_nTimePos        = m_nSmallGridSize * 3;
		private const int   m_nLabelPos       = m_nSmallGridSize * 9 / 2;
		#endregion

		#region internal variables
		/// <summary>
		/// Selection flags: a selected measurement shows its handles and is painted last. Each
		/// Select* method clears the previously selected measurement before setting its own flag.
		/// </summary>
		private bool m_b4PointSelected   = false;
		private bool m_b6PointSelected   = false;
		private bool m_bELCursorSelected = false;
		private bool m_bULMaskSelected   = false;
		private bool m_bSlopeSelected    = false;
		private bool m_bHorzHistSelected = false;
		private bool m_bVertHistSelected = false;

		private bool m_b4Point1       = false;  // first point of 4-point
		private bool m_b4Point2       = false;  // second point of 4-point
		private bool m_b4Point3       = false;  // third  point of 4-point
		private bool m_b4Point4       = false;  // fourth point of 4-point
		private bool m_b4PointDrag    = false;  // when user drags 4-point

		/// <summary>
		/// Per-vertex grab flags for the six-point polygon, indexed like m_a6Points, plus the flag
		/// for moving the whole shape.
		/// </summary>
		private bool m_b6Point1       = false;
		private bool m_b6Point2       = false;
		private bool m_b6Point3       = false;
		private bool m_b6Point4       = false;
		private bool m_b6Point5       = false;
		private bool m_b6Point6       = false;
		private bool m_b6PointDrag    = false;
		
		/// <summary>
		/// Drag-in-progress flags for the other measurements. MouseDown sets one of them before
		/// returning, MouseMove acts on it, and ResetAllFlags clears them on MouseUp.
		/// </summary>
		private bool m_bELCursorDrag  = false;
		
		private bool m_bUpperMaskDrag = false;
		private bool m_bLowerMaskDrag = false;
		
		private bool m_bSlopePoint1   = false;
		private bool m_bSlopePoint2   = false;
		private bool m_bSlopeDrag     = false;
		
		private bool m_bHorzHistDrag  = false;
		private bool m_bVertHistDrag  = false;

		/// <summary>
		/// Tracking-rectangle handles, numbered clockwise from top-left: 1 top-left, 2 top middle,
		/// 3 top-right, 4 right middle, 5 bottom-right, 6 bottom middle, 7 bottom-left, 8 left
		/// middle. This matches the tests in MouseDown.
		/// </summary>
		private bool m_bDragRect1   = false;
		private bool m_bDragRect2   = false;
		private bool m_bDragRect3   = false;
		private bool m_bDragRect4   = false;
		
		private bool m_bDragRect5   = false;
		private bool m_bDragRect6   = false;
		private bool m_bDragRect7   = false;
		private bool m_bDragRect8   = false;

		/// <summary>
		/// m_bDragRectAll moves the whole rectangle, m_bRectDrag means a new rectangle is being
		/// rubber-banded, and m_bRectVisible means a finished rectangle stays on screen with
		/// handles.
		/// </summary>
		private bool m_bDragRectAll = false;
		private bool m_bRectDrag    = false;
		private bool m_bRectVisible = false;
		
		/// <summary>
		/// Rectangle edges in pixels. SetDragRectValues and AdjustDragRectPoints keep X1 &lt;= X2
		/// and Y1 &lt;= Y2, and the SetDrawRect* setters clamp each edge to the plot.
		/// </summary>
		private int  m_nDrawRectX1  = 0;
		private int  m_nDrawRectY1  = 0;
		private int  m_nDrawRectX2  = 0;
		private int  m_nDrawRectY2  = 0;
		
		/// <summary>
		/// Middle-handle coordinates, set by the paint handler. A value of 0 means that side is 20
		/// pixels or shorter and has no middle handle, so MouseDown and MouseMove skip those
		/// handles.
		/// </summary>
		private int  m_nDrawRectMidX  = 0;
		private int  m_nDrawRectMidY  = 0;
		
		/// <summary>
		/// True when the rectangle was drawn left to right. It flips whenever a drag carries one
		/// vertical edge across the other, and GetZoomBoundary passes it out.
		/// </summary>
		private bool m_bDragPositive = false;
		
		/// <summary>
		/// Drag anchor. MouseMove takes the step as anchor minus pointer and moves the anchor to
		/// the pointer after each accepted step, so every move event applies only the increment
		/// since the last one.
		/// </summary>
		private int  m_nMouseDownX  = 0;
		private int  m_nMouseDownY  = 0;
		private int  m_nMouseUpX    = 0;
		private int  m_nMouseUpY    = 0;
		
		private int  m_nXDiff = 0;  // Difference between current position and the actual place clicked
		private int  m_nYDiff = 0;
		
		/// <summary>
		/// Shared pen; each drawing method sets its colour before use.
		/// </summary>
		private Pen  m_objPen = null;
		
		/// <summary>
		/// Owning window, taken as the parent of this control's parent. It receives pane updates,
		/// readouts and zoom commands.
		/// </summary>
		private BsMainWindowForm	m_objMainWnd = null;

		/// <summary>
		/// m_objGridImage holds the background, axes and grid, and m_objEyeImage is a copy of it
		/// with hits and labels. Image is assigned clones of these, never the fields themselves.
		/// </summary>
		private Bitmap        m_objGridImage = null;
		private Bitmap        m_objEyeImage  = null;
		/// <summary>
		/// Supplied through AnalysedShowList. When it is null or empty, ReDrawImage shows only the
		/// grid and the paint handler draws no overlays.
		/// </summary>
		private ArrayList     m_aAnalysedShowList  = null;
		
		/// <summary>
		/// Polygon vertices in screen pixels. The four-point order is upper-left, upper-right,
		/// lower-right, lower-left. The six-point order is upper-left, upper-right, middle-right,
		/// lower-right, lower-left, middle-left, as filled by Initialize4Point and
		/// Initialize6Point.
		/// </summary>
		private Point[]       m_a4Points = new Point[4];
		private Point[]       m_a6Points = new Point[6];
				
		/// <summary>
		/// Screen pixel centre of the eye-limit cursor.
		/// </summary>
		private int 					m_nELCursorTime = 0;
		private int						m_nELCursorVolt = 0;
		
		/// <summary>
		/// Screen y of the two mask lines. Mask drags in MouseMove keep the upper one at a smaller
		/// y than the lower one.
		/// </summary>
		private int				    m_nUpperMask = 0;
		private int             m_nLowerMask = 0;
		
		/// <summary>
		/// Screen pixel endpoints of the slope line.
		/// </summary>
		private int				    m_nSlopePoint1Time = 0;
		private int             m_nSlopePoint1Volt = 0;
		private int             m_nSlopePoint2Time = 0;
		private int             m_nSlopePoint2Volt = 0;
		
    	/// <summary>
    	/// Screen y of the horizontal histogram line.
    	/// </summary>
    	private int             m_nVoltLevel = 0;
    	
		/// <summary>
		/// Screen x of the vertical histogram line.
		/// </summary>
		private int             m_nTimeLevel = 0;

		/// <summary>
		/// Current objects taken from BsComponentManager by SetCurrentInfo; the time and volt
		/// settings are read from the eye properties at that moment.
		/// </summary>
		private BsSetup         m_objSetup         = null;
		private BsEyeData       m_objEyeData       = null;
		private BsEyeProperties	m_objEyeProp       = null;
		private BsMeasurementProperties m_objMeasurementProp = null;
		private VisualSettings  m_objTimeSettings  = null;
		private VisualSettings	m_objVoltSettings  = null;
		private Color        	m_objAxisColor     = Color.Olive;
		private Color        	m_objLabelColor    = Color.White;
		private Color        	m_objBkColor       = Color.Black;
		/// <summary>
		/// Pixels per data cell on each axis, never below 1. Scroll positions are stored in cells,
		/// so every change of these values rescales the scroll.
		/// </summary>
		private int          	m_nXDotsPerPoint   = 1;
		private int          	m_nYDotsPerPoint   = 1;
		/// <summary>
		/// Cell offsets, computed as the settings offset divided by the resolution. They are
		/// subtracted from the column index and added to the row index when hits are read.
		/// </summary>
		private int          	m_nXOffset         = 0;
		private int          	m_nYOffset         = 0;
		/// <summary>
		/// Visible cell range, computed as (settings bound - data minimum) / resolution and
		/// truncated. Example: time minimum 20, data minimum 0 and resolution 2 give m_nXMin 10.
		/// </summary>
		private int          	m_nXMin            = 0;
		private int          	m_nYMin            = 0;
		private int          	m_nXMax            = 0;
		private int          	m_nYMax            = 0;
		/// <summary>
		/// Right edge and top edge of the plotted cells, left by ReDrawImage's loops. Hit tests,
		/// drag bounds and overlay lines use them, so they reflect the last ReDrawImage.
		/// </summary>
		private int          	m_nXDotPos         = 0;
		private int          	m_nYDotPos         = 0;
		/// <summary>
		/// Scroll offsets in cells, set from pixel positions by SetHorzScrollPos and
		/// SetVertScrollPos.
		/// </summary>
		private int          	m_nHorzScrollPos   = 0;
		private int          	m_nVertScrollPos   = 0;

		/// <summary>
		/// Controls whether DrawGraticules adds the full grid lines.
		/// </summary>
		private bool          m_bShowGratitule = true;
		
		/// <summary>
		/// Hit-test regions for the polygon bodies; they are rebuilt whenever the vertices change.
		/// </summary>
		private Region        m_obj4PointRegion = null;
		private Region        m_obj6PointRegion = null;
		
		/// <summary>
		/// Rectangle of plotted cells from ReDrawImage, used as the paint clip and as the
		/// invalidation area.
		/// </summary>
		private Region        m_objDrawRegion = null;

		/// <summary>
		/// Cursor to restore when the pointer comes back inside the plot during a drag.
		/// </summary>
		private System.Windows.Forms.Cursor  m_objBackupCursor      = null;
		
		/// <summary>
		/// While true, MouseEnter does not take focus.
		/// </summary>
		private bool					m_bMeasurementToolBarShown = false;

		#endregion

		#region constructor
		/// <summary>
		/// Setup is done in Initialize rather than here, because it needs the parent chain and the
		/// current data.
		/// </summary>
		public BsEyeDiagram()
		{}
		#endregion
		

		#region public methods
  /// <summary>
  /// Attaches the mouse, paint and resize handlers and builds the first grid image. It must run
  /// once the control sits two levels below a BsMainWindowForm; each further call attaches the
  /// handlers again. Like the other methods here, it only traces exceptions.
  /// </summary>
  public void Initialize()
  {
   try
   {
    
    // Settings are loaded only when an instrument exists; otherwise the data fields stay null
    // until SetCurrentInfo runs.
    BsInstrument objInstrument = BsComponentManager.CurrentInstrument;
				
    if(objInstrument != null)
    {
     SetCurrentInfo();
    }
    
    this.MouseUp      += new MouseEventHandler(EyeDiagram_MouseUp);
    this.MouseMove    += new MouseEventHandler(EyeDiagram_MouseMove);
    this.MouseDown    += new MouseEventHandler(EyeDiagram_MouseDown);
    this.MouseEnter   += new System.EventHandler(EyeDiagram_MouseEnter);
   	this.MouseLeave   += new System.EventHandler(EyeDiagram_MouseLeave);
   	
    this.Paint        += new PaintEventHandler(EyeDialgram_Paint);

    // The pen must exist before EyeAreaSetup, because DrawGraticules draws with it.
    m_objPen     = new Pen(Color.Black);
    
    // The cast throws if the grandparent is not a BsMainWindowForm; the catch then skips the grid
    // setup and the resize hookup.
    m_objMainWnd = (BsMainWindowForm)Parent.Parent;

    EyeAreaSetup(false);
    
    this.Resize += new EventHandler(EyeDiagram_Resize);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - Initialize " + exc.Message);
   }
  }

		

		
		/// <summary>
		/// Takes keyboard focus when the pointer enters, unless the measurement toolbar is shown.
		/// </summary>
		private void EyeDiagram_MouseEnter(object sender, System.EventArgs e)
		{
  		if(!m_bMeasurementToolBarShown)
  		{
  		 this.Focus();
  		}
		}

		/// <summary>
		/// When the pointer leaves with data loaded, refreshes the readout through the main
		/// window's parameterless UpdateCursorPosition.
		/// </summary>
		private void EyeDiagram_MouseLeave(object sender, System.EventArgs e)
		{
		 try
		 {
  		 if(BsComponentManager.CurrentData == null)
  		 {
  		  return;
  		 }
  		 
   		m_objMainWnd.UpdateCursorPosition();
		 }
		 catch( Exception exc)
		 {
		  Trace.WriteLine("BsEyeDiagram - EyeDiagram_MouseLeave " + exc.Message);
		 }
		}


  /// <summary>
  /// Derives the cell ranges, pixels per cell and cell offsets from the settings and data, then
  /// refreshes results. During analysis only the eye-limit cursor is recomputed; otherwise every
  /// measurement is. Scroll is converted to pixels with the old zoom and back to cells with the new
  /// one, so the pixel scroll is kept. Example: 4 cells at 5 px is 20 px, which becomes 10 cells at
  /// 2 px.
  /// </summary>
  public void InitializeEyeParameters(bool p_bAnalysisProgress)
  {
   try
   {
    // Truncating conversion of each settings bound to a cell index. A zero resolution throws here,
    // and the catch skips the rest of the method.
    m_nXMin = (int)((m_objTimeSettings.SettingsMin - m_objEyeData.MinTime) / m_objEyeData.HorzResolution);
			  m_nXMax = (int)((m_objTimeSettings.SettingsMax - m_objEyeData.MinTime) / m_objEyeData.HorzResolution);
			  m_nYMin = (int)((m_objVoltSettings.SettingsMin - m_objEyeData.MinVolt) / m_objEyeData.VertResolution);
			  m_nYMax = (int)((m_objVoltSettings.SettingsMax - m_objEyeData.MinVolt) / m_objEyeData.VertResolution);
			  // Cells to pixels, using the zoom that is about to be replaced.
			  m_nHorzScrollPos *= m_nXDotsPerPoint;
			  if (m_objTimeSettings.SettingsPerDiv != 0)
			  {
				 // Pixels per data point is one grid division (50 px) times the resolution,
				 // divided by the time per division. Example: resolution 1 and 10 per division
				 // gives 5 px per point. The int cast truncates, and a fraction below 1 is raised to 1.
				 m_nXDotsPerPoint = Math.Max(1, (int)(GRID_SIZE * m_objEyeData.HorzResolution / (m_objTimeSettings.SettingsPerDiv)));
			  }
			  else
			  {
				 // A zero per-division value falls back to 1 pixel per cell instead of dividing by
				 // zero.
				 m_nXDotsPerPoint = 1;
			  }
			  // Pixels back to cells with the new zoom; integer division drops any remainder.
			  m_nHorzScrollPos /= m_nXDotsPerPoint;
			  // Same rescaling on the vertical axis.
			  m_nVertScrollPos *= m_nYDotsPerPoint;
			  if (m_objVoltSettings.SettingsPerDiv != 0)
			  {
				 m_nYDotsPerPoint = Math.Max(1, (int)(GRID_SIZE * m_objEyeData.VertResolution / (m_objVoltSettings.SettingsPerDiv)));
			  }
			  else
			  {
				 m_nYDotsPerPoint = 1;
			  }
			  m_nVertScrollPos /= m_nYDotsPerPoint;
			  
			  // Offsets become cells; for example, an offset of 6 with resolution 2 shifts by 3
			  // cells.
			  m_nXOffset = (int)(m_objEyeProp.TimeSettings.SettingsOffset / m_objEyeData.HorzResolution);
			  m_nYOffset = (int)(m_objEyeProp.VoltSettings.SettingsOffset / m_objEyeData.VertResolution);

			  // Analysis in progress: only the eye-limit cursor scan is refreshed.
			  if(p_bAnalysisProgress)
			  {
			   CalculateELCursorResults();
			  }
			  else
			  {
			   CalculateMeasurements();
			  }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - InitializeEyeParameters " + exc.Message);
   }
  }


  /// <summary>
  /// Clears every drag flag and is called at the end of MouseUp, so MouseMove stays idle until the
  /// next press picks a target. Selection flags, m_bRectDrag and m_bRectVisible are left unchanged.
  /// </summary>
  public void ResetAllFlags()
  {
   try
   {
    m_b4Point1		  = false;
    m_b4Point2		  = false;
    m_b4Point3		  = false;
    m_b4Point4		  = false;
    m_b4PointDrag   = false;
    
    m_b6Point1       = false;
    m_b6Point2       = false;
    m_b6Point3       = false;
    m_b6Point4       = false;
    m_b6Point5       = false;
    m_b6Point6       = false;
    m_b6PointDrag    = false;

    m_bELCursorDrag  = false;
		
    m_bLowerMaskDrag = false;
    m_bUpperMaskDrag = false;
		
    m_bSlopePoint1   = false;
    m_bSlopePoint2   = false;
    m_bSlopeDrag     = false;
				
    m_bHorzHistDrag  = false;
    m_bVertHistDrag  = false;

 			
    m_bDragRect1   = false;
    m_bDragRect2   = false;
    m_bDragRect3   = false;
    m_bDragRect4   = false;
    m_bDragRect5   = false;
    m_bDragRect6   = false;
    m_bDragRect7   = false;
    m_bDragRect8   = false;
    
    m_bDragRectAll = false;
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - ResetAllFlags " + exc.Message);
   }
  }

  /// <summary>
  /// Copies the graticule and background colours and the grid switch from the eye properties, and
  /// picks a label colour that stands out from the background.
  /// </summary>
  public void SetProperties()
  {
   try
   {
    m_objAxisColor = m_objEyeProp.GraticuleColor;
    m_objBkColor   = m_objEyeProp.BkColor;
    
    // The channels are combined with bitwise OR, so the value is at most 255 and is compared with
    // 192. Example: black (0,0,0) gives 0 and white labels; (200,0,0) gives 200 and black labels.
    int nSum = m_objBkColor.R | m_objBkColor.G | m_objBkColor.B;
    
    if(nSum < 3 * 64)
    {
     m_objLabelColor = Color.White;
    }                          
    else
    {
     m_objLabelColor = Color.Black;
    }

    m_bShowGratitule = m_objEyeProp.ShowGraticule;
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SetProperties " + exc.Message);
   }
   
  } 

  /// <summary>
  /// Fetches the current setup, eye data, eye properties and measurement properties, then refreshes
  /// colours. It must run before any method that reads these fields.
  /// </summary>
  public void SetCurrentInfo()
  {
   try
   {
    m_objSetup           = BsComponentManager.CurrentSetup;
    m_objEyeData         = BsComponentManager.CurrentEyeData;
    m_objEyeProp         = BsComponentManager.CurrentEyeProperties;
    m_objMeasurementProp = BsComponentManager.CurrentMeasurementProperties;
    m_objTimeSettings    = m_objEyeProp.TimeSettings;
    m_objVoltSettings    = m_objEyeProp.VoltSettings;

    SetProperties();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SetCurrentInfo " + exc.Message);
   }
  }

  /// <summary>
  /// Each single-setting change recomputes only its own derived value, hides the tracking
  /// rectangle, redraws the hits and moves the overlays to their new screen positions.
  /// </summary>
  public void TimeMinChanged()
  {
   try
   {
    m_nXMin = (int)((m_objTimeSettings.SettingsMin - m_objEyeData.MinTime) / m_objEyeData.HorzResolution);
   
    SetRectVisisble(false);

    ReDrawImage();
    
    InitializeMeasurements();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - TimeMinChanged " + exc.Message);
   }
  }

  /// <summary>
  /// Upper time bound changed; m_nXMax limits how many columns are plotted.
  /// </summary>
  public void TimeMaxChanged()
  {
   try
   {
    m_nXMax = (int)((m_objTimeSettings.SettingsMax - m_objEyeData.MinTime) / m_objEyeData.HorzResolution);
   
    SetRectVisisble(false);

    ReDrawImage();
    
    InitializeMeasurements();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - TimeMaxChanged " + exc.Message);
   }
  }
  
  /// <summary>
  /// Rescales the horizontal scroll across the zoom change, as InitializeEyeParameters does. With a
  /// zero per-division value, the zoom and the image are left alone but the overlays are still
  /// repositioned.
  /// </summary>
  public void TimePerDivChanged()
  {
   try
   {
    SetRectVisisble(false);

    if(m_objTimeSettings.SettingsPerDiv != 0)
    {
     m_nHorzScrollPos *= m_nXDotsPerPoint;
    
     m_nXDotsPerPoint = Math.Max(1, (int)(GRID_SIZE * m_objEyeData.HorzResolution / (m_objTimeSettings.SettingsPerDiv)));
    
     m_nHorzScrollPos   /= m_nXDotsPerPoint;

     ReDrawImage();
    }
    
    InitializeMeasurements();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - TimePerDivChanged " + exc.Message);
   }
  } 
  
  /// <summary>
  /// New time offset in cells; the image is redrawn because hits are now read from shifted columns.
  /// </summary>
  public void TimeOffsetChanged()
  {
   try
   {
    m_nXOffset = (int)(m_objEyeProp.TimeSettings.SettingsOffset / m_objEyeData.HorzResolution);
    
    SetRectVisisble(false);

    ReDrawImage();
    
    InitializeMeasurements();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - TimeOffsetChanged " + exc.Message);
   }
  }

  /// <summary>
  /// Lower voltage bound changed; m_nYMin also moves the first data row ReDrawImage reads.
  /// </summary>
  public void VoltMinChanged()
  {
   try
   {
    m_nYMin = (int)((m_objVoltSettings.SettingsMin - m_objEyeData.MinVolt) / m_objEyeData.VertResolution);

    SetRectVisisble(false);

    ReDrawImage();
    
    InitializeMeasurements();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - VoltMinChanged " + exc.Message);
   }
  }

  /// <summary>
  /// Upper voltage bound changed; m_nYMax limits how many rows are plotted.
  /// </summary>
  public void VoltMaxChanged()
  {
   try
   {
    m_nYMax = (int)((m_objVoltSettings.SettingsMax - m_objEyeData.MinVolt) / m_objEyeData.VertResolution);

    SetRectVisisble(false);
    
    ReDrawImage();
    
    InitializeMeasurements();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - VoltMaxChanged " + exc.Message);
   }
  }
  
  /// <summary>
  /// Vertical counterpart of TimePerDivChanged.
  /// </summary>
  public void VoltPerDivChanged()
  {
   try
   {
    SetRectVisisble(false);

    if(m_objVoltSettings.SettingsPerDiv != 0)
    {
     m_nVertScrollPos *= m_nYDotsPerPoint;
    
     m_nYDotsPerPoint = Math.Max(1, (int)(GRID_SIZE * m_objEyeData.VertResolution / (m_objVoltSettings.SettingsPerDiv)));
    
     m_nVertScrollPos   /= m_nYDotsPerPoint;

     ReDrawImage();
    }
    
    InitializeMeasurements();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - VoltPerDivChanged " + exc.Message);
   }
  } 
  
  /// <summary>
  /// New voltage offset in cells, added to the row index when hits are read.
  /// </summary>
  public void VoltOffsetChanged()
  {
   try
   {
    m_nYOffset = (int)(m_objEyeProp.VoltSettings.SettingsOffset / m_objEyeData.VertResolution);
   
    SetRectVisisble(false);

    ReDrawImage();
    
    InitializeMeasurements();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - VoltOffsetChanged " + exc.Message);
   }
  }

  /// <summary>
  /// Takes a scroll position in pixels, stores it in cells, and returns true when the view moved;
  /// the caller redraws. Example at 5 px per cell, current cell 4 (20 px): 22 gives cell 4 and
  /// returns false. 19 is one pixel off and not on a boundary, so the cell becomes 3 but false is
  /// returned. 25 gives cell 5, hides the rectangle, repositions the overlays and returns true.
  /// </summary>
  public bool SetHorzScrollPos(int p_nHorzScrollPos)
  {
   try
   {
    if(m_nHorzScrollPos == p_nHorzScrollPos / m_nXDotsPerPoint)
    {
     return false;
    }

    if((Math.Abs(m_nHorzScrollPos * m_nXDotsPerPoint - p_nHorzScrollPos) == 1) && ((p_nHorzScrollPos % m_nXDotsPerPoint) != 0))
    {
     m_nHorzScrollPos = p_nHorzScrollPos / m_nXDotsPerPoint;
     return false;
    }

    m_nHorzScrollPos = p_nHorzScrollPos / m_nXDotsPerPoint;
    
    SetRectVisisble(false);

    InitializeMeasurements();

    return true;
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SetHorzScrollPos " + exc.Message);
    return false;
   }
  }

  /// <summary>
  /// Vertical twin of SetHorzScrollPos, with the same cell rounding and one-pixel rule.
  /// </summary>
  public bool SetVertScrollPos(int p_nVertScrollPos)
  {
   try
   {
    if(m_nVertScrollPos == p_nVertScrollPos / m_nYDotsPerPoint)
    {
     return false;
    }
    
    
    if((Math.Abs(m_nVertScrollPos * m_nYDotsPerPoint - p_nVertScrollPos) == 1) && ((p_nVertScrollPos % m_nYDotsPerPoint) != 0))
    {
     m_nVertScrollPos = p_nVertScrollPos / m_nYDotsPerPoint;
     return false;
    }

    m_nVertScrollPos = p_nVertScrollPos / m_nYDotsPerPoint;
    
    SetRectVisisble(false);

    InitializeMeasurements();

    return true;
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SetVertScrollPos " + exc.Message);
    return false;
   }
  }

  
  /// <summary>
  /// Builds the displayed bitmap. It clones the grid, paints each cell with a positive hit count as
  /// a block coloured by HitColor, records the plot region, draws the clock marker, overlays the
  /// highlighted channel, writes the axis labels and swaps the result into Image. Row indices grow
  /// toward lower voltage, so the loop starts at the row for the bottom of the view and decrements
  /// it as the pixel y moves up.
  /// </summary>
  public void ReDrawImage()
  {
   try
   {
#region variables
    int nEachPointHeight  = 0;
    int nEachPointWidth   = 0;
    int nSamplesPerRow = 0;
    int ntmpHeight    = 0;
    int ntmpWidth     = 0;
    int ii        = 0;
		int kk = 0;
    int mm = 0;
    int nWidth        = Width;
    int nHeight       = Height;
    int nScanImage    = 0;
    uint nEachHit     = 0;
    
    
    Graphics   objImageScreen = null;
    
    SolidBrush objHitBrush = new SolidBrush(Color.White);
    
    Font       objFontType = new Font("Courier New", 8);
#endregion
    
    // The control is too small for the axis and one grid step, so Image is left as it is.
    if(nWidth < AXIS_SIZE || nHeight < GRID_SIZE)
    {
     objFontType.Dispose();
     objHitBrush.Dispose();
     return;
    }

				
    // Without data or a show list, only the bare grid is shown.
    if(!m_objEyeData.HasData || m_aAnalysedShowList==null || m_aAnalysedShowList.Count == 0)
    {
     Image = (Bitmap)m_objGridImage.Clone();
     objFontType.Dispose();
     objHitBrush.Dispose();
     return;
    }

    // The previous eye bitmap is released before being replaced; Image holds its own clone.
    if(m_objEyeImage != null)
    {
     m_objEyeImage.Dispose();
    }
    m_objEyeImage = (Bitmap)m_objGridImage.Clone();

    objImageScreen = Graphics.FromImage(m_objEyeImage);

    // Visible cell counts, cut to what fits: rows between the baseline and the clock strip,
    // columns right of the axis. Example: Height 400 at 2 px per cell allows (400 - 50 - 30) / 2 =
    // 160 rows.
    ntmpHeight = m_nYMax - m_nYMin;
    ntmpWidth = m_nXMax - m_nXMin;

    if(Height - GRID_SIZE - CLOCK_SIZE < ntmpHeight * m_nYDotsPerPoint)
    {
     ntmpHeight = (Height - GRID_SIZE - CLOCK_SIZE) / m_nYDotsPerPoint;
    }
    
    if(Width - AXIS_SIZE < ntmpWidth * m_nXDotsPerPoint)
    {
     ntmpWidth = (Width - AXIS_SIZE) / m_nXDotsPerPoint;
    }
    
    // Data row shown on the bottom pixel row. Example: 200 rows per column, m_nYMin 10 and scroll
    // 5 give 200 - 10 - 5 - 1 = 184.
    nSamplesPerRow = m_objEyeData.SamplesPerCol - m_nYMin - m_nVertScrollPos - 1;
    
  
   	// Drawing starts on the pixel row just above the baseline.
   	m_nYDotPos = Height-GRID_SIZE-1;
   	m_nXDotPos = AXIS_SIZE;

    
    for(nEachPointHeight = ntmpHeight; nEachPointHeight > 0; nEachPointHeight --)
    {
     // Each row restarts one pixel left of AXIS_SIZE, on the axis line itself.
     m_nXDotPos = AXIS_SIZE - 1;
     
    	for(nEachPointWidth = m_nXMin; nEachPointWidth < ntmpWidth + m_nXMin; nEachPointWidth ++)
    	{
       // The column index is shifted by the scroll and the time offset, and the row index by the
       // voltage offset.
       nEachHit = m_objEyeData.HitAt(nSamplesPerRow + m_nYOffset, 
                                     nEachPointWidth + m_nHorzScrollPos - m_nXOffset);

       
       if(nEachHit > 0)
       {
        for(kk = 0; kk < m_nXDotsPerPoint; kk ++)
        {
         for(mm = 0; mm < m_nYDotsPerPoint; mm ++)
         {
          // Fills the cell block: x grows right and y grows upward from the row's bottom pixel.
          m_objEyeImage.SetPixel(m_nXDotPos + kk,
                                 m_nYDotPos - mm,
                                 m_objEyeProp.HitColor(nEachHit));
         }
        }
       }
			  	m_nXDotPos += m_nXDotsPerPoint;
    	}
			  m_nYDotPos -= m_nYDotsPerPoint;
			  nSamplesPerRow --;
    }
    

    // After the loops, m_nXDotPos is one past the last column and m_nYDotPos is above the last row
    // drawn. The region therefore spans the plotted cells from AXIS_SIZE - 1 to the baseline.
    m_objDrawRegion = new Region(new Rectangle(AXIS_SIZE - 1,
                                               m_nYDotPos,
                                               m_nXDotPos - AXIS_SIZE + 1,
                                               Height - GRID_SIZE - m_nYDotPos));

    
    // The clock marker needs room above the plot, so it is skipped unless the baseline lies below
    // m_nTimePos.
    if(Height - GRID_SIZE > m_nTimePos)
    {
    // Draw Clock Position
        objHitBrush.Color = m_objEyeProp.ClockColor;
        m_objPen.Color = m_objEyeProp.ClockColor;
     // Screen x of the trigger: the trigger cell, minus the first visible cell and the scroll,
     // times pixels per cell, after the axis. Example: trigger 40, first cell 10, scroll 5 and 2
     // px per cell give 50 + 25 * 2 = 100.
     ii = AXIS_SIZE + (int)(m_objEyeData.TriggerPosition - (m_objTimeSettings.SettingsMin - m_objEyeData.MinTime) / m_objEyeData.HorzResolution - m_nHorzScrollPos) * 
      m_nXDotsPerPoint;

     // Rising edge inside the view draws a step: a low line at y 20 from the axis to the trigger,
     // a vertical line at the trigger, and a high line at y 5 to the right edge. Outside the view,
     // an arrowhead points to the side where the trigger lies.
     if(m_objEyeData.AnalysedClockEdge == ClockEdgeSelection.RISING)
     {
      // Trigger left of the view: the arrowhead tip is at AXIS_SIZE + 1, with the label to its
      // right.
      if(ii < AXIS_SIZE)
      {
       objImageScreen.DrawLine(m_objPen, 
                               AXIS_SIZE + m_nSmallGridSize,
                               m_nSmallScaleSize,
                               m_nXDotPos,
                               m_nSmallScaleSize);
                               
					   objImageScreen.DrawLine(m_objPen,
					                       AXIS_SIZE + 1,
								 m_nSmallGridSize + 2,
								 AXIS_SIZE + 8,
								 m_nSmallScaleSize);
					   objImageScreen.DrawLine(m_objPen,
					                       AXIS_SIZE + 1,
								 m_nSmallGridSize + 2,
								 AXIS_SIZE + 8,
								 CLOCK_LABEL_HEIGHT - 1);

					   objImageScreen.DrawString("Clock",
					                       objFontType,
							       objHitBrush,
							       AXIS_SIZE + 12,
							       m_nSmallScaleSize);
      }
      else if(ii > m_nXDotPos)
      {
       objImageScreen.DrawLine(m_objPen,
                               AXIS_SIZE,
                               CLOCK_LABEL_HEIGHT,
			       m_nXDotPos-m_nSmallGridSize,
                               CLOCK_LABEL_HEIGHT);
       objImageScreen.DrawLine(m_objPen, 
			       m_nXDotPos - 1,
                               m_nSmallGridSize + 2,
			       m_nXDotPos - 8,
                               m_nSmallScaleSize );
       objImageScreen.DrawLine(m_objPen, 
			       m_nXDotPos - 1,
                               m_nSmallGridSize + 2,
			       m_nXDotPos - 8,
                               CLOCK_LABEL_HEIGHT - 1);

		   objImageScreen.DrawString("Clock",
					     objFontType,
				     objHitBrush,
				     m_nXDotPos - CLOCK_LABEL_WIDTH,
				     m_nSmallScaleSize);

      }
      else
      {
       objImageScreen.DrawLine(m_objPen,
                               AXIS_SIZE,
			       m_nSmallScaleSize * 4,
                               ii, 
			       m_nSmallScaleSize * 4);
       objImageScreen.DrawLine(m_objPen,
                               ii, 
			       m_nSmallScaleSize,
                               ii, 
			       m_nSmallScaleSize*4);
       objImageScreen.DrawLine(m_objPen,
                               ii, 
			       m_nSmallScaleSize, 
			       m_nXDotPos, 
			       m_nSmallScaleSize);

		   objImageScreen.DrawString("Clock",
					     objFontType,
				     objHitBrush,
				       ii,
				     m_nSmallScaleSize);

      }
     }
     else
     {
      // Falling edge: the same three placements, with the step drawn from the high line down to
      // the low line.
      if(ii < AXIS_SIZE)
      {
       objImageScreen.DrawLine(m_objPen,
                               AXIS_SIZE + m_nSmallGridSize,
			       CLOCK_LABEL_HEIGHT,
			       m_nXDotPos, 
			       CLOCK_LABEL_HEIGHT);
       objImageScreen.DrawLine(m_objPen,
			       AXIS_SIZE + 1,
			       m_nSmallGridSize + 2,
			       AXIS_SIZE + 8,
			       m_nSmallScaleSize );
       objImageScreen.DrawLine(m_objPen,
			       AXIS_SIZE + 1,
			       m_nSmallGridSize + 2,
			       AXIS_SIZE + 8,
			       CLOCK_LABEL_HEIGHT - 1);

		   objImageScreen.DrawString("Clock",
					     objFontType,
				     objHitBrush,
				     AXIS_SIZE + m_nSmallGridSize,
				     m_nSmallScaleSize);
      }
      else if(ii > m_nXDotPos)
      {
       objImageScreen.DrawLine(m_objPen,
                               AXIS_SIZE,
			       m_nSmallScaleSize,
                               m_nXDotPos - m_nSmallGridSize, 
			       m_nSmallScaleSize);
       objImageScreen.DrawLine(m_objPen, 
			       m_nXDotPos - 1,
			       m_nSmallGridSize + 2,
                               m_nXDotPos - 8,
			       m_nSmallScaleSize);
       objImageScreen.DrawLine(m_objPen, 
			       m_nXDotPos - 1,
			       m_nSmallGridSize + 2,
                               m_nXDotPos - 8,
			       CLOCK_LABEL_HEIGHT - 1);

		   objImageScreen.DrawString("Clock",
					     objFontType,
				     objHitBrush,
				     m_nXDotPos - CLOCK_LABEL_WIDTH,
				     m_nSmallScaleSize * 1);
      }
      else
      {
       objImageScreen.DrawLine(m_objPen, 
			       AXIS_SIZE, 
			       m_nSmallScaleSize,
                               ii, 
			       m_nSmallScaleSize);
       objImageScreen.DrawLine(m_objPen, 
			       ii, 
			       m_nSmallScaleSize, 
			       ii, 
			       CLOCK_LABEL_HEIGHT);
       objImageScreen.DrawLine(m_objPen,
                               ii, 
			       CLOCK_LABEL_HEIGHT, 
			       m_nXDotPos, 
			       CLOCK_LABEL_HEIGHT);

		   objImageScreen.DrawString("Clock",
					     objFontType,
				     objHitBrush,
				       ii,
				     m_nSmallScaleSize);

      }
     }
    }

    // Highlight pass: redraws the cells where the chosen channel has hits in the highlight colour,
    // using the main pass's geometry. It is skipped when HighlightChannel is "None" or
    // GetChannelPos returns -1.
    if(m_objMainWnd.HighlightChannel != "None")
    {
     nScanImage = m_objEyeData.GetChannelPos(m_objMainWnd.HighlightChannel);
     
     if(nScanImage != -1)
     {
      int nChannelHit = 0;
      Color objHighlightColor = m_objEyeProp.HighlightColor;

      // Loop state is reset so the highlight blocks land on the same pixels as the main pass.
      nSamplesPerRow = m_objEyeData.SamplesPerCol - m_nYMin - m_nVertScrollPos - 1;
    
      m_nYDotPos = Height-GRID_SIZE-1;
      m_nXDotPos = AXIS_SIZE;
      
      for(nEachPointHeight = ntmpHeight; nEachPointHeight > 0; nEachPointHeight --)
      {
       m_nXDotPos = AXIS_SIZE - 1;
       
       for(nEachPointWidth = m_nXMin; nEachPointWidth < ntmpWidth + m_nXMin; nEachPointWidth ++)
       {
        nChannelHit = m_objEyeData.ChannelHitAt(nScanImage, 
                                             nSamplesPerRow + m_nYOffset, 
                                             nEachPointWidth + m_nHorzScrollPos - m_nXOffset);

        if(nChannelHit > 0)
        {
         for(kk = 0; kk < m_nXDotsPerPoint; kk ++)
         {
          for(mm = 0; mm < m_nYDotsPerPoint; mm ++)
          {
           m_objEyeImage.SetPixel(m_nXDotPos + kk,
                                  m_nYDotPos - mm,
                                  objHighlightColor);
          }
         }
        }
        
		      	m_nXDotPos += m_nXDotsPerPoint;
       }
       
		      m_nYDotPos -= m_nYDotsPerPoint;
		      nSamplesPerRow --;
      }
     }
    }

    objHitBrush.Color = m_objLabelColor;
    decimal nLevel;
    String strPerDiv, strMax;
    
    
    // Time labels start at the value of the first plotted column and add one per-division step
    // every GRID_SIZE pixels until past the plot's right edge.
    decimal nLabelString = GetActualX(AXIS_SIZE - 1);
    
    int nitmpx = m_nLabelPos;
    int nitmpy = Height - m_nLabelPos;
    
    // The unit text comes from the max setting, or from the min when max is zero; the numeric part
    // is not used.
    if(m_objTimeSettings.SettingsMax == 0)
    {
     HelperFunctions.ParseToValueAndUnit(m_objTimeSettings.SettingsMin, out nLevel, out strPerDiv);
    }
    else
    {
     HelperFunctions.ParseToValueAndUnit(m_objTimeSettings.SettingsMax, out nLevel, out strPerDiv);
    }

    while(nitmpx < m_nXDotPos + m_nLabelPos)
    {
     objImageScreen.DrawString(HelperFunctions.ConvertToDisplayValueOfUint(nLabelString,strPerDiv,false),
		   objFontType,
		   objHitBrush,
		   nitmpx,
		   nitmpy);

     nLabelString       += m_objTimeSettings.SettingsPerDiv;
     
     nitmpx             += GRID_SIZE;
    }

    // Unit caption in the bottom-right corner, drawn only when the control is wider than one grid
    // step.
    if(Width - GRID_SIZE > 0)
    {
     objImageScreen.DrawString("(in " + strPerDiv + "s)",
				   objFontType,
			   objHitBrush,
			   Width - GRID_SIZE ,
				   Height - CLOCK_LABEL_HEIGHT);
    }


    // Voltage labels start at the baseline value and rise one per-division step per GRID_SIZE
    // pixels. They stop above the plot top or at the clock strip.
    nLabelString = GetActualY(Height - GRID_SIZE);
    
    if(m_objVoltSettings.SettingsMax == 0)
    {
     HelperFunctions.ParseToValueAndUnit(m_objVoltSettings.SettingsMin, out nLevel, out strMax);
    }
    else
    {
     HelperFunctions.ParseToValueAndUnit(m_objVoltSettings.SettingsMax, out nLevel, out strMax);
    }

    nitmpx = 1;
    nitmpy = Height - GRID_SIZE - 8;
    // write Voltage
    

    while(nitmpy > m_nYDotPos - GRID_SIZE - 8 && nitmpy > m_nTimePos)
    {
     objImageScreen.DrawString(HelperFunctions.ConvertToDisplayValueOfUint(nLabelString,strMax,true),
		   objFontType,
		   objHitBrush,
		   nitmpx,
		   nitmpy);

     nLabelString       += m_objVoltSettings.SettingsPerDiv;

     nitmpy             -= GRID_SIZE;
    }

    // Voltage unit caption near the top-left, drawn only when the control is tall enough.
    if(Height > GRID_SIZE + CLOCK_LABEL_HEIGHT)
    {
     objImageScreen.DrawString("(in " + strMax + "V)",
				   objFontType,
			   objHitBrush,
				   1,
				   m_nSmallGridSize + m_nSmallScaleSize);
    }

    // The bitmap Image showed until now is disposed, then replaced by a fresh clone, so
    // m_objEyeImage stays private for the next redraw.
    Bitmap objTmp = (Bitmap)Image; 
  	{
  		if (objTmp != null)
  		{
  		 objTmp.Dispose();
  		}
  	}				
        Image = (Bitmap)m_objEyeImage.Clone();
    objImageScreen.Dispose();
    objFontType.Dispose();
    objHitBrush.Dispose();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - ReDrawImage " + exc.Message);
   }
  }

  /// <summary>
  /// Runs after a vertex or the whole polygon moved: repaints the plot, recomputes the four-point
  /// results and tells the main window which vertex changed (0 for a whole move). It then rebuilds
  /// the hit-test region from the new vertices.
  /// </summary>
  private void Update4Point(int p_nPoint)
  {
   try
   {
    Invalidate(m_objDrawRegion);
    
    Calculate4PointResults();
    
    m_objMainWnd.Alter4PointPane(p_nPoint);

    GraphicsPath objPath = new GraphicsPath();
    objPath.AddPolygon(m_a4Points);
    
    m_obj4PointRegion = new Region(objPath);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - Update4Point " + exc.Message);
   }
   

  }

  /// <summary>
  /// Six-point twin of Update4Point; the vertex number passed to the pane is 1 to 6, or 0 for a
  /// whole move.
  /// </summary>
  private void Update6Point(int p_nPoint)
  {
   try
   {
    Invalidate(m_objDrawRegion);

    Calculate6PointResults();
    
    m_objMainWnd.Alter6PointPane(p_nPoint);

    GraphicsPath objPath = new GraphicsPath();
    objPath.AddPolygon(m_a6Points);
    
    m_obj6PointRegion = new Region(objPath);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - Update6Point " + exc.Message);
   }
  }


  /// <summary>
  /// From the cursor's cell, scans the hit map outward and stores the edges of the empty area as
  /// values. It goes up and down the cursor's column for TopVolt and BottomVolt, and left and right
  /// along its row for LeftTime and RightTime. Each edge is one cell nearer the cursor than the
  /// first hit. With no hit, the edge keeps its data limit, plus the time offset for the time
  /// edges. The scans include the cursor's own cell.
  /// </summary>
  public void CalculateELCursorResults()
  {
   try
   {
    BsELCursor objELCursor    = (BsELCursor)m_objMeasurementProp.ELCursorMeasurement;
    
    if(objELCursor.Visible != true)
    {
     return;
    }
    
    int       ii = 0; 
    int       jj = 0;
    int       nSamples      = m_objEyeData.SamplesPerCol;
    int       nSamplesPerRow = m_objEyeData.SamplesPerRow;
    // Cursor time to a column, removing the time offset. Example: time 30, offset 0, minimum time
    // 10 and resolution 2 give column 10.
    int       nPosTime      = (int)((objELCursor.Time - m_objTimeSettings.SettingsOffset  - m_objEyeData.MinTime) / m_objEyeData.HorzResolution);
    
    // Rows count down from MaxVolt. Example: MaxVolt 100, volt 40, offset 0 and resolution 5 give
    // row 12.
    int       nPosVolt      = 
      (int)((m_objEyeData.MaxVolt - objELCursor.Volt + m_objVoltSettings.SettingsOffset) / m_objEyeData.VertResolution);
    objELCursor.TopVolt     = m_objEyeData.MaxVolt;
    for(ii = nPosVolt; ii >= 0; ii --)
    {
     if(m_objEyeData.HitAt(ii, nPosTime) > 0)
     {
      // The edge is the row one below the hit, converted back to volts. Example: a hit at row 8
      // with MaxVolt 100 and resolution 5 gives 100 - 9 * 5 = 55.
      objELCursor.TopVolt    = m_objEyeData.MaxVolt - (ii + 1) * 
      m_objEyeData.VertResolution + m_objVoltSettings.SettingsOffset;
      break;
     }
    }

    objELCursor.BottomVolt  = m_objEyeData.MinVolt;
    for(ii = nPosVolt; ii < nSamples; ii ++)
    {
     if(m_objEyeData.HitAt(ii, nPosTime) > 0)
     {
      // Downward scan: the edge is the row one above the first hit below.
      objELCursor.BottomVolt = m_objEyeData.MaxVolt - (ii - 1) * 
      m_objEyeData.VertResolution + m_objVoltSettings.SettingsOffset;
      break;
     }
    }
    
    objELCursor.LeftTime    = m_objEyeData.MinTime + m_objTimeSettings.SettingsOffset;
    // Horizontal scans run along the cursor's row; each edge is one column inside the first hit.
    for(jj = nPosTime; jj >= 0; jj --)
    {
     if(m_objEyeData.HitAt(nPosVolt, jj) > 0)
     {
      objELCursor.LeftTime = m_objEyeData.MinTime + (jj + 1) * 
      m_objEyeData.HorzResolution + m_objTimeSettings.SettingsOffset;
      break;
     }
    }
    
    objELCursor.RightTime   = m_objEyeData.MaxTime + m_objTimeSettings.SettingsOffset;
    for(jj = nPosTime; jj < nSamplesPerRow; jj ++)
    {
     if(m_objEyeData.HitAt(nPosVolt, jj) > 0)
     {
      objELCursor.RightTime = m_objEyeData.MinTime + (jj - 1) * 
      m_objEyeData.HorzResolution + m_objTimeSettings.SettingsOffset;
      break;
     }
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - CalculateELCursorResults " + exc.Message);
   }

  }



  /// <summary>
  /// Slope is the voltage difference over the time difference of the two points. Example: (10, 2)
  /// and (30, 6) give 4 / 20 = 0.2. Equal times set Infinite and leave Slope at its previous value.
  /// </summary>
  public void CalculateSlopeResults()
  {
   try
   {
    BsSlope objSlope  = (BsSlope)m_objMeasurementProp.SlopeMeasurement;
    
    if(objSlope.Visible != true)
    {
     return;
    }
    
   if(objSlope.Point2Time != objSlope.Point1Time)
   {
   
    objSlope.Slope = (objSlope.Point2Volt - objSlope.Point1Volt) / 
                     (objSlope.Point2Time - objSlope.Point1Time);
    objSlope.Infinite   = false;
   }
   else
   {
    objSlope.Infinite    = true;
   }
   
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - CalculateSlopeResults " + exc.Message);
   }
  }

  
  /// <summary>
  /// Recomputes every measurement result from its stored values; it needs data, and the mask
  /// results are computed with argument 0.
  /// </summary>
  public void CalculateMeasurements()
  {
   try
   {
    if (!m_objEyeData.HasData)
    	return;
    	
    Calculate4PointResults();
    Calculate6PointResults();
    CalculateELCursorResults();
    CalculateULMaskResults(0);
    CalculateSlopeResults();
    CalculateHorzHistResults();
    CalculateVertHistResults();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - CalculateMeasurements " + exc.Message);
   }
  }



		/// <summary>
		/// Converts the rectangle edges to time and volt values for zooming. Y1 is the upper pixel
		/// row, so StartY is the larger voltage. On failure all outputs are 1 and the direction is
		/// false.
		/// </summary>
		public void GetZoomBoundary(out decimal p_nStartX, out decimal p_nStartY, out decimal p_nEndX, out decimal p_nEndY, out bool p_bDragPositive)
		{
		 try
		 {
			 	p_nStartX   = GetActualX(m_nDrawRectX1);
			 	p_nStartY   = GetActualY(m_nDrawRectY1);
			 	p_nEndX     = GetActualX(m_nDrawRectX2);
			 	p_nEndY     = GetActualY(m_nDrawRectY2);
			 	p_bDragPositive = m_bDragPositive;
			}
			catch( Exception exc)
		 {
		  Trace.WriteLine("BsEyeDiagram - GetZoomBoundary " + exc.Message);
		  p_nStartX = (decimal)1;
	    p_nStartY = (decimal)1;
		  p_nEndX = (decimal)1;
		  p_nEndY = (decimal)1;
		  p_bDragPositive = false;
		 }
		}


  /// <summary>
  /// Orders the press point and the current point into X1 &lt;= X2 and Y1 &lt;= Y2 through the
  /// clamping setters. Only the horizontal order sets the drag direction.
  /// </summary>
  private void SetDragRectValues()
  {
   try
   {
    if(m_nMouseDownX > m_nMouseUpX)
    {
			SetDrawRectX1(m_nMouseUpX);
			SetDrawRectX2(m_nMouseDownX);
			m_bDragPositive = false;
    }
    else
    {
			SetDrawRectX1(m_nMouseDownX);
			SetDrawRectX2(m_nMouseUpX);
			m_bDragPositive = true;
    }
    
    if(m_nMouseDownY > m_nMouseUpY)
    {
			SetDrawRectY1(m_nMouseUpY);
			SetDrawRectY2(m_nMouseDownY);
    }
    else
    {
			SetDrawRectY1(m_nMouseDownY);
			SetDrawRectY2(m_nMouseUpY);
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SetDragRectValues " + exc.Message);
   }
  }

  
  /// <summary>
  /// Exchanges two rectangle coordinates when a drag crosses one edge over the other.
  /// </summary>
  private void SwapInt(ref int p_nX1, ref int p_nX2)
  {
   int nTemp = p_nX1;
   p_nX1 = p_nX2;
   p_nX2 = nTemp;
  }

  /// <summary>
  /// Left edge clamps to the axis; for example, 30 becomes 50.
  /// </summary>
  private void SetDrawRectX1(int p_nDrawRectX1)
  {
   m_nDrawRectX1 = p_nDrawRectX1;
   
   if(m_nDrawRectX1 < AXIS_SIZE)
   {
    m_nDrawRectX1 = AXIS_SIZE;
   }
  }

  /// <summary>
  /// Right edge clamps inside the plotted columns; with m_nXDotPos at 600, a value of 700 becomes
  /// 599.
  /// </summary>
  private void SetDrawRectX2(int p_nDrawRectX2)
  {
   m_nDrawRectX2 = p_nDrawRectX2;
   
   if(m_nDrawRectX2 >= m_nXDotPos)
   {
    m_nDrawRectX2 = m_nXDotPos - 1;
   }
  }

  /// <summary>
  /// Top edge clamps to one pixel below the plot top.
  /// </summary>
  private void SetDrawRectY1(int p_nDrawRectY1)
  {
   m_nDrawRectY1 = p_nDrawRectY1;
   
   if(m_nDrawRectY1 <= m_nYDotPos)
   {
    m_nDrawRectY1 = m_nYDotPos + 1;
   }
  }
  
  /// <summary>
  /// Bottom edge clamps to the baseline.
  /// </summary>
  private void SetDrawRectY2(int p_nDrawRectY2)
  {
   m_nDrawRectY2 = p_nDrawRectY2;
   
   if(m_nDrawRectY2 >= Height - GRID_SIZE)
   {
    m_nDrawRectY2 = Height - GRID_SIZE;
   }
  }


  /// <summary>
  /// Deselects the current measurement and repaints the plot.
  /// </summary>
  public void ResetRedraw()
  {
   ResetAllSelectionFlags();
   Invalidate(m_objDrawRegion);
  }
  
  /// <summary>
  /// Deselects the first selected measurement, in the order listed, and tells the main window. It
  /// returns after that one, so a single selection is cleared per call.
  /// </summary>
  public void ResetAllSelectionFlags()
  {
   try
   {
    if(m_b4PointSelected)
    {
     m_objMainWnd.Select4Point(false);
     m_b4PointSelected = !m_b4PointSelected;
     return;
    }
    
    if(m_b6PointSelected)
    {
     m_objMainWnd.Select6Point(false);
     m_b6PointSelected = !m_b6PointSelected;
     return;
    }
    
    if(m_bELCursorSelected)
    {
     m_objMainWnd.SelectELCursor(false);
     m_bELCursorSelected = !m_bELCursorSelected;
     return;
    }
    
    if(m_bSlopeSelected)
    {
     m_objMainWnd.SelectSlope(false);
     m_bSlopeSelected = !m_bSlopeSelected;
     return;
    }
    
    if(m_bULMaskSelected)
    {
     m_objMainWnd.SelectULMaskCursor(false);
     m_bULMaskSelected = !m_bULMaskSelected;
     return;
    }
    
    if(m_bHorzHistSelected)
    {
     m_objMainWnd.SelectHorzHist(false);
     m_bHorzHistSelected = !m_bHorzHistSelected;
     return;
    }
    
    if(m_bVertHistSelected)
    {
     m_objMainWnd.SelectVertHist(false);
     m_bVertHistSelected = !m_bVertHistSelected;
     return;
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - ResetAllSelectionFlags " + exc.Message);
   }
  }
  
  /// <summary>
  /// Decides what a left press grabs, in priority order: rectangle handles or body, the selected
  /// four-point vertices or body, the six-point ones likewise, the eye-limit cursor, the mask
  /// lines, the slope, the histogram lines, and the unselected polygons. Failing all of these, it
  /// starts a new rectangle. A hit sets one drag flag, stores the offset to the grabbed point in
  /// m_nXDiff/m_nYDiff and returns.
  /// </summary>
  private void EyeDiagram_MouseDown(object sender, MouseEventArgs e)
  {
   try
   {
    if(BsComponentManager.CurrentData == null)
    {
     return;
    }

    // The right button only chooses the context menu: the zoom variant when pressing inside a
    // visible rectangle.
    if(e.Button == MouseButtons.Right && m_objMainWnd != null)
    {
     if(m_bRectVisible &&
        m_nDrawRectX1 < e.X &&
        m_nDrawRectX2 > e.X && 
        m_nDrawRectY1 < e.Y && 
        m_nDrawRectY2 > e.Y)
     {
      m_objMainWnd.ContextMenuForZoom(true);
     }
     else
     {
      m_objMainWnd.ContextMenuForZoom(false);
     }
     return;
    }
    
    if(!m_objEyeData.HasData)
    {
     return;
    }

    // Press and current point start equal, so a click without movement makes a zero-size
    // rectangle.
    m_nMouseDownX = e.X;
    m_nMouseDownY = e.Y;

    m_nMouseUpX   = e.X;
    m_nMouseUpY   = e.Y;

    if(m_bRectVisible)
    {
     // Corner handles are 4-pixel squares inside each corner, for example X1 to X1 + 3. Middle
     // handles span Mid - 1 to Mid + 2 and are ignored while the Mid value is 0.
     if(e.X >= m_nDrawRectX1 && e.X <= m_nDrawRectX1 + 3 &&
        e.Y >= m_nDrawRectY1 && e.Y <= m_nDrawRectY1 + 3)
     {
      m_bDragRect1 = true;
      return;
     }

     if(m_nDrawRectMidX != 0 && e.X >= m_nDrawRectMidX - 1 && e.X <= m_nDrawRectMidX + 2 &&
        e.Y >= m_nDrawRectY1 && e.Y <= m_nDrawRectY1 + 3)
     {
      m_bDragRect2 = true;
      return;
     }
     
     if(e.X >= m_nDrawRectX2 - 3 && e.X <= m_nDrawRectX2 &&
        e.Y >= m_nDrawRectY1 && e.Y <= m_nDrawRectY1 + 3)
     {
      m_bDragRect3 = true;
      return;
     }
     
     if(m_nDrawRectMidY != 0 && 
        e.Y >= m_nDrawRectMidY - 1 && e.Y <= m_nDrawRectMidY + 2 &&
        e.X >= m_nDrawRectX2 - 3 && e.X <= m_nDrawRectX2)
     {
      m_bDragRect4 = true;
      return;
     }
     
     if(e.X >= m_nDrawRectX2 - 3 && e.X <= m_nDrawRectX2 &&
        e.Y >= m_nDrawRectY2 - 3 && e.Y <= m_nDrawRectY2)
     {
      m_bDragRect5 = true;
      return;
     }
     
     if(m_nDrawRectMidX != 0 &&
        e.X >= m_nDrawRectMidX - 1 && e.X <= m_nDrawRectMidX + 2 &&
        e.Y >= m_nDrawRectY2 - 3 && e.Y <= m_nDrawRectY2)
     {
      m_bDragRect6 = true;
      return;
     }

     if(e.X >= m_nDrawRectX1 && e.X <= m_nDrawRectX1 + 3 &&
        e.Y >= m_nDrawRectY2 - 3 && e.Y <= m_nDrawRectY2)
     {
      m_bDragRect7 = true;
      return;
     }
     
     if(m_nDrawRectMidY != 0 &&
        e.Y >= m_nDrawRectMidY - 1 && e.Y <= m_nDrawRectMidY + 2 &&
        e.X >= m_nDrawRectX1 && e.X <= m_nDrawRectX1  + 3)
     {
      m_bDragRect8 = true;
      return;
     }
     
     if(e.X >= m_nDrawRectX1 && e.X <= m_nDrawRectX2 &&
        e.Y >= m_nDrawRectY1 && e.Y <= m_nDrawRectY2)
     {
      m_bDragRectAll = true;
      return;
     }
      
     // A press outside a visible rectangle hides it, and the press goes on to the other targets.
     SetRectVisisble(false);
    }

    if(m_objMeasurementProp.FourPointMeasurement.Visible && m_b4PointSelected)
    {
     // Vertex grab zones are 6-pixel squares outside each corner: above-left of the upper-left
     // vertex, above-right of the upper-right, and so on. They match the handles
     // Draw4PointMeasurement draws.
     if(e.X > m_a4Points[0].X - 6 && e.X < m_a4Points[0].X && e.Y > m_a4Points[0].Y - 6 && e.Y < m_a4Points[0].Y)
     {
      // Offset from pointer to vertex, so MouseMove tests the vertex position, not the pointer,
      // against the plot bounds.
      m_nXDiff = m_a4Points[0].X - e.X;
      m_nYDiff = m_a4Points[0].Y - e.Y;
      m_b4Point1 = true;
      return;
     }
     
     if(e.X > m_a4Points[1].X && e.X < m_a4Points[1].X + 6 && e.Y > m_a4Points[1].Y - 6 && e.Y < m_a4Points[1].Y)
     {
      m_nXDiff = m_a4Points[1].X - e.X;
      m_nYDiff = m_a4Points[1].Y - e.Y;
      m_b4Point2 = true;
      return;
     }
     
     if(e.X > m_a4Points[2].X && e.X < m_a4Points[2].X + 6 && e.Y > m_a4Points[2].Y && e.Y < m_a4Points[2].Y + 6)
     {
      m_nXDiff = m_a4Points[2].X - e.X;
      m_nYDiff = m_a4Points[2].Y - e.Y;
      m_b4Point3 = true;
      return;
     }
     
     if(e.X > m_a4Points[3].X - 6 && e.X < m_a4Points[3].X && e.Y > m_a4Points[3].Y && e.Y < m_a4Points[3].Y + 6)
     {
      m_nXDiff = m_a4Points[3].X - e.X;
      m_nYDiff = m_a4Points[3].Y - e.Y;
      m_b4Point4 = true;
      return;
     }
     
     if(m_obj4PointRegion.IsVisible(e.X, e.Y))
     {
      m_b4PointDrag = true;
      return;
     }
    }
    
    if(m_objMeasurementProp.SixPointMeasurement.Visible && m_b6PointSelected)
    {
     if(e.X > m_a6Points[0].X - 6 && e.X < m_a6Points[0].X && e.Y > m_a6Points[0].Y - 6 && e.Y < m_a6Points[0].Y)
     {
      m_nXDiff = m_a6Points[0].X - e.X;
      m_nYDiff = m_a6Points[0].Y - e.Y;
      m_b6Point1 = true;
      return;
     }
     
     if(e.X > m_a6Points[1].X && e.X < m_a6Points[1].X + 6 && e.Y > m_a6Points[1].Y - 6 && e.Y < m_a6Points[1].Y)
     {
      m_nXDiff = m_a6Points[1].X - e.X;
      m_nYDiff = m_a6Points[1].Y - e.Y;
      m_b6Point2 = true;
      return;
     }
     
     // The middle vertices use zones centred vertically, Y - 3 to Y + 3, beside the point.
     if(e.X > m_a6Points[2].X && e.X < m_a6Points[2].X + 6 && e.Y > m_a6Points[2].Y - 3 && e.Y < m_a6Points[2].Y + 3)
     {
      m_nXDiff = m_a6Points[2].X - e.X;
      m_nYDiff = m_a6Points[2].Y - e.Y;
      m_b6Point3 = true;
      return;
     }
     
     if(e.X > m_a6Points[3].X && e.X < m_a6Points[3].X + 6 && e.Y > m_a6Points[3].Y && e.Y < m_a6Points[3].Y + 6)
     {
      m_nXDiff = m_a6Points[3].X - e.X;
      m_nYDiff = m_a6Points[3].Y - e.Y;
      m_b6Point4 = true;
      return;
     }
     
     if(e.X > m_a6Points[4].X - 6 && e.X < m_a6Points[4].X && e.Y > m_a6Points[4].Y && e.Y < m_a6Points[4].Y + 6)
     {
      m_nXDiff = m_a6Points[4].X - e.X;
      m_nYDiff = m_a6Points[4].Y - e.Y;
      m_b6Point5 = true;
      return;
     }
     
     if(e.X > m_a6Points[5].X - 6 && e.X < m_a6Points[5].X && e.Y > m_a6Points[5].Y - 3 && e.Y < m_a6Points[5].Y + 3)
     {
      m_nXDiff = m_a6Points[5].X - e.X;
      m_nYDiff = m_a6Points[5].Y - e.Y;
      m_b6Point6 = true;
      return;
     }
     
     if(m_obj6PointRegion.IsVisible(e.X, e.Y))
     {
      m_b6PointDrag = true;
      return;
     }
    }

    // The eye-limit cursor is grabbed within a 9 by 9 square around its centre and is selected if
    // it was not already.
    if(m_objMeasurementProp.ELCursorMeasurement.Visible && 
       e.X > m_nELCursorTime - 5 && e.X < m_nELCursorTime + 5 && 
       e.Y > m_nELCursorVolt - 5 && e.Y < m_nELCursorVolt + 5)
    {
     m_nXDiff = m_nELCursorTime - e.X;
     m_nYDiff = m_nELCursorVolt - e.Y;

     if(!m_bELCursorSelected)
     {
      ResetAllSelectionFlags();
      SelectELCursor(true);
      m_bELCursorSelected = true;
     }
     
     m_bELCursorDrag = true;
     return;
    }
    
    if(m_objMeasurementProp.ULMaskMeasurement.Visible)
    {
     // A mask line is grabbed within 4 pixels above or below it, and only across the plotted
     // width.
     if(m_nUpperMask < e.Y + 5 && m_nUpperMask > e.Y - 5 && 
        e.X > AXIS_SIZE && e.X < m_nXDotPos)
     {
      // Only the vertical offset matters for a horizontal line.
      m_nXDiff   = 0;
      m_nYDiff = m_nUpperMask - e.Y;
      
      if(!m_bULMaskSelected)
      {
       ResetAllSelectionFlags();
       SelectULMaskCursor(true);
       Cursor     = Cursors.SizeNS;
      }
      m_bUpperMaskDrag = true;

      return;
     }

     if(m_nLowerMask < e.Y + 5 && m_nLowerMask > e.Y - 5 && 
        e.X > AXIS_SIZE && e.X < m_nXDotPos)
     {
      m_nXDiff   = 0;
      m_nYDiff = m_nLowerMask - e.Y;
      
      if(!m_bULMaskSelected)
      {
       ResetAllSelectionFlags();
       SelectULMaskCursor(true);
       Cursor     = Cursors.SizeNS;
      }
      m_bLowerMaskDrag = true;

      return;
     }
    }
    
    if(m_objMeasurementProp.SlopeMeasurement.Visible)
    {
     // Hit area for the slope: a quadrilateral through both endpoints, each shifted by minus and
     // plus 6 pixels on both axes.
     Point[] a4Slopes = new Point[4];
     a4Slopes[0].X = m_nSlopePoint1Time - 6;
     a4Slopes[0].Y = m_nSlopePoint1Volt - 6;

     a4Slopes[1].X = m_nSlopePoint1Time + 6;
     a4Slopes[1].Y = m_nSlopePoint1Volt + 6;

     a4Slopes[2].X = m_nSlopePoint2Time + 6;
     a4Slopes[2].Y = m_nSlopePoint2Volt + 6;
     
     a4Slopes[3].X = m_nSlopePoint2Time - 6;
     a4Slopes[3].Y = m_nSlopePoint2Volt - 6;

       
     
     GraphicsPath objPath = new GraphicsPath();
     objPath.AddPolygon(a4Slopes);
     Region objSlopeRegion = new Region(objPath);

     // When the slope is already selected, an endpoint within 2 pixels takes priority over moving
     // the whole line.
     if(m_bSlopeSelected)
     {
      if(e.X > m_nSlopePoint1Time - 3 && e.X < m_nSlopePoint1Time + 3 &&
         e.Y > m_nSlopePoint1Volt - 3 && e.Y < m_nSlopePoint1Volt + 3)
      {
       m_nXDiff = m_nSlopePoint1Time - e.X;
       m_nYDiff = m_nSlopePoint1Volt - e.Y;
       m_bSlopePoint1 = true;
       return;
      }
      
      if(e.X > m_nSlopePoint2Time - 3 && e.X < m_nSlopePoint2Time + 3 &&
         e.Y > m_nSlopePoint2Volt - 3 && e.Y < m_nSlopePoint2Volt + 3)
      {
       m_nXDiff = m_nSlopePoint2Time - e.X;
       m_nYDiff = m_nSlopePoint2Volt - e.Y;
       m_bSlopePoint2 = true;
       return;
      }
         
      if(objSlopeRegion.IsVisible(e.X, e.Y))
      {
       m_bSlopeDrag = true;
       return;
      }
     }
     
     // An unselected slope becomes selected and moves as a whole on the same press.
     if(objSlopeRegion.IsVisible(e.X, e.Y))
     {
      ResetAllSelectionFlags();
      SelectSlope(true);
      m_bSlopeDrag = true;
      return;
     }
    }
    
    // The horizontal histogram line is grabbed within 4 pixels, across the plotted width.
    if(m_objMeasurementProp.HorzHistogramMeasurement.Visible && m_nVoltLevel < e.Y + 5 && m_nVoltLevel > e.Y - 5 && 
       e.X > AXIS_SIZE && e.X < m_nXDotPos)
    {
     m_nXDiff = 0;
     m_nYDiff = m_nVoltLevel - e.Y;
     
     if(!m_bHorzHistSelected)
     {
      ResetAllSelectionFlags();
      SelectHorzHist(true);
      Cursor   = Cursors.SizeNS;
     }
     m_bHorzHistDrag = true;

     return;
    }

    // The vertical histogram line is grabbed within 4 pixels, between the plot top and the
    // baseline.
    if(m_objMeasurementProp.VertHistogramMeasurement.Visible && m_nTimeLevel < e.X + 5 && m_nTimeLevel > e.X - 5 && 
       e.Y < Height - GRID_SIZE && e.Y > m_nYDotPos)
    {
     m_nXDiff = m_nTimeLevel - e.X;
     m_nYDiff = 0;
     
     if(!m_bVertHistSelected)
     {
      ResetAllSelectionFlags();
      SelectVertHist(true);
      Cursor   = Cursors.SizeWE;
     }
     m_bVertHistDrag = true;

     return;
    }
    
    // A press inside an unselected polygon selects it and drags the whole shape.
    if(m_objMeasurementProp.FourPointMeasurement.Visible)
    {
     if(m_obj4PointRegion.IsVisible(e.X, e.Y))
     {
      Select4Point(true);
      m_b4PointDrag = true;
      return;
     }
    }
    
    if(m_objMeasurementProp.SixPointMeasurement.Visible)
    {
     if(m_obj6PointRegion.IsVisible(e.X, e.Y))
     {
      Select6Point(true);
      m_b6PointDrag = true;
      return;
     }
    }

    // Nothing grabbed: redraw, switch the main window to its general tab, and start a new
    // rectangle if the left button is down inside the plot.
    ReDrawImage();

    m_objMainWnd.SelectGeneralTab();
    SetDragRectValues();
    Invalidate(m_objDrawRegion);
    
    if(e.Button == MouseButtons.Left && m_objDrawRegion.IsVisible(e.X, e.Y))
    {
     m_nXDiff = 0;
     m_nYDiff = 0;
     m_bRectDrag = true;
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - EyeDiagramMouseDown " + exc.Message);
   }
  }



  /// <summary>
  /// Outside the plot, updates the readout and shows the No cursor while dragging. Inside, it
  /// reports time, volt and hit count under the pointer, then either applies the active drag or
  /// picks a cursor that hints what a press would grab. The grab offset is included in the bounds
  /// test, so the grabbed point stays inside while the pointer may not.
  /// </summary>
  private void EyeDiagram_MouseMove(object sender, MouseEventArgs e)
  {
  	try
  	{
  	 if(BsComponentManager.CurrentData == null)
  	 {
  	  return;
  	 }
  	 
  	 // Positive ii means the pointer moved left, and subtracting ii moves a position with the
  	 // pointer. Example: anchor 200 and pointer 205 give ii = -5, so X1 - ii = X1 + 5.
  	 int        ii      = m_nMouseDownX - e.X;
  	 int        jj      = m_nMouseDownY - e.Y;

  	 if (!BsComponentManager.CurrentEyeData.HasData)
  	 {
  	  return;
  	 }


   	 // The grabbed point must lie from AXIS_SIZE - 1 to before m_nXDotPos, and strictly between
   	 // the plot top and the baseline.
   	 if(e.X + m_nXDiff < AXIS_SIZE - 1 || e.X + m_nXDiff >= m_nXDotPos ||
   	    e.Y + m_nYDiff <= m_nYDotPos || e.Y + m_nYDiff >= Height - GRID_SIZE)
   	 {
   		m_objMainWnd.UpdateCursorPosition();

    // With no button down, the Cross cursor is restored and nothing is saved. While dragging, a
    // cursor other than Cross or No is saved and replaced by No.
    if(e.Button == MouseButtons.None)
    {
    	m_objBackupCursor = Cursors.Cross;
    	Cursor = Cursors.Cross;
    }

    if(Cursor != Cursors.Cross)
    {
     if(Cursor != Cursors.No)
     {
      m_objBackupCursor = Cursor;
     	Cursor = Cursors.No;
     }
    }
    else
    {
     m_objBackupCursor = null;
    }
   	 }
   	 else
   	 {
#region sub tracking rectangle


    // The readout hit count uses the same row and column mapping as ReDrawImage. The row rounds
    // the pixel distance up, so the bottom pixel row maps to the first visible row.
    m_objMainWnd.UpdateCursorPosition(GetActualX(e.X), GetActualY(e.Y),
                                      m_objEyeData.HitAt(m_objEyeData.SamplesPerCol - m_nYMin - 
                                                         ((Height - GRID_SIZE - e.Y + m_nYDotsPerPoint - 1) / m_nYDotsPerPoint)
                                                         - m_nVertScrollPos + m_nYOffset,
                                                         (e.X - AXIS_SIZE) / m_nXDotsPerPoint + m_nXMin + m_nHorzScrollPos 					      - m_nXOffset));

    // Back inside the plot: restore the cursor saved when the pointer left.
    if(m_objBackupCursor != null)
    {
    	Cursor = m_objBackupCursor;
    	m_objBackupCursor = null;
    }
#endregion    	
    	
   	  // Handles move only their own edges and then reset the anchor. AdjustDragRectPoints swaps
   	  // the edges and hands over to the opposite handle if the drag crossed over.
   	  if (m_bDragRect1)
   	  {
    		SetDrawRectX1(m_nDrawRectX1 - ii);
			SetDrawRectY1(m_nDrawRectY1 - jj);
    		m_nMouseDownX = e.X;
    		m_nMouseDownY = e.Y;

    		AdjustDragRectPoints();
			Invalidate(m_objDrawRegion);
			return;
   	  }
   	  
    	if(m_bDragRect2)
    	{
    		SetDrawRectY1(m_nDrawRectY1 - jj);
    		m_nMouseDownX = e.X;
    		m_nMouseDownY = e.Y;
    		
    		AdjustDragRectPoints();
			Invalidate(m_objDrawRegion);
			return;
    	}
   	  
   	  
    	if(m_bDragRect3)
    	{
			SetDrawRectX2(m_nDrawRectX2 - ii);
			SetDrawRectY1(m_nDrawRectY1 - jj);
			m_nMouseDownX = e.X;
			m_nMouseDownY = e.Y;
			
			AdjustDragRectPoints();
			Invalidate(m_objDrawRegion);
			return;
    	}



   	  if(m_bDragRect4)
   	  {
			SetDrawRectX2(m_nDrawRectX2 - ii);
			m_nMouseDownX = e.X;
			m_nMouseDownY = e.Y;
			
			AdjustDragRectPoints();
			Invalidate(m_objDrawRegion);
			return;
    	}


   	  if(m_bDragRect5)
   	  {
			SetDrawRectX2(m_nDrawRectX2 - ii);
			SetDrawRectY2(m_nDrawRectY2 - jj);
			m_nMouseDownX = e.X;
			m_nMouseDownY = e.Y;
			
			AdjustDragRectPoints();
			Invalidate(m_objDrawRegion);
			return;
    	}


   	  if(m_bDragRect6)
   	  {
			SetDrawRectY2(m_nDrawRectY2 - jj);
			m_nMouseDownX = e.X;
			m_nMouseDownY = e.Y;
			
			AdjustDragRectPoints();
			Invalidate(m_objDrawRegion);
			return;
    	}


   	  if(m_bDragRect7)
   	  {
			SetDrawRectX1(m_nDrawRectX1 - ii);
			SetDrawRectY2(m_nDrawRectY2 - jj);
			m_nMouseDownX = e.X;
			m_nMouseDownY = e.Y;
			
			AdjustDragRectPoints();
			Invalidate(m_objDrawRegion);
			return;
    	}


   	  if(m_bDragRect8)
   	  {
			SetDrawRectX1(m_nDrawRectX1 - ii);
			m_nMouseDownX = e.X;
			m_nMouseDownY = e.Y;
			
			AdjustDragRectPoints();
			Invalidate(m_objDrawRegion);
			return;
    	}



   	  // A whole-rectangle move shifts all four edges, each clamped on its own, so the rectangle
   	  // can shrink against a border.
   	  if(m_bDragRectAll)
   	  {
			SetDrawRectX1(m_nDrawRectX1 - ii);
			SetDrawRectY1(m_nDrawRectY1 - jj);
			SetDrawRectX2(m_nDrawRectX2 - ii);
			SetDrawRectY2(m_nDrawRectY2 - jj);
			m_nMouseDownX = e.X;
			m_nMouseDownY = e.Y;
			
			Invalidate(m_objDrawRegion);
			return;
    	}


   	  // New rectangle: the press point stays fixed while the far corner follows the pointer.
   	  if(m_bRectDrag)
   	  {
		    m_nMouseUpX = e.X;
		    m_nMouseUpY = e.Y;
			SetDragRectValues();
			Invalidate(m_objDrawRegion);
			return;
   	  }


   	  // A vertex move is refused if the pointer crosses the neighbouring vertices, which keeps the
   	  // corners in order. A refused move keeps the anchor, so the next accepted move applies the
   	  // whole distance.
   	  if(m_b4Point1)
   	  {
   	   if(e.X >= m_a4Points[1].X || e.Y >= m_a4Points[3].Y)
   	   {
   	    return;
   	   }

   		m_a4Points[0].X -= ii;
   		m_a4Points[0].Y -= jj;

   		// The moved vertex is written back to the measurement as time and volt before the results
   		// are recomputed.
   		m_objMeasurementProp.FourPointMeasurement.UpperLeftTime = GetActualX(m_a4Points[0].X);
   		m_objMeasurementProp.FourPointMeasurement.UpperLeftVolt = GetActualY(m_a4Points[0].Y);

   		Update4Point(1);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b4Point2)
   	  {
   	   if(e.X <= m_a4Points[0].X || e.Y >= m_a4Points[2].Y)
   	   {
   	    return;
   	   }

   		m_a4Points[1].X -= ii;
   		m_a4Points[1].Y -= jj;

   		m_objMeasurementProp.FourPointMeasurement.UpperRightTime = GetActualX(m_a4Points[1].X);
   		m_objMeasurementProp.FourPointMeasurement.UpperRightVolt = GetActualY(m_a4Points[1].Y);

   		Update4Point(2);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b4Point3)
   	  {
   	   if(e.X <= m_a4Points[3].X || e.Y <= m_a4Points[1].Y)
   	   {
   	    return;
   	   }

   		m_a4Points[2].X -= ii;
   		m_a4Points[2].Y -= jj;

   		m_objMeasurementProp.FourPointMeasurement.LowerRightTime = GetActualX(m_a4Points[2].X);
   		m_objMeasurementProp.FourPointMeasurement.LowerRightVolt = GetActualY(m_a4Points[2].Y);

   		Update4Point(3);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b4Point4)
   	  {
   	   if(e.X >= m_a4Points[2].X || e.Y <= m_a4Points[0].Y)
   	   {
   	    return;
   	   }

   		m_a4Points[3].X -= ii;
   		m_a4Points[3].Y -= jj;

   		m_objMeasurementProp.FourPointMeasurement.LowerLeftTime = GetActualX(m_a4Points[3].X);
   		m_objMeasurementProp.FourPointMeasurement.LowerLeftVolt = GetActualY(m_a4Points[3].Y);

   		Update4Point(4);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  // Whole-polygon move; the anchor advances only if Move4Point accepted the step.
   	  if(m_b4PointDrag)
   	  {
   		if(Move4Point(ii, jj))
   		{
        	m_nMouseDownX = e.X;
        	m_nMouseDownY = e.Y;
      	}
   		return;
   	  }

   	  // Each six-point vertex is kept between its neighbours in x and on its side of them in y.
   	  if(m_b6Point1)
   	  {
   	   if(e.X >= m_a6Points[1].X || e.X <= m_a6Points[5].X || e.Y >= m_a6Points[5].Y)
   	   {
   	    return;
   	   }

   		m_a6Points[0].X -= ii;
   		m_a6Points[0].Y -= jj;

   		m_objMeasurementProp.SixPointMeasurement.UpperLeftTime = GetActualX(m_a6Points[0].X);
   		m_objMeasurementProp.SixPointMeasurement.UpperLeftVolt = GetActualY(m_a6Points[0].Y);

   		Update6Point(1);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b6Point2)
   	  {
   	   if(e.X <= m_a6Points[0].X || e.X >= m_a6Points[2].X || e.Y >= m_a6Points[2].Y)
   	   {
   	    return;
   	   }

   		m_a6Points[1].X -= ii;
   		m_a6Points[1].Y -= jj;

   		m_objMeasurementProp.SixPointMeasurement.UpperRightTime = GetActualX(m_a6Points[1].X);
   		m_objMeasurementProp.SixPointMeasurement.UpperRightVolt = GetActualY(m_a6Points[1].Y);

   		Update6Point(2);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b6Point3)
   	  {
   	   if(e.X <= m_a6Points[1].X || e.Y <= m_a6Points[1].Y || e.X <= m_a6Points[3].X || e.Y >= m_a6Points[3].Y)
   	   {
   	    return;
   	   }

   		m_a6Points[2].X -= ii;
   		m_a6Points[2].Y -= jj;

   		m_objMeasurementProp.SixPointMeasurement.MiddleRightTime = GetActualX(m_a6Points[2].X);
   		m_objMeasurementProp.SixPointMeasurement.MiddleRightVolt = GetActualY(m_a6Points[2].Y);

   		Update6Point(3);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b6Point4)
   	  {
   	   if(e.X >= m_a6Points[2].X || e.X <= m_a6Points[4].X || e.Y <= m_a6Points[2].Y)
   	   {
   	    return;
   	   }

   		m_a6Points[3].X -= ii;
   		m_a6Points[3].Y -= jj;

   		m_objMeasurementProp.SixPointMeasurement.LowerRightTime = GetActualX(m_a6Points[3].X);
   		m_objMeasurementProp.SixPointMeasurement.LowerRightVolt = GetActualY(m_a6Points[3].Y);

   		Update6Point(4);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b6Point5)
   	  {
   	   if(e.X >= m_a6Points[3].X || e.X <= m_a6Points[5].X || e.Y <= m_a6Points[5].Y)
   	   {
   	    return;
   	   }

   		m_a6Points[4].X -= ii;
   		m_a6Points[4].Y -= jj;

   		m_objMeasurementProp.SixPointMeasurement.LowerLeftTime = GetActualX(m_a6Points[4].X);
   		m_objMeasurementProp.SixPointMeasurement.LowerLeftVolt = GetActualY(m_a6Points[4].Y);

   		Update6Point(5);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b6Point6)
   	  {
   	   if(e.X >= m_a6Points[0].X || e.Y <= m_a6Points[0].Y || e.X >= m_a6Points[4].X || e.Y >= m_a6Points[4].Y)
   	   {
   	    return;
   	   }

   		m_a6Points[5].X -= ii;
   		m_a6Points[5].Y -= jj;

   		m_objMeasurementProp.SixPointMeasurement.MiddleLeftTime = GetActualX(m_a6Points[5].X);
   		m_objMeasurementProp.SixPointMeasurement.MiddleLeftVolt = GetActualY(m_a6Points[5].Y);

   		Update6Point(6);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_b6PointDrag)
   	  {
   		// Recomputes the step from the anchor; the values equal those set at the top of the
   		// handler.
   		ii = m_nMouseDownX - e.X;
   		jj = m_nMouseDownY - e.Y;

   		if(Move6Point(ii, jj))
   		{
        	m_nMouseDownX = e.X;
        	m_nMouseDownY = e.Y;
      	}
   		return;
   	  }

   	  if(m_bELCursorDrag)
   	  {
   		if(MoveELCursor(ii, jj))
   		{
        	m_nMouseDownX = e.X;
        	m_nMouseDownY = e.Y;
      	}
   		return;
   	  }

   	  // The upper mask may not reach the lower one. Example: upper 100, lower 110 and jj = -10
   	  // give 110, which is refused.
   	  if(m_bUpperMaskDrag)
   	  {
   	   if(m_nLowerMask <= m_nUpperMask - jj)
   	   {
   	    return;
   	   }
   		
   	   if(MoveUpperMask(jj))
   	   {
   	    m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   	   }
   	   return;
   	  }
   	  
   	  // The lower mask may not reach the upper one either.
   	  if(m_bLowerMaskDrag)
   	  {
   	   if(m_nLowerMask - jj <= m_nUpperMask)
   	   {
   	    return;
   	   }

   	   if(MoveLowerMask(jj))
   	   {
   	    m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   	   }
   	   return;
   	  }
   	  
   	  // Moves one slope endpoint, stores its value and recomputes the slope; the pane is told
   	  // which point, 1 or 2, changed.
   	  if(m_bSlopePoint1)
   	  {
   		m_nSlopePoint1Time -= ii;
   		m_nSlopePoint1Volt -= jj;
   		
   		m_objMeasurementProp.SlopeMeasurement.Point1Time = GetActualX(m_nSlopePoint1Time);
   		m_objMeasurementProp.SlopeMeasurement.Point1Volt = GetActualY(m_nSlopePoint1Volt);

   		CalculateSlopeResults();
   		
   		m_objMainWnd.AlterSlopePane(1);
   		Invalidate(m_objDrawRegion);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

   	  if(m_bSlopePoint2)
   	  {
   		m_nSlopePoint2Time -= ii;
   		m_nSlopePoint2Volt -= jj;
   		
   		m_objMeasurementProp.SlopeMeasurement.Point2Time = GetActualX(m_nSlopePoint2Time);
   		m_objMeasurementProp.SlopeMeasurement.Point2Volt = GetActualY(m_nSlopePoint2Volt);

   		CalculateSlopeResults();
   		
   		m_objMainWnd.AlterSlopePane(2);
   		Invalidate(m_objDrawRegion);
   		m_nMouseDownX = e.X;
   		m_nMouseDownY = e.Y;
   		return;
   	  }

	  if(m_bSlopeDrag)
   	  {
   		if(MoveSlope(ii, jj))
   		{
        	m_nMouseDownX = e.X;
        	m_nMouseDownY = e.Y;
      	}   		
   		return;
   	  }


   	  if(m_bHorzHistDrag)
   	  {
   		if(MoveHorzHist(jj))
   		{
   		 m_nMouseDownX = e.X;
   		 m_nMouseDownY = e.Y;
   		}
   		return;
   	  }

	  if(m_bVertHistDrag)
   	  {
   		if(MoveVertHist(ii))
   		{
        	m_nMouseDownX = e.X;
        	m_nMouseDownY = e.Y;
      	}   		
   		return;
   	  }



	  // No drag active: the cursor hints what a press here would grab, with targets tested in an
	  // order close to MouseDown's.
	  if(m_bRectVisible)
	  {
	   // The top-left and bottom-right handles get the NWSE cursor; the other two corners get
	   // NESW.
	   if((e.X >= m_nDrawRectX1 && e.X <= m_nDrawRectX1 + 3 &&
	       e.Y >= m_nDrawRectY1 && e.Y <= m_nDrawRectY1 + 3) ||
	      (e.X >= m_nDrawRectX2 - 3 && e.X <= m_nDrawRectX2 &&
	       e.Y >= m_nDrawRectY2 - 3 && e.Y <= m_nDrawRectY2))
	   {
        Cursor = Cursors.SizeNWSE;
        return;
	   }
	   
	   if((e.X >= m_nDrawRectX2 - 3 && e.X <= m_nDrawRectX2 &&
	       e.Y >= m_nDrawRectY1 && e.Y <= m_nDrawRectY1 + 3) ||
	      (e.X >= m_nDrawRectX1 && e.X <= m_nDrawRectX1 + 3 &&
	       e.Y >= m_nDrawRectY2 - 3 && e.Y <= m_nDrawRectY2))
	   {
        Cursor = Cursors.SizeNESW;
        return;
	   }

	   if(m_nDrawRectMidX != 0 && 
	      e.X >= m_nDrawRectMidX - 1 && e.X <= m_nDrawRectMidX + 2)
	   {
	    if((e.Y >= m_nDrawRectY1 && e.Y <= m_nDrawRectY1 + 3) ||
	       (e.Y >= m_nDrawRectY2 - 3 && e.Y <= m_nDrawRectY2))
        {
         Cursor = Cursors.SizeNS;
        return;
        }
	   }
	   
	   if(m_nDrawRectMidY != 0 && 
	      e.Y >= m_nDrawRectMidY - 1 && e.Y <= m_nDrawRectMidY + 2)
	   {
	    if((e.X >= m_nDrawRectX1 && e.X <= m_nDrawRectX1 + 3) ||
	       (e.X >= m_nDrawRectX2 - 3 && e.X <= m_nDrawRectX2))
        {
         Cursor = Cursors.SizeWE;
        return;
        }
	   }
	   
	   if(e.X >= m_nDrawRectX1 && e.X <= m_nDrawRectX2 && 
	      e.Y >= m_nDrawRectY1 && e.Y <= m_nDrawRectY2)
	   {
        Cursor = Cursors.SizeAll;
        return;
	   }
	  }

	  if(m_objMeasurementProp.FourPointMeasurement.Visible)
	  {
	   if(m_obj4PointRegion.IsVisible(e.X, e.Y))
	   {
        Cursor = Cursors.SizeAll;
        return;
	   }

	   if(m_b4PointSelected)
	   {
	  	if(e.X > m_a4Points[0].X - 6 && e.X < m_a4Points[0].X && e.Y > m_a4Points[0].Y - 6 && e.Y < m_a4Points[0].Y)
	  	{
       	 Cursor = Cursors.SizeNWSE;
       	 return;
		}
		 
		if(e.X > m_a4Points[1].X && e.X < m_a4Points[1].X + 6 && e.Y > m_a4Points[1].Y - 6 && e.Y < m_a4Points[1].Y)
		{
       	 Cursor = Cursors.SizeNESW;
       	 return;
		}
    
		if(e.X > m_a4Points[2].X && e.X < m_a4Points[2].X + 6 && e.Y > m_a4Points[2].Y && e.Y < m_a4Points[2].Y + 6)
		{
       	 Cursor = Cursors.SizeNWSE;
       	 return;
		}

		if(e.X > m_a4Points[3].X - 6 && e.X < m_a4Points[3].X && e.Y > m_a4Points[3].Y && e.Y < m_a4Points[3].Y + 6)
		{
       	 Cursor = Cursors.SizeNESW;
       	 return;
		}
	   }
	  }
	  
	  if(m_objMeasurementProp.SixPointMeasurement.Visible)
	  {
	   if(m_obj6PointRegion.IsVisible(e.X, e.Y))
	   {
        Cursor = Cursors.SizeAll;
        return;
	   }

	   if(m_b6PointSelected)
	   {
	    if(e.X > m_a6Points[0].X - 6 && e.X < m_a6Points[0].X && e.Y > m_a6Points[0].Y - 6 && e.Y < m_a6Points[0].Y)
	  	{
       	 Cursor = Cursors.SizeNWSE;
       	 return;
		}
		 
		if(e.X > m_a6Points[1].X && e.X < m_a6Points[1].X + 6 && e.Y > m_a6Points[1].Y - 6 && e.Y < m_a6Points[1].Y)
		{
       	 Cursor = Cursors.SizeNESW;
       	 return;
		}
    
		if(e.X > m_a6Points[2].X && e.X < m_a6Points[2].X + 6 && e.Y > m_a6Points[2].Y - 3 && e.Y < m_a6Points[2].Y + 3)
		{
       	 Cursor = Cursors.SizeWE;
       	 return;
		}

		if(e.X > m_a6Points[3].X && e.X < m_a6Points[3].X + 6 && e.Y > m_a6Points[3].Y && e.Y < m_a6Points[3].Y + 6)
		{
       	 Cursor = Cursors.SizeNWSE;
       	 return;
		}

		if(e.X > m_a6Points[4].X - 6 && e.X < m_a6Points[4].X && e.Y > m_a6Points[4].Y && e.Y < m_a6Points[4].Y + 6)
		{
       	 Cursor = Cursors.SizeNESW;
       	 return;
		}
		
		if(e.X > m_a6Points[5].X - 6 && e.X < m_a6Points[5].X && e.Y > m_a6Points[5].Y - 3 && e.Y < m_a6Points[5].Y + 3)
		{
       	 Cursor = Cursors.SizeWE;
       	 return;
		}
	   }
	  }
	  
	  if(m_objMeasurementProp.ELCursorMeasurement.Visible)
	  {
	   if(e.X > m_nELCursorTime - 5 && e.X < m_nELCursorTime + 5 && e.Y > m_nELCursorVolt - 5 && e.Y < m_nELCursorVolt + 5)
	   {
        Cursor = Cursors.SizeAll;
        return;
	   }
	  }
	  
	  if(m_objMeasurementProp.ULMaskMeasurement.Visible)
	  {
	   if(m_nUpperMask < e.Y + 5 && m_nUpperMask > e.Y - 5 && 
	      e.X > AXIS_SIZE && e.X < m_nXDotPos)
	   {
	    if(m_bULMaskSelected)
	    {
         Cursor = Cursors.SizeNS;
        }
        else
        {
         Cursor = Cursors.SizeAll;
        }
        return;
	   }

	   if(m_nLowerMask < e.Y + 5 && m_nLowerMask > e.Y - 5 && 
	      e.X > AXIS_SIZE && e.X < m_nXDotPos)
	   {
	   	if(m_bULMaskSelected)
	   	{
         Cursor = Cursors.SizeNS;
        }
        else
        {
         Cursor = Cursors.SizeAll;
        }
        return;
	   }
	  }
	    
	  if(m_objMeasurementProp.SlopeMeasurement.Visible)
	  {
	   decimal       nTmpSlope;
	   if (m_bSlopeSelected)
	   {
		if((e.X > m_nSlopePoint1Time - 3 && e.X < m_nSlopePoint1Time + 3 && 
		   e.Y > m_nSlopePoint1Volt - 3 && e.Y < m_nSlopePoint1Volt + 3) ||
		   (e.X > m_nSlopePoint2Time - 3 && e.X < m_nSlopePoint2Time + 3 && 
		    e.Y > m_nSlopePoint2Volt - 3 && e.Y < m_nSlopePoint2Volt + 3))
		{
		 nTmpSlope = new decimal(0);
		 
		 // The cursor follows the screen ratio dx / dy of the line. Above 2.42 or at most -2.42
		 // gives SizeNS, 0.42 to 2.42 gives SizeNESW, -0.42 to 0.42 gives SizeWE, and -2.42 to
		 // -0.42 gives SizeNWSE. Equal y uses 60, which falls in the first range. Example: dx 10
		 // and dy -20 give -0.5, so SizeNWSE.
		 if(m_nSlopePoint1Volt == m_nSlopePoint2Volt)
		 {
		  nTmpSlope = new decimal(60.0);
		 }
		 else
		 {
		  nTmpSlope = (decimal)(m_nSlopePoint2Time - m_nSlopePoint1Time) / 
		              (decimal)(m_nSlopePoint2Volt - m_nSlopePoint1Volt);
		 }
		 
		 if(nTmpSlope > (decimal)2.42 || nTmpSlope <= (decimal)-2.42)
		 {
		  Cursor = Cursors.SizeNS;
		  return;
		 }
		 
		 if(nTmpSlope > (decimal)0.42 && nTmpSlope <= (decimal)2.42)
		 {
		  Cursor = Cursors.SizeNESW;
		  return;
		 }

		 if(nTmpSlope > (decimal)-0.42 && nTmpSlope <= (decimal)0.42)
		 {
		  Cursor = Cursors.SizeWE;
		  return;
		 }

		 if(nTmpSlope > (decimal)-2.42 && nTmpSlope <= (decimal)-0.42)
		 {
		  Cursor = Cursors.SizeNWSE;
		  return;
		 }
		}
	   }
	    // Same hit area for the whole line as in MouseDown.
	    Point[] a4Slopes = new Point[4];
	    a4Slopes[0].X = m_nSlopePoint1Time - 6;
	    a4Slopes[0].Y = m_nSlopePoint1Volt - 6;

	    a4Slopes[1].X = m_nSlopePoint1Time + 6;
	    a4Slopes[1].Y = m_nSlopePoint1Volt + 6;

	    a4Slopes[2].X = m_nSlopePoint2Time + 6;
	    a4Slopes[2].Y = m_nSlopePoint2Volt + 6;
     
	    a4Slopes[3].X = m_nSlopePoint2Time - 6;
	    a4Slopes[3].Y = m_nSlopePoint2Volt - 6;

	    GraphicsPath objPath = new GraphicsPath();
	    objPath.AddPolygon(a4Slopes);
	    Region objSlopeRegion = new Region(objPath);
    
	    if(objSlopeRegion.IsVisible(e.X, e.Y))
	    {
		 Cursor = Cursors.SizeAll;
		 return;
	    }
	  }
	    
	  if(m_objMeasurementProp.HorzHistogramMeasurement.Visible && m_nVoltLevel < e.Y + 5 && m_nVoltLevel > e.Y - 5 && 
	      e.X > AXIS_SIZE && e.X < m_nXDotPos)
	  {
	   if(m_bHorzHistSelected)
	   {
        Cursor = Cursors.SizeNS;
       }
       else
       {
        Cursor = Cursors.SizeAll;
       }
       return;
	  }
	   
	  if(m_objMeasurementProp.VertHistogramMeasurement.Visible && 
	     m_nTimeLevel < e.X + 5 && m_nTimeLevel > e.X - 5 && 
	     e.Y < Height - GRID_SIZE && e.Y > m_nYDotPos)
	  {
	   if(m_bVertHistSelected)
	   {
        Cursor = Cursors.SizeWE;
       }
       else
       {
        Cursor = Cursors.SizeAll;
       }
       return;
	  }

	  // Nothing under the pointer: the default cross cursor.
	  this.Cursor = Cursors.Cross;
	  return;
   	 }
 }
 catch(Exception exc)
 {
   Trace.WriteLine("BsEyeDiagram - EyeDiagram_MouseMove " + exc.Message);
 }

 }
		
		/// <summary>
		/// Moves both endpoints by the same step only if both stay inside the plot; otherwise it
		/// returns false and the caller keeps its anchor. Pane index 0 signals a move of the whole
		/// line.
		/// </summary>
		public bool MoveSlope(int p_nDeltaX, int p_nDeltaY)
		{
		 if(
		    m_nSlopePoint1Time - p_nDeltaX < AXIS_SIZE - 1 || m_nSlopePoint1Time - p_nDeltaX >= m_nXDotPos ||
		    m_nSlopePoint1Volt - p_nDeltaY >= Height - GRID_SIZE || m_nSlopePoint1Volt - p_nDeltaY <= m_nYDotPos ||
		    m_nSlopePoint2Time - p_nDeltaX < AXIS_SIZE - 1 || m_nSlopePoint2Time - p_nDeltaX >= m_nXDotPos ||
		    m_nSlopePoint2Volt - p_nDeltaY >= Height - GRID_SIZE || m_nSlopePoint2Volt - p_nDeltaY <= m_nYDotPos
		    )
		 {
		  return false;
		 }
		 
		 m_nSlopePoint1Time -= p_nDeltaX;
		 m_nSlopePoint1Volt -= p_nDeltaY;
		 m_nSlopePoint2Time -= p_nDeltaX;
		 m_nSlopePoint2Volt -= p_nDeltaY;
		 
   		 m_objMeasurementProp.SlopeMeasurement.Point1Time = GetActualX(m_nSlopePoint1Time);
   		 m_objMeasurementProp.SlopeMeasurement.Point1Volt = GetActualY(m_nSlopePoint1Volt);
   		 m_objMeasurementProp.SlopeMeasurement.Point2Time = GetActualX(m_nSlopePoint2Time);
   		 m_objMeasurementProp.SlopeMeasurement.Point2Volt = GetActualY(m_nSlopePoint2Volt);
   		
   		m_objMainWnd.AlterSlopePane(0);
   		Invalidate(m_objDrawRegion);
   		
   		return true;
		}
		
		/// <summary>
		/// Moves the vertical histogram line within the plotted columns, stores its time,
		/// recomputes the results and asks the main window to redraw the histogram.
		/// </summary>
		public bool MoveVertHist(int p_nDeltaX)
		{
		 if(
		    m_nTimeLevel - p_nDeltaX < AXIS_SIZE - 1 || m_nTimeLevel - p_nDeltaX >= m_nXDotPos
		    )
		 {
		  return false;
		 }
		 
		 m_nTimeLevel -= p_nDeltaX;
		 
   		 m_objMeasurementProp.VertHistogramMeasurement.TimeLevel = GetActualX(m_nTimeLevel);
   		 
   		 CalculateVertHistResults();
   		
   		m_objMainWnd.AlterVertHistPane();
   		m_objMainWnd.DrawVertHistogram();
   		Invalidate(m_objDrawRegion);
   		
   		return true;
		}

		/// <summary>
		/// Moves the lower mask line within the plot. Results are recomputed with argument 2, and
		/// the pane is updated with index 1; the upper mask uses 1 and 0.
		/// </summary>
		public bool MoveLowerMask( int p_nDeltaY)
		{
		 if(
		    m_nLowerMask - p_nDeltaY >= Height - GRID_SIZE || m_nLowerMask - p_nDeltaY <= m_nYDotPos
		    )
		 {
		  return false;
		 }
		 
		 m_nLowerMask -= p_nDeltaY;
		 
   		 m_objMeasurementProp.ULMaskMeasurement.LowerMaskPos = GetActualY(m_nLowerMask);

   		 CalculateULMaskResults(2);

   		m_objMainWnd.AlterULMaskPane(1);
   		Invalidate(m_objDrawRegion);
   		
   		return true;
		}

		/// <summary>
		/// Moves the upper mask line within the plot and stores its voltage.
		/// </summary>
		public bool MoveUpperMask( int p_nDeltaY)
		{
		 if(
		    m_nUpperMask - p_nDeltaY >= Height - GRID_SIZE || m_nUpperMask - p_nDeltaY <= m_nYDotPos
		    )
		 {
		  return false;
		 }
		 
		 m_nUpperMask -= p_nDeltaY;
		 
   		 m_objMeasurementProp.ULMaskMeasurement.UpperMaskPos = GetActualY(m_nUpperMask);

   		 CalculateULMaskResults(1);

   		m_objMainWnd.AlterULMaskPane(0);
   		Invalidate(m_objDrawRegion);
   		
   		return true;
		}

		/// <summary>
		/// Moves the horizontal histogram line within the plot, stores its voltage and redraws the
		/// histogram.
		/// </summary>
		public bool MoveHorzHist( int p_nDeltaY)
		{
		 if(
		    m_nVoltLevel - p_nDeltaY >= Height - GRID_SIZE || m_nVoltLevel - p_nDeltaY <= m_nYDotPos
		    )
		 {
		  return false;
		 }
		 
		 m_nVoltLevel -= p_nDeltaY;
		 
   		 m_objMeasurementProp.HorzHistogramMeasurement.VoltageLevel = GetActualY(m_nVoltLevel);
   		 
   		 CalculateHorzHistResults();

   		m_objMainWnd.AlterHorzHistPane();
   		m_objMainWnd.DrawHorzHistogram();
   		Invalidate(m_objDrawRegion);
   		
   		return true;
		}


		/// <summary>
		/// Moves the cursor centre within the plot, stores its time and volt, rescans the eye edges
		/// and refreshes the pane.
		/// </summary>
		public bool MoveELCursor(int p_nDeltaX, int p_nDeltaY)
		{
		 if(
		    m_nELCursorTime - p_nDeltaX < AXIS_SIZE - 1 || m_nELCursorTime - p_nDeltaX >= m_nXDotPos ||
		    m_nELCursorVolt - p_nDeltaY >= Height - GRID_SIZE || m_nELCursorVolt - p_nDeltaY <= m_nYDotPos
		    )
		 {
		  return false;
		 }
		 
		 m_nELCursorTime -= p_nDeltaX;
		 m_nELCursorVolt -= p_nDeltaY;
		 
   		 m_objMeasurementProp.ELCursorMeasurement.Time = GetActualX(m_nELCursorTime);
   		 m_objMeasurementProp.ELCursorMeasurement.Volt = GetActualY(m_nELCursorVolt);
   		 
   		 CalculateELCursorResults();
  
   		m_objMainWnd.AlterELCursorPane();
   		Invalidate(m_objDrawRegion);
   		
		 return true;
		}

		/// <summary>
		/// Tests only the middle-left vertex for the left edge, the middle-right for the right
		/// edge, the lower pair for the baseline and the upper pair for the top. A refused step
		/// leaves every vertex untouched.
		/// </summary>
		public bool Move6Point(int p_nDeltaX, int p_nDeltaY)
		{
		 if(
		    m_a6Points[5].X - p_nDeltaX < AXIS_SIZE - 1 || 
		    m_a6Points[2].X - p_nDeltaX >= m_nXDotPos ||
		    m_a6Points[3].Y - p_nDeltaY >= Height - GRID_SIZE ||
		    m_a6Points[4].Y - p_nDeltaY >= Height - GRID_SIZE ||
		    m_a6Points[0].Y - p_nDeltaY <= m_nYDotPos ||
		    m_a6Points[1].Y - p_nDeltaY <= m_nYDotPos
		    )
		 {
		  return false;
		 }
		 
		 m_a6Points[0].X -= p_nDeltaX;
		 m_a6Points[0].Y -= p_nDeltaY;
		 m_a6Points[1].X -= p_nDeltaX;
		 m_a6Points[1].Y -= p_nDeltaY;
		 m_a6Points[2].X -= p_nDeltaX;
		 m_a6Points[2].Y -= p_nDeltaY;
		 m_a6Points[3].X -= p_nDeltaX;
		 m_a6Points[3].Y -= p_nDeltaY;
		 m_a6Points[4].X -= p_nDeltaX;
		 m_a6Points[4].Y -= p_nDeltaY;
		 m_a6Points[5].X -= p_nDeltaX;
		 m_a6Points[5].Y -= p_nDeltaY;
		 
   		m_objMeasurementProp.SixPointMeasurement.UpperLeftTime = GetActualX(m_a6Points[0].X);
   		m_objMeasurementProp.SixPointMeasurement.UpperLeftVolt = GetActualY(m_a6Points[0].Y);
   		m_objMeasurementProp.SixPointMeasurement.UpperRightTime = GetActualX(m_a6Points[1].X);
   		m_objMeasurementProp.SixPointMeasurement.UpperRightVolt = GetActualY(m_a6Points[1].Y);
   		m_objMeasurementProp.SixPointMeasurement.MiddleLeftTime = GetActualX(m_a6Points[5].X);
   		m_objMeasurementProp.SixPointMeasurement.MiddleLeftVolt = GetActualY(m_a6Points[5].Y);
   		m_objMeasurementProp.SixPointMeasurement.MiddleRightTime = GetActualX(m_a6Points[2].X);
   		m_objMeasurementProp.SixPointMeasurement.MiddleRightVolt = GetActualY(m_a6Points[2].Y);
   		m_objMeasurementProp.SixPointMeasurement.LowerRightTime = GetActualX(m_a6Points[3].X);
   		m_objMeasurementProp.SixPointMeasurement.LowerRightVolt = GetActualY(m_a6Points[3].Y);
   		m_objMeasurementProp.SixPointMeasurement.LowerLeftTime = GetActualX(m_a6Points[4].X);
   		m_objMeasurementProp.SixPointMeasurement.LowerLeftVolt = GetActualY(m_a6Points[4].Y);

   		Update6Point(0);
		 return true;
		}

		/// <summary>
		/// Each vertex is tested against the plot edge it faces; a refused step leaves all four
		/// unchanged.
		/// </summary>
		public bool Move4Point(int p_nDeltaX, int p_nDeltaY)
		{
		 if(
		    m_a4Points[0].X - p_nDeltaX < AXIS_SIZE - 1 || 
		    m_a4Points[3].X - p_nDeltaX < AXIS_SIZE - 1 ||
		    m_a4Points[1].X - p_nDeltaX >= m_nXDotPos ||
		    m_a4Points[2].X - p_nDeltaX >= m_nXDotPos ||
		    m_a4Points[3].Y - p_nDeltaY >= Height - GRID_SIZE ||
		    m_a4Points[2].Y - p_nDeltaY >= Height - GRID_SIZE ||
		    m_a4Points[0].Y - p_nDeltaY <= m_nYDotPos ||
		    m_a4Points[1].Y - p_nDeltaY <= m_nYDotPos
		    )
		 {
		  return false;
		 }
		 
		 m_a4Points[0].X -= p_nDeltaX;
		 m_a4Points[0].Y -= p_nDeltaY;
		 m_a4Points[1].X -= p_nDeltaX;
		 m_a4Points[1].Y -= p_nDeltaY;
		 m_a4Points[2].X -= p_nDeltaX;
		 m_a4Points[2].Y -= p_nDeltaY;
		 m_a4Points[3].X -= p_nDeltaX;
		 m_a4Points[3].Y -= p_nDeltaY;
		 
   		 m_objMeasurementProp.FourPointMeasurement.UpperLeftTime = GetActualX(m_a4Points[0].X);
   		 m_objMeasurementProp.FourPointMeasurement.UpperLeftVolt = GetActualY(m_a4Points[0].Y);
   		 m_objMeasurementProp.FourPointMeasurement.UpperRightTime = GetActualX(m_a4Points[1].X);
   		 m_objMeasurementProp.FourPointMeasurement.UpperRightVolt = GetActualY(m_a4Points[1].Y);
   		 m_objMeasurementProp.FourPointMeasurement.LowerRightTime = GetActualX(m_a4Points[2].X);
   		 m_objMeasurementProp.FourPointMeasurement.LowerRightVolt = GetActualY(m_a4Points[2].Y);
   		 m_objMeasurementProp.FourPointMeasurement.LowerLeftTime = GetActualX(m_a4Points[3].X);
   		 m_objMeasurementProp.FourPointMeasurement.LowerLeftVolt = GetActualY(m_a4Points[3].Y);

   		 Update4Point(0);
		 return true;
		}


  /// <summary>
  /// When a dragged edge crosses the opposite one, swaps the two coordinates and moves the drag
  /// flag to the handle now under the pointer, so X1 &lt;= X2 and Y1 &lt;= Y2 hold. A horizontal
  /// crossing also toggles m_bDragPositive; a vertical one does not. Example: handle 1 dragged past
  /// both X2 and Y2 becomes handle 5.
  /// </summary>
  private void AdjustDragRectPoints()
  {
   try
   {
    if(m_bDragRect1 == true)
    {
     if(m_nDrawRectX1 > m_nDrawRectX2 && m_nDrawRectY1 > m_nDrawRectY2)
     {
      SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
      SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
      m_bDragRect1 = false;
      m_bDragRect5 = true;
      m_bDragPositive = !m_bDragPositive;
     }
     else if(m_nDrawRectX1 > m_nDrawRectX2)
     {
      SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
      m_bDragRect1 = false;
      m_bDragRect3 = true;
      m_bDragPositive = !m_bDragPositive;
     }
     else if(m_nDrawRectY1 > m_nDrawRectY2)
     {
      SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
      m_bDragRect1 = false;
      m_bDragRect7 = true;
     }
     return;
    }
    
    if(m_bDragRect2 == true)
    {
     if(m_nDrawRectY1 > m_nDrawRectY2)
     {
      SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
      m_bDragRect2 = false;
      m_bDragRect6 = true;
     }
     return;
    }
    
    if(m_bDragRect3 == true)
    {
     if(m_nDrawRectX1 > m_nDrawRectX2 && m_nDrawRectY1 > m_nDrawRectY2)
      {
       SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
       SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
       m_bDragRect3 = false;
       m_bDragRect7 = true;
       m_bDragPositive = !m_bDragPositive;
      }
      else if(m_nDrawRectX1 > m_nDrawRectX2)
      {
       SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
       m_bDragRect3 = false;
       m_bDragRect1 = true;
       m_bDragPositive = !m_bDragPositive;
      }
      else if(m_nDrawRectY1 > m_nDrawRectY2)
      {
       SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
       m_bDragRect3 = false;
       m_bDragRect5 = true;
      }
     return;
    }
    
    if(m_bDragRect4 == true)
    {
     if(m_nDrawRectX1 > m_nDrawRectX2)
     {
      SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
      m_bDragRect4 = false;
      m_bDragRect8 = true;
      m_bDragPositive = !m_bDragPositive;
     }
     return;
    }

    if(m_bDragRect5 == true)
    {
     if(m_nDrawRectX1 > m_nDrawRectX2 && m_nDrawRectY1 > m_nDrawRectY2)
     {
      SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
      SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
      m_bDragRect5 = false;
      m_bDragRect1 = true;
      m_bDragPositive = !m_bDragPositive;
     }
     else if(m_nDrawRectX1 > m_nDrawRectX2)
     {
      SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
      m_bDragRect5 = false;
      m_bDragRect7 = true;
      m_bDragPositive = !m_bDragPositive;
     }
     else if(m_nDrawRectY1 > m_nDrawRectY2)
     {
      SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
      m_bDragRect5 = false;
      m_bDragRect3 = true;
     }
     return;
    }
    
    if(m_bDragRect6 == true)
    {
     if(m_nDrawRectY1 > m_nDrawRectY2)
     {
      SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
      m_bDragRect6 = false;
      m_bDragRect2 = true;
     }
     return;
    }
    
    if(m_bDragRect7 == true)
    {
     if(m_nDrawRectX1 > m_nDrawRectX2 && m_nDrawRectY1 > m_nDrawRectY2)
      {
       SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
       SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
       m_bDragRect7 = false;
       m_bDragRect3 = true;
       m_bDragPositive = !m_bDragPositive;
      }
      else if(m_nDrawRectX1 > m_nDrawRectX2)
      {
       SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
       m_bDragRect7 = false;
       m_bDragRect5 = true;
       m_bDragPositive = !m_bDragPositive;
      }
      else if(m_nDrawRectY1 > m_nDrawRectY2)
      {
       SwapInt(ref m_nDrawRectY1, ref m_nDrawRectY2);
       m_bDragRect7 = false;
       m_bDragRect1 = true;
      }
     return;
    }
    
    if(m_bDragRect8 == true)
    {
     if(m_nDrawRectX1 > m_nDrawRectX2)
     {
      SwapInt(ref m_nDrawRectX1, ref m_nDrawRectX2);
      m_bDragRect8 = false;
      m_bDragRect4 = true;
      m_bDragPositive = !m_bDragPositive;
     }
     return;
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - AdjustDragRectPoints " + exc.Message);
   }
  }
  
  
		/// <summary>
		/// Ends a drag. A new rectangle under 10 pixels in either direction is dropped. Otherwise a
		/// left-button rectangle drag acts on the TrackerRectBehavior option: 0 zooms at once, 1
		/// keeps the rectangle and opens the zoom menu near its centre, 2 just keeps it, and other
		/// values do nothing.
		/// </summary>
		private void EyeDiagram_MouseUp(object sender, MouseEventArgs e)
		{
		 try
		 {

		  if(BsComponentManager.CurrentData == null)
		  {
		   return;
		  }
		  
			m_nXDiff = 0;
			m_nYDiff = 0;
    	
		 	if(Cursor == Cursors.No)
		 	{
		 	 m_objBackupCursor = Cursors.Cross;
		 	 Cursor = Cursors.Cross;
		 	}
		 	
  		// For a new rectangle the anchor is still the press point, because rubber-banding never
  		// moves it.
  		if(m_bRectDrag &&
  		   (Math.Abs(m_nMouseDownX - e.X) < m_nSmallGridSize || 
		    Math.Abs(m_nMouseDownY - e.Y) < m_nSmallGridSize))
		  {
        m_bRectDrag = false;
        Invalidate(m_objDrawRegion);
		  }
  		else if(m_bRectDrag || m_bDragRectAll ||
			   m_bDragRect1 || m_bDragRect2 ||
			   m_bDragRect3 || m_bDragRect4 ||
			   m_bDragRect5 || m_bDragRect6 ||
			   m_bDragRect7 || m_bDragRect8)
  		{
		  if(e.Button == MouseButtons.Left)
		  {
		   ISystemOptionAccess sysOption = CmComponentManager.TlaSystem.CreateSystemOptionAccess();
		   object option = sysOption.GetOption("Preferences", "TrackerRectBehavior");  
		   m_bRectDrag = false;
           // The option is read on every release and parsed from its string form.
           int nOption = int.Parse(option.ToString());
		      switch(nOption)
		      {
			   case 0 :
		          m_objMainWnd.ZoomToSelection();
		      break;

			   case 1:
		          SetRectVisisble(true);
		          Invalidate(m_objDrawRegion);
		          m_objMainWnd.ContextMenuForZoom(true);
		          // The menu opens 50 pixels left of the rectangle's centre.
		          ContextMenu.Show(this, new Point((m_nDrawRectX2 + m_nDrawRectX1) / 2 - 50, 
		                                           (m_nDrawRectY2 + m_nDrawRectY1) / 2));
		      break;

			   case 2:
		          SetRectVisisble(true);
		          Invalidate(m_objDrawRegion);
		      break;
		      
		      default:
		      break;
		      }
		  }
  		}
  		
  		// Afterwards, any rectangle thinner than 10 pixels is hidden, which also covers handle
  		// drags that collapsed it.
  		if(m_nDrawRectY2 - m_nDrawRectY1 < m_nSmallGridSize ||
  		   m_nDrawRectX2 - m_nDrawRectX1 < m_nSmallGridSize)
  		{
  		 SetRectVisisble(false);
		 Invalidate(m_objDrawRegion);
  		}
  		
  		// Drag flags are cleared on every release that reaches this point.
  		ResetAllFlags();
		 }
		 catch( Exception exc)
		 {
		   Trace.WriteLine("BsEyeDiagram - EyeDiagram_MouseUp " + exc.Message);
		 }
		}


  /// <summary>
  /// Shows or hides the rectangle, ends any rubber-banding, and enables or disables the main
  /// window's zoom command to match.
  /// </summary>
  public void SetRectVisisble(bool p_bRectVisible)
  {
   try
   {
    m_bRectDrag = false;
    m_bRectVisible = p_bRectVisible;
    if(m_objMainWnd != null)
		{
		 m_objMainWnd.EnableZoomToSelection(p_bRectVisible);
		}
    Invalidate(m_objDrawRegion);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SetRectVisible " + exc.Message);
   }
  }


  /// <summary>
  /// Maps a time value to a screen x. Example: minimum 0, resolution 2, value 20, 3 px per cell and
  /// scroll 0 give 49 + 10 * 3 = 79.
  /// </summary>
  private int GetScreenX(decimal p_nActualX)
  {
   try
   {
    
    return AXIS_SIZE - 1 + (int)((p_nActualX - m_objTimeSettings.SettingsMin) / m_objEyeData.HorzResolution) * m_nXDotsPerPoint - m_nHorzScrollPos * m_nXDotsPerPoint;
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - GetScreenX " + exc.Message);
    return 0;
   }
  }

  /// <summary>
  /// Maps a voltage to a screen y, which grows downward. Example: Height 400, minimum 0, resolution
  /// 1, value 10, 2 px per cell and scroll 0 give 350 - 20 + 1 = 331.
  /// </summary>
  private int GetScreenY(decimal p_nActualY)
  {
   try
   {
    return Height - GRID_SIZE - (int)((p_nActualY - m_objVoltSettings.SettingsMin) / m_objEyeData.VertResolution) * m_nYDotsPerPoint + m_nVertScrollPos * m_nYDotsPerPoint + m_nYDotsPerPoint - 1;
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - GetScreenY " + exc.Message);
    return 0;
   }
  }

  /// <summary>
  /// Inverse of GetScreenX, truncating to a whole cell. Example with the numbers above: pixel 80
  /// gives (80 - 49) / 3 = 10 cells, so value 20. On failure it returns m_nXMin as a decimal.
  /// </summary>
  private decimal GetActualX(int p_nScreenX)
  {
   try
   {
    return ((p_nScreenX - AXIS_SIZE + 1) / m_nXDotsPerPoint + m_nHorzScrollPos) * m_objEyeData.HorzResolution + m_objTimeSettings.SettingsMin;
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - GetActualX " + exc.Message);
    return (decimal)m_nXMin;
   }
  }

  /// <summary>
  /// Rounds the pixel distance above the baseline up to whole cells. Example: Height 400, pixel 331
  /// and 2 px per cell give (350 - 331 + 1) / 2 = 10 cells, which is value 10 with minimum 0 and
  /// resolution 1. This inverts the GetScreenY example.
  /// </summary>
  private decimal GetActualY(int p_nScreenY)
  {
   try
   {
    return ((Height - GRID_SIZE - p_nScreenY + m_nYDotsPerPoint - 1) / m_nYDotsPerPoint + m_nVertScrollPos) * m_objEyeData.VertResolution + m_objVoltSettings.SettingsMin;
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - GetActualY " + exc.Message);
    return (decimal)m_nYMin;
   }
  }
  
  /// <summary>
  /// On resize, hides the rectangle, repositions the overlays when there is data, then calls the
  /// main window's EyeAreaResize.
  /// </summary>
  private void EyeDiagram_Resize(object sender, EventArgs e)
  {
   try
   {
    SetRectVisisble(false);
    
    if(m_objEyeData != null && m_objEyeData.HasData)
    {
     InitializeMeasurements();
    }

	 m_objMainWnd.EyeAreaResize();
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - EyeDiagram_Resize " + exc.Message);
   }
  }

  /// <summary>
  /// Rebuilds the grid bitmap at the current size, shows it, and when data exists recomputes the
  /// eye parameters and draws the hits over it. The old Image is captured first and disposed only
  /// after a new one is assigned.
  /// </summary>
  public void EyeAreaSetup(bool p_bAnalysisProgress)
  {
   try
   {
    SetRectVisisble(false);
    Bitmap objTmp = (Bitmap)Image; 

	  // With a zero or negative size it returns before touching any bitmap.
	  if(Width <= 0 || Height <= 0)
	  {
	   return;
	  }
	  {
    		if (m_objGridImage != null)
    		{
    		 m_objGridImage.Dispose();
    		}
	  }				

   	m_objGridImage = new Bitmap(Width, Height);

   	DrawGraticules();
	  
   	Image = (Bitmap)m_objGridImage.Clone();
	  
   	if(m_objEyeData != null && m_objEyeData.HasData)
   	{
     InitializeEyeParameters(p_bAnalysisProgress);
   		ReDrawImage();
   	}
   	
   	{
   		if (objTmp != null)
   		{
   		 objTmp.Dispose();
   		}
   	}				
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - EyeAreaSetup " + exc.Message);
   }
  }


  /// <summary>
  /// Paints the background, the time axis along the baseline, and the voltage axis at x = AXIS_SIZE
  /// - 1. Both axes get minor ticks every 10 pixels and major ticks every 50. It adds the Time and
  /// Volt captions and, when enabled, grid lines drawn pixel by pixel.
  /// </summary>
  private void DrawGraticules()
  {
   try
   {
#region variables
    int ii               = 0;
    int jj               = 0;
    int ntmpY            = 0;
    int ntmpX            = 0;

    int nWidth           = Width;
    int nHeight          = Height;
    
    Graphics objImageScreen    = null;
    
    Font       objFontType = new Font("Courier New", 8);

	SolidBrush objBkBrush  = new SolidBrush(m_objBkColor);
#endregion

    objImageScreen    = Graphics.FromImage(m_objGridImage);

    	ntmpY = Height - GRID_SIZE;
    	
    	objImageScreen.FillRectangle(objBkBrush, 0, 0, m_objGridImage.Width, m_objGridImage.Height);
    	
    	// A control shorter than GRID_SIZE gets only the background.
    	if(ntmpY<0)
    	{
    		return;
    	}

	objBkBrush.Color = m_objLabelColor;
	
	
	m_objPen.Color = m_objAxisColor;
	 
    objImageScreen.DrawLine(m_objPen, 
			    AXIS_SIZE - 1,
                ntmpY,
                nWidth,
                ntmpY);


    // Minor ticks sit just above the baseline, with the major ticks stacked above them.
    ntmpY --;
    ii = AXIS_SIZE + m_nSmallGridSize - 1;
    
    while(ii < nWidth )
    {
     objImageScreen.DrawLine(m_objPen, 
			    ii,
				ntmpY - m_nSmallScaleSize,
				ii,
				ntmpY);

     ii += m_nSmallGridSize;
    }

    ntmpY -= m_nSmallScaleSize;

    ii  = AXIS_SIZE + GRID_SIZE - 1;
    
    while(ii < nWidth)
    {
     objImageScreen.DrawLine(m_objPen, 
			     ii,
				ntmpY - m_nSmallScaleSize,
				ii,
				ntmpY);

     ii += GRID_SIZE;
    }

    if(nWidth - GRID_SIZE > 0)
    {
     objImageScreen.DrawString("Time",
		     objFontType,
			     objBkBrush,
				 nWidth - AXIS_SIZE + 10, Height - m_nTimePos);
    }

    ntmpX = AXIS_SIZE - 1;

    if(ntmpX + 1 < nWidth)
    {
     objImageScreen.DrawLine(m_objPen, 
			     ntmpX,
			     0,
			     ntmpX,
			     Height - GRID_SIZE);
    }

    // Voltage ticks start just right of the axis line, minor first and major beside them.
    ntmpX ++;
    
    ii = Height - GRID_SIZE - m_nSmallGridSize;
    
    while(ii > 0)
    {
     objImageScreen.DrawLine(m_objPen, 
			     ntmpX,
                ii, 
			     ntmpX + m_nSmallScaleSize,
                ii);

     ii -= m_nSmallGridSize;
    }

    ntmpX += m_nSmallScaleSize;
    
    ii = Height - GRID_SIZE - GRID_SIZE;
    
    while(ii > 0)
    {
     objImageScreen.DrawLine(m_objPen, 
			     ntmpX,
                ii, 
                ntmpX + m_nSmallScaleSize,
			     ii);
     
	 
	 ii -= GRID_SIZE; 
    }

    if(Height > 60)
    {
     objImageScreen.DrawString("Volt",
		     objFontType,
			     objBkBrush,
			     10,
			     0);
    }


    if(m_bShowGratitule)
    {
  	 // ntmpX is used here as a y coordinate. Horizontal grid lines run every GRID_SIZE pixels
  	 // upward from one division above the baseline.
  	 ntmpX = Height - GRID_SIZE - GRID_SIZE;
    	
      while(ntmpX > 0)
      {
       ii = AXIS_SIZE + m_nSmallGridSize + 1;
       
       while(ii < nWidth)
       {
        m_objGridImage.SetPixel(ii, ntmpX, m_objAxisColor);
        ii++;
       }
       
       ntmpX -= GRID_SIZE;
      }
    
      // Vertical grid lines at each major tick stop above the tick strip, 11 pixels above the
      // baseline.
      ntmpX = AXIS_SIZE + GRID_SIZE - 1;
    	
   		ntmpY = Height - GRID_SIZE - m_nSmallScaleSize * 2 - 1;
    	
      while(ntmpX < nWidth)
      {
	    jj = 0;
       
	    while(jj < ntmpY)
	    {
          m_objGridImage.SetPixel(ntmpX,jj,m_objAxisColor);
          jj++;
	    }
       
		  ntmpX += GRID_SIZE;
      }

    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - DrawGraticule " + exc.Message);
   }
  }

  
  /// <summary>
  /// Selection setters share one pattern: clear the current selection, set their own flag, hide the
  /// rectangle, repaint, and mirror the state to the main window.
  /// </summary>
  public void Select4Point(bool p_bSelect)
  {
   try
   {
    ResetAllSelectionFlags();
    
    m_b4PointSelected = p_bSelect;
	
     SetRectVisisble(false);

    Invalidate(m_objDrawRegion);
    
    m_objMainWnd.Select4Point(p_bSelect);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - Select4Point " + exc.Message);
   }
  }
  
  public void Select6Point(bool p_bSelect)
  {
   try
   {
    ResetAllSelectionFlags();

    m_b6PointSelected = p_bSelect;
	
	SetRectVisisble(false);

    Invalidate(m_objDrawRegion);

    m_objMainWnd.Select6Point(p_bSelect);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - Select6Point " + exc.Message);
   }
  }
  
  public void SelectELCursor(bool p_bSelect)
  {
   try
   {
    ResetAllSelectionFlags();

    m_bELCursorSelected = p_bSelect;
	
	SetRectVisisble(false);

    Invalidate(m_objDrawRegion);

    m_objMainWnd.SelectELCursor(p_bSelect);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SelectELCursor " + exc.Message);
   }
  }
  
  public void SelectULMaskCursor(bool p_bSelect)
  {
   try
   {
    ResetAllSelectionFlags();

    m_bULMaskSelected = p_bSelect;
	
	SetRectVisisble(false);

    Invalidate(m_objDrawRegion);

    m_objMainWnd.SelectULMaskCursor(p_bSelect);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SelectULMaskCursor " + exc.Message);
   }
  }
  
  public void SelectSlope(bool p_bSelect)
  {
   try
   {
    ResetAllSelectionFlags();

    m_bSlopeSelected = p_bSelect;
	
	SetRectVisisble(false);

    Invalidate(m_objDrawRegion);

    m_objMainWnd.SelectSlope(p_bSelect);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SelectSlope " + exc.Message);
   }
  }
  
  public void SelectHorzHist(bool p_bSelect)
  {
   try
   {
    ResetAllSelectionFlags();

    m_bHorzHistSelected = p_bSelect;
	
	SetRectVisisble(false);

    Invalidate(m_objDrawRegion);

    m_objMainWnd.SelectHorzHist(p_bSelect);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SelectHorzHist " + exc.Message);
   }
  }
  
  public void SelectVertHist(bool p_bSelect)
  {
   try
   {
    ResetAllSelectionFlags();

    m_bVertHistSelected = p_bSelect;
	
	SetRectVisisble(false);

    Invalidate(m_objDrawRegion);

    m_objMainWnd.SelectVertHist(p_bSelect);
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - SelectVertHist " + exc.Message);
   }
  }
  #endregion

  #region internal properties

  /// <summary>
  /// Read-only views of the derived scale values.
  /// </summary>
  public int XDotsPerPoint
  {
   get
   {
    return m_nXDotsPerPoint;
   }
  }
  
  public int YDotsPerPoint
  {
   get
   {
    return m_nYDotsPerPoint;
   }
  }

  public int XMin
  {
   get
   {
    return m_nXMin;
   }
  }

  public int YMin
  {
   get
   {
    return m_nYMin;
   }
  }

  public int XMax
  {
   get
   {
    return m_nXMax;
   }
  }

  public int YMax
  {
   get
   {
    return m_nYMax;
   }
  }

  public int XOffset
  {
   get
   {
    return m_nXOffset;
   }
  }

  public int YOffset
  {
   get
   {
    return m_nYOffset;
   }
  }
  
  /// <summary>
  /// Reports the first set selection flag in a fixed order, or GENERAL when none is set.
  /// </summary>
  public MeasurementOptionType SelectedMeasurement
  {
   get
   {
    if(m_b4PointSelected)
    {
     return MeasurementOptionType.FOUR_POINT;
    }
    else if(m_b6PointSelected)
    {
     return MeasurementOptionType.SIX_POINT;
    }
    else if(m_bELCursorSelected)
    {
     return MeasurementOptionType.EYE_LIMIT_CURSOR;
    }
    else if(m_bULMaskSelected || m_bULMaskSelected)
    {
     return MeasurementOptionType.UPPER_LOWER_MASK;
    }
    else if(m_bSlopeSelected )
    {
     return MeasurementOptionType.SLOPE;
    }
    else if(m_bHorzHistSelected)
    {
     return MeasurementOptionType.HORIZONTAL_HISTOGRAM;
    }
    else if(m_bVertHistSelected)
    {
     return MeasurementOptionType.VERTICAL_HISTOGRAM;
    }
    else
    {
     return MeasurementOptionType.GENERAL;
    }
   }
  }

  #endregion

  #region event handlers
  /// <summary>
  /// Draws the overlays on each paint, clipped to the plot region. The rectangle is dotted with
  /// handles when visible and hatched while being rubber-banded. Every unselected measurement is
  /// drawn next, then the selected one last so it lies on top.
  /// </summary>
  private void EyeDialgram_Paint(object sender, PaintEventArgs e)
  {
   try
   {
    if(BsComponentManager.CurrentData == null)
    {
     return;
    }
    
    Graphics objGraphics = e.Graphics;
    
    if(m_objEyeImage == null || m_aAnalysedShowList == null || m_aAnalysedShowList.Count == 0)
    {
     return;
    }

    if(!m_objEyeData.HasData)
    {
     return;
    }
    
    objGraphics.Clip = m_objDrawRegion;
    
	
    if(m_bRectDrag || m_bRectVisible)
    {
	 int ii = 0;
	 int jj = 0;
	 
	 ii = m_nDrawRectX2 - m_nDrawRectX1;
	 jj = m_nDrawRectY2 - m_nDrawRectY1;


     if(m_bRectVisible)
     {
      Pen objRectPen = new Pen(new HatchBrush(HatchStyle.DottedDiamond, Color.White), 2);
      
      Brush objBrush = new SolidBrush(m_objLabelColor);
			
      objGraphics.DrawRectangle(objRectPen, m_nDrawRectX1, m_nDrawRectY1, ii, jj);
      objGraphics.FillRectangle(objBrush, m_nDrawRectX1, m_nDrawRectY1, 3, 3);
      objGraphics.FillRectangle(objBrush, m_nDrawRectX2 - 3, m_nDrawRectY1, 3, 3);
      objGraphics.FillRectangle(objBrush, m_nDrawRectX1, m_nDrawRectY2 - 3, 3, 3);
      objGraphics.FillRectangle(objBrush, m_nDrawRectX2 - 3, m_nDrawRectY2 - 3, 3, 3);
      
      // Middle handles appear only when the side is longer than 20 pixels; otherwise Mid is set to
      // 0 so the hit tests skip them.
      if(ii > CLOCK_LABEL_HEIGHT)
      {
       m_nDrawRectMidX = (m_nDrawRectX1 + m_nDrawRectX2) / 2;
       
       objGraphics.FillRectangle(objBrush, m_nDrawRectMidX - 1, m_nDrawRectY1, 3, 3);
       objGraphics.FillRectangle(objBrush, m_nDrawRectMidX - 1, m_nDrawRectY1 + jj - 3, 3, 3);
      }
      else
      {
       m_nDrawRectMidX = 0;
      }
      
      if(jj > CLOCK_LABEL_HEIGHT)
      {
       m_nDrawRectMidY = (m_nDrawRectY1 + m_nDrawRectY2) / 2;
       
       objGraphics.FillRectangle(objBrush, m_nDrawRectX1, m_nDrawRectMidY - 1, 3, 3);
       objGraphics.FillRectangle(objBrush, m_nDrawRectX1 + ii - 3, m_nDrawRectMidY - 1, 3, 3);
      }
      else
      {
       m_nDrawRectMidY = 0;
      }
     }
     else
     {
      Pen objRectPen = new Pen(new HatchBrush(HatchStyle.Percent50, Color.White), 2);
      
      objGraphics.DrawRectangle(objRectPen, m_nDrawRectX1, m_nDrawRectY1, ii, jj);
     }
    }
    
    if(SelectedMeasurement != MeasurementOptionType.FOUR_POINT)
    {
     Draw4PointMeasurement(objGraphics);
    }
    
    if(SelectedMeasurement != MeasurementOptionType.SIX_POINT)
    {
     Draw6PointMeasurement(objGraphics);
    }
    
    if(SelectedMeasurement != MeasurementOptionType.EYE_LIMIT_CURSOR)
    {
     DrawEyeLimitCursor(objGraphics);
    }
    
    if(SelectedMeasurement != MeasurementOptionType.UPPER_LOWER_MASK)
    {
     DrawUpperLowerMask(objGraphics);
    }
    
    if(SelectedMeasurement != MeasurementOptionType.SLOPE)
    {
     DrawSlope(objGraphics);
    }
    
    if(SelectedMeasurement != MeasurementOptionType.HORIZONTAL_HISTOGRAM)
    {
     DrawHorizontalHistogram(objGraphics);
    }
    
    if(SelectedMeasurement != MeasurementOptionType.VERTICAL_HISTOGRAM)
    {
     DrawVerticalHistogram(objGraphics);
    }
    

    if(m_b4PointSelected)
    {
     Draw4PointMeasurement(objGraphics);
    }
    
    if(m_b6PointSelected)
    {
     Draw6PointMeasurement(objGraphics);
    }
    
    if(m_bELCursorSelected)
    {
     DrawEyeLimitCursor(objGraphics);
    }
    
    if(m_bULMaskSelected || m_bULMaskSelected)
    {
     DrawUpperLowerMask(objGraphics);
    }
    
    if(m_bSlopeSelected )
    {
     DrawSlope(objGraphics);
    }
    
    if(m_bHorzHistSelected)
    {
     DrawHorizontalHistogram(objGraphics);
    }
    
    if(m_bVertHistSelected)
    {
     DrawVerticalHistogram(objGraphics);
    }

   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - EyeDiagram_Paint " + exc.Message);
   }
  }


  
  /// <summary>
  /// Draws the polygon in its measurement colour; when selected, adds 6-pixel handle boxes outside
  /// each corner, matching the grab zones in MouseDown.
  /// </summary>
  private void Draw4PointMeasurement(Graphics p_objGraphics)
  {
   try
   {
    Bs4Point       obj4Point = (Bs4Point)m_objMeasurementProp.FourPointMeasurement;
   
    if(obj4Point.Visible)
    {
     m_objPen.Color = obj4Point.MeasurementColor;
     p_objGraphics.DrawPolygon(m_objPen, m_a4Points);
     
     if(m_b4PointSelected)
     {
      p_objGraphics.DrawRectangle(Pens.Black, 
                                  m_a4Points[0].X - 6,
				  m_a4Points[0].Y - 6, 
				  6, 
				  6);
      p_objGraphics.FillRectangle(Brushes.White, 
                                  m_a4Points[0].X - 5,
				  m_a4Points[0].Y - 5, 
				  5, 
				  5);
      
      p_objGraphics.DrawRectangle(Pens.Black, 
                                  m_a4Points[1].X,
				  m_a4Points[1].Y - 6,
				  6,
				  6);
      p_objGraphics.FillRectangle(Brushes.White, 
                                  m_a4Points[1].X + 1,
				  m_a4Points[1].Y - 5, 
				  5,
				  5);
      
      p_objGraphics.DrawRectangle(Pens.Black,
                                  m_a4Points[2].X,
				  m_a4Points[2].Y,
				  6,
				  6);
      p_objGraphics.FillRectangle(Brushes.White, 
                                  m_a4Points[2].X + 1,
				  m_a4Points[2].Y + 1, 
				  5,
				  5);
      
      p_objGraphics.DrawRectangle(Pens.Black, 
                                  m_a4Points[3].X - 6,
				  m_a4Points[3].Y, 
				  6, 
				  6);
      p_objGraphics.FillRectangle(Brushes.White,
                                  m_a4Points[3].X - 5,
				  m_a4Points[3].Y + 1, 
				  5,
				  5);
     }
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - Draw4PointMeasurement " + exc.Message);
   }
  }


  
  /// <summary>
  /// Same as the four-point drawing; the middle handles are centred vertically beside their points.
  /// </summary>
  private void Draw6PointMeasurement(Graphics p_objGraphics)
  {
   try
   {
    Bs6Point       obj6Point = (Bs6Point)m_objMeasurementProp.SixPointMeasurement;
   
    if(obj6Point.Visible)
    {
     m_objPen.Color = obj6Point.MeasurementColor;
     p_objGraphics.DrawPolygon(m_objPen, m_a6Points);
     
     if(m_b6PointSelected)
     {
      p_objGraphics.DrawRectangle(Pens.Black,
                                  m_a6Points[0].X - 6,
				  m_a6Points[0].Y - 6, 
				  6, 
				  6);
      p_objGraphics.FillRectangle(Brushes.White, 
                                  m_a6Points[0].X - 5,
				  m_a6Points[0].Y - 5, 
				  5, 
				  5);
      
      p_objGraphics.DrawRectangle(Pens.Black, 
                                  m_a6Points[1].X,
				  m_a6Points[1].Y - 6,
				  6,
				  6);
      p_objGraphics.FillRectangle(Brushes.White, 
                                  m_a6Points[1].X + 1,
				  m_a6Points[1].Y - 5, 
				  5,
				  5);

      p_objGraphics.DrawRectangle(Pens.Black,
                                  m_a6Points[2].X,
				  m_a6Points[2].Y - 3,
				  6,
				  6);
      p_objGraphics.FillRectangle(Brushes.White, 
                                  m_a6Points[2].X + 1,
				  m_a6Points[2].Y - 2, 
				  5,
				  5);

      p_objGraphics.DrawRectangle(Pens.Black,
                                  m_a6Points[3].X,
				  m_a6Points[3].Y, 
				  6, 
				  6);
      p_objGraphics.FillRectangle(Brushes.White,
                                  m_a6Points[3].X + 1,
				  m_a6Points[3].Y + 1, 
				  5,
				  5);

      p_objGraphics.DrawRectangle(Pens.Black,
                                  m_a6Points[4].X - 6,
				  m_a6Points[4].Y, 
				  6, 
				  6);
      p_objGraphics.FillRectangle(Brushes.White,
                                  m_a6Points[4].X - 5,
				  m_a6Points[4].Y + 1, 
				  5,
				  5);

      p_objGraphics.DrawRectangle(Pens.Black,
                                  m_a6Points[5].X - 6,
				  m_a6Points[5].Y - 3, 
				  6, 
				  6);
      p_objGraphics.FillRectangle(Brushes.White,
                                  m_a6Points[5].X - 5,
				  m_a6Points[5].Y - 2, 
				  5,
				  5);
     }
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - Draw6PointMeasurement " + exc.Message);
   }
  }


  
  /// <summary>
  /// Draws a cross through the cursor: a vertical line from TopVolt to BottomVolt and a horizontal
  /// line from LeftTime to RightTime. Each end has a 9-pixel tick.
  /// </summary>
  private void DrawEyeLimitCursor(Graphics p_objGraphics)
  {
   try
   {
    BsELCursor       objELCursor = (BsELCursor)m_objMeasurementProp.ELCursorMeasurement;
   
    if(objELCursor.Visible)
    {
     m_objPen.Color = objELCursor.MeasurementColor;
     
     int ii = GetScreenY(objELCursor.TopVolt);
     int jj = GetScreenY(objELCursor.BottomVolt);
     
     int kk = GetScreenX(objELCursor.LeftTime);
     int ll = GetScreenX(objELCursor.RightTime);
     
     p_objGraphics.DrawLine(m_objPen, m_nELCursorTime, ii, m_nELCursorTime, jj);
     p_objGraphics.DrawLine(m_objPen, kk, m_nELCursorVolt, ll, m_nELCursorVolt);
     p_objGraphics.DrawLine(m_objPen, m_nELCursorTime - 4, ii, m_nELCursorTime + 4, ii);
     p_objGraphics.DrawLine(m_objPen, m_nELCursorTime - 4, jj, m_nELCursorTime + 4, jj);
     p_objGraphics.DrawLine(m_objPen, kk, m_nELCursorVolt - 4, kk, m_nELCursorVolt + 4);
     p_objGraphics.DrawLine(m_objPen, ll, m_nELCursorVolt - 4, ll, m_nELCursorVolt + 4);
     
     if(m_bELCursorSelected)
     {
      p_objGraphics.DrawRectangle(Pens.Black, 
                                  m_nELCursorTime - 3,
				  m_nELCursorVolt - 3, 
				  6, 
				  6);
      p_objGraphics.FillRectangle(Brushes.White, 
                                  m_nELCursorTime - 2,
				  m_nELCursorVolt - 2, 
				  5, 
				  5);
     }
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - DrawEyeLimitCursor " + exc.Message);
   }
  }


  /// <summary>
  /// Both mask lines span the plotted width; when selected, each gets a handle at both ends.
  /// </summary>
  private void DrawUpperLowerMask(Graphics p_objGraphics)
  {
   try
   {
    BsULMask       objULMask = (BsULMask)m_objMeasurementProp.ULMaskMeasurement;
   
    if(objULMask.Visible)
    {
     m_objPen.Color = objULMask.MeasurementColor;
     
     p_objGraphics.DrawLine(m_objPen, AXIS_SIZE, m_nUpperMask, m_nXDotPos, m_nUpperMask);
     p_objGraphics.DrawLine(m_objPen, AXIS_SIZE, m_nLowerMask, m_nXDotPos, m_nLowerMask);
     
     if(m_bULMaskSelected)
     {
      p_objGraphics.DrawRectangle(Pens.Black, AXIS_SIZE, m_nUpperMask - 3, 6, 6);
      p_objGraphics.FillRectangle(Brushes.White, AXIS_SIZE + 1, m_nUpperMask - 2, 5, 5);
      
      p_objGraphics.DrawRectangle(Pens.Black, m_nXDotPos - 6, m_nUpperMask - 3, 6, 6);
      p_objGraphics.FillRectangle(Brushes.White, m_nXDotPos - 5, m_nUpperMask - 2, 5, 5);

      p_objGraphics.DrawRectangle(Pens.Black, AXIS_SIZE, m_nLowerMask - 3, 6, 6);
      p_objGraphics.FillRectangle(Brushes.White, AXIS_SIZE + 1, m_nLowerMask - 2, 5, 5);
      
      p_objGraphics.DrawRectangle(Pens.Black, m_nXDotPos - 6, m_nLowerMask - 3, 6, 6);
      p_objGraphics.FillRectangle(Brushes.White, m_nXDotPos - 5, m_nLowerMask - 2, 5, 5);
     }
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - DrawUpperLowerMask " + exc.Message);
   }
  }


  /// <summary>
  /// Line between the two endpoints, with a handle on each endpoint when selected.
  /// </summary>
  private void DrawSlope(Graphics p_objGraphics)
  {
   try
   {
    BsSlope        objSlope    = (BsSlope)m_objMeasurementProp.SlopeMeasurement;
   
    if(objSlope.Visible)
    {
     m_objPen.Color = objSlope.MeasurementColor;
     
     p_objGraphics.DrawLine(m_objPen, 
                            m_nSlopePoint1Time, 
			    m_nSlopePoint1Volt, 
			    m_nSlopePoint2Time, 
			    m_nSlopePoint2Volt);
			    
     if(m_bSlopeSelected)
     {
      p_objGraphics.DrawRectangle(Pens.Black, 
                                  m_nSlopePoint1Time - 3, 
			          m_nSlopePoint1Volt - 3, 
			          6, 
			          6);
      p_objGraphics.FillRectangle(Brushes.White,
                                  m_nSlopePoint1Time - 2, 
			          m_nSlopePoint1Volt - 2, 
			          5, 
			          5);

      p_objGraphics.DrawRectangle(Pens.Black,
                                  m_nSlopePoint2Time - 3, 
			          m_nSlopePoint2Volt - 3, 
			          6, 
			          6);
      p_objGraphics.FillRectangle(Brushes.White,
                                  m_nSlopePoint2Time - 2, 
			          m_nSlopePoint2Volt - 2, 
			          5, 
			          5);
     }
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - DrawSlope " + exc.Message);
   }
  }


  /// <summary>
  /// Line across the plotted width at the voltage level, with end handles when selected.
  /// </summary>
  private void DrawHorizontalHistogram(Graphics p_objGraphics)
  {
   try
   {
    BsHorzHistogram       objHorzHist = (BsHorzHistogram)m_objMeasurementProp.HorzHistogramMeasurement;
   
    if(objHorzHist.Visible)
    {
     m_objPen.Color = objHorzHist.MeasurementColor;
     
     p_objGraphics.DrawLine(m_objPen, AXIS_SIZE, m_nVoltLevel, m_nXDotPos, m_nVoltLevel);
     
     if(m_bHorzHistSelected)
     {
      p_objGraphics.DrawRectangle(Pens.Black, AXIS_SIZE, m_nVoltLevel - 3, 6, 6);
      p_objGraphics.FillRectangle(Brushes.White, AXIS_SIZE + 1, m_nVoltLevel - 2, 5, 5);
      
      p_objGraphics.DrawRectangle(Pens.Black, m_nXDotPos - 6, m_nVoltLevel - 3, 6, 6);
      p_objGraphics.FillRectangle(Brushes.White, m_nXDotPos - 5, m_nVoltLevel - 2, 5, 5);
     }
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - DrawHorizontalHistogram " + exc.Message);
   }
  }


  /// <summary>
  /// Line from the plot top to the baseline at the time level, with end handles when selected.
  /// </summary>
  private void DrawVerticalHistogram(Graphics p_objGraphics)
  {
   try
   {
    BsVertHistogram       objVertHist = (BsVertHistogram)m_objMeasurementProp.VertHistogramMeasurement;
   
    if(objVertHist.Visible)
    {
     m_objPen.Color = objVertHist.MeasurementColor;
     
     p_objGraphics.DrawLine(m_objPen, m_nTimeLevel, m_nYDotPos, m_nTimeLevel, Height - GRID_SIZE);
     
     if(m_bVertHistSelected)
     {
      p_objGraphics.DrawRectangle(Pens.Black, m_nTimeLevel - 3, m_nYDotPos, 6, 6);
      p_objGraphics.FillRectangle(Brushes.White, m_nTimeLevel - 2, m_nYDotPos + 1, 5, 5);
      
      p_objGraphics.DrawRectangle(Pens.Black, m_nTimeLevel - 3, Height - GRID_SIZE - 6, 6, 6);
      p_objGraphics.FillRectangle(Brushes.White, m_nTimeLevel - 2, Height - GRID_SIZE - 5, 5, 5);
     }
    }
   }
   catch( Exception exc)
   {
    Trace.WriteLine("BsEyeDiagram - DrawVerticalHistogram " + exc.Message);
   }
  }
  #endregion

    #region Measurements
    /// <summary>
    /// Converts each visible measurement's stored values to screen positions; it runs after changes
    /// of scale, scroll, offset or size. Hidden measurements keep their old pixel positions.
    /// </summary>
    public void InitializeMeasurements()
    {
        try
        {
            if ((m_objEyeData == null) || !m_objEyeData.HasData)
            {
                return;
            }

            if (m_objMeasurementProp.FourPointMeasurement.Visible)
            {
                Initialize4Point();
            }

            if (m_objMeasurementProp.SixPointMeasurement.Visible)
            {
                Initialize6Point();
            }

            if (m_objMeasurementProp.ELCursorMeasurement.Visible)
            {
                InitializeELCursor();
            }

            if (m_objMeasurementProp.ULMaskMeasurement.Visible)
            {
                InitializeULMask();
            }

            if (m_objMeasurementProp.SlopeMeasurement.Visible)
            {
                InitializeSlope();
            }

            if (m_objMeasurementProp.HorzHistogramMeasurement.Visible)
            {
                InitializeHorzHist();
            }

            if (m_objMeasurementProp.VertHistogramMeasurement.Visible)
            {
                InitializeVertHist();
            }
        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - InitializeMeasurements " + exc.Message);
        }
    }

    /// <summary>
    /// Places the vertices from the stored values and rebuilds the region that MouseDown and
    /// MouseMove hit-test.
    /// </summary>
    public void Initialize4Point()
    {
        try
        {
            Bs4Point objMeasurement = (Bs4Point)m_objMeasurementProp.FourPointMeasurement;

            m_a4Points[0].X = GetScreenX(objMeasurement.UpperLeftTime);
            m_a4Points[0].Y = GetScreenY(objMeasurement.UpperLeftVolt);

            m_a4Points[1].X = GetScreenX(objMeasurement.UpperRightTime);
            m_a4Points[1].Y = GetScreenY(objMeasurement.UpperRightVolt);

            m_a4Points[2].X = GetScreenX(objMeasurement.LowerRightTime);
            m_a4Points[2].Y = GetScreenY(objMeasurement.LowerRightVolt);

            m_a4Points[3].X = GetScreenX(objMeasurement.LowerLeftTime);
            m_a4Points[3].Y = GetScreenY(objMeasurement.LowerLeftVolt);

            GraphicsPath objPath = new GraphicsPath();
            objPath.AddPolygon(m_a4Points);

            m_obj4PointRegion = new Region(objPath);
        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - Initialize4Point " + exc.Message);
        }
    }

    /// <summary>
    /// Six-point twin of Initialize4Point.
    /// </summary>
    public void Initialize6Point()
    {
        try
        {
            Bs6Point objMeasurement = (Bs6Point)m_objMeasurementProp.SixPointMeasurement;

            m_a6Points[0].X = GetScreenX(objMeasurement.UpperLeftTime);
            m_a6Points[0].Y = GetScreenY(objMeasurement.UpperLeftVolt);

            m_a6Points[1].X = GetScreenX(objMeasurement.UpperRightTime);
            m_a6Points[1].Y = GetScreenY(objMeasurement.UpperRightVolt);

            m_a6Points[2].X = GetScreenX(objMeasurement.MiddleRightTime);
            m_a6Points[2].Y = GetScreenY(objMeasurement.MiddleRightVolt);

            m_a6Points[3].X = GetScreenX(objMeasurement.LowerRightTime);
            m_a6Points[3].Y = GetScreenY(objMeasurement.LowerRightVolt);

            m_a6Points[4].X = GetScreenX(objMeasurement.LowerLeftTime);
            m_a6Points[4].Y = GetScreenY(objMeasurement.LowerLeftVolt);

            m_a6Points[5].X = GetScreenX(objMeasurement.MiddleLeftTime);
            m_a6Points[5].Y = GetScreenY(objMeasurement.MiddleLeftVolt);

            GraphicsPath objPath = new GraphicsPath();
            objPath.AddPolygon(m_a6Points);

            m_obj6PointRegion = new Region(objPath);

        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - Initialize6Point " + exc.Message);
        }
    }

    /// <summary>
    /// Cursor centre in pixels from its stored time and volt.
    /// </summary>
    public void InitializeELCursor()
    {
        try
        {
            m_nELCursorTime = GetScreenX(m_objMeasurementProp.ELCursorMeasurement.Time);
            m_nELCursorVolt = GetScreenY(m_objMeasurementProp.ELCursorMeasurement.Volt);
        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - InitializeELCursor " + exc.Message);
        }
    }

    /// <summary>
    /// Both mask lines in pixels from their stored voltages.
    /// </summary>
    public void InitializeULMask()
    {
        try
        {
            m_nUpperMask = GetScreenY(m_objMeasurementProp.ULMaskMeasurement.UpperMaskPos);
            m_nLowerMask = GetScreenY(m_objMeasurementProp.ULMaskMeasurement.LowerMaskPos);
        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - InitializeULMask " + exc.Message);
        }
    }

    /// <summary>
    /// Slope endpoints in pixels from their stored time and volt values.
    /// </summary>
    public void InitializeSlope()
    {
        try
        {
            BsSlope objMeasurement = (BsSlope)m_objMeasurementProp.SlopeMeasurement;

            m_nSlopePoint1Time = GetScreenX(objMeasurement.Point1Time);
            m_nSlopePoint1Volt = GetScreenY(objMeasurement.Point1Volt);

            m_nSlopePoint2Time = GetScreenX(objMeasurement.Point2Time);
            m_nSlopePoint2Volt = GetScreenY(objMeasurement.Point2Volt);
        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - InitializeSlope " + exc.Message);
        }
    }

    public void InitializeHorzHist()
    {
        try
        {
            m_nVoltLevel = GetScreenY(m_objMeasurementProp.HorzHistogramMeasurement.VoltageLevel);
        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - InitializeHorzHist " + exc.Message);
        }
    }

    public void InitializeVertHist()
    {
        try
        {
            m_nTimeLevel = GetScreenX(m_objMeasurementProp.VertHistogramMeasurement.TimeLevel);
        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - InitializeVertHist " + exc.Message);
        }
    }
    #endregion

    #region Screen Copy
    /// <summary>
    /// Repaints the rectangle's area at once so the overlays are current, then passes that area to
    /// CopyToClipBoard.
    /// </summary>
    public void BitmapCopy()
    {
        try
        {
            BitmapClipboardCopy objBitmapClipboardCopy = new BitmapClipboardCopy(this);

            Rectangle objDrawRect = new Rectangle(m_nDrawRectX1,
                                                    m_nDrawRectY1,
                                                    m_nDrawRectX2 - m_nDrawRectX1,
                                                    m_nDrawRectY2 - m_nDrawRectY1);
            Invalidate(objDrawRect);
            Update();
            objBitmapClipboardCopy.CopyToClipBoard(objDrawRect);
        }
        catch (Exception exc)
        {
            Trace.WriteLine("BsEyeDiagram - BitmapCopy " + exc.Message);
        }
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Set-only; ReDrawImage and the paint handler check only whether it is null or empty.
    /// </summary>
    public ArrayList AnalysedShowList
    {
        set
        {
            m_aAnalysedShowList = value;
        }
    }

    /// <summary>
    /// Set-only switch read by MouseEnter.
    /// </summary>
    public bool MeasurementToolBarShown
    {
        set
        {
            m_bMeasurementToolBarShown = value;
        }
    }
    #endregion
        
		
	} // end public class BsEyeDiagram : System.Windows.Forms.PictureBox

}
