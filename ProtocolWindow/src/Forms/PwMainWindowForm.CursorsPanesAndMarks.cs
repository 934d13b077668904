/*
 * Handles the cursor, pane and mark side of the protocol window's main form. Typed cursor
 * positions and delta times are cleaned, clamped to the packet range and written to the left mark
 * bar, which holds the positions that the three domain boxes mirror. After each move the delta is
 * recomputed as cursor 2's timestamp minus cursor 1's and saved in m_sPreviousDeltaTime, so an
 * over-long delta entry can be put back. Font steps keep m_nLargeSize within 6 to 20 and push it
 * to the grids and the decode tree. Pane helpers share the window height among the packet, decode
 * and hex panels, and mark helpers keep the mark bar and m_objPwMarkManager in step.
 */
namespace ProtocolWindow.Forms
{
    using CommLib.Utils;
    using GridViewControl;
    using Marks;
    using ProtocolWindow;
    using ProtocolWindow.Dialogs;
    using ProtocolWindow.Model;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Zalrotor.LogicAnalyzer.TpiNet;

    public partial class PwMainWindowForm : TlaForm
    {
        /// <summary>
        /// Runs the shared validation for cursor 2 with its box and its saved text; the saved text
        /// is passed by ref, so it is updated in place.
        /// </summary>
        private void ValidateEnteredTextForCursor2()
        {
            ValidateEnteredTextForCursor(PwDomainUpDown2, m_objPwMarkManager.Cursor2, ref m_sPreviousCursor2Value);
        }

        /// <summary>
        /// The same for the cursor p_nCursorID and its box.
        /// </summary>
        private void ValidateEnteredTextForCursor(PwDomainControl p_cDomainUpDown, int p_nCursorID, ref string p_sPreviousValue)
        {
            // Turns the box text into a packet index in a fixed order (strip, check, parse,
            // clamp), then applies it to the mark bar and the box and recomputes the delta.
            ulong markCursor = 0;
            string sCursor = null;
            long nActiveCursor = 0;
            decimal nPacketCount = 0;
            decimal nCurrPos = 0;
            sCursor = p_cDomainUpDown.Text;
            // The highest valid position is one less than the packet count; with zero packets the
            // limit stays 0, so every entry ends at 0.
            nPacketCount = Convert.ToDecimal(this.m_nPacketCnt);
            if (nPacketCount != 0)
            {
                nPacketCount--;
            }
            if (sCursor != null)
            {
                // RemoveGaps strips spaces and gives null when only spaces were typed, which is
                // why the null checks follow.
                this.RemoveGaps(ref sCursor);
            }
            // On bad text IsValidText leaves the digits before the first bad character in
            // m_sValidString, or "0" when the text starts with one; for example "12a5" becomes
            // "12" and "a5" becomes "0".
            if ((sCursor != null) && !this.IsValidText(sCursor))
            {
                sCursor = this.m_sValidString;
            }
            // A null text converts to 0, while a digit string too long for decimal throws, and the
            // catch then sends the cursor to the last packet.
            try
            {
                nCurrPos = Convert.ToDecimal(sCursor);
            }
            catch
            {
                nCurrPos = nPacketCount;
            }
            sCursor = nCurrPos.ToString();
            // Example: with 100 packets the limit is 99, so an entry of 250 is shown and applied
            // as 99.
            if (nCurrPos > nPacketCount)
            {
                sCursor = nPacketCount.ToString();
                nCurrPos = nPacketCount;
            }
            if (sCursor != "")
            {
                markCursor = Convert.ToUInt64(sCursor);
                p_cDomainUpDown.Text = sCursor;
            }
            else
            {
                p_cDomainUpDown.Text = "0";
                markCursor = Convert.ToUInt64(p_cDomainUpDown.Text);
            }
            FireLockingWindowItemChangedEvent(p_nCursorID);
            // With the delta lock on, LockCursors runs after the cursor is placed, so the other
            // cursor follows the new position.
            if (this.m_cLockDeltaTimeCheckBox.Checked == true)
            {
                this.m_cPwLeftMarkBarCtrl.SetMarkDataValue(p_nCursorID, markCursor);
                p_cDomainUpDown.DomainValue = markCursor;
                nActiveCursor = (long)p_cDomainUpDown.DomainValue;
                this.LockCursors(p_nCursorID);
            }
            else
            {
                this.m_cPwLeftMarkBarCtrl.SetMarkDataValue(p_nCursorID, markCursor);
                p_cDomainUpDown.DomainValue = markCursor;
                nActiveCursor = (long)p_cDomainUpDown.DomainValue;
            }
            // nActiveCursor carries the applied position into the delta calculation, after any
            // locking has run.
            this.CalculateCursorDeltaTime(p_nCursorID, ref nActiveCursor);
            // The normalised text, not the typed text, is kept as the previous value.
            p_sPreviousValue = p_cDomainUpDown.Text;
        }

