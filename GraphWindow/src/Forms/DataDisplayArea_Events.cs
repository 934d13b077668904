using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MarkBarControl = Marks;
using CommLib.Enums;
using CommLib.Utils;
using GraphWindow.Model;


namespace GraphWindow.Forms
{
    public partial class DataDisplayArea
    {

        /// <summary>
        /// Handles right click of the mouse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cRightMarkBarCtrl_MarkRightClick(object sender, MarkBarControl.MarkEventHandlerArgs e)
        {
            m_nSelectedMarkBar = MarkBarControl.MarkBarStyles.Right;
            SetMarkSelection(e.ID, false);
            ShowMarkCtxMenu(sender, e);
        }

        /// <summary>
        /// Shows context menu items based on the markid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowMarkCtxMenu(object sender, MarkBarControl.MarkEventHandlerArgs e)
        {
            m_nSelectedMarkID = e.ID;
            Point l_cPoint = new Point(e.X, e.Y);
            GraphWindowForm.EnableMarkCxtMenuItem(e.ID);
            m_cMarkContextMenu.Show((Control)sender, l_cPoint);
        }

        /// <summary>
        /// Handles the double click event of the mark on top Markbar control
        /// </summary>
        public void MarkBar_DoubleClick_Top(object sender, MarkBarControl.MarkEventHandlerArgs e)
        {
            m_nSelectedMarkBar = MarkBarControl.MarkBarStyles.Top;
            SetMarkSelection(e.ID, false);
            MakeSelectedX1andX2CursorLblBold(e.ID);

            // Restore back top marker bar selection.
            m_nSelectedMarkBar = MarkBarControl.MarkBarStyles.Top;

            // Open the mark properties dlg on double-click.
            InvokeMarkPropertiesPage(m_nSelectedMarkID);
            ApplyMarkColors();
        }


        /// <summary>
        /// Handles the double click event of the mark on Left Markbar control
        /// </summary>
        public void MarkBar_DoubleClick_Left(object sender, MarkBarControl.MarkEventHandlerArgs e)
        {
            m_nSelectedMarkBar = MarkBarControl.MarkBarStyles.Left;
            SetMarkSelection(e.ID, false);
            MakeSelectedY1andY2CursorLblBold(e.ID);

            // Open the mark properties dlg on double-click.
            InvokeMarkPropertiesPage(m_nSelectedMarkID);
            ApplyMarkColors();
        }       

        /// <summary>
        /// Moves the cursor/mark to a specified mark in both the x and y axes directions.
        /// </summary>
        /// <param name="p_nMarkID">Mark to center at.</param>
        /// <param name="l_bGotoBothMarks">False: Only center in the dominant axis. True: center in both axes.</param>    
        public void GotoMark(int p_nMarkID, bool l_bGotoBothMarks)
        {
            // Scrolling is skipped while in the zoom-all state or when no mark is given (-1).
            // Bringing the mark to the front and selecting it on both bars still happens in every
            // case.
            if ((p_nMarkID != -1) && (m_bZoomAllState == false))
            {
                GraphWindowForm.EnablePersistenceOperation(false);
                SetModifiedForAllSeries();

                if (l_bGotoBothMarks)
                {
                    // When both axes are moved, the graph is redrawn only after the Y scroll, so
                    // the X scroll does not trigger a redraw of its own.
                    GotoXMark(p_nMarkID, false);
                    GotoYMark(p_nMarkID, true);
                }
                else if (m_nSelectedMarkBar == MarkBarControl.MarkBarStyles.Top || m_nSelectedMarkBar == MarkBarControl.MarkBarStyles.Bottom)
                {
                    GotoXMark(p_nMarkID, true);
                }
                else if (m_nSelectedMarkBar == MarkBarControl.MarkBarStyles.Left || m_nSelectedMarkBar == MarkBarControl.MarkBarStyles.Right)
                {
                    GotoYMark(p_nMarkID, true);
                }
            }

            // even when x and y at min and max the cursor goes out of mark area so a fix
            m_cTopMarkBarCtrl.SendMarkToTop(p_nMarkID);
            m_cLeftMarkBarCtrl.SendMarkToTop(p_nMarkID);

            // need to set hairline when goto button is clicked.
            m_cTopMarkBarCtrl.SelectMark(p_nMarkID);
            m_cLeftMarkBarCtrl.SelectMark(p_nMarkID);
        }

        /// <summary>
        /// Scrolls horizontally to the selected mark's (X1 or X2) data value.
        /// </summary>
        /// <param name="p_nMarkID">Mark to Goto.</param>
        /// <param name="p_bRedraw">Flag to specify whether to refresh the graph after jumping to the mark's data value.</param>        
        private void GotoXMark(int p_nMarkID, bool p_bRedraw)
        {
            bool l_bRetFlag = false;
            ulong l_nDataValue = 0;
            // The data value is read from the top bar for X. When the read fails, the view does
            // not move.
            l_bRetFlag = m_cTopMarkBarCtrl.GetMarkDataValue(p_nMarkID, ref l_nDataValue);

            // scroll to the position only if the mark's data value could be read.
            if (l_bRetFlag)
            {
                HScrollToDataValue(l_nDataValue, true, p_bRedraw, false);
            }
        }

        /// <summary>
        /// Scrolls vertically to the selected mark's (Y1 or Y2) data value.
        /// </summary>
        /// <param name="p_nMarkID">Mark to Goto.</param>
        /// <param name="p_bRedraw">Flag to specify whether to refresh the graph after jumping to the mark's data value.</param>        
        private void GotoYMark(int p_nMarkID, bool p_bRedraw)
        {
            bool l_bRetFlag = false;
            ulong l_nDataValue = 0;
            l_bRetFlag = m_cLeftMarkBarCtrl.GetMarkDataValue(p_nMarkID, ref l_nDataValue);

            // scroll to the position only if the mark's data value could be read.
            if (l_bRetFlag)
            {
                VScrollToDataValue(l_nDataValue, true, p_bRedraw, false);
            }
        }


