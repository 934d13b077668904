using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;
using ProtocolWindow.Model;
using ProtocolWindow.Dialogs;
using Marks;

namespace ProtocolWindow.Forms
{
	/// <summary>
	/// The menu, toolbar, context menu, pane and key handlers of the main window and the
	/// helpers they and the other pieces of the window call.
	/// </summary>
	public partial class PwMainWindowForm : TlaForm
	{
		#region Undo operation codes
		/// <summary>
		/// m_nPrevOperation: what Undo reverts. UNDO_ADD_MARK is set by AddUserMark.
		/// </summary>
		private const int UNDO_NONE = 0;
		private const int UNDO_ADD_MARK = 1;
		private const int UNDO_DELETE_MARK = 2;
		private const int UNDO_DELETE_ALL_MARKS = 3;
		#endregion

		#region Edit menu
		private void PwUndoMenu_Click(object sender, System.EventArgs e)
		{
			if (m_nPrevOperation == UNDO_ADD_MARK)
			{
				DeleteMark();
			}
			else if (m_nPrevOperation == UNDO_DELETE_MARK || m_nPrevOperation == UNDO_DELETE_ALL_MARKS)
			{
				RestoreDeletedMarks();
			}
			m_nPrevOperation = UNDO_NONE;
			DisableUndoMenu();
			m_cPwLeftMarkBarCtrl.Invalidate();
			gridPacView.Invalidate();
		}

		private void PwCutMenu_Click(object sender, System.EventArgs e)
		{
			CutMark();
		}

		private void PwCopyMenu_click(object sender, System.EventArgs e)
		{
			CopyMarkForPaste();
		}

		private void PwCopyTextMenu_click(object sender, System.EventArgs e)
		{
			CopyActiveViewText();
		}

		private void PwPasteMenu_click(object sender, System.EventArgs e)
		{
			PasteMark();
			m_cPwLeftMarkBarCtrl.Invalidate();
			gridPacView.Invalidate();
		}

		private void PwAddMarkMenu_Click(object sender, System.EventArgs e)
		{
			AddUserMark();
		}

		/// <summary>
		/// Deletes the user marks; Undo brings them back.
		/// </summary>
		private void PwDelMarksMenu_Click(object sender, System.EventArgs e)
		{
			StoreMarkPositions();
			m_objPwMarkManager.UpdateDeletedAllMarksList();
			m_cPwLeftMarkBarCtrl.DeleteAllUserMarks();
			m_objPwMarkManager.ClearMarks();
			m_nPrevOperation = UNDO_DELETE_ALL_MARKS;
			PwUndoMenu.Enabled = true;
			DisableCutCopyMenus();
			gridPacView.Invalidate();
		}

		private void PwSendToBackMenu_Click(object sender, System.EventArgs e)
		{
			m_cPwLeftMarkBarCtrl.SendMarkToBack(GetActiveCursor());
			m_cPwLeftMarkBarCtrl.Invalidate();
		}
		#endregion

		#region View menu
		private void PwSmallFont_Click(object sender, System.EventArgs e)
		{
			SmallerFont();
			UpdateGridChangesToMark();
		}

		private void PwLargeFontMenu_Click(object sender, System.EventArgs e)
		{
			LargerFont();
			UpdateGridChangesToMark();
		}

		/// <summary>
		/// The cursor toolbar below moves up or down by this toolbar's height, and the C1, C2 and
		/// delta time boxes on it move with it.
		/// </summary>
		private void PwProToolbarMenu_Click(object sender, System.EventArgs e)
		{
			PwProToolbarMenu.Checked = !PwProToolbarMenu.Checked;
			m_cPwToolBar.Visible = PwProToolbarMenu.Checked;
			int nShift = PwProToolbarMenu.Checked ? m_cPwToolBar.Height : -m_cPwToolBar.Height;
			foreach (Control cControl in new Control[] { m_cC1Label, m_cC2Label, m_cDeltaTimeLabel, PwDomainUpDown1, PwDomainUpDown2, PwDomainUpDown3, m_cLockDeltaTimeCheckBox })
			{
				cControl.Top += nShift;
			}
		}

		/// <summary>
		/// The cursor toolbar carries the C1, C2 and delta time boxes, which go with it.
		/// </summary>
		private void PwCursorBarMenu_Click(object sender, System.EventArgs e)
		{
			PwCursorBarMenu.Checked = !PwCursorBarMenu.Checked;
			bool bShow = PwCursorBarMenu.Checked;
			PwCursorToolBar.Visible = bShow;
			m_cC1Label.Visible = bShow;
			m_cC2Label.Visible = bShow;
			m_cDeltaTimeLabel.Visible = bShow;
			PwDomainUpDown1.Visible = bShow;
			PwDomainUpDown2.Visible = bShow;
			PwDomainUpDown3.Visible = bShow;
			m_cLockDeltaTimeCheckBox.Visible = bShow;
		}

		private void PwPropMenu_Click(object sender, System.EventArgs e)
		{
			InvokePropertiesDialog(m_nLastActivePropertyTabIndex);
		}
		#endregion

		#region Data menu
		private void PwGoToMenu_Click(object sender, System.EventArgs e)
		{
			InvokeGoToDialog();
		}

		private void PwSearchForwardMenu_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(true);
		}

