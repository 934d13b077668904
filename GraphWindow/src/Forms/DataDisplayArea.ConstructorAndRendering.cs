using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using CommLib.Enums;
using CommLib.Utils;
using GraphWindow.Model;

namespace GraphWindow.Forms
{
    /// <summary>
    /// The construction of the display area and the series renderer: the data bitmaps drawn on
    /// the plot thread, the axis readouts and the layout of the mark bars.
    /// </summary>
    public partial class DataDisplayArea : UserControl
    {
        #region Constructor

        /// <summary>
        /// Builds the controls and the state the pieces expect before the first plot: one division
        /// is DivisionConstant pixels on both axes, the first run zooms to all data.
        /// </summary>
        public DataDisplayArea()
        {
            InitializeComponent();

            m_objOperationStoppedEvent = new ManualResetEvent(false);
            m_objTrianglePts = new Point[3];
            m_objGraphicsPath = new GraphicsPath();
            m_aRedoCutSeriesNameList = new ArrayList();
            m_nXPixelPerDiv = DisplayLayout.DivisionConstant;
            m_nYPixelPerDiv = DisplayLayout.DivisionConstant;
            m_bFirstRun = true;
            m_bNotInitialStage = false;
            m_bCanRedrawPlot = true;
            m_sCopiedMarkName = "";
            m_eSelectionType = SelectionType.None;
            m_eOperation = OperationType.None;

            // The bottom and right bars are the overviews of the top and left bars: they span
            // the whole data and hold the same marks. The vertical bars run bottom to top, as
            // the Y axis does.
            m_cTopMarkBarCtrl.OverViewBar = m_cBottomMarkBarCtrl;
            m_cBottomMarkBarCtrl.MasterBar = m_cTopMarkBarCtrl;
            m_cLeftMarkBarCtrl.OverViewBar = m_cRightMarkBarCtrl;
            m_cRightMarkBarCtrl.MasterBar = m_cLeftMarkBarCtrl;
            m_cLeftMarkBarCtrl.ReverseBar = true;
            m_cRightMarkBarCtrl.ReverseBar = true;

            // A right click on the plot opens its menu; MouseDown readies its items first.
            m_cDisplayAreaPictureBox.ContextMenu = m_cGraphContextMenu;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set while a zoom rectangle is turned into a zoom, so the scroll handlers do not replot.
        /// </summary>
        private bool IsDraggingStatus
        {
            set { m_bIsDragging = value; }
        }

        #endregion

        #region Plotting

        /// <summary>
        /// Repaints the plot with the bitmaps the series hold.
        /// </summary>
        private void InvalidatePictureBox()
        {
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Runs on the plot thread. Each series' points are turned into pixels of the current view
        /// and counted per pixel (the series' own points and the hits of all series), then each
        /// series gets a line bitmap and a data point bitmap as its format asks.
        /// </summary>
        private void DrawDataBitmap()
        {
            int nWidth = m_cDisplayAreaPictureBox.Width;
            int nHeight = m_cDisplayAreaPictureBox.Height;
            if (nWidth <= 0 || nHeight <= 0)
                return;

            CalculateScale();
            SetSignedDecimalForAxis();
            m_dXMinPlot = m_objGwProperties.XaxisMinValue;
            m_dYMinPlot = m_objGwProperties.YaxisMinValue;
            m_nHitFreqArray = new int[nWidth + 1, nHeight + 1];
            m_nMaxHitCount = 0;

            int nSeriesCount = m_objGwSeriesManager.GetSeriesCount();
            ArrayList aPlotArrays = new ArrayList();
            for (int nIndex = 0; nIndex < nSeriesCount; nIndex++)
            {
                GwSeries objGwSeries = m_objGwSeriesManager.GetSeries(nIndex);
                PointF[] aPoints = null;
                if (objGwSeries != null && objGwSeries.IsDataAvailable)
                {
                    aPoints = GetSeriesPoints(objGwSeries, nWidth, nHeight);
                }
                aPlotArrays.Add(aPoints);
                if (IsOperationAborted)
                    return;
            }

            for (int x = 0; x <= nWidth; x++)
            {
                for (int y = 0; y <= nHeight; y++)
                {
                    if ((uint)m_nHitFreqArray[x, y] > m_nMaxHitCount)
                        m_nMaxHitCount = (uint)m_nHitFreqArray[x, y];
                }
            }
            m_objGwHitFrequency.MaxHit = m_nMaxHitCount;

            for (int nIndex = 0; nIndex < nSeriesCount; nIndex++)
            {
                m_objCurrentSeries = m_objGwSeriesManager.GetSeries(nIndex);
                m_nPlotArray = (PointF[])aPlotArrays[nIndex];
                if (m_objCurrentSeries == null)
                    continue;
                if (m_nPlotArray == null)
                {
                    m_objCurrentSeries.SeriesBitmap = null;
                    m_objCurrentSeries.DataPointsBitmap = null;
                    m_objCurrentSeries.CanDraw = false;
                    continue;
                }
                m_objCurrentSeries.GetSeriesFormat(ref m_objCurrentSeriesFormat);
                m_objCurrentSeries.GetSeriesData(ref m_objCurrentSeriesData);
                UpdateSeriesFormat();

                m_objLineStylePen = new Pen(m_objCurrentSeriesFormat.SeriesLineColor, m_objCurrentSeriesFormat.SeriesLineThickness);
                if (m_objCurrentSeriesFormat.SeriesLineStyle == GwSeriesFormat.LineStyle.DashedLine)
                    m_objLineStylePen.DashStyle = DashStyle.Dash;
                else if (m_objCurrentSeriesFormat.SeriesLineStyle == GwSeriesFormat.LineStyle.DottedLine)
                    m_objLineStylePen.DashStyle = DashStyle.Dot;
                m_objDataPointPen = new Pen(m_objCurrentSeriesFormat.DataPointColor, 1);
                m_objDataPointBrush = new SolidBrush(m_objCurrentSeriesFormat.DataPointColor);
                m_nDataPtThickness = m_objCurrentSeriesFormat.SeriesDataPtThickness;

                // With persistence the new acquisition is drawn over the picture of the earlier ones.
                bool bPersist = GraphWindowForm.EnablePersistenceMenuItem;
                Bitmap objSeriesBitmap = null;
                if (m_objCurrentSeriesFormat.SeriesBitmapAvailable && m_nPlotArray.Length > 1)
                {
                    objSeriesBitmap = NewSeriesBitmap(bPersist ? m_objCurrentSeries.SeriesBitmap : null, nWidth, nHeight);
                    using (Graphics objGraphics = Graphics.FromImage(objSeriesBitmap))
                    {
                        if (m_objCurrentSeriesFormat.SeriesType == GwSeriesFormat.SeriesTypeStyle.CurvedLinesWithDataPoints
                            || m_objCurrentSeriesFormat.SeriesType == GwSeriesFormat.SeriesTypeStyle.CurvedLinesWithoutDataPoints)
                            objGraphics.DrawCurve(m_objLineStylePen, m_nPlotArray);
                        else
                            DrawLines(objGraphics, m_objLineStylePen, m_nPlotArray, (ulong)m_nPlotArray.Length);
                    }
                }

                Bitmap objDataPointsBitmap = null;
                if (m_objCurrentSeriesFormat.DataPtBitmapAvailable)
                {
                    m_objCurrSeriesBmp = NewSeriesBitmap(bPersist ? m_objCurrentSeries.DataPointsBitmap : null, nWidth, nHeight);
                    m_objCurrSeriesBmpGraphics = Graphics.FromImage(m_objCurrSeriesBmp);
                    DrawDataPointsType();
                    m_objCurrSeriesBmpGraphics.Dispose();
                    m_objCurrSeriesBmpGraphics = null;
                    objDataPointsBitmap = m_objCurrSeriesBmp;
                    m_objCurrSeriesBmp = null;
                }

                m_objCurrentSeries.SeriesBitmap = objSeriesBitmap;
                m_objCurrentSeries.DataPointsBitmap = objDataPointsBitmap;
                m_objCurrentSeries.CanDraw = true;
                if (IsOperationAborted)
                    return;
            }
            GraphWindowForm.SetProgressValue(99);
            RedrawDisplayArea();
        }

        /// <summary>
        /// A bitmap of the plot's size: a copy of the earlier one when it is kept, else empty.
        /// </summary>
        private Bitmap NewSeriesBitmap(Bitmap p_objKept, int p_nWidth, int p_nHeight)
        {
            if (p_objKept != null && p_objKept.Width == p_nWidth && p_objKept.Height == p_nHeight)
                return new Bitmap(p_objKept);
            return new Bitmap(p_nWidth, p_nHeight);
        }

        /// <summary>
        /// The pixels of every point of the series in the current view; the points inside the
        /// picture box are marked in the series' data points and counted in the hit array.
        /// </summary>
        private PointF[] GetSeriesPoints(GwSeries p_objGwSeries, int p_nWidth, int p_nHeight)
        {
            ArrayList aPoints = new ArrayList();
            int[,] anDataPoints = new int[p_nWidth + 1, p_nHeight + 1];
            GwSeriesData objGwSeriesData = null;
            p_objGwSeries.GetSeriesData(ref objGwSeriesData);
            m_objCurrentSeriesData = objGwSeriesData;
            m_dXOffPlot = objGwSeriesData.XaxisOffsetValue * m_dXScale;
            m_dYOffPlot = objGwSeriesData.YaxisOffsetValue * m_dYScale;

            long nSample = -1;
            PointF objPoint = new PointF();
            while (GetNextDataPoint(ref nSample, ref p_objGwSeries, ref objPoint) == ErrorCode.OK)
            {
                aPoints.Add(objPoint);
                int nX = (int)objPoint.X;
                int nY = (int)objPoint.Y;
                if (nX >= 0 && nX <= p_nWidth && nY >= 0 && nY <= p_nHeight)
                {
                    anDataPoints[nX, nY] = 1;
                    m_nHitFreqArray[nX, nY]++;
                }
            }
            p_objGwSeries.DataPoints = anDataPoints;
            return (PointF[])aPoints.ToArray(typeof(PointF));
        }

        /// <summary>
        /// The pixel of the next sample of the series: a filtered series walks its shown samples,
        /// any other series every sample.
        /// </summary>
        private ErrorCode GetNextDataPoint(ref long p_nCurrSample, ref GwSeries p_objSeries, ref PointF p_objNextDataPoint)
        {
            if (p_objSeries.IsFilterUsed())
                return GetNextDataPointForFilteredGroups(ref p_nCurrSample, ref p_objSeries, ref p_objNextDataPoint);

            ulong l_nXData = 0;
            ulong l_nYData = 0;
            long l_nSample = p_nCurrSample + 1;
            if (IsOperationAborted)
                return ErrorCode.Skip;
            if ((ulong)l_nSample >= Math.Min(p_objSeries.XGwData.AcqDepth, p_objSeries.YGwData.AcqDepth))
                return ErrorCode.EndOfData;
            p_nCurrSample = l_nSample;
            ErrorCode l_eXDataStatus = p_objSeries.XGwData.GetData((ulong)l_nSample, ref l_nXData);
            ErrorCode l_eYDataStatus = p_objSeries.YGwData.GetData((ulong)l_nSample, ref l_nYData);
            if (l_eXDataStatus != ErrorCode.OK || l_eYDataStatus != ErrorCode.OK)
                return ErrorCode.NotFound;

            // The same mapping as for the filtered groups: signed remap, normalization, offset,
            // the view's minimum and scale, then the margins; Y grows upwards.
            if (m_bXAxisSignedDecimal)
                l_nXData = ToSignedDecimalForPlot(l_nXData, m_dXRange);
            if (m_bYAxisSignedDecimal)
                l_nYData = ToSignedDecimalForPlot(l_nYData, m_dYRange);
            double l_dXPlot = (l_nXData * p_objSeries.NormalizedScaleFactorForXAxis + m_dXOffPlot - m_dXMinPlot) / m_dXScale;
            double l_dYPlot = (l_nYData * p_objSeries.NormalizedScaleFactorForYAxis + m_dYOffPlot - m_dYMinPlot) / m_dYScale;
            p_objNextDataPoint.X = Math.Max(PLOT_MIN_VALF, Math.Min(PLOT_MAX_VALF, (float)(l_dXPlot + DisplayLayout.GraticuleOffset)));
            p_objNextDataPoint.Y = Math.Max(PLOT_MIN_VALF, Math.Min(PLOT_MAX_VALF, (float)(DisplayAreaPictureBoxHeight - l_dYPlot) + DisplayLayout.YGraticuleOffset));
            return ErrorCode.OK;
        }

        /// <summary>
        /// The point's place, and the pen in the point colour (or the hit colour of its pixel).
        /// </summary>
        private void SetDataPointColor(int p_nX, int p_nY)
        {
            m_nXDataPointValue = p_nX;
            m_nYDataPointValue = p_nY;
            if (m_objGwHitFrequency.IsEnabled)
            {
                m_objGwHitFrequency.BkColor = m_objGwProperties.BackGroundColor;
            }
            else
            {
                m_objGwHitFrequency.BkColor = Color.Black;
            }

            if ((m_nXDataPointValue >= 0) && (m_nXDataPointValue <= m_cDisplayAreaPictureBox.Width) && (m_nYDataPointValue >= 0) && (m_nYDataPointValue <= m_cDisplayAreaPictureBox.Height))
            {
                if (m_objGwHitFrequency.IsEnabled)
                {
                    m_objDataPointPen.Color = m_objGwHitFrequency.HitColor((ulong)m_nHitFreqArray[(p_nX), (p_nY)]);
                }
                else
                {
                    m_objDataPointPen.Color = m_objCurrentSeriesFormat.DataPointColor;
                }
            }
        }

        /// <summary>
        /// A dot: a square of the data point thickness, in the point (or hit) colour.
        /// </summary>
        private void DrawDataPoint_Dot(int p_nX, int p_nY)
        {
            SetDataPointColor(p_nX, p_nY);
            using (SolidBrush objBrush = new SolidBrush(m_objDataPointPen.Color))
            {
                m_objCurrSeriesBmpGraphics.FillRectangle(objBrush, m_nXDataPointValue - m_nDataPtThickness / 2, m_nYDataPointValue - m_nDataPtThickness / 2, Math.Max(1, m_nDataPtThickness), Math.Max(1, m_nDataPtThickness));
            }
        }

        /// <summary>
        /// A cross: two diagonals with arms of (thickness + 2) / 2, in the point (or hit) colour.
        /// </summary>
        private void DrawDataPoint_Cross(int p_nX, int p_nY)
        {
            SetDataPointColor(p_nX, p_nY);
            int nArm = (m_nDataPtThickness + 2) / 2;
            m_objCurrSeriesBmpGraphics.DrawLine(m_objDataPointPen, m_nXDataPointValue - nArm, m_nYDataPointValue - nArm, m_nXDataPointValue + nArm, m_nYDataPointValue + nArm);
            m_objCurrSeriesBmpGraphics.DrawLine(m_objDataPointPen, m_nXDataPointValue - nArm, m_nYDataPointValue + nArm, m_nXDataPointValue + nArm, m_nYDataPointValue - nArm);
        }

        #endregion

        #region Axis readouts

        /// <summary>
        /// The value of each vertical division line, written above the X axis when the readouts
        /// are shown.
        /// </summary>
        private void DrawXAxisReadOutValues(Graphics p_objGraphics)
        {
            if (!m_objGwProperties.ShowReadOutChkBx || m_objAxisReadoutFont == null || m_objAxisReadoutBrush == null
                || !m_objGwSeriesManager.IsDataAvailableInSingleSeries())
                return;

            int nBottom = DisplayAreaPictureBoxHeight + DisplayLayout.YGraticuleOffset;
            for (int i = 0; i <= DisplayAreaPictureBoxWidth; i += m_nXPixelPerDiv)
            {
                double dValue = m_objGwProperties.XaxisMinValue + (double)i / m_nXPixelPerDiv * m_objGwProperties.XaxisValuePerDiv;
                string sValue = GetReadoutString(dValue, GraphAxisType.XAXIS);
                SizeF objSize = p_objGraphics.MeasureString(sValue, m_objAxisReadoutFont);
                float fX = DisplayLayout.GraticuleOffset + i - objSize.Width / 2;
                if (fX < 0)
                    fX = 0;
                if (fX + objSize.Width > m_cDisplayAreaPictureBox.Width)
                    fX = m_cDisplayAreaPictureBox.Width - objSize.Width;
                if (m_objAxisTickPen != null)
                    p_objGraphics.DrawLine(m_objAxisTickPen, DisplayLayout.GraticuleOffset + i, nBottom, DisplayLayout.GraticuleOffset + i, nBottom + DisplayLayout.TickDifference);
                p_objGraphics.DrawString(sValue, m_objAxisReadoutFont, m_objAxisReadoutBrush, fX, nBottom - objSize.Height);
            }
        }

        /// <summary>
        /// The value of each horizontal division line, written right of the Y axis when the
        /// readouts are shown.
        /// </summary>
        private void DrawYAxisReadOutValues(Graphics p_objGraphics)
        {
            if (!m_objGwProperties.ShowReadOutChkBx || m_objAxisReadoutFont == null || m_objAxisReadoutBrush == null
                || !m_objGwSeriesManager.IsDataAvailableInSingleSeries())
                return;

            int nBottom = DisplayAreaPictureBoxHeight + DisplayLayout.YGraticuleOffset;
            for (int i = m_nYPixelPerDiv; i <= DisplayAreaPictureBoxHeight; i += m_nYPixelPerDiv)
            {
                double dValue = m_objGwProperties.YaxisMinValue + (double)i / m_nYPixelPerDiv * m_objGwProperties.YaxisValuePerDiv;
                string sValue = GetReadoutString(dValue, GraphAxisType.YAXIS);
                SizeF objSize = p_objGraphics.MeasureString(sValue, m_objAxisReadoutFont);
                if (m_objAxisTickPen != null)
                    p_objGraphics.DrawLine(m_objAxisTickPen, DisplayLayout.GraticuleOffset - DisplayLayout.TickDifference, nBottom - i, DisplayLayout.GraticuleOffset, nBottom - i);
                p_objGraphics.DrawString(sValue, m_objAxisReadoutFont, m_objAxisReadoutBrush, DisplayLayout.GraticuleOffset + 1, nBottom - i);
            }
        }

        /// <summary>
        /// The readout of a plotted value: signed-decimal axes read back the shift made for the
        /// plot, other axes show the axis' logical value.
        /// </summary>
        private string GetReadoutString(double p_dPlotValue, GraphAxisType p_eGraphAxisType)
        {
            bool bSigned = (p_eGraphAxisType == GraphAxisType.XAXIS) ? m_bXAxisSignedDecimal : m_bYAxisSignedDecimal;
            double dRange = (p_eGraphAxisType == GraphAxisType.XAXIS) ? m_dXRange : m_dYRange;
            if (bSigned && p_dPlotValue >= 0)
                return ((long)ToSignedDecimalForReadout((ulong)p_dPlotValue, dRange)).ToString();
            return GetFormattedString(m_objGwProperties.GetLogicalValueFromOrigValue(p_dPlotValue, p_eGraphAxisType), p_eGraphAxisType);
        }

        /// <summary>
        /// A logical axis value as the readouts show it: times with their unit ("12.5 ns"), other
        /// values in the axis' radix.
        /// </summary>
        private string GetFormattedString(double p_dValue, GraphAxisType p_eGraphAxisType)
        {
            AxisType eAxisType = (p_eGraphAxisType == GraphAxisType.XAXIS) ? m_objGwProperties.XAxisType : m_objGwProperties.YAxisType;
            if (eAxisType == AxisType.TimeStampAbsolute || eAxisType == AxisType.TimeStampPrevious)
            {
                return HelperFunctions.ConvertToDisplayString((decimal)p_dValue) + "s";
            }
            string sRadix = (p_eGraphAxisType == GraphAxisType.XAXIS) ? m_objGwProperties.XaxisReadoutRadix : m_objGwProperties.YaxisReadoutRadix;
            return m_objGwProperties.ConvertNumericToString((long)p_dValue, sRadix);
        }

        #endregion

        #region Mark bar layout

        /// <summary>
        /// Pixels from the top bar's left edge to the left of the plot (the graticule).
        /// </summary>
        private int GetTopMarkBarDefaultDataAreaOffset()
        {
            return m_cDisplayAreaPictureBox.Left - m_cTopMarkBarCtrl.Left + DisplayLayout.GraticuleOffset;
        }

        /// <summary>
        /// Pixels of the top bar right of the plot.
        /// </summary>
        private int GetTopMarkBarEndSkip()
        {
            return m_cTopMarkBarCtrl.DataAreaWidth - GetTopMarkBarDefaultDataAreaOffset() - DisplayAreaPictureBoxWidth;
        }

        /// <summary>
        /// Pixels of the top bar outside the plot on both sides.
        /// </summary>
        private int GetTopMarkBarDefaultSkip()
        {
            return GetTopMarkBarDefaultDataAreaOffset() + GetTopMarkBarEndSkip();
        }

        /// <summary>
        /// Pixels from the left bar's top edge to the top of the data: the left bar runs bottom to
        /// top, so data lower than the plot starts below the plot's top.
        /// </summary>
        private int GetLeftMarkBarDefaultDataAreaOffset()
        {
            int nDataHeight = (int)Math.Round(m_dYRange / m_objGwProperties.YaxisValuePerDiv * m_nYPixelPerDiv);
            return m_cDisplayAreaPictureBox.Top - m_cLeftMarkBarCtrl.Top + DisplayLayout.YGraticuleOffset
                + Math.Max(0, DisplayAreaPictureBoxHeight - nDataHeight);
        }

        /// <summary>
        /// Pixels of the left bar below the plot.
        /// </summary>
        private int GetLeftMarkBarEndSkip()
        {
            return m_cLeftMarkBarCtrl.DataAreaWidth - (m_cDisplayAreaPictureBox.Top - m_cLeftMarkBarCtrl.Top + DisplayLayout.YGraticuleOffset) - DisplayAreaPictureBoxHeight;
        }

        /// <summary>
        /// Pixels of the left bar outside the plot above and below.
        /// </summary>
        private int GetLeftMarkBarDefaultSkip()
        {
            return m_cLeftMarkBarCtrl.DataAreaWidth - DisplayAreaPictureBoxHeight;
        }

        #endregion
    }
}
