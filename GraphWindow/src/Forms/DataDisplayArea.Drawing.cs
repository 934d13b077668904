/*
 * Part of the DataDisplayArea control that paints data-point markers onto the current series
 * bitmap, turns sample values into pixel positions, draws mark hairlines and runs the zoom
 * rectangle from drag to mouse release. DrawDataPointsType calls DrawDataPoints, which walks a 2-D
 * count array and hands each non-zero cell to one per-style marker routine. The marker routines
 * share the current point fields, m_objDataPointPen and the GraphicsPath that DrawDataPoints
 * rebuilds on each pass. The SetZoom setters, AdjustDragRectPoints and ResetAllSelectionFlags keep
 * the m_nZoom corners and the m_bDragRect handle flags in step while a drag runs, and the mouse-up
 * handler reads them to zoom, show the zoom menu or leave the rectangle showing. Plot coordinates
 * use a 17-pixel left margin and a 10-pixel top margin throughout.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CommLib.Enums;
using GraphWindow.Model;
using GraphWindow.Forms;


namespace GraphWindow.Forms {
    public partial class DataDisplayArea : System.Windows.Forms.UserControl {
        /// <summary>
        /// Draws a filled diamond centred on (p_nX, p_nY), which are used both as pixel coordinates
        /// and as indices into m_nHitFreqArray. The point is first stored in m_nXDataPointValue and
        /// m_nYDataPointValue. The hit-frequency colour map gets the plot background when hit
        /// frequency is on and black when it is off. The pen colour is only changed for points
        /// inside the picture box, counting Width and Height themselves as inside. A point outside
        /// keeps whatever colour the previous point left on the pen.
        /// </summary>
        private void DrawDataPoint_Diamond(int p_nX, int p_nY) {

            m_nXDataPointValue = p_nX;
            m_nYDataPointValue = p_nY;
            if (m_objGwHitFrequency.IsEnabled) {
                m_objGwHitFrequency.BkColor = m_objGwProperties.BackGroundColor;
            }
            else {
                m_objGwHitFrequency.BkColor = Color.Black;
            }

            // With hit frequency on, the colour comes from the count stored for this exact cell,
            // so cells with more hits can show in a different colour. Otherwise every point uses
            // the series' point colour.
            if ((m_nXDataPointValue >= 0) && (m_nXDataPointValue <= m_cDisplayAreaPictureBox.Width) && (m_nYDataPointValue >= 0) && (m_nYDataPointValue <= m_cDisplayAreaPictureBox.Height)) {
                if (m_objGwHitFrequency.IsEnabled) {
                    m_objDataPointPen.Color = m_objGwHitFrequency.HitColor((ulong)m_nHitFreqArray[(p_nX), (p_nY)]);
                }
                else {
                    m_objDataPointPen.Color = m_objCurrentSeriesFormat.DataPointColor;
                }
            }



            // Half-size is (thickness + 3) / 2 in integer division. For thickness 2 that is 5 / 2
            // = 2, so the corners sit 2 pixels from the centre and the diamond is 4 pixels across.
            Point top_pt = new Point(m_nXDataPointValue, m_nYDataPointValue - (m_nDataPtThickness + 3) / 2);
            Point vert_bottom_pt = new Point(m_nXDataPointValue, m_nYDataPointValue + (m_nDataPtThickness + 3) / 2);
            Point left_pt = new Point(m_nXDataPointValue - (m_nDataPtThickness + 3) / 2, m_nYDataPointValue);
            Point right_pt = new Point(m_nXDataPointValue + (m_nDataPtThickness + 3) / 2, m_nYDataPointValue);

            Point[] Diamond = {top_pt,left_pt,vert_bottom_pt,right_pt };
            m_objGraphicsPath.AddPolygon(Diamond);
            // Only this diamond is filled, in the pen's point (or hit) colour: the path holds
            // every point of the plot.
            using (SolidBrush objBrush = new SolidBrush(m_objDataPointPen.Color)) {
                m_objCurrSeriesBmpGraphics.FillPolygon(objBrush, Diamond);
            }

        }
        /// <summary>
        /// Draws a plus sign at the point as two lines with m_objDataPointPen. The point and colour
        /// selection is the same as in the diamond routine. The arm length is (thickness + 2) / 2.
        /// For thickness 2 that gives 2 pixels on each side, so each line spans 4 pixels. The
        /// endpoints are held in the four m_objPt fields, and nothing is added to
        /// m_objGraphicsPath.
        /// </summary>
        private void DrawDataPoint_Plus(int p_nX, int p_nY) {
            m_nXDataPointValue = p_nX;
            m_nYDataPointValue = p_nY;
            if (m_objGwHitFrequency.IsEnabled) {
                m_objGwHitFrequency.BkColor = m_objGwProperties.BackGroundColor;
            }
            else {
                m_objGwHitFrequency.BkColor = Color.Black;
            }

            if ((m_nXDataPointValue >= 0) && (m_nXDataPointValue <= m_cDisplayAreaPictureBox.Width) && (m_nYDataPointValue >= 0) && (m_nYDataPointValue <= m_cDisplayAreaPictureBox.Height)) {
                if (m_objGwHitFrequency.IsEnabled) {
                    m_objDataPointPen.Color = m_objGwHitFrequency.HitColor((ulong)m_nHitFreqArray[(p_nX), (p_nY)]);
                }
                else {
                    m_objDataPointPen.Color = m_objCurrentSeriesFormat.DataPointColor;
                }
            }

            m_objPtVerTop.X = m_nXDataPointValue;
            m_objPtVerTop.Y = m_nYDataPointValue - (m_nDataPtThickness + 2) / 2;

            m_objPtVertBT.X = m_nXDataPointValue;
            m_objPtVertBT.Y = m_nYDataPointValue + (m_nDataPtThickness + 2) / 2;

            m_objPtHorLeft.X = m_nXDataPointValue - (m_nDataPtThickness + 2) / 2;
            m_objPtHorLeft.Y = m_nYDataPointValue;

            m_objPtHorRight.X = m_nXDataPointValue + (m_nDataPtThickness + 2) / 2;
            m_objPtHorRight.Y = m_nYDataPointValue;

            m_objCurrSeriesBmpGraphics.DrawLine(m_objDataPointPen, m_objPtVerTop, m_objPtVertBT);

            m_objCurrSeriesBmpGraphics.DrawLine(m_objDataPointPen, m_objPtHorLeft, m_objPtHorRight);

        }
        /// <summary>
        /// Draws a filled square of side thickness + 2 at the point, with the same colour selection
        /// as the other markers.
        /// </summary>
        private void DrawDataPoint_Square(int p_nX, int p_nY) {
            m_nXDataPointValue = p_nX;
            m_nYDataPointValue = p_nY;
            if (m_objGwHitFrequency.IsEnabled) {
                m_objGwHitFrequency.BkColor = m_objGwProperties.BackGroundColor;
            }
            else {
                m_objGwHitFrequency.BkColor = Color.Black;
            }

            if ((m_nXDataPointValue >= 0) && (m_nXDataPointValue <= m_cDisplayAreaPictureBox.Width) && (m_nYDataPointValue >= 0) && (m_nYDataPointValue <= m_cDisplayAreaPictureBox.Height)) {
                if (m_objGwHitFrequency.IsEnabled) {
                    m_objDataPointPen.Color = m_objGwHitFrequency.HitColor((ulong)m_nHitFreqArray[(p_nX), (p_nY)]);
                }
                else {
                    m_objDataPointPen.Color = m_objCurrentSeriesFormat.DataPointColor;
                }
            }

            // The path gets a rectangle whose top-left corner is the point, while the filled
            // square below is centred on it. For thickness 2, the path rectangle is 4×4 starting
            // at (x, y) and the fill is 4×4 starting at (x − 2, y − 2).
            Rectangle rect = new Rectangle(m_nXDataPointValue, m_nYDataPointValue, m_nDataPtThickness + 2, m_nDataPtThickness + 2);
            m_objGraphicsPath.AddRectangle(rect);
            using (SolidBrush objBrush = new SolidBrush(m_objDataPointPen.Color)) {
                m_objCurrSeriesBmpGraphics.FillRectangle(objBrush, m_nXDataPointValue - (m_nDataPtThickness + 2) / 2, m_nYDataPointValue - (m_nDataPtThickness + 2) / 2, m_nDataPtThickness + 2, m_nDataPtThickness + 2);
            }

        }

        /// <summary>
        /// Draws a filled triangle pointing up, reusing the three-element m_objTrianglePts array.
        /// The apex is half a size above the point and the base lies half a size below, spanning
        /// the same half-size on each side. Half-size is (thickness + 3) / 2, as for the diamond.
        /// The triangle is not added to m_objGraphicsPath.
        /// </summary>
        private void DrawDataPoint_Triangle(int p_nX, int p_nY) {
            m_nXDataPointValue = p_nX;
            m_nYDataPointValue = p_nY;
            if (m_objGwHitFrequency.IsEnabled) {
                m_objGwHitFrequency.BkColor = m_objGwProperties.BackGroundColor;
            }
            else {
                m_objGwHitFrequency.BkColor = Color.Black;
            }

            if ((m_nXDataPointValue >= 0) && (m_nXDataPointValue <= m_cDisplayAreaPictureBox.Width) && (m_nYDataPointValue >= 0) && (m_nYDataPointValue <= m_cDisplayAreaPictureBox.Height)) {
                if (m_objGwHitFrequency.IsEnabled) {
                    m_objDataPointPen.Color = m_objGwHitFrequency.HitColor((ulong)m_nHitFreqArray[(p_nX), (p_nY)]);
                }
                else {
                    m_objDataPointPen.Color = m_objCurrentSeriesFormat.DataPointColor;
                }
            }

            m_objTrianglePts[0].X = m_nXDataPointValue;
            m_objTrianglePts[0].Y = m_nYDataPointValue - (m_nDataPtThickness + 3) / 2;

            m_objTrianglePts[1].X = m_nXDataPointValue - (m_nDataPtThickness + 3) / 2;
            m_objTrianglePts[1].Y = m_nYDataPointValue + (m_nDataPtThickness + 3) / 2;

            m_objTrianglePts[2].X = m_nXDataPointValue + (m_nDataPtThickness + 3) / 2;
            m_objTrianglePts[2].Y = m_nYDataPointValue + (m_nDataPtThickness + 3) / 2;

            using (SolidBrush objBrush = new SolidBrush(m_objDataPointPen.Color)) {
                m_objCurrSeriesBmpGraphics.FillPolygon(objBrush, m_objTrianglePts);
            }
        }

        /// <summary>
        /// Both this and DrawAxisScale copy the prepared background bitmap to the top-left corner
        /// of the paint surface. The graticule and the scales therefore come from whatever was
        /// rendered into that bitmap beforehand.
        /// </summary>
        public void DrawGraticule(PaintEventArgs pe) {
            pe.Graphics.DrawImage(m_objBackgroundBitmap, 0, 0);
            return;
        }

        /// <summary>
        /// Displays the scales.
        /// </summary>
        public void DrawAxisScale(PaintEventArgs pe) {
            pe.Graphics.DrawImage(m_objBackgroundBitmap, 0, 0);
            return;
        }

        /// <summary>
        /// Methods which uses the parameter and decides which points(example is Datapoints) to be drawn.
        /// If data point is one of the parameter then DrawDataPoints() Methods will be called.
        /// </summary>
        private ErrorCode DrawDataPointsType() {

            // Only the three series types that include data points draw markers. Line-only types
            // and any other value fall through, so nothing is drawn and the result is still OK.
            switch (m_objCurrentSeriesFormat.SeriesType) {

            case GwSeriesFormat.SeriesTypeStyle.DataPointsOnly:
            case GwSeriesFormat.SeriesTypeStyle.StraightLineWithDataPoints:
            case GwSeriesFormat.SeriesTypeStyle.CurvedLinesWithDataPoints:

                DrawDataPoints();

                break;
            }
            return ErrorCode.OK;
        }

        /// <summary>
        /// Computes the data point to be drawn and checks the data point style and calls the respective methods
        /// </summary>
        private ErrorCode DrawDataPoints() {
            int i = 0;//Represents the x-Value
            int j = 0;//Represents the y-Value
            // The row index i is passed as the x coordinate and the column index j as the y
            // coordinate. The loop bounds come from DataPoints even when the hit-frequency array
            // is the one read.
            int nArrayRow = m_objCurrentSeries.DataPoints.GetLength(0);
            int nArrayCol = m_objCurrentSeries.DataPoints.GetLength(1);
            int[,] nArray;
            uint nTotalItrs = (uint)(nArrayRow * nArrayCol);
            int nCurrItr = 0;
            int nPrevItr = 0;

            GraphWindowForm.SetProgressTitle("Plotting Data points");
            // The progress maximum is 99 and the values reported are whole percentages from 0
            // upward.
            GraphWindowForm.SetProgressMax(99);
            GraphWindowForm.SetProgressValue(0);
            // The path is disposed and rebuilt on every pass, so afterwards it holds only the
            // diamonds and squares of this pass.
            if (m_objGraphicsPath != null) {
                m_objGraphicsPath.Dispose();
            }
            m_objGraphicsPath = new GraphicsPath();
            if (m_objGwHitFrequency.IsEnabled) {
                nArray = m_nHitFreqArray;
            }
            else {
                nArray = this.m_objCurrentSeries.DataPoints;
            }
            for (i = 0; i < nArrayRow; i++) {
                for (j = 0; j < nArrayCol; j++) {
                    // This check sits in the inner loop, so an abort ends the current row at once
                    // and each later row at its first cell. The outer loop still runs through its
                    // remaining rows. The method returns OK either way.
                    if (IsOperationAborted) {
                        break;
                    }
                    // Percentage of cells visited. For a 100×100 array, cell 100 gives 100 / 10000
                    // × 100 = 1. That is above nPrevItr = 0, so progress shows 1 and nPrevItr
                    // becomes 6. The next update happens at 7, so the bar moves in steps of about
                    // six percent.
                    nCurrItr = (int)(((double)((i * nArrayCol) + j) / (double)nTotalItrs) * 100.0);
                    if (nCurrItr > nPrevItr) {
                        nPrevItr = nCurrItr + 5;
                        GraphWindowForm.SetProgressValue(nCurrItr);
                        GraphWindowForm.SetProgressPercent((ulong)nCurrItr);
                    }
                    // Zero cells are skipped, so only positions that hold a count or a value get a
                    // marker. A style with no matching case draws nothing.
                    if (nArray[i, j] != 0)
                    {
                        switch (m_objCurrentSeriesFormat.SeriesDataPointStyle) {
                        case GwSeriesFormat.DataPointStyle.Dot:

                            DrawDataPoint_Dot(i, j);
                            break;

                        case GwSeriesFormat.DataPointStyle.Cross:

                            DrawDataPoint_Cross(i, j);
                            break;

                        case GwSeriesFormat.DataPointStyle.Diamond:

                            DrawDataPoint_Diamond(i, j);
                            break;

                        case GwSeriesFormat.DataPointStyle.Plus:

                            DrawDataPoint_Plus(i, j);
                            break;

                        case GwSeriesFormat.DataPointStyle.Square:

                            DrawDataPoint_Square(i, j);
                            break;

                        case GwSeriesFormat.DataPointStyle.Triangle:

                            DrawDataPoint_Triangle(i, j);
                            break;
                        }
                    }
                }
            }

            return ErrorCode.OK;
        }

        private void RedrawDisplayArea() {
            // The flag is set before Invalidate so that the repaint this queues can see that it
            // comes from plotting.
            m_bRefreshWhilePlot = true;
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Swaps the lower and upper halves of a 0..range code space around half = (range + 1) / 2.
        /// With range 255, half is 128. A value of 200 (at or above half) becomes 200 − 128 = 72,
        /// and a value of 10 becomes 128 + 10 = 138. Codes from 128 to 255 therefore plot below
        /// codes from 0 to 127.
        /// </summary>
        private ulong ToSignedDecimalForPlot(ulong p_ulData, double p_dRange) {
            ulong l_ulData = 0;
            double l_dData = 0;
            l_dData = (double)p_ulData;
            if (l_dData >= (p_dRange + 1) / 2) {
                l_ulData = (ulong)(l_dData - (p_dRange + 1) / 2);
            }
            else {
                l_ulData = (ulong)((p_dRange + 1) / 2 + p_ulData);
            }
            return l_ulData;
        }

        /// <summary>
        /// Subtracts the same half, (range + 1) / 2, with no wrap-around, so the result can be
        /// negative. With range 255, 200 reads as 72 and 10 reads as −118.
        /// </summary>
        private decimal ToSignedDecimalForReadout(ulong p_ulData, double p_dRange) {
            decimal l_decimalData = 0;
            double l_dData = 0;
            l_dData = (double)p_ulData;
            l_decimalData = (decimal)(l_dData - (p_dRange + 1) / 2);
            return l_decimalData;
        }

        /// <summary>
        /// Draws the Mark lines.
        /// </summary>
        public void DrawMarkLines(ref Graphics g) {
            // The top-bar marks are drawn as vertical hairlines and the left-bar marks as
            // horizontal ones. Both bars are walked from the last index down to 0, so lower-index
            // marks are painted last and end up on top.
            int nPosX = 0;
            int nPosY = 0;
            int nTotalMarks = 0;
            Color objColor = Color.Transparent;
            System.Drawing.Drawing2D.DashStyle eLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            int nIdx;
            Pen pen = null;
            nTotalMarks = m_cTopMarkBarCtrl.MarksCount;
            for (nIdx = (nTotalMarks - (int)1); (nIdx >= 0); nIdx--) {
                objColor = m_cTopMarkBarCtrl.GetMarkColorByIndex(nIdx);

                m_cTopMarkBarCtrl.GetMarkIDByIndex(nIdx);

                eLineStyle = m_cTopMarkBarCtrl.GetHairlineStyleByIndex(nIdx);
                // A top mark needs both its hairline flag and its visible flag. Left marks below
                // only need the hairline flag.
                if ((m_cTopMarkBarCtrl.GetMarkShowHairlineByIndex(nIdx) && m_cTopMarkBarCtrl.GetMarkVisibleByIndex(nIdx)) == true) {
                    pen = new Pen(objColor, 1);
                    pen.DashStyle = eLineStyle;
                    // Bar positions are shifted by the 17-pixel left margin and by the graph's
                    // left skip. Lines are kept only from 17 up to width + 17. Each line runs from
                    // the top down to 10 + height, which covers the 10-pixel top margin.
                    nPosX = m_cTopMarkBarCtrl.GetHairlinePositionForIdx(nIdx) + 17 + GetGraphLeftSkip();
                    if ((((nPosX >= 17) && (nPosX <= (DisplayAreaPictureBoxWidth + 17)))) == true) {
                        g.DrawLine(pen, nPosX, 0, nPosX, (10 + DisplayAreaPictureBoxHeight));
                    }
                }
            }
            nTotalMarks = m_cLeftMarkBarCtrl.MarksCount;
            for (nIdx = (nTotalMarks - (int)1); (nIdx >= 0); nIdx--) {
                objColor = m_cLeftMarkBarCtrl.GetMarkColorByIndex(nIdx);

                m_cLeftMarkBarCtrl.GetMarkIDByIndex(nIdx);

                eLineStyle = m_cLeftMarkBarCtrl.GetHairlineStyleByIndex(nIdx);
                if (m_cLeftMarkBarCtrl.GetMarkShowHairlineByIndex(nIdx)) {
                    pen = new Pen(objColor, 1);
                    pen.DashStyle = eLineStyle;
                    // Left-mark positions count from the bar's data area; in the picture box they
                    // must fall within the 10-pixel top margin plus the height plus 2.
                    nPosY = m_cLeftMarkBarCtrl.GetHairlinePositionForIdx(nIdx) + GetLeftMarkBarDataAreaOffset() - (m_cDisplayAreaPictureBox.Top - m_cLeftMarkBarCtrl.Top);
                    if ((((nPosY >= 10) && (nPosY < (DisplayAreaPictureBoxHeight + 10 + 2)))) == true) {
                        // A horizontal hairline runs from the left edge across the 17-pixel margin
                        // and the full plot width.
                        g.DrawLine(pen, 0, nPosY, 17 + DisplayAreaPictureBoxWidth, nPosY);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the sample just before l_nXStart in the X data, reads the X and Y values at that
        /// sample, and returns its pixel position through p_objPrevDataPoint.
        /// </summary>
        private ErrorCode GetPrevDataPoint(long l_nXStart, ref GwSeriesData l_objGwSeriesData, ref PointF p_objPrevDataPoint, ref GwData l_objXData, ref GwData l_objYData) {
            p_objPrevDataPoint.X = 0;
            p_objPrevDataPoint.Y = 0;
            ulong l_nXData = 0;
            ulong l_nYData = 0;
            long l_nLastDone = 0;
            double l_dXPlot = 0;
            double l_dYPlot = 0;
            ErrorCode l_eErrorCode = ErrorCode.OK;
            ErrorCode l_eResult = l_objXData.GetPreviousSample(l_nXStart, ref l_nLastDone);
            if (l_eResult == ErrorCode.OK) {
                ErrorCode l_eXDataStatus = l_objXData.GetData((ulong)l_nLastDone, ref l_nXData);
                ErrorCode l_eYDataStatus = l_objYData.GetData((ulong)l_nLastDone, ref l_nYData);
                if (l_eXDataStatus == ErrorCode.OK && l_eYDataStatus == ErrorCode.OK) {
                    // This maps to the axis minimum, applies the scale and the series offset, and
                    // then adds the same 17 and 10 pixel margins used for the next point. A failed
                    // lookup returns NotFound with the point left at (0, 0).
                    l_dXPlot = l_nXData - m_objGwProperties.XaxisMinValue;
                    l_dYPlot = l_nYData - m_objGwProperties.YaxisMinValue;
                    if (m_dXScale != 0) {
                        l_dXPlot = l_dXPlot / m_dXScale;
                    }
                    if (m_dYScale != 0) {
                        l_dYPlot = l_dYPlot / m_dYScale;
                    }
                    // Y is flipped so that larger values sit higher. With height 400, a scaled Y
                    // of 100 and a zero offset, the point lands at 400 − 100 + 10 = 310.
                    float l_XPoint = (float)(l_dXPlot + m_objCurrentSeriesData.XaxisOffsetValue) + 17;
                    float l_YPoint = (float)(DisplayAreaPictureBoxHeight - l_dYPlot - m_objCurrentSeriesData.YaxisOffsetValue) + (float)10;
                    p_objPrevDataPoint.X = l_XPoint;
                    p_objPrevDataPoint.Y = l_YPoint;
                }
                else {
                    l_eErrorCode = ErrorCode.NotFound;
                }
            }
            else {
                l_eErrorCode = ErrorCode.NotFound;
            }
            return l_eErrorCode;
        }

        /// <summary>
        /// Finds the next sample after p_nCurrSample that passes the filters of both the X and the
        /// Y data, and returns its pixel position. The sample number is advanced in place, so
        /// repeated calls walk forward through the matching samples.
        /// </summary>
        private ErrorCode GetNextDataPointForFilteredGroups(ref long p_nCurrSample, ref GwSeries p_objSeries, ref PointF p_objNextDataPoint) {
            ErrorCode l_eErrorCode = ErrorCode.OK;
            ErrorCode l_eResult = ErrorCode.OK;
            p_objNextDataPoint.X = 0;
            p_objNextDataPoint.Y = 0;
            ulong l_nXData = 0;
            ulong l_nYData = 0;
            long l_nLastDone = 0;
            double l_dXPlot = 0;
            double l_dYPlot = 0;
            // The component with more filtered samples drives the search and the other one is only
            // checked. On a tie, Y drives. The choice is kept in the m_objData1 and m_objData2
            // fields.
            if (p_objSeries.XGwData.GetFilteredSamplesCount() > p_objSeries.YGwData.GetFilteredSamplesCount()) {
                m_objData1 = p_objSeries.XGwData;
                m_objData2 = p_objSeries.YGwData;
            }
            else {
                m_objData1 = p_objSeries.YGwData;
                m_objData2 = p_objSeries.XGwData;
            }
            while (true) {
                if (IsOperationAborted) {
                    break;
                }
                l_eResult = m_objData1.GetNextSample(p_nCurrSample, ref l_nLastDone);
                switch (l_eResult) {
                case ErrorCode.OK:
                    p_nCurrSample = l_nLastDone;
                    break;
                case ErrorCode.NotFound:
                case ErrorCode.Fail:
                case ErrorCode.Skip:
                    l_eErrorCode = ErrorCode.Fail;
                    break;
                }
                // Any result other than success from GetNextSample ends the search and is returned
                // as is, so the end of the data comes back as EndOfData.
                if (l_eResult != ErrorCode.OK) {
                    l_eErrorCode = l_eResult;
                    break;
                }
                if (IsOperationAborted) {
                    break;
                }
                // If the other component lacks this sample (NotFound), the loop moves on to the
                // next driver sample. Fail and Skip record Fail but also go round again, and a
                // later match resets the result to OK. The loop ends only on an abort, a driver
                // result other than OK, or a sample both components share.
                l_eResult = m_objData2.CheckFilteredSampleNumber((ulong)l_nLastDone);
                switch (l_eResult) {
                case ErrorCode.OK:
                    break;
                case ErrorCode.Fail:
                    l_eErrorCode = ErrorCode.Fail;
                    break;
                case ErrorCode.NotFound:
                    continue;
                case ErrorCode.Skip:
                    l_eErrorCode = ErrorCode.Fail;
                    break;
                default:
                    break;
                }
                if (l_eResult == ErrorCode.OK) {
                    l_eErrorCode = ErrorCode.OK;
                    break;
                }
            }
            // An abort always returns Skip, whatever state the loop ended in.
            if (IsOperationAborted) {
                return ErrorCode.Skip;
            }
            if (l_eErrorCode == ErrorCode.OK) {
                ErrorCode l_eXDataStatus = p_objSeries.XGwData.GetData((ulong)l_nLastDone, ref l_nXData);
                ErrorCode l_eYDataStatus = p_objSeries.YGwData.GetData((ulong)l_nLastDone, ref l_nYData);
                if (l_eXDataStatus == ErrorCode.OK && l_eYDataStatus == ErrorCode.OK) {
                    // Signed axes are remapped first, so that codes in the upper half plot below
                    // codes in the lower half.
                    if (m_bXAxisSignedDecimal) {
                        l_nXData = ToSignedDecimalForPlot(l_nXData, m_dXRange);
                    }
                    if (m_bYAxisSignedDecimal) {
                        l_nYData = ToSignedDecimalForPlot(l_nYData, m_dYRange);
                    }
                    // The value is multiplied by the series' normalised factor, shifted by the
                    // plot offset, reduced by the plot minimum, divided by the scale, and then
                    // placed inside the margins. Example for X: 1000 × 0.5 = 500; adding an offset
                    // of 0 and taking away a minimum of 100 gives 400; dividing by a scale of 2
                    // gives 200; adding the margin gives 217. A zero scale leaves the value
                    // undivided.
                    l_dXPlot = l_nXData * p_objSeries.NormalizedScaleFactorForXAxis;
                    l_dYPlot = l_nYData * p_objSeries.NormalizedScaleFactorForYAxis;
                    l_dXPlot = l_dXPlot + (double)m_dXOffPlot;
                    l_dYPlot = l_dYPlot + (double)m_dYOffPlot;
                    l_dXPlot = l_dXPlot - (double)m_dXMinPlot;
                    l_dYPlot = l_dYPlot - (double)m_dYMinPlot;
                    if (m_dXScale != 0) {
                        l_dXPlot = l_dXPlot / m_dXScale;
                    }
                    if (m_dYScale != 0) {
                        l_dYPlot = l_dYPlot / m_dYScale;
                    }
                    float l_XPoint = (float)(l_dXPlot + 17);
                    float l_YPoint = (float)(DisplayAreaPictureBoxHeight - l_dYPlot) + (float)10;
                    // Both coordinates are clamped to PLOT_MIN_VALF..PLOT_MAX_VALF, so values far
                    // outside the visible range still give bounded floats for GDI+.
                    if (l_XPoint < PLOT_MIN_VALF)
                        l_XPoint = PLOT_MIN_VALF;
                    if (l_YPoint < PLOT_MIN_VALF)
                        l_YPoint = PLOT_MIN_VALF;
                    if (l_XPoint > PLOT_MAX_VALF)
                        l_XPoint = PLOT_MAX_VALF;
                    if (l_YPoint > PLOT_MAX_VALF)
                        l_YPoint = PLOT_MAX_VALF;
                    p_objNextDataPoint.X = l_XPoint;
                    p_objNextDataPoint.Y = l_YPoint;
                    l_eErrorCode = ErrorCode.OK;
                }
                else {
                    l_eErrorCode = ErrorCode.NotFound;
                }
                // The sample number advances to the matched sample even when its X or Y value
                // cannot be read. The next call therefore goes past it rather than finding it
                // again.
                p_nCurrSample = l_nLastDone;
            }
            return l_eErrorCode;
        }

        /// <summary>
        /// Joins consecutive points with straight segments from index 0 to count − 1. A count below
        /// 2 draws nothing, and the array must hold at least count points.
        /// </summary>
        private void DrawLines(Graphics m_objCurrSeriesBmpGraphics, Pen m_objLineStylePen, PointF[] m_nPlotArray, ulong m_nNumberOfPointsPlotted) {
            for (ulong i = 0; i < m_nNumberOfPointsPlotted; i++) {
                if (i == 0)
                    continue;
                m_objCurrSeriesBmpGraphics.DrawLine(m_objLineStylePen, (float)m_nPlotArray[i - 1].X, (float)m_nPlotArray[i - 1].Y, (float)m_nPlotArray[i].X, (float)m_nPlotArray[i].Y);
            }
        }

        /// <summary>
        /// Resetting All the ReSizing and Zooming Flags.
        /// </summary>
        private void ResetAllSelectionFlags() {
            // Clears the eight handle flags and the move-all flag. m_bIsDragging and
            // m_bDragPositive are left unchanged.
            m_bDragRect1 = false;
            m_bDragRect2 = false;
            m_bDragRect3 = false;
            m_bDragRect4 = false;
            m_bDragRect5 = false;
            m_bDragRect6 = false;
            m_bDragRect7 = false;
            m_bDragRect8 = false;
            m_bDragRectAll = false;
        }

        /// <summary>
        /// Swapping
        /// </summary>
        private void SwapInt(ref int p_nX1, ref int p_nX2) {
            int nTemp = p_nX1;
            p_nX1 = p_nX2;
            p_nX2 = nTemp;
        }

        /// <summary>
        /// Keeps the left zoom edge at or beyond the 17-pixel left margin. Only the lower bound is
        /// enforced.
        /// </summary>
        private void SetZoomX1(int p_nZoomX1) {
            m_nZoomX1 = p_nZoomX1;
            if (m_nZoomX1 < 17) {
                m_nZoomX1 = 17;
            }
        }

        /// <summary>
        /// Keeps the right zoom edge below the last 10 pixels of the box. With a width of 600, any
        /// value of 590 or more becomes 589.
        /// </summary>
        private void SetZoomX2(int p_nZoomX2) {
            m_nZoomX2 = p_nZoomX2;
            if (m_nZoomX2 >= m_cDisplayAreaPictureBox.Width - 10) {
                m_nZoomX2 = m_cDisplayAreaPictureBox.Width - 10 - 1;
            }
        }

        /// <summary>
        /// A top edge of 10 or less is moved to 11, just inside the top margin.
        /// </summary>
        private void SetZoomY1(int p_nZoomY1) {
            m_nZoomY1 = p_nZoomY1;
            if (m_nZoomY1 <= 10) {
                m_nZoomY1 = 11;
            }
        }

        /// <summary>
        /// Caps the bottom edge at height − 17. With a height of 400, anything of 383 or more
        /// becomes 383.
        /// </summary>
        private void SetZoomY2(int p_nZoomY2) {
            m_nZoomY2 = p_nZoomY2;
            if (m_nZoomY2 >= (m_cDisplayAreaPictureBox.Height - 17)) {
                m_nZoomY2 = m_cDisplayAreaPictureBox.Height - 17;
            }
        }

        /// <summary>
        /// The below method deals with the dragging issue of mouse n any $ direction
        /// </summary>
        private void AdjustDragRectPoints() {
            // When a drag pulls an edge past its opposite edge, the corner values are swapped so
            // that X1 ≤ X2 and Y1 ≤ Y2 again. The active handle flag then moves to the mirrored
            // handle. Handles 1, 3, 5 and 7 can flip on both axes, 2 and 6 only on Y, and 4 and 8
            // only on X. The both-axes test comes first, so crossing both in one move gives a
            // single combined swap. m_bDragPositive is toggled whenever X is swapped, never for a
            // swap on Y alone. Example: handle 1 with X1 = 300 and X2 = 200 becomes X1 = 200, X2 =
            // 300 on handle 3.
            if (m_bDragRect1) {
                if ((m_nZoomX1) > (m_nZoomX2) && (m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect1 = false;
                    m_bDragRect5 = true;
                    m_bDragPositive = !m_bDragPositive;
                    return;
                }

                if ((m_nZoomX1) > (m_nZoomX2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    m_bDragRect1 = false;
                    m_bDragRect3 = true;
                    m_bDragPositive = !m_bDragPositive;

                    return;
                }

                if ((m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect1 = false;
                    m_bDragRect7 = true;
                    return;
                }
            }
            else if (m_bDragRect2) {
                if ((m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect2 = false;
                    m_bDragRect6 = true;
                }
            }
            else if (m_bDragRect3) {
                if ((m_nZoomX1) > (m_nZoomX2) && (m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect3 = false;
                    m_bDragRect7 = true;
                    m_bDragPositive = !m_bDragPositive;
                    return;
                }

                if ((m_nZoomX1) > (m_nZoomX2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    m_bDragRect3 = false;
                    m_bDragRect1 = true;
                    m_bDragPositive = !m_bDragPositive;
                    return;
                }

                if ((m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect3 = false;
                    m_bDragRect5 = true;
                }
            }
            else if (m_bDragRect4) {
                if ((m_nZoomX1) > (m_nZoomX2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    m_bDragRect4 = false;
                    m_bDragRect8 = true;
                    m_bDragPositive = !m_bDragPositive;
                }
            }
            else if (m_bDragRect5) {
                if ((m_nZoomX1) > (m_nZoomX2) && (m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect5 = false;
                    m_bDragRect1 = true;
                    m_bDragPositive = !m_bDragPositive;
                    return;
                }

                if ((m_nZoomX1) > (m_nZoomX2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    m_bDragRect5 = false;
                    m_bDragRect7 = true;
                    m_bDragPositive = !m_bDragPositive;
                    return;
                }

                if ((m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect5 = false;
                    m_bDragRect3 = true;
                }
            }
            else if (m_bDragRect6) {
                if ((m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect6 = false;
                    m_bDragRect2 = true;
                }
            }
            else if (m_bDragRect7) {
                if ((m_nZoomX1) > (m_nZoomX2) && (m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect7 = false;
                    m_bDragRect3 = true;
                    m_bDragPositive = !m_bDragPositive;
                    return;
                }

                if ((m_nZoomX1) > (m_nZoomX2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    m_bDragRect7 = false;
                    m_bDragRect5 = true;
                    m_bDragPositive = !m_bDragPositive;
                    return;
                }

                if ((m_nZoomY1) > (m_nZoomY2)) {
                    SwapInt(ref m_nZoomY1, ref m_nZoomY2);
                    m_bDragRect7 = false;
                    m_bDragRect1 = true;
                }
            }
            else if (m_bDragRect8) {
                if ((m_nZoomX1) > (m_nZoomX2)) {
                    SwapInt(ref m_nZoomX1, ref m_nZoomX2);
                    m_bDragRect8 = false;
                    m_bDragRect4 = true;
                    m_bDragPositive = !m_bDragPositive;
                }
            }
        }


        private void m_cDisplayAreaPictureBox_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e) {
            //Hide the ToolTip
            DestroyToolTip();

            //Diving By Zero issue
            if (((m_bIsDragging == true) || (m_bRectVisible == true)) && (m_nZoomY2 - m_nZoomY1 < 10) || (m_nZoomX2 - m_nZoomX1 < 10)) {
                m_bIsDragging = false;
                m_bRectVisible = false;
                this.Cursor = Cursors.Default;
                m_cDisplayAreaPictureBox.Invalidate();
                return;
            }

            //Only when it is dragged
            if (m_bIsDragging || m_bDragRectAll || m_bDragRect1 || m_bDragRect2 || m_bDragRect3 || m_bDragRect4 || m_bDragRect5 || m_bDragRect6 || m_bDragRect7 || m_bDragRect8) {
                if ((int)e.Button == (int)MouseButtons.Left) {


                    // The preference is read before the try block, but it is only converted inside
                    // it. A value that Int16.Parse rejects is therefore caught and traced, and the
                    // drag and selection flags reset below are then skipped.
                    Zalrotor.LogicAnalyzer.TpiNet.ISystemOptionAccess l_objSystemOptionAccess = HelpTopic.PluginSupport.System.CreateSystemOptionAccess();
                    object l_objOptionValue = l_objSystemOptionAccess.GetOption("Preferences", "TrackerRectBehavior");

                    try {
                        // The zoom action needs an active drag, distinct corner values on both
                        // axes, data in a single series and the left button.
                        if (m_bIsDragging && x1 != x2 && y1 != y2 && m_objGwSeriesManager.IsDataAvailableInSingleSeries() && (int)e.Button == (int)MouseButtons.Left)
                        {
                            //Preference Zoom enabling
                            if (e.X <= m_nZoomX1) {
                                GraphWindowForm.EnablePreferenceZoomEnabled = true;
                            }
                            GraphWindowForm.EnableCopyBtn = true;
                            m_eSelectionType = SelectionType.None;
                            GraphWindowForm.EnableBitmapMenuItem = true;
                            switch (Int16.Parse(l_objOptionValue.ToString())) {
                            case (int)ZoomMouseSelectionRect.DontShowZoomMenu:
                                // Releasing at or left of the left zoom edge goes back to the
                                // previous zoom state. Any other release zooms straight to the
                                // rectangle's corners.
                                if (e.X <= m_nZoomX1) {
                                    ZoomToPreviousState();
                                } else {
                                    SendZoomCoordindatesToModel(m_nZoomX1, m_nZoomY1, m_nZoomX2, m_nZoomY2);
                                }
                                break;

                            case (int)ZoomMouseSelectionRect.ShowZoomMenu:
                                GraphWindowForm.EnableCopyToBitmapMenuItem = true;
                                GraphWindowForm.EnableZoomToSelectionBtn = true;
                                GraphWindowForm.EnableZoomToSelectionMenuItem = true;
                                m_cZoomToSelectionCxtMenu.Enabled = true;
                                m_bRectVisible = true;
                                m_cDisplayAreaPictureBox.Invalidate();
                                ContextMenuForZoom(true);
                                // The menu is placed at the centre of the rectangle, shifted 54
                                // pixels left. For X1 = 100 and X2 = 300 its x position is 200 −
                                // 54 = 146. The rectangle is flagged visible for the repaint and
                                // cleared once Show returns.
                                m_cGraphContextMenu.Show(m_cDisplayAreaPictureBox, new System.Drawing.Point((m_nZoomX2 + m_nZoomX1) / 2 - 54, (m_nZoomY2 + m_nZoomY1) / 2));
                                m_bRectVisible = false;
                                break;

                            case (int)ZoomMouseSelectionRect.DontShowRect:
                                GraphWindowForm.EnableZoomToSelectionBtn = true;
                                GraphWindowForm.EnableZoomToSelectionMenuItem = true;
                                m_cZoomToSelectionCxtMenu.Enabled = true;
                                // The rectangle stays flagged visible and the zoom-to-selection
                                // controls are enabled, so the zoom is left for the user to
                                // trigger.
                                m_bRectVisible = true;
                                m_cDisplayAreaPictureBox.Invalidate();
                                break;

                            }


                        }
                        // These run on every left-button release that reaches this block, whether
                        // or not a zoom action ran, unless an exception was thrown earlier.
                        m_bIsDragging = false;
                        ResetAllSelectionFlags();
                    }
                    catch (Exception exp) {
                        System.Diagnostics.Trace.WriteLine(exp.Source + "," + exp.Message);
                    }
                }
            }
        }

        private void DestroyToolTip() {
            if (GraphWindowForm.ToolTipControl != null) {
                GraphWindowForm.ToolTipControl.Visible = false;
            }
        }


    }
}