		private void PwSearchBackMenu_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(false);
		}

		private void PwSearchMenu_Click(object sender, System.EventArgs e)
		{
			InvokeSearchDialog();
		}

		private void PwFilterSetupMenu_Click(object sender, System.EventArgs e)
		{
			InvokeFilterDialog();
		}

		private void PwSelStkMenu_Click(object sender, System.EventArgs e)
		{
			InvokeSelStackDialog();
		}

		private void m_cPwExportDataMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeExportDialog();
		}
		#endregion

		#region Hex view context menu
		private void m_cPwHexCxtMenu_Click(object sender, System.EventArgs e)
		{
			SetHexViewMode(HEXMENU);
		}

		private void m_cPwAsciiCxtMenu_Click(object sender, System.EventArgs e)
		{
			SetHexViewMode(ASCIIMENU);
		}

		private void m_cPwHexAsciiCxtMenu_Click(object sender, System.EventArgs e)
		{
			SetHexViewMode(HEXASCIIMENU);
		}

		private void m_cPwBinaryCxtMenu_Click(object sender, System.EventArgs e)
		{
			SetHexViewMode(BINMENU);
		}

		private void m_cPwFilterHexViewCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeFilterDialog();
		}

		private void m_cPwSearchForHexViewCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(true);
		}

		private void m_cPwSearchBackHexViewCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(false);
		}

		private void m_cPwSearchHexViewCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeSearchDialog();
		}

		private void m_cPwSelectStackHexViewCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeSelStackDialog();
		}

		private void m_cPwExportHexViewCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeExportDialog();
		}

		private void m_cPwPropertiesHexCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokePropertiesDialog(m_nLastActivePropertyTabIndex);
		}
		#endregion

		#region Packet view context menu
		private void m_cPwGoToCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeGoToDialog();
		}

		private void m_cPwAddMarkCxtMenu_Click(object sender, System.EventArgs e)
		{
			AddUserMark();
		}

		private void m_cpwMoveCur1CxtMenu_Click(object sender, System.EventArgs e)
		{
			MoveMarkToSelectedPacket(m_objPwMarkManager.Cursor1);
		}

		private void m_cpwMoveCur2CxtMenu_Click(object sender, System.EventArgs e)
		{
			MoveMarkToSelectedPacket(m_objPwMarkManager.Cursor2);
		}

		private void m_cPwMoveSelMarkCxtMenu_Click(object sender, System.EventArgs e)
		{
			MoveMarkToSelectedPacket(GetActiveCursor());
		}

		private void m_cPwFilterSetupCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeFilterDialog();
		}

		private void m_cPwSearchForCxtMenu_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(true);
		}

		private void m_cPwSearchBackCxtMenu_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(false);
		}

		private void m_cPwDefineSearchCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeSearchDialog();
		}

		private void m_cPwSelStackCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeSelStackDialog();
		}

		private void m_cPwExportCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeExportDialog();
		}

		private void m_cPwPropertiesCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokePropertiesDialog(m_nLastActivePropertyTabIndex);
		}
		#endregion

		#region Decode view context menu
		private void m_cPwDecViewFilterSetupCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeFilterDialog();
		}

		private void m_cDecViewSearchForCxtMenu_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(true);
		}

		private void m_cDecViewSearchBackCxtMenuu_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(false);
		}

		private void m_cDecViewSearchCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeSearchDialog();
		}

		private void m_cPwDecViewSelStkCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeSelStackDialog();
		}

		private void m_cPwDecViewExportCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeExportDialog();
		}

		private void m_cPwDecViewPropCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokePropertiesDialog(m_nLastActivePropertyTabIndex);
		}
		#endregion

		#region Column header context menu
		/// <summary>
		/// Takes the selected column off the packet view.
		/// </summary>
		private void m_cPwGridDeleteColumnCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			int nColumn = gridPacView.GetSelectedColumnIndex;
			if (nColumn >= 0 && nColumn < m_objPwColumnSetup.m_aShownColumnInfoList.Count)
			{
				((PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[nColumn]).ShowColumn = false;
				m_objPwColumnSetup.m_aShownColumnInfoList.RemoveAt(nColumn);
				CreatePacketViewGrid();
			}
		}

		private void m_cpwGridSearchFwdCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(true);
		}

		private void m_cpwGridSearchBackCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			SearchFromMenu(false);
		}

		private void m_cpwGridSearchCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeSearchDialog();
		}

		private void m_cpwGridFilterCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeFilterDialog();
		}

		private void m_cpwGridSelectStackCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeSelStackDialog();
		}

		private void m_cpwGridPropertiesCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			m_nLastActivePropertyTabIndex = 2;
			m_nSelectedcolumn = gridPacView.GetSelectedColumnIndex;
			InvokePropertiesDialog(m_nLastActivePropertyTabIndex);
		}
		#endregion

		#region Mark context menu
		private void m_cPwGotoMarkCxtMenu_Click(object sender, System.EventArgs e)
		{
			GoToMark(GetActiveCursor());
		}

		private void m_cPwCutMarkCxtMenu_Click(object sender, System.EventArgs e)
		{
			CutMark();
		}

		private void m_cPwCopyMarkCxtMenu_Click(object sender, System.EventArgs e)
		{
			CopyMarkForPaste();
		}

		private void m_cPwPasteMarkCxtMenu_Click(object sender, System.EventArgs e)
		{
			PasteMark();
			m_cPwLeftMarkBarCtrl.Invalidate();
			gridPacView.Invalidate();
		}

		/// <summary>
		/// Deletes the user mark the menu was opened on; Undo brings it back.
		/// </summary>
		private void m_cPwDeleteMarkCxtMenu_Click(object sender, System.EventArgs e)
		{
			StoreMarkPositions();
			DeleteMark();
			m_nPrevOperation = UNDO_DELETE_MARK;
			PwUndoMenu.Enabled = true;
			DisableCutCopyMenus();
			gridPacView.Invalidate();
		}

		private void m_cPwPropMarkCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeMarkPropertiesPage(4, GetActiveCursor());
		}
		#endregion

		#region Form, panes and check box
		/// <summary>
		/// With the delta locked, moving one cursor moves the other by the delta time of this
		/// moment.
		/// </summary>
		private void m_cLockDeltaTimeCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			ulong nCursor1 = 0;
			ulong nCursor2 = 0;
			m_bLockDelta = m_cLockDeltaTimeCheckBox.Checked;
			if (m_objPwData != null && m_objPwMarkManager != null
				&& m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref nCursor1)
				&& m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref nCursor2))
			{
				long lCursor1 = Convert.ToInt64(nCursor1);
				long lCursor2 = Convert.ToInt64(nCursor2);
				m_nDeltatime = m_objPwData.GetCursorTimeStamp(ref lCursor2) - m_objPwData.GetCursorTimeStamp(ref lCursor1);
			}
		}

		private void PwPacketViewPanel_Enter(object sender, System.EventArgs e)
		{
			EnablePacketViewTitle();
		}

		private void PwPacketViewPanel_Resize(object sender, System.EventArgs e)
		{
			UpdateGridChangesToMark();
		}

		private void PwHexViewPanel_Enter(object sender, System.EventArgs e)
		{
			EnableHexViewTitle();
		}

		/// <summary>
		/// The decode tree fills the pane below its title.
		/// </summary>
		private void PwDecodeViewPanel_SizeChanged(object sender, System.EventArgs e)
		{
			axMultiColTreeCtrl1.Location = new Point(0, m_cDecodeViewTitleLabel.Height);
			axMultiColTreeCtrl1.Size = new Size(PwDecodeViewPanel.ClientSize.Width,
				Math.Max(0, PwDecodeViewPanel.ClientSize.Height - m_cDecodeViewTitleLabel.Height));
		}

		private void PwDecodeViewPanel_Enter(object sender, System.EventArgs e)
		{
			EnableDecodeViewTitle();
		}

		/// <summary>
		/// The panes share the new height, minimised or maximised ones keeping their state.
		/// </summary>
		private void PwMainWindowForm_SizeChanged(object sender, System.EventArgs e)
		{
			if (m_cMaxDecodeViewToolBarBtn.Pushed)
			{
				MinPacketandHexView();
			}
			else
			{
				CheckMinButtonStatus();
			}
			UpdateGridChangesToMark();
		}

		/// <summary>
		/// A new window decodes with the stack chosen in the wizard; the decode view takes the
		/// font and the window's colours.
		/// </summary>
		private void PwMainWindowForm_Load(object sender, System.EventArgs e)
		{
			axMultiColTreeCtrl1.HideRowHeader();
			axMultiColTreeCtrl1.ShowHideColumn(1, false);
			axMultiColTreeCtrl1.ShowHideColumn(2, false);
			PwDecodeViewPanel_SizeChanged(this, EventArgs.Empty);
			if (!m_bLoadSystemFlag)
			{
				if (m_objPwSelectStack == null)
				{
					m_objPwSelectStack = new ProtocolWindow.Dialogs.PwSelectStack();
					m_objPwSelectStack.Initialize(ref m_objPwDataManager);
				}
				m_objPwSelectStack.SetMainForm(this);
				PreviousSelectedStack = m_objPwDataManager.StackName;
				ApplyColumnSettings();
				InitializeColorSetup();
			}
			ApplyLoadedFontSize();
			SetDecodeViewFont();
			ApplyProtWndPage();
			UpdatePaneTitle();
			if (m_bLoadSystemFlag && m_nPacketCnt != 0)
			{
				UpdateGridRowCount();
				SetMarks(m_nPacketCnt);
				SelectPacket(m_nSelPacIndex);
			}
		}

		/// <summary>
		/// One handler serves all the toolbar buttons.
		/// </summary>
		private void m_cPwToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ToolBarButton objButton = e.Button;
			if (objButton == m_cSelectStackToolBarBtn)
				InvokeSelStackDialog();
			else if (objButton == m_cAddmarkToolBarBtn)
				AddUserMark();
			else if (objButton == m_cCutToolBarBtn)
				CutMark();
			else if (objButton == m_cCopyToolBarBtn)
			{
				if (m_bCopyMarkOrText)
					CopyMarkForPaste();
				else
					CopyActiveViewText();
			}
			else if (objButton == m_cPasteToolBarBtn)
				PwPasteMenu_click(sender, EventArgs.Empty);
			else if (objButton == m_cGoToToolBarBtn)
				InvokeGoToDialog();
			else if (objButton == m_cPropertiesToolBarBtn)
				InvokePropertiesDialog(m_nLastActivePropertyTabIndex);
			else if (objButton == m_cSmallFntToolBarBtn)
				PwSmallFont_Click(sender, EventArgs.Empty);
			else if (objButton == m_cLargeFontToolBarBtn)
				PwLargeFontMenu_Click(sender, EventArgs.Empty);
			else if (objButton == m_cFilterSetupToolBarBtn)
				InvokeFilterDialog();
			else if (objButton == m_cSearchBackToolBarBtn)
				SearchFromMenu(false);
			else if (objButton == m_cDefineSearchToolBarBtn)
				InvokeSearchDialog();
			else if (objButton == m_cSearchFwdToolBarBtn)
				SearchFromMenu(true);
			else if (objButton == m_cMaxDecodeViewToolBarBtn)
			{
				// The decode view takes the window: the minimise buttons wait until it is released.
				m_bMaxDecodePane = m_cMaxDecodeViewToolBarBtn.Pushed;
				m_cMinPacketViewToolBarBtn.Enabled = !m_bMaxDecodePane;
				m_cMinDecodeViewToolBarBtn.Enabled = !m_bMaxDecodePane;
				m_cMinHexViewToolBarBtn.Enabled = !m_bMaxDecodePane;
				if (m_bMaxDecodePane)
					MinPacketandHexView();
				else
					CheckMinButtonStatus();
				UpdateGridChangesToMark();
			}
			else if (objButton == m_cMinPacketViewToolBarBtn || objButton == m_cMinDecodeViewToolBarBtn || objButton == m_cMinHexViewToolBarBtn)
			{
				m_bMinPacketPanee = m_cMinPacketViewToolBarBtn.Pushed;
				m_bMinDecodePane = m_cMinDecodeViewToolBarBtn.Pushed;
				m_bMinHexPane = m_cMinHexViewToolBarBtn.Pushed;
				CheckMinButtonStatus();
				UpdateGridChangesToMark();
			}
		}

		private void PwSplitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			UpdateGridChangesToMark();
		}

		private void PwSplitter2_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			UpdateGridChangesToMark();
		}

		/// <summary>
		/// Delete removes the selected user mark; the control key is remembered for the colour
		/// menus.
		/// </summary>
		private void PwProtocolWindowForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CtrlKeyPressed = e.Control;
			if (e.KeyCode == Keys.Delete && m_objSelectedMark != null && m_objSelectedMark.UserDefined
				&& m_objSelectedMark.MarkId == GetActiveCursor())
			{
				m_cPwDeleteMarkCxtMenu_Click(sender, EventArgs.Empty);
			}
		}

		private void PwMainWindowForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CtrlKeyPressed = e.Control;
		}

		private void PwMainWindowForm_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Delta > 0)
			{
				gridPacView.OnGridUpScroll();
			}
			else if (e.Delta < 0)
			{
				gridPacView.OnGridDownScroll();
			}
			UpdateGridChangesToMark();
		}
		#endregion

		#region Grids and decode view
		/// <summary>
		/// Lays out the hex view's columns for its mode: the offset, then 16 byte columns (8 in
		/// binary), then the text of the row with HEX + ASCII. p_nCols receives the column count.
		/// </summary>
		private void CreateHexGrid(ref int p_nCols)
		{
			int nBytes = m_cPwBinaryCxtMenu.Checked ? BIN_RDX_COL_COUNT + 1 : HEX_RDX_COL_COUNT + 1;
			ulong nByteWidth = m_cPwBinaryCxtMenu.Checked ? (ulong)9 : (m_cPwAsciiCxtMenu.Checked ? (ulong)HEX_COLBYTE_WIDTH : m_nHexByteColumnWidth);
			gridHexView.Clear();
			gridHexView.InsertColumn(0, "Offset", (ulong)HEX_COLHDR_WIDTH);
			for (int nColumn = 0; nColumn < nBytes; nColumn++)
			{
				gridHexView.InsertColumn((ulong)(nColumn + 1), String.Format("{0:X2}", nColumn), nByteWidth);
			}
			p_nCols = nBytes + 1;
			if (m_cPwHexAsciiCxtMenu.Checked)
			{
				gridHexView.InsertColumn((ulong)ASCIICOLUMNINDEX, "ASCII", (ulong)ASCIICOLUMNWIDTH);
				p_nCols++;
			}
			m_bHexAsciiFlag = m_cPwHexAsciiCxtMenu.Checked;
		}

		private void ClearHexViewGridContents()
		{
			gridHexView.DeleteAllItems();
			m_nBytePosition = -1;
			m_nLength = -1;
		}

		/// <summary>
		/// Bytes shown in one row of the hex view
		/// </summary>
		private int HexBytesPerRow
		{
			get { return m_cPwBinaryCxtMenu.Checked ? BIN_RDX_COL_COUNT + 1 : HEX_RDX_COL_COUNT + 1; }
		}

		/// <summary>
		/// Shows the selected packet: its protocols and fields in the decode tree (in the decoder's
		/// order, so tree row n is field n - 1) and its bytes in the hex view.
		/// </summary>
		private void DisplayDecodeViewInfo()
		{
			ulong nIndex = gridPacView.GetSelectedIndex();
			ulong nLength = 0;
			string sTimeStamp = null;
			byte[] abPacket = null;

			axMultiColTreeCtrl1.ClearGridContents();
			if (m_nPacketCnt == 0 || nIndex >= m_nPacketCnt)
			{
				return;
			}
			m_objPwPacketManager.GetFilteredPacket(nIndex, out abPacket, ref nLength, ref sTimeStamp);
			if (abPacket == null || abPacket.Length == 0)
			{
				return;
			}
			m_abPacket = abPacket;
			m_nSelPacIndex = nIndex;
			// SetGridBackColor hides the tree while the window has no packet.
			axMultiColTreeCtrl1.Show();

			// Decode tree
			m_objPwDecodeManager.DecodeFields(ref abPacket);
			ArrayList aProtocols = new ArrayList();
			m_objPwDecodeManager.DecodeProtocols(ref abPacket, ref aProtocols);
			m_aDecodedProtocolsList = aProtocols;
			int nParents = m_objPwDecodeManager.m_nParentCount;
			int nRows = nParents + m_objPwDecodeManager.m_aChildText.Count / 3;
			axMultiColTreeCtrl1.SetParentCount(nRows);
			axMultiColTreeCtrl1.CreateTreeGrid();
			axMultiColTreeCtrl1.SetCellText(0, 3, "Fields");
			axMultiColTreeCtrl1.SetCellText(0, 4, "Comment/Value");
			axMultiColTreeCtrl1.SetCellText(0, 5, "Bitmask");
			int nRow = 1;
			int nChildText = 0;
			for (int nParent = 0; nParent < nParents; nParent++)
			{
				axMultiColTreeCtrl1.SetCellText(nRow, 3, m_objPwDecodeManager.m_aParentText[nParent].ToString());
				nRow++;
				int nChildren = (m_objPwDecodeManager.m_aChild != null && nParent < m_objPwDecodeManager.m_aChild.Count) ? (int)m_objPwDecodeManager.m_aChild[nParent] : 0;
				for (int nChild = 0; nChild < nChildren; nChild++)
				{
					axMultiColTreeCtrl1.SetCellText(nRow, 3, "    " + m_objPwDecodeManager.m_aChildText[nChildText]);
					axMultiColTreeCtrl1.SetCellText(nRow, 4, m_objPwDecodeManager.m_aChildText[nChildText + 1].ToString());
					axMultiColTreeCtrl1.SetCellText(nRow, 5, m_objPwDecodeManager.m_aChildText[nChildText + 2].ToString());
					nChildText += 3;
					nRow++;
				}
			}
			SetDecodeViewFont();
			m_nProtocolRowIndex = 0;
			ApplyColorPageOnLoad();

			// Hex view
			int nPerRow = HexBytesPerRow;
			ulong nHexRow = 0;
			for (int nByte = 0; nByte < abPacket.Length; nByte += nPerRow, nHexRow++)
			{
				gridHexView.InsertItem(nHexRow, String.Format("{0:X4}", nByte));
				StringBuilder sbText = new StringBuilder();
				for (int nColumn = 0; nColumn < nPerRow && nByte + nColumn < abPacket.Length; nColumn++)
				{
					byte bValue = abPacket[nByte + nColumn];
					string sChar = (bValue > 0x1F && bValue < 0x7F) ? Convert.ToChar(bValue).ToString() : ".";
					string sText;
					if (m_cPwBinaryCxtMenu.Checked)
						sText = Convert.ToString(bValue, 2).PadLeft(8, '0');
					else if (m_cPwAsciiCxtMenu.Checked)
						sText = sChar;
					else
						sText = String.Format("{0:X2}", bValue);
					gridHexView.SetItemText(nHexRow, (ulong)(nColumn + 1), sText);
					sbText.Append(sChar);
				}
				if (m_cPwHexAsciiCxtMenu.Checked)
				{
					gridHexView.SetItemText(nHexRow, (ulong)ASCIICOLUMNINDEX, sbText.ToString());
				}
			}
			gridHexView.SetRowCount(nHexRow);
			gridHexView.Invalidate();
			UpdatePaneTitle();
		}

		/// <summary>
		/// Reads a packet by its number into m_abPacket and decodes it, without redrawing the
		/// decode view.
		/// </summary>
		private void GetPacketByIndex(ref ulong p_nIndex)
		{
			ulong nLength = 0;
			string sTimeStamp = null;
			byte[] abPacket = null;
			m_objPwPacketManager.GetPacket(p_nIndex, out abPacket, ref nLength, ref sTimeStamp);
			if (abPacket != null && abPacket.Length != 0)
			{
				m_abPacket = abPacket;
				m_objPwDecodeManager.DecodeFields(ref abPacket);
			}
		}

		/// <summary>
		/// The hex view cells of one byte: its byte column and, with HEX + ASCII, the row's text
		/// </summary>
		private void ColourByte(long p_nByte, Color p_nBack, Color p_nFore)
		{
			int nPerRow = HexBytesPerRow;
			ulong nRow = (ulong)(p_nByte / nPerRow);
			ulong nColumn = (ulong)(p_nByte % nPerRow) + 1;
			gridHexView.SetItemBackGroundColor(nRow, nColumn, p_nBack);
			gridHexView.SetItemForeGroundColor(nRow, nColumn, p_nFore);
		}

		/// <summary>
		/// Highlights the bytes of the field clicked in the decode view.
		/// </summary>
		private void SetByteSelection(ref long p_nPosition, ref long p_nLength)
		{
			for (long nByte = p_nPosition; nByte < p_nPosition + p_nLength; nByte++)
			{
				ColourByte(nByte, SystemColors.Highlight, SystemColors.HighlightText);
			}
			gridHexView.Invalidate();
		}

		private void DeselectBytes(ref long p_nPosition, ref long p_nLength)
		{
			for (long nByte = p_nPosition; nByte < p_nPosition + p_nLength; nByte++)
			{
				ColourByte(nByte, m_objPwProtWndProperties.BackGroundColor, Color.Black);
			}
			gridHexView.Invalidate();
		}

		/// <summary>
		/// The widths the user gives the packet view's columns go to its column setup.
		/// </summary>
		private void SetColumnWidth()
		{
			for (int nColumn = 0; nColumn < m_objPwColumnSetup.m_aShownColumnInfoList.Count; nColumn++)
			{
				PwColumnInfo objColumn = (PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[nColumn];
				objColumn.ColumnWidth = gridPacView.GetColumnWidthInChar((ulong)nColumn);
			}
		}

		/// <summary>
		/// The packet view's columns: the shown columns of the column setup.
		/// </summary>
		private void CreatePacketViewGrid()
		{
			ArrayList aColumns = m_bLoadSystemFlag ? m_objPwColumnSetup.m_aColumnInfoList : m_objPwColumnSetup.m_aShownColumnInfoList;
			gridPacView.Clear();
			for (int nColumn = 0; nColumn < aColumns.Count; nColumn++)
			{
				PwColumnInfo objColumn = (PwColumnInfo)aColumns[nColumn];
				gridPacView.InsertColumn((ulong)nColumn, objColumn.ColumnName, objColumn.ColumnWidth);
			}
			m_nColumnCount = aColumns.Count;
			gridPacView.SetRowCount(m_nPacketCnt);
			gridPacView.Invalidate();
		}

		private void UpdateGridRowCount()
		{
			gridPacView.SetRowCount(m_nPacketCnt);
			m_cPwLeftMarkBarCtrl.DataRange = m_nPacketCnt;
			gridPacView.Invalidate();
		}

		/// <summary>
		/// The pane titles name the packet count and the stack, and the packet number of the
		/// selected row.
		/// </summary>
		private void UpdatePaneTitle()
		{
			string sStack = (m_strStackName == null || m_strStackName == "") ? "" : " - Stack: " + m_strStackName;
			m_cPacketViewTitleLabel.Text = "Packet View - " + m_nPacketCnt + " packet" + (m_nPacketCnt == 1 ? "" : "s") + sStack;
			m_cDecodeViewTitleLabel.Text = "Decode View" + ((m_nPacketCnt == 0) ? "" : " - Packet " + m_objPwPacketManager.GetPacketNo(gridPacView.GetSelectedIndex()));
			m_cHexViewTitleLabel.Text = "Hex View" + ((m_abPacket == null || m_nPacketCnt == 0) ? "" : " - " + m_abPacket.Length + " bytes");
		}

		/// <summary>
		/// The title of the pane in use is shown active, the others inactive.
		/// </summary>
		private void EnableViewTitle(Label p_cActiveTitle)
		{
			Label[] acTitles = { m_cPacketViewTitleLabel, m_cDecodeViewTitleLabel, m_cHexViewTitleLabel };
			foreach (Label cTitle in acTitles)
			{
				cTitle.BackColor = (cTitle == p_cActiveTitle) ? Color.FromName(STR_ACTIVE_CAPTION) : SystemColors.InactiveCaption;
			}
		}

		private void EnablePacketViewTitle()
		{
			EnableViewTitle(m_cPacketViewTitleLabel);
		}

		private void EnableDecodeViewTitle()
		{
			EnableViewTitle(m_cDecodeViewTitleLabel);
		}

		private void EnableHexViewTitle()
		{
			EnableViewTitle(m_cHexViewTitleLabel);
		}

		/// <summary>
		/// The hex view of a packet after its exported lines: the column header, then the bytes.
		/// </summary>
		private void AppendHexViewData(StreamWriter p_objWriteStream, ulong p_nPacketIndex)
		{
			ExportHexViewColumns(ref p_objWriteStream);
			ExportHexViewData(ref p_objWriteStream, p_nPacketIndex);
			p_objWriteStream.WriteLine("");
		}

		/// <summary>
		/// Shows the hex view in one of its modes (HEXMENU, ASCIIMENU, HEXASCIIMENU, BINMENU).
		/// </summary>
		private void SetHexViewMode(int p_nMode)
		{
			m_cPwHexCxtMenu.Checked = (p_nMode == HEXMENU);
			m_cPwAsciiCxtMenu.Checked = (p_nMode == ASCIIMENU);
			m_cPwHexAsciiCxtMenu.Checked = (p_nMode == HEXASCIIMENU);
			m_cPwBinaryCxtMenu.Checked = (p_nMode == BINMENU);
			ClearHexViewGridContents();
			m_nHexColCount = HEX_COL_COUNT;
			CreateHexGrid(ref m_nHexColCount);
			if (m_nPacketCnt != 0)
			{
				DisplayDecodeViewInfo();
			}
		}

		/// <summary>
		/// Copies the text of the pane in use: the packet row, the decode view's rows or the hex
		/// view's rows.
		/// </summary>
		private void CopyActiveViewText()
		{
			StringBuilder sbText = new StringBuilder();
			if (m_nCopyActiveViewText == 1)
			{
				int nRows = axMultiColTreeCtrl1.GetRowCount();
				for (int nRow = 1; nRow <= nRows; nRow++)
				{
					sbText.Append(axMultiColTreeCtrl1.GetCellText(nRow, 3).Trim()).Append('\t')
						.Append(axMultiColTreeCtrl1.GetCellText(nRow, 4)).Append('\t')
						.AppendLine(axMultiColTreeCtrl1.GetCellText(nRow, 5));
				}
			}
			else if (m_nCopyActiveViewText == 2 && m_abPacket != null)
			{
				for (int nByte = 0; nByte < m_abPacket.Length; nByte++)
				{
					sbText.Append(String.Format("{0:X2}", m_abPacket[nByte]));
					sbText.Append((nByte % HexBytesPerRow == HexBytesPerRow - 1) ? Environment.NewLine : " ");
				}
			}
			else if (m_nPacketCnt != 0)
			{
				ulong nRow = gridPacView.GetSelectedIndex();
				byte[] abPacket = null;
				ulong nLength = 0;
				string sTimeStamp = null;
				ulong nNumber = 0;
				m_objPwPacketManager.GetFilteredPacketWithPacketNumber(nRow, out abPacket, ref nLength, ref sTimeStamp, ref nNumber);
				sbText.Append(nNumber).Append('\t').Append(sTimeStamp);
				if (abPacket != null)
				{
					ArrayList aProtocols = new ArrayList();
					m_objPwDecodeManager.DecodeProtocols(ref abPacket, ref aProtocols);
					foreach (object objProtocol in aProtocols)
					{
						sbText.Append('\t').Append(objProtocol);
					}
				}
			}
			if (sbText.Length != 0)
			{
				Clipboard.SetDataObject(sbText.ToString(), true);
			}
		}
		#endregion

		#region Menu state
		private void DisableCopyPasteMenus()
		{
			PwCutMenu.Enabled = false;
			PwCopyMenu.Enabled = false;
			PwCopyTextMenu.Enabled = false;
			PwPasteMenu.Enabled = false;
			m_cCutToolBarBtn.Enabled = false;
			m_cCopyToolBarBtn.Enabled = false;
			m_cPasteToolBarBtn.Enabled = false;
		}

		private void DisableCutCopyMenus()
		{
			PwCutMenu.Enabled = false;
			PwCopyMenu.Enabled = false;
			m_cCutToolBarBtn.Enabled = false;
			m_cCopyToolBarBtn.Enabled = false;
			m_cPwCutMarkCxtMenu.Enabled = false;
			m_cPwCopyMarkCxtMenu.Enabled = false;
		}

		private void DisableUndoMenu()
		{
			PwUndoMenu.Enabled = false;
		}

		private void EnableDisableMoveCursorMenus(bool p_bEnable)
		{
			m_cpwMoveCur1CxtMenu.Enabled = p_bEnable;
			m_cpwMoveCur2CxtMenu.Enabled = p_bEnable;
		}

		private void EnableAddMarkMenus()
		{
			PwAddMarkMenu.Enabled = true;
			m_cPwAddMarkCxtMenu.Enabled = true;
			m_cAddmarkToolBarBtn.Enabled = true;
		}

		private void EnableMenuItemsOnDataValid()
		{
			PwGoToMenu.Enabled = true;
			m_cPwGoToCxtMenu.Enabled = true;
			m_cGoToToolBarBtn.Enabled = true;
			PwDelMarksMenu.Enabled = true;
		}

		/// <summary>
		/// With packets in the window the filter, search and export entries can be used.
		/// </summary>
		public void EnableCxtMenuItemsOnAcquisition()
		{
			SetPacketMenus(true);
		}

		/// <summary>
		/// With no packet in the window only the filter setup stays, while a filter is on, so
		/// that a filter passing no packet can be turned off.
		/// </summary>
		private void DisableMenuItemsForNoPacketsFound()
		{
			SetPacketMenus(false);
			PwFilterSetupMenu.Enabled = m_objPwFilterInfo.m_bEnableFilter;
			m_cPwFilterSetupCxtMenu.Enabled = m_objPwFilterInfo.m_bEnableFilter;
			m_cFilterSetupToolBarBtn.Enabled = m_objPwFilterInfo.m_bEnableFilter;
			m_cPwExportHexViewCxtMenuItem.Enabled = false;
			PwSearchForwardMenu.Enabled = false;
			PwSearchBackMenu.Enabled = false;
			m_cSearchFwdToolBarBtn.Enabled = false;
			m_cSearchBackToolBarBtn.Enabled = false;
			m_cPwSearchForCxtMenu.Enabled = false;
			m_cPwSearchBackCxtMenu.Enabled = false;
			m_cpwGridSearchFwdCxtMenuItem.Enabled = false;
			m_cpwGridSearchBackCxtMenuItem.Enabled = false;
			EnableDisableMoveCursorMenus(false);
		}

		private void SetPacketMenus(bool p_bEnable)
		{
			PwFilterSetupMenu.Enabled = p_bEnable;
			PwSearchMenu.Enabled = p_bEnable;
			m_cPwExportDataMenuItem.Enabled = p_bEnable;
			m_cPwFilterSetupCxtMenu.Enabled = p_bEnable;
			m_cPwExportCxtMenu.Enabled = p_bEnable;
			m_cPwDecViewExportCxtMenu.Enabled = p_bEnable;
			m_cPwExportHexViewCxtMenuItem.Enabled = p_bEnable;
			m_cFilterSetupToolBarBtn.Enabled = p_bEnable;
			m_cDefineSearchToolBarBtn.Enabled = p_bEnable;
		}

		/// <summary>
		/// Search forward and back are offered once a search is defined.
		/// </summary>
		private void EnableSearchMenus()
		{
			PwSearchForwardMenu.Enabled = true;
			PwSearchBackMenu.Enabled = true;
			m_cSearchFwdToolBarBtn.Enabled = true;
			m_cSearchBackToolBarBtn.Enabled = true;
			m_cPwSearchForCxtMenu.Enabled = true;
			m_cPwSearchBackCxtMenu.Enabled = true;
			m_cpwGridSearchFwdCxtMenuItem.Enabled = true;
			m_cpwGridSearchBackCxtMenuItem.Enabled = true;
		}
		#endregion

		#region Marks and cursors
		/// <summary>
		/// The cursors C1 and C2 on the mark bars: made when missing (C1 on the first packet, C2 on
		/// the second), kept on their packets otherwise, and the bars spanning the packets.
		/// </summary>
		public void UpdatePermanentMarks()
		{
			ulong nLast = (m_nPacketCnt == 0) ? 0 : m_nPacketCnt - 1;
			ulong nCursor1 = 0;
			ulong nCursor2 = Math.Min(1, nLast);

			m_cPwLeftMarkBarCtrl.DataRange = m_nPacketCnt;
			m_cPwLeftMarkBarCtrl.DataStart = gridPacView.FirstRowVisible;
			m_cPwLeftMarkBarCtrl.DataEnd = m_cPwLeftMarkBarCtrl.DataStart + gridPacView.VisibleRowsCount;
			if (m_nPacketCnt == 0)
			{
				return;
			}
			if (m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref nCursor1))
			{
				m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor1, Math.Min(nCursor1, nLast));
			}
			else
			{
				m_objPwMarkManager.Cursor1 = m_cPwLeftMarkBarCtrl.AddMark("C1", MarkTypes.Cursor, nCursor1, Color.Green, true);
				m_objPwMarkManager.CreateMark("C1", Color.Green, PwMark.MarkType.Cursor, true, m_objPwMarkManager.Cursor1);
			}
			if (m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref nCursor2))
			{
				m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor2, Math.Min(nCursor2, nLast));
			}
			else
			{
				m_objPwMarkManager.Cursor2 = m_cPwLeftMarkBarCtrl.AddMark("C2", MarkTypes.Cursor, nCursor2, Color.Red, true);
				m_objPwMarkManager.CreateMark("C2", Color.Red, PwMark.MarkType.Cursor, true, m_objPwMarkManager.Cursor2);
				// The form starts with cursor 2 active (CURSOR2ID): this mark.
				SetActiveCursor(m_objPwMarkManager.Cursor2);
			}
			m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref nCursor1);
			m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref nCursor2);
			PwDomainUpDown1.DomainValue = nCursor1;
			PwDomainUpDown2.DomainValue = nCursor2;
			m_cPwLeftMarkBarCtrl.UpdateMarkPositions();
		}

		/// <summary>
		/// After a restore the mark bars get the saved marks (the cursors by their names C1 and
		/// C2, at their saved packets, C2 active as the form starts), and the delta lock its saved state.
		/// </summary>
		public void UpdateMarksOnLoadSystem()
		{
			ArrayList aMarks = new ArrayList(m_objPwMarkManager.GetMarksList());
			m_cPwLeftMarkBarCtrl.DeleteAllMarks();
			m_objPwMarkManager.ClearAllMarks();
			m_objPwMarkManager.Cursor1 = -1;
			m_objPwMarkManager.Cursor2 = -1;
			foreach (PwMark objMark in aMarks)
			{
				ulong nPosition = objMark.MarkPosition;
				if (objMark.MarkName == "C1")
					nPosition = (ulong)Math.Max(0, m_nCUR1POSITION);
				else if (objMark.MarkName == "C2")
					nPosition = (ulong)Math.Max(0, m_nCUR2POSITION);
				int nId = m_cPwLeftMarkBarCtrl.AddMark(objMark.MarkName, (MarkTypes)objMark.Type, nPosition, objMark.MarkColor, objMark.ShowHairLine);
				objMark.MarkId = nId;
				objMark.MarkPosition = nPosition;
				m_objPwMarkManager.m_aMarksList.Add(objMark);
				if (objMark.MarkName == "C1")
					m_objPwMarkManager.Cursor1 = nId;
				else if (objMark.MarkName == "C2")
					m_objPwMarkManager.Cursor2 = nId;
			}
			SetActiveCursor(m_objPwMarkManager.Cursor2);
			m_cLockDeltaTimeCheckBox.Checked = m_bLockDelta;
			UpdatePermanentMarks();
			if (m_nPacketCnt != 0)
			{
				UpdateAllDomainCtrls((ulong)m_nCUR1POSITION, (ulong)m_nCUR2POSITION);
			}
		}

		/// <summary>
		/// The mark context menu, for the mark right-clicked: cursors can be neither cut nor
		/// deleted.
		/// </summary>
		private void ShowMarkContextMenu(object sender, MarkEventHandlerArgs e)
		{
			Control cBar = (Control)sender;
			SetActiveCursor(e.ID);
			m_objSelectedMark = m_objPwMarkManager.GetMarkById(e.ID);
			bool bUserMark = (m_objSelectedMark != null) && m_objSelectedMark.UserDefined;
			m_cPwCutMarkCxtMenu.Enabled = bUserMark;
			m_cPwCopyMarkCxtMenu.Enabled = bUserMark;
			m_cPwDeleteMarkCxtMenu.Enabled = bUserMark;
			m_cPwMarkCxtMenu.Show(cBar, cBar.PointToClient(Control.MousePosition));
		}

		/// <summary>
		/// The properties dialog on a page (4 is the marks page) for one mark.
		/// </summary>
		private void InvokeMarkPropertiesPage(int p_nPage, int p_nMarkId)
		{
			m_nLastSelectedMarkInPropDlg = p_nMarkId;
			InvokePropertiesDialog(p_nPage, p_nMarkId);
		}

		/// <summary>
		/// Tells locked windows that a cursor moved.
		/// </summary>
		private void FireLockingWindowItemChangedEvent(int p_nMarkId)
		{
			if (m_objPlugin == null)
			{
				return;
			}
			if (p_nMarkId == m_objPwMarkManager.Cursor1)
			{
				m_objPlugin.OnItemChanged(LockingWindowItem.Start);
			}
			else if (p_nMarkId == m_objPwMarkManager.Cursor2)
			{
				m_objPlugin.OnItemChanged(LockingWindowItem.End);
			}
		}

		/// <summary>
		/// A cursor moved to packet p_nPosition: its box shows the packet, the delta box the new
		/// delta time.
		/// </summary>
		private void CalculateCursorDeltaTime(int p_nCursorID, ref long p_nPosition)
		{
			if (p_nCursorID == m_objPwMarkManager.Cursor1)
			{
				PwDomainUpDown1.DomainValue = (ulong)Math.Max(0, p_nPosition);
			}
			else if (p_nCursorID == m_objPwMarkManager.Cursor2)
			{
				PwDomainUpDown2.DomainValue = (ulong)Math.Max(0, p_nPosition);
			}
			else
			{
				return;
			}
			MaintainDeltatimeLock(p_nCursorID, ref p_nPosition);
		}

		/// <summary>
		/// The up and down buttons of the C1 box have set its value; the cursor follows.
		/// </summary>
		private void MoveCursor1UpDownByOnePos()
		{
			MoveCursorToDomainValue(PwDomainUpDown1, m_objPwMarkManager.Cursor1);
		}

		private void MoveCursor2UpDownByOnePos()
		{
			MoveCursorToDomainValue(PwDomainUpDown2, m_objPwMarkManager.Cursor2);
		}

		private void MoveCursorToDomainValue(PwDomainControl p_cDomain, int p_nCursorID)
		{
			ulong nLast = (m_nPacketCnt == 0) ? 0 : m_nPacketCnt - 1;
			ulong nPosition = Math.Min(p_cDomain.DomainValue, nLast);
			p_cDomain.DomainValue = nPosition;
			m_cPwLeftMarkBarCtrl.SetMarkDataValue(p_nCursorID, nPosition);
			if (m_cLockDeltaTimeCheckBox.Checked)
			{
				LockCursors(p_nCursorID);
			}
			long nCursor = (long)nPosition;
			CalculateCursorDeltaTime(p_nCursorID, ref nCursor);
			FireLockingWindowItemChangedEvent(p_nCursorID);
		}

		/// <summary>
		/// The C1 counterpart of ValidateEnteredTextForCursor2.
		/// </summary>
		private void ValidateEnteredTextForCursor1()
		{
			ValidateEnteredTextForCursor(PwDomainUpDown1, m_objPwMarkManager.Cursor1, ref m_sPreviousCursor1Value);
		}

		/// <summary>
		/// The packet in the middle of the rows shown
		/// </summary>
		private ulong GetCenterIndex()
		{
			ulong nCenter = gridPacView.FirstRowVisible + gridPacView.VisibleRowsCount / 2;
			if (m_nPacketCnt != 0 && nCenter >= m_nPacketCnt)
			{
				nCenter = m_nPacketCnt - 1;
			}
			return nCenter;
		}

		public ulong GetCenterIndexForLocking()
		{
			return GetCenterIndex();
		}

		/// <summary>
		/// The packet a mark (a cursor) stands on; 0 when there is no such mark.
		/// </summary>
		public ulong GetPacketIndexByCursor(ref int p_nMarkId)
		{
			ulong nPacket = 0;
			m_cPwLeftMarkBarCtrl.GetMarkDataValue(p_nMarkId, ref nPacket);
			return nPacket;
		}

		/// <summary>
		/// Scrolls the packet view so that the packet is in the middle of it.
		/// </summary>
		public void CalculateGridCenter(long p_nPacketIndex)
		{
			long nFirst = p_nPacketIndex - (long)(gridPacView.VisibleRowsCount / 2);
			gridPacView.EnsureVisible((ulong)Math.Max(0, nFirst));
			UpdateGridChangesToMark();
		}

		/// <summary>
		/// The packet that holds a sample: the last packet starting at or before it (the first
		/// packet for a sample before all of them). The packets' samples are the module's own,
		/// also under a data filter.
		/// </summary>
		public long FindPacketMatch(long p_nSampleIndex)
		{
			ArrayList aSamples = m_objPwData.m_aSampleList;
			long nPacket = 0;
			if (aSamples == null)
			{
				return 0;
			}
			for (int nIndex = 0; nIndex < aSamples.Count && (ulong)nIndex < m_nPacketCnt; nIndex++)
			{
				if (Convert.ToInt64(aSamples[nIndex]) > p_nSampleIndex)
				{
					break;
				}
				nPacket = nIndex;
			}
			return nPacket;
		}

		/// <summary>
		/// Moves a mark or cursor to the packet selected in the packet view.
		/// </summary>
		private void MoveMarkToSelectedPacket(int p_nMarkId)
		{
			ulong nPacket = gridPacView.GetSelectedIndex();
			if (m_nPacketCnt == 0 || nPacket >= m_nPacketCnt)
			{
				return;
			}
			m_cPwLeftMarkBarCtrl.SetMarkDataValue(p_nMarkId, nPacket);
			if (m_cLockDeltaTimeCheckBox.Checked)
			{
				LockCursors(p_nMarkId);
			}
			long nPosition = (long)nPacket;
			CalculateCursorDeltaTime(p_nMarkId, ref nPosition);
			FireLockingWindowItemChangedEvent(p_nMarkId);
			m_cPwLeftMarkBarCtrl.Invalidate();
			gridPacView.Invalidate();
		}

		/// <summary>
		/// Shows the packet a mark stands on.
		/// </summary>
		private void GoToMark(int p_nMarkId)
		{
			ulong nPacket = 0;
			if (m_cPwLeftMarkBarCtrl.GetMarkDataValue(p_nMarkId, ref nPacket))
			{
				SelectPacket(nPacket);
			}
		}

		/// <summary>
		/// Selects a packet, shows it in the packet view and decodes it.
		/// </summary>
		private void SelectPacket(ulong p_nPacket)
		{
			if (m_nPacketCnt == 0 || p_nPacket >= m_nPacketCnt)
			{
				return;
			}
			gridPacView.SetSelectedIndex = p_nPacket;
			CalculateGridCenter((long)p_nPacket);
			DisplayDecodeandHexViewContents();
			UpdatePaneTitle();
		}

		/// <summary>
		/// The user marks keep their bar positions, so that a delete can be undone where they were.
		/// </summary>
		private void StoreMarkPositions()
		{
			foreach (PwMark objMark in m_objPwMarkManager.GetMarksList())
			{
				ulong nPosition = 0;
				if (m_cPwLeftMarkBarCtrl.GetMarkDataValue(objMark.MarkId, ref nPosition))
				{
					objMark.MarkPosition = nPosition;
				}
			}
		}

		/// <summary>
		/// Puts the marks of the last delete back on the bars.
		/// </summary>
		private void RestoreDeletedMarks()
		{
			for (int nIndex = 0; nIndex < m_objPwMarkManager.GetDeletedMarkCount(); nIndex++)
			{
				PwMark objMark = m_objPwMarkManager.GetDeletedMark(nIndex);
				int nId = m_cPwLeftMarkBarCtrl.AddMark(objMark.MarkName, MarkTypes.Mark, objMark.MarkPosition, objMark.MarkColor, objMark.ShowHairLine);
				m_objPwMarkManager.CreateUserDefinedMark(objMark.MarkName, objMark.MarkColor, nId, objMark.MarkPosition, objMark.ShowHairLine);
			}
		}

		/// <summary>
		/// Copies the active user mark for Paste; the first paste keeps its name.
		/// </summary>
		private void CopyMarkForPaste()
		{
			PwMark objMark = m_objPwMarkManager.GetMarkById(GetActiveCursor());
			if (objMark == null || !objMark.UserDefined)
			{
				return;
			}
			CopyMark();
			m_bFirstPaste = true;
			PwPasteMenu.Enabled = true;
			m_cPasteToolBarBtn.Enabled = true;
			m_bEnableMarkPasteCxtMenu = true;
		}

		/// <summary>
		/// Copies the active user mark and deletes it; Undo brings it back.
		/// </summary>
		private void CutMark()
		{
			PwMark objMark = m_objPwMarkManager.GetMarkById(GetActiveCursor());
			if (objMark == null || !objMark.UserDefined)
			{
				return;
			}
			StoreMarkPositions();
			CopyMarkForPaste();
			m_nRedoCutMarkID = GetActiveCursor();
			DeleteMark();
			m_nPrevOperation = UNDO_DELETE_MARK;
			PwUndoMenu.Enabled = true;
			DisableCutCopyMenus();
			gridPacView.Invalidate();
		}
		#endregion

		#region Dialogs
		public void InvokePropertiesDialog(int p_nPage)
		{
			InvokePropertiesDialog(p_nPage, m_nLastSelectedMarkInPropDlg);
		}

		/// <summary>
		/// The properties dialog on a page (0 About Data, 1 Protocol Window, 2 Column, 3 Color, 4
		/// Marks, 5 Framing Options); the dialog stays with the window, whose timestamps and framer
		/// options are read from it.
		/// </summary>
		private void InvokePropertiesDialog(int p_nPage, int p_nMarkId)
		{
			int nMarkId = p_nMarkId;
			m_objPwPropertiesDlg = new ProtocolWindow.Dialogs.PwPropertiesDlg();
			m_objPwPropertiesDlg.SetMainForm(this);
			m_objPwPropertiesDlg.IsDataValid = (m_nPacketCnt != 0);
			m_objPwPropertiesDlg.SetRightClickMarkId(ref nMarkId);
			m_objPwPropertiesDlg.Initialize(ref m_objPwPacketManager, ref m_objPwDataManager, p_nPage);
			m_objPwPropertiesDlg.SetMarksManager(ref m_objPwMarkManager);
			m_objPwPropertiesDlg.SetColumnSetup(ref m_objPwColumnSetup, m_nSelectedcolumn);
			m_objPwPropertiesDlg.SetColorSetup(ref m_objPwColorSetup);
			m_objPwPropertiesDlg.SetDecodeManager(ref m_objPwDecodeManager);
			m_objPwPropertiesDlg.SetProtWndPropertiesManager(ref m_objPwProtWndProperties);
			m_objPwPropertiesDlg.SetFramerOptionsPropertiesManager(ref m_objPwProtWndProperties);
			m_objPwPropertiesDlg.Text = m_objPwPropertiesDlg.Text + "- " + this.Text;
			StoreMarkPositions();
			if (m_objPwPropertiesDlg.ShowDialog(this) == DialogResult.OK)
			{
				RefreshMainForm();
			}
			m_nLastActivePropertyTabIndex = Math.Max(1, m_objPwPropertiesDlg.m_cPropertiesTbCtrl.SelectedIndex);
		}

		/// <summary>
		/// Shows what the properties dialog saved: the window's colours and grid lines, the
		/// columns, the protocol colours and the marks.
		/// </summary>
		public void RefreshMainForm()
		{
			ApplyProperties();
			CreatePacketViewGrid();
			ApplyMarkColors();
			if (m_nPacketCnt != 0)
			{
				DisplayDecodeandHexViewContents();
				m_nProtocolRowIndex = 0;
				ApplyColorPage();
			}
			UpdatePaneTitle();
			m_cPwLeftMarkBarCtrl.Invalidate();
			gridPacView.Invalidate();
		}

		/// <summary>
		/// The stack dialog: the stack chosen decodes the packets from now on. A restored window
		/// keeps its saved stack when the dialog is cancelled, and counts its restored packets.
		/// A stack that does not load leaves the window on the stack it had.
		/// </summary>
		private void InvokeSelStackDialog()
		{
			string sPreviousStack = m_strStackName;
			if (sPreviousStack != null)
			{
				PreviousSelectedStack = sPreviousStack;
			}
			ApplyNewStack();
			if (m_objPwSelectStack.DialogResult == DialogResult.OK)
			{
				m_objPwSelectStack.GetStackName();
				m_strStackName = m_objPwDataManager.StackName;
				m_objPwDecodeManager.InitializeStack(m_strStackName);
				InitializeColorSetup();
			}
			else
			{
				m_strStackName = sPreviousStack;
				if (m_objPwDecodeManager.GetStackName() == null && m_strStackName != null)
				{
					m_objPwDecodeManager.InitializeStack(m_strStackName);
				}
			}
			m_strStackName = (m_objPwDecodeManager.GetStackName() == null) ? null : Path.GetFileNameWithoutExtension(m_objPwDecodeManager.GetStackName());
			if (m_bLoadSystemFlag)
			{
				ApplyColumnSettings();
			}
			if (m_nPacketCnt != 0 && m_objPwMarkManager != null && Visible)
			{
				DisplayDecodeandHexViewContents();
			}
			UpdatePaneTitle();
			gridPacView.Invalidate();
		}

		/// <summary>
		/// The protocol colours of the stack, unless a restored window brought its own.
		/// </summary>
		private void InitializeColorSetup()
		{
			if (m_objPwDecodeManager.GetStackName() != null)
			{
				m_objPwColorSetup.SetDecodeManager(ref m_objPwDecodeManager);
				m_objPwColorSetup.Initialize();
			}
		}

		/// <summary>
		/// The Go To dialog: shows the packet of the mark chosen, or the column chosen.
		/// </summary>
		private void InvokeGoToDialog()
		{
			PwGoToDlg objGoToDlg = new PwGoToDlg();
			objGoToDlg.Initialize(ref m_objPwMarkManager);
			objGoToDlg.SetColumnSetup(ref m_objPwColumnSetup);
			objGoToDlg.SelectedMarkId = -1;
			objGoToDlg.Text = objGoToDlg.Text + "- " + this.Text;
			StoreMarkPositions();
			if (objGoToDlg.ShowDialog(this) == DialogResult.OK)
			{
				if (objGoToDlg.SelectedMarkId >= 0)
				{
					GoToMark(objGoToDlg.SelectedMarkId);
				}
				else if (objGoToDlg.GetSelectedColumnName != null)
				{
					string sColumn = objGoToDlg.GetSelectedColumnName;
					gridPacView.ScrollToColumn(ref sColumn);
				}
			}
			objGoToDlg.Dispose();
		}

		/// <summary>
		/// The filter setup: with the filter on, the window shows only the packets whose field
		/// passes it; with it off, all packets.
		/// </summary>
		private void InvokeFilterDialog()
		{
			PwFilterDlg objFilterDlg = new PwFilterDlg();
			objFilterDlg.Initialize(m_objPwDecodeManager, m_objPwFilterInfo, true);
			objFilterDlg.Text = objFilterDlg.Text + " - " + this.Text;
			if (objFilterDlg.ShowDialog(this) == DialogResult.OK)
			{
				ApplyFilter();
				// A filter that no packet passes can be bypassed.
				if (m_objPwFilterInfo.m_bEnableFilter && m_nPacketCnt == 0
					&& CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BYPASS_FILTER, CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					m_objPwFilterInfo.m_bEnableFilter = false;
					ApplyFilter();
				}
			}
			objFilterDlg.Dispose();
		}

		/// <summary>
		/// Filters the packets by the filter settings; 0 when applied.
		/// </summary>
		public long ApplyFilter()
		{
			bool bFilter = m_objPwFilterInfo.m_bEnableFilter;
			if (bFilter)
			{
				m_sFilterString = GetFilterString(m_objPwFilterInfo);
				if (m_objPwPacketManager.ConfigureFilter(m_sFilterString) != 0)
				{
					return -1;
				}
			}
			m_objPwPacketManager.FilterPackets(bFilter);
			m_nPacketCnt = m_objPwPacketManager.GetFilteredPacketsCount();
			gridPacView.SetSelectedIndex = 0;
			gridPacView.EnsureVisible(0);
			UpdateGridRowCount();
			SetMarks(m_nPacketCnt);
			return 0;
		}

		/// <summary>
		/// The search definition; a search forward follows at once.
		/// </summary>
		private void InvokeSearchDialog()
		{
			PwFilterDlg objSearchDlg = new PwFilterDlg();
			objSearchDlg.Initialize(m_objPwDecodeManager, m_objPwSearchInfo, false);
			objSearchDlg.Text = objSearchDlg.Text + " - " + this.Text;
			if (objSearchDlg.ShowDialog(this) == DialogResult.OK)
			{
				EnableSearchMenus();
				SearchFromMenu(true);
			}
			objSearchDlg.Dispose();
		}

		/// <summary>
		/// Selects the next (or previous) packet whose field passes the search; 0 when one is
		/// found.
		/// </summary>
		public long SearchPacket(bool p_bForward)
		{
			ulong nMatch = 0;
			long lResult = -1;
			if (m_objPwSearchInfo.FieldName == null || m_nPacketCnt == 0)
			{
				return lResult;
			}
			m_nIndexBeforeSearch = gridPacView.GetSelectedIndex();
			if (m_objPwPacketManager.ConfigureFilter(GetFilterString(m_objPwSearchInfo)) == 0)
			{
				lResult = p_bForward ? m_objPwPacketManager.SearchNextPacket(m_nIndexBeforeSearch, ref nMatch)
					: m_objPwPacketManager.SearchPrevPacket(m_nIndexBeforeSearch, ref nMatch);
			}
			m_bSearchCondPass = (lResult == 0);
			if (m_bSearchCondPass)
			{
				SelectPacket(nMatch);
			}
			// The filter of the window is set again for its later passes.
			if (m_objPwFilterInfo.m_bEnableFilter && m_sFilterString != null)
			{
				m_objPwPacketManager.ConfigureFilter(m_sFilterString);
			}
			return lResult;
		}

		/// <summary>
		/// A search from the menus tells when no packet passes it.
		/// </summary>
		private void SearchFromMenu(bool p_bForward)
		{
			if (SearchPacket(p_bForward) != 0)
			{
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_END_OF_DATA, CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
					MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// The decoder's filter string for a field test:
		/// "protocol;field;operation;format;value".
		/// </summary>
		private static string GetFilterString(PwFilterInfo p_objFilterInfo)
		{
			string[] asOperation = { "==", "!=", ">", "<" };
			string[] asFormat = { "dec", "hex", "ascii", "bin" };
			return p_objFilterInfo.ProtocolName + ";" + p_objFilterInfo.FieldName + ";"
				+ asOperation[(int)p_objFilterInfo.OpValue] + ";" + asFormat[(int)p_objFilterInfo.FormatValue] + ";"
				+ p_objFilterInfo.FieldValue;
		}
		#endregion

		#region Persistence
		public void SavePacketIndex(SerializationInfo p_info)
		{
			p_info.AddValue("SelectedPacketIndex", gridPacView.GetSelectedIndex());
		}

		public void LoadPacketIndex(SerializationInfo p_info)
		{
			m_nSelPacIndex = p_info.GetUInt64("SelectedPacketIndex");
		}

		/// <summary>
		/// The pane heights, the toolbars shown, the hex view mode and the font size.
		/// </summary>
		public void SavePaneSettings(SerializationInfo p_info)
		{
			int nHexMode = m_cPwHexCxtMenu.Checked ? HEXMENU : m_cPwAsciiCxtMenu.Checked ? ASCIIMENU : m_cPwBinaryCxtMenu.Checked ? BINMENU : HEXASCIIMENU;
			p_info.AddValue("PacketViewHeight", PwPacketViewPanel.Height);
			p_info.AddValue("DecodeViewHeight", PwDecodeViewPanel.Height);
			p_info.AddValue("ProtocolToolbar", PwProToolbarMenu.Checked);
			p_info.AddValue("CursorToolbar", PwCursorBarMenu.Checked);
			p_info.AddValue("HexViewMode", nHexMode);
			p_info.AddValue("FontSize", m_nLargeSize);
		}

		public void LoadPaneSettings(SerializationInfo p_info)
		{
			PwPacketViewPanel.Height = p_info.GetInt32("PacketViewHeight");
			PwDecodeViewPanel.Height = p_info.GetInt32("DecodeViewHeight");
			if (PwProToolbarMenu.Checked != p_info.GetBoolean("ProtocolToolbar"))
			{
				PwProToolbarMenu_Click(this, EventArgs.Empty);
			}
			if (PwCursorBarMenu.Checked != p_info.GetBoolean("CursorToolbar"))
			{
				PwCursorBarMenu_Click(this, EventArgs.Empty);
			}
			int nHexMode = p_info.GetInt32("HexViewMode");
			m_cPwHexCxtMenu.Checked = (nHexMode == HEXMENU);
			m_cPwAsciiCxtMenu.Checked = (nHexMode == ASCIIMENU);
			m_cPwHexAsciiCxtMenu.Checked = (nHexMode == HEXASCIIMENU);
			m_cPwBinaryCxtMenu.Checked = (nHexMode == BINMENU);
			m_nHexColCount = HEX_COL_COUNT;
			CreateHexGrid(ref m_nHexColCount);
			m_nLoadedFontSize = p_info.GetSingle("FontSize");
		}

		/// <summary>
		/// A restored font size is applied once the decode view exists.
		/// </summary>
		private float m_nLoadedFontSize = 0;

		private void ApplyLoadedFontSize()
		{
			while (m_nLoadedFontSize != 0 && m_nLargeSize < m_nLoadedFontSize && m_nLargeSize < MAX_FONT_SIZE)
			{
				LargerFont();
			}
			while (m_nLoadedFontSize != 0 && m_nLargeSize > m_nLoadedFontSize && m_nLargeSize > MIN_FONT_SIZE)
			{
				SmallerFont();
			}
			m_nLoadedFontSize = 0;
		}
		#endregion
	}
}
