/*
 * Draws a scrollable text grid below a docked column header control, and keeps the rows,
 * selection, font size and per-row mark flags for it. Row text and colours come from its own list
 * of GcRow objects, or, when the parent Grid reports OwnerData, from OnGetDispInfo handlers asked
 * one cell at a time. Column widths, the horizontal offset and the first visible column are all
 * read from the header control. Initialize must be called with the parent Grid before painting or
 * adding items, because the row list and the parent's scroll position, height and mark data are
 * needed by nearly every drawing and input path. Each paint draws grid lines, then rows, then mark
 * lines, and DrawRows records FirstRowVisible and LastRowVisible for the paging methods to read
 * later.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace GridViewControl
{
    /// <summary>
    /// Summary description for GcGridControl.
    /// </summary>
    public class GcGridControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Upper bound used by IncrementFontSize, checked together with MIN_FONT_SIZE below; the
        /// constructor starts the size at 8, between the two.
        /// </summary>
        private const int MAX_FONT_SIZE = 20;
        private const int MIN_FONT_SIZE = 6;
        private System.ComponentModel.Container components;
        /// <summary>
        /// GcRow objects used when the parent is not in OwnerData mode; null until Initialize runs.
        /// DrawRows indexes it directly by row number, so a row's position in the list is its row
        /// index.
        /// </summary>
        private ArrayList m_objRows;
        private ulong m_nRowCount;
        private ulong m_nFontSize;
        private Grid m_objParent;
        private Font m_objFont;
        /// <summary>
        /// One flag per row, allocated all false each time RowCount is set; AddMark and DeleteMark
        /// write it.
        /// </summary>
        private bool[] m_abMark;
        /// <summary>
        /// One instance reused for every OnGetDispInfo call, so a handler that keeps a reference to
        /// it will see it overwritten by the next cell.
        /// </summary>
        private GcDispInfoEventArgs m_objGcDispInfoEventArgs;
        /// <summary>
        /// Passed to Color.FromName, which yields the system active caption colour used to fill the
        /// selected row.
        /// </summary>
        private String STR_ACTIVE_CAPTION = "ActiveCaption";
        private GridSelectionModes m_nSelection;
        /// <summary>
        /// Row index of the selection; it is only compared against row numbers, so a value at or
        /// beyond RowCount highlights nothing.
        /// </summary>
        private ulong m_nSelectedIndex;
        private GcColumnHeaderCtrl m_cGcColumnHeaderCtrl;
        private ulong m_nRowHeight;
        private bool m_bShowGrid;
        private bool m_bShowHorGrid;
        private bool m_bShowVerGrid;
        private Keys m_nCurrentKeyData;
        /// <summary>
        /// Written by DrawRows on every paint from the parent's scroll position; PageDown, PageUp
        /// and End read and change them between paints.
        /// </summary>
        private ulong m_ulFirstRowVisible;
        private ulong m_ulLastRowVisible;
        private MarkInfoEventArgs m_objMarkInfoEventArgs;
        /// <summary>
        /// Cell rectangle reused for every cell in DrawRows and passed by ref into DrawString.
        /// </summary>
        private Rectangle m_objCellRect;
        private Bitmap m_objMarkBitmap;

        // EVENTS BEGIN
        public event System.EventHandler OnColumnHeaderDblClick;
        public event System.EventHandler OnColumnHeaderClick;
        public event System.Windows.Forms.MouseEventHandler OnColumnHeaderRightClick;
        public event System.EventHandler OnSelectedIndexChanged;
        public event System.EventHandler OnGridControlKeyDown;
        public event System.EventHandler OnGetDispInfo;
        public event System.Windows.Forms.MouseEventHandler OnRightClick;
        public event System.EventHandler OnColumnWidthChanged;
        // EVENTS END

        // PROPERTIES BEGIN
        public GridSelectionModes Selection
        {
            get { return m_nSelection; }
            set { m_nSelection = value; }
        }
        public ulong SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set { m_nSelectedIndex = value; }
        }
        public ulong RowHeight
        {
            get { return m_nRowHeight; }
            set { m_nRowHeight = value; }
        }
        public bool ShowGridLines
        {
            get { return m_bShowGrid; }
            set { m_bShowGrid = value; }
        }
        public bool ShowHorizontalGridLines
        {
            get { return m_bShowHorGrid; }
            set { m_bShowHorGrid = value; }
        }
        public bool ShowVerticalGridLines
        {
            get { return m_bShowVerGrid; }
            set { m_bShowVerGrid = value; }
        }
        /// <summary>
        /// Set by ProcessDialogKey just before OnGridControlKeyDown fires, so handlers of that
        /// event read the key here.
        /// </summary>
        public Keys CurrentKey
        {
            get { return m_nCurrentKeyData; }
        }
        public ulong FirstRowVisible
        {
            get { return m_ulFirstRowVisible; }
            set { m_ulFirstRowVisible = value; }
        }
        public ulong LastRowVisible
        {
            get { return m_ulLastRowVisible; }
            set { m_ulLastRowVisible = value; }
        }
        // PROPERTIES END

        /// <summary>
        /// Creates the header, the event arguments it reuses and the default font.
        /// </summary>
        public GcGridControl()
        {
            InitializeComponent();
            m_objMarkInfoEventArgs = new MarkInfoEventArgs();
            // Both argument objects are created once and refilled on each use rather than
            // allocated per mark or per cell.
            m_objGcDispInfoEventArgs = new GcDispInfoEventArgs();
            m_nFontSize = 8;
            m_objFont = new Font("Lucida Console", (float)m_nFontSize);
            // Every row position, visible-row count and line spacing is derived from RowHeight, so
            // it is kept equal to the current font's line height.
            RowHeight = (ulong)m_objFont.Height;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // m_cGcColumnHeaderCtrl
            // 
            this.m_cGcColumnHeaderCtrl = new GridViewControl.GcColumnHeaderCtrl();
            this.SuspendLayout();
            this.m_cGcColumnHeaderCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cGcColumnHeaderCtrl.Name = "m_cGcColumnHeaderCtrl";
            this.m_cGcColumnHeaderCtrl.ParentControl = null;
            this.m_cGcColumnHeaderCtrl.Size = new System.Drawing.Size(216, 25);
            this.m_cGcColumnHeaderCtrl.TabIndex = 0;
            this.m_cGcColumnHeaderCtrl.Resize += new System.EventHandler(this.m_cGcColumnHeaderCtrl_Resize);
            this.m_cGcColumnHeaderCtrl.OnEdgeDblClick += new EventHandler(this.m_cGcColumnHeaderCtrl_OnEdgeDblClick);
            this.m_cGcColumnHeaderCtrl.OnColumnHeaderDblClick += new System.EventHandler(this.m_cGcColumnHeaderCtrl_OnColumnHeaderDblClick);
            this.m_cGcColumnHeaderCtrl.OnColumnHeaderClick += new System.EventHandler(this.m_cGcColumnHeaderCtrl_OnColumnHeaderClick);
            this.m_cGcColumnHeaderCtrl.OnColumnHeaderRightClick += new System.Windows.Forms.MouseEventHandler(this.m_cGcColumnHeaderCtrl_OnColumnHeaderRightClick);
            this.m_cGcColumnHeaderCtrl.OnColumnWidthChanged += new System.EventHandler(this.m_cGcColumnHeaderCtrl_OnColumnWidthChanged);
            // 
            // GcGridControl
            // 
            this.Controls.Add(this.m_cGcColumnHeaderCtrl);
            this.Name = "GcGridControl";
            this.Size = new System.Drawing.Size(216, 200);
            this.Click += new System.EventHandler(this.GcGridControl_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GcGridControl_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GcGridControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GcGridControl_MouseDown);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Creates a fresh row list, discarding any earlier rows, and stores the parent Grid whose
        /// VScrollPos, Height, HScrollHeight, OwnerData and mark data the drawing and mouse code
        /// read. The ref parameter is only read. Always returns true.
        /// </summary>
        public bool Initialize(ref Grid p_objParent)
        {

            // INITIALIZE DATA STRUCTURES
            m_objRows = new ArrayList();
            m_objParent = p_objParent;

            // The header is initialised here too, so columns can only be inserted after this call.
            m_cGcColumnHeaderCtrl.Initialize();

            return true;
        }

        ///<summary>
        /// CLEANS THE CONTROL
        ///</summary>
        public bool Clear()
        {
            // Empties both the rows and the header's columns; RowCount and the mark flags are left
            // as they were.
            if( m_objRows != null )
                m_objRows.Clear();

            m_cGcColumnHeaderCtrl.Clear();
            return true;
        }

        ///<summary>
        /// CLEANS THE ITEMS
        ///</summary>
        public bool DeleteAllItems()
        {
            // Same as Clear for the rows, but keeps the columns.
            if( m_objRows != null )
                m_objRows.Clear();

            return true;
        }
        public ulong Fontsize     // gets and  sets fontsize
        {
            get { return m_nFontSize; }
            set { m_nFontSize = value; }
        }
        public Font GridFont       // get the font  
        {
            get { return m_objFont; }
        }
        public ulong RowCount      // gets and sets rows count and crate a mark array
        {
            get { return m_nRowCount; }
            set
            {
                // Setting RowCount always replaces the mark array, so every mark is lost,
                // including each time InsertItem updates the count.
                m_nRowCount = value;
                m_abMark = new bool[m_nRowCount];
            }
        }
        public ulong ColumnCount   // gets columns count (length)
        {
            get
            {
                // Properties that forward to the header fall back to 0 or false when the header
                // does not exist.
                if( m_cGcColumnHeaderCtrl != null )
                    return m_cGcColumnHeaderCtrl.ColumnCount;
                return 0;
            }
        }
        public ulong ColumnHeaderHeight     // gets and sets the column height  
        {
            get
            {
                if( m_cGcColumnHeaderCtrl != null )
                    return (ulong) m_cGcColumnHeaderCtrl.Height;
                return 0;
            }
            set
            {
                if( m_cGcColumnHeaderCtrl != null )
                    m_cGcColumnHeaderCtrl.Height = (int)value;
            }
        }
        public ulong FirstColumnVisible     // gets and sets first column visible 
        {
            get
            {
                if( m_cGcColumnHeaderCtrl != null )
                    return m_cGcColumnHeaderCtrl.FirstColumnVisible;
                return 0;
            }
            set
            {
                if( m_cGcColumnHeaderCtrl != null )
                    m_cGcColumnHeaderCtrl.FirstColumnVisible = value;
            }
        }
        public int GetSelectedColumnIndex    // gets the selected column index 
        {
            get { return m_cGcColumnHeaderCtrl.GetSelectedColumnIndex; }
        }
        public bool ResizeColumnHeader  // enables the user to resize the column headers. 
        {
            get
            {
                if( m_cGcColumnHeaderCtrl != null )
                    return m_cGcColumnHeaderCtrl.ResizeColumnHeader;
                return false;
            }
            set
            {
                if( m_cGcColumnHeaderCtrl != null )
                    m_cGcColumnHeaderCtrl.ResizeColumnHeader = value;
            }
        }


        private void GcGridControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {

                // ShowGridLines draws both directions and takes precedence; the horizontal-only
                // flag is checked next and the vertical-only flag only when both others are off.
                Graphics objGraphics = e.Graphics;
                // REFRESH THE CONTENTS OF m_cGcColumnHeaderCtrl
                m_cGcColumnHeaderCtrl.Invalidate();

                // DRAW THE GRID FIRST
                if( ShowGridLines )
                {
                    DrawHorizLines(ref objGraphics);
                    DrawVertLines(ref objGraphics);
                }
                else if( ShowHorizontalGridLines )
                    DrawHorizLines(ref objGraphics);
                else if( ShowVerticalGridLines )
                    DrawVertLines(ref objGraphics);

                // Row drawing has its own catch so that a failure there still lets the mark lines
                // be drawn on top of the rows.
                try
                {
                    // DRAW ALL THE ROWS FIRST
                    DrawRows(ref objGraphics);
                }
                catch{}
                // DRAW ALL MARK LINES LAST
                DrawMarkLines(ref objGraphics);
            }
            catch
            {
                Trace.WriteLine("Excpeton - GcGridControl::Paint");
            }
        }

        // DRAWS ALL MARK LINES
        private void DrawMarkLines(ref Graphics p_objGraphics)
        {
            // Asks the parent for the number of marks, then asks for each mark by index and draws
            // a one-pixel horizontal line for each one whose ShowHairline comes back true.
            int nMarkCount = 0;
            int nIndex = 0;
            try
            {
                System.Drawing.Brush objBrush = null;
                System.Drawing.Pen objPen = null;
                // Reset first, so a parent that writes nothing yields zero marks.
                m_objMarkInfoEventArgs.MarksCount = 0;
                m_objParent.GetMarkCount(ref m_objMarkInfoEventArgs);
                nMarkCount = m_objMarkInfoEventArgs.MarksCount;
                for( nIndex = 0; nIndex < nMarkCount; nIndex++ )
                {
                    // All fields are reset before each GetMarkInfo call because the args object is
                    // shared; without this, a mark the parent leaves unset would inherit the
                    // previous mark's colour, position and visibility.
                    m_objMarkInfoEventArgs.MarkIndex = nIndex;
                    m_objMarkInfoEventArgs.ShowHairline = false;
                    m_objMarkInfoEventArgs.MarkPosition = -1;
                    m_objMarkInfoEventArgs.MarkColor = Color.Transparent; // DEFAULT COLOR IS TRANSPARENT
                    m_objMarkInfoEventArgs.MarkDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    m_objParent.GetMarkInfo(ref m_objMarkInfoEventArgs);
                    if( m_objMarkInfoEventArgs.ShowHairline )
                    {
                        objBrush = new System.Drawing.SolidBrush(m_objMarkInfoEventArgs.MarkColor);
                        objPen = new System.Drawing.Pen(objBrush, 1);
                        objPen.DashStyle = m_objMarkInfoEventArgs.MarkDashStyle;
                        // MarkPosition is measured from the top of the row area, so the header
                        // height is added; the line spans the full control width. With header 25
                        // and position 40 the line is drawn at y 65.
                        p_objGraphics.DrawLine(objPen, 0, m_objMarkInfoEventArgs.MarkPosition + m_cGcColumnHeaderCtrl.Height, this.Width, m_objMarkInfoEventArgs.MarkPosition + m_cGcColumnHeaderCtrl.Height);
                    }
                }
            }
            catch
            {
                Trace.WriteLine("Exception - GridControl::DrawMarkLines");
            }
        }

        // DRAW HORIZONTAL LINES FOR GRIDS
        public void DrawHorizLines(ref Graphics g)
        {
            int i = 0;
            ulong unWidth = 0;
            System.Drawing.Pen aPen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Gray), 1);
            // The line count is the client height divided by RowHeight, truncated; with height 200
            // and RowHeight 13 that is 15 lines, at y = header, header+13, header+26 and so on.
            for( ulong index = 0; index < (ulong)(long)this.ClientRectangle.Height / RowHeight; index++ )
            {
                i = m_cGcColumnHeaderCtrl.Height + (int)(index * RowHeight);
                unWidth = m_cGcColumnHeaderCtrl.GetVisibleColumnsWidth();
                // Line length is the width of the visible columns, cut to the control's Right
                // edge.
                if( unWidth > (ulong)(long)this.Right )
                    unWidth = (ulong)this.Right;
                g.DrawLine(aPen, 0, i, unWidth, i );
            }
        }

        // DRAW VERTICAL LINES FOR GRIDS
        public void DrawVertLines(ref Graphics g)
        {
            Pen aPen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Gray), 1);
            ulong unWidth = 0;
            int i = 0;
            // Each line sits at the running sum of widths from the first visible column, shifted
            // left by the header's horizontal offset; widths 50 and 80 with offset 10 give lines
            // at x 40 and 120.
            for( ulong x = m_cGcColumnHeaderCtrl.FirstColumnVisible; x < m_cGcColumnHeaderCtrl.ColumnCount; x++ )
            {
                unWidth = m_cGcColumnHeaderCtrl.GetColumnWidth(x);
                i += (int)unWidth;
                // The Column visible may be negative
                if( i >= 0 )
                    g.DrawLine(aPen, i - (int)m_cGcColumnHeaderCtrl.FirstColumnHOffset, m_cGcColumnHeaderCtrl.Height, i - (int)m_cGcColumnHeaderCtrl.FirstColumnHOffset, ClientRectangle.Height);
            }
        }

        public ulong GetVisibleRows()
        {
            ulong nMaxRowVisible = 0;

            // Whole rows that fit under the header and above the parent's horizontal scroll bar,
            // truncated; with parent height 200, header 25, scroll bar 17 and RowHeight 13, 158 /
            // 13 gives 12.
            nMaxRowVisible = (ulong)(((double)m_objParent.Height - (double)m_cGcColumnHeaderCtrl.Height - m_objParent.HScrollHeight) / RowHeight);
            return nMaxRowVisible;
        }

        public int LastRowVisibleSize
        {
            get
            {
                ulong nMaxRowVisible = GetVisibleRows();
                // Pixel height left under the last whole row. Unlike the count, it uses this
                // control's own height: with height 200, header 25, 12 rows of 13 it returns 200 -
                // 25 - 156 = 19.
                int nLastRowVisibleSize = (int)((double)this.Height - ColumnHeaderHeight - (((double)nMaxRowVisible) * RowHeight));
                return nLastRowVisibleSize;
            }
        }

        // DRAWS THE ROWS DATA
        public void DrawRows(ref Graphics g)
        {
            ulong unRowCount = RowCount;
            ulong unColumnCount = m_cGcColumnHeaderCtrl.GetColumnsCount();
            int nWidth = 0;
            int nLeft = 0;
            string sColText = null;
            System.Drawing.StringFormat aStringFormat = new System.Drawing.StringFormat();
            int nTop = 0;
            GcRow objRow = null;
            ulong ulMaxRowVisible = 0;
            int nCharCount = 1;
            System.Drawing.Brush aTBrush = null;
            ulong ulMaxRowToDraw = 0;
            ulong ulVisibleCount = 0;
            Color aBkgrdColor = Color.Transparent;
            Color aForeColor = Color.Black;
            System.Drawing.Brush objBrush = null;
            try
            {
                aStringFormat.Alignment = System.Drawing.StringAlignment.Near;
                // The view starts at the parent's vertical scroll position, and the visible range
                // is recomputed on every paint.
                FirstRowVisible = m_objParent.VScrollPos;
                // Same whole-row count as GetVisibleRows; with 12, rows first to first+11 are
                // counted as visible.
                ulMaxRowVisible = (ulong)(((double)m_objParent.Height - (double)m_cGcColumnHeaderCtrl.Height - m_objParent.HScrollHeight) / RowHeight);
                LastRowVisible = FirstRowVisible + ulMaxRowVisible - 1;
                // One extra row is drawn so that the partly shown row at the bottom is painted;
                // the end is then capped at RowCount, so with 5 rows and first row 0 only rows 0
                // to 4 are drawn.
                ulVisibleCount = ulMaxRowVisible + 1;
                ulMaxRowToDraw = FirstRowVisible + ulVisibleCount;
                if( ulMaxRowToDraw > RowCount )
                    ulMaxRowToDraw = RowCount;
                for( ulong nRow = FirstRowVisible; nRow < ulMaxRowToDraw; nRow++ )
                {
                    nLeft = 0;
                    // Rows are stacked from just under the header relative to the first visible
                    // row, so row first+2 at RowHeight 13 starts at header + 26.
                    nTop = m_cGcColumnHeaderCtrl.Height + (int)((nRow - FirstRowVisible) * RowHeight);
                    if( SelectedIndex == (ulong)nRow
                       && this.Selection != GridSelectionModes.NoSelection )
                    {
                        // In any selecting mode, the selected row gets a full-width caption-colour
                        // band before its cells are drawn.
                        Color aCapColor = Color.FromName(STR_ACTIVE_CAPTION);
                        Brush aCapBrush = new SolidBrush(aCapColor);
                        g.FillRectangle(aCapBrush, 0, nTop, (int)m_cGcColumnHeaderCtrl.GetTotalColumnWidth(),
                           (int)RowHeight );
                    }
                    // Columns start at FirstColumnVisible, and nLeft starts at 0, so that column
                    // is placed at the left edge minus the header's horizontal offset.
                    for( ulong nColumn = FirstColumnVisible; nColumn < unColumnCount; nColumn++ )
                    {// GET THE WIDTH
                        nWidth = (int)(m_cGcColumnHeaderCtrl.GetColumnWidth(nColumn));
                        // SET THE RECTANGLE THAT WE ARE GOING TO DRAW THIS COLUMN
                        m_objCellRect.X = nLeft + 1 - (int)m_cGcColumnHeaderCtrl.FirstColumnHOffset;
                        // The one-pixel inset at the top and left, and the one-pixel narrower
                        // width, leave the grid-line pixels uncovered.
                        m_objCellRect.Y = nTop + 1;
                        m_objCellRect.Width = nWidth - 1;
                        // The parent's ShowGridLines flag, not this control's, decides whether the
                        // cell gives up one pixel of height.
                        if( m_objParent.ShowGridLines )
                            m_objCellRect.Height = (int)RowHeight - 1;
                        else
                            m_objCellRect.Height = (int)RowHeight;
                        // GET THE COLUMN TEXT AT IthCOLUMN
                        if( !( bool ) m_objParent.OwnerData )
                        {
                            // Owned mode reads text and both colours from the stored GcRow for
                            // this row and column.
                            objRow = (GcRow) m_objRows[ (int) nRow ];
                            sColText = objRow.GetItemText(nColumn);
                            aBkgrdColor = objRow.GetItemBackGroundColor(nColumn);
                            aForeColor = objRow.GetItemForeGroundColor(nColumn);
                        }
                        else
                        {
                            if( this.OnGetDispInfo != null )
                            {
                                // Colours are preset to Transparent so that a handler that sets no
                                // colour leaves the cell background unfilled.
                                m_objGcDispInfoEventArgs.ColumnIndex = nColumn;
                                m_objGcDispInfoEventArgs.RowIndex = nRow;
                                // Set the Transparent Color
                                m_objGcDispInfoEventArgs.GridBackColor = Color.Transparent;
                                // Set the gridcolor to indicate COLOR NOT SPECIFIED
                                m_objGcDispInfoEventArgs.GridForeColor = Color.Transparent; 
                                OnGetDispInfo(this, m_objGcDispInfoEventArgs);
                                sColText = m_objGcDispInfoEventArgs.GridText;
                                // A null text from the handler is treated as empty so the length
                                // checks below do not fail.
                                if( sColText == null )
                                    sColText = "";
                                aBkgrdColor = m_objGcDispInfoEventArgs.GridBackColor;
                                aForeColor = m_objGcDispInfoEventArgs.GridForeColor;
                            }
                        }
                        // IMPORTANT: GET THE COLUMN TEXT LENGTH
                        nCharCount = (int)((double)nWidth / (double)6);
                        // A first cut of six pixels per character: a 100-pixel column keeps at
                        // most 16 characters, since 100 / 6 truncates to 16. DrawString may cut
                        // further.
                        if( nCharCount < sColText.Length ) // SHOW ONLY SUFFICIENT TEXT (NOT FULL TEXT)
                            sColText = sColText.Substring(0, nCharCount);
                        // DRAW THE TEXT ON THE ITH COLUMN
                        if( this.Selection == GridSelectionModes.NoSelection )
                        {
                            // In NoSelection mode a DarkBlue background gets white text; any other
                            // background gets the cell's foreground colour.
                            if(System.Drawing.Color.DarkBlue == aBkgrdColor)
                            {
                                aTBrush = new System.Drawing.SolidBrush(Color.White);
                                DrawString(ref g, ref sColText, ref m_objFont, ref aTBrush, ref m_objCellRect, ref aStringFormat);
                            }
                            else
                            {
                                aTBrush = new System.Drawing.SolidBrush(aForeColor);
                                DrawString(ref g, ref sColText, ref m_objFont, ref aTBrush, ref m_objCellRect, ref aStringFormat);
                            }
                        }
                        if(Color.White == aBkgrdColor)
                        {
                            objBrush = new System.Drawing.SolidBrush(aBkgrdColor);
                        }
                        
                        // The selected row's text is drawn in white over the caption band; other
                        // rows fill the cell only when its background is not Transparent, then
                        // draw the text in the foreground colour.
                        if( SelectedIndex == (ulong)nRow
                           && this.Selection != GridSelectionModes.NoSelection )
                        {
                            aTBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
                            DrawString(ref g, ref sColText, ref m_objFont, ref aTBrush, ref m_objCellRect, ref aStringFormat);
                        }
                        else
                        {
                            // DRAW THE CELL RECTANGLE HERE, PARAMS : COLOR,
                            // POSITION 
                            if( Color.Transparent != aBkgrdColor )
                            {
                                objBrush = new System.Drawing.SolidBrush(aBkgrdColor);
                                g.FillRectangle(objBrush, m_objCellRect);
                            }
                            aTBrush = new System.Drawing.SolidBrush(aForeColor);
                            DrawString(ref g, ref sColText, ref m_objFont, ref aTBrush, ref m_objCellRect, ref aStringFormat);
                        }
                        // Advances by the full column width, so the next cell starts where this
                        // column ends.
                        nLeft += nWidth;
                    }
                }
            }
            catch 
            {
                Trace.WriteLine("Exception - DrawRows");
            }
        }
        // DRAWS THE STRINGS IN A GIVEN COLUMN
        private void DrawString(ref Graphics g, ref String p_sColText, 
                       ref Font p_objFont, 
                       ref System.Drawing.Brush p_objBrush,
                       ref Rectangle p_objCellRect,
                       ref StringFormat p_objStringFormat)
        {
            // Estimates how many characters fit in the cell from the width of "A" reduced by 30
            // percent. If "A" measures 10, each character is counted as 7 pixels, so a 70-pixel
            // cell fits 10. A 15-character text then becomes its first 9 characters followed by
            // ">". Text is cut only when more than one character fits.
            float fStringPixel = g.MeasureString("A", p_objFont).Width;
            fStringPixel = fStringPixel - (fStringPixel * 30)/100;
            float fWidthTotal = p_objCellRect.Width;
            float fRows = (float)(fWidthTotal/fStringPixel);
            if(fRows>1)
            {
                if(p_sColText.Length>fRows)
                {
                    p_sColText= p_sColText.Substring(0, (int)fRows-1);
                    p_sColText=p_sColText+">";
                }
            }
            g.DrawString(p_sColText, p_objFont, p_objBrush, p_objCellRect, p_objStringFormat);
        }
        public void DeselectColumns()
        {
            // -1 tells the header that no column is selected.
            m_cGcColumnHeaderCtrl.m_nSelectedColumn = -1;
        }
        public bool InsertColumn(ulong p_nColIndex, String p_sColText, ulong p_nWidth)
        {
            return m_cGcColumnHeaderCtrl.InsertColumn(p_nColIndex, p_sColText, p_nWidth);
        }
        public void DeleteSelectedColumn()
        {
            m_cGcColumnHeaderCtrl.DeleteSelectedColumn();
            m_cGcColumnHeaderCtrl.Invalidate();
        }
        public void DeleteAllColumns()
        {
            m_cGcColumnHeaderCtrl.DeleteAllColumns();
        }
        public void DeleteColumnByIndex(int p_nIndex)
        {
            m_cGcColumnHeaderCtrl.DeleteColumnByIndex(p_nIndex);
            m_cGcColumnHeaderCtrl.Invalidate();
        }
        public ulong GetNoOfVisibleRows()
        {
            // Same formula as GetVisibleRows, so both report the same count for the same parent
            // height.
            ulong unNoOfRows = (ulong)(((double)m_objParent.Height - (double)m_cGcColumnHeaderCtrl.Height - m_objParent.HScrollHeight) / RowHeight);
            return unNoOfRows;
        }
        public bool SetColumnHeaderHeight(ulong p_nHeight)
        {
            m_cGcColumnHeaderCtrl.Height = (int)p_nHeight;
            return true;
        }
        public void GetColumnIndex(ref String p_sColumnName, ref int l_nSelectedColIdx)
        {
            m_cGcColumnHeaderCtrl.GetColumnIndex(ref p_sColumnName, ref l_nSelectedColIdx);
        }
        public void IncrementFontSize()
        {
            ulong unColIndex = 0;
            ulong unWidth = 0;
            // Each step builds a new font, takes RowHeight from it, makes the header 2 pixels
            // taller and every column 10 pixels wider.
            m_nFontSize++;
            // Reaching the limit only stores it; the font, row height and columns change only for
            // sizes below the limit, so 19 is the largest size actually applied.
            if( m_nFontSize >= MAX_FONT_SIZE )
                m_nFontSize = MAX_FONT_SIZE;
            else
            {
                if( m_objFont != null )
                    m_objFont.Dispose();
                m_objFont = new Font("Lucida Console", (float)m_nFontSize);
                RowHeight = (ulong)m_objFont.Height;
                m_cGcColumnHeaderCtrl.Height += 2;
                // WE NEED TO ENLARGE THE COLUMN WIDTH IN PROPORTION TO FONT SIZE
                for( unColIndex = 0; unColIndex < m_cGcColumnHeaderCtrl.GetColumnsCount(); unColIndex++ )
                {
                    unWidth = m_cGcColumnHeaderCtrl.GetColumnWidth(unColIndex);
                    unWidth = unWidth + 10;
                    m_cGcColumnHeaderCtrl.SetColumnWidth(unColIndex, unWidth);
                }
                m_cGcColumnHeaderCtrl.Invalidate();
            }
        }
        public void DecrementFontSize()
        {
            ulong unColIndex = 0;
            ulong unWidth = 0;
            // Mirror of IncrementFontSize: 6 is only stored, and larger sizes rebuild the font,
            // make the header 2 pixels shorter and make columns 10 pixels narrower.
            m_nFontSize--;
            if(m_nFontSize <= MIN_FONT_SIZE )
                m_nFontSize = MIN_FONT_SIZE;
            else
            {
                m_objFont = new Font("Lucida Console", (float)m_nFontSize);
                RowHeight = (ulong)m_objFont.Height;
                m_cGcColumnHeaderCtrl.Height -= 2;
                // WE NEED TO SHRINK THE COLUMN WIDTH IN PROPORTION TO FONT SIZE
                for( unColIndex = 0; unColIndex < m_cGcColumnHeaderCtrl.GetColumnsCount(); unColIndex++ )
                {
                    // A column 10 pixels wide or less keeps its width, so widths never drop to
                    // zero or wrap below it.
                    if( m_cGcColumnHeaderCtrl.GetColumnWidth(unColIndex) > 10 )
                        unWidth = m_cGcColumnHeaderCtrl.GetColumnWidth(unColIndex) - 10;
                    else
                        unWidth = m_cGcColumnHeaderCtrl.GetColumnWidth(unColIndex);
                    m_cGcColumnHeaderCtrl.SetColumnWidth(unColIndex, unWidth);
                }
            }
        }
        public bool InsertItem(ulong p_nRowIndex, String p_sItemText) 
        {

            GcRow objRow = null;
            // An existing index only replaces that row's column-0 text. Any other index creates a
            // row sized to the current ColumnCount and appends it at the end, whatever index was
            // asked for: index 5 with 3 rows becomes row 3.
            if( p_nRowIndex >= 0 && p_nRowIndex < (ulong)m_objRows.Count ) // if row index is less then the row count
                objRow = (GcRow) m_objRows[ (int) p_nRowIndex ];
            else // otherwise
            {// CREATE NEW ROW
                objRow = new GcRow();
                // INITIALIZE THE ROW
                objRow.Initialize(ColumnCount);
            }
            // SET THE TEXT AT ITH COLUMN IN THIS ROW
            objRow.SetItemText((ulong)0, p_sItemText);
            if( p_nRowIndex >= (ulong)m_objRows.Count )
                m_objRows.Add(objRow);
            // RowCount follows the list size, which also reallocates the mark flags.
            RowCount = (ulong)m_objRows.Count;
            return true;
        }
        public bool SetItemText(ulong p_nRowIndex, ulong p_nColumnIndex, String p_sItemText)
        {

            GcRow objRow = null;
            // CHECK IF THIS INDEX IS CORRECT ?
            if( p_nRowIndex >= 0 && p_nRowIndex < (ulong)m_objRows.Count )
            {
                // An existing row has the text for the given column replaced.
                objRow = (GcRow)(m_objRows[ (int) p_nRowIndex ]);
                // INSERT THE COLUMN TEXT
                objRow.SetItemText(p_nColumnIndex, p_sItemText);
            }
            else // IF NOT THEN CREATE NEW ROW
            {
                // An out-of-range index appends a row without calling Initialize on it. RowCount
                // is not updated here, so the row is drawn only after RowCount is next set.
                objRow = new GcRow();
                // INSERT THE COLUMN TEXT
                objRow.SetItemText(p_nColumnIndex, p_sItemText);
                // INSERT THE NEW ROW WITH DESIRED ROW INDEX
                m_objRows.Add(objRow);
            }
            return true;
        }
        public bool SetRowColor(ulong p_nRowIndex, Color p_nRowColor)
        {
            return true;
        }
        public bool SetItemColor(ulong p_nRowIndex, ulong p_nColumnIndex, Color p_nRowColor)
        {
            GcRow objRow = null;
            // Indices outside the row list are ignored and the method still returns true; the two
            // setters below behave the same way.
            if( p_nRowIndex >= 0 && p_nRowIndex < (ulong)m_objRows.Count ) // IF ROW INDEX IS CORRECT
            {// SET COLOR TO GIVEN COLUMN
                objRow = (GcRow)m_objRows[ (int) p_nRowIndex ];
                objRow.SetTextColor(p_nColumnIndex, p_nRowColor);
            }
            return true;
        }
        public bool SetItemBackGroundColor(ulong p_nRowIndex, ulong p_nColumnIndex, Color p_nRowColor)
        {
            GcRow objRow = null;
            if( p_nRowIndex >= 0 && p_nRowIndex < (ulong)m_objRows.Count ) // IF ROW INDEX IS CORRECT
            {
                objRow = (GcRow)m_objRows[ (int) p_nRowIndex ];
                // SET THE ITEM COLOR FOR GIVEN COLUMN
                objRow.SetItemBackGroundColor(p_nColumnIndex, p_nRowColor);
            }
            return true;
        }
        public bool SetItemForeGroundColor(ulong p_nRowIndex, ulong p_nColumnIndex, Color p_nRowColor)
        {
            GcRow objRow = null;
            if( p_nRowIndex >= 0 && p_nRowIndex < (ulong)m_objRows.Count ) // IF ROW INDEX IS CORRECT
            {
                objRow = (GcRow)m_objRows[ (int) p_nRowIndex ];
                // SET THE ITEM COLOR FOR GIVEN COLUMN
                objRow.SetItemForeGroundColor(p_nColumnIndex, p_nRowColor);
            }
            return true;
        }
        public ulong GetTotalColumnWidth()
        {
            if( m_cGcColumnHeaderCtrl != null )
                return m_cGcColumnHeaderCtrl.GetTotalColumnWidth();
            return 0;
        }
        public ulong GetColumnWidth(ulong p_nColIndex)
        {
            if( m_cGcColumnHeaderCtrl != null )
                return m_cGcColumnHeaderCtrl.GetColumnWidth(p_nColIndex);
            return 0;
        }
        public ulong GetColumnWidthInChar(ulong p_nColIndex)
        {
            if( m_cGcColumnHeaderCtrl != null )
                return m_cGcColumnHeaderCtrl.GetColumnWidthInChar(p_nColIndex);
            return 0;
        }
        public ulong GetVisibleColumnsWidth()
        {
            if( m_cGcColumnHeaderCtrl != null )
                return m_cGcColumnHeaderCtrl.GetVisibleColumnsWidth();
            return 0;
        }
        public void HScrollLargeDecrement()
        {
            ulong unWidth = 0;
            ulong unSumWidths = 0;
            int nIndex = 0;
            // Walks left from the current first column, summing widths until they exceed the
            // client width, and makes the column where that happens the new first column. With
            // client width 200 and widths 60, 70, 80 for columns 5, 4, 3, the sums reach 210 at
            // column 3. If every column fits, the walk ends below 0 and is clamped to 0.
            nIndex = (int) FirstColumnVisible;
            for(; nIndex >= 0; nIndex-- )
            {
                unWidth = m_cGcColumnHeaderCtrl.GetColumnWidth((ulong) nIndex);
                unSumWidths += unWidth;
                if( unSumWidths > ( ulong ) ( long ) this.ClientRectangle.Width )
                    break;
            }
            if( nIndex < 0 )
                nIndex = 0;
            FirstColumnVisible = (ulong)nIndex;
        }
        public void HScrollLargeIncrement()
        {
            ulong unColumnCountTotal = 0;
            ulong unColWidth = 0;
            ulong unWidth = 0;
            ulong nIndex = 0;
            ulong unPartialColumnIdx = 0;
            bool bPartialCol = false;
            // Finds the column that first overflows the view when starting from the current first
            // column. That column becomes the new first column if a full view still overflows
            // after it. Otherwise the view is anchored so the last column ends the view.
            unColumnCountTotal = m_cGcColumnHeaderCtrl.GetColumnsCount();
            for( nIndex = FirstColumnVisible; nIndex < unColumnCountTotal; nIndex++ )
            {
                unColWidth = m_cGcColumnHeaderCtrl.GetColumnWidth(nIndex);
                unWidth += unColWidth;
                if( unWidth > ( ulong ) ( long ) this.ClientRectangle.Width )
                {
                    unPartialColumnIdx = nIndex;
                    break;
                }
            }
            unWidth = 0;
            // From the overflowing column, this checks whether the remaining columns fill more
            // than one view. With 6 columns of 80 and client width 200, the first loop stops at
            // column 2. The columns from 2 onward overflow again at column 4, so column 2 becomes
            // the first.
            for(; nIndex < unColumnCountTotal; nIndex++ )
            {
                unColWidth = m_cGcColumnHeaderCtrl.GetColumnWidth(nIndex);
                unWidth += unColWidth;
                if( unWidth > ( ulong ) ( long ) this.ClientRectangle.Width )
                {
                    bPartialCol = true;
                    break;
                }
            }
            unWidth = 0;
            // Near the end, this walks back from the last column until the sum exceeds the client
            // width. With 4 columns of 80, the sums are 80, 160, 240, which reaches column 1, so
            // column 1 becomes the first and is partly cut off.
            if( !bPartialCol )
            {
                for( nIndex = unColumnCountTotal; nIndex > 0; nIndex-- )
                {
                    unColWidth = m_cGcColumnHeaderCtrl.GetColumnWidth(nIndex - 1);
                    unWidth += unColWidth;
                    if( unWidth > ( ulong ) ( long ) this.ClientRectangle.Width )
                    {
                        unPartialColumnIdx = nIndex - 1;
                        break;
                    }
                }
            }
            // Keeps the result inside the column range when the loops leave it at the column
            // count.
            if( unPartialColumnIdx >= unColumnCountTotal )
                unPartialColumnIdx--;
            if( unPartialColumnIdx < 0 )
                unPartialColumnIdx = 0;
            FirstColumnVisible = unPartialColumnIdx;
        }

        /// <summary>
        /// Exposes the header's stored X and Y positions as they are.
        /// </summary>
        public int XPosition
        {
            get { return m_cGcColumnHeaderCtrl.m_nXPos; }
        }

        public int YPosition
        {
            get { return m_cGcColumnHeaderCtrl.m_nYPos; }
        }

        // EVENT CALLS BEGIN

        // RAISES EVENT WHEN WE CLICK ON CONTROL
        private void GcGridControl_Click(object sender, System.EventArgs e)
        {

        }

        // RAISES EVENT WHEN WE CLICK MOUSE BUTTON DOWN
        private void GcGridControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            // The clicked row is the scroll position plus the whole rows below the header,
            // truncated. With Y 60, header 25 and RowHeight 13, (60-25)/13 = 2.69 gives VScrollPos
            // + 2. A click below the last row leaves the selection where it was.
            ulong unRow = (ulong)( m_objParent.VScrollPos + (( (double) e.Y - ColumnHeaderHeight ) / RowHeight ));
            // The selection moves only in a selecting mode and only onto an existing row; a click
            // below the last row keeps the old selection.
            if( Selection != GridSelectionModes.NoSelection && unRow < RowCount )
                SelectedIndex = unRow;

            // The repaint and OnSelectedIndexChanged happen on every click while the selection is
            // in range, even when the index did not change.
            if( SelectedIndex <  RowCount )
            {
                this.Invalidate();
                // FIRE OnSelectedIndexChanged EVENT
                if( OnSelectedIndexChanged != null )
                    OnSelectedIndexChanged(this, new System.EventArgs());
            }

            // OnRightClick receives the original sender and mouse arguments, after the selection
            // has already been updated.
            if( MouseButtons.Right == e.Button && OnRightClick != null )
                OnRightClick(sender, e); // right button clicked
        }


        public ulong GetSelectedIndex()
        {
            return SelectedIndex;
        }

        private void GcGridControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        // WHEN USER SHOWS INTEREST IN DOUBLE_CLICK EVENT,
        // RAISES EVENT DUE TO ADVISE, 
        // PASS EVENT HANDLE OF PARENT FRAME 

        private void m_cGcColumnHeaderCtrl_OnColumnHeaderDblClick(object sender, System.EventArgs e)
        {
            // These header events are passed on with the header's own sender and arguments, not
            // with this control as sender.
            if( OnColumnHeaderDblClick != null )
                OnColumnHeaderDblClick(sender, e);
        }

        // WHEN USER SHOWS INTEREST IN CLICK EVENT,
        // RAISES EVENT DUE TO ADVISE, 
        // PASS EVENT HANDLE OF PARENT FRAME 
        private void m_cGcColumnHeaderCtrl_OnColumnHeaderClick(object sender, System.EventArgs e)
        {
            if( OnColumnHeaderClick != null )
                OnColumnHeaderClick(sender, e);
        }

        // WHEN USER SHOWS INTEREST IN ON_COLUMN_WIDTH_CHANGED EVENT,
        // RAISES EVENT DUE TO ADVISE, 
        // PASS EVENT HANDLE OF PARENT FRAME 
        public void m_cGcColumnHeaderCtrl_OnColumnWidthChanged(object sender, System.EventArgs e)
        {
            if( OnColumnWidthChanged != null )
                OnColumnWidthChanged(sender, e);
        }

        // WHEN USER SHOWS INTEREST IN RIGHT_CLICK EVENT,
        // RAISES EVENT DUE TO ADVISE, 
        // PASS EVENT HANDLE OF PARENT FRAME 
        public void m_cGcColumnHeaderCtrl_OnColumnHeaderRightClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if( OnColumnHeaderRightClick != null )
                OnColumnHeaderRightClick(sender, e);
        }

        // WHEN USER SHOWS INTEREST IN ON_EDGE_DBL_CLICK EVENT,
        // RAISES EVENT DUE TO ADVISE, 
        // PASS EVENT HANDLE OF PARENT FRAME 
        public void m_cGcColumnHeaderCtrl_OnEdgeDblClick(object sender, System.EventArgs e)
        {
            // Fits the header's current column to its longest text. Each row's text length is
            // multiplied by the font size in points, and the largest product becomes the new
            // width: 12 characters at size 8 gives 96.
            int nRowIdx = 0;
            GcRow objRow = null;
            ulong ulColIdx = 0;
            string sColText = "";
            ulong unWidth = 0;
            ulong unTextLen = 0;

            // GET THE SELECTED COLUMN INDEX
            ulColIdx = m_cGcColumnHeaderCtrl.CurrentColumn;
            for( nRowIdx = 0; nRowIdx < (int)RowCount; nRowIdx++ )
            {// GET THE ROW'S ITH COLUMN TEXT
                // Texts come from the same two sources as DrawRows, stored rows or OnGetDispInfo,
                // for every row up to RowCount.
                if( !( bool ) m_objParent.OwnerData )
                {
                    objRow = (GcRow)m_objRows[nRowIdx];
                    sColText = objRow.GetItemText(ulColIdx);
                }
                else
                {
                    if( this.OnGetDispInfo != null )
                    {
                        // Unlike DrawRows, the colours are not reset here, so the handler sees the
                        // colours left over from the last call.
                        m_objGcDispInfoEventArgs.ColumnIndex = ulColIdx;
                        m_objGcDispInfoEventArgs.RowIndex = (ulong)nRowIdx;
                        OnGetDispInfo(this, m_objGcDispInfoEventArgs);
                        sColText = m_objGcDispInfoEventArgs.GridText;
                        if( sColText == null )
                            sColText = "";
                    }
                }
                // CALCULATE THE WIDTH OF THIS TEXT FROM FONT SIZE
                unTextLen = (ulong)sColText.Length * (ulong)m_objFont.Size;
                if( unTextLen > unWidth )
                    unWidth = unTextLen;
            }
            // When every text is empty, the column is set back to its current width, so it never
            // shrinks to zero.
            if( unWidth == 0 )
                unWidth = m_cGcColumnHeaderCtrl.GetColumnWidth(m_cGcColumnHeaderCtrl.CurrentColumn);
            m_cGcColumnHeaderCtrl.SetColumnWidth(m_cGcColumnHeaderCtrl.CurrentColumn, unWidth);
            this.Invalidate();
        }

        // CALLED ON KEY DOWN EVENTS
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // SAVE THE KEY DATA
            m_nCurrentKeyData = keyData;
            // RAISE THE KEY DOWN EVENT
            if( OnGridControlKeyDown != null )
                OnGridControlKeyDown(this, new System.EventArgs());
            // The key is stored and OnGridControlKeyDown raised for every dialog key; returning
            // false without calling the base reports the key as not handled here.
            return false;
        }

        public void PageDown()
        {
            // Keeps the selection at the same offset within the page while moving one page down.
            // With rows 0 to 11 visible and row 3 selected, the view starts at 12 and row 15 is
            // selected. LastRowVisible comes from the most recent DrawRows.
            ulong unVisibleRows = GetNoOfVisibleRows();
            ulong unSelectedIndexDiff = SelectedIndex - FirstRowVisible;
            FirstRowVisible = LastRowVisible + 1;
            // When the new page would reach past the end, the view is pinned to the last full page
            // and the last row is selected.
            if( FirstRowVisible > RowCount || FirstRowVisible + unVisibleRows >= RowCount )
            {
                FirstRowVisible = RowCount - unVisibleRows;
                if( ( int ) FirstRowVisible < 0 )
                    FirstRowVisible = 0;
                SelectedIndex = RowCount - 1;
                if( SelectedIndex < 0 )
                    SelectedIndex = 0;
            }
            else
                SelectedIndex = FirstRowVisible + unSelectedIndexDiff;
        }
        public void PageUp()
        {
            // Moves the view up by one page, stopping at row 0, and keeps the selection at the
            // same offset within the page, so it may remain on the same row when the view hits the
            // top.
            ulong unVisibleRows = GetNoOfVisibleRows();
            ulong unSelectedIndexDiff = SelectedIndex - FirstRowVisible;
            if( FirstRowVisible < unVisibleRows )
                FirstRowVisible = 0;
            else
                FirstRowVisible -= unVisibleRows;
            SelectedIndex = FirstRowVisible + unSelectedIndexDiff;
        }
        public void Home()
        {
            // Only the view moves; SelectedIndex is left unchanged.
            FirstRowVisible = 0;
        }
        public void End()
        {
            ulong unVisibleRows = GetNoOfVisibleRows();
            // With fewer rows than fit on screen, the unsigned subtraction wraps to a value whose
            // int cast is negative, so the view goes back to row 0 and the last row is selected;
            // otherwise only the view moves.
            FirstRowVisible = RowCount - unVisibleRows;
            if( ( int ) FirstRowVisible < 0 )
            {
                FirstRowVisible = 0;
                SelectedIndex = RowCount - 1;
                if( SelectedIndex < 0 )
                    SelectedIndex = 0;
            }
        }

        // ADDS MARK TO INDEX
        public void AddMark(int p_nIndex)
        {
            // Indices outside the array set up by RowCount are ignored. The array does not exist
            // until RowCount has been set once.
            if( p_nIndex >= 0 && p_nIndex < m_abMark.Length )
                m_abMark[p_nIndex] = true;
        }
        // DELETES MARK
        public void DeleteMark(int p_nIndex)
        {
            if( p_nIndex >= 0 && p_nIndex < m_abMark.Length )
                m_abMark[p_nIndex] = false;
        }
        /// <summary>
        /// Stored only; nothing in this control's drawing reads it.
        /// </summary>
        public System.Drawing.Bitmap MarkBitmap // SETS THE BITMAP THAT WE NEED TO USE FOR DRAWING HAIRLINE
        {
            get { return m_objMarkBitmap; }
            set { m_objMarkBitmap = value; }
        }

        public event System.EventHandler OnColumnHeaderResize;

        private void m_cGcColumnHeaderCtrl_Resize(object sender, System.EventArgs e)
        {
            // Raised with this control as sender and null event arguments.
            if( OnColumnHeaderResize != null )
                OnColumnHeaderResize(this, null);
        }

        public ColumnHeaderStyles ColumnHeaderStyle
        {
            get { return m_cGcColumnHeaderCtrl.ColumnHeaderStyle; }
            set { m_cGcColumnHeaderCtrl.ColumnHeaderStyle = value; }
        }

        public Grid ParentControl
        {
            get { return m_objParent; }
        }


        /// <summary>
        /// Passes the horizontal scroll position to the header, which supplies the offset used by
        /// the row and line drawing; both controls are then repainted.
        /// </summary>
        public void UpdateHScroll(int p_nHScrollPos)
        {
            if( m_cGcColumnHeaderCtrl != null )
            {
                m_cGcColumnHeaderCtrl.UpdateHScroll(p_nHScrollPos);
                m_cGcColumnHeaderCtrl.Invalidate();
            }
            this.Invalidate();
        }

        public ulong GetWidthUpToColumn(ulong p_nIndex)
        {
            if( m_cGcColumnHeaderCtrl != null )
                return m_cGcColumnHeaderCtrl.GetWidthUpToColumn(p_nIndex);
            return 0;
        }

        public void SetBackColor(Color p_nColor)
        {
            this.BackColor = p_nColor;
            // The header always keeps the system Control colour, whatever background the grid is
            // given.
            m_cGcColumnHeaderCtrl.BackColor = Color.FromName("Control");
        }
    }
}
