/*
 * Handles cursor placement and the edit menu for the graph display area. The Move...Here methods
 * put cursor 1 or 2 at the stored mouse position on the top (X) mark bar, the left (Y) mark bar,
 * or both. Each then bolds the matching X/Y labels, applies lock-delta when its check box is
 * ticked, updates locked windows, refreshes the value up-down boxes, stores the mark position and
 * repaints. Keyboard cursor moves read the active cursor from a mark bar and reuse the up/down
 * button handlers. Cut, Copy and Paste act first on whichever of the six value boxes holds focus,
 * and only then on the selected mark or series, so focus outranks selection.
 */
#region NameSpaces
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using CommLib;
using CommLib.Enums;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.Common;
using GraphWindow.Model;
using Marks;

#endregion

namespace GraphWindow.Forms
{
    /// <summary>
    /// Provides a display area for showing the active data series.
    /// </summary>
    public partial class DataDisplayArea : System.Windows.Forms.UserControl
    {
        #region Marks

        /// <summary>
        /// To update the Left mark values
        /// </summary>
        /// <param name="p_nSelectedMarkID">selected sample Id</param>
        private void UpdateLeftCursorPositionToY1andY2DomainUpDown(int p_nSelectedMarkID)
        {
            long nDataValue=0;
            ulong nSampleNumber=0;
            m_bUpDownBtnClick = true;
            int nSelectedMarkId=p_nSelectedMarkID;

            double YMark1Val = 0;
            double YMark2Val = 0;
            double YDeltaVal = 0;

            // Both cursors are read through the same ref variable, so each result is copied into
            // its own double before the next read overwrites it.
            GetLeftMarkDataValue(m_objGwMarksManager.Cursor1, ref nDataValue);
            YMark1Val = (double)nDataValue;
            GetLeftMarkDataValue(m_objGwMarksManager.Cursor2, ref nDataValue);
            YMark2Val = (double)nDataValue;
            
            // Only the first series that has data decides how the values are shown. If there is no
            // such series, or its Y axis is not row/line numbers, the raw mark values go to the
            // boxes unchanged.
            GwSeries objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();
            GwData objGwData = null;
            // For a row/line-number Y axis, each raw mark value is passed to GetFilteredSample.
            // The sample number it writes back replaces the raw value, so the boxes show that
            // number instead of the raw data value.
            if (objGwSeries != null && objGwSeries.YAxisInfo == AxisType.RowLineNumber)
            {
                objGwData = objGwSeries.YGwData;
                objGwData.GetFilteredSample((ulong)YMark1Val, ref nSampleNumber);
                YMark1Val = (double)nSampleNumber;
                objGwData.GetFilteredSample((ulong)YMark2Val, ref nSampleNumber);
                YMark2Val = (double)nSampleNumber;
            }
            // Both boxes are written in either branch; only the order differs, with the selected
            // cursor's box set first. An ID that matches neither cursor leaves both boxes
            // untouched, yet the delta and the stored previous values below are still updated.
            if (nSelectedMarkId == m_objGwMarksManager.Cursor1)
            {                
                m_cY1DomainUpDown.DomainValue = YMark1Val;
                m_cY2DomainUpDown.DomainValue = YMark2Val;
            }
            else if (nSelectedMarkId == m_objGwMarksManager.Cursor2)
            {
                m_cY2DomainUpDown.DomainValue = YMark2Val;
                m_cY1DomainUpDown.DomainValue = YMark1Val;
            }
            // GetYDeltavalue gets both values truncated to long, so any fractional part is dropped
            // before the delta is taken. The three m_d fields then cache exactly what was just
            // shown in the Y1, Y2 and delta boxes.
            YDeltaVal = GetYDeltavalue((long)YMark1Val, (long)YMark2Val);
            m_cYDeltaDomainUpDown.DomainValue = YDeltaVal;
            m_dYPreviousDelta = YDeltaVal;
            m_dY1PreDomainValue = YMark1Val;
            m_dY2PreDomainValue = YMark2Val;
            m_cDisplayAreaPictureBox.Invalidate();
        }

