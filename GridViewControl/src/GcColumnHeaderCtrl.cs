/*
 * Draws and manages a grid's column header row as a custom-painted control that keeps an ordered
 * list of GcColumn objects, each with a caption and a pixel width. Horizontal scrolling comes in
 * through UpdateHScroll, which turns a pixel scroll position into a first visible column and a
 * pixel offset into it. Painting, hit-testing and edge detection all start from that column and
 * shift left by that offset. Moving the mouse with no button held marks whether the pointer is on
 * a column's right edge or, in Fancy style, the bottom strip. A left press then starts a drag that
 * resizes the column or the header, and release ends it and raises OnColumnWidthChanged.
 * ParentControl must point at the owning GcGridControl before painting, character widths or
 * resizing are used, because they read its font and call its parent.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GridViewControl 
{
	/*
	/// Summary:
	/// UserControl that creates a column header which can be resized
	/// and respond to clicks.
	*/
	public class GcColumnHeaderCtrl : System.Windows.Forms.UserControl
	{
		//IConstants
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Columns in display order; an index here is the column number used by every other method.
		/// </summary>
		public System.Collections.ArrayList m_aobjColumns = null;
		private const Int32 MIN_COL_WIDTH = 5;
		private const String COLUMN_HEADER_FONT = "Lucida Console";
		/// <summary>
		/// Set by UpdateHScroll: the leftmost column shown and how many of its pixels are scrolled
		/// off to the left.
		/// </summary>
		private UInt64 m_nFirstColumnVisible    = 0;
		private UInt64 m_nFirstColumnHOffset    = 0;
		private GcGridControl m_objParent       = null;
		/// <summary>
		/// True from a left press on a detected edge until mouse up; MouseMove resizes only while
		/// it is set.
		/// </summary>
		private Boolean   m_bDrag               = false;  //right edge drag 
		private Boolean   m_bSetArrow           = false;
		/// <summary>
		/// Pointer x at the last press or resize step; each drag step adds the difference to the
		/// column width.
		/// </summary>
		private Int32     m_nPrevMouseX         = 0;
		private Int32     m_nPrevMouseY         = 0;
		/// <summary>
		/// Column whose right edge the pointer was last found on; CurrentColumn exposes it.
		/// </summary>
		private UInt64    m_nColEdge            = 0;  //which column edge are we changing
		private Boolean   m_bRightEdge          = false; //change column width
		private Boolean   m_bBottomEdge         = false; //Change header size
		/// <summary>
		/// -1 means no column is selected; MouseDown sets it and Paint draws that column pushed.
		/// </summary>
		public  Int32     m_nSelectedColumn     = -1;  //Selected Column
		public  Int32     m_nXPos               = 0;      //Column Right X co-ordinate
		public  Int32     m_nYPos               = 0;      //Column Right Y co-ordinate
		private ColumnHeaderStyles m_eColumnHeaderStyle = ColumnHeaderStyles.Plain;
		private Boolean m_bResizeColumnHeader           = true;
		/// <summary>
		/// UserPaint with AllPaintingInWmPaint and DoubleBuffer draws the header off-screen in one
		/// pass, and ResizeRedraw repaints it whenever the size changes.
		/// </summary>
		public GcColumnHeaderCtrl()
		{
			InitializeComponent();
			m_aobjColumns = new ArrayList();
			/*
			 * Control Extra Style to Optimise Draw
			 */
			SetStyle(ControlStyles.UserPaint,         true);
			SetStyle(ControlStyles.DoubleBuffer,      true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw,      true);

		}

		/// <summary>
		/// Call this after the control has been placed in a GcGridControl; the cast throws if the
		/// parent is another kind of control.
		/// </summary>
		public void Initialize()
		{
		
			ParentControl = (GcGridControl)Parent;
		}
		public Boolean Clear()
		{
			m_aobjColumns.Clear();
			return true;
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
			// 
			// GcColumnHeaderCtrl
			// 
			this.Name = "GcColumnHeaderCtrl";
			this.Size = new System.Drawing.Size(168, 96);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GcColumnHeaderCtrl_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GcColumnHeaderCtrl_Paint);
			this.Click += new System.EventHandler(this.GcColumnHeaderCtrl_Click);
			this.DoubleClick += new System.EventHandler(this.GcColumnHeaderCtrl_DoubleClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GcColumnHeaderCtrl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GcColumnHeaderCtrl_MouseDown);

		}
		#endregion
		/*
		 * ParentControl Get/Set
		 * This property makes ColumnHeader access the Grid
		 */
		public GcGridControl ParentControl
		{
			set 
			{
				m_objParent = value;
			}
			get 
			{
				return m_objParent;
			}
		}
		/*
		 * FirstColumnVisible Get/Set
		 */
		public UInt64 FirstColumnVisible
		{
			set 
			{
				m_nFirstColumnVisible = value;
			}
			get 
			{
				return m_nFirstColumnVisible;
			}
		}
		/*
		 * FirstColumnHOffset Get/Set
		 */
		public UInt64 FirstColumnHOffset
		{
			set 
			{
				m_nFirstColumnHOffset = value;
			}
			get 
			{
				return m_nFirstColumnHOffset;
			}
		}
		public UInt64 CurrentColumn
		{
			get
			{
				return m_nColEdge;
			}
		}
		/*
		 * IsDragging
		 */
		public Boolean IsDragging
		{
			get 
			{
				return m_bDrag;
			}
		}
		public Boolean ResizeColumnHeader
		{
			set 
			{
				m_bResizeColumnHeader = value;
			}
			get
			{
				return m_bResizeColumnHeader;
			}
		}

		public Boolean InsertColumn(UInt64 p_nColIndex, String p_sColText, UInt64 p_nWidth)
		{
			Boolean bSuccess = true;
			GcColumn col = new GcColumn();
			if(col!=null)
			{
				col.Text   = p_sColText;
				// The index passed equals the current count, so the range check in
				// SetColumnWidthInChar fails and it only computes and returns the pixel width,
				// which is assigned here.
				col.Width  = SetColumnWidthInChar(GetColumnsCount(), p_nWidth);
				// The new column is always appended, so its width is worked out for the index it
				// gets; a column already at p_nColIndex keeps its width.
				m_aobjColumns.Add(col);
			}
			else
			{
				bSuccess = false;
			}
			return bSuccess;
		}

		public ulong GetColumnsCount()
		{
			return (System.UInt64)m_aobjColumns.Count;
		}
		
		/// <summary>
		/// Matches with case-sensitive string equality and keeps the first match; the result stays
		/// -1 when no column has that caption.
		/// </summary>
		public void GetColumnIndex(ref String p_sColumnName, ref int l_nSelectedColIdx)
		{
			Int32 nColum = 0;
			Int32 nMaxCol = 0;
			nMaxCol = m_aobjColumns.Count;
			l_nSelectedColIdx = -1;
			for(nColum=0; nColum<nMaxCol; nColum++)
			{
				
				if(p_sColumnName == GetColumnText((System.UInt64)nColum))
				{
					l_nSelectedColIdx = nColum;
					break;
				}
			}
		}
		public ulong ColumnCount
		{
			get
			{
				if(m_aobjColumns!=null)
				{
					return (ulong)m_aobjColumns.Count;
				}
				return 0;
			}
		}
		
		public String GetColumnText(ulong p_nIndex)
		{
			GcColumn col = null;
			if( p_nIndex >= 0 && p_nIndex < GetColumnsCount())
			{
				col = (GcColumn)m_aobjColumns[(Int32)p_nIndex];
				return col.Text;
			}
			return "";
		}
		
		public ulong GetColumnWidth(ulong p_nIndex)
		{
			GcColumn col = null;
			if( p_nIndex >= 0 && p_nIndex < GetColumnsCount())
			{
				col = (GcColumn)m_aobjColumns[(Int32)p_nIndex];
				return col.Width;
			}
			return 0;
		}
		
		/*
		 * Returns width of the column in chars
		 */
		public ulong GetColumnWidthInChar(ulong p_nIndex)
		{
			GcColumn col = null;
			String sChar = "W";
			ulong nCharWidth = 0;
			double nColWidth = 0;
			if( p_nIndex >= 0 && p_nIndex < GetColumnsCount())
			{
				col = (GcColumn)m_aobjColumns[(Int32)p_nIndex];
				Graphics g = CreateGraphics();
				// The measured width of "W" in the grid font is rounded to a whole pixel before
				// use.
				nCharWidth = Convert.ToUInt32(g.MeasureString(sChar, ParentControl.GridFont).Width);
				nColWidth = col.Width*1.31/nCharWidth;
				return (ulong)nColWidth;

			}
			return 0;
		}

		/// <summary>
		/// Out-of-range indexes are ignored. After storing the width it has the grid's parent
		/// recompute scroll sizes, then Update paints any invalidated area at once.
		/// </summary>
		public void SetColumnWidth(ulong p_nIndex, ulong p_nWidth)
		{
			GcColumn col = null;
			if( p_nIndex >= 0 && p_nIndex < GetColumnsCount())
			{
				col = (GcColumn)m_aobjColumns[(Int32)p_nIndex];
				col.Width = p_nWidth;
				ParentControl.ParentControl.RecalcScrollSizes();
				Update();
			}
		}

		/// <summary>
		/// Converts a width in characters to pixels: a 10 px "W" and 10 characters give 10 * 10 *
		/// 0.78 = 78 px.
		/// </summary>
		public ulong SetColumnWidthInChar(ulong p_nIndex, ulong p_nWidthInChar)
		{
			double p_nWidth = 0;
			String sChar = "W";
			GcColumn col = null;
			Graphics g = CreateGraphics();
			p_nWidth = Convert.ToUInt32(g.MeasureString(sChar, ParentControl.GridFont).Width);
			p_nWidth *= p_nWidthInChar;
			p_nWidth *= 0.78;
			// When the index is in range, this also stores the resulting pixel width as that
			// column's width.
			if( p_nIndex >= 0 && p_nIndex < GetColumnsCount())
			{
				col = (GcColumn)m_aobjColumns[(Int32)p_nIndex];
				col.Width = (ulong)p_nWidth;
			}
			return (ulong)(p_nWidth);

		}

		public ulong GetTotalColumnWidth()
		{
			ulong nColCount = 0;
			ulong nColWidth = 0;
			ulong nTotalWidth = 0;
			nColCount = GetColumnsCount();
			for( ulong nCount = 0; nCount < nColCount; nCount++)
			{
				nColWidth = this.GetColumnWidth(nCount);
				nTotalWidth += nColWidth;
			}
			return nTotalWidth;
		}

		/// <summary>
		/// Needs a selected column; with m_nSelectedColumn at -1, ArrayList.RemoveAt throws.
		/// </summary>
		public void DeleteSelectedColumn()
		{
			m_aobjColumns.RemoveAt(m_nSelectedColumn);
		}

		public Int32 GetSelectedColumnIndex
		{
			get
			{
				return this.m_nSelectedColumn;
			}
		}
		public void DeleteColumnByIndex(Int32 p_nIndex)
		{
			m_aobjColumns.RemoveAt(p_nIndex);
		}

		/// <summary>
		/// Sums from the first visible column to the end and does not subtract the horizontal
		/// offset of that first column.
		/// </summary>
		public ulong GetVisibleColumnsWidth()
		{
			ulong nColCount = 0;
			ulong nColWidth = 0;
			ulong nTotalWidth = 0;
			nColCount = GetColumnsCount();
			for(ulong nCount = FirstColumnVisible; nCount < nColCount; nCount++)
			{
				nColWidth = this.GetColumnWidth(nCount);
				nTotalWidth += nColWidth;
			}
			return nTotalWidth;
		}

		public void DeleteAllColumns()
		{
			m_aobjColumns.Clear();
		}

		private void GcColumnHeaderCtrl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 
		{
			try
			{
				ulong nColCnt       = GetColumnsCount();
				Int32 nColWidth     = 0;
				Int32 nX            = 0;
				String sColText     = null;
				StringFormat objSF  = new StringFormat();
				Rectangle objTextRect;
				Graphics g = e.Graphics;
				int nColYCord = 0;
				ButtonState nState = ButtonState.Normal;
				int nHeaderHeight = this.Height;
				// Parent is re-read on every paint, so ParentControl is set even when Initialize
				// was not called.
				ParentControl = (GcGridControl)Parent;
				int nOffSet = (Int32)FirstColumnHOffset;
				objSF.Alignment = StringAlignment.Near;
				// Columns are laid out from x = 0 starting at the first visible one; subtracting
				// nOffSet pushes the partly scrolled column left past the control's edge.
				for(UInt64 nCol = FirstColumnVisible; nCol < nColCnt; nCol++)
				{
					nColWidth   = (Int32)GetColumnWidth(nCol);
					sColText    = GetColumnText(nCol);
					if(nCol == (UInt64)m_nSelectedColumn)
					{
						nState = ButtonState.Pushed;
					}
					else
					{
						nState = ButtonState.Normal;
					}
					if(ColumnHeaderStyles.Fancy == ColumnHeaderStyle)
					{
						// Fancy style gives up the bottom 5 pixels of the header to the grip strip
						// drawn after the loop.
						nHeaderHeight = Height - 5;
					}
					ControlPaint.DrawButton(g, nX+1 - nOffSet, 1, nColWidth-1, nHeaderHeight - 1, nState);
					// Centres the text vertically: a height of 20 and a font size of 8 give y = 6.
					nColYCord = (nHeaderHeight - (Int32)ParentControl.Fontsize)/2;
					objTextRect = new Rectangle(nX + 4 - nOffSet, nColYCord, nColWidth, nHeaderHeight - nColYCord);
					g.DrawString(sColText, ParentControl.GridFont, new SolidBrush(Color.Black), objTextRect, objSF);
					nX += nColWidth;
				}

				if(ColumnHeaderStyles.Fancy == ColumnHeaderStyle)
				{
					ControlPaint.DrawButton(g, 1, nHeaderHeight+1, this.Width-2, 4, ButtonState.Normal);
				}
			}
			catch
			{
				// Errors while painting are written to the trace output and not passed on.
				System.Diagnostics.Trace.WriteLine("Excpeton - GcColumnHeaderCtrl::GcColumnHeaderCtrl_Paint");
			}
		}

		private void GcColumnHeaderCtrl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Boolean bUpdate = true;
			GcColumn objColumn = null;
			UInt64 nColWidth = 0;
			UInt64 nCount = 0;
			int nHeaderHeight = this.Height - 5;
			this.m_nPrevMouseX = e.X;
			this.m_nPrevMouseY = e.Y;
			// Selection happens only when the press is not on a detected edge and is above the
			// Fancy bottom strip.
			if(e.Y <= nHeaderHeight && e.Y <= this.Height && m_bRightEdge != true && m_bBottomEdge != true)
			{
				for(nCount = FirstColumnVisible; nCount < GetColumnsCount(); nCount++)
				{
					objColumn = (GcColumn)m_aobjColumns[(Int32)nCount];
					nColWidth += objColumn.Width;
					// Selects the first column whose right edge, after scrolling, lies past the
					// click: widths 50 and 60 with offset 10 give edges at 40 and 100, so a click
					// at x = 45 selects the second visible column.
					if((nColWidth - FirstColumnHOffset) > (UInt64)e.X)
					{
						m_nSelectedColumn = (Int32)nCount;
						break;
					}
				}
			}
			Invalidate();
			if((Int32)e.Button == (Int32)MouseButtons.Right)
			{
				// The press position is stored only when a right-click handler is attached.
				if(null != OnColumnHeaderRightClick)
				{
					OnColumnHeaderRightClick(sender, e);
					m_nXPos = e.X;
					m_nYPos = e.Y;
				}
			}
			else
			{
				if((Int32)e.Button == (Int32)MouseButtons.Left)
				{
					// bUpdate is always true, so a drag starts when the pointer is on the bottom
					// strip or on a right edge, as flagged by the last MouseMove.
					m_bDrag = m_bBottomEdge || (bUpdate == m_bRightEdge);
				 }
			}
			Invalidate();
		}
		
		private void GcColumnHeaderCtrl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_bDrag = false;
			if(null!=OnColumnWidthChanged)
			{
				// Raised on every mouse up, whether or not a resize took place.
				OnColumnWidthChanged(sender, e);
			}
			this.m_objParent.Invalidate();
			Invalidate();
		}

		private void GcColumnHeaderCtrl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UInt64 nColumnCount = this.ColumnCount;
			UInt64 nColWidth  = 0;
			int nColEgde      = 0;
			int nHeaderHeight = this.Height - 5;
			if(m_bDrag == true)
			{
				if(m_bBottomEdge == true)
				{
					// While dragging the bottom strip, the height follows the pointer strictly
					// between 16 and 58 and is pinned to the nearest limit beyond them.
					if(e.Y < 16 && this.Height != 16) 
					{
						this.Height = 16;
						Invalidate();
						this.m_objParent.Invalidate();
						this.m_objParent.Update();
					}
					else if (e.Y > 58 && this.Height != 58)
					{
						this.Height = 58;
						this.Invalidate();
						this.m_objParent.Invalidate();
						this.m_objParent.Update();
					}
					else if(e.Y > 16 && e.Y < 58)
					{
						this.Height = e.Y;
						this.Invalidate();
						this.m_objParent.Invalidate();
						this.m_objParent.Update();
					}
				}
				else if(m_bRightEdge == true && e.X > GetColumnStartPos(m_nColEdge))
				{
					nColWidth = this.GetColumnWidth(m_nColEdge);
					// A leftward move gives a negative difference; the cast to UInt64 wraps, and
					// in the default unchecked context the sum wraps back, so 80 plus a move of -3
					// gives 77.
					nColWidth += (UInt64)(e.X - m_nPrevMouseX);
					if(nColWidth > 5)
					{
						System.Diagnostics.Trace.WriteLine("Col:" + m_nColEdge + " Mouse:" + e.X + " ColWidth:" + nColWidth);
						SetColumnWidth(m_nColEdge, nColWidth);
					}
					// The reference point moves even when a width of 5 or less is rejected, so the
					// ignored movement is not applied later.
					m_nPrevMouseX = e.X;
					this.Invalidate();
					this.m_objParent.Invalidate();
					this.m_objParent.Update();
				}
			}
			else
			{
				// With no button held, both edge flags are recomputed from scratch on each move.
				m_bBottomEdge   = false;
				m_bRightEdge    = false;
				if((e.Y > nHeaderHeight)&& (e.Y <= this.Height) && (ColumnHeaderStyles.Fancy == ColumnHeaderStyle))
				{
					m_bBottomEdge = true;
				}
				else if(true == ResizeColumnHeader)
				{
					for(UInt64 nCount = FirstColumnVisible; nCount < nColumnCount; nCount++)
					{
						nColWidth   = this.GetColumnWidth(nCount);
						nColEgde   += (Int32)nColWidth;
					
						// An edge is hit within 2 px either side, exclusive: a first visible
						// column 50 px wide with no offset matches x = 49, 50 or 51.
						if (e.X > ((nColEgde - 2) - (Int32)FirstColumnHOffset) && e.X < ((nColEgde + 2) - (Int32)FirstColumnHOffset))
						{
							m_nColEdge    = nCount;
							m_bRightEdge  = true;
							break;
						}
					}
				}
				if(m_bBottomEdge == true)
				{
					this.Cursor = Cursors.HSplit;
					m_bSetArrow = false;
				}
				else if(m_bRightEdge == true && (true == ResizeColumnHeader))
				{
					this.Cursor = Cursors.VSplit;
					m_bSetArrow = false;
				}
				else if(false == m_bSetArrow)
				{
					m_bSetArrow = true;
				}
				// Any position that is not an edge sets the Arrow cursor back.
				if(true == m_bSetArrow)
				{
					this.Cursor = Cursors.Arrow;
				}
			}
		}
		
		private void GcColumnHeaderCtrl_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click on a right edge raises OnEdgeDblClick in place of the header event.
			if(m_bRightEdge == false && null != OnColumnHeaderDblClick)
			{
				OnColumnHeaderDblClick(sender, e);
			}
			else if(m_bRightEdge == true && null != OnEdgeDblClick)
			{
				OnEdgeDblClick(sender, e);
			}
		}

		private void GcColumnHeaderCtrl_Click(object sender, System.EventArgs e)
		{
			
			// Clicks on a column's right edge are not reported as header clicks.
			if(m_bRightEdge == false)
			{
				if(null != OnColumnHeaderClick)
				{
					OnColumnHeaderClick(sender, e);
				}
			}
		}
		/// <summary>
		/// Sets every column to 20 px per caption character, so "Name" becomes 80 px; it neither
		/// repaints nor recomputes scroll sizes.
		/// </summary>
		public void RecalculateColHeaderSize()
		{
			GcColumn objColumn = null;
			UInt64 nColCount = 0;
			UInt64 nLength = 0; ;
			nColCount = this.GetColumnsCount();
			for(UInt64 nCount = 0; nCount < nColCount; nCount++)
			{
				objColumn = (GcColumn)m_aobjColumns[(Int32)nCount];
				nLength = (UInt64)objColumn.Text.Length;
				//Assumption is that each letter is bigger than 7
				objColumn.Width = nLength * 20;
			}

		}
		/*
		 * ColumnHeader Style Getter/Setter
		 */
		public ColumnHeaderStyles ColumnHeaderStyle
		{
			get
			{
				return m_eColumnHeaderStyle;
			}
			set
			{
				m_eColumnHeaderStyle = value;
			}
		}
		//Event Declarations
		public event EventHandler OnColumnHeaderDblClick;
		public event EventHandler OnColumnHeaderClick;
		public event EventHandler OnEdgeDblClick;
		public event System.Windows.Forms.MouseEventHandler OnColumnHeaderRightClick;
		public event EventHandler OnColumnWidthChanged;

		/// <summary>
		/// Returns the left edge of a column in control coordinates: the widths from the first
		/// visible column up to it, minus the horizontal offset.
		/// </summary>
		private int GetColumnStartPos(ulong p_nIndex)
		{
			UInt64 nColCount = 0;
			UInt64 nColWidth = 0;
			UInt64 nColStartPos = 0;
			for(UInt64 nCount = this.FirstColumnVisible; nCount < p_nIndex; nCount++)
			{
				nColCount = GetColumnWidth(nCount);
				nColStartPos += nColCount;
			}
			nColWidth = nColStartPos - FirstColumnHOffset;
			return (System.Int32)nColWidth;				
		}

		/// <summary>
		/// With widths 50, 60 and 70 and a position of 80, the running total first passes 80 at the
		/// second column (110), so it becomes first visible with an offset of 80 - 50 = 30. A
		/// position at or past the total width leaves both values as they were.
		/// </summary>
		public void UpdateHScroll(Int32 p_nHScrollPos)
		{
			
			UInt64 nColCount = this.GetColumnsCount();
			UInt64 nCurWidth = 0;
			UInt64 nPrevWidth = 0;

			for(UInt64 nCount = 0; nCount < nColCount; nCount++)
			{
				nCurWidth += this.GetColumnWidth(nCount);
				if(nCurWidth > (UInt64)p_nHScrollPos)
				{
					this.FirstColumnVisible = nCount;
					this.FirstColumnHOffset = (UInt64)p_nHScrollPos - nPrevWidth; 
					break;
				}
				nPrevWidth += this.GetColumnWidth(nCount);				
			}
		}

		/// <summary>
		/// Counts from column 0, not from the first visible column, so the result is the column's
		/// unscrolled x position.
		/// </summary>
		public UInt64 GetWidthUpToColumn(UInt64 p_nIndex)
		{
			UInt64 nColCount = 0;
			UInt64 nColWidth = 0;
			UInt64 nColRange = 0;
			for(UInt64 nCount = 0; nCount < p_nIndex; nCount++)
			{
				nColCount = GetColumnWidth(nCount);
				nColRange+= nColCount;
			}
			return nColRange;				
		}


	}
	/// <summary>
	/// Fancy adds the bottom grip strip, which is drawn by Paint and lets the user drag the header
	/// height.
	/// </summary>
	public enum ColumnHeaderStyles 
	{
		Plain = 0,   
		Fancy = 1,
	}
	public enum GridSelectionModes
	{ 
		SingleSelection       = 0,   
		MultipleSelection     = 1,
		NoSelection           = 2,
	}
}
