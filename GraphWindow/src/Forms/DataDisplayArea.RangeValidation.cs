/*
 * Applies an edited cursor delta on the X or Y axis when the user leaves the delta up-down
 * control. The active cursor on the top (X) or left (Y) mark bar stays where it is, and the other
 * cursor is moved by the typed delta. Each axis type has its own placement rule: sample and row
 * axes snap the moved cursor to a real sample, timestamp and group axes clamp it to the axis
 * limits. The validators then write the result back into the X1, X2 and delta up-downs, move the
 * mark-bar cursor and, where the X axis can be locked, raise GraphWindowForm's cursor-changed
 * notification. The delta text is cleaned and written back before it is parsed. Any exception on
 * the way puts the previous delta back into the control.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows.Forms;
using CommLib.Enums;
using CommLib.Utils;
using GraphWindow.Controls;
using GraphWindow.Model;
using Marks;
using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Forms
{
    public partial class DataDisplayArea : UserControl
    {
        #region Private Methods

        /// <summary>
        /// Parses the X delta text and moves the inactive X cursor by that amount. The active
        /// cursor's value becomes a timestamp (dCurMin for Cursor1, dCurMax for Cursor2). The other
        /// end is found by adding or subtracting the delta, and the result goes to the validator
        /// for the series' X axis type. The try/catch covers the whole routine, so any parse or
        /// lookup failure restores m_dXPreviousDelta instead of leaving the control half-updated.
        /// </summary>
        private void ValidateXDeltaChangeForLeaveEvent()
        {
            try
            {
                // dCurMin/dCurMax hold the Cursor1 and Cursor2 timestamps for sample, row and
                // timestamp axes. dX1Data/dX2Data hold the same ends as doubles for the Groups
                // axis.
                long lDataValue                     = 0;
                bool isTimeStamp                    = m_cXDeltaDomainUpDown.IsTimeStamp;
                decimal dCurMin                     = 0;
                decimal dCurMax                     = 0;
                double dX1Data                      = 0.0;
                double dX2Data                      = 0.0;
                long lDelta                         = 0;

                // The axis type of the first series with data decides how cursor values are read.
                // If no series has data, neither cursor moves, but the delta text is still cleaned
                // below.
                GwSeries objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();
                m_cXDeltaDomainUpDown.DeltaDomain = true;

                // The cursor that is active on the top mark bar is the one held fixed. The result
                // is also stored in the shared m_nSelectedCursorID field.
                m_nSelectedCursorID = m_cTopMarkBarCtrl.GetActiveCursor();

                isTimeStamp = m_cXDeltaDomainUpDown.IsTimeStamp;
                string sDVal = m_cXDeltaDomainUpDown.Text;
                // The cleaned text is written back before the cursor branches, so every later
                // IsValidText or TestTime check and every parse sees the same string. An empty
                // result becomes "0" so that parsing still yields a number.
                RemoveGaps(ref sDVal);
                if (sDVal == string.Empty)
                {
                    sDVal = "0";
                }
                m_cXDeltaDomainUpDown.Text = sDVal;

                // Cursor1 is fixed, so Cursor2 becomes Cursor1 plus the delta.
                if (m_nSelectedCursorID == m_objGwMarksManager.Cursor1)
                {
                    // Reads Cursor1's position on the top mark bar. CheckMinMaxDomain takes the
                    // value by ref and may adjust it against the X domain before it is used as an
                    // index or timestamp.
                    GetTopMarkDataValue(m_objGwMarksManager.Cursor1, 
                                ref lDataValue);

                    CheckMinMaxDomain(ref lDataValue, GraphAxisType.XAXIS);

                    if (objGwSeries != null)
                    {
                        switch (objGwSeries.XAxisInfo)
                        {
                            // On these axes the cursor value is used directly as a sample index
                            // into the X timestamp data. Example: Cursor1 at sample 100 whose
                            // timestamp is 5000, with delta text "250", gives dCurMax 5250.
                            case AxisType.SampleNumberBegin:
                            case AxisType.RowLineNumber:
                                dCurMin = (decimal)objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)lDataValue);
                                // In timestamp mode TestTime may rewrite sDVal, and the control
                                // shows the rewritten text. Otherwise text that fails IsValidText
                                // is replaced by m_sValidString, and the delta is parsed from that
                                // instead.
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cXDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cXDeltaDomainUpDown.Text = m_sValidString;
                                }
                                // The decimal-to-long cast truncates toward zero, so a delta of
                                // "12.9" moves the cursor by 12.
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cXDeltaDomainUpDown.Text);
                                dCurMax = dCurMin + (decimal)lDelta;
                                // The validator does not take dCurMax as is. It looks for the
                                // sample at or before it and moves Cursor2 there.
                                ValidateXMinMaxRangeForSampleandRowLineNumber(dCurMin, dCurMax, m_objGwMarksManager.Cursor1);
                                break;

                            case AxisType.SampleNumberTrigger:
                            case AxisType.SampleNumberEnd:
                                // On trigger- and end-based sample axes the cursor holds a logical
                                // value. It is turned back into the original sample index before
                                // the timestamp lookup.
                                lDataValue = (long)m_objGwProperties.GetOrigValueFromLogicalValue(
                                                                lDataValue, CommLib.Enums.GraphAxisType.XAXIS);
                                dCurMin = (decimal)objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)lDataValue);

                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cXDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cXDeltaDomainUpDown.Text = m_sValidString;
                                }

                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cXDeltaDomainUpDown.Text);
                                dCurMax = dCurMin + (decimal)lDelta;
                                ValidateXMinMaxRangeForSampleandRowLineNumber(dCurMin, dCurMax, m_objGwMarksManager.Cursor1);
                                break;

                            case AxisType.TimeStampPrevious:
                            case AxisType.TimeStampAbsolute:
                                // Timestamp axes already store a timestamp in the cursor, so no
                                // lookup is needed.
                                dCurMin = (decimal)lDataValue;

                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cXDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cXDeltaDomainUpDown.Text = m_sValidString;
                                }
                                
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cXDeltaDomainUpDown.Text);
                                dCurMax = dCurMin + (decimal)lDelta;
                                // On this path the result is clamped to the axis range instead of
                                // being snapped to a sample.
                                ValidateXMinMaxRangeForTimeSatmp(dCurMin, dCurMax, m_objGwMarksManager.Cursor1);
                                break;

                            // Groups work in plain data units with double arithmetic.
                            case AxisType.Groups:
                                dX1Data = lDataValue;
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cXDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cXDeltaDomainUpDown.Text = m_sValidString;
                                }

                                // Convert.ToInt64 throws FormatException for text such as "1.5".
                                // The catch then restores the previous delta.
                                lDelta = System.Convert.ToInt64(m_cXDeltaDomainUpDown.Text);
                                dX2Data = dX1Data + lDelta;
                                ValidateXMinMaxRangeForGroup(dX1Data, dX2Data,  
                                    m_objGwMarksManager.Cursor1);
                                break;
                        }
                    }
                }

                // Cursor2 is fixed, so Cursor1 becomes Cursor2 minus the delta. Example: Cursor2
                // at timestamp 8000 with delta 300 gives dCurMin 7700.
                if (m_nSelectedCursorID == m_objGwMarksManager.Cursor2)
                {
                    GetTopMarkDataValue(m_objGwMarksManager.Cursor2, 
                                ref lDataValue);

                    CheckMinMaxDomain(ref lDataValue, CommLib.Enums.GraphAxisType.XAXIS);

                    if (objGwSeries != null)
                    {
                        switch (objGwSeries.XAxisInfo)
                        {
                            case AxisType.SampleNumberBegin:
                            case AxisType.RowLineNumber:
                                // Same direct index lookup as for Cursor1, but the result is the
                                // fixed upper end.
                                dCurMax = (decimal)objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)lDataValue);
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cXDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cXDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cXDeltaDomainUpDown.Text);
                                // Subtracting keeps the delta meaning "Cursor2 minus Cursor1"
                                // whichever cursor is fixed.
                                dCurMin = dCurMax - (decimal)lDelta;
                                ValidateXMinMaxRangeForSampleandRowLineNumber(dCurMin,
                                    dCurMax, m_objGwMarksManager.Cursor2);
                                break;

                            case AxisType.SampleNumberTrigger:
                            case AxisType.SampleNumberEnd:
                                // Logical-to-original conversion as in the Cursor1 branch, here
                                // applied to Cursor2's position.
                                lDataValue = (long)m_objGwProperties.GetOrigValueFromLogicalValue(
                                                            lDataValue, CommLib.Enums.GraphAxisType.XAXIS);
                                dCurMax = (decimal)objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)lDataValue);
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cXDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cXDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cXDeltaDomainUpDown.Text);
                                dCurMin = dCurMax - (decimal)lDelta;
                                ValidateXMinMaxRangeForSampleandRowLineNumber(dCurMin,
                                    dCurMax, m_objGwMarksManager.Cursor2);
                                break;

                            case AxisType.TimeStampPrevious:
                            case AxisType.TimeStampAbsolute:
                                // Cursor2's stored value is already a timestamp on these axes.
                                dCurMax = (decimal)lDataValue;
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cXDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cXDeltaDomainUpDown.Text = m_sValidString;
                                }
                                
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cXDeltaDomainUpDown.Text);
                                dCurMin = dCurMax - (decimal)lDelta;
                                ValidateXMinMaxRangeForTimeSatmp(dCurMin, dCurMax, 
                                    m_objGwMarksManager.Cursor2);
                                break;

                            case AxisType.Groups:
                                // Groups: Cursor2's raw value is the upper end, and Cursor1 is
                                // derived by subtraction in double.
                                dX2Data = lDataValue;
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cXDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cXDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = System.Convert.ToInt64(m_cXDeltaDomainUpDown.Text);
                                dX1Data = dX2Data - lDelta;
                                ValidateXMinMaxRangeForGroup(dX1Data, dX2Data, 
                                    m_objGwMarksManager.Cursor2);
                                break;
                        }

                    }
                    // Redraws the display area so the moved Cursor1 appears.
                    m_cDisplayAreaPictureBox.Invalidate();
                }
            }
            catch
            {
                // Reached for any exception above, including parse failures, lookups and the
                // validators. The control is reset to the last accepted delta. In timestamp mode
                // the value goes through ConvertToDisplayString and gets an "s" suffix.
                if (m_cXDeltaDomainUpDown.IsTimeStamp)
                {
                    string temp = HelperFunctions.ConvertToDisplayString((decimal)m_dXPreviousDelta);
                    m_cXDeltaDomainUpDown.Text = temp + "s";
                }
                else
                {
                    m_cXDeltaDomainUpDown.Text = m_dXPreviousDelta.ToString();
                }
                // Only the method name is traced. The exception itself is not recorded.
                Trace.WriteLine("GwGraphWindowForm:ValidateXDeltaChangeForLeaveEvent");
            }
        }

        /// <summary>
        /// Y-axis version of the X delta handler. It reads the active cursor from the left mark
        /// bar, looks up timestamps in the series' Y data and calls the Y validators. The
        /// fixed/moved cursor rules and the m_dYPreviousDelta restore in the catch are the same as
        /// on X.
        /// </summary>
        private void ValidateYDeltaChangeForLeaveEvent()
        {
            try
            {
                long lDataValue                     = 0;
                bool isTimeStamp                    = m_cYDeltaDomainUpDown.IsTimeStamp;
                decimal dCurMin                     = 0;
                decimal dCurMax                     = 0;
                double dX1Data                      = 0.0;
                double dX2Data                      = 0.0;
                long lDelta                         = 0;

                GwSeries objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();
                m_cYDeltaDomainUpDown.DeltaDomain = true;

                // The left mark bar's active cursor stays fixed, and the result is stored in
                // m_nSelectedCursorID.
                m_nSelectedCursorID = m_cLeftMarkBarCtrl.GetActiveCursor();

                isTimeStamp = m_cYDeltaDomainUpDown.IsTimeStamp;
                string sDVal = m_cYDeltaDomainUpDown.Text;
                // As on X, the cleaned text is written back first so that validation and parsing
                // read one consistent string.
                RemoveGaps(ref sDVal);
                if (sDVal == string.Empty)
                {
                    sDVal = "0";
                }
                m_cYDeltaDomainUpDown.Text = sDVal;

                // Cursor1 fixed: Cursor2 = Cursor1 + delta on the Y axis.
                if (m_nSelectedCursorID == m_objGwMarksManager.Cursor1)
                {
                    // CheckMinMaxDomain may adjust the left-bar value against the Y domain before
                    // use.
                    GetLeftMarkDataValue(m_objGwMarksManager.Cursor1, 
                                     ref lDataValue);

                    CheckMinMaxDomain(ref lDataValue, CommLib.Enums.GraphAxisType.YAXIS);

                    if (objGwSeries != null)
                    {
                        switch (objGwSeries.YAxisInfo)
                        {
                            case AxisType.SampleNumberBegin:
                            case AxisType.RowLineNumber:
                                dCurMin = (decimal)objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)lDataValue);
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cYDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cYDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cYDeltaDomainUpDown.Text);
                                dCurMax = dCurMin + (decimal)lDelta;
                                ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(dCurMin,
                                    dCurMax, m_objGwMarksManager.Cursor1);
                                break;

                            case AxisType.SampleNumberTrigger:
                            case AxisType.SampleNumberEnd:
                                // Trigger- and end-based Y axes store logical values, which are
                                // converted back to original indices before indexing YGwData.
                                lDataValue = (long)m_objGwProperties.GetOrigValueFromLogicalValue(
                                                            lDataValue, CommLib.Enums.GraphAxisType.YAXIS);
                                dCurMin = (decimal)objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)lDataValue);
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cYDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cYDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cYDeltaDomainUpDown.Text);
                                dCurMax = dCurMin + (decimal)lDelta;
                                ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(dCurMin, 
                                    dCurMax, m_objGwMarksManager.Cursor1);
                                break;

                            case AxisType.TimeStampPrevious:
                            case AxisType.TimeStampAbsolute:
                                // The Y cursor value is already a timestamp here.
                                dCurMin = (decimal)lDataValue;
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cYDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cYDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cYDeltaDomainUpDown.Text);
                                dCurMax = dCurMin + (decimal)lDelta;
                                ValidateYDeltaMinMaxRangeForTimeSatmp(dCurMin, dCurMax, 
                                    m_objGwMarksManager.Cursor1);
                                break;

                            case AxisType.Groups:
                                dX1Data = lDataValue;
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cYDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cYDeltaDomainUpDown.Text = m_sValidString;
                                }

                                // Non-integer delta text throws here and is handled by the catch.
                                lDelta = System.Convert.ToInt64(m_cYDeltaDomainUpDown.Text);
                                dX2Data = dX1Data + lDelta;
                                ValidateYDeltaMinMaxRangeForGroup(dX1Data, dX2Data, 
                                    m_objGwMarksManager.Cursor1);
                                break;
                        }
                    }

                }
                // Cursor2 fixed: Cursor1 = Cursor2 − delta on the Y axis.
                if (m_nSelectedCursorID == m_objGwMarksManager.Cursor2)
                {
                    GetLeftMarkDataValue(m_objGwMarksManager.Cursor2, 
                                     ref lDataValue);

                    CheckMinMaxDomain(ref lDataValue, CommLib.Enums.GraphAxisType.YAXIS);

                    if (objGwSeries != null)
                    {
                        switch (objGwSeries.YAxisInfo)
                        {
                            case AxisType.SampleNumberBegin:
                            case AxisType.RowLineNumber:
                                dCurMax = (decimal)objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)lDataValue);
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cYDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cYDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cYDeltaDomainUpDown.Text);
                                // Derives the lower end from the fixed Cursor2 timestamp.
                                dCurMin = dCurMax - (decimal)lDelta;
                                ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(dCurMin, 
                                    dCurMax, m_objGwMarksManager.Cursor2);
                                break;

                            case AxisType.SampleNumberTrigger:
                            case AxisType.SampleNumberEnd:
                                lDataValue = (long)m_objGwProperties.GetOrigValueFromLogicalValue(
                                                                    lDataValue, CommLib.Enums.GraphAxisType.YAXIS);

                                dCurMax = (decimal)objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)lDataValue);

                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cYDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cYDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cYDeltaDomainUpDown.Text);
                                // Same subtraction after converting the logical position to an
                                // original index.
                                dCurMin = dCurMax - (decimal)lDelta;
                                ValidateYDeltaMinMaxRangeForSampleandRowLineNumber(dCurMin, 
                                    dCurMax, 
                                    m_objGwMarksManager.Cursor2);
                                break;

                            case AxisType.TimeStampPrevious:
                            case AxisType.TimeStampAbsolute:
                                dCurMax = (decimal)lDataValue;

                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cYDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cYDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = (long)HelperFunctions.ConvertStringToDecimal(m_cYDeltaDomainUpDown.Text);
                                // Timestamp axes: the lower end is the fixed Cursor2 timestamp
                                // minus the delta.
                                dCurMin = dCurMax - (decimal)lDelta;
                                ValidateYDeltaMinMaxRangeForTimeSatmp(dCurMin, dCurMax, m_objGwMarksManager.Cursor2);
                                break;

                            case AxisType.Groups:
                                dX2Data = lDataValue;
                                if (isTimeStamp)
                                {
                                    TestTime(ref sDVal);
                                    m_cYDeltaDomainUpDown.Text = sDVal;
                                }
                                else if (!IsValidText(sDVal))
                                {
                                    m_cYDeltaDomainUpDown.Text = m_sValidString;
                                }
                                lDelta = System.Convert.ToInt64(m_cYDeltaDomainUpDown.Text);
                                // Groups: the lower end is computed in double from Cursor2's raw
                                // value.
                                dX1Data = dX2Data - lDelta;
                                ValidateYDeltaMinMaxRangeForGroup(dX1Data, dX2Data, m_objGwMarksManager.Cursor2);
                                break;
                        }
                    }
                    // Redraws so the repositioned Y cursor appears.
                    m_cDisplayAreaPictureBox.Invalidate();
                }
            }   
            catch
            {
                // Restores the last accepted Y delta, with the "s" suffix in timestamp mode.
                if (m_cYDeltaDomainUpDown.IsTimeStamp)
                {
                    string temp = HelperFunctions.ConvertToDisplayString((decimal)m_dYPreviousDelta);
                    m_cYDeltaDomainUpDown.Text = temp + "s";
                }
                else
                {
                    m_cYDeltaDomainUpDown.Text = m_dYPreviousDelta.ToString();
                }
                Trace.WriteLine("GwGraphWindowForm:ValidateYDeltaChangeForLeaveEvent");
            }
        }

        /// <summary>
        /// Places the moving X cursor on sample and row-number axes. p_nCursorID names the fixed
        /// cursor. The other cursor's target timestamp is snapped to the sample at or before it.
        /// The X1 or X2 up-down is set to that sample's logical value, and the delta up-down shows
        /// the real timestamp gap between the two cursors. If no sample is found, the cursor goes
        /// to the logical range limit that matches the sign of the delta.
        /// </summary>
        private void ValidateXMinMaxRangeForSampleandRowLineNumber(decimal p_Cur1TimeStamp, decimal p_Cur2TimeStamp, int p_nCursorID)
        {
            decimal Cur1TimeStamp = p_Cur1TimeStamp;
            decimal Cur2TimeStamp = p_Cur2TimeStamp;
            bool resetCur1 = false;
            bool resetCur2 = false;
            long lBuffValue = 0;
            decimal dSampleTime = 0;

            // The series is needed only to turn the chosen position back into a timestamp for the
            // delta display.
            GwSeries objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();

            // Cursor1 is fixed, so Cursor2 moves toward Cur2TimeStamp.
            if (p_nCursorID == m_objGwMarksManager.Cursor1)
            {
                if (m_iAcquisitionData == null)
                {
                    // Without acquisition data nothing moves. The X1/X2/delta values and the marks
                    // stay as they were.
                    return;
                }
                else if (m_iAcquisitionData.IsValid)
                {
                    DataSetValue objDSV = m_iXRecordAccess.DataSet;
                    dSampleTime = 0;
                    // Finds the sample at or before the target time; -1 means no such sample. If
                    // the data is not valid, lBuffValue keeps 0 and the cursor goes to sample 0.
                    lBuffValue = m_iAcquisitionData.GetSampleOnOrBefore(Cur2TimeStamp, objDSV, out dSampleTime);
                }

                // A sample was found, or lBuffValue is still 0 because the data was not valid.
                if (lBuffValue != -1)
                {
                    // The search returns an original sample index. It is turned into the logical
                    // value used by the up-down and the mark bar.
                    lBuffValue = (long)m_objGwProperties.GetLogicalValueFromOrigValue(lBuffValue, CommLib.Enums.GraphAxisType.XAXIS);
                    m_cX2DomainUpDown.DomainValue = lBuffValue;

                    if (objGwSeries != null)
                    {
                        // Cur2TimeStamp is recomputed from the snapped sample, so the delta shows
                        // the real gap. Example: target 5250 with samples at 5200 and 5300 snaps
                        // to 5200, and the delta then reads 200 instead of 250.
                        Cur2TimeStamp = (decimal)(long)m_objGwProperties.GetOrigValueFromLogicalValue(m_cX2DomainUpDown.DomainValue, CommLib.Enums.GraphAxisType.XAXIS);
                        Cur2TimeStamp = (decimal)objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)Cur2TimeStamp);
                    }

                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;

                    // Moves Cursor2 on the top mark bar to the same logical value as the X2
                    // up-down.
                    SetTopMarkDataValue(m_objGwMarksManager.Cursor2, lBuffValue);
                    // When the series manager says the X axis can be locked, GraphWindowForm is
                    // told that Cursor2 moved (LockType.Cursor).
                    if (m_objGwSeriesManager.CanLockXAxis())
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor,
                            m_objGwMarksManager.Cursor2);
                    }
                }
                else
                {
                    // No sample at or before the target. The direction comes from the sign of the
                    // delta text. Exactly one flag is set, so only one of the two assignments
                    // below runs.
                    string strText = null;
                    strText = m_cXDeltaDomainUpDown.Text;

                    if (strText[0] == '-')
                    {
                        resetCur2 = true;
                    }
                    else
                    {
                        resetCur1 = true;
                    }

                    // A non-negative delta pushes Cursor2 to XRangeLogicalMax. A leading '-' sends
                    // it to XRangeLogicalMin.
                    if (resetCur1 && !resetCur2)
                    {
                        if (m_objGwProperties != null)
                        {
                            m_cX2DomainUpDown.DomainValue = m_objGwProperties.XRangeLogicalMax;
                        }
                    }
                    else if (!resetCur1)
                    {
                        if (resetCur2 && m_objGwProperties != null)
                        {
                            m_cX2DomainUpDown.DomainValue = m_objGwProperties.XRangeLogicalMin;
                        }
                    }

                    // Turns the boundary position into a timestamp so the delta reflects where
                    // Cursor2 actually ended up.
                    if (objGwSeries != null)
                    {
                        Cur2TimeStamp = (decimal)(long)m_objGwProperties.GetOrigValueFromLogicalValue(m_cX2DomainUpDown.DomainValue, CommLib.Enums.GraphAxisType.XAXIS);
                        Cur2TimeStamp = (decimal)objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)Cur2TimeStamp);
                    }

                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;

                    // The mark uses the up-down's value, which may be unchanged if
                    // m_objGwProperties was null.
                    SetTopMarkDataValue(m_objGwMarksManager.Cursor2, (long)m_cX2DomainUpDown.DomainValue);
                    if (m_objGwSeriesManager.CanLockXAxis())
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, 
                                                    m_objGwMarksManager.Cursor2);   
                    }
                }
            }
            else if (p_nCursorID == m_objGwMarksManager.Cursor2)
            {
                // Cursor2 is fixed, so Cursor1 is searched for at Cur1TimeStamp. If the data is
                // not valid, lBuffValue stays 0 here too.
                if (m_iAcquisitionData.IsValid)
                {
                    DataSetValue objDSV = m_iXRecordAccess.DataSet;
                    dSampleTime = 0;
                    lBuffValue = m_iAcquisitionData.GetSampleOnOrBefore(Cur1TimeStamp, objDSV, out dSampleTime);
                }

                if (lBuffValue != -1)
                {
                    lBuffValue = (long)m_objGwProperties.GetLogicalValueFromOrigValue(lBuffValue, CommLib.Enums.GraphAxisType.XAXIS);
                    // Cursor1's new logical position goes into the X1 up-down.
                    m_cX1DomainUpDown.DomainValue = lBuffValue;

                    if (objGwSeries != null)
                    {
                        // Snapped Cursor1 timestamp. The delta is still Cursor2 minus Cursor1.
                        Cur1TimeStamp = (decimal)(long)m_objGwProperties.GetOrigValueFromLogicalValue(m_cX1DomainUpDown.DomainValue, CommLib.Enums.GraphAxisType.XAXIS);
                        Cur1TimeStamp = (decimal)objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)Cur1TimeStamp);
                    }
                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;

                    // Moves Cursor1 on the top mark bar and notifies locked views through
                    // GraphWindowForm when the X axis can be locked.
                    SetTopMarkDataValue(m_objGwMarksManager.Cursor1, lBuffValue);
                    if (m_objGwSeriesManager.CanLockXAxis())
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor,
                                                    m_objGwMarksManager.Cursor1);   
                    }
                }
                else
                {
                    // Cursor1 = Cursor2 − delta, so the rule is the mirror of the Cursor1 branch.
                    // A leading '-' (Cursor1 to the right of Cursor2) sends Cursor1 to
                    // XRangeLogicalMax, and any other sign sends it to XRangeLogicalMin.
                    string strText = null;
                    strText = m_cXDeltaDomainUpDown.Text;

                    if (strText[0] == '-')
                    {
                        resetCur1 = true;
                    }
                    else
                    {
                        resetCur2 = true;
                    }

                    if (resetCur1 && !resetCur2)
                    {
                        if (m_objGwProperties != null)
                        {
                            m_cX1DomainUpDown.DomainValue = m_objGwProperties.XRangeLogicalMax;
                        }
                    }
                    else if (!resetCur1)
                    {
                        if (resetCur2 && m_objGwProperties != null)
                        {
                            m_cX1DomainUpDown.DomainValue = m_objGwProperties.XRangeLogicalMin;
                        }
                    }

                    if (objGwSeries != null)
                    {
                        // Timestamp of the boundary position chosen for Cursor1.
                        Cur1TimeStamp = (decimal)(long)m_objGwProperties.GetOrigValueFromLogicalValue(m_cX1DomainUpDown.DomainValue, CommLib.Enums.GraphAxisType.XAXIS);
                        Cur1TimeStamp = (decimal)objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)Cur1TimeStamp);
                    }

                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;

                    // Moves Cursor1's mark to the X1 up-down value.
                    SetTopMarkDataValue(m_objGwMarksManager.Cursor1, (long)m_cX1DomainUpDown.DomainValue);
                    if (m_objGwSeriesManager.CanLockXAxis())
                    {
                        GraphWindowForm.TriggerCursorChanged(LockType.Cursor, 
                                                    m_objGwMarksManager.Cursor1);   
                    }
                }
            }
        }

        /// <summary>
        /// Places the moving X cursor on timestamp axes. The target timestamp is not snapped to a
        /// sample. It is clamped to the range from m_dXMin to m_objGwProperties.XRange and written
        /// straight into X1 or X2, the delta up-down and the mark bar.
        /// </summary>
        private void ValidateXMinMaxRangeForTimeSatmp(decimal p_dCur1TimeStamp, decimal p_dCur2TimeStamp, int p_nCursorID)
        {
            decimal Cur1TimeStamp = p_dCur1TimeStamp;
            decimal Cur2TimeStamp = p_dCur2TimeStamp;
            decimal dCurMax = (decimal)0.0;
            decimal dCurMin = (decimal)0.0;

            GwSeries objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();

            // m_dXMin is the lower bound and XRange is the upper bound. Both are compared as
            // decimals.
            dCurMin = (decimal)m_dXMin;
            dCurMax = (decimal)m_objGwProperties.XRange;

            if (p_nCursorID == m_objGwMarksManager.Cursor1)
            {
                // Bounds are inclusive. Example: m_dXMin 0, XRange 1000, Cursor1 at 900 and delta
                // 250 give a target of 1150. That is clamped to 1000, and the delta then shows 100
                // instead of 250.
                if (Cur2TimeStamp <= dCurMin)
                {
                    Cur2TimeStamp = dCurMin;
                    m_cX2DomainUpDown.DomainValue = (double)Cur2TimeStamp;
                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;
                }
                else if (Cur2TimeStamp >= dCurMax)
                {
                    Cur2TimeStamp = dCurMax;
                    m_cX2DomainUpDown.DomainValue = (double)Cur2TimeStamp;
                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;
                }
                else
                {
                    m_cX2DomainUpDown.DomainValue = (double)Cur2TimeStamp;
                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;
                }

                // The mark bar takes a long, so any fractional part of the timestamp is truncated.
                SetTopMarkDataValue(m_objGwMarksManager.Cursor2, (long)Cur2TimeStamp);
                if (m_objGwSeriesManager.CanLockXAxis())
                {
                    GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor2);
                }
            }
            else if (p_nCursorID == m_objGwMarksManager.Cursor2)
            {
                // Cursor2 is fixed. Cursor1's target is clamped the same way.
                if (Cur1TimeStamp <= dCurMin)
                {
                    Cur1TimeStamp = dCurMin;
                    m_cX1DomainUpDown.DomainValue = (double)Cur1TimeStamp;
                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;
                }
                else if (Cur1TimeStamp >= dCurMax)
                {
                    Cur1TimeStamp = dCurMax;
                    m_cX1DomainUpDown.DomainValue = (double)Cur1TimeStamp;
                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;
                }
                else
                {
                    m_cX1DomainUpDown.DomainValue = (double)Cur1TimeStamp;
                    m_cXDeltaDomainUpDown.DomainValue = (double)Cur2TimeStamp - (double)Cur1TimeStamp;
                }

                // Cursor1's mark value is also truncated to a long.
                SetTopMarkDataValue(m_objGwMarksManager.Cursor1, (long)Cur1TimeStamp);
                // After Cursor1 is placed, UpdateTopCursorPositionToX1andX2DomainUpDown is called
                // for it before the lock notification.
                UpdateTopCursorPositionToX1andX2DomainUpDown(m_objGwMarksManager.Cursor1);
                if (m_objGwSeriesManager.CanLockXAxis())
                {
                    GraphWindowForm.TriggerCursorChanged(LockType.Cursor, m_objGwMarksManager.Cursor1);
                }
            }
        }

        /// <summary>
        /// Places the moving X cursor on a Groups axis. It uses the same inclusive clamp to
        /// m_dXMin…XRange as the timestamp version, in double arithmetic. It raises no
        /// TriggerCursorChanged notification. Instead it calls
        /// UpdateTopCursorPositionToX1andX2DomainUpDown for the moved cursor.
        /// </summary>
        private void ValidateXMinMaxRangeForGroup(double p_dCur1Data, double p_dCur2Data, int p_nCursorID)
        {
            double Cur1DataValue = p_dCur1Data;
            double Cur2DataValue = p_dCur2Data;

            if (p_nCursorID == m_objGwMarksManager.Cursor1)
            {
                // Example: m_dXMin 0, Cursor1 at 10 and delta −25 give a target of −15. That is
                // clamped to 0, and the delta shows −10.
                if (Cur2DataValue <= m_dXMin)
                {
                    Cur2DataValue = m_dXMin;
                    m_cX2DomainUpDown.DomainValue = Cur2DataValue;
                    m_cXDeltaDomainUpDown.DomainValue = Cur2DataValue - Cur1DataValue;
                }
                else if (Cur2DataValue >= m_objGwProperties.XRange)
                {
                    Cur2DataValue = m_objGwProperties.XRange;
                    m_cX2DomainUpDown.DomainValue = Cur2DataValue;
                    m_cXDeltaDomainUpDown.DomainValue = Cur2DataValue - Cur1DataValue;
                }
                else
                {
                    m_cX2DomainUpDown.DomainValue = Cur2DataValue;
                    m_cXDeltaDomainUpDown.DomainValue = Cur2DataValue - Cur1DataValue;
                }

                // Casting to long drops any fraction before the value is stored on the mark bar.
                SetTopMarkDataValue(m_objGwMarksManager.Cursor2, (long)Cur2DataValue);
                UpdateTopCursorPositionToX1andX2DomainUpDown(
                    m_objGwMarksManager.Cursor2);

            }
            else if (p_nCursorID == m_objGwMarksManager.Cursor2)
            {
                // Cursor2 is fixed. Cursor1's target is clamped to the same limits.
                if (Cur1DataValue <= m_dXMin)
                {
                    Cur1DataValue = m_dXMin;
                    m_cX1DomainUpDown.DomainValue = Cur1DataValue;
                    m_cXDeltaDomainUpDown.DomainValue = Cur2DataValue - Cur1DataValue;
                }
                else if (Cur1DataValue >= m_objGwProperties.XRange)
                {
                    Cur1DataValue = m_objGwProperties.XRange;
                    m_cX1DomainUpDown.DomainValue = Cur1DataValue;
                    m_cXDeltaDomainUpDown.DomainValue = Cur2DataValue - Cur1DataValue;
                }
                else
                {
                    m_cX1DomainUpDown.DomainValue = Cur1DataValue;
                    m_cXDeltaDomainUpDown.DomainValue = Cur2DataValue - Cur1DataValue;
                }

                // Stores the clamped Cursor1 value on the top mark bar and refreshes the X
                // up-downs from it.
                SetTopMarkDataValue(m_objGwMarksManager.Cursor1, (long)Cur1DataValue);
                UpdateTopCursorPositionToX1andX2DomainUpDown(
                    m_objGwMarksManager.Cursor1);
            }
        }

        #endregion
    }
}
