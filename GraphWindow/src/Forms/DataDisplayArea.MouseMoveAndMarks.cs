/*
 * Tracks the mouse over the graph's picture box and keeps the zoom rectangle, the XY readout, the
 * tooltip and the two mark bars in step with it. The mouse-move handler does one of three things:
 * it stretches a new rectangle while dragging, moves or resizes the visible rectangle by the mouse
 * delta when a handle flag is set, or picks a resize cursor by hit-testing the rectangle. The
 * scroll updates turn scroll positions into axis minimum and maximum values. SetMarkRanges then
 * pushes those values to the top and left mark bars and reads each mark's data value back into the
 * marks manager. Mark creation adds the same named mark to both bars before registering it with
 * the manager, and DisposeUIControls releases the cached drawing objects.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using CommLib.Enums;
using CommLib.Model;

using GraphWindow.Model;
using GraphWindow.Controls;

using Marks;

#endregion

namespace GraphWindow.Forms
{
    public partial class DataDisplayArea : UserControl
    {
        #region Select Region management

        /// <summary>
        /// Runs in a fixed order on every move: take focus, refresh the Ctrl flag, read the hit
        /// count, update the XY readout, show the corner tooltip, then exactly one of drag,
        /// move/resize or cursor selection. x1 and y1 are shared with the other handlers. During a
        /// drag they hold the anchor corner of the new rectangle. Otherwise they hold the previous
        /// mouse position, used to compute the move delta.
        /// </summary>
        private void m_cDisplayAreaPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            Focus();
            m_cDisplayAreaPictureBox.Focus();

            // Control.ModifierKeys reads the Ctrl key at the moment of the move, not from the
            // event; 0x8000 stands for the key held down.
            int nCtrlPressed = (Control.ModifierKeys & Keys.Control) == Keys.Control ? 0x8000 : 0;
            // The flag is refreshed on every move, so CtrlKeyPressed follows the current key state
            // rather than the state at mouse-down.
            if (0 != nCtrlPressed)
            {
                CtrlKeyPressed = true;
            }
            else
            {
                CtrlKeyPressed = false;
            }
            // Any exception from the hit-frequency lookup is caught and only traced, so
            // m_nHitCount keeps its previous value and the rest of the handler still runs.
            try
            {
                if (GraphWindowForm.EnableHitFreqMenuItem)
                {
                    if ((e.X >= 0) && (e.X <= DisplayAreaPictureBoxWidth) && (e.Y >= 0) && (e.Y <= DisplayAreaPictureBoxHeight))
                    {
                        m_nHitCount = m_nHitFreqArray[e.X, e.Y];
                    }
                }
            }
            catch
            {
                Trace.WriteLine("Error in Mousemove");
            }

            // The 17 and 10 pixel offsets are the same left and top offsets that the
            // pixel-to-value conversions below subtract. Outside that shifted window, zeros with
            // true are passed instead of the mouse position.
            if ((e.X >= 17) && (e.X <= DisplayAreaPictureBoxWidth + 17) && (e.Y >= 10) && (e.Y <= DisplayAreaPictureBoxHeight + 10))
            {
                GraphWindowForm.UpdateXYValues(e.X, e.Y, false);
            }
            else
            {
                GraphWindowForm.UpdateXYValues(0, 0, true);
            }

            // While a resize or move cursor is showing, or a drag is in progress, the tooltip
            // lists both corners of the current zoom rectangle and their differences in axis
            // units.
            if (m_bRectVisible)
            {
                if (Cursor == Cursors.SizeNWSE ||
                    Cursor == Cursors.SizeNESW ||
                    Cursor == Cursors.SizeNS ||
                    Cursor == Cursors.SizeWE ||
                    Cursor == Cursors.SizeAll ||
                    m_bIsDragging)
                {
                    Trace.WriteLine("IN THE MULTIPLE CURSORS OPTION");
                    // Pixel to axis value is min + (pixel - 17) * valuePerDiv / pixelsPerDiv,
                    // truncated to int. With min 0, m_nZoomX1 117, 10 per division and 50 pixels
                    // per division, the result is 100 * 10 / 50 = 20.
                    double dX1 = (int)(m_objGwProperties.XaxisMinValue + (m_nZoomX1 - 17) * m_objGwProperties.XaxisValuePerDiv / m_nXPixelPerDiv);
                    // Screen Y grows downward, so the pixel is flipped against the height. With
                    // height 400, m_nZoomY1 110 and the same scale, (400 - 110 + 10) * 10 / 50 =
                    // 60 above the Y minimum.
                    double dY1 = (int)(m_objGwProperties.YaxisMinValue + ((DisplayAreaPictureBoxHeight - m_nZoomY1 + 10) * m_objGwProperties.YaxisValuePerDiv / m_nYPixelPerDiv));

                    double dX2 = (int)(m_objGwProperties.XaxisMinValue + (m_nZoomX2 - 17) * m_objGwProperties.XaxisValuePerDiv / m_nXPixelPerDiv);
                    double dY2 = (int)(m_objGwProperties.YaxisMinValue + ((DisplayAreaPictureBoxHeight - m_nZoomY2 + 10) * m_objGwProperties.YaxisValuePerDiv / m_nYPixelPerDiv));

                    // Each corner value is passed through the axis's logical mapping and truncated
                    // to a whole number before it is formatted.
                    dX1 = (long)m_objGwProperties.GetLogicalValueFromOrigValue(dX1, GraphAxisType.XAXIS);
                    dY1 = (long)m_objGwProperties.GetLogicalValueFromOrigValue(dY1, GraphAxisType.YAXIS);
                    dX2 = (long)m_objGwProperties.GetLogicalValueFromOrigValue(dX2, GraphAxisType.XAXIS);
                    dY2 = (long)m_objGwProperties.GetLogicalValueFromOrigValue(dY2, GraphAxisType.YAXIS);

                    if (GraphWindowForm.ToolTipControl != null)
                    {
                        string sCursorToolTipText = "X1 :" + GetFormattedString(dX1, GraphAxisType.XAXIS) +
                                                    "\nX2 :" + GetFormattedString(dX2, GraphAxisType.XAXIS) +
                                                    "\nXDelta :" + GetFormattedString(Math.Abs(dX2 - dX1), GraphAxisType.XAXIS) +
                                                    "\nY1 :" + GetFormattedString(dY1, GraphAxisType.YAXIS) +
                                                    "\nY2 :" + GetFormattedString(dY2, GraphAxisType.YAXIS) +
                                                    "\nYDelta :" + GetFormattedString(Math.Abs(dY2 - dY1), GraphAxisType.YAXIS);
                        // The widest of the six lines, measured in the tooltip label's font, sets
                        // the tooltip width. The height is fixed at 80 pixels to fit six lines.
                        string sCursorMaxString = GetMaxStringLength(sCursorToolTipText);
                        int nLength = (int)GetTextLengthForPixels(GraphWindowForm.ToolTipControl.ToolTipLabel, sCursorMaxString);
                        GraphWindowForm.ToolTipControl.Size = new Size(nLength, 80);
                  

                        GraphWindowForm.ToolTipControl.SetText("X1 :" + GetFormattedString(dX1, GraphAxisType.XAXIS) +
                                                                "\nX2 :" + GetFormattedString(dX2, GraphAxisType.XAXIS) +
                                                                "\nXDelta :" + GetFormattedString(Math.Abs(dX2 - dX1), GraphAxisType.XAXIS) +
                                                                "\nY1 :" + GetFormattedString(dY2, GraphAxisType.YAXIS) +
                                                                "\nY2 :" + GetFormattedString(dY1, GraphAxisType.YAXIS) +
                                                                "\nYDelta :" + GetFormattedString(Math.Abs(dY2 - dY1), GraphAxisType.YAXIS));
                        GraphWindowForm.ToolTipControl.Visible = true;
                        GraphWindowForm.ToolTipControl.Show();
                    }
                }
            }

            // While a new rectangle is being dragged, x1 and y1 stay at the anchor corner. x2 and
            // y2 follow the mouse, and SetDragRectValues is called with them before the box is
            // repainted.
            if (m_bIsDragging)
            {
                x2 = e.X;
                y2 = e.Y;

                SetDragRectValues();

                m_cDisplayAreaPictureBox.Invalidate();

                // Same pixel-to-value conversion as above, but taken from the anchor corner and
                // the live mouse position instead of the stored zoom corners.
                double dX1 = (int)(m_objGwProperties.XaxisMinValue + (x1 - 17) * m_objGwProperties.XaxisValuePerDiv / m_nXPixelPerDiv);
                double dY1 = (int)(m_objGwProperties.YaxisMinValue + ((DisplayAreaPictureBoxHeight - y1 + 10) * m_objGwProperties.YaxisValuePerDiv / m_nYPixelPerDiv));

                double dX2 = (int)(m_objGwProperties.XaxisMinValue + (e.X - 17) * m_objGwProperties.XaxisValuePerDiv / m_nXPixelPerDiv);
                double dY2 = (int)(m_objGwProperties.YaxisMinValue + ((DisplayAreaPictureBoxHeight - e.Y + 10) * m_objGwProperties.YaxisValuePerDiv / m_nYPixelPerDiv));

                dX1 = (long)m_objGwProperties.GetLogicalValueFromOrigValue(dX1, GraphAxisType.XAXIS);
                dY1 = (long)m_objGwProperties.GetLogicalValueFromOrigValue(dY1, GraphAxisType.YAXIS);
                dX2 = (long)m_objGwProperties.GetLogicalValueFromOrigValue(dX2, GraphAxisType.XAXIS);
                dY2 = (long)m_objGwProperties.GetLogicalValueFromOrigValue(dY2, GraphAxisType.YAXIS);

                if (GraphWindowForm.ToolTipControl != null)
                {
                    // The tooltip appears only after both logical deltas exceed 19. A near-zero
                    // drag therefore shows no readout. For example, a width of 20 but a height of
                    // 5 still shows nothing.
                    if (m_bIsDragging && Math.Abs(dX2 - dX1) > 19 && Math.Abs(dY2 - dY1) > 19)
                    {
                        string sCursorToolTipText = "X1 :" + GetFormattedString(dX1, GraphAxisType.XAXIS) +
                                                            "\nX2 :" + GetFormattedString(dX2, GraphAxisType.XAXIS) +
                                                            "\nXDelta :" + GetFormattedString(Math.Abs(dX2 - dX1), GraphAxisType.XAXIS) +
                                                            "\nY1 :" + GetFormattedString(dY1, GraphAxisType.YAXIS) +
                                                            "\nY2 :" + GetFormattedString(dY2, GraphAxisType.YAXIS) +
                                                            "\nYDelta :" + GetFormattedString(Math.Abs(dY2 - dY1), GraphAxisType.YAXIS);

                        string sCursorMaxString = GetMaxStringLength(sCursorToolTipText);
                        int nLength = (int)GetTextLengthForPixels(GraphWindowForm.ToolTipControl.ToolTipLabel, sCursorMaxString);
                        GraphWindowForm.ToolTipControl.Size = new Size(nLength, 80);

                        GraphWindowForm.ToolTipControl.SetText("X1 :" + GetFormattedString(dX1, GraphAxisType.XAXIS) +
                                                                "\nX2 :" + GetFormattedString(dX2, GraphAxisType.XAXIS) +
                                                                "\nXDelta :" + GetFormattedString(Math.Abs(dX2 - dX1), GraphAxisType.XAXIS) +
                                                                "\nY1 :" + GetFormattedString(dY2, GraphAxisType.YAXIS) +
                                                                "\nY2 :" + GetFormattedString(dY1, GraphAxisType.YAXIS) +
                                                                "\nYDelta :" + GetFormattedString(Math.Abs(dY2 - dY1), GraphAxisType.YAXIS));
                        GraphWindowForm.ToolTipControl.Visible = true;
                        GraphWindowForm.ToolTipControl.Show();
                    }
                }
                // Returning here skips the x1 and y1 update below, which keeps the drag anchor
                // fixed.
                return;
            }
            int nMoveXAmt = 0;
            int nMoveYAmt = 0;

            // The delta is the previous position minus the current one. If x1 was 200 and e.X is
            // 205, nMoveXAmt is -5, so subtracting it moves an edge 5 pixels to the right.
            nMoveXAmt = x1 - e.X;
            nMoveYAmt = y1 - e.Y;

            // Storing the current position here makes the next move measure its delta from this
            // point.
            x1 = e.X;
            y1 = e.Y;

            // Only one handle flag is acted on, and each branch returns. Handles 1 to 8 run
            // clockwise from top-left: 1 moves X1 and Y1, 2 moves Y1, 3 moves X2 and Y1, 4 moves
            // X2, 5 moves X2 and Y2, 6 moves Y2, 7 moves X1 and Y2, and 8 moves X1.
            if (!m_bIsDragging && m_bRectVisible)
            {
                if (m_bDragRect1)
                {
                    SetZoomX1(m_nZoomX1 - nMoveXAmt);
                    SetZoomY1(m_nZoomY1 - nMoveYAmt);
                    AdjustDragRectPoints();
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
                else if (m_bDragRect2)
                {
                    SetZoomY1(m_nZoomY1 - nMoveYAmt);
                    AdjustDragRectPoints();
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
                else if (m_bDragRect3)
                {
                    SetZoomX2(m_nZoomX2 - nMoveXAmt);
                    SetZoomY1(m_nZoomY1 - nMoveYAmt);
                    AdjustDragRectPoints();
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
                else if (m_bDragRect4)
                {
                    SetZoomX2(m_nZoomX2 - nMoveXAmt);
                    AdjustDragRectPoints();
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
                else if (m_bDragRect5)
                {
                    SetZoomX2(m_nZoomX2 - nMoveXAmt);
                    SetZoomY2(m_nZoomY2 - nMoveYAmt);
                    AdjustDragRectPoints();
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
                else if (m_bDragRect6)
                {
                    SetZoomY2(m_nZoomY2 - nMoveYAmt);
                    AdjustDragRectPoints();
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
                else if (m_bDragRect7)
                {
                    SetZoomX1(m_nZoomX1 - nMoveXAmt);
                    SetZoomY2(m_nZoomY2 - nMoveYAmt);
                    AdjustDragRectPoints();
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
                else if (m_bDragRect8)
                {
                    SetZoomX1(m_nZoomX1 - nMoveXAmt);
                    AdjustDragRectPoints();
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
                else if (m_bDragRectAll)
                {
                    SetZoomX1(m_nZoomX1 - nMoveXAmt);
                    SetZoomY1(m_nZoomY1 - nMoveYAmt);
                    SetZoomX2(m_nZoomX2 - nMoveXAmt);
                    SetZoomY2(m_nZoomY2 - nMoveYAmt);
                    m_cDisplayAreaPictureBox.Invalidate();
                    return;
                }
            }

            // Hit-testing chooses the cursor that later moves select a handle by. Each corner
            // handle is a 4-pixel square just inside the corner, from 0 to 3 pixels inward.
            // Corners are tested before edge midpoints, and edge midpoints before the interior, so
            // the first match wins. For example, with m_nZoomX1 100 and m_nZoomY1 50, a point at
            // (102, 52) gets SizeNWSE.
            if (m_bRectVisible)
            {
                if (((e.X >= m_nZoomX1) && (e.X <= m_nZoomX1 + 3) && (e.Y >= m_nZoomY1) && (e.Y <= m_nZoomY1 + 3)) ||
                    ((e.X >= m_nZoomX2 - 3) && (e.X <= m_nZoomX2) && (e.Y >= m_nZoomY2 - 3) && (e.Y <= m_nZoomY2)))
                {
                    Cursor = Cursors.SizeNWSE;
                    return;
                }
                if (((e.X >= m_nZoomX2 - 3) && (e.X <= m_nZoomX2) && (e.Y >= m_nZoomY1) && (e.Y <= m_nZoomY1 + 3)) ||
                        ((e.X >= m_nZoomX1) && (e.X <= m_nZoomX1 + 3) && (e.Y >= m_nZoomY2 - 3) && (e.Y <= m_nZoomY2)))
                {
                    Cursor = Cursors.SizeNESW;
                    return;
                }
                // The top and bottom edge handles span from one pixel left of the horizontal
                // midpoint to two pixels right of it. A midpoint of 0 is treated as unset and
                // skips this test.
                if (m_nZoomMidX != 0 && (e.X >= m_nZoomMidX - 1) && (e.X <= m_nZoomMidX + 2))
                {
                    if (((e.Y >= m_nZoomY1) && (e.Y <= m_nZoomY1 + 3)) ||
                         ((e.Y >= m_nZoomY2 - 3) && (e.Y <= m_nZoomY2)))
                    {
                        Cursor = Cursors.SizeNS;
                        return;
                    }
                }
                if (m_nZoomMidY != 0 && (e.Y >= m_nZoomMidY - 1) && (e.Y <= m_nZoomMidY + 2))
                {
                    if (((e.X >= m_nZoomX1) && (e.X <= m_nZoomX1 + 3)) ||
                        ((e.X >= m_nZoomX2 - 3) && (e.X <= m_nZoomX2)))
                    {
                        Cursor = Cursors.SizeWE;
                        return;
                    }
                }
                if ((e.X >= m_nZoomX1) && (e.X <= m_nZoomX2) && (e.Y >= m_nZoomY1) && (e.Y <= m_nZoomY2))
                {
                    Cursor = Cursors.SizeAll;
                    return;
                }
                // Outside every handle and outside the rectangle, the cursor returns to the
                // default and the corner tooltip is removed.
                Cursor = Cursors.Default;
                DestroyToolTip();
            }
        }

        /// <summary>
        /// Splits on newlines, scans only the first six fields, and returns the longest one with a
        /// "w" appended, so the measured width is one wide character larger. On equal lengths the
        /// earlier line is kept. Fewer than six lines throws an index exception. Both tooltip
        /// builders above pass exactly six lines.
        /// </summary>
        public string GetMaxStringLength(string p_sToolTipString)
        {
            string sMaxString = string.Empty;
            int nMaxLength = 0;
            string[] vFields = p_sToolTipString.Split('\n');
            for (short nCntr = 0; nCntr < 6; nCntr++)
            {
                if (nMaxLength < vFields[nCntr].Length)
                {
                    nMaxLength = vFields[nCntr].Length;
                    sMaxString = vFields[nCntr] + "w";
                }
            }
            Trace.WriteLine("MAXSTRING:" + sMaxString);
            return sMaxString;
        }

        /// <summary>
        /// This function returns the pixels of the input string
        /// </summary>
        public ulong GetTextLengthForPixels(Label p_cLabel, string p_sText)
        {
            ulong ulLength = 0;
            using (Graphics a_objGraphics = p_cLabel.CreateGraphics())
            {
                // MeasureString returns a float width, which Convert.ToUInt32 rounds to the
                // nearest whole pixel. The Graphics object is disposed by the using block.
                ulLength = Convert.ToUInt32(a_objGraphics.MeasureString(p_sText, p_cLabel.Font).Width);
            }
            return ulLength;
        }

        /// <summary>
        /// This function set the signed/decimal logic for Axis in this dataArea
        /// </summary>
        public void SetSignedDecimalForAxis()
        {
            // Caches the axis signed-decimal flags from the properties into this area's fields.
            m_bXAxisSignedDecimal = m_objGwProperties.IsXAxisSignedDecimal();
            m_bYAxisSignedDecimal = m_objGwProperties.IsYAxisSignedDecimal();
        }

        /// <summary>
        /// Turns a horizontal scroll position in pixels into the visible X range. With scroll 500,
        /// 10 per division and 50 pixels per division, the minimum becomes 100. A 400-pixel width
        /// then gives a span of 80 and a maximum of 180. When p_bUserZoom is set, the current
        /// minimum is kept and only the maximum is recomputed. Always returns 0.
        /// </summary>
        public long UpdateDisplayAreaXScroll(double p_dCurrXScrollPos, bool p_bUserZoom)
        {
            double dEnd = 0;
            double dLastXaxisMaxValue = 0;

            m_bPersistenceStatus = true;

            if (!p_bUserZoom)
            {
                m_objGwProperties.XaxisMinValue = p_dCurrXScrollPos * m_objGwProperties.XaxisValuePerDiv / m_nXPixelPerDiv; //Changes the scroll values from pixels to range units
            }
            dLastXaxisMaxValue = m_objGwProperties.XaxisMaxValue;
            m_objGwProperties.XaxisMaxValue = m_objGwProperties.XaxisMinValue + (double)DisplayAreaPictureBoxWidth / m_nXPixelPerDiv * m_objGwProperties.XaxisValuePerDiv;

            // This applies only when the new maximum passes the data range, has grown since the
            // last call, and the full picture is wider than the view. The minimum is then set to
            // the maximum minus one view span, clamped at zero.
            if (m_objGwProperties.XaxisMaxValue > m_dXRange && m_objGwProperties.XaxisMaxValue > dLastXaxisMaxValue && m_dXTotalPicAreaReq > DisplayAreaPictureBoxWidth)
            {
                dEnd = (double)DisplayAreaPictureBoxWidth / m_nXPixelPerDiv * m_objGwProperties.XaxisValuePerDiv;

                m_objGwProperties.XaxisMinValue = m_objGwProperties.XaxisMaxValue - dEnd;
                if (m_objGwProperties.XaxisMinValue < 0)
                {
                    m_objGwProperties.XaxisMinValue = 0;
                }
            }
                
            return 0;
        }


        /// <summary>
        /// Vertical counterpart of the X scroll update. It uses the picture box height,
        /// m_nYPixelPerDiv and m_dYRange in the same steps, and also always returns 0.
        /// </summary>
        public long UpdateDisplayAreaYScroll(double p_dCurrYScrollPos, bool p_bUserZoom)
        {
            double dEnd = 0;
            double dLastYaxisMaxValue = 0;

            m_bPersistenceStatus = true;

            if (!p_bUserZoom)
            {
                m_objGwProperties.YaxisMinValue = p_dCurrYScrollPos * m_objGwProperties.YaxisValuePerDiv / m_nYPixelPerDiv; //Changes the scroll values from pixels to range units
            }
            dLastYaxisMaxValue = m_objGwProperties.YaxisMaxValue;
            m_objGwProperties.YaxisMaxValue = m_objGwProperties.YaxisMinValue + (double)DisplayAreaPictureBoxHeight / m_nYPixelPerDiv * m_objGwProperties.YaxisValuePerDiv;

            if (m_objGwProperties.YaxisMaxValue > m_dYRange && m_objGwProperties.YaxisMaxValue > dLastYaxisMaxValue && m_dYTotalPicAreaReq > DisplayAreaPictureBoxHeight)
            {
                dEnd = (double)DisplayAreaPictureBoxHeight / m_nYPixelPerDiv * m_objGwProperties.YaxisValuePerDiv;

                m_objGwProperties.YaxisMinValue = m_objGwProperties.YaxisMaxValue - dEnd;
                if (m_objGwProperties.YaxisMinValue < 0)
                {
                    m_objGwProperties.YaxisMinValue = 0;
                }
            }
            return 0;
        }


        #endregion //End of Select Region management

        #region SupportClasses
        /// <summary>
        /// This function disposes all UI related resource in Data Display Area
        /// </summary>
        public void DisposeUIControls()
        {
            if (null != m_objBackgroundBitmap)
            {
                m_objBackgroundBitmap.Dispose();
                m_objBackgroundBitmap = null;
            }

            if (null != m_objZoomRectangleBitmap)
            {
                m_objZoomRectangleBitmap.Dispose();
                m_objZoomRectangleBitmap = null;
            }

            if (null != m_objSeriesSelectionBitmap)
            {
                m_objSeriesSelectionBitmap.Dispose();
                m_objSeriesSelectionBitmap = null;
            }

            if (null != m_objDataPointBrush)
            {
                m_objDataPointBrush.Dispose();
                m_objDataPointBrush = null;
            }

            if (null != m_objDataPointPen)
            {
                m_objDataPointPen.Dispose();
                m_objDataPointPen = null;
            }

            if (null != m_objLineStylePen)
            {
                m_objLineStylePen.Dispose();
                m_objLineStylePen = null;
            }

            // Only the reference to the series graphics is dropped here, before its backing bitmap
            // is disposed below.
            m_objCurrSeriesBmpGraphics = null;

            if (null != m_objCurrSeriesBmp)
            {
                m_objCurrSeriesBmp.Dispose();
                m_objCurrSeriesBmp = null;
            }

            if (null != m_objDrawDataRegion)
            {
                m_objDrawDataRegion.Dispose();
                m_objDrawDataRegion = null;
            }

            if (null != m_objAxisReadoutFont)
            {
                m_objAxisReadoutFont.Dispose();
                m_objAxisReadoutFont = null;
            }

            if (null != m_objAxisReadoutBrush)
            {
                m_objAxisReadoutBrush.Dispose();
                m_objAxisReadoutBrush = null;
            }

            if (null != m_objAxisTickPen)
            {
                m_objAxisTickPen.Dispose();
                m_objAxisTickPen = null;
            }
        }

        /// <summary>
        /// The top bar offset is its default offset plus the pixels that a negative X minimum
        /// pushes the zero point to the right.
        /// </summary>
        private int GetTopMarkBarDataAreaOffset()
        {
            return GetTopMarkBarDefaultDataAreaOffset() + GetGraphLeftSkip();
        }

        /// <summary>
        /// When the X minimum is below zero, this is the pixel width of the negative part. A
        /// minimum of -20 with 50 pixels and 10 units per division gives 100. A non-negative
        /// minimum gives 0. The result is truncated to int.
        /// </summary>
        private int GetGraphLeftSkip()
        {
            double dGraphSkip = 0.0;
            if (m_objGwProperties.XaxisMinValue < 0)
            {
                dGraphSkip = Math.Abs(m_objGwProperties.XaxisMinValue) * m_objGwProperties.PixelPerDivision / m_objGwProperties.XaxisValuePerDiv;
            }
            return (int)dGraphSkip;
        }

        private int GetLeftMarkBarDataAreaOffset()
        {
            return GetLeftMarkBarDefaultDataAreaOffset() + GetGraphBottomShift();
        }

        /// <summary>
        /// Same as the left skip for the Y axis: the pixel height taken by a negative Y minimum, or
        /// 0 otherwise.
        /// </summary>
        private int GetGraphBottomShift()
        {
            double dGraphShift = 0.0;
            if (m_objGwProperties.YaxisMinValue < 0)
            {
                dGraphShift = Math.Abs(m_objGwProperties.YaxisMinValue) * m_objGwProperties.PixelPerDivision / m_objGwProperties.YaxisValuePerDiv;
            }
            return (int)dGraphShift;
        }

        /// <summary>
        /// This function adjusts the mark ranges based on the area.
        /// </summary>
        public void SetMarkRanges()
        {
            // The data area offsets are set before the skip widths, because the else branches
            // below reuse the same offset getters.
            m_cTopMarkBarCtrl.DataAreaOffset = GetTopMarkBarDataAreaOffset();
            m_cLeftMarkBarCtrl.DataAreaOffset = GetLeftMarkBarDataAreaOffset();

            var dTotalXaxisSize = Math.Round(m_dXRange / m_objGwProperties.XaxisValuePerDiv * m_nXPixelPerDiv);
            var dTotalYaxisSize = Math.Round(m_dYRange / m_objGwProperties.YaxisValuePerDiv * m_nYPixelPerDiv);

            // When the whole data range needs fewer pixels than the view, the unused pixels are
            // added to the skip region. A range of 60 at 10 units and 50 pixels per division needs
            // 300 pixels, so a 400-pixel width adds 100 to the default skip.
            if (dTotalXaxisSize < DisplayAreaPictureBoxWidth)
            {
                m_cTopMarkBarCtrl.SkipRegionWidth = GetTopMarkBarDefaultSkip() + ((int)DisplayAreaPictureBoxWidth - (int)dTotalXaxisSize);
            }
            else
            {
                m_cTopMarkBarCtrl.SkipRegionWidth = GetTopMarkBarDataAreaOffset() + GetTopMarkBarEndSkip();
            }

            m_cTopMarkBarCtrl.DataRange = (ulong)Math.Round(m_dXRange);

            // Mark bars take unsigned data values, so a negative X minimum starts the bar at 0.
            if (m_objGwProperties.XaxisMinValue < 0)
            {
                m_cTopMarkBarCtrl.DataStart = 0;
            }
            else
            {
                m_cTopMarkBarCtrl.DataStart = (ulong)Math.Round(m_objGwProperties.XaxisMinValue);
            }

            if (m_objGwProperties.XaxisMaxValue > m_dXRange)
            {
                m_cTopMarkBarCtrl.DataEnd = (ulong)Math.Round(m_dXRange);
            }
            else 
            {
                // A fractional maximum makes the end one larger than the rounded value. For
                // example, 12.3 rounds to 12 and becomes 13. The Y axis below has no such step.
                if ((ulong)m_objGwProperties.XaxisMaxValue < m_objGwProperties.XaxisMaxValue)
                {
                    m_cTopMarkBarCtrl.DataEnd = (ulong)Math.Round(m_objGwProperties.XaxisMaxValue) + 1;
                }
                else 
                {
                    m_cTopMarkBarCtrl.DataEnd = (ulong)Math.Round(m_objGwProperties.XaxisMaxValue);
                }
            }


            if (dTotalYaxisSize < DisplayAreaPictureBoxHeight)
            {
                m_cLeftMarkBarCtrl.SkipRegionWidth = GetLeftMarkBarDefaultSkip() + ((int)DisplayAreaPictureBoxHeight - (int)dTotalYaxisSize);
            }
            else
            {
                m_cLeftMarkBarCtrl.SkipRegionWidth = GetLeftMarkBarDataAreaOffset() + GetLeftMarkBarEndSkip();
            }


            m_cLeftMarkBarCtrl.DataRange = (ulong)Math.Round(m_dYRange);
            if (m_objGwProperties.YaxisMinValue < 0)
            {
                m_cLeftMarkBarCtrl.DataStart = 0;
            }
            else
            {
                m_cLeftMarkBarCtrl.DataStart = (ulong)Math.Round(m_objGwProperties.YaxisMinValue);
            }
            if (m_objGwProperties.YaxisMaxValue > m_dYRange)
            {
                m_cLeftMarkBarCtrl.DataEnd = (ulong)Math.Round(m_dYRange);
            }
            else
            {
                m_cLeftMarkBarCtrl.DataEnd = (ulong)Math.Round(m_objGwProperties.YaxisMaxValue);
            }            

            // The bars recompute their mark positions from the new ranges before
            // UpdateMarkPositions reads those values back into the manager.
            m_cTopMarkBarCtrl.UpdateMarkPositions();
            m_cLeftMarkBarCtrl.UpdateMarkPositions();

            m_cTopMarkBarCtrl.Invalidate();
            m_cLeftMarkBarCtrl.Invalidate();

            UpdateMarkPositions();
        }

        /// <summary>
        /// For each mark in the manager, the bars' data values for its MarkId are copied into
        /// MarkXpos and MarkYpos. Null marks are skipped. An exception stops the loop and is only
        /// traced, so later marks keep their old positions.
        /// </summary>
        private void UpdateMarkPositions()
        {
            GwMark objCurrMark = null;
            ulong ulVal = 0;
            try
            {
                for (
                        int nMarkIndex = 0;
                        nMarkIndex < m_objGwMarksManager.GetMarkCount();
                        nMarkIndex++
                    )
                {
                    objCurrMark = m_objGwMarksManager.GetMark(nMarkIndex);

                    if(objCurrMark != null)
                    {
                        m_cTopMarkBarCtrl.GetMarkDataValue(objCurrMark.MarkId, ref ulVal);
                        objCurrMark.MarkXpos = ulVal;
                        m_cLeftMarkBarCtrl.GetMarkDataValue(objCurrMark.MarkId, ref ulVal);
                        objCurrMark.MarkYpos = ulVal;
                    }
                }
            }
            catch
            {
                Trace.WriteLine("Exception - DataDisplayArea.UpdateMarkPositions");
            }
        }

        /// <summary>
        /// Copies each managed mark's name, color and hairline flag onto both bars, keyed by the
        /// mark's MarkId.
        /// </summary>
        public void ApplyMarkColors()
        {
            for (
                    int nMarkIndex = 0;
                    nMarkIndex < m_objGwMarksManager.GetMarkCount();
                    nMarkIndex++
                )
            {
                GwMark objGwMark = null;
                objGwMark = m_objGwMarksManager.GetMark(nMarkIndex);
                var objGwMarkColor = objGwMark.MarkColor;
                var nGwMarkIndex = objGwMark.MarkId;
                m_cTopMarkBarCtrl.SetMarkName(nGwMarkIndex, objGwMark.MarkName);
                m_cLeftMarkBarCtrl.SetMarkName(nGwMarkIndex, objGwMark.MarkName);
                m_cTopMarkBarCtrl.SetColor(nGwMarkIndex, objGwMarkColor);
                m_cLeftMarkBarCtrl.SetColor(nGwMarkIndex, objGwMarkColor);
                m_cTopMarkBarCtrl.SetShowHairline(nGwMarkIndex, objGwMark.ShowHairLine);
                m_cLeftMarkBarCtrl.SetShowHairline(nGwMarkIndex, objGwMark.ShowHairLine);
            }
        }

        /// <summary>
        /// Takes a free id from the manager to build the name "Mark n", then adds a magenta mark to
        /// both bars at the stored pixel position m_nXPos, m_nYPos. The manager entry is created
        /// only when the bar returns an id other than -1. The stored mark position, the repaints
        /// and the switch to mark selection run in every case.
        /// </summary>
        public void AddUserDefinedMark()
        {
            
            //Get an empty mark from Marker manager
            int nMarkerId = 1;

            int nMarkBarId = 0;

            //Get an empty mark from mark manager
            m_objGwMarksManager.GetEmptyMark(ref nMarkerId);
            var sMarkName = "Mark " + nMarkerId;
            //When new mark id is added by pressing right button on the mouse, 
            //the position of the new mark id based on the data display area will be same as
            //mouse left button in the data display area 

            nMarkBarId = m_cTopMarkBarCtrl.AddMark(sMarkName, MarkTypes.Mark, 
                        m_nXPos, Color.Magenta, true);
            // nMarkBarId is overwritten with the left bar's id. That id is used for both value
            // lookups and for the manager entry, so the two bars are expected to hand out the same
            // id.
            nMarkBarId = m_cLeftMarkBarCtrl.AddMark(sMarkName, MarkTypes.Mark, 
                        m_nYPos, Color.Magenta, true);
            if (-1 != nMarkBarId)
            {
                ulong lXPos = 0;
                ulong lYPos = 0;

                m_cTopMarkBarCtrl.GetMarkDataValue(nMarkBarId, ref lXPos);
                m_cLeftMarkBarCtrl.GetMarkDataValue(nMarkBarId, ref lYPos);

                m_objGwMarksManager.CreateUserDefinedMark(sMarkName, Color.Magenta, 
                        nMarkBarId, lXPos, lYPos, true);
               
            }
            StoreMarkPos(nMarkBarId);
            m_cDisplayAreaPictureBox.Invalidate();
            m_cTopMarkBarCtrl.Invalidate();
            m_cLeftMarkBarCtrl.Invalidate();
            m_eSelectionType = SelectionType.Mark;
        }

        /// <summary>
        /// Moves cursor 1 to the stored mouse pixel position on both bars and makes it the active
        /// cursor on each.
        /// </summary>
        public void ActivateCursor1Marks()
        {
            m_cTopMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor1, m_nXPos);
            m_cLeftMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor1);
            m_cTopMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor1);
            m_cLeftMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor1, m_nYPos);
        }

        /// <summary>
        /// Same as cursor 1 but for cursor 2, positioned at the stored mouse position rather than
        /// the picture box center.
        /// </summary>
        public void ActivateCursor2Marks()
        {
            m_cTopMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor2, m_nXPos); //Instead of the center of the picbox change to mouseposition
            m_cLeftMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor2, m_nYPos); //Instead of the center of the picbox change to mouseposition
            m_cLeftMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor2);
            m_cTopMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor2);
        }

        /// <summary>
        /// Like AddUserDefinedMark, but places the mark at the picture box center, half the width
        /// and half the height in pixels. Here the top bar's returned id is the one checked and
        /// used for both lookups.
        /// </summary>
        public void AddMarkAtCenter()
        {
            //Get an empty mark from Marker manager
            int nTopMarkId = 0;
            int nMarkerId = 0;

            //Get an empty mark from mark manager
            m_objGwMarksManager.GetEmptyMark(ref nMarkerId);
            var sMarkName = "Mark " + nMarkerId;

            nTopMarkId = m_cTopMarkBarCtrl.AddMark(sMarkName, MarkTypes.Mark, 
                            DisplayAreaPictureBoxWidth / 2, Color.Magenta, true);
            m_cLeftMarkBarCtrl.AddMark(sMarkName, MarkTypes.Mark, 
                            DisplayAreaPictureBoxHeight / 2, Color.Magenta, true);

            if (-1 != nTopMarkId)
            {
                ulong lXPos = 0;
                ulong lYPos = 0;
                m_cTopMarkBarCtrl.GetMarkDataValue(nTopMarkId, ref lXPos);
                m_cLeftMarkBarCtrl.GetMarkDataValue(nTopMarkId, ref lYPos);

                m_objGwMarksManager.CreateUserDefinedMark(sMarkName, Color.Magenta, 
                            nTopMarkId, lXPos, lYPos, true);
            }

            m_cDisplayAreaPictureBox.Invalidate();
            m_cTopMarkBarCtrl.Invalidate();
            m_cLeftMarkBarCtrl.Invalidate();
            m_eSelectionType = SelectionType.Mark;
        }

        /// <summary>
        /// Releases the cached selection bitmap and clears the flag, so the next paint shows no
        /// series as selected.
        /// </summary>
        private void DeSelectAllSeries()
        {
            if (null != m_objSeriesSelectionBitmap)
            {
                m_objSeriesSelectionBitmap.Dispose();
            }

            m_objSeriesSelectionBitmap = null;
            m_bIsSeriesSelected = false;
        }

        /// <summary>
        /// Clears mark selection on the top and left bars together, so the two stay in step.
        /// </summary>
        public void UnSelectAllMarks()
        {
            m_cTopMarkBarCtrl.UnSelectAllMark();
            m_cLeftMarkBarCtrl.UnSelectAllMark();
        }

        /// <summary>
        /// This function sets the CM Channel Group Object
        /// </summary>
        public void SetCmChannelGroupObject(ref CmChannelGroup p_objCmChannelGroup)
        {
            // Only the reference is stored. The ref parameter is read and never reassigned here.
            m_objCmChannelGroup = p_objCmChannelGroup;
        }

        #endregion //End of SupportClasses
    }
}
