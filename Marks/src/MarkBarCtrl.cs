using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Marks
{
	/// <summary>
	/// A strip of marks and cursors beside a display control. Each mark is kept by id and holds
	/// a data value; the bar maps the values of its data window (DataStart to DataEnd) onto the
	/// pixels of its data area, which starts DataAreaOffset pixels from the bar's left or top
	/// edge and is DataAreaWidth less SkipRegionWidth pixels long. Pixel positions taken and
	/// given by the methods below are counted from the start of that data area. A master bar and
	/// its overview bar (which spans the whole DataRange) hold the same marks under the same ids.
	/// </summary>
	public class MarkBar : System.Windows.Forms.UserControl
	{
		public delegate void MarkEventHandler(object sender, MarkEventHandlerArgs e);

		#region Events

		public event MarkEventHandler MarkSelect;
		public event MarkEventHandler MarkDrag;
		public event MarkEventHandler MarkDoubleClick;
		public event MarkEventHandler MarkRightClick;
		public event MarkEventHandler MarkBarClick;
		public event System.EventHandler MarkBarUpScroll;
		public event System.EventHandler MarkBarDownScroll;
		public event System.EventHandler OnUpdateDisplayCtrl;

		#endregion

		private Orientation m_eBarOrientation = Orientation.Horizontal;
		private Rectangle m_objBarSize = Rectangle.Empty;
		private int m_nDataAreaOffset = 0;
		private int m_nDataAreaWidth = 0;
		private int m_nSkipRegionWidth = 0;
		private int m_nSensitivity = 10;
		private bool m_bDataPointPositioning = false;
		private bool m_bReverseBar = false;
		private Control m_cDisplayCtrl = null;
		private Bitmap m_objDisplayCtrlMarkBitmap = null;
		private HairlineAlign m_eHairlineAlignment = HairlineAlign.Center;
		private MarkBarStyles m_eMarkBarStyle = MarkBarStyles.Top;
		private MarkPointerAlign m_eMarkPointerAlignment = MarkPointerAlign.Center;
		private MarkBar m_cMasterBar = null;
		private MarkBar m_cOverViewBar = null;
		private ulong m_ulDataStart = 0;
		private ulong m_ulDataEnd = 0;
		private ulong m_ulDataRange = 0;

		/// <summary>
		/// The marks, topmost first: index 0 is drawn last and lies on top.
		/// </summary>
		private ArrayList m_aMarks = new ArrayList();
		private int m_nNextMarkID = 0;
		// The mark being dragged, and the distance from the mouse to its pointer along the bar.
		private Mark m_cMovingMark = null;
		private int m_nGrabOffset = 0;

		public MarkBar()
		{
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			this.Name = "MarkBar";
		}

		#region Properties

		public Orientation BarOrientation
		{
			get{return m_eBarOrientation;}
			set
			{
				m_eBarOrientation = value;
				m_nDataAreaWidth = BarLength;
				RepositionMarks();
			}
		}

		/// <summary>
		/// The track drawn on the bar, in the bar's coordinates.
		/// </summary>
		public Rectangle BarSize
		{
			get{return m_objBarSize;}
			set{m_objBarSize = value; Invalidate();}
		}

		public int DataAreaOffset
		{
			get{return m_nDataAreaOffset;}
			set{m_nDataAreaOffset = value;}
		}

		/// <summary>
		/// The bar's length along its orientation; it follows the bar's size.
		/// </summary>
		public int DataAreaWidth
		{
			get{return m_nDataAreaWidth;}
			set{m_nDataAreaWidth = value;}
		}

		/// <summary>
		/// The pixels of DataAreaWidth that hold no data (the offset at the start included).
		/// </summary>
		public int SkipRegionWidth
		{
			get{return m_nSkipRegionWidth;}
			set{m_nSkipRegionWidth = value;}
		}

		/// <summary>
		/// How many pixels either side of a mark's pointer a click on the bar still takes the mark.
		/// </summary>
		public int Sensitivity
		{
			get{return m_nSensitivity;}
			set{m_nSensitivity = value;}
		}

		/// <summary>
		/// True: each value is a point of the data area. False: each value owns a cell of
		/// (data area / data window) pixels, and the alignments choose a place in that cell.
		/// </summary>
		public bool DataPointPositioning
		{
			get{return m_bDataPointPositioning;}
			set{m_bDataPointPositioning = value;}
		}

		/// <summary>
		/// True runs the values right to left (bottom to top on a vertical bar).
		/// </summary>
		public bool ReverseBar
		{
			get{return m_bReverseBar;}
			set{m_bReverseBar = value;}
		}

		public Control DisplayCtrl
		{
			get{return m_cDisplayCtrl;}
			set{m_cDisplayCtrl = value;}
		}

		/// <summary>
		/// Bitmap the hairlines are drawn into, in the display control's coordinates; it is sized
		/// to the display control when one is set.
		/// </summary>
		public Bitmap DisplayCtrlMarkBitmap
		{
			get{return m_objDisplayCtrlMarkBitmap;}
			set{m_objDisplayCtrlMarkBitmap = value;}
		}

		public HairlineAlign HairlineAlignment
		{
			get{return m_eHairlineAlignment;}
			set{m_eHairlineAlignment = value;}
		}

		public MarkBarStyles MarkBarStyle
		{
			get{return m_eMarkBarStyle;}
			set
			{
				m_eMarkBarStyle = value;
				foreach (Mark l_cMark in m_aMarks)
				{
					l_cMark.DrawMark(false);
				}
				RepositionMarks();
			}
		}

		public MarkPointerAlign MarkPointerAlignment
		{
			get{return m_eMarkPointerAlignment;}
			set{m_eMarkPointerAlignment = value;}
		}

		public MarkBar MasterBar
		{
			get{return m_cMasterBar;}
			set{m_cMasterBar = value;}
		}

		public MarkBar OverViewBar
		{
			get{return m_cOverViewBar;}
			set{m_cOverViewBar = value;}
		}

		public ulong DataStart
		{
			get{return m_ulDataStart;}
			set
			{
				m_ulDataStart = value;
				if (m_cOverViewBar != null)
				{
					m_cOverViewBar.Invalidate();
				}
			}
		}

		public ulong DataEnd
		{
			get{return m_ulDataEnd;}
			set
			{
				m_ulDataEnd = value;
				if (m_cOverViewBar != null)
				{
					m_cOverViewBar.Invalidate();
				}
			}
		}

		/// <summary>
		/// The number of values in the data; an overview bar spans all of it.
		/// </summary>
		public ulong DataRange
		{
			get{return m_ulDataRange;}
			set
			{
				m_ulDataRange = value;
				if (m_cOverViewBar != null)
				{
					m_cOverViewBar.m_ulDataStart = 0;
					m_cOverViewBar.m_ulDataEnd = value;
					m_cOverViewBar.m_ulDataRange = value;
					m_cOverViewBar.UpdateMarkPositions();
				}
			}
		}

		public int MarksCount
		{
			get{return m_aMarks.Count;}
		}

		public ArrayList Marks
		{
			get{return m_aMarks;}
		}

		#endregion

		#region Value and pixel mapping

		private int BarLength
		{
			get{return (m_eBarOrientation == Orientation.Vertical) ? Height : Width;}
		}

		private int DataAreaLength
		{
			get
			{
				int l_nLength = m_nDataAreaWidth - m_nSkipRegionWidth;
				return (l_nLength > 0) ? l_nLength : 0;
			}
		}

		private double DataSpan
		{
			get{return (m_ulDataEnd > m_ulDataStart) ? (double)(m_ulDataEnd - m_ulDataStart) : 0;}
		}

		private double CellSize
		{
			get
			{
				double l_dSpan = DataSpan;
				return (m_bDataPointPositioning || l_dSpan == 0) ? 0 : DataAreaLength / l_dSpan;
			}
		}

		/// <summary>
		/// Pixel of a value (its cell's start) from the data area start, before reversing.
		/// </summary>
		private double GetCellStart(double p_dValue)
		{
			double l_dSpan = DataSpan;
			if (l_dSpan == 0)
			{
				return 0;
			}
			return (p_dValue - m_ulDataStart) * DataAreaLength / l_dSpan;
		}

		private double GetPointerShift()
		{
			return (m_eMarkPointerAlignment == MarkPointerAlign.Center) ? CellSize / 2 : 0;
		}

		private int ToScreen(double p_dPixel)
		{
			return (int)Math.Round(m_bReverseBar ? DataAreaLength - p_dPixel : p_dPixel);
		}

		/// <summary>
		/// Where a mark's pointer is centred, from the data area start.
		/// </summary>
		internal int GetPointerOffset(double p_dValue)
		{
			return ToScreen(GetCellStart(p_dValue) + GetPointerShift());
		}

		/// <summary>
		/// Where a mark's hairline runs, from the data area start: the top (left), centre or
		/// bottom (right) of the value's cell; with no hairline alignment, at the pointer.
		/// </summary>
		private int GetHairlineOffset(double p_dValue)
		{
			double l_dShift = 0;
			switch (m_eHairlineAlignment)
			{
				case HairlineAlign.Center:
					l_dShift = CellSize / 2;
					break;
				case HairlineAlign.Bottom:
					l_dShift = CellSize;
					break;
				case HairlineAlign.None:
					l_dShift = GetPointerShift();
					break;
			}
			return ToScreen(GetCellStart(p_dValue) + l_dShift);
		}

		/// <summary>
		/// True while the value lies in the data window (a cell's window ends before DataEnd).
		/// </summary>
		internal bool IsValueInWindow(double p_dValue)
		{
			if (p_dValue < m_ulDataStart)
			{
				return false;
			}
			return m_bDataPointPositioning ? (p_dValue <= m_ulDataEnd) : (p_dValue < m_ulDataEnd);
		}

		/// <summary>
		/// The value at a pixel counted from the data area start, kept inside the data window and
		/// the data range.
		/// </summary>
		private ulong PixelToValue(int p_nPixel)
		{
			int l_nLength = DataAreaLength;
			double l_dSpan = DataSpan;
			if (l_nLength == 0 || l_dSpan == 0)
			{
				return m_ulDataStart;
			}
			double l_dPixel = m_bReverseBar ? l_nLength - p_nPixel : p_nPixel;
			double l_dValue = l_dPixel * l_dSpan / l_nLength;
			l_dValue = m_bDataPointPositioning ? Math.Round(l_dValue) : Math.Floor(l_dValue + 1e-9);
			l_dValue += m_ulDataStart;

			double l_dMax = m_ulDataEnd;
			if (m_ulDataRange > 0 && m_ulDataRange < m_ulDataEnd)
			{
				l_dMax = m_ulDataRange;
			}
			if (!m_bDataPointPositioning)
			{
				l_dMax -= 1;
			}
			if (l_dValue > l_dMax)
			{
				l_dValue = l_dMax;
			}
			if (l_dValue < m_ulDataStart)
			{
				l_dValue = m_ulDataStart;
			}
			return (ulong)l_dValue;
		}

		#endregion

		#region Adding and removing marks

		/// <summary>
		/// Adds a mark at a pixel counted from the data area start; returns its id.
		/// </summary>
		public int AddMark(string p_sMarkName, MarkTypes p_eMarkType, int p_nPosition, Color p_objColor, bool p_bShowHairline)
		{
			return AddMark(p_sMarkName, p_eMarkType, PixelToValue(p_nPosition), p_objColor, p_bShowHairline);
		}

		/// <summary>
		/// Adds a mark at a data value; returns its id. The linked bar gets it under the same id.
		/// </summary>
		public int AddMark(string p_sMarkName, MarkTypes p_eMarkType, ulong p_ulDataValue, Color p_objColor, bool p_bShowHairline)
		{
			MarkBar l_cLinkedBar = LinkedBar;
			int l_nID = m_nNextMarkID;
			if (l_cLinkedBar != null && l_cLinkedBar.m_nNextMarkID > l_nID)
			{
				l_nID = l_cLinkedBar.m_nNextMarkID;
			}
			CreateMark(l_nID, p_sMarkName, p_eMarkType, p_ulDataValue, p_objColor, p_bShowHairline);
			if (l_cLinkedBar != null)
			{
				l_cLinkedBar.CreateMark(l_nID, p_sMarkName, p_eMarkType, p_ulDataValue, p_objColor, p_bShowHairline);
			}
			return l_nID;
		}

		private void CreateMark(int p_nID, string p_sMarkName, MarkTypes p_eMarkType, ulong p_ulDataValue, Color p_objColor, bool p_bShowHairline)
		{
			Mark l_cMark = new Mark();
			l_cMark.ShowHairline = p_bShowHairline;
			l_cMark.Initialize(this, p_sMarkName, p_eMarkType, p_objColor, p_ulDataValue, p_nID);
			l_cMark.OnMouseDown += new MouseEventHandler(Mark_MouseDown);
			l_cMark.OnMouseMove += new MouseEventHandler(Mark_MouseMove);
			l_cMark.OnMouseUp += new MouseEventHandler(Mark_MouseUp);
			l_cMark.OnMouseDoubleClick += new EventHandler(Mark_DoubleClick);
			m_aMarks.Insert(0, l_cMark);
			Controls.Add(l_cMark);
			Controls.SetChildIndex(l_cMark, 0);
			m_nNextMarkID = p_nID + 1;
			UpdateDisplayCtrl();
		}

		public void DeleteMark(int p_nID)
		{
			RemoveMark(GetMark(p_nID));
			if (LinkedBar != null)
			{
				LinkedBar.RemoveMark(LinkedBar.GetMark(p_nID));
			}
			UpdateDisplayCtrl();
		}

		public void DeleteAllMarks()
		{
			DeleteMarks(false, false);
		}

		/// <summary>
		/// Deletes the trigger, begin and end marks; cursors and user marks stay.
		/// </summary>
		public void DeleteAllSystemMarks()
		{
			DeleteMarks(true, false);
		}

		public void DeleteAllUserMarks()
		{
			DeleteMarks(false, true);
		}

		private void DeleteMarks(bool p_bSystemMarks, bool p_bUserMarks)
		{
			MarkBar[] l_acBars = new MarkBar[] { this, LinkedBar };
			foreach (MarkBar l_cBar in l_acBars)
			{
				if (l_cBar == null)
				{
					continue;
				}
				foreach (Mark l_cMark in l_cBar.m_aMarks.ToArray())
				{
					bool l_bSystem = (l_cMark.MarkType != MarkTypes.Cursor && l_cMark.MarkType != MarkTypes.Mark);
					if ((p_bSystemMarks && !l_bSystem) || (p_bUserMarks && l_cMark.MarkType != MarkTypes.Mark))
					{
						continue;
					}
					l_cBar.RemoveMark(l_cMark);
				}
			}
			UpdateDisplayCtrl();
		}

		private void RemoveMark(Mark p_cMark)
		{
			if (p_cMark == null)
			{
				return;
			}
			if (m_cMovingMark == p_cMark)
			{
				m_cMovingMark = null;
			}
			m_aMarks.Remove(p_cMark);
			Controls.Remove(p_cMark);
			p_cMark.Dispose();
		}

		#endregion

		#region Mark values and positions

		public bool GetMarkDataValue(int p_nID, ref ulong p_ulDataValue)
		{
			Mark l_cMark = GetMark(p_nID);
			if (l_cMark == null)
			{
				return false;
			}
			p_ulDataValue = (ulong)l_cMark.Value;
			return true;
		}

		/// <summary>
		/// Moves a mark to a data value, on this bar and on the linked bar.
		/// </summary>
		public void SetMarkDataValue(int p_nID, ulong p_ulDataValue)
		{
			Mark l_cMark = GetMark(p_nID);
			if (l_cMark == null)
			{
				return;
			}
			l_cMark.Value = p_ulDataValue;
			if (LinkedBar != null)
			{
				LinkedBar.SetLinkedMarkValue(p_nID, p_ulDataValue);
			}
			UpdateDisplayCtrl();
		}

		private void SetLinkedMarkValue(int p_nID, ulong p_ulDataValue)
		{
			Mark l_cMark = GetMark(p_nID);
			if (l_cMark != null)
			{
				l_cMark.Value = p_ulDataValue;
				UpdateDisplayCtrl();
			}
		}

		/// <summary>
		/// Moves a mark to a pixel counted from the data area start.
		/// </summary>
		public void SetMarkPosition(int p_nID, int p_nPosition)
		{
			SetMarkDataValue(p_nID, PixelToValue(p_nPosition));
		}

		/// <summary>
		/// Places every mark again after a change of the data window, offsets or size.
		/// </summary>
		public void UpdateMarkPositions()
		{
			RepositionMarks();
			UpdateDisplayCtrl();
			if (m_cOverViewBar != null)
			{
				m_cOverViewBar.Invalidate();
			}
		}

		private void RepositionMarks()
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				l_cMark.CalculatePosition();
			}
			Invalidate();
		}

		#endregion

		#region Selection and order

		/// <summary>
		/// The id of the cursor made active last, or -1.
		/// </summary>
		public int GetActiveCursor()
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				if (l_cMark.MarkType == MarkTypes.Cursor && l_cMark.SelectedCursor)
				{
					return l_cMark.MarkID;
				}
			}
			return -1;
		}

		public void SetActiveCursor(int p_nID)
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				if (l_cMark.MarkType == MarkTypes.Cursor)
				{
					l_cMark.SelectedCursor = (l_cMark.MarkID == p_nID);
				}
			}
		}

		public void UnSelectCursor1()
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				if (l_cMark.MarkType == MarkTypes.Cursor && "Cursor 1" == l_cMark.MarkName)
				{
					l_cMark.SelectedCursor = false;
				}
			}
		}

		/// <summary>
		/// Unselects every cursor other than the one named "Cursor 1".
		/// </summary>
		public void UnSelectCursor2()
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				if (l_cMark.MarkType == MarkTypes.Cursor && "Cursor 1" != l_cMark.MarkName)
				{
					l_cMark.SelectedCursor = false;
				}
			}
		}

		/// <summary>
		/// Selects a mark on this bar only and brings it to the top; raises no event.
		/// </summary>
		public void SelectMark(int p_nID)
		{
			Mark l_cMark = GetMark(p_nID);
			if (l_cMark == null)
			{
				return;
			}
			UnSelectAllMark();
			l_cMark.SelectMark();
		}

		public void UnSelectAllMark()
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				l_cMark.UnSelectMark();
			}
		}

		public void SendMarkToBack(int p_nID)
		{
			Mark l_cMark = GetMark(p_nID);
			if (l_cMark == null)
			{
				return;
			}
			m_aMarks.Remove(l_cMark);
			m_aMarks.Add(l_cMark);
			Controls.SetChildIndex(l_cMark, Controls.Count - 1);
			UpdateDisplayCtrl();
		}

		public void SendMarkToTop(int p_nID)
		{
			Mark l_cMark = GetMark(p_nID);
			if (l_cMark == null)
			{
				return;
			}
			m_aMarks.Remove(l_cMark);
			m_aMarks.Insert(0, l_cMark);
			Controls.SetChildIndex(l_cMark, 0);
			UpdateDisplayCtrl();
		}

		/// <summary>
		/// Lets go of a mark held by a drag.
		/// </summary>
		public void UnLockMarks()
		{
			m_cMovingMark = null;
			Capture = false;
		}

		#endregion

		#region Mark attributes by id

		private Mark GetMark(int p_nID)
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				if (l_cMark.MarkID == p_nID)
				{
					return l_cMark;
				}
			}
			return null;
		}

		/// <summary>
		/// The id of the mark with this name, or -1.
		/// </summary>
		public int IsMarkFound(string p_sMarkName)
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				if (l_cMark.MarkName == p_sMarkName)
				{
					return l_cMark.MarkID;
				}
			}
			return -1;
		}

		public int IsMarkFound(string p_sMarkName, MarkTypes p_eMarkType)
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				if (l_cMark.MarkName == p_sMarkName && l_cMark.MarkType == p_eMarkType)
				{
					return l_cMark.MarkID;
				}
			}
			return -1;
		}

		public void SetColor(int p_nID, Color p_objColor)
		{
			MarkBar[] l_acBars = new MarkBar[] { this, LinkedBar };
			foreach (MarkBar l_cBar in l_acBars)
			{
				Mark l_cMark = (l_cBar != null) ? l_cBar.GetMark(p_nID) : null;
				if (l_cMark != null)
				{
					l_cMark.SetColor(p_objColor);
					l_cMark.DrawMark(false);
					l_cBar.UpdateDisplayCtrl();
				}
			}
		}

		public bool GetColor(int p_nID, ref Color p_objColor)
		{
			Mark l_cMark = GetMark(p_nID);
			if (l_cMark == null)
			{
				return false;
			}
			p_objColor = l_cMark.GetColor();
			return true;
		}

		public void SetMarkName(int p_nID, string p_sMarkName)
		{
			MarkBar[] l_acBars = new MarkBar[] { this, LinkedBar };
			foreach (MarkBar l_cBar in l_acBars)
			{
				Mark l_cMark = (l_cBar != null) ? l_cBar.GetMark(p_nID) : null;
				if (l_cMark != null)
				{
					l_cMark.MarkName = p_sMarkName;
				}
			}
		}

		public string GetMarkName(int p_nID)
		{
			Mark l_cMark = GetMark(p_nID);
			return (l_cMark != null) ? l_cMark.MarkName : String.Empty;
		}

		public void SetShowHairline(int p_nID, bool p_bShowHairline)
		{
			MarkBar[] l_acBars = new MarkBar[] { this, LinkedBar };
			foreach (MarkBar l_cBar in l_acBars)
			{
				Mark l_cMark = (l_cBar != null) ? l_cBar.GetMark(p_nID) : null;
				if (l_cMark != null)
				{
					l_cMark.ShowHairline = p_bShowHairline;
					l_cBar.UpdateDisplayCtrl();
				}
			}
		}

		public bool GetMarkShowHairline(int p_nID)
		{
			Mark l_cMark = GetMark(p_nID);
			return (l_cMark != null) && l_cMark.ShowHairline;
		}

		public MarkTypes GetMarkTypesById(int p_nID)
		{
			Mark l_cMark = GetMark(p_nID);
			return (l_cMark != null) ? l_cMark.MarkType : MarkTypes.Cursor;
		}

		/// <summary>
		/// Name and value of the topmost mark at a point of the bar, for its tooltip.
		/// </summary>
		public string GetToolTipText(int p_nX, int p_nY)
		{
			foreach (Mark l_cMark in m_aMarks)
			{
				Rectangle l_objRect = l_cMark.m_rect;
				if (l_objRect.Contains(p_nX, p_nY))
				{
					return l_cMark.MarkName + " : " + ((ulong)l_cMark.Value).ToString();
				}
			}
			return String.Empty;
		}

		#endregion

		#region Mark attributes by index (topmost first)

		public int GetMarkIDByIndex(int p_nIndex)
		{
			return ((Mark)m_aMarks[p_nIndex]).MarkID;
		}

		public Color GetMarkColorByIndex(int p_nIndex)
		{
			return ((Mark)m_aMarks[p_nIndex]).MarkColor;
		}

		public bool GetMarkVisibleByIndex(int p_nIndex)
		{
			return ((Mark)m_aMarks[p_nIndex]).MarkVisible;
		}

		public bool GetMarkShowHairlineByIndex(int p_nIndex)
		{
			return ((Mark)m_aMarks[p_nIndex]).ShowHairline;
		}

		/// <summary>
		/// Cursors are drawn solid, user marks dashed, trigger, begin and end marks dotted.
		/// </summary>
		public DashStyle GetHairlineStyleByIndex(int p_nIndex)
		{
			switch (((Mark)m_aMarks[p_nIndex]).MarkType)
			{
				case MarkTypes.Cursor:
					return DashStyle.Solid;
				case MarkTypes.Mark:
					return DashStyle.Dash;
				default:
					return DashStyle.Dot;
			}
		}

		/// <summary>
		/// The pixel of the mark's hairline, counted from the data area start.
		/// </summary>
		public int GetHairlinePositionForIdx(int p_nIndex)
		{
			return GetHairlineOffset(((Mark)m_aMarks[p_nIndex]).Value);
		}

		#endregion

		#region Master and overview bars

		private MarkBar LinkedBar
		{
			get{return (m_cOverViewBar != null) ? m_cOverViewBar : m_cMasterBar;}
		}

		public void SetMasterBar(ref MarkBar p_cMasterBar)
		{
			m_cMasterBar = p_cMasterBar;
		}

		public void SetOverviewBar(ref MarkBar p_cOverViewBar)
		{
			m_cOverViewBar = p_cOverViewBar;
		}

		#endregion

		#region Mouse

		private int GetAlong(MouseEventArgs e)
		{
			return (m_eBarOrientation == Orientation.Vertical) ? e.Y : e.X;
		}

		private MarkEventHandlerArgs GetMarkArgs(Mark p_cMark, int p_nX, int p_nY)
		{
			MarkEventHandlerArgs l_objArgs = new MarkEventHandlerArgs(p_nX, p_nY, p_cMark.MarkID, p_cMark.MarkName, p_cMark.MarkType);
			l_objArgs.MarkColor = p_cMark.MarkColor;
			l_objArgs.MarkValue = (ulong)p_cMark.Value;
			return l_objArgs;
		}

		private void Mark_MouseDown(object sender, MouseEventArgs e)
		{
			Mark l_cMark = (Mark)sender;
			SelectMark(l_cMark.MarkID);
			if (e.Button == MouseButtons.Left)
			{
				m_cMovingMark = l_cMark;
				m_nGrabOffset = GetAlong(e) - l_cMark.Position;
				if (MarkSelect != null)
				{
					MarkSelect(this, GetMarkArgs(l_cMark, e.X, e.Y));
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				if (MarkRightClick != null)
				{
					MarkRightClick(this, GetMarkArgs(l_cMark, e.X, e.Y));
				}
			}
		}

		/// <summary>
		/// Drags the held mark with the mouse (coordinates of this bar). A pointer beyond the
		/// data area's top or right end raises MarkBarUpScroll, beyond its bottom or left end
		/// MarkBarDownScroll.
		/// </summary>
		private void Mark_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_cMovingMark == null || sender != m_cMovingMark || e.Button != MouseButtons.Left)
			{
				return;
			}
			int l_nAlong = GetAlong(e);
			bool l_bVertical = (m_eBarOrientation == Orientation.Vertical);
			if (l_nAlong < m_nDataAreaOffset)
			{
				System.EventHandler l_objScroll = l_bVertical ? MarkBarUpScroll : MarkBarDownScroll;
				if (l_objScroll != null)
				{
					l_objScroll(this, EventArgs.Empty);
				}
			}
			else if (l_nAlong > m_nDataAreaOffset + DataAreaLength)
			{
				System.EventHandler l_objScroll = l_bVertical ? MarkBarDownScroll : MarkBarUpScroll;
				if (l_objScroll != null)
				{
					l_objScroll(this, EventArgs.Empty);
				}
			}
			if (m_cMovingMark == null)
			{
				return;
			}

			ulong l_ulValue = PixelToValue(l_nAlong - m_nGrabOffset - m_nDataAreaOffset);
			if (l_ulValue == (ulong)m_cMovingMark.Value)
			{
				return;
			}
			SetMarkDataValue(m_cMovingMark.MarkID, l_ulValue);
			if (MarkDrag != null)
			{
				MarkDrag(this, GetMarkArgs(m_cMovingMark, e.X, e.Y));
			}
		}

		private void Mark_MouseUp(object sender, MouseEventArgs e)
		{
			if (sender == m_cMovingMark)
			{
				m_cMovingMark = null;
			}
		}

		private void Mark_DoubleClick(object sender, EventArgs e)
		{
			Mark l_cMark = (Mark)sender;
			if (MarkDoubleClick != null)
			{
				MarkDoubleClick(this, GetMarkArgs(l_cMark, l_cMark.Left, l_cMark.Top));
			}
		}

		/// <summary>
		/// A press within Sensitivity pixels of a visible mark's pointer takes that mark; a left
		/// press elsewhere raises MarkBarClick with the value under the mouse.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int l_nAlong = GetAlong(e);
			foreach (Mark l_cMark in m_aMarks)
			{
				if (l_cMark.MarkVisible && Math.Abs(l_cMark.Position - l_nAlong) <= m_nSensitivity)
				{
					Mark_MouseDown(l_cMark, e);
					return;
				}
			}
			if (e.Button == MouseButtons.Left && MarkBarClick != null)
			{
				MarkEventHandlerArgs l_objArgs = new MarkEventHandlerArgs(e.X, e.Y, -1, null, MarkTypes.Cursor);
				l_objArgs.MarkValue = PixelToValue(l_nAlong - m_nDataAreaOffset);
				MarkBarClick(this, l_objArgs);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_cMovingMark != null)
			{
				Mark_MouseMove(m_cMovingMark, e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_cMovingMark = null;
		}

		#endregion

		#region Drawing

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			m_nDataAreaWidth = BarLength;
			RepositionMarks();
		}

		/// <summary>
		/// Draws the track and, on an overview bar, the master bar's data window.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_objBarSize.Width > 0 && m_objBarSize.Height > 0)
			{
				e.Graphics.FillRectangle(SystemBrushes.ControlDark, m_objBarSize);
			}
			if (m_cMasterBar != null && m_ulDataEnd > m_ulDataStart)
			{
				int l_nFrom = m_nDataAreaOffset + GetCellOffset(m_cMasterBar.DataStart);
				int l_nTo = m_nDataAreaOffset + GetCellOffset(m_cMasterBar.DataEnd);
				int l_nStart = Math.Min(l_nFrom, l_nTo);
				int l_nLength = Math.Abs(l_nTo - l_nFrom);
				Rectangle l_objWindow = (m_eBarOrientation == Orientation.Vertical) ?
					new Rectangle(0, l_nStart, ClientSize.Width - 1, l_nLength) :
					new Rectangle(l_nStart, 0, l_nLength, ClientSize.Height - 1);
				e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, l_objWindow);
			}
		}

		private int GetCellOffset(ulong p_ulValue)
		{
			return ToScreen(GetCellStart(p_ulValue));
		}

		/// <summary>
		/// Draws the hairlines into DisplayCtrlMarkBitmap, has the display control repainted and
		/// raises OnUpdateDisplayCtrl with the bar's orientation and that bitmap.
		/// </summary>
		private void UpdateDisplayCtrl()
		{
			if (m_objDisplayCtrlMarkBitmap != null && m_eHairlineAlignment != HairlineAlign.None)
			{
				DrawHairlines();
			}
			if (m_cDisplayCtrl != null)
			{
				m_cDisplayCtrl.Invalidate();
			}
			if (OnUpdateDisplayCtrl != null)
			{
				MarkBarEventHandlerArgs l_objArgs = new MarkBarEventHandlerArgs((System.Windows.Forms.Orientation)m_eBarOrientation);
				l_objArgs.MarkBitmap = m_objDisplayCtrlMarkBitmap;
				OnUpdateDisplayCtrl(this, l_objArgs);
			}
		}

		private void DrawHairlines()
		{
			if (m_cDisplayCtrl != null && m_cDisplayCtrl.Width > 0 && m_cDisplayCtrl.Height > 0 &&
				m_objDisplayCtrlMarkBitmap.Size != m_cDisplayCtrl.Size)
			{
				m_objDisplayCtrlMarkBitmap = new Bitmap(m_cDisplayCtrl.Width, m_cDisplayCtrl.Height);
			}
			int l_nWidth = m_objDisplayCtrlMarkBitmap.Width;
			int l_nHeight = m_objDisplayCtrlMarkBitmap.Height;
			using (Graphics l_objGraphics = Graphics.FromImage(m_objDisplayCtrlMarkBitmap))
			{
				l_objGraphics.Clear(Color.Transparent);
				for (int l_nIndex = m_aMarks.Count - 1; l_nIndex >= 0; l_nIndex--)
				{
					if (!GetMarkShowHairlineByIndex(l_nIndex) || !GetMarkVisibleByIndex(l_nIndex))
					{
						continue;
					}
					using (Pen l_objPen = new Pen(GetMarkColorByIndex(l_nIndex), 1))
					{
						l_objPen.DashStyle = GetHairlineStyleByIndex(l_nIndex);
						int l_nPos = m_nDataAreaOffset + GetHairlinePositionForIdx(l_nIndex);
						if (m_eBarOrientation == Orientation.Vertical)
						{
							l_objGraphics.DrawLine(l_objPen, 0, l_nPos, l_nWidth, l_nPos);
						}
						else
						{
							l_objGraphics.DrawLine(l_objPen, l_nPos, 0, l_nPos, l_nHeight);
						}
					}
				}
			}
		}

		#endregion
	}
}
