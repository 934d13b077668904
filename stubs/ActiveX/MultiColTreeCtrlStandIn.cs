// Stands in for the vendor's native MultiColTreeCtrl ActiveX control (MultiColTreeCtrlLib, CLSID
// 620A1CF3-F5A6-4CF8-AE5C-402D4B31DCEC): a grid of rows and columns, both counted from 1, row 0
// being the header. It keeps the rows (SetParentCount, CreateTreeGrid, ClearGridContents, ShowRow),
// the cells' text, check box, tool tip, font and colours, the columns shown, the row and header
// heights, the grid lines, the row header and the scroll bar, and draws them. -1 as a row or a
// column means all of them. A click on a cell raises OnCellClick; a click on an enabled check box
// ticks it and raises OnCheckBoxClick. Only the members the plug-ins call do anything.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AxStandIn
{
	/// <summary>
	/// The multi-column tree grid.
	/// </summary>
	public class MultiColTreeCtrlStandIn : ScrollableControl, MultiColTreeCtrlLib._DMultiColTreeCtrl
	{
		private const int ALL = -1;
		private const int CHECK_COLUMN_WIDTH = 22;
		private const int ROW_HEADER_WIDTH = 32;

		private MultiColTreeCtrlLib._DMultiColTreeCtrlEvents m_objEvents;
		private ToolTip m_cToolTip = new ToolTip();

		// Row 0 is the header; rows 1.. are the grid's
		private List<Row> m_objRows = new List<Row>();
		private Row m_objHeader = new Row();
		private int m_nParentCount = 0;
		private int m_nColumnCount = 1;
		private HashSet<int> m_objHiddenColumns = new HashSet<int>();
		private bool m_bShowCheckBoxes = false;
		private bool m_bShowRowHeader = true;
		private short m_nGridLine = 1;
		private int m_nHeaderHeight = 18;
		private int m_nRowHeight = 18;
		private Font m_objCellFont = null;
		private Color m_objGridBkColor = SystemColors.Window;
		private string m_sToolTip = "";

		public MultiColTreeCtrlStandIn(MultiColTreeCtrlLib._DMultiColTreeCtrlEvents p_objEvents)
		{
			m_objEvents = p_objEvents;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			AutoScroll = true;
		}

		#region Grid model

		private class Cell
		{
			public string Text = "";
			public bool HasCheckBox = false;
			public bool Checked = false;
			public bool CheckBoxEnabled = true;
			public string ToolTip = "";
			public Font Font = null;
			public Color TextColor = Color.Empty;
			public Color BackColor = Color.Empty;
		}

		private class Row
		{
			public Dictionary<int, Cell> Cells = new Dictionary<int, Cell>();
			public bool Visible = true;
			public int Height = 0;
		}

		/// <summary>
		/// Row p_nRow (0 is the header); null when there is none.
		/// </summary>
		private Row GetRow(int p_nRow)
		{
			if (p_nRow == 0)
			{
				return m_objHeader;
			}
			return (p_nRow >= 1 && p_nRow <= m_objRows.Count) ? m_objRows[p_nRow - 1] : null;
		}

		/// <summary>
		/// The rows p_nRow names: all of them for -1 (the header too).
		/// </summary>
		private List<Row> GetRows(int p_nRow)
		{
			List<Row> l_objRows = new List<Row>();
			if (p_nRow == ALL)
			{
				l_objRows.Add(m_objHeader);
				l_objRows.AddRange(m_objRows);
			}
			else if (GetRow(p_nRow) != null)
			{
				l_objRows.Add(GetRow(p_nRow));
			}
			return l_objRows;
		}

		/// <summary>
		/// The cells p_nRow and p_nCol name, made if needed; -1 names all rows or all columns.
		/// </summary>
		private List<Cell> GetCells(int p_nRow, int p_nCol)
		{
			List<Cell> l_objCells = new List<Cell>();
			if (p_nCol != ALL && p_nCol < 1)
			{
				return l_objCells;
			}
			foreach (Row l_objRow in GetRows(p_nRow))
			{
				if (p_nCol == ALL)
				{
					for (int l_nCol = 1; l_nCol <= m_nColumnCount; l_nCol++)
					{
						l_objCells.Add(GetCell(l_objRow, l_nCol));
					}
				}
				else
				{
					l_objCells.Add(GetCell(l_objRow, p_nCol));
				}
			}
			return l_objCells;
		}

		private Cell GetCell(Row p_objRow, int p_nCol)
		{
			Cell l_objCell;
			if (!p_objRow.Cells.TryGetValue(p_nCol, out l_objCell))
			{
				l_objCell = new Cell();
				l_objCell.Font = m_objCellFont;
				p_objRow.Cells[p_nCol] = l_objCell;
				m_nColumnCount = Math.Max(m_nColumnCount, p_nCol);
			}
			return l_objCell;
		}

		/// <summary>
		/// Sets something on the cells named; 0, or -1 when there is no such cell.
		/// </summary>
		private int OnCells(int p_nRow, int p_nCol, Action<Cell> p_objSet)
		{
			List<Cell> l_objCells = GetCells(p_nRow, p_nCol);
			foreach (Cell l_objCell in l_objCells)
			{
				p_objSet(l_objCell);
			}
			LayOut();
			return (l_objCells.Count == 0) ? -1 : 0;
		}

		private Cell FindCell(int p_nRow, int p_nCol)
		{
			Row l_objRow = GetRow(p_nRow);
			Cell l_objCell = null;
			if (l_objRow != null)
			{
				l_objRow.Cells.TryGetValue(p_nCol, out l_objCell);
			}
			return l_objCell;
		}

		#endregion

		#region Members the plug-ins call

		public int SetParentCount(int p_nParentNodeCount)
		{
			m_nParentCount = p_nParentNodeCount;
			return 0;
		}

		/// <summary>
		/// Makes the grid: one row per parent given to SetParentCount.
		/// </summary>
		public int CreateTreeGrid()
		{
			m_objRows.Clear();
			for (int i = 0; i < m_nParentCount; i++)
			{
				m_objRows.Add(new Row());
			}
			LayOut();
			return 0;
		}

		public void ClearGridContents()
		{
			m_objRows.Clear();
			LayOut();
		}

		public int GetRowCount()
		{
			return m_objRows.Count;
		}

		public int SetCellText(int p_nRow, int p_nCol, string p_sText)
		{
			return OnCells(p_nRow, p_nCol, p_objCell => p_objCell.Text = (p_sText == null) ? "" : p_sText);
		}

		public string GetCellText(int p_nRow, int p_nCol)
		{
			Cell l_objCell = FindCell(p_nRow, p_nCol);
			return (l_objCell == null) ? "" : l_objCell.Text;
		}

		/// <summary>
		/// Gives the cell a check box, ticked when p_bState is not 0.
		/// </summary>
		public int SetCellCheck(int p_nRow, int p_nCol, int p_bState)
		{
			return OnCells(p_nRow, p_nCol, p_objCell => { p_objCell.HasCheckBox = true; p_objCell.Checked = (p_bState != 0); });
		}

		public bool GetCellCheck(int p_nRow, int p_nCol)
		{
			Cell l_objCell = FindCell(p_nRow, p_nCol);
			return (l_objCell != null) && l_objCell.Checked;
		}

		/// <summary>
		/// Gives the cell a check box, which the user can tick when p_nEnable is not 0.
		/// </summary>
		public short EnableCheckBox(int p_nRow, int p_nCol, short p_nEnable)
		{
			return (short)OnCells(p_nRow, p_nCol, p_objCell => { p_objCell.HasCheckBox = true; p_objCell.CheckBoxEnabled = (p_nEnable != 0); });
		}

		/// <summary>
		/// Shows or hides the check boxes of the grid.
		/// </summary>
		public int ShowCheckBoxColumn(bool p_bBool)
		{
			m_bShowCheckBoxes = p_bBool;
			LayOut();
			return 0;
		}

		public int SetToolTipText(int p_nRowID, int p_nColID, string p_sToolTipText)
		{
			return OnCells(p_nRowID, p_nColID, p_objCell => p_objCell.ToolTip = (p_sToolTipText == null) ? "" : p_sToolTipText);
		}

		/// <summary>
		/// The font of the cells named, p_nFontHeight points high (the width is the font's own).
		/// </summary>
		public int SetCellFont(int p_nRow, int p_nCol, short p_nFontHeight, short p_nFontWidth, string p_sFontName)
		{
			Font l_objFont = new Font(p_sFontName, Math.Max((int)p_nFontHeight, 1));
			if (p_nRow == ALL && p_nCol == ALL)
			{
				m_objCellFont = l_objFont;
			}
			return OnCells(p_nRow, p_nCol, p_objCell => p_objCell.Font = l_objFont);
		}

		public int SetCellTextColor(int p_nRow, int p_nCol, int p_nColor)
		{
			Color l_objColor = ColorTranslator.FromWin32(p_nColor);
			return OnCells(p_nRow, p_nCol, p_objCell => p_objCell.TextColor = l_objColor);
		}

		public int SetCellBkColor(int p_nRow, int p_nCol, int p_nColor)
		{
			Color l_objColor = ColorTranslator.FromWin32(p_nColor);
			return OnCells(p_nRow, p_nCol, p_objCell => p_objCell.BackColor = l_objColor);
		}

		public int SetGridBkColor(int p_nColor)
		{
			m_objGridBkColor = ColorTranslator.FromWin32(p_nColor);
			Invalidate();
			return 0;
		}

		/// <summary>
		/// The height of row p_nRow, or of every row (and of those made later) for -1.
		/// </summary>
		public int SetRowHeight(int p_nRow, short p_nHeight)
		{
			List<Row> l_objRows = GetRows(p_nRow);
			if (p_nRow == ALL)
			{
				m_nRowHeight = p_nHeight;
				l_objRows.Remove(m_objHeader);
			}
			foreach (Row l_objRow in l_objRows)
			{
				l_objRow.Height = p_nHeight;
			}
			LayOut();
			return (l_objRows.Count == 0 && p_nRow != ALL) ? -1 : 0;
		}

		public int SetHeaderHeight(int p_nHeight)
		{
			m_nHeaderHeight = p_nHeight;
			LayOut();
			return 0;
		}

		public int ShowRow(short p_nRow, bool p_bShow)
		{
			Row l_objRow = GetRow(p_nRow);
			if (l_objRow == null || p_nRow == 0)
			{
				return -1;
			}
			l_objRow.Visible = p_bShow;
			LayOut();
			return 0;
		}

		public int ShowHideColumn(int p_nColID, bool p_bShow)
		{
			if (p_bShow)
			{
				m_objHiddenColumns.Remove(p_nColID);
			}
			else
			{
				m_objHiddenColumns.Add(p_nColID);
			}
			m_nColumnCount = Math.Max(m_nColumnCount, p_nColID);
			LayOut();
			return 0;
		}

		/// <summary>
		/// No lines between the cells for style 0; lines for any other style. Gives back the
		/// style before.
		/// </summary>
		public short SetGridLine(short p_nLineStlye)
		{
			short l_nBefore = m_nGridLine;
			m_nGridLine = p_nLineStlye;
			Invalidate();
			return l_nBefore;
		}

		public int HideRowHeader()
		{
			m_bShowRowHeader = false;
			LayOut();
			return 0;
		}

		public int EnableScrollBar(bool p_bSroll)
		{
			AutoScroll = p_bSroll;
			LayOut();
			return 0;
		}

		#endregion

		#region Layout and drawing

		private int RowHeight(Row p_objRow)
		{
			return (p_objRow.Height > 0) ? p_objRow.Height : m_nRowHeight;
		}

		private bool IsCheckColumn(int p_nCol)
		{
			if (!m_bShowCheckBoxes)
			{
				return false;
			}
			foreach (Row l_objRow in m_objRows)
			{
				Cell l_objCell;
				if (l_objRow.Cells.TryGetValue(p_nCol, out l_objCell) && l_objCell.HasCheckBox && l_objCell.Text.Length == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Left edge and width of each column shown: check box columns narrow, the others sharing
		/// what is left of the width.
		/// </summary>
		private Dictionary<int, Rectangle> ColumnBounds()
		{
			Dictionary<int, Rectangle> l_objBounds = new Dictionary<int, Rectangle>();
			int l_nLeft = m_bShowRowHeader ? ROW_HEADER_WIDTH : 0;
			int l_nFixed = l_nLeft;
			int l_nTextColumns = 0;

			for (int l_nCol = 1; l_nCol <= m_nColumnCount; l_nCol++)
			{
				if (m_objHiddenColumns.Contains(l_nCol))
				{
					continue;
				}
				if (IsCheckColumn(l_nCol))
				{
					l_nFixed += CHECK_COLUMN_WIDTH;
				}
				else
				{
					l_nTextColumns++;
				}
			}
			int l_nTextWidth = (l_nTextColumns == 0) ? 0 : Math.Max(40, (ClientSize.Width - l_nFixed) / l_nTextColumns);
			for (int l_nCol = 1; l_nCol <= m_nColumnCount; l_nCol++)
			{
				if (m_objHiddenColumns.Contains(l_nCol))
				{
					continue;
				}
				int l_nWidth = IsCheckColumn(l_nCol) ? CHECK_COLUMN_WIDTH : l_nTextWidth;
				l_objBounds[l_nCol] = new Rectangle(l_nLeft, 0, l_nWidth, 0);
				l_nLeft += l_nWidth;
			}
			return l_objBounds;
		}

		private void LayOut()
		{
			int l_nHeight = m_nHeaderHeight;
			foreach (Row l_objRow in m_objRows)
			{
				if (l_objRow.Visible)
				{
					l_nHeight += RowHeight(l_objRow);
				}
			}
			AutoScrollMinSize = new Size(0, l_nHeight);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Dictionary<int, Rectangle> l_objColumns = ColumnBounds();
			int l_nTop = m_nHeaderHeight + AutoScrollPosition.Y;

			g.Clear(m_objGridBkColor);
			for (int l_nRow = 1; l_nRow <= m_objRows.Count; l_nRow++)
			{
				Row l_objRow = m_objRows[l_nRow - 1];
				if (!l_objRow.Visible)
				{
					continue;
				}
				int l_nHeight = RowHeight(l_objRow);
				if (l_nTop + l_nHeight > 0 && l_nTop < ClientSize.Height)
				{
					DrawRow(g, l_objRow, l_nRow.ToString(), l_nTop, l_nHeight, l_objColumns, false);
				}
				l_nTop += l_nHeight;
			}
			DrawRow(g, m_objHeader, "", 0, m_nHeaderHeight, l_objColumns, true);
		}

		private void DrawRow(Graphics g, Row p_objRow, string p_sNumber, int p_nTop, int p_nHeight, Dictionary<int, Rectangle> p_objColumns, bool p_bHeader)
		{
			if (m_bShowRowHeader)
			{
				Rectangle l_objNumber = new Rectangle(0, p_nTop, ROW_HEADER_WIDTH, p_nHeight);
				g.FillRectangle(SystemBrushes.Control, l_objNumber);
				TextRenderer.DrawText(g, p_sNumber, Font, l_objNumber, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
			foreach (KeyValuePair<int, Rectangle> l_objColumn in p_objColumns)
			{
				Rectangle l_objBounds = new Rectangle(l_objColumn.Value.Left, p_nTop, l_objColumn.Value.Width, p_nHeight);
				Cell l_objCell;
				p_objRow.Cells.TryGetValue(l_objColumn.Key, out l_objCell);

				if (p_bHeader)
				{
					g.FillRectangle(SystemBrushes.Control, l_objBounds);
				}
				else if (l_objCell != null && !l_objCell.BackColor.IsEmpty)
				{
					using (Brush l_objBrush = new SolidBrush(l_objCell.BackColor))
					{
						g.FillRectangle(l_objBrush, l_objBounds);
					}
				}
				if (l_objCell != null)
				{
					Rectangle l_objText = l_objBounds;
					if (l_objCell.HasCheckBox && m_bShowCheckBoxes)
					{
						Rectangle l_objBox = new Rectangle(l_objBounds.Left + 4, p_nTop + (p_nHeight - 13) / 2, 13, 13);
						ButtonState l_eState = (l_objCell.Checked ? ButtonState.Checked : ButtonState.Normal) | (l_objCell.CheckBoxEnabled ? 0 : ButtonState.Inactive);
						ControlPaint.DrawCheckBox(g, l_objBox, l_eState | ButtonState.Flat);
						l_objText = Rectangle.FromLTRB(l_objBox.Right + 2, l_objBounds.Top, l_objBounds.Right, l_objBounds.Bottom);
					}
					Color l_objColor = l_objCell.TextColor.IsEmpty ? ForeColor : l_objCell.TextColor;
					TextRenderer.DrawText(g, l_objCell.Text, (l_objCell.Font != null) ? l_objCell.Font : Font, l_objText, l_objColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				}
				if (m_nGridLine != 0 || p_bHeader)
				{
					g.DrawRectangle(SystemPens.ControlDark, l_objBounds.Left, l_objBounds.Top, l_objBounds.Width - 1, l_objBounds.Height - 1);
				}
			}
		}

		/// <summary>
		/// The row (from 1) and column at a point of the grid; false outside the cells.
		/// </summary>
		private bool HitTest(Point p_objPoint, out int p_nRow, out int p_nCol, out Rectangle p_objCell)
		{
			p_nRow = 0;
			p_nCol = 0;
			p_objCell = Rectangle.Empty;
			if (p_objPoint.Y < m_nHeaderHeight)
			{
				return false;
			}
			int l_nTop = m_nHeaderHeight + AutoScrollPosition.Y;
			for (int l_nRow = 1; l_nRow <= m_objRows.Count && p_nRow == 0; l_nRow++)
			{
				Row l_objRow = m_objRows[l_nRow - 1];
				if (!l_objRow.Visible)
				{
					continue;
				}
				int l_nHeight = RowHeight(l_objRow);
				if (p_objPoint.Y >= l_nTop && p_objPoint.Y < l_nTop + l_nHeight)
				{
					p_nRow = l_nRow;
					p_objCell.Y = l_nTop;
					p_objCell.Height = l_nHeight;
				}
				l_nTop += l_nHeight;
			}
			foreach (KeyValuePair<int, Rectangle> l_objColumn in ColumnBounds())
			{
				if (p_objPoint.X >= l_objColumn.Value.Left && p_objPoint.X < l_objColumn.Value.Right)
				{
					p_nCol = l_objColumn.Key;
					p_objCell.X = l_objColumn.Value.Left;
					p_objCell.Width = l_objColumn.Value.Width;
				}
			}
			return p_nRow != 0 && p_nCol != 0;
		}

		#endregion

		#region Mouse

		/// <summary>
		/// A click on an enabled check box ticks it and raises OnCheckBoxClick; any other click on
		/// a cell raises OnCellClick.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			int l_nRow;
			int l_nCol;
			Rectangle l_objBounds;

			base.OnMouseDown(e);
			Focus();
			if (e.Button != MouseButtons.Left || !HitTest(e.Location, out l_nRow, out l_nCol, out l_objBounds))
			{
				return;
			}
			Cell l_objCell = FindCell(l_nRow, l_nCol);
			if (l_objCell != null && l_objCell.HasCheckBox && m_bShowCheckBoxes && e.X < l_objBounds.Left + 4 + 13 + 2)
			{
				if (l_objCell.CheckBoxEnabled)
				{
					l_objCell.Checked = !l_objCell.Checked;
					Invalidate();
					if (m_objEvents != null)
					{
						m_objEvents.OnCheckBoxClick(l_nRow, l_nCol, l_nRow, 0, 1);
					}
				}
				return;
			}
			if (m_objEvents != null)
			{
				m_objEvents.OnCellClick(l_nRow, l_nCol, true);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			int l_nRow;
			int l_nCol;
			Rectangle l_objBounds;
			string l_sToolTip = "";

			base.OnMouseMove(e);
			if (HitTest(e.Location, out l_nRow, out l_nCol, out l_objBounds))
			{
				Cell l_objCell = FindCell(l_nRow, l_nCol);
				l_sToolTip = (l_objCell == null) ? "" : l_objCell.ToolTip;
			}
			if (l_sToolTip != m_sToolTip)
			{
				m_sToolTip = l_sToolTip;
				m_cToolTip.SetToolTip(this, l_sToolTip);
			}
		}

		#endregion

		#region Not called by the plug-ins

		private static Exception NotCalled(string p_sMember)
		{
			return new NotSupportedException(p_sMember + " is not called by the plug-ins");
		}

		public int SetChildCount(int p_nParentID, int p_nChildNodeCount) { throw NotCalled("SetChildCount"); }
		public int SetColumnHeader(short p_nBoldFont, int p_nCol, string p_sColHeader) { throw NotCalled("SetColumnHeader"); }
		public int SetDlgPos(int p_nTop, int p_nLeft, int p_nRight, int p_nBottom) { throw NotCalled("SetDlgPos"); }
		public int InsertColumn(string p_sColHeader) { throw NotCalled("InsertColumn"); }
		public int SetColWidth(int p_nCol, int p_nWidth) { throw NotCalled("SetColWidth"); }
		public int ShowRowHeader() { throw NotCalled("ShowRowHeader"); }
		public int PositionWindow(short p_nTop, short p_nLeft, short p_nRight, short p_nBottom) { throw NotCalled("PositionWindow"); }
		public int SetTreeLineStyle(short p_nStyle) { throw NotCalled("SetTreeLineStyle"); }
		public int GetChildCount(int p_nParentID) { throw NotCalled("GetChildCount"); }
		public int SetTreeExpandState(bool p_bState) { throw NotCalled("SetTreeExpandState"); }
		public int SyncParentToChildSel(bool p_nSyncState) { throw NotCalled("SyncParentToChildSel"); }
		public int GetColumnCount() { throw NotCalled("GetColumnCount"); }
		public int SetTextColor(int p_nColor) { throw NotCalled("SetTextColor"); }
		public int SetGridLineColor(int p_nColor) { throw NotCalled("SetGridLineColor"); }
		public int SetRowHeaderColor(int p_nColor) { throw NotCalled("SetRowHeaderColor"); }
		public int EnableSelection(bool p_bSelection) { throw NotCalled("EnableSelection"); }
		public int SetSelectionMode(short p_nSelectionMode) { throw NotCalled("SetSelectionMode"); }
		public int GetParentRowIndex(int p_nParentID) { throw NotCalled("GetParentRowIndex"); }
		public bool IsCheckBoxEnabled(int p_nRow, int p_nCol) { throw NotCalled("IsCheckBoxEnabled"); }
		public int EnableToolTip(bool p_bToolTip) { throw NotCalled("EnableToolTip"); }
		public bool IsRowSelected(int p_nRow) { throw NotCalled("IsRowSelected"); }
		public int GetColumnWidth(short p_nColumnID) { throw NotCalled("GetColumnWidth"); }
		public void AboutBox() { throw NotCalled("AboutBox"); }

		#endregion
	}
}