        /// <summary>
        /// Gets called when we select the Top markbar mark - generic event for both mouse click and Right click.
        /// </summary>
        public void MarkBar_Select_Top(object sender, MarkBarControl.MarkEventHandlerArgs e)
        {
            m_nSelectedMarkBar = MarkBarControl.MarkBarStyles.Top;
            SetMarkSelection(e.ID, false);
            MakeSelectedX1andX2CursorLblBold(e.ID);
            m_cDisplayAreaPictureBox.Invalidate();
        }


        /// <summary>
        /// Gets called when we select the Left markbar mark - generic event for both mouse click and Right click.
        /// </summary>
        public void MarkBar_Select_Left(object sender, MarkBarControl.MarkEventHandlerArgs e)
        {
            m_nSelectedMarkBar = MarkBarControl.MarkBarStyles.Left;
            SetMarkSelection(e.ID, false);
            MakeSelectedY1andY2CursorLblBold(e.ID);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Sets the currently selected mark - generic function for both mouse click and Right click.
        /// </summary>
        /// <param name="p_nMarkId">Id of the currently selected mark.</param>
        /// <param name="p_bBothMarkBars">True: Actual mark at top markbar method called on the mark at left markbar.</param>
        public void SetMarkSelection(int p_nMarkId, bool p_bBothMarkBars)
        {
            // Set the selected mark id.			
            m_nSelectedMarkID = p_nMarkId;
            m_objSelectedMark = m_objGwMarksManager.GetMarkById(p_nMarkId);
            if (p_bBothMarkBars)
            {
                // select the mark in both the markbars
                m_cLeftMarkBarCtrl.SelectMark(m_nSelectedMarkID);
                m_cTopMarkBarCtrl.SelectMark(m_nSelectedMarkID);
            }
            else
            {
                // Only the other bar is selected here. The bar that raised the event already shows
                // the mark as selected.
                if (m_nSelectedMarkBar == MarkBarControl.MarkBarStyles.Top || m_nSelectedMarkBar == MarkBarControl.MarkBarStyles.Bottom)
                {
                    m_cLeftMarkBarCtrl.SelectMark(m_nSelectedMarkID);
                }
                if (m_nSelectedMarkBar == MarkBarControl.MarkBarStyles.Left || m_nSelectedMarkBar == MarkBarControl.MarkBarStyles.Right)
                {
                    m_cTopMarkBarCtrl.SelectMark(m_nSelectedMarkID);
                }
            }

            // Save the index to draw correct marks in color for the selected mark.
            if (m_nSelectedMarkID == m_objGwMarksManager.Cursor1) m_nSelectedCursorID = m_nSelectedMarkID;
            if (m_nSelectedMarkID == m_objGwMarksManager.Cursor2) m_nSelectedCursorID = m_nSelectedMarkID;
            GraphWindowForm.DeSelectAllSeriesControls();

            // Enable the cut/copy/delete mark operation menu items
            m_eSelectionType = SelectionType.Mark;
            EnableDisableEditMenuItems();

            m_cSendToBackCxtMenuItem.Enabled = true;
            m_cDeleteMarkCxtMenuItem.Enabled = true;

            m_cCutMarkCxtMenuItem.Enabled = true;
            m_cCopyMarkCxtMenuItem.Enabled = true;

            // Enable cut/copy/delete mark in constant marks menu.
            GraphWindowForm.EnableCutCopyDeleteSTBMenuItem();

            // Enable/Disable send to back menu item wrt properties dlg
            GraphWindowForm.EnableMarkCxtMenuItem(m_nSelectedMarkID);

            // Enable the Delete All Marks menu item
            if (m_objGwMarksManager.IsUserDefinedMarkPresent()) GraphWindowForm.EnableDelAllMarksMenuItem = true;
        }

        /// <summary>
        /// Initializes the arraylist required for the data display area.
        /// </summary>
        public void InitializeArrayLists()
        {
            m_objTempGwSeriesList = new ArrayList();
            m_cPreviousZoomList = new ArrayList();
            m_cXDeltaDomainUpDown.DeltaDomain = true;
            m_cYDeltaDomainUpDown.DeltaDomain = true;
        }

        /// <summary>
        /// Marks drag event.
        /// </summary>
        public void m_cTopMarkBarCtrl_MarkDrag(object sender, MarkBarControl.MarkEventHandlerArgs e)
        {
            m_eLastScrollType = ScrollType.XAxis;

            // update the values in the DomainUpDown controls if the mark being dragged is a cursor
            if (e.MarkType == MarkBarControl.MarkTypes.Cursor)
            {
                // The locked delta is applied before the readouts are updated, so that the X1 and
                // X2 boxes show the cursor pair after the partner cursor has moved.
                if (m_cLDValuesChkBox.Checked == true) LockDelta();
                LockWindowsWithLockDelta(GraphAxisType.XAXIS);
                UpdateTopCursorPositionToX1andX2DomainUpDown(e.ID);
            }

            StoreMarkPos(e.MarkValue);
            // Update forces pending paints to run before the picture box is invalidated, so the
            // dragged mark stays in step on screen.
            Update();
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Checks if the x deltas are same between the marks. if not updates the lock delta cursors.
        /// </summary>
        private void LockDelta()
        {
            // wrapped in try-catch to handle if the min-max are exceeded.
            try
            {

            // Locked-delta rule: the cursor being dragged stays where it is, and the other cursor
            // is recalculated so that Cursor2 − Cursor1 equals the locked X delta. Example:
            // Cursor1 at 100 with a locked delta of 25 puts Cursor2 at 125.
            long l_nMarkActualPos = 0;
            decimal l_nCursor1NewXPos = 0;
            decimal l_nCursor2NewXPos = 0;

            //to reduce the number of calls
            double l_dSeriesXValuePos = 0;
            double l_dMarkOutputValue = 0;
            long l_nResult = 0;

            GwSeries l_objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();

            // Making sure that Cursor2 reaches the end.
            m_cXDeltaDomainUpDown.DeltaDomain = true;

            int l_nActiveAxis = m_cTopMarkBarCtrl.GetActiveCursor();

            if (l_nActiveAxis == m_objGwMarksManager.Cursor1)
            {
                GetTopMarkDataValue(m_objGwMarksManager.Cursor1, ref l_nMarkActualPos);

                if (l_objGwSeries != null)
                {
                    switch (l_objGwSeries.XAxisInfo)
                    {
                        case AxisType.SampleNumberBegin:
                        case AxisType.RowLineNumber:
                            // For sample and row numbers, the mark's position is an index. It is
                            // turned into the absolute value stored at that index before the delta
                            // is added.
                            l_nCursor1NewXPos = (decimal)l_objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)l_nMarkActualPos);

                            l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedXDelta);

                            l_nCursor2NewXPos = l_nCursor1NewXPos + (decimal)l_nResult;

                            // validates the X min max range for the sample number and row line number
                            ValidateXMinMaxRangeForSampleandRowLineNumber(l_nCursor1NewXPos, l_nCursor2NewXPos, m_objGwMarksManager.Cursor1);
                            break;

                        case AxisType.SampleNumberTrigger:
                        case AxisType.SampleNumberEnd:
                            //if it is trigger we need to find the appropriate absolute data at the sample number.
                            l_nMarkActualPos = (long)m_objGwProperties.GetOrigValueFromLogicalValue((double)l_nMarkActualPos, GraphAxisType.XAXIS);
                            l_nCursor1NewXPos = (decimal)l_objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)l_nMarkActualPos);

                            l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedXDelta);


                            l_nCursor2NewXPos = l_nCursor1NewXPos + (decimal)l_nResult;

                            // validates the x min max range for the sample number and row line number
                            ValidateXMinMaxRangeForSampleandRowLineNumber(l_nCursor1NewXPos, l_nCursor2NewXPos, m_objGwMarksManager.Cursor1);
                            break;

                        case AxisType.TimeStampPrevious:
                        case AxisType.TimeStampAbsolute:
                            // Timestamp axes already hold absolute values, so the mark position is
                            // used directly.
                            l_nCursor1NewXPos = (decimal)l_nMarkActualPos;
                            l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedXDelta);