        #region Common to Single and Multiple views
        /// <summary>
        /// Returns Next or previous TimeStamp for X,which keeps track on selected Cursor.
        /// </summary>
        /// <param name="l_nDataValue">sample id</param>
        /// <param name="p_bDirection">cursor movement</param>
        /// <param name="p_nAxisType">origin of mark 0-x,1-y</param>
        private void GetNextOrPreviousTimeStamp(ref long l_nDataValue, Boolean p_bDirection,
                                                            GraphAxisType p_nAxisType)
        {
            // l_nDataValue is both input and output. The current value is turned into a decimal,
            // snapped to the sample on or before it, and then replaced by the absolute time stamp
            // of the next or previous sample.
            var iDataMultiple = new decimal(l_nDataValue);
            Zalrotor.LogicAnalyzer.Common.DataSetValue eDataSet;
            decimal dTimeStampValue = 0;
            long nSampleNumber = 0;
           
            // The axis argument picks the X or the Y data of the first series with data. With no
            // such series, or an axis that is neither X nor Y, tempGwData stays null and
            // l_nDataValue is returned unchanged.
            GwSeries objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();
            GwData tempGwData = null;
            if (null != objGwSeries)
            {
                if (p_nAxisType == GraphAxisType.XAXIS)
                {
                    tempGwData = objGwSeries.XGwData;
                }
                else if (p_nAxisType == GraphAxisType.YAXIS)
                {
                    tempGwData = objGwSeries.YGwData;
                }
            }
            if (null != tempGwData)
            {
                // The record access object for the chosen axis supplies the data set that the
                // sample lookup searches.
                eDataSet = (p_nAxisType == GraphAxisType.XAXIS) ? m_iXRecordAccess.DataSet : m_iYRecordAccess.DataSet;
                Zalrotor.LogicAnalyzer.Common.IAcquisitionData iAcqData = (p_nAxisType == GraphAxisType.XAXIS) ? m_iAcquisitionData : m_iAcquisitionData;
                // GetSampleOnOrBefore returns the sample index and also overwrites iDataMultiple
                // through its out argument; only the returned index is used afterwards.
                nSampleNumber = iAcqData.GetSampleOnOrBefore(iDataMultiple, eDataSet, out iDataMultiple);
                // true steps one sample forward and false one sample back. For example, if the
                // sample on or before the value is 10, true yields the time stamp of sample 11 and
                // false that of sample 9, each truncated from decimal to long.
                if (p_bDirection)
                {
                    dTimeStampValue = (decimal)tempGwData.GetAbsoluteTimeStampData((ulong)(nSampleNumber + 1));
                    l_nDataValue = (long)dTimeStampValue;
                }
                else if (!p_bDirection)
                {
                    dTimeStampValue = (decimal)tempGwData.GetAbsoluteTimeStampData((ulong)(nSampleNumber - 1));
                    l_nDataValue = (long)dTimeStampValue;
                }
            }
        }

        /// <summary>
        /// Gets the mark at the specified ID.
        /// </summary>
        /// <param name="p_nMarkID">The mark ID.</param>
        /// <returns>The mark.</returns>
        public long GetMarkDataValue(int p_nMarkID, GraphAxisType p_eGraphAxisType)
        {
            // X marks are read from the top bar and Y marks from the left bar. Any other axis
            // value skips both reads and returns 0.
            long nDataValue = 0;
            switch (p_eGraphAxisType)
            {
                case GraphAxisType.XAXIS:
                    GetTopMarkDataValue(p_nMarkID, ref nDataValue);
                    break;
                case GraphAxisType.YAXIS:
                    GetLeftMarkDataValue(p_nMarkID, ref nDataValue);
                    break;
            }
            return nDataValue;
        }


        #endregion // Common to Single and Multiple views


        #region Cursors

