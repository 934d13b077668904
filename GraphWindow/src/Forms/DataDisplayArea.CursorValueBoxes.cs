/*
 * Handles the cursor readout up-down controls of the display area: X1/X2 track the top marks,
 * Y1/Y2 the left marks, and two delta controls show the gap between cursor 1 and cursor 2. Typed X
 * text is committed on Enter or focus loss. It is first cleaned by RemoveGaps, then by TestTime
 * for timestamp controls or IsValidText for integer controls. ConvertTextIntoLong then parses it
 * and clamps it to the axis's logical range, and ValidateX1Domain/ValidateX2Domain move the mark
 * and redraw. Y buttons follow the same parse path with a direction flag. InitializeCursorReadouts
 * saves the previous values that every handler falls back on when parsing fails.
 */
using System;
using System.Windows.Forms;

using CommLib.Enums;
using CommLib.Utils;

using GraphWindow.Controls;
using GraphWindow.Model;

using Zalrotor.LogicAnalyzer.Common;


namespace GraphWindow.Forms
{
    public partial class DataDisplayArea: UserControl
    {
        #region Y1/Y2 DomainUpDown Handling
        /// <summary>
        /// This function is used to validate y Delta Range for scroll BY in case of sampleNumbers and rowLinenumbers.
        /// That means while Scroll by Y domain is used ,we find the value in the data for the entered timestamp.
        /// The first cursor will be the selected cursor and we didnt need to validate it.
        /// So,we find the corrosponding the value to second cursor.The Y delta is stored respectively to the labels.
        /// If the data not found for the entered time stamp,we update the current selected cursor to max value and
        /// update the unselected cursor with the respective data value(using LDpostion).
        /// </summary>
        private void ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(decimal p_Cur1TimeStamp, decimal p_Cur2TimeStamp, int p_nCursorID) 
        {
            decimal l_Cur1TimeStamp = p_Cur1TimeStamp;
            decimal l_Curr2TimeStamp = p_Cur2TimeStamp;
            // Exactly one of these two flags is set in a not-found branch, from the sign of the
            // delta text, and it decides which end of the logical Y range the other cursor is
            // pushed to.
            bool plusinity = false;
            bool minusinfinity = false;
            // The first series with data supplies the Y timing data that turns a sample number
            // back into an absolute timestamp; when it is null the timestamp locals keep the
            // values passed in, so the delta uses the caller's timestamps.
            GwSeries l_SeriesInstance = m_objGwSeriesManager.GetFirstSeriesWithData();
            // -1 from the lookup means no sample was found. If the data is not valid the value
            // stays 0, so the found branch runs with sample 0.
            long l_lMarkData = 0;
            // With cursor 1 selected, cursor 2 is recomputed from its own timestamp; the Cursor2
            // branch below mirrors this with the roles swapped. A cursor ID matching neither
            // leaves every control unchanged.
            if (p_nCursorID == m_objGwMarksManager.Cursor1)
            {
                // Without acquisition data the method returns before touching any control or mark.
                if(null == m_iAcquisitionData)
                    return;
                if (m_iAcquisitionData.IsValid)
                {
                    DataSetValue l_objDataSetValue = m_iYRecordAccess.DataSet;
                    decimal l_decTimeStamp;
                    // This finds the sample on or before cursor 2's timestamp. A found sample is
                    // then mapped from the original scale to the logical scale the up-down
                    // controls use.
                    l_lMarkData = m_iAcquisitionData.GetSampleOnOrBefore(l_Curr2TimeStamp, l_objDataSetValue, out l_decTimeStamp);
                }
                if (-1 != l_lMarkData)
                {
                    // The found sample index is mapped to the logical Y value and truncated to
                    // long, because Y2 shows logical numbering while the data lookup returns
                    // original sample numbers.
                    l_lMarkData = (long)m_objGwProperties.GetLogicalValueFromOrigValue((double)l_lMarkData,GraphAxisType.YAXIS);
                    m_cY2DomainUpDown.DomainValue = l_lMarkData;
                    if (null != l_SeriesInstance)
                    {
                        // Y2's logical value is mapped back to an original sample number and then
                        // to an absolute timestamp, so the delta is in time units even though Y2
                        // shows a sample number. Example: cursor 1 at time 100 and the found
                        // sample at time 250 gives a delta of 150.
                        l_Curr2TimeStamp = (decimal)m_objGwProperties.GetOrigValueFromLogicalValue(m_cY2DomainUpDown.DomainValue, GraphAxisType.YAXIS);
                        l_Curr2TimeStamp = (decimal)l_SeriesInstance.YGwData.GetAbsoluteTimeStampData((ulong)l_Curr2TimeStamp);
                    }
                    // The delta is always cursor 2 minus cursor 1, so it is negative when cursor 2
                    // lies before cursor 1.
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_Curr2TimeStamp - (double)l_Cur1TimeStamp;
                    // Storing the logical value as cursor 2's left mark makes the drawn cursor
                    // follow the readout.
                    SetLeftMarkDataValue(m_objGwMarksManager.Cursor2, l_lMarkData);

                    // Makes LOCK work while modifying cursor positions using GW DomainUpDown
                    if (m_objGwSeriesManager.CanLockYAxis())
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor2);
                    }

                }
                else
                {
                    // The first character of the delta text picks the direction: a leading '-'
                    // sends Y2 to the logical minimum, anything else to the logical maximum.
                    // Example: delta text "-40" puts Y2 at YRangeLogicalMin.
                    String l_sText = m_cYDeltaDomainUpDown.Text;
                    if (l_sText[0] == '-')
                    {
                        minusinfinity = true;
                    }
                    else
                    {
                        plusinity = true;
                    }
                    // Y2 is only reassigned when m_objGwProperties is present; otherwise Y2 keeps
                    // its current value and the timestamp and delta below are derived from it.
                    if (plusinity && !minusinfinity)
                    {
                        if (null != m_objGwProperties)
                        {
                            m_cY2DomainUpDown.DomainValue = m_objGwProperties.YRangeLogicalMax;
                        }
                    }
                    else if(!plusinity)
                    {
                        if (minusinfinity && (null != m_objGwProperties))
                        {
                            m_cY2DomainUpDown.DomainValue = m_objGwProperties.YRangeLogicalMin;
                        }
                    }
                    if (null != l_SeriesInstance)
                    {
                        // Same back-conversion as in the found branch, applied to the clamped end
                        // value so the delta reflects the cursor's new position.
                        l_Curr2TimeStamp = (decimal)m_objGwProperties.GetOrigValueFromLogicalValue(m_cY2DomainUpDown.DomainValue, GraphAxisType.YAXIS);
                        l_Curr2TimeStamp = (decimal)l_SeriesInstance.YGwData.GetAbsoluteTimeStampData((ulong)l_Curr2TimeStamp);
                    }
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_Curr2TimeStamp - (double)l_Cur1TimeStamp;
                    // The clamped Y2 value, truncated to long, becomes cursor 2's left mark.
                    SetLeftMarkDataValue(m_objGwMarksManager.Cursor2, (long)m_cY2DomainUpDown.DomainValue);

                    // Makes LOCK work while modifying cursor positions using GW DomainUpDown
                    if (m_objGwSeriesManager.CanLockYAxis())
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor2);
                    }               
                }

            }
            else if (p_nCursorID == m_objGwMarksManager.Cursor2)
            {
                if (null == m_iAcquisitionData)
                    return;
                if (m_iAcquisitionData.IsValid)
                {
                    DataSetValue l_objDataSetValue = m_iYRecordAccess.DataSet;
                    decimal l_decTimeStamp;
                    // A -1 result from this lookup sends control to the else branch, which pins
                    // cursor 1 to an end of the range.
                    l_lMarkData = m_iAcquisitionData.GetSampleOnOrBefore(l_Cur1TimeStamp, l_objDataSetValue, out l_decTimeStamp);
                }
                if(-1 != l_lMarkData)
                {
                    // The found sample goes to Y1 in logical units, and its absolute timestamp
                    // replaces cursor 1's timestamp for the delta.
                    l_lMarkData = (long)m_objGwProperties.GetLogicalValueFromOrigValue((double)l_lMarkData, GraphAxisType.YAXIS);
                    m_cY1DomainUpDown.DomainValue = l_lMarkData;
                    if (null != l_SeriesInstance)
                    {
                        l_Cur1TimeStamp = (decimal)m_objGwProperties.GetOrigValueFromLogicalValue(m_cY1DomainUpDown.DomainValue, GraphAxisType.YAXIS);
                        l_Cur1TimeStamp = (decimal)l_SeriesInstance.YGwData.GetAbsoluteTimeStampData((ulong)l_Cur1TimeStamp);
                    }
                    // The delta keeps the order cursor 2 minus cursor 1 even though cursor 1 was
                    // the one moved.
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_Curr2TimeStamp - (double)l_Cur1TimeStamp;
                    SetLeftMarkDataValue(m_objGwMarksManager.Cursor1, l_lMarkData);

                    // Makes LOCK work while modifying cursor positions using GW DomainUpDown
                    if (m_objGwSeriesManager.CanLockYAxis())
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor1);
                    }

                }
                else
                {
                    // Cursor 1 lies at cursor 2 minus the delta, so a leading '-' sends it to the
                    // logical maximum and anything else to the logical minimum.
                    String l_sText = m_cYDeltaDomainUpDown.Text;
                    if (l_sText[0] == '-')
                    {
                        plusinity = true;
                    }
                    else
                    {
                        minusinfinity = true;
                    }
                    // Only the flag set above is true, so Y1 goes to the maximum for a negative
                    // delta and to the minimum otherwise, provided m_objGwProperties exists.
                    if (plusinity && !minusinfinity)
                    {
                        if (null != m_objGwProperties)
                        {
                            m_cY1DomainUpDown.DomainValue = m_objGwProperties.YRangeLogicalMax;
                        }
                    }
                    else if (!plusinity)
                    {
                        if (minusinfinity && (null != m_objGwProperties))
                        {
                            m_cY1DomainUpDown.DomainValue = m_objGwProperties.YRangeLogicalMin;
                        }
                    }
                    if(null != l_SeriesInstance)
                    {
                        l_Cur1TimeStamp = (decimal)m_objGwProperties.GetOrigValueFromLogicalValue(m_cY1DomainUpDown.DomainValue, GraphAxisType.YAXIS);
                        l_Cur1TimeStamp = (decimal)l_SeriesInstance.YGwData.GetAbsoluteTimeStampData((ulong)l_Cur1TimeStamp);
                    }
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_Curr2TimeStamp - (double)l_Cur1TimeStamp;
                    // The Y1 value, truncated to long, is stored as cursor 1's left mark before
                    // the linked windows are notified.
                    SetLeftMarkDataValue(m_objGwMarksManager.Cursor1, (long)m_cY1DomainUpDown.DomainValue);

                    // Makes LOCK work while modifying cursor positions using GW DomainUpDown
                    if (m_objGwSeriesManager.CanLockYAxis())
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor1);
                    }
                    
                }
            }
        }

        /// <summary>
        /// This function is used to validate y Delta Range for scroll BY in case of Timestamps
        /// That means while Scroll by Y domain is used,the cursors reading updated to max length if it exceeds the range
        /// or to zero if it is equal to zero or less than zero.The Y delta is stored respectively to the labels.
        /// </summary>
        private void ValidateYDeltaMinMaxRangeForTimeSatmp(decimal p_dCur1TimeStamp, decimal p_dCur2TimeStamp, int p_nCursorID)
        {
            decimal l_dCur1TimeStamp = p_dCur1TimeStamp;
            decimal l_dCur2TimeStamp = p_dCur2TimeStamp;
            decimal l_max = 0;
            decimal l_min = 0;
            m_objGwSeriesManager.GetFirstSeriesWithData();

            // Clamping bounds are m_dYMin below and the properties' YRange above, converted to
            // decimal so the comparisons match the decimal timestamps.
            l_min = (decimal)m_dYMin;
            l_max = (decimal)m_objGwProperties.YRange;

            // Each branch clamps the cursor that was not selected. With bounds 0 and 1000, a
            // cursor 2 timestamp of 1200 becomes 1000 and the delta becomes 1000 minus cursor 1's
            // timestamp; -5 becomes 0.
            if (p_nCursorID == m_objGwMarksManager.Cursor1)
            {
                // The comparisons use <= and >=, so a value exactly on a bound goes through the
                // clamping branch; it ends at the same value as before.
                if (l_dCur2TimeStamp <= l_min)
                {
                    l_dCur2TimeStamp = l_min;
                    m_cY2DomainUpDown.DomainValue = (double)l_dCur2TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_dCur2TimeStamp - (double)l_dCur1TimeStamp;
                }
                else if (l_dCur2TimeStamp >= l_max)
                {
                    l_dCur2TimeStamp = l_max;
                    m_cY2DomainUpDown.DomainValue = (double)l_dCur2TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_dCur2TimeStamp - (double)l_dCur1TimeStamp;
                }
                else
                {
                    m_cY2DomainUpDown.DomainValue = (double)l_dCur2TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_dCur2TimeStamp - (double)l_dCur1TimeStamp;
                }
                // The left mark takes the clamped timestamp truncated to long, so a fractional
                // part is dropped; for example, 12.7 is stored as 12.
                SetLeftMarkDataValue(m_objGwMarksManager.Cursor2, (long)l_dCur2TimeStamp);
                // The readouts are refreshed from cursor 2's stored position after the mark is
                // set, so this call must follow SetLeftMarkDataValue.
                UpdateLeftCursorPositionToY1andY2DomainUpDown(m_objGwMarksManager.Cursor2);
                
                // Makes LOCK work while modifying cursor positions using GW DomainUpDown
                if (m_objGwSeriesManager.CanLockYAxis())
                {
                    GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor2);
                }

            }
            else if (p_nCursorID == m_objGwMarksManager.Cursor2)
            {
                // Mirror of the cursor 1 branch: cursor 1's timestamp is clamped to the same
                // bounds while cursor 2's stays as passed in.
                if (l_dCur1TimeStamp <= l_min)
                {
                    l_dCur1TimeStamp = l_min;
                    m_cY1DomainUpDown.DomainValue = (double)l_dCur1TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_dCur2TimeStamp - (double)l_dCur1TimeStamp;
                }
                else if (l_dCur1TimeStamp >= l_max)
                {
                    l_dCur1TimeStamp = l_max;
                    m_cY1DomainUpDown.DomainValue = (double)l_dCur1TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_dCur2TimeStamp - (double)l_dCur1TimeStamp;
                }
                else
                {
                    m_cY1DomainUpDown.DomainValue = (double)l_dCur1TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = (double)l_dCur2TimeStamp - (double)l_dCur1TimeStamp;
                }
                // Cursor 1's mark is set first and the readouts refreshed from it, then linked
                // windows are notified if Y locking is possible.
                SetLeftMarkDataValue(m_objGwMarksManager.Cursor1, (long)l_dCur1TimeStamp);
                UpdateLeftCursorPositionToY1andY2DomainUpDown(m_objGwMarksManager.Cursor1);
                
                // Makes LOCK work while modifying cursor positions using GW DomainUpDown
                if (m_objGwSeriesManager.CanLockYAxis())
                {
                    GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor1);
                }
            }
        }
        /// <summary>
        /// This function is used to validate y Delta Range for scroll BY in case of Group Series
        /// That means while Scroll by Y domain is used,the cursors reading updated to max length if it exceeds the range
        /// or to zero if it is equal to zero or less than zero.The Y delta is stored respectively to the labels.
        /// </summary>
        private void ValidateYDeltaMinMaxRangeForGroup(
            double p_dCur1Data, 
            double p_dCur2Data, 
            int p_nCursorID
        )
        {
            // Group values stay doubles throughout; the bounds are m_dYMin and YRange, applied the
            // same way as in the timestamp variant.
            double l_dCur1TimeStamp = p_dCur1Data;
            double l_dCur2TimeStamp = p_dCur2Data;
     
            if(p_nCursorID == m_objGwMarksManager.Cursor1)
            {
                // Example: with m_dYMin 0 and YRange 50, a cursor 2 value of 60 becomes 50 and the
                // delta is 50 minus cursor 1's value; this variant sends no lock notification.
                if(l_dCur2TimeStamp <= this.m_dYMin)
                {
                    l_dCur2TimeStamp = m_dYMin;
                    m_cY2DomainUpDown.DomainValue = l_dCur2TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = l_dCur2TimeStamp - l_dCur1TimeStamp;
                }
                else if(l_dCur2TimeStamp >= m_objGwProperties.YRange)
                {
                    l_dCur2TimeStamp = m_objGwProperties.YRange;
                    m_cY2DomainUpDown.DomainValue = l_dCur2TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = l_dCur2TimeStamp - l_dCur1TimeStamp;
                }
                else
                {
                    m_cY2DomainUpDown.DomainValue = l_dCur2TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = l_dCur2TimeStamp - l_dCur1TimeStamp;
                }
                // The clamped value is truncated to long for the mark, and the readouts are then
                // refreshed from the mark.
                this.SetLeftMarkDataValue(m_objGwMarksManager.Cursor2, (long)l_dCur2TimeStamp);
                this.UpdateLeftCursorPositionToY1andY2DomainUpDown(m_objGwMarksManager.Cursor2);
            }
            else if(p_nCursorID == m_objGwMarksManager.Cursor2)
            {
                // With cursor 2 selected, cursor 1 is clamped instead and the delta keeps the
                // order cursor 2 minus cursor 1.
                if(l_dCur1TimeStamp <= this.m_dYMin)
                {
                    l_dCur1TimeStamp = this.m_dYMin;
                    m_cY1DomainUpDown.DomainValue = l_dCur1TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = l_dCur2TimeStamp - l_dCur1TimeStamp;
                }
                else if(l_dCur1TimeStamp >= m_objGwProperties.YRange)
                {
                    l_dCur1TimeStamp = m_objGwProperties.YRange;
                    m_cY1DomainUpDown.DomainValue = l_dCur1TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = l_dCur2TimeStamp - l_dCur1TimeStamp;
                }
                else
                {
                    m_cY1DomainUpDown.DomainValue = l_dCur1TimeStamp;
                    m_cYDeltaDomainUpDown.DomainValue = l_dCur2TimeStamp - l_dCur1TimeStamp;
                }
                this.SetLeftMarkDataValue(m_objGwMarksManager.Cursor1, (long)l_dCur1TimeStamp);
                this.UpdateLeftCursorPositionToY1andY2DomainUpDown(m_objGwMarksManager.Cursor1);
            }
        }
        #endregion Y1/Y2 DomainUpDown Handling

        #region Y DomainUpDowns
        /// <summary>
        /// When Y1 DomainUpDown gets focus, cursor 1 becomes the active cursor.
        /// </summary>
        private void m_cY1DomainUpDown_Enter(object sender, System.EventArgs e)
        {
            // The label for the focused control is bolded and cursor 1 becomes active, so later
            // handlers that read m_nSelectedCursorID act on this cursor.
            MakeSelectedY1andY2CursorLblBold("Cursor 1");
            SetActiveCursor1();
        }

        /// <summary>
        /// When Y2 DomainUpDown gets focus, cursor 2 becomes the active cursor.
        /// </summary>
        private void m_cY2DomainUpDown_Enter(object sender, System.EventArgs e)
        {
            MakeSelectedY1andY2CursorLblBold("Cursor 2");
            SetActiveCursor2();
        }
        #endregion Y DomainUpDowns

        #region X DomainUpDown
        /// <summary>
        /// The X controls use the same focus rule, with their own label group.
        /// </summary>
        private void m_cX1DomainUpDown_Enter(object sender, System.EventArgs e)
        {
            MakeSelectedX1andX2CursorLblBold("Cursor 1");
            SetActiveCursor1();
        }

        private void m_cX2DomainUpDown_Enter(object sender, System.EventArgs e)
        {
            MakeSelectedX1andX2CursorLblBold("Cursor 2");
            SetActiveCursor2();
        }
        #endregion X DomainUpDown

        /// <summary>
        /// Convert the text entered into long.
        /// </summary>
        private void ConvertTextIntoLong(ref long p_nDatavalue,
            string p_sTextEntered, bool p_bIsTimeStamp, GraphAxisType p_eAxisType)
        {
            // The result starts from the caller's value, so empty text leaves it unchanged apart
            // from the clamping below.
            long l_lMarkData = p_nDatavalue;
            bool l_IsTimeStamp = p_bIsTimeStamp;
            string l_strTextEntrered = p_sTextEntered;
            long l_nMax = 0; 
            long l_nMin = 0;

            // The bounds come from the logical range of the given axis; any other axis type leaves
            // both bounds at 0, which clamps every value to 0.
            if (p_eAxisType == GraphAxisType.XAXIS)
            {
                l_nMax = (long)m_objGwProperties.XRangeLogicalMax;
                l_nMin = (long)m_objGwProperties.XRangeLogicalMin;
            }
            else if (p_eAxisType == GraphAxisType.YAXIS)
            {
                l_nMax = (long)m_objGwProperties.YRangeLogicalMax;
                l_nMin = (long)m_objGwProperties.YRangeLogicalMin;
            }
            if("" != l_strTextEntrered)
            {
                // Timestamp text is parsed as a decimal and truncated toward zero; other text goes
                // through Convert.ToInt64, which throws on non-numeric or out-of-range text.
                // Callers catch this and restore the previous value.
                if (l_IsTimeStamp)
                {
                    l_lMarkData = (long)HelperFunctions.ConvertStringToDecimal(l_strTextEntrered);
                }
                else
                {
                    l_lMarkData = Convert.ToInt64(l_strTextEntrered);
                }   
            }
            // The maximum is applied before the minimum. Example: with range 0..500, "750" becomes
            // 500 and "-3" becomes 0; if the minimum exceeded the maximum, the minimum would win.
            if (l_lMarkData >= l_nMax)
            {
                l_lMarkData = l_nMax;
            }
            if (l_lMarkData <= l_nMin)
            {
                l_lMarkData = l_nMin;
            }
            // The clamped value is written back through the ref parameter only at the end, so a
            // parse exception leaves the caller's variable untouched.
            p_nDatavalue = l_lMarkData;
        }

        private void ValidateX1Domain(long p_nDataValue)
        {
            long l_lMarkData = p_nDataValue;
            // The mark is moved first, then the control value is set, the readouts are synced and
            // the picture box is invalidated to redraw. An exception at any step resets the
            // control text from the saved previous X1 value.
            try
            {
                SetTopMarkDataValue(m_objGwMarksManager.Cursor1, l_lMarkData);
                m_cX1DomainUpDown.DomainValue = l_lMarkData;
                UpdateTopCursorPositionToX1andX2DomainUpDown(m_objGwMarksManager.Cursor1);
                this.m_cDisplayAreaPictureBox.Invalidate();
            }
            catch
            {
                m_cX1DomainUpDown.Text = m_dX1PreDomainValue.ToString();
            }
        }

        private void ValidateX2Domain(long p_nDatavalue)
        {
            try
            {
                // Same sequence as ValidateX1Domain, applied to cursor 2 and the X2 control.
                long l_lMarkData = p_nDatavalue;
                SetTopMarkDataValue(m_objGwMarksManager.Cursor2, l_lMarkData);
                m_cX2DomainUpDown.DomainValue = l_lMarkData;
                UpdateTopCursorPositionToX1andX2DomainUpDown(m_objGwMarksManager.Cursor2);
                this.m_cDisplayAreaPictureBox.Invalidate();
            }
            catch
            {
                m_cX2DomainUpDown.Text = m_dX2PreDomainValue.ToString();
            }
        }
        
        public long InitializeCursorReadouts()
        {
            long l_lCursor1 = 0;
            long l_lCursor2 = 0;
            double l_dDelta = 0;
            try
            {
                // Mark positions are refreshed first so the following reads return current
                // positions.
                UpdateMarkPositions();
                // Left marks feed the Y controls and top marks feed the X controls; the same two
                // locals are reused for both axes.
                this.GetLeftMarkDataValue(m_objGwMarksManager.Cursor1, ref l_lCursor1);
                m_cY1DomainUpDown.DomainValue = l_lCursor1;
                this.GetLeftMarkDataValue(m_objGwMarksManager.Cursor2, ref l_lCursor2);
                m_cY2DomainUpDown.DomainValue = l_lCursor2;
                // These saved values are the fallbacks that the key, leave and button handlers
                // restore when parsing fails.
                this.m_dY1PreDomainValue = l_lCursor1;
                this.m_dY2PreDomainValue = l_lCursor2;
                // The delta is computed from the series timing data, not by subtracting the
                // readouts, because sample-number axes need a timestamp lookup.
                l_dDelta = GetYDeltavalue(l_lCursor1, l_lCursor2);
                m_cYDeltaDomainUpDown.DomainValue = l_dDelta;
                m_dYPreviousDelta = l_dDelta;
                this.GetTopMarkDataValue(m_objGwMarksManager.Cursor1, ref l_lCursor1);
                m_cX1DomainUpDown.DomainValue = l_lCursor1;
                this.GetTopMarkDataValue(m_objGwMarksManager.Cursor2, ref l_lCursor2);
                m_cX2DomainUpDown.DomainValue = l_lCursor2;
                this.m_dX1PreDomainValue = l_lCursor1;
                this.m_dX2PreDomainValue = l_lCursor2;
                l_dDelta = GetXDeltavalue(l_lCursor1, l_lCursor2);
                m_cXDeltaDomainUpDown.DomainValue = l_dDelta;
                m_dXPreviousDelta = l_dDelta;
            }
            catch
            {
                // Any exception returns -1, and any controls set before it keep their new values;
                // 0 means every readout was set.
                return -1;
            }
            return 0;
        }

        public double GetXDeltavalue(long p_lCursor1Value, long p_lCursor2Value)
        {
            double     deltastamp = 0;
            // When no series has data the delta stays 0.
            GwSeries l_SeriesInstance = m_objGwSeriesManager.GetFirstSeriesWithData();
            if (l_SeriesInstance != null)
            {
                deltastamp = GetDeltaTime(l_SeriesInstance.XAxisInfo, l_SeriesInstance.XGwData,
                                          p_lCursor1Value, p_lCursor2Value, GraphAxisType.XAXIS);
            }
            return deltastamp;
        }

        public double GetYDeltavalue(long p_lCursor1Value, long p_lCursor2Value)
        {
           double deltastamp = 0;
            GwSeries l_SeriesInstance = m_objGwSeriesManager.GetFirstSeriesWithData();
            if(l_SeriesInstance != null)
            {
                deltastamp = this.GetDeltaTime(l_SeriesInstance.YAxisInfo, l_SeriesInstance.YGwData, 
                                               p_lCursor1Value, p_lCursor2Value, GraphAxisType.YAXIS);
            }
            return deltastamp;
        }

        public double GetDeltaTime(AxisType p_AxisInfo, GwData p_objGwData,
            long p_nCur1Val, long p_nCur2Val, GraphAxisType p_eAxisType)
        {
            long l_nMarkData1 = p_nCur1Val;
            long l_nMarkData2 = p_nCur2Val;
            decimal l_TimeStamp1 = 0, l_TimeStamp2 = 0;

            double l_dDelta = 0;

            AxisType l_eAxisType = p_AxisInfo;
            // The axis type decides how cursor values become a delta. Sample-begin and row-line
            // values are used directly as sample indices for the timestamp lookup. Example:
            // cursors at 10 and 40 with timestamps 1.5 and 6.0 give 4.5.
            switch(l_eAxisType)
            {
                case AxisType.SampleNumberBegin:
                case AxisType.RowLineNumber:
                    l_TimeStamp1 = (decimal)p_objGwData.GetAbsoluteTimeStampData((ulong)l_nMarkData1);
                    l_TimeStamp2 = (decimal)p_objGwData.GetAbsoluteTimeStampData((ulong)l_nMarkData2);
                    l_dDelta = (double)l_TimeStamp2 - (double)l_TimeStamp1;
                    return l_dDelta;
                case AxisType.SampleNumberTrigger:
                case AxisType.SampleNumberEnd:
                    // Trigger- and end-based sample numbers are logical values, so they are mapped
                    // back to original sample numbers before the timestamp lookup.
                    l_nMarkData1 = (long)m_objGwProperties.GetOrigValueFromLogicalValue(l_nMarkData1, p_eAxisType);
                    l_nMarkData2 = (long)m_objGwProperties.GetOrigValueFromLogicalValue(l_nMarkData2, p_eAxisType);
                    l_TimeStamp1 = (decimal)p_objGwData.GetAbsoluteTimeStampData((ulong)l_nMarkData1);
                    l_TimeStamp2 = (decimal)p_objGwData.GetAbsoluteTimeStampData((ulong)l_nMarkData2);
                    l_dDelta = (double)l_TimeStamp2 - (double)l_TimeStamp1;
                    return l_dDelta;
                case AxisType.TimeStampPrevious:
                case AxisType.TimeStampAbsolute:
                case AxisType.Groups:
                    // Timestamp and group axes already hold values in axis units, so the delta is
                    // a plain subtraction; for example, 300 and 120 give -180.
                    l_dDelta = (double)l_nMarkData2 - (double)l_nMarkData1;
                    return l_dDelta;
            }
            // An axis type not listed in the switch yields 0.
            return l_dDelta;
        }

        private bool IsValidText(string p_nText)
        {
            string l_sText="";
            char    l_nEnteredChar=' ';
            int     l_nStringLen=0;
            char    chMinus=' ';
            
            // RemoveGaps runs first, so spaces and any non-leading '-' are gone before the scan.
            RemoveGaps(ref p_nText);
            l_sText = p_nText;
            l_nStringLen=l_sText.Length;
            // m_sValidString is rebuilt on every call; callers read it as the corrected text when
            // the method returns false.
            m_sValidString ="";
            for(int strLen=0;strLen<l_nStringLen;strLen++)
            {
                l_nEnteredChar=l_sText[strLen];

                // A leading '-' is held aside and added back at the end, so it never counts as an
                // invalid character.
                if(strLen==0 && l_nEnteredChar=='-')
                {
                    chMinus = l_nEnteredChar;
                    continue;
                }
                if((l_nEnteredChar >= '0' && l_nEnteredChar <= '9'))
                {
                    m_sValidString =m_sValidString +l_nEnteredChar;
                    continue;
                    
                }
                else
                {
                    // The scan stops at the first non-digit. If it is the first character the
                    // result is "0"; otherwise the result is the digits so far with the sign.
                    // Example: "12a4" gives "12", "-7x" gives "-7", "x5" gives "0".
                    if(strLen==0 && l_nEnteredChar != '-')
                    {
                        m_sValidString ="0";
                    }
                    else
                    {
                        m_sValidString = chMinus  + m_sValidString;

                        if (m_sValidString == "-")
                            m_sValidString = "0";
                    }
                    return false;
                }
                 
            }
            // All characters were valid: the sign is restored and true is returned. An empty
            // string also returns true, with m_sValidString empty.
            if (chMinus == '-')
            {
                m_sValidString = chMinus + m_sValidString;
            }
            return true;
        }

        private void RemoveGaps(ref string p_sText)
        {
            string l_sText = p_sText;
            string l_sTemp = "";
            char ch=' ';
            // The first character is kept unless it is a space, so a leading '-' survives; later
            // spaces and '-' are dropped. Example: "-1 2-3" becomes "-123".
            for(int removeGaps=0;removeGaps <l_sText.Length;removeGaps++)
            {
                ch=l_sText[removeGaps];
                if (removeGaps != 0)
                {
                    switch(ch)
                    {
                        case ' ':
                            continue;
                        case '-':
                            continue;
                        default:
                            l_sTemp = l_sTemp + ch;
                            break;
                    }
                }
                else
                {
                    if (ch != ' ')
                    {
                        l_sTemp = l_sTemp + ch;
                    }
                }
                
            }
            p_sText=l_sTemp;
        }
       
        private void TestTime(ref string strTime)
        {
            int i=0;
            char ch;
            bool bPointFound = false;
            bool bFirst = true;
            string strUnit = "";
            string strValue = "";
            // The numeric prefix allows digits, a '-' only as the very first character, and at
            // most one '.'. The scan stops at the first other character, and the rest becomes the
            // unit text.
            for(i=0; i<strTime.Length;i++)
            {
                ch = strTime[i];
                if( !( ch >= '0' && ch <= '9' || 
                    ch == '-' && bFirst || 
                    ch == '.' && !bPointFound) ) break;

                strValue += ch;
                if(!bPointFound && ch == '.') bPointFound = true;
                bFirst = false;
            }
            strUnit = strTime.Substring(i, strTime.Length - i);

            char chAlpha = 's';
            char ch1 = ' ';
            // The first of 'p', 'n', 'u' or 'm' found in the unit text picks the unit; with none
            // found the unit is seconds. Example: "12.5 ms" becomes "12.5ms" and "3x" becomes
            // "3s".
            for(i=0; i<strUnit.Length;i++)
            {
                ch1 = strUnit[i];
                if(ch1 == 'p' || ch1=='n' || ch1 == 'u' || ch1 == 'm')
                {
                    chAlpha = ch1;
                    break;
                }
            }

            if(chAlpha == 'p') strUnit = "ps";
            else if(chAlpha == 'n') strUnit = "ns";
            else if(chAlpha == 'u') strUnit = "us";
            else if(chAlpha == 'm') strUnit = "ms";
            else if(chAlpha == 's') strUnit = "s";
            else strUnit = "s";

            // With no numeric prefix the value becomes "0", so "ns" alone becomes "0ns".
            if(strValue == "") strValue = "0";
            strTime = strValue + strUnit;

        }
        private bool GetSecondInstance(char p_nChar,char p_nCheckFor, string l_sEnteredtext)
        {
            // Returns false only when p_nChar equals p_nCheckFor and that character is absent from
            // the text. Example: ('.', '.', "125") gives false, while ('.', '.', "12.5") or any
            // pair of differing characters gives true.
            string  l_sEnteredChar=l_sEnteredtext;
            int     l_nFindIndex=0;
            if(p_nChar == p_nCheckFor)
            {
                l_nFindIndex=l_sEnteredChar.IndexOf(p_nCheckFor);
                if(l_nFindIndex == -1)
                    return false;
            }
            return true;
        }
        private void m_cX1DomainUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            long        l_lMarkData =0;
            bool        l_bTimestamp= m_cX1DomainUpDown.IsTimeStamp;
            // Every key press marks X as the last scroll axis, but only Enter commits the text
            // below.
            m_eLastScrollType = ScrollType.XAxis;
            String l_sTextEntered = m_cX1DomainUpDown.Text;
            if (e.KeyData == Keys.Enter)
            {
                // A lone "-" or "." cannot be parsed, so it is treated as "0" before cleanup.
                if (l_sTextEntered == "" || l_sTextEntered == "-" || l_sTextEntered == ".")
                    l_sTextEntered = "0";
                // ValidateX1Text may rewrite both the control text and this local, so the parse
                // below sees the cleaned text.
                ValidateX1Text(ref l_sTextEntered);
                    //Convert the text entered into numbers.
                try
                {

                    ConvertTextIntoLong(ref l_lMarkData, l_sTextEntered, l_bTimestamp, GraphAxisType.XAXIS);
                }
                catch
                {
                    // On a parse failure both the control text and the value go back to the saved
                    // previous X1 value, so the cursor is re-applied at its old position.
                    m_cX1DomainUpDown.Text = m_dX1PreDomainValue.ToString();
                    l_lMarkData = (long)m_dX1PreDomainValue;
                }
                    // Validate X1 text entered.
                    ValidateX1Domain(l_lMarkData);
                    
                    // With the lock-delta checkbox on, LockDelta runs only after cursor 1 has
                    // moved; linked windows are then notified.
                    if (m_cLDValuesChkBox.Checked)
                    {
                        LockDelta();

                    }
                    LockWindowsWithLockDelta(GraphAxisType.XAXIS);

            }
        }

        private void m_cX2DomainUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            long l_lMarkData = 0;
            bool l_bTimestamp = m_cX2DomainUpDown.IsTimeStamp;
            // Same Enter-only commit path as the X1 handler, using cursor 2 and its saved previous
            // value.
            m_eLastScrollType = ScrollType.XAxis;
            String l_sTextEntered = m_cX2DomainUpDown.Text;
            if (e.KeyData == Keys.Enter)
            {
                if (l_sTextEntered == "" || l_sTextEntered == "-" || l_sTextEntered == ".")
                    l_sTextEntered = "0";
                ValidateX2Text(ref l_sTextEntered);
                //Convert the text entered into numbers.
                try
                {
                    ConvertTextIntoLong(ref l_lMarkData, l_sTextEntered, l_bTimestamp, GraphAxisType.XAXIS);
                }
                catch
                {
                    m_cX2DomainUpDown.Text = m_dX2PreDomainValue.ToString();
                    l_lMarkData = (long)m_dX2PreDomainValue;
                }

                // Validate X2 text entered.
                ValidateX2Domain(l_lMarkData);
                if (m_cLDValuesChkBox.Checked)
                {
                    LockDelta();
                }
                LockWindowsWithLockDelta(GraphAxisType.XAXIS);
            }
        }

        private void m_cX1DomainUpDown_Leave(object sender, System.EventArgs e)
        {
            long l_lMarkData = 0;
            bool l_bTimestamp = m_cX1DomainUpDown.IsTimeStamp;
            String l_sTextEntered = m_cX1DomainUpDown.Text;
            // Focus loss commits the typed text the same way Enter does, so values take effect
            // even when the user tabs away.
            m_eLastScrollType = ScrollType.XAxis;
            if (l_sTextEntered == "" || l_sTextEntered == "-" || l_sTextEntered == ".")
                l_sTextEntered = "0";
            ValidateX1Text(ref l_sTextEntered);
                //Convert the text entered into numbers.
            try
            {
                ConvertTextIntoLong(ref l_lMarkData, l_sTextEntered, l_bTimestamp, GraphAxisType.XAXIS);
            }
            catch
            {
                m_cX1DomainUpDown.Text = m_dX1PreDomainValue.ToString();
                l_lMarkData = (long)m_dX1PreDomainValue;
            }
                // Validate X1 text entered.
            ValidateX1Domain(l_lMarkData);
            
            if (m_cLDValuesChkBox.Checked)
            {
                LockDelta();
            }
            LockWindowsWithLockDelta(GraphAxisType.XAXIS);
        }

        private void LockWindowsWithLockDelta(GraphAxisType p_eAxisType)
        {            
            // Only the X and Y axis types can enable locking; any other value leaves l_bCanlock
            // false and nothing is sent.
            bool l_bCanlock = false;

            if (p_eAxisType == GraphAxisType.XAXIS)
            {
                l_bCanlock = m_objGwSeriesManager.CanLockXAxis();
            }
            else if(p_eAxisType == GraphAxisType.YAXIS)
            {
                l_bCanlock = m_objGwSeriesManager.CanLockYAxis();
            }
            
            if (l_bCanlock)
            {
                // Notification is sent only when the selected cursor is one of the two; with
                // lock-delta on, both cursors are reported, otherwise only the selected one.
                if (m_nSelectedCursorID == m_objGwMarksManager.Cursor1 ||
                    m_nSelectedCursorID == m_objGwMarksManager.Cursor2)
                {
                    if (m_cLDValuesChkBox.Checked)
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor1);
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor2);
                    }
                    else
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_nSelectedCursorID);
                    }
                }
            }
        }

        private void m_cX2DomainUpDown_Leave(object sender, System.EventArgs e)
        {
            // Mirror of the X1 leave handler for cursor 2.
            long l_lMarkData = 0;
            bool l_bTimestamp = m_cX2DomainUpDown.IsTimeStamp;
            String l_sTextEntered = m_cX2DomainUpDown.Text;
            m_eLastScrollType = ScrollType.XAxis;
            if (l_sTextEntered == "" || l_sTextEntered == "-" || l_sTextEntered == ".")
                l_sTextEntered = "0";
            ValidateX2Text(ref l_sTextEntered);
            //Convert the text entered into numbers.
            try
            {
                ConvertTextIntoLong(ref l_lMarkData, l_sTextEntered, l_bTimestamp, GraphAxisType.XAXIS);
            }
            catch
            {
                m_cX2DomainUpDown.Text = m_dX2PreDomainValue.ToString();
                l_lMarkData = (long)m_dX2PreDomainValue;
            }

            // Validate X2 text entered.
            ValidateX2Domain(l_lMarkData);
            if (m_cLDValuesChkBox.Checked)
            {
                LockDelta();
            }
            LockWindowsWithLockDelta(GraphAxisType.XAXIS);
        }

        private void ValidateX1Text(ref string l_sTextEntered)
        {
            // Empty text becomes "0"; other text has its gaps removed before the format checks.
            if (l_sTextEntered != string.Empty)
                RemoveGaps(ref l_sTextEntered);
            else
                l_sTextEntered = "0";
            // Timestamp controls get TestTime's normalized form written back to the control.
            // Example: "1 5us" becomes "15us" after gap removal and stays "15us".
            if (m_cX1DomainUpDown.IsTimeStamp)
            {
                TestTime(ref l_sTextEntered);
                m_cX1DomainUpDown.Text = l_sTextEntered;
                return;
            }
            // For integer controls the text is replaced only when IsValidText rejects it, and the
            // local is re-read from the control so the caller parses the corrected string.
            if (!(IsValidText(l_sTextEntered)))
            {
                m_cX1DomainUpDown.Text = m_sValidString;
                l_sTextEntered = m_cX1DomainUpDown.Text;
            }
        }

        private void ValidateX2Text(ref string l_sTextEntered)
        {
            // Same steps as ValidateX1Text for the X2 control. Any exception is swallowed, so
            // l_sTextEntered keeps whatever it held when the exception occurred.
            try
            {
                if (l_sTextEntered != string.Empty)
                    RemoveGaps(ref l_sTextEntered);
                else
                    l_sTextEntered = "0";
                if (m_cX2DomainUpDown.IsTimeStamp)
                {
                    TestTime(ref l_sTextEntered);
                    m_cX2DomainUpDown.Text = l_sTextEntered;
                    return;
                }
                if (!(IsValidText(l_sTextEntered)))
                {
                    m_cX2DomainUpDown.Text = m_sValidString;
                    l_sTextEntered = m_cX2DomainUpDown.Text;
                }
            }
            catch
            {}
        }

        private void Y1DomainUpButtonClick()
        {
            // The up and down buttons commit the typed Y1 text through the same parse path as the
            // X handlers, then pass true for up.
            m_eLastScrollType = ScrollType.YAxis;
            long l_lMarkData = 0;
            bool l_bTimestamp = m_cY1DomainUpDown.IsTimeStamp;
            String l_sTextEntered = m_cY1DomainUpDown.Text;
            if (l_sTextEntered == "" || l_sTextEntered == "-" || l_sTextEntered == ".")
                l_sTextEntered = "0";
            // ValidateY1Text cleans the text before ConvertTextIntoLong parses it and clamps it to
            // the logical Y range.
            ValidateY1Text(ref l_sTextEntered);
                ////Convert the text entered into numbers.
            try
            {
                ConvertTextIntoLong(ref l_lMarkData, l_sTextEntered, l_bTimestamp, GraphAxisType.YAXIS);
            }
            catch
            {
                // A parse failure falls back to the Y1 value saved by InitializeCursorReadouts.
                m_cY1DomainUpDown.Text = m_dY1PreDomainValue.ToString();
                l_lMarkData = (long)m_dY1PreDomainValue;

            }
            //// Validate Y1 and Y2 text entered.
            ValidateY1andY2DomainUpDownButtonClick(true, l_lMarkData);
            
            // Cursor 1's mark position is stored after validation and the display is redrawn.
            StoreMarkPos(m_objGwMarksManager.Cursor1);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        private void Y1DomainDownButtonClick()
        {
            // Same path as the up button for Y1, passing false as the direction flag.
            long l_lMarkData = 0;
            bool l_bTimestamp = m_cY1DomainUpDown.IsTimeStamp;
            m_eLastScrollType = ScrollType.YAxis;
            String l_sTextEntered = m_cY1DomainUpDown.Text;
            if (l_sTextEntered == "" || l_sTextEntered == "-" || l_sTextEntered == ".")
                l_sTextEntered = "0";
            ValidateY1Text(ref l_sTextEntered);
            ////Convert the text entered into numbers.
            try
            {
                ConvertTextIntoLong(ref l_lMarkData, l_sTextEntered, l_bTimestamp, GraphAxisType.YAXIS);
            }
            catch
            {
                m_cY1DomainUpDown.Text = m_dY1PreDomainValue.ToString();
                l_lMarkData = (long)m_dY1PreDomainValue;

            }
            //// Validate Y1 and Y2 text entered.
            ValidateY1andY2DomainUpDownButtonClick(false, l_lMarkData);
            
            StoreMarkPos(m_objGwMarksManager.Cursor1);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        private void Y2DomainUpButtonClick()
        {
            // Y2 version of the up button; it falls back on the saved Y2 value and stores cursor
            // 2's position afterwards.
            m_eLastScrollType = ScrollType.YAxis;
            long l_lMarkData = 0;
            bool l_bTimestamp = m_cY2DomainUpDown.IsTimeStamp;

            String l_sTextEntered = m_cY2DomainUpDown.Text;
            if (l_sTextEntered == "" || l_sTextEntered == "-" || l_sTextEntered == ".")
                l_sTextEntered = "0";
            ValidateY2Text(ref l_sTextEntered);
            ////Convert the text entered into numbers.
            try
            {
                ConvertTextIntoLong(ref l_lMarkData, l_sTextEntered, l_bTimestamp, GraphAxisType.YAXIS);
            }
            catch
            {
                m_cY2DomainUpDown.Text = m_dY2PreDomainValue.ToString();
                l_lMarkData = (long)m_dY2PreDomainValue;

            }
            //// Validate Y1 and Y2 text entered.
            ValidateY1andY2DomainUpDownButtonClick(true, l_lMarkData);
            
            StoreMarkPos(m_objGwMarksManager.Cursor2);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        private void Y2DomainDownButtonClick()
        {
            // Y2 version of the down button, passing false as the direction flag and storing
            // cursor 2's position.
            m_eLastScrollType = ScrollType.YAxis;
            long l_lMarkData = 0;
            bool l_bTimestamp = m_cY2DomainUpDown.IsTimeStamp;
            String l_sTextEntered = m_cY2DomainUpDown.Text;
            if (l_sTextEntered == "" || l_sTextEntered == "-" || l_sTextEntered == ".")
                l_sTextEntered = "0";
                ValidateY2Text(ref l_sTextEntered);
                ////Convert the text entered into numbers.
            try
            {
                ConvertTextIntoLong(ref l_lMarkData, l_sTextEntered, l_bTimestamp, GraphAxisType.YAXIS);
            }
            catch
            {
                m_cY2DomainUpDown.Text = m_dY2PreDomainValue.ToString();
                l_lMarkData = (long)m_dY2PreDomainValue;

            }
                //// Validate Y1 and Y2 text entered.
            ValidateY1andY2DomainUpDownButtonClick(false, l_lMarkData);
            
            StoreMarkPos(m_objGwMarksManager.Cursor2);
            m_cDisplayAreaPictureBox.Invalidate();
        }

        private void m_cY1DomainUpButton_Click(object sender, System.EventArgs e)
        {
            // The Click handlers only forward to the matching method so the logic can also run
            // without an event.
            Y1DomainUpButtonClick();
        }

        private void m_cY1DomainDownButton_Click(object sender, System.EventArgs e)
        {
            Y1DomainDownButtonClick();
        }

        private void m_cY2DomainUpButton_Click(object sender, System.EventArgs e)
        {
            Y2DomainUpButtonClick();
        }

        private void m_cY2DomainDownButton_Click(object sender, System.EventArgs e)
        {
            Y2DomainDownButtonClick();
        }
    }
}
