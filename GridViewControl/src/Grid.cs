/*
 * Wraps a GcGridControl with its own horizontal and vertical scroll bars, and sizes the inner
 * control to fill the area left of the vertical bar and above the horizontal bar. Most properties
 * and column or item methods pass straight through to the inner control. Those that change content
 * then call RecalcScrollSizes, so the horizontal range follows the total column width and the
 * vertical range follows the row count. Events from the inner control are raised again on this
 * Grid. Arrow, page, Home and End keys come back through OnGridControlKeyDown, where the selection
 * is moved and the vertical bar is kept in step with the inner control's first visible row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GridViewControl
{
	public class Grid : System.Windows.Forms.UserControl
	{
		// scroll bars
		private System.Windows.Forms.HScrollBar m_cHScrollBar;
		private System.Windows.Forms.VScrollBar m_cVScrollBar;				

		private GcGridControl m_cGridControl;

		public static int m_nXPos = 0;
		public static int m_nYPos = 0;
		
		private System.ComponentModel.Container components = null;

		#region userDelegates/events
		public event System.EventHandler OnColumnHeaderDblClick;
		public event System.EventHandler OnColumnHeaderClick;
		public event System.Windows.Forms.MouseEventHandler OnColumnHeaderRightClick;
		public event System.EventHandler OnSelectedIndexChanged;
		public event System.EventHandler OnGetDispInfo;
        public event System.EventHandler OnColumnHeaderResize;
        public event System.EventHandler OnColumnWidthChanged;
		public event System.EventHandler OnVScrollSmallInc;
		public event System.EventHandler OnVScrollSmallDec;
		public event System.EventHandler OnVScrollValueChanged;
		public event System.EventHandler OnVScrollBarValueChanged;
		public event System.Windows.Forms.MouseEventHandler OnRightClick;

		/// <summary>
		/// Signature for OnGetMarkCount and OnGetMarkInfo, which the inner control reaches through
		/// GetMarkCount and GetMarkInfo at the end of this class.
		/// </summary>
		public delegate void MarkInfoEventHandler(object sender, MarkInfoEventArgs e);
		public event MarkInfoEventHandler OnGetMarkCount;
        public event MarkInfoEventHandler OnGetMarkInfo;
		#endregion

		private bool m_bShowMarkBar = true;
		public bool m_bOwnerData = false;


		public Grid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_cHScrollBar = new System.Windows.Forms.HScrollBar();
            this.m_cVScrollBar = new System.Windows.Forms.VScrollBar();
            this.m_cGridControl = new GridViewControl.GcGridControl();
            this.SuspendLayout();
            // 
            // m_cHScrollBar
            // 
            this.m_cHScrollBar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_cHScrollBar.LargeChange = 1;
            this.m_cHScrollBar.Location = new System.Drawing.Point(0, 328);
            this.m_cHScrollBar.Maximum = 10;
            this.m_cHScrollBar.Name = "m_cHScrollBar";
            this.m_cHScrollBar.Size = new System.Drawing.Size(376, 16);
            this.m_cHScrollBar.TabIndex = 1;
            this.m_cHScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_cHScrollBar_Scroll);
            // 
            // m_cVScrollBar
            // 
            this.m_cVScrollBar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_cVScrollBar.Location = new System.Drawing.Point(376, 0);
            this.m_cVScrollBar.Name = "m_cVScrollBar";
            this.m_cVScrollBar.Size = new System.Drawing.Size(16, 328);
            this.m_cVScrollBar.SmallChange = 10;
            this.m_cVScrollBar.TabIndex = 2;
            this.m_cVScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_cVScrollBar_Scroll);
            // 
            // m_cGridControl
            // 
            this.m_cGridControl.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_cGridControl.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_cGridControl.ColumnHeaderStyle = GridViewControl.ColumnHeaderStyles.Plain;
            this.m_cGridControl.MarkBitmap = null;
            this.m_cGridControl.Name = "m_cGridControl";
            this.m_cGridControl.ResizeColumnHeader = true;
            this.m_cGridControl.Selection = GridViewControl.GridSelectionModes.SingleSelection;
            this.m_cGridControl.ShowGridLines = false;
            this.m_cGridControl.ShowHorizontalGridLines = false;
            this.m_cGridControl.ShowVerticalGridLines = true;
            this.m_cGridControl.Size = new System.Drawing.Size(376, 328);
            this.m_cGridControl.TabIndex = 3;
            this.m_cGridControl.OnColumnWidthChanged += new System.EventHandler(this.m_cGridControl_OnColumnWidthChanged);
            this.m_cGridControl.OnColumnHeaderClick += new System.EventHandler(this.m_cGridControl_OnColumnHeaderClick);
            this.m_cGridControl.OnGetDispInfo += new System.EventHandler(this.m_cGridControl_OnGetDispInfo);
            this.m_cGridControl.OnColumnHeaderRightClick += new System.Windows.Forms.MouseEventHandler(this.m_cGridControl_OnColumnHeaderRightClick);
            this.m_cGridControl.OnColumnHeaderDblClick += new System.EventHandler(this.m_cGridControl_OnColumnHeaderDblClick);
            this.m_cGridControl.OnRightClick += new System.Windows.Forms.MouseEventHandler(this.m_cGridControl_OnRightClick);
            this.m_cGridControl.OnColumnHeaderResize += new System.EventHandler(this.m_cGridControl_OnColumnHeaderResize);
            this.m_cGridControl.OnGridControlKeyDown += new System.EventHandler(this.m_cGridControl_OnGridControlKeyDown);
            this.m_cGridControl.OnSelectedIndexChanged += new System.EventHandler(this.m_cGridControl_OnSelectedIndexChanged);
            // 
            // Grid
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.m_cGridControl,
                                                                          this.m_cVScrollBar,
                                                                          this.m_cHScrollBar});
            this.Name = "Grid";
            this.Size = new System.Drawing.Size(392, 344);
            this.Resize += new System.EventHandler(this.Grid_Resize);
            this.Load += new System.EventHandler(this.Grid_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Grid_Paint);
            this.ResumeLayout(false);

        }
		#endregion

		public bool Initialize()
		{
			// A local copy is needed because `this` is read-only in a class and cannot be passed
			// by ref.
			Grid refInstance = this;
			m_cGridControl.Initialize(ref refInstance);
			// Sets the horizontal small step from the inner control's font, as it stands after
			// initialization.
			AdjustHScrollForFontSize();
			return true;		
		}		
		
		public ulong Fontsize
		{
			set
			{
				m_cGridControl.Fontsize = value;
			}
			get
			{ 
				return m_cGridControl.Fontsize;
			}
		}

		/// <summary>
		/// Write-only; GetSelectedIndex is the matching reader.
		/// </summary>
		public ulong SetSelectedIndex
		{
			set
			{
				m_cGridControl.SelectedIndex = value;
			}
		}

		public bool OwnerData
		{
			set
			{
				m_bOwnerData = value;
			}
			get
			{	
				return m_bOwnerData;
			}
		}

		public ulong HScrollPos
		{
			get
			{	return (ulong)m_cHScrollBar.Value; }
		}
		public ulong VScrollPos
		{
			get
			{	return (ulong)m_cVScrollBar.Value; }
		}
		public bool ShowGridLines
		{
			set
			{	m_cGridControl.ShowGridLines = value; }
			get
			{	return m_cGridControl.ShowGridLines; }
		}
		public bool ShowHorizontalGridLines
		{
			set
			{	m_cGridControl.ShowHorizontalGridLines = value; }
			get
			{	return m_cGridControl.ShowHorizontalGridLines; }
		}		
		public bool ShowVerticalGridLines
		{
			set
			{	m_cGridControl.ShowVerticalGridLines = value; }
			get
			{	return m_cGridControl.ShowVerticalGridLines; }
		}
		public GridSelectionModes Selection
		{
			// Falls back to SingleSelection when the inner control has not been created yet, so
			// reading the property before InitializeComponent runs does not throw.
			get 
			{	if (m_cGridControl != null)
					return m_cGridControl.Selection;
				else
					return GridSelectionModes.SingleSelection;
			}
			
			set 
			{	if (m_cGridControl != null)
					m_cGridControl.Selection = value;
			}
		}
		
		public ulong HScrollHeight
		{ get { return (ulong)m_cHScrollBar.Height; } }

		public bool ShowMarkBar
		{	set {	m_bShowMarkBar = value;	}
		}

		public ulong ColumnHeaderHeight
		{	get { return m_cGridControl.ColumnHeaderHeight; }
			set { m_cGridControl.ColumnHeaderHeight = value; }
		}
		
		public ulong VisibleRowsCount
		{
			get	{ return m_cGridControl.GetVisibleRows(); }
		}

		public int GetSelectedColumnIndex
		{	get { return m_cGridControl.GetSelectedColumnIndex; }
		}
		
		public ulong RowHeight
		{	get { return m_cGridControl.RowHeight; }
		}
		public bool ResizeColumnHeader
		{	
			set	{ m_cGridControl.ResizeColumnHeader = value; }
			get { return m_cGridControl.ResizeColumnHeader; }
		}

		public bool InsertColumn(ulong p_nColIndex, string p_sColText, ulong p_nWidth)
		{
			bool bRetVal = m_cGridControl.InsertColumn(p_nColIndex, p_sColText, p_nWidth);
			// Recalculates so the horizontal range includes the new column's width.
			RecalcScrollSizes();
			return bRetVal;
		}

		public void DeleteAllColumns()
		{
			m_cGridControl.DeleteAllColumns();
		}
		
		public void DeleteSelectedColumn()
		{
			m_cGridControl.DeleteSelectedColumn();
			m_cGridControl.Invalidate();
		}

		public void DeleteColumnByIndex(int p_nIndex)
		{
			m_cGridControl.DeleteColumnByIndex(p_nIndex);
			m_cGridControl.Invalidate();
		}

		public bool SetRowCount(ulong p_nRowCount)
		{
			m_cGridControl.RowCount = p_nRowCount;
			// The vertical bar's maximum is the plain row count; its page size is set separately
			// in UpdateVScroll.
			m_cVScrollBar.Maximum = (int)p_nRowCount;
			// Repaints the Grid itself; Grid_Paint then invalidates the inner control as well.
			Invalidate();
			return true;
		}
        
		public ulong GetRowCount()
		{	return m_cGridControl.RowCount;	}

		public bool InsertItem(ulong p_nRowIndex, string p_sItemText)
		{
			bool bRetVal = m_cGridControl.InsertItem(p_nRowIndex, p_sItemText);
			RecalcScrollSizes();
			m_cGridControl.Invalidate();
			return bRetVal;
		}
		public bool SetItemText(ulong p_nRowIndex, ulong p_nColumnIndex, string p_sItemText)
		{
			bool bRetVal =  m_cGridControl.SetItemText(p_nRowIndex, p_nColumnIndex, p_sItemText);
			RecalcScrollSizes();
			m_cGridControl.Invalidate();
			return bRetVal;
		}

		public bool Clear()
		{
			bool bRetVal = m_cGridControl.Clear();
			RecalcScrollSizes();
			m_cGridControl.Invalidate();
			// Runs after RecalcScrollSizes, so the vertical maximum always ends at zero whatever
			// the recalculation produced.
			SetRowCount(0);
			return bRetVal;
		}

		public bool DeleteAllItems()
		{
			bool bRetVal = m_cGridControl.DeleteAllItems();
			RecalcScrollSizes();
			m_cGridControl.Invalidate();
			SetRowCount(0);
			return bRetVal;
		}

		public bool SetRowColor(ulong p_nRowIndex, Color p_nRowColor)
		{	return m_cGridControl.SetRowColor(p_nRowIndex, p_nRowColor); }
		
		public bool SetItemColor(ulong p_nRowIndex, ulong p_nColumnIndex, Color p_nRowColor)
		{	return m_cGridControl.SetItemColor(p_nRowIndex, p_nColumnIndex, p_nRowColor); }
		
		public bool SetItemBackGroundColor(ulong p_nRowIndex, ulong p_nColumnIndex, Color p_nRowColor)
		{	return m_cGridControl.SetItemBackGroundColor(p_nRowIndex, p_nColumnIndex, p_nRowColor); }

		public bool SetItemForeGroundColor(ulong p_nRowIndex, ulong p_nColumnIndex, Color p_nRowColor)
		{	return m_cGridControl.SetItemForeGroundColor(p_nRowIndex, p_nColumnIndex, p_nRowColor);	}

		private void Grid_Resize(object sender, System.EventArgs e)
		{	
			RecalcScrollSizes();
		}

		/// <summary>
		/// Finds the column by name and scrolls so that its left edge is at the start of the view.
		/// The value is clamped to Maximum - LargeChange. For example, with Maximum 1000 and
		/// LargeChange 300, a column starting at pixel 850 scrolls to 700. A column starting at 120
		/// scrolls to 120. An index outside the column range leaves the scroll position unchanged.
		/// </summary>
		public void ScrollToColumn(ref string p_sColumnName)
		{	int nColumnIndex = 0;
			int	HScrollValue = 0;
			m_cGridControl.GetColumnIndex(ref p_sColumnName, ref nColumnIndex);
			if (nColumnIndex >=0 && nColumnIndex < (int)m_cGridControl.ColumnCount)
			{
				int colValue = (int)m_cGridControl.GetWidthUpToColumn((ulong)nColumnIndex);
				if (colValue > m_cHScrollBar.Maximum - m_cHScrollBar.LargeChange)
					HScrollValue = m_cHScrollBar.Maximum - m_cHScrollBar.LargeChange;
				else
					HScrollValue = colValue;
			
				if (HScrollValue >=0 
					&& HScrollValue <= m_cHScrollBar.Maximum - m_cHScrollBar.LargeChange)
				{
					m_cHScrollBar.Value = HScrollValue;
				}
				// Pushes the bar's value to the inner control even when the range check above
				// skipped the assignment.
				m_cGridControl.UpdateHScroll(m_cHScrollBar.Value);
			}
		}
		public int XPosition
		{ get { return m_cGridControl.XPosition;} }
		public int YPosition
		{ get { return m_cGridControl.YPosition; } }
		
		/// <summary>
		/// Maximum becomes the total column width in pixels, and the page size becomes the visible
		/// width of the inner control. With total 500 and width 376, LargeChange is 376, so the bar
		/// reaches values 0 to 125. With total 300 and width 376, pageSize is 301. That fails the
		/// `&lt; Maximum + 1` test, so LargeChange keeps its earlier value. With no columns,
		/// nothing changes.
		/// </summary>
		private void UpdateHScroll()
		{	int	pageSize = 1;
			try
			{
				if (m_cGridControl.ColumnCount > 0)
				{
					m_cHScrollBar.Maximum = (int)(m_cGridControl.GetTotalColumnWidth());
					if (m_cGridControl.Width > m_cHScrollBar.Maximum)
						pageSize = m_cHScrollBar.Maximum + 1;
					else 
						pageSize = m_cGridControl.Width;
				
					if (pageSize > 0 
						&& pageSize < m_cHScrollBar.Maximum + 1)
					{
						m_cHScrollBar.LargeChange = pageSize;
					}
					AdjustHScrollForFontSize();
				}
			}
			catch
			{	System.Diagnostics.Trace.WriteLine("Exception - Grid::UpdateHScroll");
			}
		}
		
		/// <summary>
		/// The page size is the number of whole rows that fit below the column header. The 16
		/// matches the horizontal bar's height. For example, client height 344, header 20 and row
		/// height 16 give (344 - 16 - 20) / 16 = 19.25, which truncates to 19. A negative result
		/// leaves LargeChange as it was.
		/// </summary>
		private void UpdateVScroll()
		{	try
			{
			m_cVScrollBar.Maximum = (int)m_cGridControl.RowCount;
			int	pageSize = ((int)(((double)(base.ClientRectangle.Height - 16) - m_cGridControl.ColumnHeaderHeight) / m_cGridControl.RowHeight));

			if (pageSize >= 0)
				m_cVScrollBar.LargeChange = pageSize;
			// Replaces the designer's SmallChange of 10, so one arrow click moves one row.
			m_cVScrollBar.SmallChange = 1;
			}
			catch
			{	System.Diagnostics.Trace.WriteLine("Exception - Grid::UpdateVScroll");
			}
		}

		/// <summary>
		/// Small steps and thumb dragging each raise their own event, carrying the new value in a
		/// GcScrollEventArgs. After that, every scroll type raises OnVScrollBarValueChanged. This
		/// handler does not tell the inner control the new position; it only repaints it.
		/// </summary>
		private void m_cVScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{	GcScrollEventArgs objEA = null;
			switch (e.Type)
			{
				case ScrollEventType.SmallIncrement:
					if (OnVScrollSmallInc != null)
					{ objEA = new GcScrollEventArgs();
						objEA.ScrollValue = e.NewValue;
						OnVScrollSmallInc(this, objEA); 
					}
					break;
				case ScrollEventType.SmallDecrement:
					if (OnVScrollSmallDec != null)
					{ objEA = new GcScrollEventArgs();
						objEA.ScrollValue = e.NewValue;
						OnVScrollSmallDec(this, objEA);
			}
					break;
				case ScrollEventType.ThumbTrack:
					if (OnVScrollValueChanged != null)
					{ objEA = new GcScrollEventArgs();
						objEA.ScrollValue = e.NewValue;
						OnVScrollValueChanged(this, objEA);
					}
					break;
				default:break;
			}
			
			if (OnVScrollBarValueChanged != null)
			{ objEA = new GcScrollEventArgs();
				objEA.ScrollValue = e.NewValue;
				OnVScrollBarValueChanged(this, objEA);
			}
			m_cGridControl.Invalidate();
		}

		/// <summary>
		/// Only clicks, arrow steps and thumb release reach the inner control. ThumbTrack and
		/// EndScroll return without work, so while the thumb is being dragged the columns move only
		/// when it is released.
		/// </summary>
		private void m_cHScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{	switch (e.Type)
			{
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.ThumbPosition:
					m_cGridControl.UpdateHScroll((int)e.NewValue);
					m_cGridControl.Invalidate();
					break;
				default:return;
			}
		}

		private void Grid_Load(object sender, System.EventArgs e)
		{
			RecalcScrollSizes();
		}

		/// <summary>
		/// The inner control takes its width from the vertical bar's Left and its height from the
		/// horizontal bar's Top. Each bar is then stretched to the Grid's edge, minus the other
		/// bar's thickness. The horizontal range is rebuilt before the vertical one.
		/// </summary>
		public void RecalcScrollSizes()
		{	m_cGridControl.Size	= new Size(m_cVScrollBar.Left, m_cHScrollBar.Top);
			m_cHScrollBar.Width = base.Width - m_cVScrollBar.Width;
			m_cVScrollBar.Height = base.Height - m_cHScrollBar.Height;
		
			UpdateHScroll();
			UpdateVScroll();
		}

		/// <summary>
		/// This forwarder and the ones below pass the inner control as sender, except
		/// OnGetDispInfo, which passes this Grid.
		/// </summary>
		private void m_cGridControl_OnColumnHeaderDblClick(object sender, System.EventArgs e)
		{	if (OnColumnHeaderDblClick != null)
			{	OnColumnHeaderDblClick(sender, e);		}
		}

		private void m_cGridControl_OnColumnHeaderClick(object sender, System.EventArgs e)
		{	if(OnColumnHeaderClick != null)
			{	OnColumnHeaderClick(sender, e)	;	}
		}

		public void m_cGridControl_OnColumnHeaderRightClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{	if (OnColumnHeaderRightClick != null)
			{	OnColumnHeaderRightClick(sender, e);	}
		}

		public ulong GetSelectedIndex()
		{	return m_cGridControl.GetSelectedIndex(); }

		private void m_cGridControl_OnSelectedIndexChanged(object sender, System.EventArgs e)
		{	if (OnSelectedIndexChanged != null)
				OnSelectedIndexChanged(sender, e);
		}

		public void m_cGridControl_OnColumnWidthChanged(object sender, System.EventArgs e)
		{	if (OnColumnWidthChanged != null)
				OnColumnWidthChanged(sender, e);
		}

		public void SetBackColor( Color p_nColor)
		{	m_cGridControl.SetBackColor( p_nColor ); }
		
		/// <summary>
		/// Returns false without calling the base. Dialog keys are therefore never handed on to the
		/// parent form through this control.
		/// </summary>
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{	return false;}
		
		public void IncrementFontSize()
		{
			// The font changes first, so that the ranges and small step computed next use the new
			// size.
			m_cGridControl.IncrementFontSize();

			RecalcScrollSizes();	// recalculate scrollbar ranges
			AdjustHScrollForFontSize();
			
			// Changing Maximum during the recalculation can pull the bar's Value down, so the
			// current value is sent to the inner control again.
			m_cGridControl.UpdateHScroll(m_cHScrollBar.Value);
			m_cGridControl.Invalidate();
		}

		public void DecrementFontSize()
		{
			m_cGridControl.DecrementFontSize();
			RecalcScrollSizes();	// recalculate scrollbar ranges
			AdjustHScrollForFontSize();

			m_cGridControl.UpdateHScroll(m_cHScrollBar.Value);
			m_cGridControl.Invalidate();
		}

		public ulong GetColumnWidth(ulong p_nColIndex)
		{	return m_cGridControl.GetColumnWidth(p_nColIndex);	}

		public ulong GetColumnWidthInChar(ulong p_nColIndex)
		{	return m_cGridControl.GetColumnWidthInChar(p_nColIndex);	}

		/// <summary>
		/// Moves the selection down one row, stopping at the last row. For example, with 50 rows
		/// and row 49 selected, 49 + 1 &lt; 50 fails and nothing moves. The view scrolls by one
		/// when the new selection passes LastRowVisible, except when it is the final row. Update
		/// forces pending paints to run at once, before the inner control is invalidated.
		/// </summary>
		public void OngridKeyDown()
		{	if(m_cGridControl.SelectedIndex != m_cGridControl.RowCount)
			{	if(m_cGridControl.SelectedIndex + 1 < m_cGridControl.RowCount)
				{	m_cGridControl.SelectedIndex = m_cGridControl.SelectedIndex + 1;
					if (m_cGridControl.SelectedIndex > m_cGridControl.LastRowVisible 
						&& m_cGridControl.SelectedIndex != (m_cGridControl.RowCount - 1))
					{
						m_cVScrollBar.Value = m_cVScrollBar.Value + 1;
					}
				}
				Update();
				m_cGridControl.Invalidate();
			}
		}
		/// <summary>
		/// Row 0 stays selected. Otherwise the selection moves up one row, and the bar steps back
		/// once the selection goes above the first visible row.
		/// </summary>
		public void OngridKeyUp()
		{	if(m_cGridControl.SelectedIndex != 0)
			{	
				m_cGridControl.SelectedIndex = m_cGridControl.SelectedIndex - 1;
				if (m_cGridControl.SelectedIndex < m_cGridControl.FirstRowVisible)
				{
					m_cVScrollBar.Value = m_cVScrollBar.Value - 1;
				}
				Update();
				m_cGridControl.Invalidate();
			}
		}

		public void OngridPageUp()
		{	m_cGridControl.PageUp();
			// The bar follows the inner control's new first row only when that row is below
			// Maximum - LargeChange.
			int nTempVal = (int) m_cGridControl.FirstRowVisible;
			if (nTempVal >=0 && nTempVal < (m_cVScrollBar.Maximum - m_cVScrollBar.LargeChange))
				m_cVScrollBar.Value =(int) (m_cGridControl.FirstRowVisible);
			Update();
			m_cGridControl.Invalidate();
		}
		
		public void OngridPageDown()
		{	m_cGridControl.PageDown();
			// The bar value is synced here without the range check that OngridPageUp uses.
			m_cVScrollBar.Value = (int)(m_cGridControl.FirstRowVisible);
			Update();
			m_cGridControl.Invalidate();
		}

		public void OnGridHome()
		{	m_cGridControl.Home();
			m_cVScrollBar.Value = (int)(m_cGridControl.FirstRowVisible);
			m_cGridControl.SelectedIndex = m_cGridControl.FirstRowVisible;
			Update();
			m_cGridControl.Invalidate();
		}

		public void OnGridEnd()
		{	m_cGridControl.End();
			m_cVScrollBar.Value = (int)(m_cGridControl.FirstRowVisible);
			m_cGridControl.SelectedIndex = m_cGridControl.FirstRowVisible;
			Update();
			m_cGridControl.Invalidate();
		}

		public void OnGridUpScroll()
		{	
			if (m_cVScrollBar.Value-1 >= 0 && m_cVScrollBar.Value-1 < (int)GetRowCount())
			{
				// Calls the scroll handler directly, so that subscribers hear a SmallDecrement.
				// Setting Value in code does not raise Scroll. Here the event comes before the
				// value changes.
				m_cVScrollBar_Scroll(m_cVScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement,(int)(m_cVScrollBar.Value - 1)));
				m_cVScrollBar.Value = m_cVScrollBar.Value - 1;
			}
		}

		public void OnGridDownScroll()
		{	
			if (m_cVScrollBar.Value+1 > 0 && m_cVScrollBar.Value+1 < (int)GetRowCount())
			{
				// As in OnGridUpScroll, the synthetic event is raised before Value is incremented.
				m_cVScrollBar_Scroll(m_cVScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement,(int)(m_cVScrollBar.Value + 1)));		
				m_cVScrollBar.Value = m_cVScrollBar.Value + 1;
			}
		}

		public void OnGridLeftScroll()
		{	if (m_cHScrollBar.Value - 1 >= 0 && m_cHScrollBar.Value -1 < m_cHScrollBar.Maximum)
			{	m_cHScrollBar_Scroll(m_cHScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, (m_cHScrollBar.Value - 1)));
				m_cHScrollBar.Value = m_cHScrollBar.Value - 1;

			}
		}

		public void OnGridRightScroll()
		{
			// Allows values up to Maximum - LargeChange + 1. For example, with Maximum 500 and
			// LargeChange 376, the last step lands on 125. Unlike the other three methods, the
			// value is set before the event is raised.
			if (m_cHScrollBar.Value +1 > 0 && m_cHScrollBar.Value + 1 <= m_cHScrollBar.Maximum - m_cHScrollBar.LargeChange + 1)
			{	m_cHScrollBar.Value = m_cHScrollBar.Value + 1;
				m_cHScrollBar_Scroll(m_cHScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, m_cHScrollBar.Value));
			
			}

		}

		/// <summary>
		/// Plain Down, Up, PageUp and PageDown are handled. Home and End count only together with
		/// Control, and all other keys are ignored.
		/// </summary>
		private void m_cGridControl_OnGridControlKeyDown(object sender, System.EventArgs e)
		{	switch(m_cGridControl.CurrentKey)
			{	//DOWN
				case Keys.Down:	OngridKeyDown();
									break;
				case Keys.Up:		OngridKeyUp();
									break;
				case Keys.PageUp: OngridPageUp();
									break;	
				case Keys.PageDown: OngridPageDown();
									break;
				case Keys.Control | Keys.Home: OnGridHome();
									break;
				case Keys.Control | Keys.End: OnGridEnd();
									break;
			}
		}

		/// <summary>
		/// Every paint of the Grid invalidates the inner control, then draws an inset black border
		/// around the client area. Errors are only traced.
		/// </summary>
		private void Grid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{	try
			{
			m_cGridControl.Invalidate();
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Black, ButtonBorderStyle.Inset);
			}
			catch
			{	System.Diagnostics.Trace.WriteLine("Excpeton - Grid::Grid_Paint");
			}
		}

		/// <summary>
		/// Passes this Grid, not the inner control, as sender.
		/// </summary>
		private void m_cGridControl_OnGetDispInfo(object sender, System.EventArgs e)
		{	if (OnGetDispInfo != null)
				OnGetDispInfo(this, e);
		}

		private void m_cGridControl_OnColumnHeaderResize(object sender, System.EventArgs e)
		{	if (OnColumnHeaderResize != null)
				OnColumnHeaderResize(sender, e);
		}

		private void m_cGridControl_OnRightClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{	if (OnRightClick != null)
				OnRightClick(sender, e);
		}

		private void m_cGridControl_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		public Bitmap MarkBitmap
		{	set { m_cGridControl.MarkBitmap = value; }
			get { return m_cGridControl.MarkBitmap; }
		}

		public int LastRowVisibleSize
		{ get {return m_cGridControl.LastRowVisibleSize;	}}
	
		public ulong FirstRowVisible
		{	get{ return m_cGridControl.FirstRowVisible;}
		}

		/// <summary>
		/// Makes the row the first visible one, in both the bar and the inner control. It returns 0
		/// whatever happens, and rows at or past the row count only cause a repaint.
		/// </summary>
		public long EnsureVisible(ulong p_nRowIndex)
		{	if (p_nRowIndex >= 0 && p_nRowIndex < GetRowCount())
			{
				m_cVScrollBar.Value = (int)p_nRowIndex;
				m_cGridControl.FirstRowVisible = p_nRowIndex;
			}					
		
			m_cGridControl.Invalidate();
			return 0;
		}

		public void DeselectColumns()
		{	m_cGridControl.DeselectColumns();}

		public ColumnHeaderStyles ColumnHeaderStyle
		{	set { m_cGridControl.ColumnHeaderStyle = value; }
			get{ return m_cGridControl.ColumnHeaderStyle; }
		}

		/// <summary>
		/// The font size in points is truncated to whole pixels per arrow step. For example, 8.25
		/// becomes 8.
		/// </summary>
		private void AdjustHScrollForFontSize()
		{
			m_cHScrollBar.SmallChange = (int)(m_cGridControl.Font.Size);
		}
		/// <summary>
		/// The inner control asks the host for data through this Grid. The args are passed by ref,
		/// so values that subscribers write into them are what the caller reads back.
		/// </summary>
		public void GetMarkCount(ref MarkInfoEventArgs p_objEA)
		{
			if (OnGetMarkCount != null)
				OnGetMarkCount(this, p_objEA);
		}
		public void GetMarkInfo(ref MarkInfoEventArgs p_objEA)
		{
			if (OnGetMarkInfo != null)
				OnGetMarkInfo(this, p_objEA);
		}
}
}