        /// <summary>
        /// Applies a typed delta by moving the other cursor: from cursor 1 the target time is
        /// cursor 1's timestamp plus the delta and cursor 2 moves there; from cursor 2 the delta is
        /// subtracted and cursor 1 moves. The other cursor moves only when GetPacketFromTimeStamp
        /// returns 0. The delta box is then rewritten from the two actual timestamps, so it shows
        /// the gap between the packets reached rather than the typed figure.
        /// </summary>
        private void ValidateUserEnteredDelta(int p_nCursorID)
        {
            decimal CurrTimeStamp = 0;
            decimal CursorTimeStamp = 0;
            decimal CursorPosition = 0;
            ulong uNewTime = 0;
            ulong uCursor1 = 0;
            ulong uCursor2 = 0;
            long lCursor1 = 0;
            long lCursor2 = 0;

            // Text longer than ten characters is replaced by the last accepted delta before it is
            // parsed.
            if (PwDomainUpDown3.Text.Length > 10)
            {
                PwDomainUpDown3.Text = this.m_sPreviousDeltaTime.ToString();
            }
            CursorPosition = HelperFunctions.ConvertStringToDecimal(PwDomainUpDown3.Text);
            if (p_nCursorID == m_objPwMarkManager.Cursor1)
            {
                // uCursor2 receives cursor 1's position here; these locals are reused and
                // overwritten again below.
                m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref uCursor2);
                lCursor1 = Convert.ToInt64(uCursor2);
                CurrTimeStamp = m_objPwData.GetCursorTimeStamp(ref lCursor1);
                // Example: cursor 1 at 2.0 s and a typed 0.5 give a target time of 2.5 s for
                // cursor 2.
                CurrTimeStamp = CurrTimeStamp + CursorPosition;
                long uImmediateUp = m_objPwData.GetPacketFromTimeStamp(ref uNewTime, ref CurrTimeStamp);
                if (uImmediateUp == 0)
                {
                    m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor2, uNewTime);
                    PwDomainUpDown2.Text = uNewTime.ToString();
                }
            }
            else if (p_nCursorID == m_objPwMarkManager.Cursor2)
            {
                m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref uCursor1);
                lCursor2 = Convert.ToInt64(uCursor1);
                CurrTimeStamp = this.m_objPwData.GetCursorTimeStamp(ref lCursor2);
                // Cursor 2 is the anchor here, so the delta is subtracted to find cursor 1's time.
                CurrTimeStamp = CurrTimeStamp - CursorPosition;
                long uImmediateUp = m_objPwData.GetPacketFromTimeStamp(ref uNewTime, ref CurrTimeStamp);
                if (uImmediateUp == 0)
                {
                    m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor1, uNewTime);
                    PwDomainUpDown1.Text = uNewTime.ToString();
                }
            }
            // For any other cursor ID the delta box is left as it is.
            if ((p_nCursorID == m_objPwMarkManager.Cursor1) || (p_nCursorID == m_objPwMarkManager.Cursor2))
            {
                m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref uCursor1);
                m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref uCursor2);
                lCursor1 = Convert.ToInt64(uCursor1);
                lCursor2 = Convert.ToInt64(uCursor2);
                CurrTimeStamp = this.m_objPwData.GetCursorTimeStamp(ref lCursor1);
                CursorTimeStamp = this.m_objPwData.GetCursorTimeStamp(ref lCursor2);
                // The delta is cursor 2's time minus cursor 1's, so it is negative when cursor 2's
                // timestamp is the smaller.
                CursorPosition = CursorTimeStamp - CurrTimeStamp;
                PwDomainUpDown3.Text = HelperFunctions.ConvertToDisplayString(CursorPosition);
                PwDomainUpDown3.Text = PwDomainUpDown3.Text + 's';
                m_sPreviousDeltaTime = PwDomainUpDown3.Text;
            }
        }

        /// <summary>
        /// Returns true only for character codes 33 to 44 and 58 to 126; codes 32 and 45 to 57,
        /// control codes and anything above 126 give false. For example code 50 gives false and
        /// code 60 gives true.
        /// </summary>
        private bool IsKeyEnteredValid(char p_nChar)
        {
            // The character code is read directly, so any char value is accepted.
            ulong nKeyEnteredValue = p_nChar;
            if ((nKeyEnteredValue >= 58) && (nKeyEnteredValue <= 126))
            {
                return true;
            }
            if ((nKeyEnteredValue >= 33) && (nKeyEnteredValue <= 44))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when '-' appears anywhere but the first position, when a space appears
        /// after the first position, or when the whole text is one of fourteen strings made only of
        /// '-', '.' and spaces, such as "-." or " .-". Everything else passes, including the empty
        /// string; "-1.5" passes and "1-2" fails. A null argument throws at IndexOf.
        /// </summary>
        private bool IsValid(string p_sInputText)
        {
            int intIndex1 = 0;
            int intIndex2 = 0;
            string[] sArray = new string[] { "-", ".", " ", "-.", ".-", "- ", " -", " .", ". ", "-. ", "- .", ".- ", " .-", " -." };
            intIndex1 = p_sInputText.IndexOf("-");
            intIndex2 = p_sInputText.IndexOf(" ");
            if (intIndex1 > 0)
            {
                return false;
            }
            if ((intIndex2 > 0) && (intIndex2 < p_sInputText.Length))
            {
                return false;
            }
            for (int i = 0; i < sArray.Length; i++)
            {
                if (p_sInputText == sArray[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies every non-space character into a new string. For empty or all-space text nothing
        /// is appended, so the result is null rather than "". For example " 1 2 " becomes "12". A
        /// null argument throws at Length.
        /// </summary>
        private void RemoveGaps(ref string p_sText)
        {
            string sText = p_sText;
            string sNewText = null;
            char sChar = ' ';
            for (int i = 0; i < sText.Length; i++)
            {
                sChar = sText[i];
                if (sChar != ' ')
                {
                    sNewText = sNewText + sChar;
                }
            }
            p_sText = sNewText;
        }
 
        /// <summary>
        /// Returns true when the character does not yet occur in the delta box text and false when
        /// it does; for example '.' against "1.5" gives false.
        /// </summary>
        private bool GetSecondInstance(char p_nChar)
        {
            string sText = PwDomainUpDown3.Text;
            int nIndex = 0;
            nIndex = sText.IndexOf(p_nChar);
            if (nIndex == -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes both positions to boxes 1 and 2, text and DomainValue, and rewrites the delta box
        /// as cursor 2's timestamp minus cursor 1's with an 's' suffix. Only the boxes change; the
        /// mark bar is not written here. A position above long.MaxValue makes Convert.ToInt64
        /// throw.
        /// </summary>
        private void UpdateAllDomainCtrls(ulong p_nC1Pos, ulong p_nC2Pos)
        {
            decimal nTimeStampValue1 = 0;
            decimal nTimeStampValue2 = 0;
            decimal nDeltaTime = 0;
            long nTemp1 = 0;
            long nTemp2 = 0;
            this.PwDomainUpDown1.Text = Convert.ToString(p_nC1Pos);
            this.PwDomainUpDown1.DomainValue = p_nC1Pos;
            nTemp1 = Convert.ToInt64(p_nC1Pos);
            nTimeStampValue1 = m_objPwData.GetCursorTimeStamp(ref nTemp1);
            this.PwDomainUpDown2.Text = Convert.ToString(p_nC2Pos);
            this.PwDomainUpDown2.DomainValue = p_nC2Pos;
            nTemp2 = Convert.ToInt64(p_nC2Pos);
            nTimeStampValue2 = m_objPwData.GetCursorTimeStamp(ref nTemp2);
            nDeltaTime = nTimeStampValue2 - nTimeStampValue1;
            PwDomainUpDown3.Text = HelperFunctions.ConvertToDisplayString(nDeltaTime);
            PwDomainUpDown3.Text = PwDomainUpDown3.Text + 's';
            m_sPreviousDeltaTime = PwDomainUpDown3.Text;
        }

        /// <summary>
        /// Returns the clipboard text when string data is present, and null otherwise.
        /// </summary>
        private string GetTextFromClipboard()
        {
            string strCopiedText = null;
            IDataObject TextObject = Clipboard.GetDataObject();
            if (TextObject.GetDataPresent(DataFormats.StringFormat))
            {
                strCopiedText = (String)TextObject.GetData(DataFormats.StringFormat);
                return strCopiedText;
            }
            return strCopiedText;
        }

        /// <summary>
        /// Replaces any earlier stack dialog with a new one, clears the stored stack name, hands it
        /// this form and the data manager, and appends "- " and the form title to its caption.
        /// ShowDialog blocks until the dialog closes. m_bSelectStackFlag ends up true after every
        /// call.
        /// </summary>
        private void ApplyNewStack()
        {
            this.m_objPwSelectStack = new PwSelectStack();
            this.m_strStackName = null;
            if (this.m_objPwSelectStack == null)
            {
                this.m_objPwSelectStack = new PwSelectStack();
            }
            this.m_objPwSelectStack.SetMainForm(this);
            this.m_objPwSelectStack.Initialize(ref this.m_objPwDataManager);
            this.m_objPwSelectStack.Text = this.m_objPwSelectStack.Text + "- " + this.Text;
            if (!this.m_bSelectStackFlag)
            {
                m_bSelectStackFlag = true;
            }
            this.m_objPwSelectStack.ShowDialog();
        }

        /// <summary>
        /// Does nothing unless the data manager reports valid data. Marks are cleared first, so
        /// permanent marks and the initial cursor delta are rebuilt on an empty set; with zero
        /// packets the marks stay cleared and no menus are enabled.
        /// </summary>
        private void CheckDataValid()
        {
            if (this.m_objPwDataManager.DataValid)
            {
                this.m_objPwMarkManager.ClearMarks();
                if (this.m_nPacketCnt != 0)
                {
                    this.UpdatePermanentMarks();
                    this.CalculateInitialCurDelta();
                    this.EnableAddMarkMenus();
                    this.EnableMenuItemsOnDataValid();
                    this.EnableCxtMenuItemsOnAcquisition();
                }
            }
        }

        /// <summary>
        /// Steps the size down by one within the 6 to 20 range shared with LargerFont, shrinking
        /// both grids and refreshing the decode view. Reaching 6 disables the smaller-font
        /// controls; at 6 or below nothing shrinks and the size is pinned at 6. Example: 7 becomes
        /// 6 and the smaller-font button and menu turn off.
        /// </summary>
        private void SmallerFont()
        {
            if (m_nLargeSize > 6)
            {
                this.m_cLargeFontToolBarBtn.Enabled = true;
                PwLargeFontMenu.Enabled = true;
                this.gridPacView.DecrementFontSize();
                this.gridHexView.DecrementFontSize();
                m_nLargeSize = m_nLargeSize - 1;
                SetDecodeViewFont();
                if (m_nLargeSize == 6)
                {
                    this.m_cSmallFntToolBarBtn.Enabled = false;
                    PwSmallFont.Enabled = false;
                    this.m_cLargeFontToolBarBtn.Enabled = true;
                    PwLargeFontMenu.Enabled = true;
                }
            }
            else
            {
                this.m_cSmallFntToolBarBtn.Enabled = false;
                PwSmallFont.Enabled = false;
                this.m_cLargeFontToolBarBtn.Enabled = true;
                PwLargeFontMenu.Enabled = true;
                m_nLargeSize = 6;
            }
        }

        /// <summary>
        /// Mirrors SmallerFont: steps up by one while below 20, disables the larger-font controls
        /// on reaching 20, and pins the size at 20 when it is already there or above.
        /// </summary>
        private void LargerFont()
        {
            if (m_nLargeSize < 20)
            {
                this.m_cSmallFntToolBarBtn.Enabled = true;
                PwSmallFont.Enabled = true;
                this.gridPacView.IncrementFontSize();
                this.gridHexView.IncrementFontSize();
                m_nLargeSize = m_nLargeSize + 1;
                SetDecodeViewFont();
                if (m_nLargeSize == 20)
                {
                    this.m_cSmallFntToolBarBtn.Enabled = true;
                    PwSmallFont.Enabled = true;
                    this.m_cLargeFontToolBarBtn.Enabled = false;
                    PwLargeFontMenu.Enabled = false;
                }
            }
            else
            {
                this.m_cSmallFntToolBarBtn.Enabled = true;
                this.m_cLargeFontToolBarBtn.Enabled = false;
                m_nLargeSize = 20;
            }
        }

        /// <summary>
        /// Derives the decode tree's font and row height from m_nLargeSize. Row height is size plus
        /// 10; the font is size minus 2 above 9, exactly 6 at 6, and size minus 1 otherwise.
        /// Examples: 12 gives font 10 with rows of 22, 8 gives font 7 with rows of 18, and both 6
        /// and 7 give font 6.
        /// </summary>
        public void SetDecodeViewFont()
        {
            float larSize = 0;
            m_nRowHeight = this.m_nLargeSize + 10;
            if (m_nLargeSize > 9)
            {
                larSize = m_nLargeSize - 2f;
            }
            else if (m_nLargeSize == 6)
            {
                larSize = m_nLargeSize;
            }
            else
            {
                larSize = m_nLargeSize - 1f;
            }
            // The same size and face go to the cells addressed as (-1, -1), (0, 3), (0, 4) and (0,
            // 5).
            this.axMultiColTreeCtrl1.SetCellFont(-1, -1, (short)larSize, 0, "Lucida Console");
            this.axMultiColTreeCtrl1.SetCellFont(0, 3, (short)larSize, 0, "Lucida Console");
            this.axMultiColTreeCtrl1.SetCellFont(0, 4, (short)larSize, 0, "Lucida Console");
            this.axMultiColTreeCtrl1.SetCellFont(0, 5, (short)larSize, 0, "Lucida Console");
            this.axMultiColTreeCtrl1.SetRowHeight(-1, (short)this.m_nRowHeight);
            this.axMultiColTreeCtrl1.SetHeaderHeight((int)this.m_nRowHeight);
        }

        /// <summary>
        /// Recomputes only the delta box; no cursor moves. p_nCursorPos is taken as cursor 1's
        /// position when the ID is cursor 1 and as cursor 2's for any other ID, and the other
        /// cursor's position is read from the mark bar. The delta is cursor 2's time minus cursor
        /// 1's, shown with an 's' suffix and saved as the previous delta.
        /// </summary>
        private void MaintainDeltatimeLock(int p_nCursorID, ref long p_nCursorPos)
        {
            decimal nC1TimeStamp = 0;
            decimal nC2TimeStamp = 0;
            ulong markCursor1 = 0;
            ulong markCursor2 = 0;
            long cursor2Pos, cursor1Pos;
            if (p_nCursorID == this.m_objPwMarkManager.Cursor1)
            {
                nC1TimeStamp = m_objPwData.GetCursorTimeStamp(ref p_nCursorPos);
                this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref markCursor2);
                cursor2Pos = Convert.ToInt64(markCursor2);
                nC2TimeStamp = m_objPwData.GetCursorTimeStamp(ref cursor2Pos);
            }
            else
            {
                nC2TimeStamp = m_objPwData.GetCursorTimeStamp(ref p_nCursorPos);
                this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref markCursor1);
                cursor1Pos = Convert.ToInt64(markCursor1);
                nC1TimeStamp = m_objPwData.GetCursorTimeStamp(ref cursor1Pos);
            }
            decimal nTimeDifference = nC2TimeStamp - nC1TimeStamp;
            PwDomainUpDown3.Text = HelperFunctions.ConvertToDisplayString(nTimeDifference);
            PwDomainUpDown3.Text = PwDomainUpDown3.Text + 's';
            m_sPreviousDeltaTime = PwDomainUpDown3.Text;
        }

        /// <summary>
        /// Moves cursor 1 back one packet and writes the new position to box 1's DomainValue and to
        /// the mark bar. It then passes cursor 2's position, with the active cursor's ID, to
        /// MaintainDeltatimeLock to refresh the delta.
        /// </summary>
        private void MoveCursor1Up()
        {
            ulong markCursor = 0;
            ulong markOtherCursor = 0;
            long otherCursorPos;
            this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(this.m_objPwMarkManager.Cursor1, ref markCursor);
            // The ulong is decremented only when positive, so 0 stays 0 instead of wrapping to the
            // maximum value.
            if (markCursor > 0)
            {
                markCursor--;
            }
            else
            {
                markCursor = 0;
            }
            PwDomainUpDown1.DomainValue = markCursor;
            this.m_cPwLeftMarkBarCtrl.SetMarkDataValue(this.m_objPwMarkManager.Cursor1, markCursor);
            this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref markOtherCursor);
            otherCursorPos = (long)markOtherCursor;
            MaintainDeltatimeLock(GetActiveCursor(), ref otherCursorPos);
        }

        /// <summary>
        /// Same steps as MoveCursor1Up, with the two cursors' roles swapped.
        /// </summary>
        private void MoveCursor2Up()
        {
            ulong markCursor = 0;
            ulong markOtherCursor = 0;
            long otherCursorPos;
            this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(this.m_objPwMarkManager.Cursor2, ref markCursor);
            if (markCursor > 0)
            {
                markCursor--;
            }
            else
            {
                markCursor = 0;
            }
            PwDomainUpDown2.DomainValue = markCursor;
            this.m_cPwLeftMarkBarCtrl.SetMarkDataValue(m_objPwMarkManager.Cursor2, markCursor);
            this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(this.m_objPwMarkManager.Cursor1, ref markOtherCursor);
            otherCursorPos = (long)markOtherCursor;
            MaintainDeltatimeLock(GetActiveCursor(), ref otherCursorPos);
        }

        /// <summary>
        /// Moves cursor 1 forward one packet, then updates box 1, the mark bar and the delta in the
        /// same order as MoveCursor1Up.
        /// </summary>
        private void MoveCursor1Down()
        {
            ulong markCursor = 0;
            ulong markOtherCursor = 0;
            long otherCursorPos;
            this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(this.m_objPwMarkManager.Cursor1, ref markCursor);
            markCursor++;
            PwDomainUpDown1.DomainValue = markCursor;
            this.m_cPwLeftMarkBarCtrl.SetMarkDataValue(this.m_objPwMarkManager.Cursor1, markCursor);
            this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(this.m_objPwMarkManager.Cursor2, ref markOtherCursor);
            otherCursorPos = (long)markOtherCursor;
            MaintainDeltatimeLock(GetActiveCursor(), ref otherCursorPos);
        }

        /// <summary>
        /// Same steps as MoveCursor1Down, applied to cursor 2.
        /// </summary>
        private void MoveCursor2Down()
        {
            ulong markCursor = 0;
            ulong markOtherCursor = 0;
            long otherCursorPos;
            this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(this.m_objPwMarkManager.Cursor2, ref markCursor);
            markCursor++;
            PwDomainUpDown2.DomainValue = markCursor;
            this.m_cPwLeftMarkBarCtrl.SetMarkDataValue(this.m_objPwMarkManager.Cursor2, markCursor);
            this.m_cPwLeftMarkBarCtrl.GetMarkDataValue(this.m_objPwMarkManager.Cursor1, ref markOtherCursor);
            otherCursorPos = (long)markOtherCursor;
            MaintainDeltatimeLock(GetActiveCursor(), ref otherCursorPos);
        }

        /// <summary>
        /// Moves a cursor to a timestamp: its current position and the time go to
        /// GetCursorPositionFromTimeStamp, and the result is written to the mark bar. With the
        /// delta lock on, LockCursors runs before CalculateCursorDeltaTime. An ID other than the
        /// two cursors starts the lookup from position 0, and a negative result makes
        /// Convert.ToUInt64 throw.
        /// </summary>
        public void MoveCursor(ref int p_nCursorID, ref decimal p_nTimestamp)
        {
            ulong nCurrPos = 0;
            if (p_nCursorID == m_objPwMarkManager.Cursor1)
            {
                m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor1, ref nCurrPos);
            }
            else if (p_nCursorID == m_objPwMarkManager.Cursor2)
            {
                m_cPwLeftMarkBarCtrl.GetMarkDataValue(m_objPwMarkManager.Cursor2, ref nCurrPos);
            }

            if ((m_objPwData != null) && (nCurrPos >= 0))
            {
                long nCurrentCursor = this.m_objPwData.GetCursorPositionFromTimeStamp(ref nCurrPos, ref p_nTimestamp);
                ulong uCurrCursor = Convert.ToUInt64(nCurrentCursor);
                this.m_cPwLeftMarkBarCtrl.SetMarkDataValue(p_nCursorID, uCurrCursor);
                if (m_cLockDeltaTimeCheckBox.Checked == true)
                {
                    LockCursors(p_nCursorID);
                }
                CalculateCursorDeltaTime(p_nCursorID, ref nCurrentCursor);
            }
        }

        /// <summary>
        /// Checks that the text is all digits and, as a side effect, rebuilds m_sValidString for
        /// ValidateEnteredTextForCursor. Leading digits are copied; at the first other character it
        /// returns false, first setting m_sValidString to "0" when that character is at index 0 or
        /// has code 95. Examples: "42x7" leaves "42" and "x42" leaves "0". Empty text returns true
        /// and leaves m_sValidString empty.
        /// </summary>
        private bool IsValidText(string p_nText)
        {
            string sText = "";
            char sChar = ' ';
            int nLength = 0;
            ulong nIntChar = 0;
            sText = p_nText;
            nLength = sText.Length;
            this.m_sValidString = "";
            for (int i = 0; i < nLength; i++)
            {
                sChar = sText[i];
                // The character code is read directly, so any char value is accepted.
                nIntChar = sChar;
                if ((sChar >= '0') && (sChar <= '9'))
                {
                    this.m_sValidString = this.m_sValidString + sChar;
                }
                else
                {
                    if (i == 0)
                    {
                        m_sValidString = "0";
                    }
                    else if (nIntChar == 95)
                    {
                        m_sValidString = "0";
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Normalises a time entry to its digits, '-' and '.' followed by a unit suffix. Characters
        /// are kept in order until the first lowercase p, n, u or m, which picks the unit and ends
        /// the scan; other characters are dropped, and with no unit letter the suffix is "s".
        /// Examples: "12.5 ns" gives "12.5ns", "3m4" gives "3ms", "1x2" gives "12s", and null or
        /// text with nothing kept gives "s".
        /// </summary>
        private string CheckForTimeUnitValidity(string l_sText)
        {
            char sCheckChar = ' ';
            char sUnitChar = ' ';
            string sUnit = null;
            string sNewUnit = null;
            int i = 0;
            if (l_sText == null)
            {
                l_sText = "";
            }
            for (i = 0; i < l_sText.Length; i++)
            {
                if (((l_sText[i] >= '0') && (l_sText[i] <= '9')) || (l_sText[i] == '-') || (l_sText[i] == '.'))
                {
                    sNewUnit = sNewUnit + l_sText[i];
                }
                if ((l_sText[i] >= 'a') && (l_sText[i] <= 'z'))
                {
                    sCheckChar = l_sText[i];
                    if ((sCheckChar == 'p') || (sCheckChar == 'n') || (sCheckChar == 'u') || (sCheckChar == 'm'))
                    {
                        sUnitChar = sCheckChar;
                        break;
                    }
                }
            }
            if (sUnitChar == 'p')
            {
                sUnit = "ps";
            }
            else if (sUnitChar == 'n')
            {
                sUnit = "ns";
            }
            else if (sUnitChar == 'u')
            {
                sUnit = "us";
            }
            else if (sUnitChar == 'm')
            {
                sUnit = "ms";
            }
            else if (sUnitChar == 's')
            {
                sUnit = "s";
            }
            else
            {
                sUnit = "s";
            }
            return (sNewUnit + sUnit);
        }

        private void EnableAllPanelButtons()
        {
            m_cMinPacketViewToolBarBtn.Enabled = true;
            m_cMinDecodeViewToolBarBtn.Enabled = true;
            m_cMinHexViewToolBarBtn.Enabled = true;
        }

        /// <summary>
        /// Shrinks the hex pane to MINHEXVIEWHEIGHT and sizes the others from a third of the height
        /// left after both toolbars: the packet pane gets one and a half thirds and the decode pane
        /// one and a third, with integer division. Example: 840 left gives thirds of 280, a packet
        /// pane of 420 and a decode pane of 373.
        /// </summary>
        private void MinHexView()
        {
            int nMiddlePart = 0;
            nMiddlePart = (this.Height - m_cPwToolBar.Height - PwCursorToolBar.Height) / 3;
            PwPacketViewPanel.Height = nMiddlePart + (nMiddlePart / 2);
            PwDecodeViewPanel.Height = nMiddlePart + (nMiddlePart / 3);
            PwHexViewPanel.Height = MINHEXVIEWHEIGHT;
        }

        /// <summary>
        /// Collapses the decode pane to its title label's height and gives the packet and hex panes
        /// one and a half thirds each, computed as in MinHexView.
        /// </summary>
        private void MinDecodeView()
        {
            int nMiddlePart = 0;
            nMiddlePart = (this.Height - m_cPwToolBar.Height - PwCursorToolBar.Height) / 3;
            PwPacketViewPanel.Height = nMiddlePart + (nMiddlePart / 2);
            PwDecodeViewPanel.Height = m_cDecodeViewTitleLabel.Height;
            PwHexViewPanel.Height = nMiddlePart + (nMiddlePart / 2);
        }

        /// <summary>
        /// Mirrors MinHexView, holding the packet pane at MINPACKETVIEWHEIGHT and sizing the hex
        /// and decode panes from the thirds.
        /// </summary>
        private void MinPacketView()
        {
            int nMiddlePart = 0;
            nMiddlePart = (this.Height - m_cPwToolBar.Height - PwCursorToolBar.Height) / 3;
            PwHexViewPanel.Height = nMiddlePart + (nMiddlePart / 2);
            PwDecodeViewPanel.Height = nMiddlePart + (nMiddlePart / 3);
            PwPacketViewPanel.Height = MINPACKETVIEWHEIGHT;
        }

        /// <summary>
        /// Gives the packet pane everything left after the toolbars, both splitters and the decode
        /// and hex minimum constants, while the decode and hex panes take their title labels'
        /// heights.
        /// </summary>
        private void MinHexandDecodeView()
        {
            PwPacketViewPanel.Height = this.Height - m_cPwToolBar.Height - PwCursorToolBar.Height - PwSplitter1.Height - PwSplitter2.Height - MINDECODEVIEWHEIGHT - MINHEXVIEWHEIGHT;
            PwDecodeViewPanel.Height = m_cDecodeViewTitleLabel.Height;
            PwHexViewPanel.Height = m_cHexViewTitleLabel.Height;
        }

        /// <summary>
        /// The hex pane takes the remainder after the toolbars, the splitters and both minimum
        /// constants; the decode and packet panes are held at their constants.
        /// </summary>
        private void MinPacketandDecodeView()
        {
            PwHexViewPanel.Height = this.Height - m_cPwToolBar.Height - PwCursorToolBar.Height - PwSplitter1.Height - PwSplitter2.Height - MINDECODEVIEWHEIGHT - MINPACKETVIEWHEIGHT;
            PwDecodeViewPanel.Height = MINDECODEVIEWHEIGHT;
            PwPacketViewPanel.Height = MINPACKETVIEWHEIGHT;
        }

        /// <summary>
        /// Same pattern, with the decode pane taking the remainder.
        /// </summary>
        private void MinPacketandHexView()
        {
            PwDecodeViewPanel.Height = this.Height - m_cPwToolBar.Height - PwCursorToolBar.Height - PwSplitter1.Height - PwSplitter2.Height - MINHEXVIEWHEIGHT - MINPACKETVIEWHEIGHT;
            PwHexViewPanel.Height = MINHEXVIEWHEIGHT;
            PwPacketViewPanel.Height = MINPACKETVIEWHEIGHT;
        }

        /// <summary>
        /// Splits the height left after both toolbars into three equal integer parts; splitter
        /// heights are not subtracted here.
        /// </summary>
        private void ShowAllPanes()
        {
            int nMiddlePart = 0;
            nMiddlePart = (this.Height - m_cPwToolBar.Height - PwCursorToolBar.Height) / 3;
            PwDecodeViewPanel.Height = nMiddlePart;
            PwPacketViewPanel.Height = nMiddlePart;
            PwHexViewPanel.Height = nMiddlePart;
        }

        /// <summary>
        /// Picks a layout from the three minimise buttons. Pairs are tested before single buttons,
        /// so with all three pushed the packet-and-hex layout is used, and with none pushed all
        /// panes are shown.
        /// </summary>
        private void CheckMinButtonStatus()
        {
            if (m_cMinPacketViewToolBarBtn.Pushed == true && m_cMinHexViewToolBarBtn.Pushed == true)
            {
                this.MinPacketandHexView();
            }
            else if (m_cMinPacketViewToolBarBtn.Pushed == true && m_cMinDecodeViewToolBarBtn.Pushed == true)
            {
                this.MinPacketandDecodeView();
            }
            else if (m_cMinHexViewToolBarBtn.Pushed == true && m_cMinDecodeViewToolBarBtn.Pushed == true)
            {
                this.MinHexandDecodeView();
            }
            else if (m_cMinPacketViewToolBarBtn.Pushed == true)
            {
                this.MinPacketView();
            }
            else if (m_cMinDecodeViewToolBarBtn.Pushed == true)
            {
                this.MinDecodeView();
            }
            else if (m_cMinHexViewToolBarBtn.Pushed == true)
            {
                this.MinHexView();
            }
            else
            {
                this.ShowAllPanes();
            }
        }

        /// <summary>
        /// Adds a magenta area mark at the selected packet, named after the first free mark number.
        /// Undo is then enabled and the last operation is recorded as UNDO_ADD_MARK.
        /// </summary>
        private void AddUserMark()
        {
            int nMarkId = 0;
            int nMarkStart = 1;
            ulong nCurIdx = 0;
            nCurIdx = gridPacView.GetSelectedIndex();
            m_objPwMarkManager.GetEmptyMark(ref nMarkStart);
            // The bar's AddMark returns the ID that keys the manager record, so the bar mark is
            // created first.
            nMarkId = m_cPwLeftMarkBarCtrl.AddMark("Mark " + nMarkStart, MarkTypes.Mark, nCurIdx, Color.Magenta, true);
            // FromArgb(0xff, 0, 0xff) has the same ARGB value as Color.Magenta, so the bar and the
            // manager hold the same colour.
            m_objPwMarkManager.CreateUserDefinedMark("Mark " + nMarkStart, Color.FromArgb(0xff, 0, 0xff), nMarkId, nCurIdx, true);
            this.SetActiveCursor(nMarkId);
            nMarkStart++;
            this.m_cPwLeftMarkBarCtrl.Invalidate();
            this.m_cPwMoveSelMarkCxtMenu.Enabled = true;
            this.PwDelMarksMenu.Enabled = true;
            this.m_cPwSendToBackCxtMenu.Enabled = true;
            this.PwSendToBackMenu.Enabled = true;
            this.PwUndoMenu.Enabled = true;
            this.DisableCutCopyMenus();
            this.m_nPrevOperation = UNDO_ADD_MARK;
        }

        /// <summary>
        /// Stores the active mark's position, name, colour, hairline setting and ID in the
        /// copied-mark fields that PasteMark reads, enables the paste menu, and backs the mark up
        /// in the manager.
        /// </summary>
        private void CopyMark()
        {
            if (m_cPwPasteMarkCxtMenu.Enabled == false)
            {
                m_cPwPasteMarkCxtMenu.Enabled = true;
            }
            m_objPwMarkManager.GetMarkById(GetActiveCursor());
            m_cPwLeftMarkBarCtrl.GetMarkDataValue(GetActiveCursor(), ref m_nCutMarkPosition);
            m_sCopiedMarkName = m_cPwLeftMarkBarCtrl.GetMarkName(GetActiveCursor());
            m_cPwLeftMarkBarCtrl.GetColor(GetActiveCursor(), ref m_nCopiedLeftMarkColor);
            m_bCopiedMarkShowHairline = m_cPwLeftMarkBarCtrl.GetMarkShowHairline(GetActiveCursor());
            m_nCopiedmarkID = GetActiveCursor();
            m_objPwMarkManager.BackUpDeletedMark(GetActiveCursor());
        }

        /// <summary>
        /// The backup runs first, while the mark still exists on the bar and in the manager; each
        /// step reads the active cursor again.
        /// </summary>
        private void DeleteMark()
        {
            this.m_objPwMarkManager.BackUpDeletedMark(GetActiveCursor());
            this.m_cPwLeftMarkBarCtrl.DeleteMark(GetActiveCursor());
            this.m_objPwMarkManager.DeleteMark(GetActiveCursor());
        }

        /// <summary>
        /// Pastes the copied mark at the position from GetCenterIndex. While m_bFirstPaste is set
        /// the copied name is reused and the flag is cleared; later pastes are named "Mark" plus
        /// the number from GetEmptyMark with no space, for example "Mark3". A manager record is
        /// created only when the bar returns an ID other than -1.
        /// </summary>
        private void PasteMark()
        {
            ulong nPosition = 0;
            int nMarkID = 0;
            int nMarkCount = 0;
            string strCopiedMarkName = "Mark";
            nPosition = GetCenterIndex();
            if (m_bFirstPaste == true)
            {
                strCopiedMarkName = m_sCopiedMarkName;
                m_bFirstPaste = false;
            }
            else
            {
                this.m_objPwMarkManager.GetEmptyMark(ref nMarkCount);
                strCopiedMarkName = string.Concat("Mark", nMarkCount);
            }
            nMarkID = this.m_cPwLeftMarkBarCtrl.AddMark(strCopiedMarkName, MarkTypes.Mark, nPosition, m_nCopiedLeftMarkColor, m_bCopiedMarkShowHairline);
            if (-1 != nMarkID)
            {
                this.m_objPwMarkManager.CreateUserDefinedMark(strCopiedMarkName, m_nCopiedLeftMarkColor, nMarkID, nPosition, m_bCopiedMarkShowHairline);
            }
            SetMarkSelection(nMarkID);
        }

        /// <summary>
        /// Makes the mark the active cursor, caches its manager record in m_objSelectedMark and
        /// highlights it on the bar.
        /// </summary>
        private void SetMarkSelection(int p_nMarkId)
        {
            SetActiveCursor(p_nMarkId);
            m_objSelectedMark = m_objPwMarkManager.GetMarkById(p_nMarkId);
            m_cPwLeftMarkBarCtrl.SelectMark(p_nMarkId);
        }

        /// <summary>
        /// Pushes each manager mark's colour, name and hairline flag onto the bar. The loop index
        /// only walks the manager's list; the bar is addressed by each mark's MarkId.
        /// </summary>
        private void ApplyMarkColors()
        {
            int i = 0;
            for (i = 0; i < m_objPwMarkManager.GetMarkCount(); i++)
            {
                System.Drawing.Color temp_color = this.m_objPwMarkManager.GetMark(i).MarkColor;
                PwMark objPwMark = this.m_objPwMarkManager.GetMark(i);
                int id = objPwMark.MarkId;
                this.m_cPwLeftMarkBarCtrl.SetColor(id, temp_color);
                this.m_cPwLeftMarkBarCtrl.SetMarkName(id, objPwMark.MarkName);
                if (objPwMark.ShowHairLine == false)
                {
                    this.m_cPwLeftMarkBarCtrl.SetShowHairline(id, false);
                }
                else
                {
                    this.m_cPwLeftMarkBarCtrl.SetShowHairline(id, true);
                }
            }
        }

        /// <summary>
        /// Keeps the mark bars in step with the packet grid's scroll window. For example a first
        /// visible row of 40 with 25 visible rows gives DataStart 40 and DataEnd 65, against a
        /// DataRange of the packet count. Positions are recalculated before Invalidate and Update,
        /// so the immediate repaint uses them.
        /// </summary>
        private void UpdateGridChangesToMark()
        {
            this.m_cPwLeftMarkBarCtrl.DataStart = gridPacView.FirstRowVisible;
            this.m_cPwLeftMarkBarCtrl.DataEnd = this.m_cPwLeftMarkBarCtrl.DataStart + gridPacView.VisibleRowsCount;
            this.m_cPwLeftMarkBarCtrl.DataRange = m_nPacketCnt;
            this.m_cPwLeftMarkBarCtrl.SkipRegionWidth = (int)this.gridPacView.ColumnHeaderHeight + (int)this.gridPacView.HScrollHeight + this.gridPacView.LastRowVisibleSize + 2;
            this.m_cPwRightMarkBarCtrl.SkipRegionWidth = (int)this.gridPacView.HScrollHeight * 3;
            this.m_cPwLeftMarkBarCtrl.UpdateMarkPositions();
            this.m_cPwRightMarkBarCtrl.UpdateMarkPositions();
            this.m_cPwLeftMarkBarCtrl.Invalidate();
            this.m_cPwRightMarkBarCtrl.Invalidate();
            this.m_cPwLeftMarkBarCtrl.Update();
            this.m_cPwRightMarkBarCtrl.Update();
        }
    }
}
