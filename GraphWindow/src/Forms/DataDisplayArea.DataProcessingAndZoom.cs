/*
 * Computes the X and Y data ranges of the plot from each series' acquisition data, runs the steps
 * from fresh data to a plotted graph, counts filtered samples with a progress display, applies
 * single zoom steps, and stores mark positions picked on the mark bars. UpdateMinMax walks every
 * series and fills m_dXRange and m_dYRange. It also sets the per-series Module_* bounds and the
 * up/down controls' display modes, then passes the ranges to m_objGwProperties and signals the end
 * of the operation through FinishUpdateMinMax. ProcessTLAData and ProcessDataForPlot lead up to
 * CalculateMinMax, and PlotAfterProcessData runs once the data is ready. The zoom methods read
 * m_dXRange and m_dYRange, so they assume UpdateMinMax has already run. Each zoom method pushes a
 * snapshot onto m_cPreviousZoomList before it redraws.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using GraphWindow.Model;

using Marks;
using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Forms
{
    public partial class DataDisplayArea : UserControl
    {

        /// <summary>
        /// This function is one of the main function in Graph which calculates the min and max value of the plot 
        /// in xaxis and yaxis 
        /// </summary>
        public void UpdateMinMax()
        {
            // Every exit from the range computation, including an exception, passes through
            // FinishUpdateMinMax. That call sets m_objOperationStoppedEvent, clears
            // m_bWaitingForUpdateMinMax and restores the cursor, so a thread waiting on the event
            // is released even when the computation fails part way.
            try
            {
                // The wait cursor is set here and is reset only inside FinishUpdateMinMax, which
                // every path below reaches.
                this.Cursor = Cursors.WaitCursor;
                AcquisitionSummary p_objAcqSummaryX = null;
                AcquisitionSummary p_objAcqSummaryY = null;

                IRecordAccess p_objXRecordAccess = null;
                IRecordAccess p_objYRecordAccess = null;

                IAcquisitionData p_iAcquisitionDataX = null;
                IAcquisitionData p_iAcquisitionDataY = null;

                GwData p_objGwDataX = null;
                GwData p_objGwDataY = null;

                // Only the first series whose X and Y instruments are both found sees this as
                // true. It is cleared after that series even when the series had no usable data,
                // and in that case XTriggerSample and YTriggerSample keep their earlier values.
                Boolean bRefInstr = true;

                // Both ranges start from zero and each series can only raise them, apart from the
                // filtered row-number case further down, which sets them back to zero. The result
                // is the largest range over all series.
                m_dXRange = 0.0;
                m_dYRange = 0.0;

                // The series count is read once, and the series are visited in index order from 0
                // to count - 1.
                int nNoOfSeries = m_objGwSeriesManager.GetSeriesCount();
                for (int nIndex = 0; nIndex < nNoOfSeries; nIndex++)
                {
                    GwSeries p_objGwSeries = m_objGwSeriesManager.GetSeries(nIndex);
                    p_objGwDataX = p_objGwSeries.XGwData;
                    p_objGwDataY = p_objGwSeries.YGwData;

                    // Instruments are looked up by instrument name together with file path. A
                    // series whose X or Y instrument is not found is skipped entirely: it adds
                    // nothing to the ranges or AcqDepth, and CheckMinMax is not called for it.
                    GwInstrument p_objInstrumentX = (GwInstrument)GwInstrumentManager.GetGwInstrumentManager().GetInstrument(p_objGwDataX.InstrumentName, p_objGwDataX.FilePathName);
                    GwInstrument p_objInstrumentY = (GwInstrument)GwInstrumentManager.GetGwInstrumentManager().GetInstrument(p_objGwDataY.InstrumentName, p_objGwDataY.FilePathName);

                    if (p_objInstrumentX != null && p_objInstrumentY != null)
                    {
                        p_iAcquisitionDataX = p_objInstrumentX.GetAcquisitionDataInterface();
                        p_iAcquisitionDataY = p_objInstrumentY.GetAcquisitionDataInterface();

                        // The AcqDepth in the properties grows to the largest depth among the
                        // found series and is never lowered here.
                        if (p_objGwDataX.AcqDepth > m_objGwProperties.AcqDepth)
                            m_objGwProperties.AcqDepth = p_objGwDataX.AcqDepth;

                        if (p_objGwDataY.AcqDepth > m_objGwProperties.AcqDepth)
                            m_objGwProperties.AcqDepth = p_objGwDataY.AcqDepth;
                        // dvalue is reset for each series and holds the point count or value span
                        // chosen by whichever X or Y branch runs below.
                        double dvalue = 0;
                        // A series is read only if it reports data and both of its instruments
                        // received a trigger. Otherwise its ranges are left alone, but CheckMinMax
                        // still runs for it below.
                        if (p_objGwSeries.IsDataAvailable && p_iAcquisitionDataX.TriggerReason != TriggerReasonInfo.TriggerNotReceived && p_iAcquisitionDataY.TriggerReason != TriggerReasonInfo.TriggerNotReceived)
                        {
                            // The first acquisition interface seen becomes the control's shared
                            // one, and it is handed to SetAcquisitionDataObject only then. Later
                            // series do not replace it.
                            if (m_iAcquisitionData == null)
                            {
                                m_iAcquisitionData = p_iAcquisitionDataX;
                                SetAcquisitionDataObject(ref m_iAcquisitionData);
                            }

                            // The record access fields are overwritten for each series that is
                            // read, so after the loop they belong to the last series that passed
                            // the data check.
                            p_objXRecordAccess = p_iAcquisitionDataX.CreateRecordAccessObject();
                            m_iXRecordAccess = p_objXRecordAccess;
                            // The timebase summaries supply the trigger sample used for the
                            // Module_Trigger values in the branches below.
                            p_objAcqSummaryX = p_iAcquisitionDataX.TimebaseSummary(p_objXRecordAccess.DataSet);

                            p_objYRecordAccess = p_iAcquisitionDataY.CreateRecordAccessObject();
                            m_iYRecordAccess = p_objYRecordAccess;
                            p_objAcqSummaryY = p_iAcquisitionDataY.TimebaseSummary(p_objYRecordAccess.DataSet);

                            decimal sampleTimeX = p_iAcquisitionDataX.SystemTriggerTime;
                            decimal trigsampleX = 0;
                            // System_Trigger becomes the sample at or before the instrument's
                            // system trigger time. The time returned through the out argument is
                            // not used afterwards.
                            p_objGwDataX.System_Trigger = p_iAcquisitionDataX.GetSampleOnOrBefore(sampleTimeX, p_objXRecordAccess.DataSet, out trigsampleX);
                            p_objGwDataX.System_Trigger_SampleNumber = p_objGwDataX.System_Trigger;

                            decimal sampleTimeY = p_iAcquisitionDataY.SystemTriggerTime;
                            decimal trigsampleY = 0;
                            p_objGwDataY.System_Trigger = p_iAcquisitionDataY.GetSampleOnOrBefore(sampleTimeY, p_objYRecordAccess.DataSet, out trigsampleY);
                            p_objGwDataY.System_Trigger_SampleNumber = p_objGwDataY.System_Trigger;

                            // Only the reference series, the first one found, sets the graph-wide
                            // trigger samples.
                            if (bRefInstr == true)
                            {
                                m_objGwProperties.XTriggerSample = p_objGwDataX.System_Trigger;
                                m_objGwProperties.YTriggerSample = p_objGwDataY.System_Trigger;
                            }
                            
                            // The X branch is chosen by the X data's GroupType, and a type that
                            // matches no branch leaves the X range and controls unchanged for this
                            // series.
                            if (p_objGwDataX.GroupType == GwData.DataType.SampleNumber)
                            {
                                // The point count falls back in three steps: the X data count,
                                // then the Y data count, then the X AcqDepth. For example, with an
                                // X count of 0 and a Y count of 500, dvalue becomes 500.
                                dvalue = p_objGwDataX.GetDataCount();
                                if (dvalue == 0)
                                    dvalue = p_objGwDataY.GetDataCount();
                                if (dvalue == 0)
                                    dvalue = p_objGwDataX.AcqDepth;

                                // The test compares with the count, but the stored value is the
                                // last index. With a range of 0 and a count of 1000 the range
                                // becomes 999. A later series with 800 points leaves it at 999,
                                // because 999 < 800 is false.
                                if (m_dXRange < dvalue)
                                    m_dXRange = dvalue - 1;

                                p_objGwDataX.Module_Begin = 0;
                                // Module_End is the last sample index. When all three count
                                // sources are 0, Module_End becomes -1 and the range is not
                                // raised, since 0 < 0 is false.
                                p_objGwDataX.Module_End = (int)dvalue-1;
                                p_objGwDataX.Module_Trigger = (int)p_objAcqSummaryX.TriggerSample;

                                p_objGwDataX.Module_Begin_SampleNumer = 0;
                                p_objGwDataX.Module_End_SampleNumber = (int)dvalue-1;
                                p_objGwDataX.Module_Trigger_SampleNumber = (int)p_objAcqSummaryX.TriggerSample;

                                // Both branches give X1/X2 a non-timestamp display and the delta
                                // control a timestamp display. They differ only in
                                // SampleEndorTrigger, which is true for the end-relative and
                                // trigger-relative sample-number axes.
                                if ((p_objGwSeries.XAxisInfo == AxisType.SampleNumberEnd) || (p_objGwSeries.XAxisInfo == AxisType.SampleNumberTrigger))
                                {
                                    m_cX1DomainUpDown.SampleEndorTrigger = true;
                                    m_cX2DomainUpDown.SampleEndorTrigger = true;
                                    m_cX1DomainUpDown.IsTimeStamp = false;
                                    m_cX2DomainUpDown.IsTimeStamp = false;
                                    m_cXDeltaDomainUpDown.IsTimeStamp = true;
                                }
                                else
                                {
                                    m_cX1DomainUpDown.SampleEndorTrigger = false;
                                    m_cX2DomainUpDown.SampleEndorTrigger = false;
                                    m_cX1DomainUpDown.IsTimeStamp = false;
                                    m_cX2DomainUpDown.IsTimeStamp = false;
                                    m_cXDeltaDomainUpDown.IsTimeStamp = true;
                                }
                            }
                            else if (p_objGwDataX.GroupType == GwData.DataType.RowLineNumber)
                            {
                                // The filtered count comes from the X data if X is filtered,
                                // otherwise from Y. Each call may run a full scan the first time
                                // and is cached on the GwData after that.
                                if (p_objGwDataX.FilterFlag == true || p_objGwDataY.FilterFlag == true)
                                {
                                    if(p_objGwDataX.FilterFlag == true)
                                        dvalue = GetFilteredSamplesCount(p_objGwDataX);
                                    else if(p_objGwDataY.FilterFlag==true)
                                        dvalue = GetFilteredSamplesCount(p_objGwDataY);

                                    // A zero count falls back to the Y data even when Y was the
                                    // one just counted. In that case the second call returns
                                    // whatever GetFilteredSamplesCount gives on a repeat.
                                    if (dvalue == 0)
                                        dvalue = GetFilteredSamplesCount(p_objGwDataY);

                                    // When no filtered samples exist, the X range is set to 0 even
                                    // if an earlier series had raised it. Only Module_Begin,
                                    // Module_End and Module_Trigger are cleared, and the
                                    // Module_*SampleNumber fields keep their old values.
                                    if (dvalue == 0)
                                    {
                                        dvalue = 0;
                                        m_dXRange = 0;
                                        p_objGwDataX.Module_Begin = 0;
                                        p_objGwDataX.Module_End = 0;
                                        p_objGwDataX.Module_Trigger = 0;
                                    }
                                    else
                                    {

                                        // The range and bounds follow the same count-minus-one
                                        // rule as the sample-number case, using the filtered
                                        // count.
                                        if (m_dXRange < dvalue)
                                            m_dXRange = dvalue - 1;

                                        p_objGwDataX.Module_Begin = 0;
                                        p_objGwDataX.Module_End = (int)dvalue-1;
                                        p_objGwDataX.Module_Trigger = (int)p_objAcqSummaryX.TriggerSample;

                                        p_objGwDataX.Module_Begin_SampleNumer = 0;
                                        p_objGwDataX.Module_End_SampleNumber = (int)dvalue-1;
                                        p_objGwDataX.Module_Trigger_SampleNumber = (int)p_objAcqSummaryX.TriggerSample;
                                        
                                    }
                                }
                                else
                                {
                                    // Without filtering, the row-number case uses the same
                                    // fallback chain as the sample-number case: X count, then Y
                                    // count, then X AcqDepth.
                                    dvalue = p_objGwDataX.GetDataCount();

                                    if (dvalue == 0)
                                        dvalue = p_objGwDataY.GetDataCount();

                                    if (dvalue == 0)
                                        dvalue = p_objGwDataX.AcqDepth;

                                    if (m_dXRange < dvalue)
                                        m_dXRange = dvalue - 1;

                                    p_objGwDataX.Module_Begin = 0;
                                    p_objGwDataX.Module_End = (int)dvalue-1;
                                    p_objGwDataX.Module_Trigger = (int)p_objAcqSummaryX.TriggerSample;

                                    p_objGwDataX.Module_Begin_SampleNumer = 0;
                                    p_objGwDataX.Module_End_SampleNumber = (int)dvalue-1;
                                    p_objGwDataX.Module_Trigger_SampleNumber = (int)p_objAcqSummaryX.TriggerSample;
                                    
                                }

                                // Every row-number path ends with X1/X2 as plain numbers and the
                                // delta control as a timestamp. SampleEndorTrigger is not changed
                                // here.
                                m_cX1DomainUpDown.IsTimeStamp = false;
                                m_cX2DomainUpDown.IsTimeStamp = false;
                                m_cXDeltaDomainUpDown.IsTimeStamp = true;
                                
                            }
                            else if (p_objGwDataX.GroupType == GwData.DataType.TimeStampAbsolute)
                            {
                                
                                // For absolute timestamps the X range is the span between the
                                // timestamps of sample 0 and the last sample (AcqDepth - 1). For
                                // example, timestamps 100 and 5100 give a range of 5000 if that is
                                // larger than the current range.
                                m_ulXStartTimestamp = p_objGwDataX.GetAbsoluteTimeStampData(0);
                                m_ulXEndTimestamp = p_objGwDataX.GetAbsoluteTimeStampData(p_objGwDataX.AcqDepth - 1);
                                if (m_dXRange < ((ulong)m_ulXEndTimestamp - (ulong)m_ulXStartTimestamp))
                                    m_dXRange = (ulong)m_ulXEndTimestamp - (ulong)m_ulXStartTimestamp;

                                // The module bounds come from GetModuleInfoValue at the first
                                // sample, the last sample and the trigger sample. The
                                // *SampleNumber fields hold the matching raw indices.
                                p_objGwDataX.Module_Begin = GetModuleInfoValue(p_objGwDataX, 0);
                                p_objGwDataX.Module_End = GetModuleInfoValue(p_objGwDataX, p_objGwDataX.AcqDepth - 1);
                                p_objGwDataX.Module_Trigger = GetModuleInfoValue(p_objGwDataX, (ulong)p_objAcqSummaryX.TriggerSample);

                                p_objGwDataX.Module_Begin_SampleNumer = 0;
                                p_objGwDataX.Module_End_SampleNumber = (int)p_objGwDataX.AcqDepth - 1;
                                p_objGwDataX.Module_Trigger_SampleNumber = (int)p_objAcqSummaryX.TriggerSample;


                                // All three X controls display timestamps for this axis type.
                                m_cX1DomainUpDown.IsTimeStamp = true;
                                m_cX2DomainUpDown.IsTimeStamp = true;
                                m_cXDeltaDomainUpDown.IsTimeStamp = true;
                                
                                
                            }
                            else if (p_objGwDataX.GroupType == GwData.DataType.TimeStampPrevious)
                            {
                                // Timestamps relative to the previous sample still take the axis
                                // span from the absolute timestamps of the first and last samples.
                                m_ulXStartTimestamp = p_objGwDataX.GetAbsoluteTimeStampData(0);
                                m_ulXEndTimestamp = p_objGwDataX.GetAbsoluteTimeStampData(p_objGwDataX.AcqDepth - 1);

                                if (m_dXRange < ((ulong)m_ulXEndTimestamp - (ulong)m_ulXStartTimestamp))
                                    m_dXRange = (ulong)m_ulXEndTimestamp - (ulong)m_ulXStartTimestamp;

                                if (m_dXRange < dvalue)
                                    m_dXRange = dvalue;

                                p_objGwDataX.Module_Begin = GetModuleInfoValue(p_objGwDataX, 0);
                                p_objGwDataX.Module_End = GetModuleInfoValue(p_objGwDataX, p_objGwDataX.AcqDepth - 1);
                                p_objGwDataX.Module_Trigger = GetModuleInfoValue(p_objGwDataX, (ulong)p_objAcqSummaryX.TriggerSample);

                                p_objGwDataX.Module_Begin_SampleNumer = 0;
                                p_objGwDataX.Module_End_SampleNumber = (int)p_objGwDataX.AcqDepth - 1;
                                p_objGwDataX.Module_Trigger_SampleNumber = (int)p_objAcqSummaryX.TriggerSample;


                                m_cX1DomainUpDown.IsTimeStamp = true;
                                m_cX2DomainUpDown.IsTimeStamp = true;
                                m_cXDeltaDomainUpDown.IsTimeStamp = true;
                            }
                            else if (p_objGwDataX.GroupType == GwData.DataType.GroupValue)
                            {
                                // For a bit group the range is the largest value the group's bits
                                // can hold, 2^Bits - 1. For example, 8 bits give 255. The bit
                                // count is kept in m_nNoOfBitsInXAxisGroup.
                                dvalue = Math.Pow(2,(p_objGwDataX.Bits))-1;
                                m_nNoOfBitsInXAxisGroup = p_objGwDataX.Bits;

                                if (m_dXRange < dvalue)
                                    m_dXRange = dvalue;

                                // Module_* are still taken per sample index through
                                // GetModuleInfoValue, even though the axis spans values rather
                                // than samples.
                                p_objGwDataX.Module_Begin = GetModuleInfoValue(p_objGwDataX, 0);
                                p_objGwDataX.Module_End = GetModuleInfoValue(p_objGwDataX, p_objGwDataX.AcqDepth - 1);
                                p_objGwDataX.Module_Trigger = GetModuleInfoValue(p_objGwDataX, (ulong)p_objAcqSummaryX.TriggerSample);

                                p_objGwDataX.Module_Begin_SampleNumer = 0;
                                p_objGwDataX.Module_End_SampleNumber = (int)p_objGwDataX.AcqDepth - 1;
                                p_objGwDataX.Module_Trigger_SampleNumber = (int)p_objAcqSummaryX.TriggerSample;

                                // A group-value axis shows plain values on all three controls,
                                // including the delta control.
                                m_cX1DomainUpDown.IsTimeStamp = false;
                                m_cX2DomainUpDown.IsTimeStamp = false;
                                m_cXDeltaDomainUpDown.IsTimeStamp = false;
                            }

                            // The Y branches mirror the X ones, except that the count fallback
                            // starts from the Y data: Y count, then X count, then Y AcqDepth.
                            if (p_objGwDataY.GroupType == GwData.DataType.SampleNumber)
                            {
                                dvalue = p_objGwDataY.GetDataCount();
                                if (dvalue == 0)
                                    dvalue = p_objGwDataX.GetDataCount();
                                if (dvalue == 0)
                                    dvalue = p_objGwDataY.AcqDepth;

                                if (m_dYRange < dvalue)
                                    m_dYRange = dvalue - 1;

                                p_objGwDataY.Module_Begin = 0;
                                // Here Module_End is the count itself, while
                                // Module_End_SampleNumber is the count minus one. For example,
                                // 1000 points give a Module_End of 1000 and a
                                // Module_End_SampleNumber of 999.
                                p_objGwDataY.Module_End = (int)dvalue;
                                p_objGwDataY.Module_Trigger = (int)p_objAcqSummaryY.TriggerSample;

                                p_objGwDataY.Module_Begin_SampleNumer = 0;
                                p_objGwDataY.Module_End_SampleNumber = (int)dvalue - 1;
                                p_objGwDataY.Module_Trigger_SampleNumber = (int)p_objAcqSummaryY.TriggerSample;

                                if ((p_objGwSeries.YAxisInfo == AxisType.SampleNumberEnd) || (p_objGwSeries.YAxisInfo == AxisType.SampleNumberTrigger))
                                {
                                    m_cY1DomainUpDown.SampleEndorTrigger = true;
                                    m_cY2DomainUpDown.SampleEndorTrigger = true;
                                    m_cY1DomainUpDown.IsTimeStamp = false;
                                    m_cY2DomainUpDown.IsTimeStamp = false;
                                    m_cYDeltaDomainUpDown.IsTimeStamp = true;
                                }
                                else
                                {
                                    m_cY1DomainUpDown.SampleEndorTrigger = false;
                                    m_cY2DomainUpDown.SampleEndorTrigger = false;
                                    m_cY1DomainUpDown.IsTimeStamp = false;
                                    m_cY2DomainUpDown.IsTimeStamp = false;
                                    m_cYDeltaDomainUpDown.IsTimeStamp = true;
                                }
                            }
                            else if (p_objGwDataY.GroupType == GwData.DataType.RowLineNumber)
                            {
                                // When either side is filtered, the Y count is taken from the Y
                                // data first, whichever side carries the flag, and from the X data
                                // only if that gives 0.
                                if (p_objGwDataY.FilterFlag == true || p_objGwDataX.FilterFlag == true)
                                {
                                    dvalue = GetFilteredSamplesCount(p_objGwDataY);

                                    if (dvalue == 0)
                                        dvalue = GetFilteredSamplesCount(p_objGwDataX);

                                    // As on the X side, an empty filtered result sets the Y range
                                    // back to 0 and clears only the three Module_* values.
                                    if (dvalue == 0)
                                    {
                                        dvalue = 0;
                                        m_dYRange = 0;
                                        p_objGwDataY.Module_Begin = 0;
                                        p_objGwDataY.Module_End = 0;
                                        p_objGwDataY.Module_Trigger = 0;
                                    }
                                    else
                                    {

                                        if (m_dYRange < dvalue)
                                            m_dYRange = dvalue - 1;

                                        p_objGwDataY.Module_Begin = 0;
                                        p_objGwDataY.Module_End = (int)dvalue-1;
                                        p_objGwDataY.Module_Trigger = (int)p_objAcqSummaryY.TriggerSample;

                                        p_objGwDataY.Module_Begin_SampleNumer = 0;
                                        p_objGwDataY.Module_End_SampleNumber = (int)dvalue - 1;
                                        p_objGwDataY.Module_Trigger_SampleNumber = (int)p_objAcqSummaryY.TriggerSample;
                                        
                                    }
                                }
                                else
                                {
                                    // The unfiltered Y row-number case uses the Y-first fallback
                                    // chain and the same Module_End of dvalue as the Y
                                    // sample-number case.
                                    dvalue = p_objGwDataY.GetDataCount();

                                    if (dvalue == 0)
                                        dvalue = p_objGwDataX.GetDataCount();

                                    if (dvalue == 0)
                                        dvalue = p_objGwDataY.AcqDepth;

                                    if (m_dYRange < dvalue)
                                        m_dYRange = dvalue - 1;

                                    p_objGwDataY.Module_Begin = 0;
                                    p_objGwDataY.Module_End = (int)dvalue;
                                    p_objGwDataY.Module_Trigger = (int)p_objAcqSummaryY.TriggerSample;

                                    p_objGwDataY.Module_Begin_SampleNumer = 0;
                                    p_objGwDataY.Module_End_SampleNumber = (int)dvalue - 1;
                                    p_objGwDataY.Module_Trigger_SampleNumber = (int)p_objAcqSummaryY.TriggerSample;
                                    
                                }

                                // The Y controls end up like the X ones in the row-number case:
                                // X1/X2-style plain values and a timestamp delta.
                                m_cY1DomainUpDown.IsTimeStamp = false;
                                m_cY2DomainUpDown.IsTimeStamp = false;
                                m_cYDeltaDomainUpDown.IsTimeStamp = true;
                                
                            }
                            else if (p_objGwDataY.GroupType == GwData.DataType.TimeStampAbsolute)
                            {
                                m_ulYStartTimestamp = p_objGwDataY.GetAbsoluteTimeStampData(0);
                                // The end index is taken from the Y data's AcqDepth while reading
                                // the Y timestamps.
                                m_ulYEndTimestamp = p_objGwDataY.GetAbsoluteTimeStampData(p_objGwDataY.AcqDepth - 1);

                                if (m_dYRange < (m_ulYEndTimestamp - m_ulYStartTimestamp))
                                    m_dYRange = (ulong)m_ulYEndTimestamp - (ulong)m_ulYStartTimestamp;

                                // This branch sets the three Module_* values from
                                // GetModuleInfoValue and leaves the Y Module_*SampleNumber fields
                                // unchanged.
                                p_objGwDataY.Module_Begin = GetModuleInfoValue(p_objGwDataY, 0);
                                p_objGwDataY.Module_End = GetModuleInfoValue(p_objGwDataY, p_objGwDataY.AcqDepth - 1);
                                p_objGwDataY.Module_Trigger = GetModuleInfoValue(p_objGwDataY, (ulong)p_objAcqSummaryY.TriggerSample);

                                m_cY1DomainUpDown.IsTimeStamp = true;
                                m_cY2DomainUpDown.IsTimeStamp = true;
                                m_cYDeltaDomainUpDown.IsTimeStamp = true;
                                
                            }
                            else if (p_objGwDataY.GroupType == GwData.DataType.TimeStampPrevious)
                            {
                                // The Y span for previous-relative timestamps is also measured
                                // between the absolute timestamps of the first and last samples.
                                m_ulYStartTimestamp = p_objGwDataY.GetAbsoluteTimeStampData(0);
                                m_ulYEndTimestamp = p_objGwDataY.GetAbsoluteTimeStampData(p_objGwDataY.AcqDepth - 1);

                                if (m_dYRange < (m_ulYEndTimestamp - m_ulYStartTimestamp))
                                    m_dYRange =  m_ulYEndTimestamp - m_ulYStartTimestamp;

                                p_objGwDataY.Module_Begin = GetModuleInfoValue(p_objGwDataY, 0);
                                p_objGwDataY.Module_End = GetModuleInfoValue(p_objGwDataY, p_objGwDataY.AcqDepth - 1);
                                p_objGwDataY.Module_Trigger = GetModuleInfoValue(p_objGwDataY, (ulong)p_objAcqSummaryY.TriggerSample);

                                p_objGwDataY.Module_Begin_SampleNumer = 0;
                                p_objGwDataY.Module_End_SampleNumber = (int)p_objGwDataY.AcqDepth - 1;
                                p_objGwDataY.Module_Trigger_SampleNumber = (int)p_objAcqSummaryY.TriggerSample;

                                m_cY1DomainUpDown.IsTimeStamp = true;
                                m_cY2DomainUpDown.IsTimeStamp = true;
                                m_cYDeltaDomainUpDown.IsTimeStamp = true;

                                
                            }
                            else if (p_objGwDataY.GroupType == GwData.DataType.GroupValue)
                            {
                                // The Y group range is 2^Bits - 1. For example, 4 bits give 15.
                                // The bit count is kept for the Y axis.
                                dvalue = Math.Pow(2, (p_objGwDataY.Bits)) - 1;
                                m_nNoOfBitsInYAxisGroup = p_objGwDataY.Bits;
                                if (m_dYRange < dvalue)
                                    m_dYRange = dvalue;

                                p_objGwDataY.Module_Begin = GetModuleInfoValue(p_objGwDataY, 0);
                                p_objGwDataY.Module_End = GetModuleInfoValue(p_objGwDataY, p_objGwDataY.AcqDepth - 1);
                                p_objGwDataY.Module_Trigger = GetModuleInfoValue(p_objGwDataY, (ulong)p_objAcqSummaryY.TriggerSample);

                                p_objGwDataY.Module_Begin_SampleNumer = 0;
                                p_objGwDataY.Module_End_SampleNumber = (int)p_objGwDataY.AcqDepth - 1;
                                p_objGwDataY.Module_Trigger_SampleNumber = (int)p_objAcqSummaryY.TriggerSample;

                                // A Y group-value axis shows plain values on all three Y controls.
                                m_cY1DomainUpDown.IsTimeStamp = false;
                                m_cY2DomainUpDown.IsTimeStamp = false;
                                m_cYDeltaDomainUpDown.IsTimeStamp = false;
                            }
                        }
                        // CheckMinMax resets the zoom range in the properties once per found
                        // series, so the last reset runs after the final series. Its return value
                        // is always 0 and is ignored here.
                        CheckMinMax();
                        bRefInstr = false;
                    }
                        
                }

                // The ranges reach m_objGwProperties only on this success path. They are handed
                // over before the finish signal, and the switch to the Plot operation and the
                // idle-time plot registration come after it.
                InitializeProperties();
                FinishUpdateMinMax();
                Operation = OperationType.Plot;
                GraphWindowForm.GraphPluGinRef.RegisterToSystemIdleForPlot();

            }
            catch (System.Threading.ThreadAbortException excep)
            {
                // On a thread abort only the finish step runs, so the properties keep their
                // previous ranges and Operation is not set to Plot. The runtime raises the abort
                // again when this catch block ends.
                Trace.WriteLine("Exception - UpdateMinMax thread abort exception ->" + excep.Source);                
                FinishUpdateMinMax();
            }
            catch
            {
                // Any other exception is traced and then finished the same way, without updating
                // the properties or the operation.
                Trace.WriteLine("Exception - GwGraphWindowForm::UpdateMinMax");
                FinishUpdateMinMax();
            }

        }

        /// <summary>
        /// Hands the current m_dXRange and m_dYRange to the properties object. UpdateMinMax calls
        /// this after its series loop.
        /// </summary>
        public void InitializeProperties()
        {
            m_objGwProperties.Update(m_dXRange, m_dYRange);
        }

        /// <summary>
        /// Sets the stopped event so a thread waiting for the range computation can continue,
        /// clears the waiting flag and restores the default cursor. UpdateMinMax calls it on every
        /// exit path.
        /// </summary>
        public void FinishUpdateMinMax()
        {
            m_objOperationStoppedEvent.Set();
            m_bWaitingForUpdateMinMax = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Always returns 0. Its only effect is to reset the zoom range of the properties object.
        /// </summary>
        public Int32 CheckMinMax()
        {
            Int32 bResult = 0;

            m_objGwProperties.InitializeZoomRange();

            return bResult;
        }

        /// <summary>
        /// Runs the first stage of processing new data. It repaints, lets the series manager update
        /// its data, repaints again, starts the operation, marks it as PlotInitializing and blocks
        /// runs, then continues into ProcessDataForPlot. It returns 0 whether it succeeds or
        /// throws, and an exception is only traced.
        /// </summary>
        public long ProcessTLAData()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Trace.WriteLine("ProcessTLAData fn");

                // The repaints before and after UpdateData are done synchronously, so the window
                // shows its current state before and after the data update rather than waiting for
                // the message loop.
                UpdateWindow();

                Trace.WriteLine("b4 m_objGwSeriesManager.UpdateData");
                m_objGwSeriesManager.UpdateData();
                Trace.WriteLine("after m_objGwSeriesManager.UpdateData");

                UpdateWindow();

                // StartOperation comes before the switch to PlotInitializing and BlockRun, and the
                // default cursor is restored in between. The cursor is restored only if nothing
                // before it throws.
                StartOperation();

                this.Cursor = Cursors.Default;
                Operation = OperationType.PlotInitializing;
                BlockRun();
                
                Trace.WriteLine("calling ProcessDataForPlot");
                ProcessDataForPlot();
            }
            catch
            {
                Trace.WriteLine("Exception - ProcessTLAData");
            }
            Trace.WriteLine("ProcessTLAData Processtladataend");
            return 0;
        }

        /// <summary>
        /// Marks the operation as ProcessDataForPlot, repaints at once so that state is visible,
        /// and then starts CalculateMinMax.
        /// </summary>
        public void ProcessDataForPlot()
        {
            Trace.WriteLine("In ProcessDataForPlot");
            Operation = OperationType.ProcessDataForPlot;
            UpdateWindow();
            Trace.WriteLine("ProcessTLAData Updateminmaxbegin");
            CalculateMinMax();
            Trace.WriteLine("ProcessTLAData Updateminmaxend");
        }

        /// <summary>
        /// Invalidate marks the whole control for repainting, and Update processes that paint at
        /// once on the calling thread. Without Update the repaint would wait until the message loop
        /// is idle.
        /// </summary>
        public void UpdateWindow()
        {
            Trace.WriteLine("GwGraphWindowForm::UpdateWindow");
            Invalidate();
            Update();
            Trace.WriteLine("GwGraphWindowForm::UpdateWindow End");
        }

        /// <summary>
        /// This function gets called after ProcessData has completed and the data is ready for plotting
        /// </summary>
        public void PlotAfterProcessData()
        {
            // Runs once processing has finished. It blocks runs while the plot is set up,
            // refreshes marks and cursor readouts, enables the menus, and then calls PlotTLAData.
            this.Cursor = Cursors.WaitCursor;
            Operation = OperationType.PlotInitializing;
            BlockRun();
            Trace.WriteLine("In PlotAfterProcessData");

            UpdateWindow();
            // The marks and readouts are updated before the menus are enabled and before
            // PlotTLAData, so the plot starts from the mark state of the new acquisition.
            UpdateMarksOnAcquisition();

            GraphWindowForm.EnableMenuItems();
            GraphWindowForm.EnableZoomMenuItems();

            Trace.WriteLine("after UpdateMarksOnAcquisition");
            Trace.WriteLine("ProcessTLAData Plottladatabegin");
            UpdateWindow();
            this.Cursor = Cursors.Default;
            PlotTLAData();
            // Without data in any series nothing may be plotted; the operation then ends here, so
            // the run blocked for it is released.
            if (!m_objGwSeriesManager.IsDataAvailableInSingleSeries() && (m_objPlotThread == null || !m_objPlotThread.IsAlive))
                Operation = OperationType.None;
            Trace.WriteLine("ProcessTLAData Plottladataend");
        }

        public void UpdateMarksOnAcquisition()
        {
            // The method returns early only when a manager exists and no series has data. With a
            // null manager it goes on to update the marks.
            if (m_objGwSeriesManager != null && m_objGwSeriesManager.IsDataAvailableInSingleSeries() == false)
                return;

            // The permanent marks are updated before the cursor readouts are initialized.
            UpdatePermanentMarks();
            InitializeCursorReadouts();
        }

        /// <summary>
        /// A click on a mark in the bottom bar scrolls horizontally to that mark's data value.
        /// </summary>
        private void m_cBottomMarkBarCtrl_MarkBarClick(object sender, MarkEventHandlerArgs e)
        {
            HScrollToDataValue(e.MarkValue, true, true, false);
        }

        /// <summary>
        /// A click on a mark in the right bar scrolls vertically to that mark's data value.
        /// </summary>
        private void m_cRightMarkBarCtrl_MarkBarClick(object sender, MarkEventHandlerArgs e)
        {
            VScrollToDataValue(e.MarkValue, true, true, false);
        }

        /// <summary>
        /// Returns the cached count when IsFilteredSampleCountCalculated is set; otherwise it runs
        /// the full scan once, stores the result on the GwData and sets the flag unless the
        /// operation was aborted. On that first
        /// call the freshly computed value is returned, and on later calls the stored one. A null
        /// GwData gives 0.
        /// </summary>
        public ulong GetFilteredSamplesCount(GwData p_objGwData)
        {
            ulong filterSampleCount = 0;

            if (p_objGwData != null)
            {
                if (p_objGwData.IsFilteredSampleCountCalculated == false)
                {
                    filterSampleCount = CalculateFilteredSamplesCount(p_objGwData);
                    p_objGwData.FilteredSamplesCount = filterSampleCount;
                    // After an abort the flag stays false, so the next call scans again instead of
                    // reusing a partial count. The partial count is still stored on the GwData and
                    // returned from this call.
                    p_objGwData.IsFilteredSampleCountCalculated = !IsOperationAborted;
                }
                else
                    return p_objGwData.GetFilteredSamplesCount();
            }
            return filterSampleCount;
        }

        /// <summary>
        /// Counts the samples the filter shows for one GwData, updating the form's progress
        /// display, which is scaled 0 to 100. Without a FilterRef the count is simply AcqDepth.
        /// Otherwise it steps from one shown sample to the next and checks sample 0 separately.
        /// </summary>
        public ulong CalculateFilteredSamplesCount(GwData p_objGwData)
        {
            Trace.WriteLine("Calculating Filtered Count");
            ulong filterSampleCount = 0;
            
            long sampleNumber = 0;
            // Graph Sample Read progress
            int progress = 10;
            int newProgress = 0;
            // The depth is read once, so every bound in the scan uses the same value.
            ulong curAcqDepth = p_objGwData.AcqDepth;
            GraphWindowForm.SetProgressMax(100);
            GraphWindowForm.SetProgressTitle("Processing Data");
            GraphWindowForm.ShowProgress();

            // A null FilterRef means nothing is hidden, and every acquired sample counts.
            if (p_objGwData.FilterRef == null)
            {
                filterSampleCount = p_objGwData.AcqDepth;
            }
            else
            {
                // Iterate over each Filtered Sample number from the instrument, until it returns -1
                while ((-1 != sampleNumber) && (sampleNumber + 1 < (long)curAcqDepth))
                {
                    sampleNumber = p_objGwData.ShownFilteredSampleAtOrAfter(sampleNumber + 1, (long)curAcqDepth);
                    ++filterSampleCount;
                    
                    // Progress is the last returned index as a percentage of the depth. The
                    // display is updated, and the abort flag checked, only when progress reaches
                    // the next multiple of 5. This limits UI calls, but an abort is noticed only
                    // at those steps.
                    progress = (int)(((double)sampleNumber / curAcqDepth) * 100);
                    if (progress >= newProgress)
                    {
                        newProgress = newProgress + 5;
                        GraphWindowForm.SetProgressValue(progress);
                        if (IsOperationAborted == true)
                            break;
                    }
                }
                // Takes back the extra count added for the terminating -1. This is not applied
                // when the loop ended by reaching AcqDepth or by an abort.
                if (sampleNumber == -1)
                    --filterSampleCount;

                // Include first sample if needed
                sampleNumber = p_objGwData.ShownFilteredSampleAtOrAfter(0, (long)curAcqDepth);                
                // Sample 0 counts only when the first shown sample at or after 0 is sample 0
                // itself, because the loop above never asks about index 0.
                if (sampleNumber == 0)
                {
                    ++filterSampleCount;
                }                
            }

            // Graph Sample Read progress
            GraphWindowForm.SetProgressValue(99);

            return filterSampleCount;
        }

        /// <summary>
        /// The series are marked modified only while the persistence menu item is disabled.
        /// </summary>
        public void SetModifiedForAllSeries()
        {
            if (GraphWindowForm.EnablePersistenceMenuItem == false)
                m_objGwSeriesManager.SetModifiedForAllSeries();
        }

        /// <summary>
        /// Applies one horizontal zoom-in step. It aborts the running operation as a user abort,
        /// clears the selection rectangle and zoom-all state, and turns persistence off. It then
        /// derives the new X value per division from m_dXRange, records a history entry and
        /// redraws.
        /// </summary>
        public void InvokeHorizontalZoomInOperation()
        {            
            AbortOperation(AbortReason.UserAbort);

            m_bRectVisible = false;
            m_bNotInitialStage = true;
            m_bZoomAllState = false;
            m_bPersistenceStatus = true;
            GraphWindowForm.EnablePersistenceOperation(false);

            SetModifiedForAllSeries();

            // The zoom-in step depends on m_dXRange, which is only valid after UpdateMinMax has
            // run.
            m_objGwProperties.XaxisValuePerDiv = m_objGwProperties.GetXPerDivValueforZoomIn(m_dXRange);
            GraphWindowForm.EnableDisableHorizontalZoomControls();
            GraphWindowForm.EnableDisableVerticalZoomControls();
             
            // The snapshot is taken after the per-division value has changed, so it records the
            // new zoom together with the current scroll positions.
            GwPreviousZoom objPrevZoom = new GwPreviousZoom();
            objPrevZoom.m_dHorizontalScrollValue = HScrollValue;
            objPrevZoom.m_dVerticalScrollValue = VScrollValue;
            objPrevZoom.m_dXAxisValuePerDiv = m_objGwProperties.XaxisValuePerDiv;
            objPrevZoom.m_dYAxisValuePerDiv = m_objGwProperties.YaxisValuePerDiv;
            m_cPreviousZoomList.Add(objPrevZoom);

            // Right after the Add the list holds at least one entry, so both the context-menu and
            // form zoom-previous items are enabled on every call.
            if ( m_cPreviousZoomList.Count > 0 )
            {
                m_cZoomPreviousCxtMenu.Enabled = true;
                m_cHorZoomPrevCxtMenuItem.Enabled = true;

                GraphWindowForm.EnableZoomPreviousMenuItem = true;
                GraphWindowForm.EnableHorZoomPrevMenuItem = true;
            }

            // The redraw comes last so that it uses the new per-division value.
            ReDrawPlot();
        }

        /// <summary>
        /// Horizontal zoom-out follows the same steps as zoom-in, but the new per-division value
        /// comes from the properties alone, without the data range.
        /// </summary>
        public void InvokeHorizontalZoomOutOperation()
        {   
            AbortOperation(AbortReason.UserAbort);

            m_bRectVisible = false;
            m_bNotInitialStage = true;
            m_bZoomAllState = false;
            m_bPersistenceStatus = true;
            GraphWindowForm.EnablePersistenceOperation(false);            

            SetModifiedForAllSeries();

            m_objGwProperties.XaxisValuePerDiv = m_objGwProperties.GetXPerDivValueforZoomOut();
            GraphWindowForm.EnableDisableHorizontalZoomControls();
            GraphWindowForm.EnableDisableVerticalZoomControls();
                        
            GwPreviousZoom objPrevZoom = new GwPreviousZoom();
            objPrevZoom.m_dHorizontalScrollValue = HScrollValue;
            objPrevZoom.m_dVerticalScrollValue = VScrollValue;
            objPrevZoom.m_dXAxisValuePerDiv = m_objGwProperties.XaxisValuePerDiv;
            objPrevZoom.m_dYAxisValuePerDiv = m_objGwProperties.YaxisValuePerDiv;
            m_cPreviousZoomList.Add(objPrevZoom);
            if ( m_cPreviousZoomList.Count > 0 )
            {
                m_cZoomPreviousCxtMenu.Enabled = true;
                m_cHorZoomPrevCxtMenuItem.Enabled = true;
                GraphWindowForm.EnableZoomPreviousMenuItem = true;
                GraphWindowForm.EnableHorZoomPrevMenuItem = true;
            }

            ReDrawPlot();
        }


        /// <summary>
        /// Fits the full X range into the picture box. For example, a range of 999 over 800 pixels
        /// at 100 pixels per division gives 124.875, rounded to 124.88. A range of 1 gives 0.13,
        /// which is raised to the 0.25 floor. It does not redraw or add a history entry.
        /// </summary>
        public void XAxisZoomAll()
        {
            m_objGwProperties.XaxisMinValue = 0;
            m_objGwProperties.XaxisMaxValue = m_dXRange;
            m_objGwProperties.XaxisValuePerDiv = Math.Round(((m_objGwProperties.XaxisMaxValue - m_objGwProperties.XaxisMinValue) / (double)DisplayAreaPictureBoxWidth) * m_nXPixelPerDiv, 2);
            if (m_objGwProperties.XaxisValuePerDiv < (double)0.25)
                m_objGwProperties.XaxisValuePerDiv = 0.25;
        }

        /// <summary>
        /// Same fit for the Y range, using the picture box height and the Y pixels per division,
        /// rounded to two decimals and floored at 0.25.
        /// </summary>
        public void YAxisZoomAll()
        {
            m_objGwProperties.YaxisMinValue = 0;
            m_objGwProperties.YaxisMaxValue = m_dYRange;
            m_objGwProperties.YaxisValuePerDiv = Math.Round(((m_objGwProperties.YaxisMaxValue - m_objGwProperties.YaxisMinValue) / (double)DisplayAreaPictureBoxHeight) * m_nYPixelPerDiv, 2);
            if (m_objGwProperties.YaxisValuePerDiv < (double)0.25)
                m_objGwProperties.YaxisValuePerDiv = 0.25;
        }

        /// <summary>
        /// Vertical zoom-out enables or disables the zoom controls before the new Y per-division
        /// value is set. It enables only the vertical zoom-previous items, leaving the shared
        /// zoom-previous context menu as it is.
        /// </summary>
        public void InvokeVerticalZoomOutOperation()
        {   
            AbortOperation(AbortReason.UserAbort);

            m_bRectVisible = false;
            m_bNotInitialStage = true;
            m_bZoomAllState = false;
            m_bPersistenceStatus = true;
            GraphWindowForm.EnablePersistenceOperation(false);            

            SetModifiedForAllSeries();

            GraphWindowForm.EnableDisableHorizontalZoomControls();
            GraphWindowForm.EnableDisableVerticalZoomControls();            
            m_objGwProperties.YaxisValuePerDiv = m_objGwProperties.GetYPerDivValueforZoomOut();

            GwPreviousZoom objPrevZoom = new GwPreviousZoom();
            objPrevZoom.m_dHorizontalScrollValue = HScrollValue;
            objPrevZoom.m_dVerticalScrollValue = VScrollValue;
            objPrevZoom.m_dXAxisValuePerDiv = m_objGwProperties.XaxisValuePerDiv;
            objPrevZoom.m_dYAxisValuePerDiv = m_objGwProperties.YaxisValuePerDiv;
            m_cPreviousZoomList.Add(objPrevZoom);

            if ( m_cPreviousZoomList.Count > 0 )
            {
                m_cVerZoomPrevCxtMenuItem.Enabled = true;
                GraphWindowForm.EnableVerZoomPrevMenuItem = true;
            }

            ReDrawPlot();
        }

        /// <summary>
        /// Vertical zoom-in derives the new Y per-division value from m_dYRange, records the
        /// snapshot after that change, and enables both the shared and the vertical zoom-previous
        /// items.
        /// </summary>
        public void InvokeVerticalZoomInOperation()
        {
            AbortOperation(AbortReason.UserAbort);

            m_bRectVisible = false;
            m_bNotInitialStage = true;
            m_bZoomAllState = false;

            m_bPersistenceStatus = true;
            GraphWindowForm.EnablePersistenceOperation(false);            

            SetModifiedForAllSeries();

            m_objGwProperties.YaxisValuePerDiv = m_objGwProperties.GetYPerDivValueforZoomIn(m_dYRange);
            GraphWindowForm.EnableDisableHorizontalZoomControls();
            GraphWindowForm.EnableDisableVerticalZoomControls();

            GwPreviousZoom objPrevZoom = new GwPreviousZoom();
            objPrevZoom.m_dHorizontalScrollValue = HScrollValue;
            objPrevZoom.m_dVerticalScrollValue = VScrollValue;
            objPrevZoom.m_dXAxisValuePerDiv = m_objGwProperties.XaxisValuePerDiv;
            objPrevZoom.m_dYAxisValuePerDiv = m_objGwProperties.YaxisValuePerDiv;
            m_cPreviousZoomList.Add(objPrevZoom);

            if ( m_cPreviousZoomList.Count > 0 )
            {
                m_cZoomPreviousCxtMenu.Enabled = true;
                m_cVerZoomPrevCxtMenuItem.Enabled = true;
                GraphWindowForm.EnableVerZoomPrevMenuItem = true;
                GraphWindowForm.EnableZoomPreviousMenuItem = true;
            }

            ReDrawPlot();
        }

        /// <summary>
        /// Reads the mark's data value from the top bar as its X position and from the left bar as
        /// its Y position. The same local is reused for both reads. The bars are queried even when
        /// no GwMark has that ID, but nothing is stored then.
        /// </summary>
        public void StoreMarkPos(int p_nMarkID)
        {
            ulong nValue = 0;

            m_cTopMarkBarCtrl.GetMarkDataValue(p_nMarkID, ref nValue);
            GwMark p_objMark = m_objGwMarksManager.GetMarkById(p_nMarkID);
            if (p_objMark != null)
                p_objMark.MarkXpos = nValue;

            m_cLeftMarkBarCtrl.GetMarkDataValue(p_nMarkID, ref nValue);
            if (p_objMark != null)
                p_objMark.MarkYpos = nValue;
        }

        /// <summary>
        /// Stores the value on the selected mark's X or Y position, depending on which bar last
        /// selected it. Nothing happens without a selected mark or for any other bar style.
        /// </summary>
        public void StoreMarkPos(ulong p_nDataValue)
        {
            if (m_objSelectedMark != null)
            {
                switch (m_nSelectedMarkBar)
                {
                   
                    case MarkBarStyles.Top:   // If the mark selection happenes in the X top bar
                    case MarkBarStyles.Bottom:   // If the mark selection happenes in the X Bottom bar
                        m_objSelectedMark.MarkXpos = p_nDataValue;
                        break;
                    case MarkBarStyles.Right: // If the mark selection happenes in the Y right bar
                    case MarkBarStyles.Left:   // If the mark selection happenes in the Y left bar
                        m_objSelectedMark.MarkYpos = p_nDataValue;
                        break;
                }
            }
        }

        /// <summary>
        /// The bar style is recorded before the selection and the context menu, so a later
        /// StoreMarkPos(ulong) writes to the X position for this top bar.
        /// </summary>
        private void m_cTopMarkBarCtrl_MarkRightClick(object sender, MarkEventHandlerArgs e)
        {
            m_nSelectedMarkBar = MarkBarStyles.Top;
            SetMarkSelection(e.ID, false);
            ShowMarkCtxMenu(sender, e);
        }

        /// <summary>
        /// Records the left bar so that a later value is stored as the mark's Y position.
        /// </summary>
        private void m_cLeftMarkBarCtrl_MarkRightClick(object sender, MarkEventHandlerArgs e)
        {
            m_nSelectedMarkBar = MarkBarStyles.Left;
            SetMarkSelection(e.ID, false);
            ShowMarkCtxMenu(sender, e);
        }

        /// <summary>
        /// Records the bottom bar so that a later value is stored as the mark's X position, the
        /// same as for the top bar.
        /// </summary>
        private void m_cBottomMarkBarCtrl_MarkRightClick(object sender, MarkEventHandlerArgs e)
        {
            m_nSelectedMarkBar = MarkBarStyles.Bottom;
            SetMarkSelection(e.ID, false);
            ShowMarkCtxMenu(sender, e);
        }
    }
}
