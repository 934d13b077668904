/*
 * Handles the protocol window's control events: the three up/down boxes (cursor 1 packet, cursor 2
 * packet, delta time), the decode tree, the packet grid, the hex grid and the left and right mark
 * bars. Cursor positions are held both as left mark bar data values and as the boxes'
 * Text/DomainValue, and these handlers keep the two in step. m_nActiveCursorID, set on entering a
 * cursor box or touching a mark, decides which cursor the delta box moves. Grid scrolling moves
 * the left mark bar's DataStart/DataEnd window, redraws the marks and notifies the plugin. With
 * the lock checkbox set, dragging a cursor moves its partner to keep m_nDeltatime, and
 * m_nCopyActiveViewText records which view copy acts on (0 packet, 1 decode, 2 hex).
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CommLib.Utils;
using AxMultiColTreeCtrlLib;
using ProtocolWindow.Model;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;
using ProtocolWindow.Dialogs;
using GridViewControl;
using Marks;
using TabControl = System.Windows.Forms.TabControl;



namespace ProtocolWindow.Forms
{
	public partial class PwMainWindowForm : TlaForm
	{

		/// <summary>
		/// Bolds the label of whichever cursor the ID matches; any other ID leaves both label fonts
		/// as they are, but copy/paste and undo are still disabled.
		/// </summary>
		private void OnDomainEnterEvent(int p_nMarkId)
		{
			if (p_nMarkId == m_objPwMarkManager.Cursor1)
			{
				HighlightC1();
			}
			else if (p_nMarkId == m_objPwMarkManager.Cursor2)
			{
				HighlightC2();
			}
			DisableCopyPasteMenus();
			DisableUndoMenu();

		}

		/// <summary>
		/// Records the mark that CheckCursors, CheckForValidity and the send-to-back menu act on.
		/// It is set on entering a cursor box and on selecting, right-clicking or dragging a
		/// left-bar mark, and on selecting or dragging a right-bar mark.
		/// </summary>
		private void SetActiveCursor(int p_nCursorID)
		{
			m_nActiveCursorID = p_nCursorID;
		}

		private int GetActiveCursor()
		{
			return m_nActiveCursorID;
		}


        public string PreviousSelectedStack
        {
            get 
            { 
                return m_sPreviousStack; 
            }
            set 
            { 
                m_sPreviousStack = value; 
            }
        }

		private ulong GetMaxPacketCount
		{
			get{ return m_nPacketCnt; }

		}

		/// <summary>
		/// property lookup for the LockDeltaSettings checkbox
		/// </summary>
		public bool LockDeltaSettings
		{
			get{ return m_bLockDelta; }
			set{ m_bLockDelta = value; }
		}



		#region Update Code
		/// <summary>
		/// update property returns the packview value of cursor1
		/// </summary>
		public int Cursor1Position
		{
			get
			{
				// Re-parses the box text on every read and caches it in m_nCUR1POSITION, so a
				// value set through the setter is overwritten by the next get; Convert.ToInt32
				// throws on non-numeric text or text beyond the int range.
				m_nCUR1POSITION = Convert.ToInt32(PwDomainUpDown1.Text);
				return m_nCUR1POSITION;
			}
			set{  m_nCUR1POSITION = value; }
		}

		/// <summary>
		/// update property which gives the packvalue of cursor2
		/// </summary>
		public int Cursor2Position
		{
			get
			{
				// Same as Cursor1Position but reads the cursor 2 box; the setter does not change
				// the box text.
				m_nCUR2POSITION = Convert.ToInt32(PwDomainUpDown2.Text);
				return m_nCUR2POSITION;
			}
			set{ m_nCUR2POSITION = value; }
		}

		/// <summary>
		/// property returns the OBJ which contain list of PSE selected stacks.
		/// </summary>
		public PwSelectStack SelectStack
		{
			get{ return m_objPwSelectStack; }
		}

		public Color ProtocolColor
		{
			get{ return m_nProtocolColor; }
			set{ m_nProtocolColor = value; }
		}

		private bool CtrlKeyPressed
		{
			get{ return m_bIsCtrlKeyPressed; }
			set{ m_bIsCtrlKeyPressed = value; }

		}

		#endregion Update Code


		#region Events associated with pac view domain up/down controls

		private void PwDomainUpDown1_Enter(object sender, EventArgs e)
		{
			SetActiveCursor(m_objPwMarkManager.Cursor1);
			OnDomainEnterEvent(m_objPwMarkManager.Cursor1);
			// Saves the text shown on entry into m_sPreviousCursor1Value; the cursor 2 Enter
			// handler keeps no such copy.
			m_sPreviousCursor1Value = PwDomainUpDown1.Text;
		}

		/// <summary>
		///  This function is used to Move the Cursor1 Up.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PwDomainUpDown1_OnUpButtonClick(object sender, System.EventArgs e)
		{
			// No direction is passed: the up and down buttons both call the same routine.
			MoveCursor1UpDownByOnePos();
		}

		private void PwDomainUpDown1_OnDownButtonClick(object sender, System.EventArgs e)
		{
			MoveCursor1UpDownByOnePos();
		}

		private void PwDomainUpDown1_Leave(object sender, EventArgs e)
		{
			ValidateEnteredTextForCursor1();
		}

		private void PwDomainUpDown1_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyData includes modifier keys, so only a plain Enter triggers validation here; the
			// label highlight runs on every key down.
			if (e.KeyData == Keys.Enter)
			{
				ValidateEnteredTextForCursor1();
			}

			HighlightC1();
		}

		private void PwDomainUpDown1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Setting Handled to true stops the box from inserting the character. Here that
			// happens when IsKeyEnteredValid returns true; when it returns false, Handled is left
			// false and the character goes in.
			if(!IsKeyEnteredValid(e.KeyChar))
			{
				e.Handled = false;
				return;
			}
			e.Handled = true;
		}

		private void PwDomainUpDown2_Leave(object sender, EventArgs e)
		{
			// Leaving the box runs the same check as pressing Enter.
			ValidateEnteredTextForCursor2();
		}

		private void PwDomainUpDown2_KeyDown(object sender, KeyEventArgs e)
		{
			// Plain Enter only, as for cursor 1.
			if (e.KeyData == Keys.Enter)
			{
				ValidateEnteredTextForCursor2();
			}

			HighlightC2();
		}


		private void PwDomainUpDown2_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(!IsKeyEnteredValid(e.KeyChar))
			{
				e.Handled = false;
				return;
			}
			e.Handled = true;
		}

		private void PwDomainUpDown2_Enter(object sender, EventArgs e)
		{
			// Unlike cursor 1's Enter handler, the entry text is not saved.
			SetActiveCursor(m_objPwMarkManager.Cursor2);
			OnDomainEnterEvent(m_objPwMarkManager.Cursor2);
		}


		private void PwDomainUpDown2_OnUpButtonClick(object sender, System.EventArgs e)
		{
		   MoveCursor2UpDownByOnePos();
		}

		private void PwDomainUpDown2_OnDownButtonClick(object sender, System.EventArgs e)
		{
			MoveCursor2UpDownByOnePos();
		}

		private void PwDomainUpDown3_Enter(object sender, EventArgs e)
		{
			// Entering the delta box does not change the active cursor, so later delta edits act
			// relative to whichever cursor box or mark was last made active.
			DisableCopyPasteMenus();
			DisableUndoMenu();
		}

		private void PwDomainUpDown3_OnUpButtonClick(object sender, System.EventArgs e)
		{
			// The text is validated and normalised before the other cursor is moved, so the move
			// works from a checked delta.
			CheckForValidity();
			CheckCursors(false);
		}

		/// <summary>
		/// Moves the cursor that is not active, then fires the locking-window event for it. p_bDown
		/// true calls the Up routine and false calls the Down routine, so the delta box's up button
		/// reaches MoveCursorXDown. Any active ID other than Cursor1, including Cursor2 or a plain
		/// mark ID, takes the else branch and moves Cursor1.
		/// </summary>
		private void CheckCursors(bool p_bDown)
		{
			if (GetActiveCursor() == m_objPwMarkManager.Cursor1)
			{
				if (p_bDown)
				{
					MoveCursor2Up();
				}
				else
				{
					MoveCursor2Down();
				}
				FireLockingWindowItemChangedEvent(m_objPwMarkManager.Cursor2);
			}
			else
			{
				if (p_bDown)
				{
					MoveCursor1Up();
				}
				else
				{
					MoveCursor1Down();
				}
				FireLockingWindowItemChangedEvent(m_objPwMarkManager.Cursor1);
			}
		}

		private void PwDomainUpDown3_OnDownButtonClick(object sender, System.EventArgs e)
		{
				// Down button passes true, which selects the MoveCursorXUp routines in
				// CheckCursors.
				CheckForValidity();
				CheckCursors(true);
		}

		private void PwDomainUpDown3_Leave(object sender, EventArgs e)
		{
			// Leaving validates only; no cursor is moved here.
			CheckForValidity();
		}

		private void CheckForValidity()
		{
			// Rejected text is replaced by m_sPreviousDeltaTime, the last delta string written by
			// CalculateInitialCurDelta.
			if (!(IsValid(PwDomainUpDown3.Text)))
			{
				PwDomainUpDown3.Text = m_sPreviousDeltaTime;
				 
			}

			// Normalisation runs after the fallback, so it always receives either the user's valid
			// text or the saved string.
			PwDomainUpDown3.Text= CheckForTimeUnitValidity(PwDomainUpDown3.Text) ;
 			
			// Applies the delta relative to the active cursor, so the delta box has to be used
			// after a cursor box or mark has made that cursor active.
			ValidateUserEnteredDelta(this.GetActiveCursor());
		}
		
		/// <summary>
		/// Blocks listed punctuation by setting Handled. Characters not in the list, such as
		/// digits, are never matched, so Handled stays false and they are accepted.
		/// </summary>
		private void CheckForValidChar(KeyPressEventArgs p_e)
		{
			string[] arrInValidKeys = new string[]{".", " ", "-", "`", "~", "!", "@", "#", "$", "%", "^", "&",
													  "*", "(", ")","_", "=", "+", "{", "[", "}", "]",
													  ";", ":","\\","|", "'", "<", ">", "/", "?",
													  "n", "m", "p", "s", "u", "v"};

			for (int nIndex = 0; nIndex < arrInValidKeys.Length; nIndex++)
			{
				if(p_e.KeyChar.ToString() == arrInValidKeys[nIndex])
				{
					// These nine characters may pass conditionally: when GetSecondInstance returns
					// true, Handled stays false and the key is entered. Otherwise it is blocked
					// like the rest of the list.
					if (p_e.KeyChar == '-' || p_e.KeyChar == '.' || p_e.KeyChar == ' ' ||
						p_e.KeyChar == 'n' || p_e.KeyChar == 'm' || p_e.KeyChar == 'p' ||
						p_e.KeyChar == 's' || p_e.KeyChar == 'u' || p_e.KeyChar == 'v')
					{
						if (GetSecondInstance(p_e.KeyChar))
						{
							p_e.Handled = false;
							return;
						}
					}
					p_e.Handled = true;
					return ;
				}
			}

		}

		private void PwDomainUpDown3_KeyPress(object sender, KeyPressEventArgs e)
		{
			CheckForValidChar(e);
		}

		private void PwDomainUpDown3_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyCode ignores modifiers, so Shift+Enter also validates here, unlike the cursor
			// boxes, which compare KeyData.
			if (e.KeyCode == Keys.Enter)
			{
				CheckForValidity();
			}
		}
		#endregion


		#region Events associated with myCell control

		private void axMultiColTreeCtrl1_Enter(object sender, EventArgs e)
		{
			EnableDecodeViewTitle();
		}

		private void axMultiColTreeCtrl1_OnCellClick(object sender, _DMultiColTreeCtrlEvents_OnCellClickEvent e)
		{
			EnableDecodeViewTitle();
			int nRow = e.p_nRow ;
			// The control's row number minus one is the index handed to the decode manager.
			nRow = nRow - 1;
			// Clears the previous hex byte highlight only when a valid range was stored. A
			// negative length or position from the decode manager leaves no new highlight and
			// makes the next click skip the clear.
			if (m_nLength >= 0 && m_nBytePosition >= 0)
			{
				DeselectBytes(ref m_nBytePosition,ref m_nLength);
			}
			m_nLength = m_objPwDecodeManager.GetByteLength(ref nRow);
			m_nBytePosition = m_objPwDecodeManager.GetBytePosition(ref nRow);
			if (m_nLength >= 0 && m_nBytePosition >= 0)
			{
				SetByteSelection(ref m_nBytePosition, ref m_nLength);
			}
			// Marks the decode view as the source for Copy Text.
			m_nCopyActiveViewText = 1;

			PwCopyTextMenu.Enabled = true;

			m_cCopyToolBarBtn.Enabled = true;
			m_cPasteToolBarBtn.Enabled = false;
			m_cCutToolBarBtn.Enabled = false;
			PwCopyMenu.Enabled = false;
			PwPasteMenu.Enabled = false;
			PwCutMenu.Enabled = false;
		}

		#endregion

	
		#region Events associated with PacView

        private void gridPacView_OnColumnHeaderDblClick(object sender, EventArgs e)
        {
            // Opens the properties dialog on tab index 2, remembering the clicked column in
            // m_nSelectedcolumn for the dialog.
            m_nLastActivePropertyTabIndex = 2;
            m_nSelectedcolumn = gridPacView.GetSelectedColumnIndex;
            InvokePropertiesDialog(m_nLastActivePropertyTabIndex);
        }

		private void gridPacView_OnColumnHeaderClick(object sender, EventArgs e)
		{
			// A header click clears any mark selection, so mark cut/copy/paste and the
			// move-selected-mark menu are switched off.
			m_cPwLeftMarkBarCtrl.UnSelectAllMark();
			m_cCutToolBarBtn.Enabled = false;
			m_cCopyToolBarBtn.Enabled = false;
			m_cPasteToolBarBtn.Enabled = false;
			PwCutMenu.Enabled = false;
			PwCopyMenu.Enabled = false;
			PwPasteMenu.Enabled = false;
			m_cPwMoveSelMarkCxtMenu.Enabled = false;
		}

		/// <summary>
		/// event fires when user right clicks on packview column header
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridPacView_OnColumnHeaderRightClick(object sender, MouseEventArgs e)
		{
			m_cPwGridColHdrCxtmenu.Show(gridPacView,new Point(e.X,e.Y));
		}

		private void gridPacView_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// Rebuilds the hex grid and decode view for the newly selected packet, then makes the
			// packet view the copy-text source (0). Any exception is swallowed, so a failure
			// part-way leaves the later menu updates undone.
			try
			{
				ClearHexViewGridContents();
			    
		      	    m_nHexColCount = HEX_COL_COUNT;
				    // m_nHexColCount is reset to HEX_COL_COUNT before each rebuild because it is
				    // passed by ref and CreateHexGrid may change it.
				    CreateHexGrid(ref m_nHexColCount);
				    gridHexView.DeleteAllItems();
			        DisplayDecodeViewInfo();
					m_bCopyMarkOrText = false;
					m_cCopyToolBarBtn.Enabled = true;
					m_cPasteToolBarBtn.Enabled = false;
					m_cCutToolBarBtn.Enabled = false;
					PwCopyTextMenu.Enabled = true;
					PwPasteMenu.Enabled = false;
					PwCopyMenu.Enabled = false;
					PwCutMenu.Enabled = false;
					m_nCopyActiveViewText = 0;
					EnablePacketViewTitle();
			}
			catch
			{

			}
		}
		

		/// <summary>
		/// Same refresh as a selection change but touches only the copy button among the menus; it
		/// does not set m_nCopyActiveViewText or the packet view title.
		/// </summary>
		private void DisplayDecodeandHexViewContents()
		{
			ClearHexViewGridContents();
      	    m_nHexColCount = HEX_COL_COUNT;
			CreateHexGrid(ref m_nHexColCount);
		    gridHexView.DeleteAllItems();
	        DisplayDecodeViewInfo();
				
			m_bCopyMarkOrText = false;
			m_cCopyToolBarBtn.Enabled = true;
		}

		private void gridPacView_OnVScrollSmallInc(object sender, EventArgs e)
		{
			// The cast throws InvalidCastException if the grid raises this event with other
			// arguments. The mark bar window starts at the scroll value and spans the visible
			// rows, so a scroll value of 100 with 25 visible rows gives 100 to 125.
			GridViewControl.GcScrollEventArgs me = (GridViewControl.GcScrollEventArgs)e;
			m_cPwLeftMarkBarCtrl.DataStart = (ulong)me.ScrollValue;
            m_cPwLeftMarkBarCtrl.DataEnd = m_cPwLeftMarkBarCtrl.DataStart + gridPacView.VisibleRowsCount;
			m_cPwLeftMarkBarCtrl.UpdateMarkPositions();
			// Notifies the plugin with LongAcquisition after the mark positions are redrawn.
			m_objPlugin.OnItemChanged(LockingWindowItem.LongAcquisition);
		}

		private void gridPacView_OnVScrollSmallDec(object sender, EventArgs e)
		{
			// Same window update as the small increment.
			GridViewControl.GcScrollEventArgs me = (GridViewControl.GcScrollEventArgs)e;
			m_cPwLeftMarkBarCtrl.DataStart = (ulong)me.ScrollValue;
            m_cPwLeftMarkBarCtrl.DataEnd = m_cPwLeftMarkBarCtrl.DataStart + gridPacView.VisibleRowsCount;
            m_cPwLeftMarkBarCtrl.UpdateMarkPositions();
            m_objPlugin.OnItemChanged(LockingWindowItem.LongAcquisition);
		}

		private void gridPacView_OnVScrollValueChanged(object sender, EventArgs e)
		{
			GridViewControl.GcScrollEventArgs me = (GridViewControl.GcScrollEventArgs)e;
			// The assert fires only in debug builds; in release builds a null mark bar throws on
			// the next line.
			Debug.Assert(m_cPwLeftMarkBarCtrl != null);
			m_cPwLeftMarkBarCtrl.DataStart = (ulong)me.ScrollValue;  
            m_cPwLeftMarkBarCtrl.DataEnd = m_cPwLeftMarkBarCtrl.DataStart + gridPacView.VisibleRowsCount;
            m_cPwLeftMarkBarCtrl.UpdateMarkPositions();
		    m_objPlugin.OnItemChanged(LockingWindowItem.LongAcquisition);
		}

		private void gridPacView_OnColumnHeaderResize(object sender, EventArgs e)
		{
			// Keeps the mark bar's data area aligned with the grid rows below the header. With a
			// 20 px header and an 8 px last-row size, SkipRegionWidth is 20 + 16 + 8 = 44.
			m_cPwLeftMarkBarCtrl.DataAreaOffset = (int)gridPacView.ColumnHeaderHeight;
			m_cPwLeftMarkBarCtrl.SkipRegionWidth = (int)gridPacView.ColumnHeaderHeight + 16 + gridPacView.LastRowVisibleSize;
			m_cPwLeftMarkBarCtrl.UpdateMarkPositions();
		}

		private void gridPacView_OnRightClick(object sender, MouseEventArgs e)
		{
			// Both values are ulong. With zero rows the subtraction wraps to ulong.MaxValue, so
			// the comparison cannot exceed it and the move-cursor menus are enabled.
			ulong allowedMaxPacketCount = gridPacView.GetRowCount() - 1;
			ulong packetNumber = gridPacView.GetSelectedIndex();
			if(packetNumber > allowedMaxPacketCount)
			{
				EnableDisableMoveCursorMenus(false);
			}
			else
			{
				EnableDisableMoveCursorMenus(true);
			}
		}

		private void gridPacView_OnVScrollBarValueChanged(object sender, EventArgs e)
		{
			// Same window update as the other scroll handlers.
			GridViewControl.GcScrollEventArgs me = (GridViewControl.GcScrollEventArgs)e;
			m_cPwLeftMarkBarCtrl.DataStart = (ulong)me.ScrollValue ;  
            m_cPwLeftMarkBarCtrl.DataEnd = m_cPwLeftMarkBarCtrl.DataStart + gridPacView.VisibleRowsCount;
            m_cPwLeftMarkBarCtrl.UpdateMarkPositions();
			m_objPlugin.OnItemChanged(LockingWindowItem.LongAcquisition);
		}

		private void gridPacView_OnColumnWidthChanged(object sender, System.EventArgs e)
		{
			SetColumnWidth();
		}

		/// <summary>
		/// event fires when PacView gets entered
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridPacView_Enter(object sender, EventArgs e)
		{
			EnablePacketViewTitle();
		}


		private void gridPacView_OnGetMarkInfo(object sender, MarkInfoEventArgs me)
		{
			// The hairline is described only for marks that are both set to show a hairline and
			// visible; otherwise the arguments are returned as received and no line is drawn.
			if(m_cPwLeftMarkBarCtrl.GetMarkShowHairlineByIndex(me.MarkIndex) && m_cPwLeftMarkBarCtrl.GetMarkVisibleByIndex(me.MarkIndex))
			{
				me.ShowHairline = true;
				me.MarkColor = m_cPwLeftMarkBarCtrl.GetMarkColorByIndex(me.MarkIndex);
				me.MarkDashStyle = m_cPwLeftMarkBarCtrl.GetHairlineStyleByIndex(me.MarkIndex);
				me.MarkPosition = m_cPwLeftMarkBarCtrl.GetHairlinePositionForIdx(me.MarkIndex);
			}
		}

		
		private void gridPacView_OnGetMarkCount(object sender, MarkInfoEventArgs e)
		{			
			e.MarksCount = m_objPwMarkManager.GetMarkCount();
		}

        /// <summary>
		/// event fires when get disp info called from PacView
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridPacView_OnGetDispInfo(object sender, EventArgs e)
		{
			// Supplies the text and colours for one packet grid cell. Column info comes from the
			// shown-columns list, or from the full list while m_bLoadSystemFlag is set. The row is
			// resolved through the filtered packet list, so the row index need not equal the
			// packet number. Any exception is swallowed and the cell keeps its defaults.
			GridViewControl.GcDispInfoEventArgs gpacevent = (GridViewControl.GcDispInfoEventArgs)e;
			try
			{
				byte[] packet = null;
				int nColumnIndex = 0;
				ulong nNumber = 0;
				string sBadPacket = null;
				string sDecodedProtocol = null;
		        ulong PacketNumber = 0;

				PwColumnInfo colInfo = null;

                nColumnIndex = (int)gpacevent.ColumnIndex;

				if(!m_bLoadSystemFlag)
				{
					colInfo = (PwColumnInfo)(m_objPwColumnSetup.m_aShownColumnInfoList[nColumnIndex]);
				}
				else
				{
					colInfo = (PwColumnInfo)(m_objPwColumnSetup.m_aColumnInfoList[nColumnIndex]);
				}
				int colType = (int)colInfo.ColumnTypeName;

                m_objPwPacketManager.GetFilteredPacketWithPacketNumber(gpacevent.RowIndex, out packet, ref PacketNumber, ref sBadPacket, ref nNumber);

				if(colType == (int)PwColumnInfo.ColumnType.CT_PACKETNO)
				{
					// The packet number column shows nNumber, the number returned for the filtered
					// row.
					gpacevent.GridText = nNumber.ToString();
				}
				else if (colType == (int)PwColumnInfo.ColumnType.CT_TIMESTAMP)
				{
					// The timestamp column displays the string the packet manager returns in
					// sBadPacket.
					gpacevent.GridText = sBadPacket;
				}
				else if (colType != (int)PwColumnInfo.ColumnType.CT_PACKETNO && colType != (int)PwColumnInfo.ColumnType.CT_TIMESTAMP)
				{
                    // Every other column is decoded from the packet bytes by column type; a null
                    // result is shown as "0".
                    sDecodedProtocol = m_objPwDecodeManager.DecodeProtocolsByCell(ref packet, ref colType, ref m_aDecodedProtocolsList);
                    if (sDecodedProtocol != null)
                    {
                        gpacevent.GridText = sDecodedProtocol;
                    }
                    else if (sDecodedProtocol == null)
                    {
                        gpacevent.GridText = "0";
                    }
				}
                // Packets the decode manager reports as BAD are drawn red on white; the rest use
                // the column's configured colour with the background left unchanged.
                if (m_objPwDecodeManager.IsErrorPacket(packet, PacketNumber) == (int)PwPacketManager.ERROR_PACKET.BAD)
                {
                    gpacevent.GridBackColor = Color.White;
                    gpacevent.GridForeColor = Color.Red;
                }
                else
                {
                    gpacevent.GridForeColor = colInfo.ColumnColor;
                }
			}
			catch
			{

			}
		}

		
		#endregion

		
		#region Events associated with HexView control

		private void gridHexView_Enter(object sender, EventArgs e)
		{
			EnableHexViewTitle();
			PwCopyTextMenu.Enabled = true;
			// Makes the hex view the source for Copy Text.
			m_nCopyActiveViewText = 2;
		}
		#endregion

		
		#region Events for context menu for MarkBar Controls

		private void m_cPwSendToBackCxtMenu_Click(object sender, EventArgs e)
		{
			// Acts on the mark last recorded by SetActiveCursor. A right-click on the left bar
			// records it, but a right-click on the right bar does not.
			m_cPwLeftMarkBarCtrl.SendMarkToBack(GetActiveCursor());
			m_cPwLeftMarkBarCtrl.Invalidate();
		}
		#endregion

		
		#region Events associated with MarkBar controls
		/// <summary>
		/// event called when user clicks on right side mark bar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_cPwRightMarkBarCtrl_MarkRightClick(object sender, MarkEventHandlerArgs e)
		{
			// The context menu is shown before SetMarkSelection runs for the clicked mark.
			this.ShowMarkContextMenu(sender, e);
			if(PwUndoMenu.Enabled == false)
			{
				DisableUndoMenu();
			}

			this.SetMarkSelection(e.ID);
		}

		private void m_cPwRightMarkBarCtrl_DoubleClick(object sender, MarkEventHandlerArgs e)
		{
			// Opens the mark properties at page index 4 for the double-clicked mark.
			InvokeMarkPropertiesPage(4 , e.ID);
			DisableUndoMenu();
		}

		private void m_cPwLeftMarkBarCtrl_MarkRightClick(object sender,MarkEventHandlerArgs e)
		{
			// The active cursor is set before the menu appears, so menu commands such as
			// send-to-back act on this mark.
			this.SetActiveCursor(e.ID);
			ulong nMarkPos = 0;
			m_cPwLeftMarkBarCtrl.GetMarkDataValue(e.ID, ref nMarkPos);

			this.ShowMarkContextMenu(sender, e);
			DisableUndoMenu();
		}

		private void m_cPwLeftMarkBarCtrl_MarkBarUpScroll(object sender, EventArgs e)
		{
			// Scrolling the mark bar moves the packet grid; the grid's scroll events then update
			// the mark bar window.
			gridPacView.OnGridUpScroll();
		}

		private void m_cPwLeftMarkBarCtrl_MarkBarDownScroll(object sender, EventArgs e)
		{
			gridPacView.OngridKeyUp();
		}

		private void m_cPwLeftMarkBarCtrl_DoubleClick(object sender,MarkEventHandlerArgs e)
		{
			// Same page index as a right-bar double-click.
			InvokeMarkPropertiesPage(4, e.ID);

			DisableUndoMenu();
		}


		/// <summary>
		/// validate the click on mark box, a single click provides the mark selection logic
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_cPwLeftMarkBarCtrl_MarkSelect(object sender, MarkEventHandlerArgs e)
		{
			this.SetActiveCursor(e.ID);
			// Both bars share this selection logic, keyed only by mark ID.
			this.CalculationOnMarkSelect(e.ID);
		}

		private void m_cPwRightMarkBarCtrl_MarkSelect(object sender, MarkEventHandlerArgs e)
		{
			this.SetActiveCursor(e.ID);
			this.CalculationOnMarkSelect(e.ID);
		}

		/// <summary>
		/// validate the click on mark bar, makes the clicked position visible in the pac view grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_cPwRightMarkBarCtrl_MarkBarClick(object sender, MarkEventHandlerArgs e)
		{
			// Scrolls the grid to the clicked value and starts the left bar's window there,
			// spanning the grid's visible rows.
			gridPacView.EnsureVisible(e.MarkValue);
			m_cPwLeftMarkBarCtrl.DataStart = e.MarkValue;
            m_cPwLeftMarkBarCtrl.DataEnd = m_cPwLeftMarkBarCtrl.DataStart + gridPacView.VisibleRowsCount;

			m_cPwLeftMarkBarCtrl.UpdateMarkPositions();
		}

		private void m_cPwLeftMarkBarCtrl_MarkDrag(object sender, MarkEventHandlerArgs e)
		{
			this.SetActiveCursor(e.ID);
			// With lock set, the partner cursor is moved first to preserve m_nDeltatime, then the
			// delta is recalculated for the dragged mark. Convert.ToInt64 throws OverflowException
			// for a mark value above long.MaxValue.
			if (m_cLockDeltaTimeCheckBox.Checked)
			{
				this.LockCursors(e.ID);
				long markValue = System.Convert.ToInt64(e.MarkValue);
				this.CalculateCursorDeltaTime(e.ID, ref markValue);
			}
			else
			{
				long markValue = System.Convert.ToInt64(e.MarkValue);
				this.CalculateCursorDeltaTime(e.ID, ref markValue);
			}
            
			Invalidate();

			// The event names the dragged mark, not the partner moved by LockCursors.
			FireLockingWindowItemChangedEvent(e.ID);

			// Undo is disabled only when a non-cursor mark is dragged.
			if(e.ID != m_objPwMarkManager.Cursor1 && e.ID != m_objPwMarkManager.Cursor2)
			{
				DisableUndoMenu();
			}
		}

		private void m_cPwLeftMarkBarCtrl_OnUpdateDisplayCtrl(object sender, System.EventArgs e)
		{
			gridPacView.Invalidate();
		}


		/// <summary>
		/// Event fires when a mark moves
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_cPwRightMarkBarCtrl_MarkDrag(object sender, MarkEventHandlerArgs e)
		{
			// Same as the left-bar drag; cursor positions are still read and written through the
			// left mark bar.
			this.SetActiveCursor(e.ID);
			if (m_cLockDeltaTimeCheckBox.Checked)
			{
				this.LockCursors(e.ID);
				long markValue = System.Convert.ToInt64(e.MarkValue);
				this.CalculateCursorDeltaTime(e.ID, ref markValue);
			}
			else
			{
				long markValue = System.Convert.ToInt64(e.MarkValue);
				this.CalculateCursorDeltaTime(e.ID, ref markValue);
			}
			Invalidate();

			FireLockingWindowItemChangedEvent(e.ID);

			if(e.ID != m_objPwMarkManager.Cursor1 && e.ID != m_objPwMarkManager.Cursor2)
			{
				DisableUndoMenu();
			}
		}

		private void m_cPwRightMarkBarCtrl_OnUpdateDisplayCtrl(object sender, System.EventArgs e)
		{
			gridPacView.Invalidate();
		}
		#endregion

		/// <summary>
		/// method to keep cursor 1 and cursor 2 locked while selecting deltatime 
		/// lock setting checked
		/// </summary>
		private void LockCursors(int p_nID)
		{
			// Moves the partner cursor so both stay m_nDeltatime apart. For example, cursor 1
			// dragged to a packet stamped 2.0 with a delta of 0.5 looks up the packet at 2.5 and
			// places cursor 2 there. A nonzero result from GetPacketFromTimeStamp leaves the
			// partner where it was, though the dragged cursor's box text is still updated. IDs
			// that are neither cursor do nothing.
			decimal timeStamp = 0;
			decimal timeStamp2 = 0;
			ulong packetNo1 = 0, packetNo2 = 0, packetNo = 0;
			if (p_nID == m_objPwMarkManager.Cursor1)
			{
				m_cPwLeftMarkBarCtrl.GetMarkDataValue(p_nID, ref packetNo1);
				PwDomainUpDown1.Text = packetNo1.ToString();
				long lPacketNolocal = System.Convert.ToInt64(packetNo1);
                timeStamp = m_objPwData.GetCursorTimeStamp( ref lPacketNolocal); 
				timeStamp2 = timeStamp + m_nDeltatime;
                long hr = m_objPwData.GetPacketFromTimeStamp(ref packetNo, ref timeStamp2);
                if (hr == 0)
				{
					m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor2, packetNo);
					PwDomainUpDown2.DomainValue = packetNo;
					PwDomainUpDown2.Text = packetNo.ToString();
				}
			}
			else if (p_nID == m_objPwMarkManager.Cursor2)
			{
				m_cPwLeftMarkBarCtrl.GetMarkDataValue(p_nID, ref packetNo2);
				PwDomainUpDown2.Text = packetNo2.ToString();
				long lPacketNolocal = System.Convert.ToInt64(packetNo2);
				timeStamp2 = m_objPwData.GetCursorTimeStamp(ref lPacketNolocal);
				// When cursor 2 is dragged, the target is its timestamp minus the delta, and
				// cursor 1 is moved to it.
				timeStamp = timeStamp2 - m_nDeltatime;
                long hr = m_objPwData.GetPacketFromTimeStamp(ref packetNo, ref timeStamp);
                if (hr == 0)
				{
					m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor1, packetNo);
					PwDomainUpDown1.DomainValue = packetNo;
					PwDomainUpDown1.Text = packetNo.ToString();
				}  
			}
		}

		/// <summary>
		/// event fires when mark cursor is selected from pac view mark bar
		/// </summary>
		/// <param name="e"></param>
		private void CalculationOnMarkSelect(int p_ID)
		{
			// If GetMarkById returns null, reading Type throws. Cursors bold their own label and
			// are remembered in m_nLastSelectedCursorID; Module_Begin marks only disable
			// copy/paste. Other marks reset both labels and enable cut and copy for a mark copy
			// (m_bCopyMarkOrText true).
			m_objSelectedMark = m_objPwMarkManager.GetMarkById(p_ID);
			MarkTypes nMarkType = (MarkTypes)m_objSelectedMark.Type;
			
			if (p_ID == m_objPwMarkManager.Cursor1)
			{
				m_cC1Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Bold,
					GraphicsUnit.Point,((System.Byte)(0)));
				m_cC2Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Regular,
					GraphicsUnit.Point,((System.Byte)(0)));
				DisableCopyPasteMenus();
				m_nLastSelectedCursorID = m_objPwMarkManager.Cursor1;
			}
			else if (p_ID == m_objPwMarkManager.Cursor2)
			{
				m_cC2Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Bold,
					GraphicsUnit.Point,((System.Byte)(0)));
				m_cC1Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Regular,
					GraphicsUnit.Point,((System.Byte)(0)));
				DisableCopyPasteMenus();
				m_nLastSelectedCursorID = m_objPwMarkManager.Cursor2;
			}
			else if(MarkTypes.Module_Begin == nMarkType)
			{
				DisableCopyPasteMenus();
			}
			else
			{
				m_cC1Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Regular,
					GraphicsUnit.Point,((System.Byte)(0)));
				m_cC2Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Regular,
					GraphicsUnit.Point,((System.Byte)(0)));
				PwCutMenu.Enabled = true;
				PwCopyMenu.Enabled = true;
				PwPasteMenu.Enabled = false;
				m_cCopyToolBarBtn.Enabled = true;
				m_cCutToolBarBtn.Enabled = true;
				m_cPasteToolBarBtn.Enabled = false;
				m_cPwMoveSelMarkCxtMenu.Enabled = true;
				m_bCopyMarkOrText = true;
			}
			// For every mark type, undo is cleared, the previous operation is reset, grid column
			// selection is dropped and Copy Text is disabled.
			DisableUndoMenu();
			m_nPrevOperation = UNDO_NONE;
			gridPacView.DeselectColumns();
			PwCopyTextMenu.Enabled = false;

			// Re-enabled here for every mark type, including cursors and Module_Begin marks.
			m_cPwMoveSelMarkCxtMenu.Enabled = true;
		}

		private void HighlightC1()
		{
			m_cC1Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Bold,
				GraphicsUnit.Point,((System.Byte)(0)));

			m_cC2Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Regular,
				GraphicsUnit.Point,((System.Byte)(0)));
		}

		private void HighlightC2()
		{
			m_cC2Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Bold,
				GraphicsUnit.Point,((System.Byte)(0)));

			m_cC1Label.Font = new Font("Microsoft Sans Serif",(7.4716981f), FontStyle.Regular,
				GraphicsUnit.Point,((System.Byte)(0)));
		}

		/// <summary>
		/// method to put cursor1 and cursor2 together
		/// </summary>
		private void MoveCursorTogether(int p_nCursorID)
		{
			// For cursor 1, when its box DomainValue is above zero, cursor 2 is moved back one
			// packet. For cursor 2, cursor 1 is moved back one when cursor 2's mark is below its
			// box DomainValue. Only DomainValue and the mark change, not the box text;
			// decrementing a ulong at 0 wraps to ulong.MaxValue.
			ulong packetNo1 = 0, packetNo2 = 0;
			if (p_nCursorID == m_objPwMarkManager.Cursor1)
			{
				if(0 < PwDomainUpDown1.DomainValue)
				{
					m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref packetNo2);
					packetNo2 --;
					PwDomainUpDown2.DomainValue = packetNo2;
					m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor2, packetNo2);
				}
			}
			else if (p_nCursorID == m_objPwMarkManager.Cursor2)
			{
				m_cPwLeftMarkBarCtrl.GetMarkDataValue(p_nCursorID, ref packetNo2);
				if (packetNo2 < PwDomainUpDown2.DomainValue)
				{
					m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref packetNo1);
					packetNo1 --;
					PwDomainUpDown1.DomainValue = packetNo1;
					m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor1, packetNo1);
				} 
			}
		}


		/// <summary>
		/// method to calculate initial delta time
		/// </summary>
		public void CalculateInitialCurDelta()
		{
			decimal timeStamp =  new decimal(0);
			decimal timeStamp2 = new decimal(0);
			ulong packetNo1 = 0, packetNo2 = 0, packetNo = 0;
			long lPacketNo = 0;
			// m_nDeltatime is reset before the branches, so when lock is checked it stays zero
			// after this call.
			m_nDeltatime = new decimal(0);
			m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref packetNo2);
			lPacketNo = System.Convert.ToInt64(packetNo2);
			timeStamp2 = m_objPwData.GetCursorTimeStamp(ref lPacketNo);
			m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref packetNo1);
			lPacketNo = System.Convert.ToInt64(packetNo1);
			timeStamp = m_objPwData.GetCursorTimeStamp(ref lPacketNo);
			if (!m_cLockDeltaTimeCheckBox.Checked)
			{
				// Unlocked, the delta is cursor 2's timestamp minus cursor 1's (1.75 and 1.25 give
				// 0.5). It is shown with an "s" suffix and saved as the fallback text for
				// CheckForValidity.
				m_nDeltatime = timeStamp2 - timeStamp;
				this.PwDomainUpDown3.Text = HelperFunctions.ConvertToDisplayString(m_nDeltatime);
				this.PwDomainUpDown3.Text =  this.PwDomainUpDown3.Text + "s";
				this.m_sPreviousDeltaTime = PwDomainUpDown3.Text;
			}

			if (m_cLockDeltaTimeCheckBox.Checked)
			{
				// Locked, only the cursor 2 box text is refreshed from its mark.
				m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref packetNo);
				PwDomainUpDown2.Text = packetNo.ToString();
			}
		}
	}


}