        #region Common to Single and Multiple views
        /// <summary>
        /// Move the selected vertical and horizontal marker to the current mouse location
        /// </summary>
        public void MoveSelectedMarkHere()
        {
            // b_TypeOfMarker stays false unless the selected ID is cursor 1 or cursor 2. Other
            // marks skip the styling, activation and lock handling, but still get their boxes
            // updated and their position stored below.
            bool b_TypeOfMarker = false;
            // SetTopLeftMarkPosition runs for every selection, before any cursor-specific work.
            SetTopLeftMarkPosition();
            if (m_nSelectedCursorID == m_objGwMarksManager.Cursor1)
            {
                // Bold marks which cursor's X and Y labels are active, and the other cursor's
                // labels are set back to regular; the same pattern recurs in every move method
                // below.
                m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                        GraphicsUnit.Point, ((byte)(0)));
                m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                      GraphicsUnit.Point, ((byte)(0)));
                m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                      GraphicsUnit.Point, ((byte)(0)));
                m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                      GraphicsUnit.Point, ((byte)(0)));
                b_TypeOfMarker = true;
                
                
                SetActiveCursor1();
            }
            else if (m_nSelectedCursorID == m_objGwMarksManager.Cursor2)
            {
                m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                     GraphicsUnit.Point, ((byte)(0)));
                m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                     GraphicsUnit.Point, ((byte)(0)));
                m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                      GraphicsUnit.Point, ((byte)(0)));
                m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                      GraphicsUnit.Point, ((byte)(0)));
                b_TypeOfMarker = true;
                
                SetActiveCursor2();
            }//if(m_nSelectedCursorID == m_objGwMarksManager.Cursor1)
            if (b_TypeOfMarker)
            {
                // With lock delta ticked, the X and Y deltas are both locked. SetActiveCursor1 and
                // SetActiveCursor2 then run in that order, whichever cursor was selected.
                if (m_cLDValuesChkBox.Checked == true)
                {
                    LockDelta();
                    LockYDelta();

                    SetActiveCursor1();
                    SetActiveCursor2();

                }
                // Locked windows are updated on both axes whether or not lock delta is ticked.
                LockWindowsWithLockDelta(GraphAxisType.XAXIS);
                LockWindowsWithLockDelta(GraphAxisType.YAXIS);
            }
            // The X boxes are refreshed before the Y boxes, both keyed by the selected ID. Only
            // then is the position stored and the area repainted.
            UpdateTopCursorPositionToX1andX2DomainUpDown(m_nSelectedCursorID);
            UpdateLeftCursorPositionToY1andY2DomainUpDown(m_nSelectedCursorID);
            StoreMarkPos(m_nSelectedCursorID);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Move the vertical marker 1 to the current mouse location
        /// </summary>
        public void MoveVerCur1Here()
        {

            // Only the top bar changes here, at the stored mouse X position m_nXPos, and X is
            // recorded as the last scroll type.
            m_eLastScrollType = ScrollType.XAxis;
            m_cTopMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor1, m_nXPos);
            m_cTopMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor1);

            // Only the X delta is locked for a vertical-cursor move; the Y side is left alone.
            if (m_cLDValuesChkBox.Checked == true)
            {
                LockDelta();
            }
            LockWindowsWithLockDelta(GraphAxisType.XAXIS);
            UpdateTopCursorPositionToX1andX2DomainUpDown(m_objGwMarksManager.Cursor1);
            m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                   GraphicsUnit.Point, ((byte)(0)));
            m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
               GraphicsUnit.Point, ((byte)(0)));

            // StoreMarkPos receives m_nSelectedCursorID, not Cursor1, so the stored entry follows
            // whichever cursor was selected before this call.
            StoreMarkPos(m_nSelectedCursorID);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Move the vertical marker 2 to the current mouse location
        /// </summary>
        public void MoveVerCur2Here()
        {
            // Same steps as MoveVerCur1Here, applied to cursor 2; here X2 becomes bold and X1
            // regular.
            m_eLastScrollType = ScrollType.XAxis;
            m_cTopMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor2, m_nXPos);
            m_cTopMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor2);
            if (m_cLDValuesChkBox.Checked == true)
            {
                LockDelta();
            }
            LockWindowsWithLockDelta(GraphAxisType.XAXIS);
            UpdateTopCursorPositionToX1andX2DomainUpDown(m_objGwMarksManager.Cursor2);
            m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                   GraphicsUnit.Point, ((byte)(0)));
            m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
               GraphicsUnit.Point, ((byte)(0)));

            StoreMarkPos(m_nSelectedCursorID);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Move the horizontal marker 1 to the current mouse location
        /// </summary>
        public void MoveHorCur1Here()
        {
            // Y-axis counterpart of MoveVerCur1Here: the left bar places cursor 1 at m_nYPos, only
            // the Y delta is locked, and only the Y boxes are refreshed.
            m_eLastScrollType = ScrollType.YAxis;
            m_cLeftMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor1, m_nYPos);
            m_cLeftMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor1);
            if (m_cLDValuesChkBox.Checked == true)
            {
                LockYDelta();
            }
            LockWindowsWithLockDelta(GraphAxisType.YAXIS);
            UpdateLeftCursorPositionToY1andY2DomainUpDown(m_objGwMarksManager.Cursor1);
            m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                      GraphicsUnit.Point, ((byte)(0)));
            m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                  GraphicsUnit.Point, ((byte)(0)));

            // As in the vertical moves, the stored position is keyed by m_nSelectedCursorID rather
            // than by the cursor just moved.
            StoreMarkPos(m_nSelectedCursorID);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Move the horizontal marker 2 to the current mouse location
        /// </summary>
        public void MoveHorCur2Here()
        {
            // Cursor 2 is passed in the cursor-changed event below. It is raised only when the Y
            // axis can be locked.
            int HorCurID = m_objGwMarksManager.Cursor2;

            // Up to StoreMarkPos the steps match MoveHorCur1Here with cursor 2. The cursor-changed
            // event is raised after the position has been stored and before the repaint.
            m_eLastScrollType = ScrollType.YAxis;
            m_cLeftMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor2, m_nYPos);
            m_cLeftMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor2);
            if (m_cLDValuesChkBox.Checked == true)
            {
                LockYDelta();
            }
            LockWindowsWithLockDelta(GraphAxisType.YAXIS);
            UpdateLeftCursorPositionToY1andY2DomainUpDown(m_objGwMarksManager.Cursor2);
            m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                  GraphicsUnit.Point, ((byte)(0)));
            m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                  GraphicsUnit.Point, ((byte)(0)));

            StoreMarkPos(m_nSelectedCursorID);
            if (m_objGwSeriesManager.CanLockYAxis())
            {
                GraphWindowForm.TriggerCursorChanged(LockType.Cursor, HorCurID);
            }
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Move the horizontal and vertical marker 1 to the current mouse location
        /// </summary>
        public void MoveHorVerCur1Here()
        {
            // Both axes move, so the last scroll type is None. ActivateCursor1Marks takes the
            // place of the direct SetMarkPosition calls used by the single-axis moves.
            m_eLastScrollType = ScrollType.None;
            ActivateCursor1Marks();

            m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                  GraphicsUnit.Point, ((byte)(0)));
            m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                  GraphicsUnit.Point, ((byte)(0)));
            m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                  GraphicsUnit.Point, ((byte)(0)));
            m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                  GraphicsUnit.Point, ((byte)(0)));
           
            // Both deltas are locked when the box is ticked, and locked windows are updated on
            // both axes either way.
            if (m_cLDValuesChkBox.Checked == true)
            {
                LockDelta();
                LockYDelta();
            }

            LockWindowsWithLockDelta(GraphAxisType.XAXIS);
            LockWindowsWithLockDelta(GraphAxisType.YAXIS);
            // Unlike the single-axis moves, StoreMarkPos is given Cursor1 itself rather than
            // m_nSelectedCursorID.
            UpdateTopCursorPositionToX1andX2DomainUpDown(m_objGwMarksManager.Cursor1);
            UpdateLeftCursorPositionToY1andY2DomainUpDown(m_objGwMarksManager.Cursor1);
            StoreMarkPos(m_objGwMarksManager.Cursor1);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Move the horizontal and vertical marker 2 to the current mouse location
        /// </summary>
        public void MoveHorVerCur2Here()
        {
            // Mirror of MoveHorVerCur1Here for cursor 2: X2 and Y2 become bold, and Cursor2 keys
            // the box updates and the stored position.
            m_eLastScrollType = ScrollType.None;
            ActivateCursor2Marks();

            m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                  GraphicsUnit.Point, ((byte)(0)));
            m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                  GraphicsUnit.Point, ((byte)(0)));
            m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                  GraphicsUnit.Point, ((byte)(0)));
            m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                  GraphicsUnit.Point, ((byte)(0)));
                       
            if (m_cLDValuesChkBox.Checked == true)
            {
                LockDelta();
                LockYDelta();
            }

            LockWindowsWithLockDelta(GraphAxisType.XAXIS);
            LockWindowsWithLockDelta(GraphAxisType.YAXIS);
            UpdateTopCursorPositionToX1andX2DomainUpDown(m_objGwMarksManager.Cursor2);
            UpdateLeftCursorPositionToY1andY2DomainUpDown(m_objGwMarksManager.Cursor2);
            StoreMarkPos(m_objGwMarksManager.Cursor2);
            m_cDisplayAreaPictureBox.Invalidate();
        }
        #endregion // Common to Single and Multiple views

        #endregion // Cursors

        #region Common to Single and Multiple views
        /// <summary>
        /// Reset the mark domain controls.
        /// </summary>
        public void ResetDomainCtrls()
        {
            // Only the Text of the six boxes is set to "0"; DomainValue is not assigned, unlike
            // the cursor updates above, and nothing is repainted.
            m_cY1DomainUpDown.Text = "0";
            m_cY2DomainUpDown.Text = "0";
            m_cYDeltaDomainUpDown.Text = "0";
            m_cX1DomainUpDown.Text = "0";
            m_cX2DomainUpDown.Text = "0";
            m_cXDeltaDomainUpDown.Text = "0";
        }
        #endregion // Common to Single and Multiple views

        #endregion // Marks

        #region Common to Single and Multiple views
        #region Toolbar Controls
        /// <summary>
        /// Shows the graph toolbar.
        /// </summary>
        public void ShowGraphToolbar()
        {
            GraphWindowForm.GetGwToolbar.Show();
        }

        /// <summary>
        /// Hides the graph toolbar.
        /// </summary>
        public void HideGraphToolbar()
        {
            GraphWindowForm.GetGwToolbar.Hide();
        }

        /// <summary>
        /// Shows the cursor toolbar.
        /// </summary>
        public void ShowCursorToolbar()
        {
            // The cursor toolbar and all six value boxes are shown together before
            // InvokeCursorToolBarOperation runs. HideCursorToolbar mirrors this, so showing and
            // hiding end with the same call.
            m_cGwCursorToolBar.Show();
            m_cX1DomainUpDown.Show();
            m_cX2DomainUpDown.Show();
            m_cXDeltaDomainUpDown.Show();
            m_cY1DomainUpDown.Show();
            m_cY2DomainUpDown.Show();
            m_cYDeltaDomainUpDown.Show();
            InvokeCursorToolBarOperation();
        }

        /// <summary>
        /// Hides the cursor toolbar.
        /// </summary>
        public void HideCursorToolbar()
        {
            m_cGwCursorToolBar.Hide();
            m_cX1DomainUpDown.Hide();
            m_cX2DomainUpDown.Hide();
            m_cXDeltaDomainUpDown.Hide();
            m_cY1DomainUpDown.Hide();
            m_cY2DomainUpDown.Hide();
            m_cYDeltaDomainUpDown.Hide();
            InvokeCursorToolBarOperation();
        }
        #endregion // Toolbar Controls
        #endregion // Common to Single and Multiple views


        #region Common to Single and Multiple views

        #region Edit Menu Methods
        /// <summary>
        /// To perform cut operation
        /// </summary>
        public void Cut()
        {
            // Focus is tested box by box in a fixed order: X1, X2, X delta, Y1, Y2, Y delta. The
            // first focused box has its text put on the clipboard and cleared with ResetText. The
            // mark and series branches run only when no box has focus.
            if (m_cX1DomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cX1DomainUpDown.Text);
                m_cX1DomainUpDown.ResetText();
            }
            else if (m_cX2DomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cX2DomainUpDown.Text);
                m_cX2DomainUpDown.ResetText();
            }
            else if (m_cXDeltaDomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cXDeltaDomainUpDown.Text);
                m_cXDeltaDomainUpDown.ResetText();
            }
            else if (m_cY1DomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cY1DomainUpDown.Text);
                m_cY1DomainUpDown.ResetText();
            }
            else if (m_cY2DomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cY2DomainUpDown.Text);
                m_cY2DomainUpDown.ResetText();
            }
            else if (m_cYDeltaDomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cYDeltaDomainUpDown.Text);
                m_cYDeltaDomainUpDown.ResetText();
            }
            else if (SelectionType.Mark == m_eSelectionType)
            {
                // Only mark and series cuts enable Undo; cutting text from a value box does not.
                CutMark();          //To perform cut operation for marks
                GraphWindowForm.EnableUndoMenuItem();
            }
            else if (m_eSelectionType == SelectionType.Series)
            {
                CutSeries();                    //To perform cut operation for series
                GraphWindowForm.EnableUndoMenuItem();
            }
        }

        /// <summary>
        /// To perform copy operation
        /// </summary>
        public void Copy()
        {
            // Copy uses the same focus order as Cut but leaves the box text in place and never
            // enables Undo.
            if (m_cX1DomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cX1DomainUpDown.Text);
            }
            else if (m_cX2DomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cX2DomainUpDown.Text);
            }
            else if (m_cXDeltaDomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cXDeltaDomainUpDown.Text);
            }
            else if (m_cY1DomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cY1DomainUpDown.Text);
            }
            else if (m_cY2DomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cY2DomainUpDown.Text);
            }
            else if (m_cYDeltaDomainUpDown.ContainsFocus == true)
            {
                Clipboard.SetDataObject(m_cYDeltaDomainUpDown.Text);
            }
            else if (SelectionType.Mark == m_eSelectionType)
            {
                // Only marks of type Mark are copied; a selected mark of any other type leaves the
                // clipboard unchanged.
                GwMark objGwMarkValue = m_objGwMarksManager.GetMarkById(m_nSelectedMarkID);

                if (objGwMarkValue.Type == MarkTypes.Mark)
                {
                    CopyMark();     //To perform copy operation for marks
                }
            }
            else if (SelectionType.Series == m_eSelectionType)
            {
                // A series copy needs no type check; the selected series is copied as it stands.
                CopySeries();                   //To perform copy operation for series
            }

            // This check ends the chain above, so with no selection the bitmap is copied only
            // when no value box has focus.
            else if (m_eSelectionType == SelectionType.None)
            {
                // Reached only with no selection and no focused box: the display bitmap is copied
                // and the picture box repainted.
                InvokeCopyBitmapOperation();
                m_cDisplayAreaPictureBox.Invalidate();

            }
        }

        /// <summary>
        /// To perform paste operation
        /// </summary>
        public void Paste()
        {
            // Each box accepts clipboard text only when it parses as a double, using the current
            // culture. Then Text takes the string as typed and DomainValue the parsed number. For
            // example "12.5" sets Text to "12.5" and DomainValue to 12.5, while "abc" or a
            // clipboard with no text leaves the box unchanged.
            if (m_cX1DomainUpDown.ContainsFocus == true)
            {
                string strPastedString = null;
                IDataObject pasteObject = Clipboard.GetDataObject();
                if (pasteObject.GetDataPresent(DataFormats.StringFormat))
                {
                    strPastedString = (string)pasteObject.GetData(DataFormats.StringFormat);
                    double dPastedValue;
                    if (double.TryParse(strPastedString, out dPastedValue))
                    {
                        m_cX1DomainUpDown.Text = strPastedString;
                        m_cX1DomainUpDown.DomainValue = dPastedValue;
                    }
                }
            }
            else if (m_cX2DomainUpDown.ContainsFocus == true)
            {
                string strPastedString = null;
                IDataObject pasteObject = Clipboard.GetDataObject();
                if (pasteObject.GetDataPresent(DataFormats.StringFormat))
                {
                    strPastedString = (string)pasteObject.GetData(DataFormats.StringFormat);
                    double dPastedValue;
                    if (double.TryParse(strPastedString, out dPastedValue))
                    {
                        m_cX2DomainUpDown.Text = strPastedString;
                        m_cX2DomainUpDown.DomainValue = dPastedValue;
                    }
                }
            }
            else if (m_cXDeltaDomainUpDown.ContainsFocus == true)
            {
                // The delta boxes read the clipboard through GetTextFromClipboard. It returns null
                // when no string format is present, the same test the other boxes make inline.
                string strPastedValue = null;
                strPastedValue = GetTextFromClipboard();
                if (strPastedValue != null)
                {
                    double dPastedValue;
                    if (double.TryParse(strPastedValue, out dPastedValue))
                    {
                        m_cXDeltaDomainUpDown.Text = strPastedValue;
                        m_cXDeltaDomainUpDown.DomainValue = dPastedValue;
                    }
                }
            }
            else if (m_cY1DomainUpDown.ContainsFocus == true)
            {
                string strPastedString = null;
                IDataObject pasteObject = Clipboard.GetDataObject();
                if (pasteObject.GetDataPresent(DataFormats.StringFormat))
                {
                    strPastedString = (string)pasteObject.GetData(DataFormats.StringFormat);
                    double dPastedValue;
                    if (double.TryParse(strPastedString, out dPastedValue))
                    {
                        m_cY1DomainUpDown.Text = strPastedString;
                        m_cY1DomainUpDown.DomainValue = dPastedValue;
                    }
                }
            }
            else if (m_cY2DomainUpDown.ContainsFocus == true)
            {
                string strPastedString = null;
                IDataObject pasteObject = Clipboard.GetDataObject();
                if (pasteObject.GetDataPresent(DataFormats.StringFormat))
                {
                    strPastedString = (string)pasteObject.GetData(DataFormats.StringFormat);
                    double dPastedValue;
                    if (double.TryParse(strPastedString, out dPastedValue))
                    {
                        m_cY2DomainUpDown.Text = strPastedString;
                        m_cY2DomainUpDown.DomainValue = dPastedValue;
                    }
                }
            }
            else if (m_cYDeltaDomainUpDown.ContainsFocus == true)
            {
                string strPastedValue = null;
                strPastedValue = GetTextFromClipboard();
                if (strPastedValue != null)
                {
                    double dPastedValue;
                    if (double.TryParse(strPastedValue, out dPastedValue))
                    {
                        m_cYDeltaDomainUpDown.Text = strPastedValue;
                        m_cYDeltaDomainUpDown.DomainValue = dPastedValue;
                    }
                }
            }
            else if (SelectionType.Mark == m_eSelectionType)
            {
                // Mark and series pastes record Paste as the previous operation and enable Undo;
                // pastes into a value box do neither.
                PasteMark();            //To paste the selected mark 
                m_nPreviousOperation = (int)OperationEvent.Paste;
                GraphWindowForm.EnableUndoMenuItem();
            }
                          //To perform paste opereation for series
            else if (SelectionType.Series == m_eSelectionType)
            {
                PasteSeries();                  //To paste selected series 
                m_nPreviousOperation = (int)OperationEvent.Paste;
                GraphWindowForm.EnableUndoMenuItem();
            }
        }

        /// <summary>
        /// To perform delete operation
        /// </summary>
        public void Delete()
        {
            // Unlike Cut, Copy and Paste, Delete never looks at box focus, and it acts only on the
            // mark or series selection.
            if (SelectionType.Mark == m_eSelectionType)
            {
                DeleteMark(m_nSelectedMarkID);          //To perform delete operation for Cursors
            }
            else if (SelectionType.Series == m_eSelectionType)
            {
                RemoveSelectedSeries();         //To perform delete operation for series
            }
            // Undo is enabled and Delete recorded as the previous operation after either branch,
            // and also when nothing is selected.
            GraphWindowForm.EnableUndoMenuItem();
            PreviousOperation = (int)OperationEvent.Delete;
        }

        #endregion // Edit Methods
        #region Cursor Moves

        /// <summary>
        /// Moves the cursor up.
        /// </summary>
        public void MoveCursorUp()
        {
            // The active cursor is read from the left (Y) bar into m_nSelectedCursorID, so this
            // also changes the selection that later moves use. Up maps to the up-button handler of
            // that cursor's Y box.
            m_nSelectedCursorID = m_cLeftMarkBarCtrl.GetActiveCursor();

            if (m_nSelectedCursorID == m_objGwMarksManager.Cursor1)
            {
                Y1DomainUpButtonClick();
            }
            else if (m_nSelectedCursorID == m_objGwMarksManager.Cursor2)
            {
                Y2DomainUpButtonClick();
            }
            // When neither cursor is active on the bar, no handler runs and only the repaint
            // happens.
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Moves the cursor down.
        /// </summary>
        public void MoveCursorDown()
        {
            // Same pattern as MoveCursorUp, using the down-button handler of the active cursor's Y
            // box.
            m_nSelectedCursorID = m_cLeftMarkBarCtrl.GetActiveCursor();

            if (m_nSelectedCursorID == m_objGwMarksManager.Cursor1)
            {
                Y1DomainDownButtonClick();
            }
            else if (m_nSelectedCursorID == m_objGwMarksManager.Cursor2)
            {
                Y2DomainDownButtonClick();
            }
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Moves the cursor left.
        /// </summary>
        public void MoveCursorLeft()
        {
            // Left and right read the active cursor from the top (X) bar. Left uses the X
            // down-button handler and right the X up-button handler.
            m_nSelectedCursorID = m_cTopMarkBarCtrl.GetActiveCursor();

            if (m_nSelectedCursorID == m_objGwMarksManager.Cursor1)
            {
                X1DomainDownButtonClick();
            }
            else if (m_nSelectedCursorID == m_objGwMarksManager.Cursor2)
            {
                X2DomainDownButtonClick();
            }
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Moves the cursor right.
        /// </summary>
        public void MoveCursorRight()
        {
            m_nSelectedCursorID = m_cTopMarkBarCtrl.GetActiveCursor();

            if (m_nSelectedCursorID == m_objGwMarksManager.Cursor1)
            {
                X1DomainUpButtonClick();
            }
            else if (m_nSelectedCursorID == m_objGwMarksManager.Cursor2)
            {
                X2DomainUpButtonClick();
            }
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Get the text from clipboard
        /// </summary>
        /// <returns>Returns text string.</returns>
        private string GetTextFromClipboard()
        {
            // Returns the clipboard's string content, or null when no string format is present.
            string strCopyCommand = null;
            IDataObject pasteObject = Clipboard.GetDataObject();
            if (pasteObject.GetDataPresent(DataFormats.StringFormat))
            {
                strCopyCommand = (string)pasteObject.GetData(DataFormats.StringFormat);
                return strCopyCommand;
            }
            return strCopyCommand;
        }
        #endregion // Cursor Moves

        #region Event Handlers
        /// <summary>
        /// Enables the context menu items.
        /// </summary>
        public void EnableContextMenuItems()
        {
            // Unlike EnableDisableMarkControls, this enables the cursor and Add Mark items without
            // checking for series data.
            m_cMoveHorCur1CxtMenuItem.Enabled = true;
            m_cMoveHorCur2CxtMenuItem.Enabled = true;

            m_cVerCur1CxtMenuItem.Enabled = true;
            m_cVerCur2CxtMenuItem.Enabled = true;
            // The mark type is looked up on the top bar by m_nSelectedMarkID. Trigger and module
            // begin/end marks can never be moved from this menu; any other mark can only while a
            // mark is the current selection.
            MarkTypes objMarkType = m_cTopMarkBarCtrl.GetMarkTypesById(m_nSelectedMarkID);

            if (objMarkType == MarkTypes.System_Trigger || objMarkType == MarkTypes.Module_Trigger ||
                objMarkType == MarkTypes.Module_Begin || objMarkType == MarkTypes.Module_End)
            {
                m_cMoveSelectedMarkCxtMenuItem.Enabled = false;
            }
            else
            {
                if (m_eSelectionType == SelectionType.Mark)
                {
                    m_cMoveSelectedMarkCxtMenuItem.Enabled = true;
                }
                else
                {
                    m_cMoveSelectedMarkCxtMenuItem.Enabled = false;
                }
            }

            m_cHorVerCur1CxtMenuItem.Enabled = true;
            m_cHorVerCur2CxtMenuItem.Enabled = true;
            m_cAddMarkCxtMenuItem.Enabled = true;
        }

        /// <summary>
        /// Enables the disable mark controls.
        /// </summary>
        private void EnableDisableMarkControls()
        {
            // bEnable needs at least one series and a true result from
            // IsDataAvailableInSingleSeries; comparing with retVal is the same as testing for
            // true. It drives the form's Add Mark item and all the cursor items alike.
            bool retVal = true;
            bool bEnable = ((m_objGwSeriesManager.GetSeriesCount() > 0)
                            && (m_objGwSeriesManager.IsDataAvailableInSingleSeries() == retVal));

            GraphWindowForm.EnableAddMarkMenuItem = bEnable;

            m_cAddMarkCxtMenuItem.Enabled = bEnable;
            m_cMoveHorCur1CxtMenuItem.Enabled = bEnable;
            m_cMoveHorCur2CxtMenuItem.Enabled = bEnable;
            m_cVerCur1CxtMenuItem.Enabled = bEnable;
            m_cVerCur2CxtMenuItem.Enabled = bEnable;
            m_cHorVerCur1CxtMenuItem.Enabled = bEnable;
            m_cHorVerCur2CxtMenuItem.Enabled = bEnable;

            // For a None or Series selection bIsOperatableMark stays false. Move Selected Mark and
            // Send To Back are therefore enabled only for a selected mark while data is present;
            // for example, a mark selected with zero series leaves both disabled.
            bool bIsOperatableMark = false;

            if (m_eSelectionType == SelectionType.Mark)
            {
                bIsOperatableMark = true;
            }
            else if (m_eSelectionType == SelectionType.Series)
            {
                bIsOperatableMark = false;
            }

            bEnable = bIsOperatableMark ? bEnable : false;

            m_cMoveSelectedMarkCxtMenuItem.Enabled = bEnable;
            m_cSendToBackCxtMenuItem.Enabled = bEnable;
        }

        #endregion // Event Handlers



        #endregion // Common to Single and Multiple views


    }
}