                            l_nCursor2NewXPos = (Decimal)l_nCursor1NewXPos + (Decimal)l_nResult;

                            // validates the x min max range for the timestamp values.
                            ValidateXMinMaxRangeForTimeSatmp(l_nCursor1NewXPos, l_nCursor2NewXPos, m_objGwMarksManager.Cursor1);
                            break;

                        case AxisType.Groups:
                            l_dSeriesXValuePos = l_nMarkActualPos;
                            // Group axes parse the delta with Convert.ToInt64, so a delta string
                            // that is not an integer throws and is handled by the catch block
                            // below.
                            l_nResult = Convert.ToInt64(m_strLockedXDelta);
                            l_dMarkOutputValue = l_dSeriesXValuePos + l_nResult;

                            // validates the x min max range for the groups.
                            ValidateXMinMaxRangeForGroup(l_dSeriesXValuePos, l_dMarkOutputValue, m_objGwMarksManager.Cursor1);
                            break;
                    }
                }
            }
            // This is a separate if and not else-if. Both branches run only if the two cursor IDs
            // are equal.
            if (l_nActiveAxis == m_objGwMarksManager.Cursor2)
            {
                GetTopMarkDataValue(m_objGwMarksManager.Cursor2, ref l_nMarkActualPos);
                if (l_objGwSeries != null)
                {
                    switch (l_objGwSeries.XAxisInfo)
                    {
                        case AxisType.SampleNumberBegin:
                        case AxisType.RowLineNumber:
                            l_nCursor2NewXPos = (decimal)l_objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)l_nMarkActualPos);

                            l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedXDelta);
                            // When Cursor2 is active it is the fixed point, and Cursor1 is placed
                            // one locked delta below it.
                            l_nCursor1NewXPos = l_nCursor2NewXPos - (decimal)l_nResult;

                            // validates the x min max range for the sample number and row  line number
                            ValidateXMinMaxRangeForSampleandRowLineNumber(l_nCursor1NewXPos, l_nCursor2NewXPos, m_objGwMarksManager.Cursor2);

                            break;

                        case AxisType.SampleNumberTrigger:
                        case AxisType.SampleNumberEnd:
                            //if it is trigger we need to find the appropriate absolute data at the sample number.
                            l_nMarkActualPos = (long)m_objGwProperties.GetOrigValueFromLogicalValue((double)l_nMarkActualPos, GraphAxisType.XAXIS);
                            l_nCursor2NewXPos = (decimal)l_objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)l_nMarkActualPos);

                            l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedXDelta);
                            l_nCursor1NewXPos = l_nCursor2NewXPos - (decimal)l_nResult;

                            // validates the x min max range for the sample number and row  line number
                            ValidateXMinMaxRangeForSampleandRowLineNumber(l_nCursor1NewXPos, l_nCursor2NewXPos, m_objGwMarksManager.Cursor2);

                            break;

                        case AxisType.TimeStampPrevious:
                        case AxisType.TimeStampAbsolute:
                            l_nCursor2NewXPos = (decimal)l_nMarkActualPos;

                            l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedXDelta);
                            l_nCursor1NewXPos = (Decimal)l_nCursor2NewXPos - (Decimal)l_nResult;

                            // validates the x min max range for the timestamp values.
                            ValidateXMinMaxRangeForTimeSatmp(l_nCursor1NewXPos, l_nCursor2NewXPos, m_objGwMarksManager.Cursor2);

                            break;

                        case AxisType.Groups:
                            l_dMarkOutputValue = l_nMarkActualPos;
                            l_nResult = Convert.ToInt64(m_strLockedXDelta);
                            l_dSeriesXValuePos = l_dMarkOutputValue - l_nResult;

                            // validates the x min max range for the groups.
                            ValidateXMinMaxRangeForGroup(l_dSeriesXValuePos, l_dMarkOutputValue, m_objGwMarksManager.Cursor2);
                            break;
                    }
                }
                m_cDisplayAreaPictureBox.Invalidate();
            }
            }
            catch
            {
                //this is used to set previous deltas them when exception is raised
                if (m_cXDeltaDomainUpDown.IsTimeStamp)
                {
                    string strVal = HelperFunctions.ConvertToDisplayString((decimal)m_dXPreviousDelta);
                    m_cXDeltaDomainUpDown.Text = strVal + "s";
                }
                else m_cXDeltaDomainUpDown.Text = m_dXPreviousDelta.ToString();

                Trace.WriteLine("GwGraphWindowForm:ValidateXDeltaChangeForLeaveEvent");
            }
        }

        /// <summary>
        /// Checks if the y deltas are same between the marks. if not updates the lock delta cursors.
        /// </summary>
        private void LockYDelta()
        {


            try
            {
                long l_nMarkActualPos = 0;
                decimal l_nCursor1NewYPos = 0;
                decimal l_nCursor2NewYPos = 0;

                //to reduce the number of calls
                double l_dSeriesYValuePos = 0;
                double l_dMarkOutputValue = 0;
                long l_nResult = 0;

                // This is the same locked-delta rule as the X version, applied to the Y axis and
                // the left mark bar. It uses the Y delta, the Y axis info and the Y validators.
                GwSeries l_objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();
                int l_nActiveAxis = m_cLeftMarkBarCtrl.GetActiveCursor();

                // when the active axis is cursor1.
                if (l_nActiveAxis == m_objGwMarksManager.Cursor1)
                {
                    GetLeftMarkDataValue(m_objGwMarksManager.Cursor1, ref l_nMarkActualPos);
                    if (l_objGwSeries != null)
                    {
                        switch (l_objGwSeries.YAxisInfo)
                        {
                            case AxisType.SampleNumberBegin:
                            case AxisType.RowLineNumber:
                                // converted to absolute data by using ulong as the product data value returned was wrong
                                l_nCursor1NewYPos = (decimal)l_objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)l_nMarkActualPos);

                                l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedYDelta);
                                // for some math calculations it was not giving correct values so cast it to decimal first
                                l_nCursor2NewYPos = l_nCursor1NewYPos + (decimal)l_nResult;

                                // validates the y min max range for the sample number and row line number
                                ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(l_nCursor1NewYPos, l_nCursor2NewYPos, m_objGwMarksManager.Cursor1);

                                break;

                            case AxisType.SampleNumberTrigger:
                            case AxisType.SampleNumberEnd:
                                //if it is trigger we need to find the appropriate absolute data at the sample number.
                                l_nMarkActualPos = (long)m_objGwProperties.GetOrigValueFromLogicalValue((double)l_nMarkActualPos, GraphAxisType.YAXIS);
                                l_nCursor1NewYPos = (decimal)l_objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)l_nMarkActualPos);

                                l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedYDelta);
                                // for some math calculations it was not giving correct values so cast it to decimal first
                                l_nCursor2NewYPos = l_nCursor1NewYPos + (decimal)l_nResult;

                                // validates the y min max range for the sample number and row line number
                                ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(l_nCursor1NewYPos, l_nCursor2NewYPos, m_objGwMarksManager.Cursor1);

                                break;

                            case AxisType.TimeStampPrevious:
                            case AxisType.TimeStampAbsolute:
                                l_nCursor1NewYPos = (decimal)l_nMarkActualPos;
                                l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedYDelta);


                                l_nCursor2NewYPos = (decimal)l_nCursor1NewYPos + (decimal)l_nResult;

                                // validates the y min max range for the timestamp values.
                                ValidateYDeltaMinMaxRangeForTimeSatmp(l_nCursor1NewYPos, l_nCursor2NewYPos, m_objGwMarksManager.Cursor1);

                                break;

                            case AxisType.Groups:
                                l_dSeriesYValuePos = l_nMarkActualPos;
                                l_nResult = Convert.ToInt64(m_strLockedYDelta);
                                l_dMarkOutputValue = l_dSeriesYValuePos + l_nResult;

                                // validates the y min max range for the groups.
                                ValidateYDeltaMinMaxRangeForGroup(l_dSeriesYValuePos, l_dMarkOutputValue, m_objGwMarksManager.Cursor1);
                                break;
                        }
                    }
                }

                // when the active axis is the cursor 2
                if (l_nActiveAxis == m_objGwMarksManager.Cursor2)
                {
                    GetLeftMarkDataValue(m_objGwMarksManager.Cursor2, ref l_nMarkActualPos);
                    if (l_objGwSeries != null)
                    {
                        switch (l_objGwSeries.YAxisInfo)
                        {
                            case AxisType.SampleNumberBegin:
                            case AxisType.RowLineNumber:
                                // converted to absolute data by using ulong as the product data value returned was wrong
                                l_nCursor2NewYPos = (decimal)l_objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)l_nMarkActualPos);

                                l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedYDelta);
                                // for some math calculations it was not giving correct values so cast it to decimal first
                                l_nCursor1NewYPos = l_nCursor2NewYPos - (decimal)l_nResult;

                                // validates the y min max range for the sample number and row line number
                                ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(l_nCursor1NewYPos, l_nCursor2NewYPos, m_objGwMarksManager.Cursor2);

                                break;

                            case AxisType.SampleNumberTrigger:
                            case AxisType.SampleNumberEnd:
                                //if it is trigger we need to find the appropriate absolute data at the sample number.
                                l_nMarkActualPos = (long)m_objGwProperties.GetOrigValueFromLogicalValue((double)l_nMarkActualPos, GraphAxisType.YAXIS);
                                l_nCursor2NewYPos = (decimal)l_objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)l_nMarkActualPos);

                                l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedYDelta);
                                // for some math calculations it was not giving correct values so cast it to decimal first
                                l_nCursor1NewYPos = l_nCursor2NewYPos - (decimal)l_nResult;

                                // validates the y min max range for the sample number and row line number
                                ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(l_nCursor1NewYPos, l_nCursor2NewYPos, m_objGwMarksManager.Cursor2);

                                break;

                            case AxisType.TimeStampPrevious:
                            case AxisType.TimeStampAbsolute:
                                l_nCursor2NewYPos = (decimal)l_nMarkActualPos;

                                l_nResult = (long)HelperFunctions.ConvertStringToDecimal(m_strLockedYDelta);
                                l_nCursor1NewYPos = (decimal)l_nCursor2NewYPos - (decimal)l_nResult;

                                // validates the y min max range for the timestamp values.
                                ValidateYDeltaMinMaxRangeForTimeSatmp(l_nCursor1NewYPos, l_nCursor2NewYPos, m_objGwMarksManager.Cursor2);

                                break;

                            case AxisType.Groups:
                                l_dMarkOutputValue = l_nMarkActualPos;
                                l_nResult = Convert.ToInt64(m_strLockedYDelta);
                                l_dSeriesYValuePos = l_dMarkOutputValue - l_nResult;

                                // validates the y min max range for the groups.
                                ValidateYDeltaMinMaxRangeForGroup(l_dSeriesYValuePos, l_dMarkOutputValue, m_objGwMarksManager.Cursor2);
                                break;
                        }
                    }
                    m_cDisplayAreaPictureBox.Invalidate();
                }
            } 
            catch
            {
                //this is used to set previous deltas them when exception is raised
                if (m_cYDeltaDomainUpDown.IsTimeStamp)
                {
                    string strVal = HelperFunctions.ConvertToDisplayString((decimal)m_dYPreviousDelta);
                    m_cYDeltaDomainUpDown.Text = strVal + "s";
                }
                else m_cYDeltaDomainUpDown.Text = m_dYPreviousDelta.ToString();

                Trace.WriteLine( "GwGraphWindowForm:ValidateLockYDelta" );
            }
        }


        /// <summary>
        /// Marks drag event.
        /// </summary>
        private void m_cBottomMarkBarCtrl_MarkDrag(object sender, MarkBarControl.MarkEventHandlerArgs e)
        {
            m_eLastScrollType = ScrollType.XAxis;

            // update the values in the DomainUpDown controls if the mark being dragged is a cursor
            if (e.MarkType == MarkBarControl.MarkTypes.Cursor)
            {
                if (m_cLDValuesChkBox.Checked == true) LockDelta();
                LockWindowsWithLockDelta(GraphAxisType.XAXIS);
                UpdateTopCursorPositionToX1andX2DomainUpDown(e.ID);
            }

            StoreMarkPos(e.MarkValue);
            Update();
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Zooms to the previous state.
        /// </summary>
        public void ZoomToPreviousState()
        {
            // Needs at least two saved states, because the last entry in the list is the current
            // view and the one before it is the state to return to. With a single entry there is
            // nothing to go back to, so only the zoom rectangle is hidden.
            if (m_cPreviousZoomList.Count > 1)
            {
                GraphWindowForm.EnablePersistenceOperation(false);
                SetModifiedForAllSeries();

                //Enable zoom previous before removing the current state from the list.
                EnableZoomPrevious(true);

                // remove the last element if there is only one state left disable zoom previous and return 
                if (m_cPreviousZoomList.Count <= 1)
                {
                    EnableZoomPrevious(false);
                }
                else
                {
                    // Fetch the previous state from the arraylist
                    GwPreviousZoom l_cPreviousZoom = (GwPreviousZoom)m_cPreviousZoomList[m_cPreviousZoomList.Count - 2];

                    m_objGwProperties.XaxisValuePerDiv = l_cPreviousZoom.m_dXAxisValuePerDiv;
                    m_objGwProperties.YaxisValuePerDiv = l_cPreviousZoom.m_dYAxisValuePerDiv;
                    // The value-per-division settings are written before the scroll bars and the
                    // scale are recalculated, so that the scroll ranges are built from the
                    // restored zoom level and not the current one.
                    SetDataForScrollBars();
                    CalculateScale();

                    // as previous scroll state is fetched from list check the negative values of vscloll and hscroll.
                    HScrollValue = (l_cPreviousZoom.m_dHorizontalScrollValue > 0) ? l_cPreviousZoom.m_dHorizontalScrollValue : 0;
                    VScrollValue = (l_cPreviousZoom.m_dVerticalScrollValue > 0) ? l_cPreviousZoom.m_dVerticalScrollValue : 0;

                    // The current state is removed only after the previous state has been applied,
                    // so the list keeps at least one entry, and that entry always describes what
                    // is now on screen.
                    m_cPreviousZoomList.RemoveAt(m_cPreviousZoomList.Count - 1);

                    // if there is only one state in the list disable the ZoomPrevious Menu Items
                    if (m_cPreviousZoomList.Count <= 1)
                    {
                        EnableZoomPrevious(false);
                    }
                }

                // The zoom rectangle is hidden when any of its edges lies within one pixel of the
                // picture box border.
                if (m_nZoomX1 <= 1 ||
                    m_nZoomX2 >= m_cDisplayAreaPictureBox.Width - 1 ||
                    m_nZoomY1 <= 1 ||
                    m_nZoomY2 >= m_cDisplayAreaPictureBox.Height - 1)
                {
                    m_bRectVisible = false;
                    m_cDisplayAreaPictureBox.Update();
                    m_cDisplayAreaPictureBox.Invalidate();
                }

                Cursor = Cursors.Default;
                // Update the Scroll Values.
                UpdateDisplayAreaXScroll(this.HScrollValue, false);
                UpdateDisplayAreaYScroll(this.VScrollValue, false);

                InvokePlotting();
            }
            else
            {
                // Hide the previously visible zooming rectangle.
                m_bRectVisible = false;
                m_cDisplayAreaPictureBox.Update();
                m_cDisplayAreaPictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Sets Zoom Previous menu item enable/disable.
        /// </summary>
        /// <param name="p_bEnable">Enable/Disable</param> 		
        public void EnableZoomPrevious(bool p_bEnable)
        {
            m_cZoomPreviousCxtMenu.Enabled = p_bEnable;
            m_cHorZoomPrevCxtMenuItem.Enabled = p_bEnable;
            m_cVerZoomPrevCxtMenuItem.Enabled = p_bEnable;
            GraphWindowForm.EnableZoomPreviousMenuItem = p_bEnable;
            GraphWindowForm.EnableVerZoomPrevMenuItem = p_bEnable;
            GraphWindowForm.EnableHorZoomPrevMenuItem = p_bEnable;
        }


        /// <summary>
        /// Removes selected series from the list.
        /// </summary>
        public void RemoveSelectedSeries()
        {
            try
            {
                // The deleted-series backup is cleared first, so that after this call it holds
                // only the series removed by this operation.
                if (m_objGwSeriesManager.GetDeletedList() != null)
                    m_objGwSeriesManager.GetDeletedList().Clear();

                int l_nCount = m_objGwSeriesManager.GetSeriesCount();
                GwSeries l_objGwSeries = null;
                // Deleting a series moves the ones after it down by one index. The counter and the
                // upper bound are therefore both decremented, so the series that slides into the
                // freed slot is still checked. Example: with 3 series and index 0 selected, the
                // loop looks at index 0 again against a count of 2.
                for (int l_nSeriesCounter = 0; l_nSeriesCounter < l_nCount; l_nSeriesCounter++)
                {
                    l_objGwSeries = m_objGwSeriesManager.GetSeries(l_nSeriesCounter);

                    if (l_objGwSeries.IsSelected == true)
                    {
                        m_objGwSeriesManager.BackUpDeletedSeries(l_objGwSeries, l_objGwSeries.SeriesData.SeriesTitle);
                        m_objGwSeriesManager.DeleteSeries(ref l_objGwSeries);                        
                        // The cached selection bitmap is dropped after any deletion so that it is
                        // rebuilt to match the remaining series.
                        m_objSeriesSelectionBitmap = null;
                        l_nCount--;
                        l_nSeriesCounter--;
                    }
                }

                // Disable Cut Copy and Remove Series
                GraphWindowForm.EnableCutCopyRemoveSeries(false);
                m_cCutSeriesCxtMenu.Enabled = false;
                m_cCopySeriesCxtMenu.Enabled = false;
                m_cRemoveSeriesCxtMenuItem.Enabled = false;

                // Removes markbar controls and intial graph screen layout if there are no series in there.
                if (m_objGwSeriesManager.GetSeriesCount() == 0)
                {
                    DeleteAllMarks();
                    // update the scroll bars.
                    SetDataForScrollBars();
                    GraphWindowForm.EnableMenuItems();
                }

                // update and draw the graph
                m_cDisplayAreaPictureBox.Invalidate();
                m_bRectVisible = false;

                // update the axis and plot
                ProcessTLAData();
                UpdatePermanentMarks();
                m_cDisplayAreaPictureBox.Invalidate();
                m_cDisplayAreaPictureBox.Update();

                // Update the legend.
                GraphWindowForm.UpdateLegendPanel();
                m_eSelectionType = SelectionType.Series;
                m_nPreviousOperation = 4;
            }
            catch
            {
                Trace.WriteLine("GwGraphWindowForm:Error in RemoveSelectedSeries()");
            }
        }

        /// <summary>
        /// Plots the TLA data.
        /// </summary>
        /// <returns></returns>
        private long PlotTLAData()
        {
            GraphAxisType l_eActiveAxis = GraphAxisType.XAXIS;
            try
            {
                if (IsOperationAborted == false)
                {
                    if (m_bFirstRun)
                    {
                        m_bPersistenceStatus = true;
                        if (m_bLoadFlag)
                        {
                            UpdateLoadedMarks();
                            GraphWindowForm.ApplyPropertiesDlgSettings(true, true);
                        }
                        else
                        {
                            XAxisZoomAll();
                            YAxisZoomAll();

                            // When the first graph is optimised, the plot is prepared for a
                            // limited sample window and the stored property settings are applied.
                            // Otherwise a full zoom-all is carried out.
                            if (m_objGwSeriesManager.OptimizeFirstGraph(ref l_eActiveAxis))
                            {
                                m_objGwProperties.PreparePlotFor8kSamples(l_eActiveAxis, DisplayAreaPictureBoxWidth, DisplayAreaPictureBoxHeight);
                                GraphWindowForm.ApplyPropertiesDlgSettings(true, true);
                            }
                            else
                            {
                                InvokeZoomAllOperation(true);
                            }
                        }

                        GraphWindowForm.InitializeCursorReadouts();

                        // The first entry in the zoom history records the view right after the
                        // initial layout. ZoomToPreviousState never removes the final entry, so
                        // this state is where stepping back stops.
                        GwPreviousZoom l_cZoom = new GwPreviousZoom();
                        l_cZoom.m_dHorizontalScrollValue = HScrollValue;
                        l_cZoom.m_dVerticalScrollValue = VScrollValue;
                        l_cZoom.m_dXAxisValuePerDiv = m_objGwProperties.XaxisValuePerDiv;
                        l_cZoom.m_dYAxisValuePerDiv = m_objGwProperties.YaxisValuePerDiv;
                        m_cPreviousZoomList.Add(l_cZoom);
                    }
                    else if (m_bZoomAllState)
                    {
                        InvokeZoomAllOperation(true);
                    }
                    else
                    {
                        GraphWindowForm.ApplyPropertiesDlgSettings(true, true);
                    }

                    // The first-run setup (zoom all, cursor readouts, first zoom-history entry)
                    // runs again on later plots until some series actually holds data. It can
                    // therefore add more than one initial zoom state while series are still empty.
                    if (m_objGwSeriesManager.IsDataAvailableInSingleSeries()) 
                        m_bFirstRun = false;

                }
            }
            catch
            {
                // Any exception during plotting is reported to the caller as -1 and is not
                // rethrown; 0 means success or an aborted operation.
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Send the cursor to back.
        /// </summary>	
        public void SendMarkToBack()
        {
            m_cTopMarkBarCtrl.SendMarkToBack(m_nSelectedMarkID);
            m_cTopMarkBarCtrl.Invalidate();
            m_cLeftMarkBarCtrl.SendMarkToBack(m_nSelectedMarkID);
            m_cLeftMarkBarCtrl.Invalidate();
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Copy the selected Mark.
        /// </summary>	
        public void CopyMark()
        {
            // if the series is empty dont paste any mark since any mark added gets deleted
            // automatically if the serie sis empty
            if (m_objGwSeriesManager.IsDataAvailableInSingleSeries() ==  false) 
                return;

            // Copy the details of the selected Mark. Will be used during pasting the Mark.
            GwMark l_cMark = m_objGwMarksManager.GetMarkById(m_nSelectedMarkID);
            if (l_cMark.Type == MarkBarControl.MarkTypes.Mark)
            {
                switch (m_nSelectedMarkBar)
                {
                    case MarkBarControl.MarkBarStyles.Top:
                    case MarkBarControl.MarkBarStyles.Bottom:
                        m_sCopiedMarkName = m_cTopMarkBarCtrl.GetMarkName(m_nSelectedMarkID);
                        // Both data values are always read, from the top bar for X and from the
                        // left bar for Y, whichever bar holds the selection.
                        m_cTopMarkBarCtrl.GetMarkDataValue(m_nSelectedMarkID, ref m_nCutMarkXPosition);
                        m_cLeftMarkBarCtrl.GetMarkDataValue(m_nSelectedMarkID, ref m_nCutMarkYPosition);
                        m_cTopMarkBarCtrl.GetColor(m_nSelectedMarkID, ref m_nCopiedMarkColor);
                        m_bCopiedMarkShowHairline = m_cTopMarkBarCtrl.GetMarkShowHairline(m_nSelectedMarkID);
                        m_nCopiedmarkID = m_nSelectedMarkID;
                        break;

                    case MarkBarControl.MarkBarStyles.Left:
                    case MarkBarControl.MarkBarStyles.Right:
                        m_sCopiedMarkName = m_cLeftMarkBarCtrl.GetMarkName(m_nSelectedMarkID);
                        m_cTopMarkBarCtrl.GetMarkDataValue(m_nSelectedMarkID, ref m_nCutMarkXPosition);
                        m_cLeftMarkBarCtrl.GetColor(m_nSelectedMarkID, ref m_nCopiedMarkColor);
                        m_cLeftMarkBarCtrl.GetMarkDataValue(m_nSelectedMarkID, ref m_nCutMarkYPosition);
                        m_bCopiedMarkShowHairline = m_cLeftMarkBarCtrl.GetMarkShowHairline(m_nSelectedMarkID);
                        m_nCopiedmarkID = m_nSelectedMarkID;
                        break;
                }
                GraphWindowForm.EnablePasteMark();
            }
        }

        /// <summary>
        /// Delete the selected Mark.
        /// </summary>	
        public void DeleteMark(int p_nCurrentAddedMarkID)
        {
            GwMark l_cMark = m_objGwMarksManager.GetMarkById(p_nCurrentAddedMarkID);

            // Cursors and other non-user marks are never deleted. Even so, the previous-operation
            // code is still set to 4.
            if (l_cMark.Type == MarkBarControl.MarkTypes.Mark)
            {
                // The mark is backed up before it is removed from the bars and the manager, so
                // that undo can restore it.
                m_objGwMarksManager.BackUpDeletedMark(p_nCurrentAddedMarkID);
                m_cTopMarkBarCtrl.DeleteMark(p_nCurrentAddedMarkID);
                m_cLeftMarkBarCtrl.DeleteMark(p_nCurrentAddedMarkID);
                m_objGwMarksManager.DeleteMark(p_nCurrentAddedMarkID);
                m_nSelectedMarkID = -1;
                m_cDisplayAreaPictureBox.Invalidate();
                GraphWindowForm.EnableUndoMenuItem();
                GraphWindowForm.DisableCutCopyDeleteSTBMenuItem();
            }

            m_nPreviousOperation = 4;
        }

        /// <summary>
        /// Moves the cursors to specified location.
        /// </summary>
        ///<param name="l_nCursorID">Specifies which cursor has to be moved to center.</param>
        public void MoveCursorsToCentre(int l_nCursorID)
        {
            m_cTopMarkBarCtrl.SetMarkPosition(l_nCursorID, DisplayAreaPictureBoxWidth / 2);
            m_cLeftMarkBarCtrl.SetMarkPosition(l_nCursorID, DisplayAreaPictureBoxHeight / 2);
            MakeSelectedX1andX2CursorLblBold(l_nCursorID);
            MakeSelectedY1andY2CursorLblBold(l_nCursorID);

            UpdateTopCursorPositionToX1andX2DomainUpDown(l_nCursorID);
            UpdateLeftCursorPositionToY1andY2DomainUpDown(l_nCursorID);


            // The cursor ID is passed here, not a mark value as in the drag handlers.
            StoreMarkPos(l_nCursorID);

            // The locked delta is applied after the cursor has been centred, so the partner cursor
            // is placed relative to the new centre.
            if (m_cLDValuesChkBox.Checked == true) LockDelta();
            //we should set this cursors when updating the locked delta cursors
            m_nSelectedCursorID = l_nCursorID;
            LockWindowsWithLockDelta(GraphAxisType.XAXIS);
            LockWindowsWithLockDelta(GraphAxisType.YAXIS);

            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Paste the Mark.
        /// </summary>	
        public void PasteMark()
        {
            // if the series is empty dont paste any mark since any mark added gets deleted
            // automatically if the serie sis empty
            if (m_objGwSeriesManager.IsDataAvailableInSingleSeries() == false) 
                return;

            // An empty name means nothing has been copied yet, and paste does nothing.
            if (m_sCopiedMarkName != "")
            {
                int l_nTmpMarkId = -1;
                int l_nRetMarkCount = 0;
                string l_sMarkName = "Mark ";
                // if its the first copy operation take the copied mark name instead of new name.
                if (m_bFirstPaste == true && m_bIsUndoRedoOperationPerformed == false)
                {
                    l_sMarkName = m_sCopiedMarkName;
                    m_bFirstPaste = false;
                }
                else
                {
                    // get the value and add the mark.
                    m_objGwMarksManager.GetEmptyMark(ref l_nRetMarkCount);
                    l_sMarkName = "Mark " + l_nRetMarkCount;
                }

                // The pasted mark goes at the centre of each bar, not at the copied position. The
                // ID returned by the top bar is used for the mark on both bars.
                l_nTmpMarkId = m_cTopMarkBarCtrl.AddMark(l_sMarkName, MarkBarControl.MarkTypes.Mark, DisplayAreaPictureBoxWidth / 2, m_nCopiedMarkColor, m_bCopiedMarkShowHairline);
                m_cLeftMarkBarCtrl.AddMark(l_sMarkName, MarkBarControl.MarkTypes.Mark, DisplayAreaPictureBoxHeight / 2, m_nCopiedMarkColor, m_bCopiedMarkShowHairline);

                //mark is paste at the center.
                if (-1 != l_nTmpMarkId)
                {
                    ulong l_nXPos = 0;
                    ulong l_nYPos = 0;
                    m_cTopMarkBarCtrl.GetMarkDataValue(l_nTmpMarkId, ref l_nXPos);
                    m_cLeftMarkBarCtrl.GetMarkDataValue(l_nTmpMarkId, ref l_nYPos);

                    m_objGwMarksManager.CreateUserDefinedMark(l_sMarkName, m_nCopiedMarkColor, l_nTmpMarkId,
                                                            l_nXPos, l_nYPos, m_bCopiedMarkShowHairline);
                }
                m_cDisplayAreaPictureBox.Invalidate();
                m_nPreviousOperation = 3;
                GraphWindowForm.EnableUndoMenuItem();
                // set the selection to the new mark after paste excution
                SetMarkSelection(l_nTmpMarkId, true);
            }
            m_nPreviousOperation = 3;
        }
        #region Markbar controls events handlers.
        /// <summary>
        /// This is to scroll to Right.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void m_cTopMarkBarCtrl_MarkBarUpScroll(object sender, EventArgs e)
        {
            RightScroll();
        }

        /// <summary>
        /// This is to scroll to left.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void m_cTopMarkBarCtrl_MarkBarDownScroll(object sender, EventArgs e)
        {
            LeftScroll();
        }

        /// <summary>
        /// This is to scroll to Up.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void m_cLeftMarkBarCtrl_MarkBarUpScroll(object sender, EventArgs e)
        {
            UpScroll();
        }

        /// <summary>
        /// This is to scroll down.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void m_cLeftMarkBarCtrl_MarkBarDownScroll(object sender, EventArgs e)
        {
            DownScroll();
        }
        #endregion


    }
}
