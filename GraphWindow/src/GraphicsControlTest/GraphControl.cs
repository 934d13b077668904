/*
 * Draws a line or curve chart of up to seven points over a gray grid with labeled axes, as a
 * Windows Forms user control. Points are kept in m_points as PointI entries that hold both a value
 * pair and pixel coordinates. AddPoint and the XValue/YValue setters fill these entries, and
 * OnPaint recomputes the pixels through TranslateX/TranslateY before drawing. The same origin,
 * tick value and ten-pixels-per-tick scale drive the axis labels in DrawXAxis and DrawYAxis, so
 * the grid and the points stay aligned. Most appearance setters store a value and call Invalidate
 * so that the next paint uses it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GraphicsControlTest
{
	/// <summary>
	/// Summary description for GraphControl.
	/// </summary>
	public class GraphControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Pixel overhang at the axes: X grid lines reach this far below the X axis, and Y grid
		/// lines start this far left of the Y axis.
		/// </summary>
		private const short		m_nAdjustThickness	=				3;				
		/// <summary>
		/// Margin in pixels for the left side of the plot; OnPaint and DrawXAxis also use it for
		/// the bottom, and TranslateX/UntranslateX use the literal 30 for the same offset.
		/// </summary>
		private const short		kXAxisIndent		=	    30;

		/// <summary>
		/// Bottom margin for the X-axis labels and grid lines, and the start of the Y-axis row
		/// loop; TranslateY/UntranslateY use the literal 30 for it.
		/// </summary>
		private const short		kYAxisIndent		=		30;
		/// <summary>
		/// Pixels per tick step; the translation methods use the literal 10, so one tick value of
		/// data spans ten pixels.
		/// </summary>
		private const short		kScreenScale		=		10;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Path of the Y label text, rebuilt and rotated each time LabelY is set.
		/// </summary>
		private GraphicsPath gpY = new GraphicsPath();
		/// <summary>
		/// Ten-degree rotation about (0,0), applied to gpY.
		/// </summary>
		private Matrix rotateMatrix = new Matrix();
		private Font GraphFont = new Font( "Arial", 8 );

		private DataPointStyle m_DP_Type = DataPointStyle.Dot;
		public SeriesLine m_SeriesLine = SeriesLine.DOT;
		public SeriesType m_SeriesType = SeriesType.ST_LINE_WITH_DP;

		private Color m_LineColor = Color.Green;
		private Color m_DPColor = Color.Black;
		private int m_nLineThickness = 2;
		private int	m_nDPThickness = 10;

		/// <summary>
		/// Index of the entry that the XValue and YValue setters write to; AddPoint advances it.
		/// </summary>
		private int m_nCurrentIndex = 0;

		/// <summary>
		/// PointI entries; the constructor adds one first, so before any Reset the list holds one
		/// entry more than the number of points added.
		/// </summary>
		private ArrayList m_points = new ArrayList();

		private float m_ptXOrigin = 0;
		private float m_ptYOrigin = 0;
		private int m_nNumberOfPoints = 0;
		private float m_fXTickValue = (float)1.0;
		private float m_fYTickValue = (float)1.0;
		private string m_LabelX = "";
		private string m_LabelY = "";
		private bool m_bConnectPoints = false;

		/// <summary>
		/// Grid and axis pen, read by DrawXAxis and DrawYAxis and replaced by GridLineColor; the
		/// local pen of the same name in OnPaint shadows it.
		/// </summary>
		private System.Drawing.Pen ThePen = new System.Drawing.Pen(	Color.Gray );

		/// <summary>
		/// Five pen slots with only the first filled; NumberOfPens counts the filled slots, and
		/// AddPen fills the next one.
		/// </summary>
		private System.Drawing.Pen [] m_Pens = new System.Drawing.Pen[]{	new System.Drawing.Pen( System.Drawing.Color.Red ),
																			null, null, null, null };
		/// <summary>
		/// For each pen slot after the first, AddPen records here the point count at the moment
		/// that pen was added.
		/// </summary>
		int [] m_NextGraphStart = new int[5];	// start on screen
		int NumberOfPens = 1;


		public GraphControl()
		{
			
			// Placeholder entry at index 0, which receives the first values AddPoint writes.
			m_points.Add(new PointI());
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Double buffering, with all painting done in WM_PAINT, avoids flicker from a separate
			// background erase; ResizeRedraw repaints the whole control on each resize.
			SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);

			// create rotate matrix
			rotateMatrix.RotateAt(10, new System.Drawing.Point(0,0));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Graph Points
		/// <summary>
		/// Copies each entry's pixel point into a seven-slot array in list order; the list must
		/// hold at most seven entries, and unused slots stay at (0,0).
		/// </summary>
		public Point[] GetGraphPoints(ArrayList points)
		{
			Point[] gr_points = new Point[ 7 ];

			int count = 0;
			
			foreach(PointI p in points)
			{
				gr_points[count] = p.ToPoint();
				count++;
			}

			return gr_points;
		}
		
		/// <summary>
		/// Reads the first seven entries and turns their pixel coordinates back into chart values;
		/// the list must hold at least seven entries.
		/// </summary>
		public PointF[] GetGraphPoints_Test(ArrayList points)
		{
			PointF[] gr_points = new PointF[ 7 ];
			
			for(int i = 0; i < 7; i++)
			{
				PointI p = (PointI)points[i];
				gr_points[i].X = UntranslateX(p.X);
				gr_points[i].Y = UntranslateY(p.Y);
			}
			return gr_points;
		}
		#endregion

		#region Graphics Method Paint

		/// <summary>
		/// Paints in this order: white background, black border inset 5 px, gray plot area, grid
		/// and axes, plot outline, and then the series chosen by m_SeriesType.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics formGraphics = pe.Graphics;

			// Series pen; this local shadows the ThePen field, which stays the grid pen.
			Pen ThePen = new Pen(new SolidBrush(m_LineColor),m_nLineThickness);

			System.Drawing.Rectangle rectangle = ClientRectangle;

			//fill the ClientArea with a white background
			formGraphics.FillRectangle(new SolidBrush(Color.White), rectangle);

			//draw a black border around the client
			formGraphics.DrawRectangle(new Pen(new SolidBrush(Color.Black),1),rectangle.X+5,rectangle.Y+5,rectangle.Width-10,rectangle.Height-10);

			// fill chart grid color
			System.Drawing.Rectangle LineRect = new Rectangle( base.ClientRectangle.X + kXAxisIndent, base.ClientRectangle.Y + 20 - 1,
																base.ClientRectangle.Right - kXAxisIndent - 20,
																base.ClientRectangle.Height - kXAxisIndent - 20 + 1);

			// The plot area starts 30 px from the left and 19 px from the top; at the designer
			// size of 336 by 248 it is 286 by 199 px and ends at x 316 and y 218.
			formGraphics.FillRectangle(new SolidBrush(Color.LightGray),LineRect);

			// Setting Line properties
			if( m_SeriesLine == SeriesLine.DOT )				// (DOT)
			{
				// The dash style follows LineStyle; any other value leaves the pen's default solid
				// style.
				ThePen.DashStyle = DashStyle.Dot;
			}
			else if( m_SeriesLine == SeriesLine.DASH )			// (DASH)
			{
				ThePen.DashStyle = DashStyle.Dash;
			}
			else if( m_SeriesLine == SeriesLine.LINE )		// (LINE)
			{
				ThePen.DashStyle = DashStyle.Solid;
			}

			// The axes are drawn after the gray fill so the grid shows on top of it, and before
			// the series so the points cover the grid.
			DrawXAxis( formGraphics );
			DrawYAxis( formGraphics );

			formGraphics.DrawRectangle(new Pen(new SolidBrush(Color.Gray),1),LineRect);

			// Draw sets of Lines
			// Only the points added so far are drawn, seven at most: entries after index 6 are
			// never drawn, and before AddWaveform or after Reset there are none.
			int nPoints = Math.Min(7, m_nNumberOfPoints);

			// The pixels are taken again from the values, so the points follow a new size, origin
			// or tick value as the axes do.
			for( int i=0; i<nPoints; i++ )
			{
				PointI p = (PointI)m_points[i];
				p.X = TranslateX(p.XValue);
				p.Y = TranslateY(p.YValue);
			}

			switch( m_SeriesType )
			{
				case SeriesType.CURVE_WITH_DP:
				{
					// DrawCurve takes an array, so the pixel points are first copied out of the
					// list.
					PointF[] array = new PointF[nPoints];

					for( int i=0; i<nPoints; i++ )
					{
						PointI p = (PointI)m_points[i];
						array[i].X = p.X;
						array[i].Y = p.Y;
					}
						
					// DrawCurve needs at least two points; a single point still gets its marker
					// below.
					if( nPoints > 1 )
						formGraphics.DrawCurve(ThePen,array,(float)0.6);
					
					// Markers are drawn after the curve so they sit on top of it.
					for(int i = 0; i < nPoints; i++)
					{
						DrawDataPoints(pe,(PointI)m_points[i]);
					}
					break;
				}
				case SeriesType.CURVE_WITHOUT_DP:
				{
					PointF[] array = new PointF[nPoints];

					for( int i=0; i<nPoints; i++ )
					{
						PointI p = (PointI)m_points[i];
						array[i].X = p.X;
						array[i].Y = p.Y;
					}
						
					if( nPoints > 1 )
						formGraphics.DrawCurve(ThePen,array,(float)0.6);
					break;
				}
				case SeriesType.DATA_POINTS:
				{
					for(int i = 0; i < nPoints; i++)
					{
						DrawDataPoints(pe,(PointI)m_points[i]);
					}
					break;
				}
				case SeriesType.ST_LINE_WITH_DP:
				{
					// One segment fewer than the points joins them.
					for( int i=0; i<nPoints - 1; i++ )
						formGraphics.DrawLine(ThePen, ((PointI)(m_points[i])).X, ((PointI)(m_points[i])).Y, ((PointI)(m_points[i+1])).X, ((PointI)(m_points[i+1])).Y);

					for(int i = 0; i < nPoints; i++)
					{
						DrawDataPoints(pe,(PointI)m_points[i]);
					}
					break;
				}
				case SeriesType.ST_LINE_WITHOUT_DP:
				{
					// With zero or one point the loop does not run and nothing is drawn.
					for( int i=0; i<nPoints - 1; i++ )
						formGraphics.DrawLine(ThePen, ((PointI)(m_points[i])).X, ((PointI)(m_points[i])).Y, ((PointI)(m_points[i+1])).X, ((PointI)(m_points[i+1])).Y);
					break;
				}
			}
		}
		#endregion

		#region DataPoint
		// goto pains to draw Data Points : 
		private void DrawDataPoints(System.Windows.Forms.PaintEventArgs pe,PointI pt)
		{
			// Every marker is centred on pt, with a size of m_nDPThickness + 3 and a half-size of
			// (m_nDPThickness + 3) / 2 rounded down; the default thickness 10 gives 13 px and 6
			// px.
			Graphics formGraphics = pe.Graphics;

			System.Drawing.Drawing2D.GraphicsPath gpDP;
			System.Drawing.Point gpPoint1;
			System.Drawing.Point gpPoint2;
			System.Drawing.Point gpPoint3;
			System.Drawing.Point gpPoint4;
			System.Drawing.Point[] gpCurvePoints;
			System.Drawing.Drawing2D.GraphicsPath gpCurve;
			System.Drawing.Region rgnCurve;

			System.Drawing.Drawing2D.GraphicsPath gpSquare;
			System.Drawing.Rectangle gpRect;
			System.Drawing.Point[] gpTrianglePoints;
			System.Drawing.Drawing2D.GraphicsPath gpTriangle;
			System.Drawing.Region rgnTriangle;
			System.Drawing.Point gpPoint5;
			System.Drawing.Point gpPoint6;
			System.Drawing.Point gpPoint7;
			System.Drawing.Point gpPoint8;

			// Draw user selected Data Point
            switch(m_DP_Type)
			{
				// A filled circle whose bounding box starts half its size up and to the left of
				// the point.
				case DataPointStyle.Dot:		// Dot
					gpDP = new System.Drawing.Drawing2D.GraphicsPath();
					
					gpDP.AddEllipse( pt.X, pt.Y, m_nDPThickness + 3, m_nDPThickness + 3 );

					pe.Graphics.FillEllipse( new System.Drawing.SolidBrush( m_DPColor ), pt.X - ((m_nDPThickness + 3) / 2), pt.Y - ((m_nDPThickness + 3) / 2), m_nDPThickness + 3, m_nDPThickness + 3 );
					break;
				case DataPointStyle.Cross:
				{
					// Cross
					gpDP = new System.Drawing.Drawing2D.GraphicsPath();
					
					// A vertical stroke and then a horizontal stroke through the point, each 2 px
					// wide and twice the half-size long.
					gpPoint1 = new System.Drawing.Point( pt.X, pt.Y - ((m_nDPThickness + 3) / 2) );
					gpPoint2 = new System.Drawing.Point( pt.X, pt.Y + ((m_nDPThickness + 3) / 2) );

					gpPoint3 = new System.Drawing.Point( pt.X - ((m_nDPThickness + 3) / 2), pt.Y );
					gpPoint4 = new System.Drawing.Point( pt.X + ((m_nDPThickness + 3) / 2), pt.Y );
						
					formGraphics.DrawLine( new System.Drawing.Pen( new System.Drawing.SolidBrush( m_DPColor), 2 ), gpPoint1, gpPoint2 );
					formGraphics.DrawLine( new System.Drawing.Pen( new System.Drawing.SolidBrush( m_DPColor), 2 ), gpPoint3, gpPoint4 );
					break;
				}
				case DataPointStyle.Diamond:
					// Diamond
					gpPoint1 = new System.Drawing.Point( pt.X, pt.Y - ((m_nDPThickness + 3) / 2) );
					gpPoint2 = new System.Drawing.Point( pt.X, pt.Y + ((m_nDPThickness + 3) / 2) );

					gpPoint3 = new System.Drawing.Point( pt.X - ((m_nDPThickness + 3) / 2), pt.Y );
					gpPoint4 = new System.Drawing.Point( pt.X + ((m_nDPThickness + 3) / 2), pt.Y );

					gpCurvePoints = new System.Drawing.Point[]{	gpPoint1, gpPoint3, gpPoint2, gpPoint4 };

					gpCurve = new System.Drawing.Drawing2D.GraphicsPath();
					
					gpCurve.AddPolygon(gpCurvePoints);

					rgnCurve = new System.Drawing.Region( gpCurve );
					
					pe.Graphics.FillRegion( new SolidBrush( m_DPColor ), rgnCurve );
					break;
				case DataPointStyle.Square:
				{
					// Square
					gpSquare = new System.Drawing.Drawing2D.GraphicsPath();
					
					gpRect = new Rectangle(  pt.X , pt.Y, m_nDPThickness + 3, m_nDPThickness + 3 );
					gpSquare.AddRectangle( gpRect );

					// A filled square, centred in the same way as the dot.
					pe.Graphics.FillRectangle( new System.Drawing.SolidBrush( m_DPColor ), pt.X - ((m_nDPThickness + 3) / 2), pt.Y - ((m_nDPThickness + 3) / 2), m_nDPThickness + 3, m_nDPThickness + 3 );
					break;
				}
				case DataPointStyle.Triangle:
				{
					// Triangle
					gpTrianglePoints = new System.Drawing.Point[]{ new System.Drawing.Point(pt.X , pt.Y - ((m_nDPThickness + 3) / 2)),
						new Point(pt.X - ((m_nDPThickness + 3) / 2), pt.Y + ((m_nDPThickness + 3) / 2)),
						new Point(pt.X + ((m_nDPThickness + 3) / 2), pt.Y + ((m_nDPThickness + 3) / 2))	};

					gpTriangle = new System.Drawing.Drawing2D.GraphicsPath();
					
					gpTriangle.AddPolygon(gpTrianglePoints);

					rgnTriangle = new System.Drawing.Region( gpTriangle );
					
					pe.Graphics.FillRegion(new SolidBrush( m_DPColor ), rgnTriangle);
					break;
				}
				case DataPointStyle.X:
				{
					// X
					gpPoint5 = new System.Drawing.Point( pt.X - ((m_nDPThickness + 3) / 2), pt.Y - ((m_nDPThickness + 3) / 2) );
					gpPoint6 = new System.Drawing.Point( pt.X - ((m_nDPThickness + 3) / 2), pt.Y + ((m_nDPThickness + 3) / 2) );
					gpPoint7 = new System.Drawing.Point( pt.X + ((m_nDPThickness + 3) / 2), pt.Y - ((m_nDPThickness + 3) / 2) );
					gpPoint8 = new System.Drawing.Point( pt.X + ((m_nDPThickness + 3) / 2), pt.Y + ((m_nDPThickness + 3) / 2) );
						
					formGraphics.DrawLine( new System.Drawing.Pen( new System.Drawing.SolidBrush( m_DPColor), 2 ), gpPoint5, gpPoint8 );
					formGraphics.DrawLine( new System.Drawing.Pen( new System.Drawing.SolidBrush( m_DPColor), 2 ), gpPoint6, gpPoint7 );
					break;
				}
			}
		}

		#endregion
		
		#region Axis and Origin
		private int TranslateX(float x)
		{
			int newX = 0;

			// The 30 px margin plus ten pixels per XTickValue, shifted so that XOrigin falls on
			// the margin; with Left 0, origin 0 and tick 1, x = 10 gives 30 + 100 = 130, and with
			// tick 10 it gives 40. Each product is cut to int before the subtraction.
			newX = base.ClientRectangle.Left + 30 + (int)((float)(x)*10/XTickValue) - (int)((float)(XOrigin*10/XTickValue));
				
			return newX;
		}

		private int TranslateY(float y)
		{
			int newY = 0;

			// The same scale measured upward from 30 px above the bottom edge, because pixel Y
			// grows downward; with Bottom 248, origin 0 and tick 1, y = 16 gives 248 - (160 + 30)
			// = 58.
			newY = base.ClientRectangle.Bottom - ((int)((float)(y)*10/YTickValue) + 30 - (int)((float)(YOrigin*10/YTickValue)));

			return newY;
		}

		private float UntranslateX(int x)
		{
			float newX = 0;
			
			// Inverse of TranslateX: (130 - 0 - 30) * 1 / 10 + 0 gives back 10; fractions lost in
			// TranslateX's int cast are not recovered.
			newX = ((x - base.ClientRectangle.Left - 30)*XTickValue/10) + (float)XOrigin;
			
			return newX;
		}

		private float UntranslateY(int y)
		{
			float newY = 0;
			
			// Inverse of TranslateY: (248 - (58 + 30)) * 1 / 10 gives back 16.
			newY = ((base.ClientRectangle.Bottom - (y + 30))*YTickValue/10) + YOrigin;
			
			return newY;
		}
		#endregion

		#region public property methods
		public float XValue
		{
			get
			{
				// Reads the entry at CurrentIndex; an index outside the list makes the ArrayList
				// indexer throw.
				return ((PointI)(m_points[m_nCurrentIndex])).XValue;
			}
			set
			{
				// An empty list, as right after Reset, ignores the write; otherwise the pixel
				// column is stored together with the value.
				if(m_points.Count > 0)
				{
					PointI p = (PointI)(m_points[m_nCurrentIndex]);
					p.XValue = value;
					p.X = TranslateX(value);
				}
			}
		}

		public float YValue
		{
			get
			{
				return ((PointI)(m_points[m_nCurrentIndex])).YValue;
			}
			set
			{
				if(m_points.Count > 0)
				{
					PointI p = (PointI)(m_points[m_nCurrentIndex]);
					p.YValue = value;
					p.Y = TranslateY(value);
				}
			}
		}

		public int CurrentIndex
		{
			get	{	return m_nCurrentIndex; }
			// Not range-checked; the XValue and YValue accessors rely on it pointing into
			// m_points.
			set	{	m_nCurrentIndex = value; }
		}

		public float XOrigin
		{
			get	{	return m_ptXOrigin; }
			set		
			{	
				// On the next paint this shifts both the X labels and the point columns.
				m_ptXOrigin = value; 					
				Invalidate();
			}
		}

		public float YOrigin
		{
			get	{	return m_ptYOrigin; }
			set		
			{	
				m_ptYOrigin = value; 
				Invalidate();
			}
		}

		/// <summary>
		/// Counts AddPoint calls only; painting draws that many entries, seven at most.
		/// </summary>
		public int NumberOfPoints
		{
			get	{	return m_nNumberOfPoints; }
			set		{	m_nNumberOfPoints = value; }
		}

		public float XTickValue
		{
			get	{	return m_fXTickValue; }
			set		
			{	
				// Data units per 10 px step; it is the divisor in TranslateX and the label
				// increment in DrawXAxis.
				m_fXTickValue = value; 
				Invalidate();
			}
		}

		public float YTickValue
		{
			get	{	return m_fYTickValue; }
			set		
			{	
				m_fYTickValue = value; 
				Invalidate();
			}
		}

		public string LabelX
		{
			get { return m_LabelX;}
			set
			{
				// Only stored; the label shows at the next repaint, since nothing is invalidated
				// here.
				m_LabelX = value; 
			}
		}

		public string LabelY
		{
			get	{   return m_LabelY; }
			set		
			{	
				m_LabelY = value;

				// The path is built from the client size at the moment of setting, starting 5 px
				// from the left edge at the vertical middle, and is then rotated by rotateMatrix.
				gpY.Reset();
                gpY.AddString( m_LabelY, new FontFamily(("Arial")),0, 8, 
					new PointF( base.ClientRectangle.Left + 5, (float)((ClientRectangle.Bottom + ClientRectangle.Top) / 2)), new StringFormat() );
				gpY.Transform(rotateMatrix );
			}
		}

		[Description("Changes the line Thickness"),
			Category("Line Appearance"),
			Browsable(true)]
		public int LineThickness
		{
			get	{ return m_nLineThickness; }
			set
			{
				m_nLineThickness = value;
				Invalidate();
			}
		}

		[Description("Changes the connecting line style"),
		Browsable(true),
		Category("Line Appearance")]
		public SeriesLine LineStyle
		{
			get	{ return m_SeriesLine; }
			set
			{
				m_SeriesLine = value;
				Invalidate();
			}
		}

		[Description("Changes the connecting line Color"),
		Category("Line Appearance"),
		Browsable(true)]
		public Color LineColor 
		{
			get	{ return m_LineColor; }
			set { m_LineColor = value; Invalidate(); }
		}
		
		[Description("Changes the connecting Data point Color"),
		Category("Data point Appearance"),
		Browsable(true)]
		public Color DataPointColor 
		{
			get	{ return m_DPColor; }
			set { m_DPColor = value; Invalidate(); }
		}

		[
		Description("To Change the DataPoint Thickness"),
		Category("DataPoint Appearance"),
		Browsable(true)]
		public int DataPointThickness
		{
			get	{ return m_nDPThickness; }
			set
			{
				// The drawn marker size is this value plus 3 px.
				m_nDPThickness = value;
				Invalidate();
			}
		}

		[
		Description("Data point style"),
		Browsable(true),
		Category("DataPoint Appearance")]
		public DataPointStyle DataPointStyle 
		{ 
			set { m_DP_Type = value;  Invalidate(); }
			get { return m_DP_Type; } 
		}


		[ 
		Browsable(true),
		Category("Series Type"),
		Description("Change the Series Type")]
		public SeriesType SeriesType 
		{ 
			set { m_SeriesType = value;  Invalidate(); }
			get { return m_SeriesType; } 
		}
		#endregion
		#region other public methods
		public bool ConnectPointsFlag
		{
			get { return m_bConnectPoints; }
			set { m_bConnectPoints = value; }
		}

		private void InitializePoints()
		{
			// Zeroes the first seven entries and places them at the pixel of value (0,0); the list
			// needs at least seven entries.
			for(int i = 0; i < 7; i++)
			{
				PointI p = (PointI)(m_points[i]);

				p.XValue = 0;
				p.YValue = 0;
				p.X = TranslateX(0);
				p.Y = TranslateY(0);
			}
		}

		private void AddPoint(float x, float y)
		{
			// The values are written through the setters into the entry at CurrentIndex. Before
			// any Reset the placeholder sits at index 0, so they land one entry behind the one
			// just appended and an empty entry trails at the end. After Reset each call writes
			// into the entry it just appended.
			m_points.Add(new PointI());
			
			XValue = x;
			YValue = y;
			CurrentIndex++;
			NumberOfPoints++;
		}
		
		public void Reset()
		{
			// The counters go back first so that later AddPoint calls write from index 0.
			CurrentIndex = 0;
			NumberOfPoints = 0;
			// This also removes the constructor's entry, so no point is painted until points are
			// added again.
			m_points.Clear();
		}

		public void AddWaveform()
		{
			// Seven fixed sample points, the most that painting draws; a second call raises the
			// count to 14, but only the first seven entries are painted.
			AddPoint(10, 16);
			AddPoint(20, 69);
			AddPoint(40, 23);
			AddPoint(60, 60);
			AddPoint(70, 30);
			AddPoint(90, 80);
			AddPoint(98, 50);
		}
		#endregion
		#region Axis

		private void DrawXAxis(Graphics g)
		{
			Pen blackPen = new Pen(System.Drawing.Color.Blue, 1);
			Pen thickPen = new Pen(System.Drawing.Color.DarkSlateGray, 1);

			// The X label is drawn at a fixed 50 px from the left and 15 px above the bottom.
			g.DrawString(m_LabelX, GraphFont, System.Drawing.Brushes.Blue, new PointF(50, ClientRectangle.Bottom-15), new StringFormat() );

			Font labelFont = new Font("Arial", 5);
			SolidBrush brush = new SolidBrush( System.Drawing.Color.SlateGray );

			try
			{
				// Each 10 px step advances the label value by one XTickValue, matching TranslateX;
				// labels and grid lines go on every second step, so from origin 0 with tick 1 the
				// columns 30, 50 and 70 read 0, 2 and 4.
				float val = XOrigin;
				int idx = 0;

				// Runs across the full client width, including the 20 px to the right of the plot
				// area.
				for( float y = kXAxisIndent ; y < ClientRectangle.Width; y += kScreenScale )
				{
					if(idx % 2 == 0)
					{
						g.DrawString( val.ToString("###.0"), labelFont, brush, 
							y - 10 , base.ClientRectangle.Bottom - ( kYAxisIndent - labelFont.Height/3 ) );

						g.DrawLine( ThePen, y , ClientRectangle.Bottom - kYAxisIndent + m_nAdjustThickness,
							y , base.ClientRectangle.Y + 20 );
					}

					val = val + XTickValue;
					
					idx++;
				}

				// The axis line runs along the plot bottom, 30 px above the client bottom.
				g.DrawLine( ThePen, ClientRectangle.Left + kXAxisIndent, ClientRectangle.Bottom - kXAxisIndent,
							 ClientRectangle.Right - 20, ClientRectangle.Bottom - kXAxisIndent);

			}
			catch(System.Exception ex)
			{
				// Any drawing error is shown as text at the top left instead of leaving the paint
				// handler.
				g.DrawString(ex.Message, labelFont, brush,10,10);

			}

			// Only the locals created here are released; the shared GraphFont and ThePen are kept.
			blackPen.Dispose();
			thickPen.Dispose();
			brush.Dispose();
			labelFont.Dispose();

		}

		private void DrawYAxis(Graphics g)
		{
			SolidBrush brush = new SolidBrush( System.Drawing.Color.SlateGray );
			Pen blackPen = new Pen(System.Drawing.Color.Blue, 1);
			Pen thickPen = new Pen(System.Drawing.Color.DarkSlateGray, 1);
			Font labelFont = new Font("Arial", 5);

			g.DrawLine( ThePen, ClientRectangle.Left + kXAxisIndent, ClientRectangle.Y + 20, ClientRectangle.Left + kXAxisIndent, ClientRectangle.Bottom - kYAxisIndent );

			StringFormat vertString = new StringFormat(StringFormatFlags.DirectionVertical);
			// The label is drawn with vertical text direction at a fixed 100 px below the top.
			g.DrawString(m_LabelY, GraphFont, System.Drawing.Brushes.Blue, ClientRectangle.Left, ClientRectangle.Top + 100, vertString);

			float val = YOrigin;
			int idx = 0;

			// Starts at Height - 30, the pixel TranslateY gives YOrigin when Top is 0, and steps
			// up 10 px per YTickValue, stopping once y is 10 or less.
			for( float y = ClientRectangle.Height - kYAxisIndent; y > kScreenScale; y-= kScreenScale )
			{
				g.DrawString( val.ToString("##.0"), labelFont, 
					brush, ClientRectangle.Left + kXAxisIndent - (labelFont.Height + 14), y );
				
				g.DrawLine( ThePen, ClientRectangle.Left + kXAxisIndent - m_nAdjustThickness,
					y , ClientRectangle.Right - 20, y);

				val = val + YTickValue;

				idx++;
			}
		
			blackPen.Dispose();
			thickPen.Dispose();
			labelFont.Dispose();
			brush.Dispose();
		}

		public System.Drawing.Color GridLineColor
		{
			get { return ThePen.Color ; }
			// The old pen is disposed before it is replaced; the axis methods pick up the new one
			// on the next paint.
			set { ThePen.Dispose(); ThePen = new System.Drawing.Pen( value ); Invalidate(); }
		}
		#endregion

		#region Pens
		public void SetPen( int num, System.Drawing.Color aColor )
		{
			// Pens are numbered from 1; a number outside 1 to NumberOfPens is ignored.
			if( num< 1 || num > NumberOfPens ) return;
			m_Pens[num-1] = new System.Drawing.Pen( aColor );
		}

		public void AddPen( System.Drawing.Color aColor )
		{
			// At most five pens; further calls are ignored.
			if( NumberOfPens >= m_Pens.Length ) return;
			m_NextGraphStart[NumberOfPens] = m_nNumberOfPoints;
			m_Pens[NumberOfPens] = new System.Drawing.Pen( aColor );
			NumberOfPens++;
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// GraphControl
			// 
			this.Name = "GraphControl";
			this.Size = new System.Drawing.Size(336, 248);
			this.SizeChanged += new System.EventHandler(this.GraphControl_SizeChanged);
		}
		#endregion

		private void GraphControl_SizeChanged(object sender, System.EventArgs e)
		{
			Invalidate();
		}
	}
}
