/*
 * Wires the central display area to its shared managers and drawing resources, and turns mouse and
 * scroll input into selection, zoom-rectangle and scrolling actions. A left press first hit-tests
 * the series bitmaps by pixel colour to select series. It then either grabs a handle or the body
 * of a visible zoom rectangle, or starts a new drag rectangle whose corners SetDragRectValues puts
 * in order in the zoom fields. Wheel turns are sent into the horizontal or vertical scroll
 * handlers, which drop repeated values, rescale the view, replot, repaint and refresh mark ranges.
 * The graticule is drawn into a background bitmap, and the clipboard copy crops the picture box to
 * the current zoom rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GraphWindow.Model;
using GraphWindow.Controls;
using Marks;
using CommLib.Enums;
using System.Diagnostics;
using CommLib.Utils;
using System.Drawing.Drawing2D;

namespace GraphWindow.Forms
{
    /// <summary>
    /// This class handles the display area which is the centre of graph window
    /// </summary>    
    public partial class DataDisplayArea : UserControl
    {
        #region Control

        #region Methods

        /// <summary>
        /// Initializes the dataDisplayArea with the specified group of objects.
        /// </summary>
        /// <param name="p_objGwComponentManager">Holds the GwComponentManager reference object.</param>
        /// <param name="p_objGwSeriesManager">Holds the GwSeriesManager reference object.</param>
        /// <param name="p_objGwMarksManager">Holds the p_objGwMarksManager reference object.</param>
        /// <param name="p_objGwProperties">Holds the GwProperties reference object.</param>
        /// <param name="p_objGwHitFrequency">Holds the GwHitFrequency reference object.</param>
        public void Initialize(
            ref GwComponentManager p_objGwComponentManager,
            ref GwSeriesManager p_objGwSeriesManager,
            ref GwMarksManager p_objGwMarksManager,
            ref GwProperties p_objGwProperties,
            ref GwHitFrequency p_objGwHitFrequency)
        {
            // Keeps the caller's manager, series and property objects in fields, so this control
            // works on the same instances the caller holds; nothing here reassigns the ref
            // arguments. The mouse, scroll and drawing code below reads m_objGwSeriesManager and
            // m_objGwProperties without null checks, so this must run before those handlers fire.
            m_objGwComponentManager = p_objGwComponentManager;
            m_objGwSeriesManager = p_objGwSeriesManager;
            m_objGwMarksManager = p_objGwMarksManager;
            m_objGwProperties = p_objGwProperties;
            m_objGwHitFrequency = p_objGwHitFrequency;
        }

        /// <summary>
        /// Initialize font,brush and pen 
        /// </summary>
        /// <param name="p_objAxisReadoutFont">Font</param>
        /// <param name="p_objAxisReadoutBrush">Brush</param>
        /// <param name="p_objAxisTickPen">Pen</param>
        public void InitializeFontBrushPen(
            ref Font p_objAxisReadoutFont,
            ref SolidBrush p_objAxisReadoutBrush,
            ref Pen p_objAxisTickPen)
        {
            // Holds references to the caller's font, brush and pen rather than creating copies, so
            // the caller keeps ownership of these GDI objects, and disposing them elsewhere
            // affects this control too.
            m_objAxisReadoutFont = p_objAxisReadoutFont;
            m_objAxisReadoutBrush = p_objAxisReadoutBrush;
            m_objAxisTickPen = p_objAxisTickPen;
        }

        /// <summary>
        /// Triggers the Mouse down event
        /// </summary>
        /// <param name="sender">Object instance</param>
        /// <param name="e">Event arguments</param>
        void m_cDisplayAreaPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Converts the press into graticule-relative coordinates: X is shifted left by the
            // graticule offset and Y up by 2 pixels, then both are clamped at 0. For example, with
            // an offset of 40, a press at (25, 1) is stored as (0, 0). The rest of this handler
            // works with the raw e.X and e.Y, not these adjusted values.
            m_nXPos = e.X - (int)(DisplayLayout.GraticuleOffset);
            m_nYPos = e.Y - 2;

            if (m_nXPos < 0)
                m_nXPos = 0;

            if (m_nYPos < 0)
                m_nYPos = 0;

            // A right press only decides whether the zoom context menu applies. The point must lie
            // strictly inside a visible zoom rectangle, so a press exactly on its border counts as
            // outside.
            if (e.Button == MouseButtons.Right)
            {
                if (m_bRectVisible && m_nZoomX1 < e.X && m_nZoomX2 > e.X && m_nZoomY1 < e.Y && m_nZoomY2 > e.Y)
                    ContextMenuForZoom(true);
                else
                    ContextMenuForZoom(false);

                // Menu and mark-control enabled states are refreshed after the context menu state
                // changes, so the menus match the choice just made.
                GraphWindowForm.EnableMenuItems();
                EnableDisableMarkControls();
            }
            else if (e.Button == MouseButtons.Left && m_objGwSeriesManager.IsDataAvailableInSingleSeries())
            {
                // A left press with data present hit-tests the series under the cursor before any
                // zoom-rectangle handling, so a series can be selected even when the same press
                // then grabs a rectangle handle and returns.
                m_bIsDoubleClick = false;

                ScanForSelectedSeries(e.X, e.Y);

                // Keeps the raw press position in control coordinates, unlike the clamped, offset
                // m_nXPos and m_nYPos above.
                m_nXScanPos = e.X;
                m_nYScanPos = e.Y;

                if (m_bRectVisible)
                {
                    // The tooltip with the rectangle's extents is shown only while the cursor has
                    // one of the resize or move shapes; with a plain arrow cursor the press goes
                    // straight to the handle tests.
                    if (Cursor == Cursors.SizeNWSE ||
                            Cursor == Cursors.SizeNESW ||
                            Cursor == Cursors.SizeNS ||
                            Cursor == Cursors.SizeWE || Cursor == Cursors.SizeAll)
                    {
                        // Places the tooltip 60 pixels left of and 25 pixels below the rectangle's
                        // top-left corner; for a rectangle starting at X 30 this gives a tooltip X
                        // of -30.
                        GraphWindowForm.ToolTipControl.Location = new Point(m_nZoomX1 - 60, m_nZoomY1 + 25);
                        GraphWindowForm.ToolTipControl.BringToFront();
                        double nxstart = (int)(m_objGwProperties.XaxisMinValue + (m_nZoomX1 - DisplayLayout.GraticuleOffset) * m_objGwProperties.XaxisValuePerDiv / m_nXPixelPerDiv);
                        double nystart = (int)(m_objGwProperties.YaxisMinValue + (DisplayAreaPictureBoxHeight - (m_nZoomY1 - DisplayLayout.YGraticuleOffset)) * m_objGwProperties.YaxisValuePerDiv / m_nYPixelPerDiv);
                        double nxend = (int)(m_objGwProperties.XaxisMinValue + (m_nZoomX2 - DisplayLayout.GraticuleOffset) * m_objGwProperties.XaxisValuePerDiv / m_nXPixelPerDiv);
                        double nyend = (int)(m_objGwProperties.YaxisMinValue + (DisplayAreaPictureBoxHeight - (m_nZoomY1 - DisplayLayout.YGraticuleOffset)) * m_objGwProperties.YaxisValuePerDiv / m_nYPixelPerDiv);

                        // The values shown come from GetLogicalValueFromOrigValue applied to each
                        // raw corner coordinate and are truncated toward zero through the long
                        // cast, so an axis value of 12.7 is displayed as 12.
                        double lDisplayVal = m_objGwProperties.GetLogicalValueFromOrigValue(m_nZoomX1, GraphAxisType.XAXIS);
                        nxstart = (long)lDisplayVal;

                        lDisplayVal = m_objGwProperties.GetLogicalValueFromOrigValue(m_nZoomY1, GraphAxisType.YAXIS);
                        nystart = (long)lDisplayVal;

                        lDisplayVal = m_objGwProperties.GetLogicalValueFromOrigValue(m_nZoomX2, GraphAxisType.XAXIS);
                        nxend = (long)lDisplayVal;

                        lDisplayVal = m_objGwProperties.GetLogicalValueFromOrigValue(m_nZoomY2, GraphAxisType.YAXIS);
                        nyend = (long)lDisplayVal;

                        if (GraphWindowForm.ToolTipControl != null)
                        {   
                            // The six-line text is built once only to size the tooltip. Math.Abs
                            // keeps each delta non-negative whichever way the rectangle was
                            // dragged: corners at X 100 and X 40 give an XDelta of 60.
                            string maxString = GetMaxStringLength
                                (
                                    "X1 :" 
                                    + GetFormattedString(nxstart, GraphAxisType.XAXIS) 
                                    + "\nX2 :" 
                                    + GetFormattedString(nxend, GraphAxisType.XAXIS)
                                    + "\nXDelta :" 
                                    + GetFormattedString(Math.Abs (nxend - nxstart) , GraphAxisType.XAXIS)
                                    + "\nY1 :" 
                                    + GetFormattedString(nystart, GraphAxisType.YAXIS)
                                    + "\nY2 :" 
                                    + GetFormattedString(nyend, GraphAxisType.YAXIS) 
                                    + "\nYDelta :" 
                                    + GetFormattedString(Math.Abs (nyend - nystart), GraphAxisType.YAXIS)
                                 );

                            // The pixel width measured in the tooltip label's font becomes the
                            // tooltip's width, even though it is stored in maxHeight; the height
                            // stays fixed at 80 pixels for the six lines.
                            int maxHeight = (int)GetTextLengthForPixels(GraphWindowForm.ToolTipControl.ToolTipLabel , maxString );

                            GraphWindowForm.ToolTipControl.Size = new Size(maxHeight, 80);
                            GraphWindowForm.ToolTipControl.SetText("X1 :" + GetFormattedString(nxstart, GraphAxisType.XAXIS)
                            + "\nX2 :" + GetFormattedString(nxend, GraphAxisType.XAXIS)
                            +"\nXDelta :" + GetFormattedString(Math.Abs (nxend - nxstart) , GraphAxisType.XAXIS)
                            + "\nY1 :" + GetFormattedString(nyend, GraphAxisType.YAXIS)
                            + "\nY2 :" + GetFormattedString(nystart, GraphAxisType.YAXIS) + "\nYDelta :"
                            + GetFormattedString(Math.Abs (nyend - nystart), GraphAxisType.YAXIS));
                            GraphWindowForm.ToolTipControl.Visible = true;
                            GraphWindowForm.ToolTipControl.Show();

                        }
                    }

                    // x1 and y1 record the press point as the anchor for the drag that follows.
                    // The tests below check, in this order, 4-pixel handle zones at the top-left,
                    // top middle, top-right, right middle, bottom-right, bottom middle,
                    // bottom-left and left middle, and then the body. The first match sets its
                    // flag and returns, so where zones overlap on a small rectangle the earlier
                    // one wins, and the new-rectangle code below is skipped.
                    x1 = e.X;
                    y1 = e.Y;
                    if (e.X >= m_nZoomX1 && e.X <= m_nZoomX1 + 3 && e.Y >= m_nZoomY1 && e.Y <= m_nZoomY1 + 3)
                    {
                        m_bDragRect1 = true;
                        return;
                    }
                    else if (m_nZoomMidX != 0 && e.X >= m_nZoomMidX - 1 && e.X <= m_nZoomMidX + 2 && e.Y >= m_nZoomY1 && e.Y <= m_nZoomY1 + 3)
                    {
                        // Middle-handle tests only run while the matching midpoint is nonzero.
                        // With m_nZoomMidX at 0, a press near the centre of the top edge falls
                        // through to the body test instead.
                        m_bDragRect2 = true;
                        return;
                    }
                    else if (e.X >= m_nZoomX2 - 3 && e.X <= m_nZoomX2 && e.Y >= m_nZoomY1 && e.Y <= m_nZoomY1 + 3)
                    {
                        m_bDragRect3 = true;
                        return;
                    }
                    else if (m_nZoomMidY != 0 && e.Y >= m_nZoomMidY - 1 && e.Y <= m_nZoomMidY + 2 && e.X >= m_nZoomX2 - 3 && e.X <= m_nZoomX2)
                    {
                        m_bDragRect4 = true;
                        return;
                    }
                    else if (e.X >= m_nZoomX2 - 3 && e.X <= m_nZoomX2 && e.Y >= m_nZoomY2 - 3 && e.Y <= m_nZoomY2)
                    {
                        m_bDragRect5 = true;
                        return;
                    }
                    else if (m_nZoomMidX != 0 && e.X >= m_nZoomMidX - 1 && e.X <= m_nZoomMidX + 2 && e.Y >= m_nZoomY2 - 3 && e.Y <= m_nZoomY2)
                    {
                        m_bDragRect6 = true;
                        return;
                    }
                    else if (e.X >= m_nZoomX1 && e.X <= m_nZoomX1 + 3 && e.Y >= m_nZoomY2 - 3 && e.Y <= m_nZoomY2)
                    {
                        m_bDragRect7 = true;
                        return;
                    }
                    else if (m_nZoomMidY != 0 && e.Y >= m_nZoomMidY - 1 && e.Y <= m_nZoomMidY + 2 && e.X >= m_nZoomX1 && e.X <= m_nZoomX1 + 3)
                    {
                        m_bDragRect8 = true;
                        return;
                    }
                    else if (e.X >= m_nZoomX1 && e.X <= m_nZoomX2 && e.Y >= m_nZoomY1 && e.Y <= m_nZoomY2)
                    {
                        // A press inside the rectangle but on no handle grabs the whole rectangle.
                        // The bounds here are inclusive, unlike the strict test used for the
                        // right-click menu.
                        m_bDragRectAll = true;
                        return;
                    }
                    else
                    {
                        // A press outside the visible rectangle hides it and disables the
                        // zoom-to-selection actions. Execution then goes on into the block below,
                        // so the same press starts a fresh rectangle.
                        m_bRectVisible = false;
                        GraphWindowForm.DisableZoomToSelectionBtns();
                        m_cZoomToSelectionCxtMenu.Enabled = false;
                    }
                }
            }

            // This is reached on a left press with data only when no rectangle was visible or when
            // the press just dismissed one, because every handle case returned earlier. Start and
            // end both equal the press point, so SetDragRectValues produces a zero-size rectangle
            // at the cursor, and the invalidate repaints that state.
            if (e.Button == MouseButtons.Left && m_objGwSeriesManager.IsDataAvailableInSingleSeries())
            {
                m_bIsDragging = true;

                x1 = e.X;
                y1 = e.Y;

                x2 = e.X;
                y2 = e.Y;

                SetDragRectValues();
                m_cDisplayAreaPictureBox.Invalidate();
            }

            // Keeps the raw Y of the press apart from the clamped m_nYPos.
            m_nYRealPos = e.Y;

            Trace.WriteLine("IsDragging:" + m_bIsDragging);

            // When the drag was started by this press, the zoom corner equals the press point, so
            // the tooltip is anchored 60 pixels left of and 25 pixels below the cursor.
            if (m_bIsDragging)
            {
                GraphWindowForm.ToolTipControl.Location = new Point(m_nZoomX1 - 60, m_nZoomY1 + 25);
                GraphWindowForm.ToolTipControl.BringToFront();
            }
        }

        /// <summary>
        /// Scans the series at the specified position and selects the series found there
        /// </summary>
        /// <param name="p_nXpos">x position value</param>
        /// <param name="p_nYPos">y position value</param>
        void ScanForSelectedSeries(int p_nXpos, int p_nYPos)
        {
            // Walks the series from the last index to the first and hit-tests each series bitmap
            // at the press point. Without Ctrl, other selections are cleared first and the loop
            // stops at the first hit, so the highest-indexed matching series wins. For example, if
            // series 0 and 2 both cross the point, only series 2 is selected. With Ctrl held, both
            // are selected and earlier selections are kept.
            try
            {
                bool bSeriesSelected = false;
                int i, nSeriesCount;

                nSeriesCount = m_objGwSeriesManager.GetSeriesCount();
                m_bIsSeriesSelected = false;

                // With zero series nothing is deselected, nothing is selected and nothing is
                // repainted.
                if (nSeriesCount > 0)
                {
                    if (!CtrlKeyPressed)
                        GraphWindowForm.DeSelectAllSeriesControls();

                    for (i = nSeriesCount; i > 0; i--)
                    {
                        // i runs from the count down to 1, hence i - 1 for zero-based access here
                        // and in SelectSeriesControl.
                        GwSeries objGwSeries = m_objGwSeriesManager.GetSeries(i - 1);
                        GwSeriesFormat objSeriesFormat = null;
                        // ScanForSeriesBitmap reads both colours from this format. If it comes
                        // back null, the exception is caught inside that method and the series
                        // counts as not hit.
                        objGwSeries.GetSeriesFormat(ref objSeriesFormat);

                        Bitmap objSeriesBitmap = objGwSeries.SeriesBitmap;

                        bSeriesSelected = ScanForSeriesBitmap(objSeriesFormat, objSeriesBitmap, p_nXpos, p_nYPos);
                        
                        // Ctrl key pressed, Selecting multiple series
                        if (bSeriesSelected)
                        {
                            // On a hit the series is marked selected and the selection type
                            // becomes Series. Send-to-back is disabled and series removal enabled
                            // in both the main menu and the context menu, and the series control
                            // at the same zero-based index is highlighted.
                            objGwSeries.IsSelected = true;
                            m_eSelectionType = SelectionType.Series;

                            GraphWindowForm.EnableDisableEditMenuItems();

                            m_cSendToBackCxtMenuItem.Enabled = false;
                            GraphWindowForm.EnableSenToBackMenuItem = false;

                            GraphWindowForm.EnableRemoveSeriesMenuItem = true;
                            m_cRemoveSeriesCxtMenuItem.Enabled = true;

                            GraphWindowForm.SelectSeriesControl(i - 1);

                            if (!CtrlKeyPressed)
                                break;
                        }
                    }

                    // A single repaint after the loop shows every selection change made with Ctrl
                    // together.
                    m_cDisplayAreaPictureBox.Invalidate();
                }
            }
            catch
            {
                // Any exception is only traced. Selection can therefore stop partway, with earlier
                // series already selected and the final repaint skipped.
                Trace.WriteLine("Exception - ScanForSelectedSeries");
            }
        }

        /// <summary>
        /// Write-only switch for the send-to-back context menu item; ScanForSelectedSeries turns
        /// the same item off whenever it hits a series.
        /// </summary>
        public bool EnableSendToBackCxtMenuItem
        {
            set { m_cSendToBackCxtMenuItem.Enabled = value; }
        }

        /// <summary>
        /// Sets zoom value for getting drag rectangle
        /// </summary>
        void SetDragRectValues()
        {
            // Puts the two drag points in order, so the zoom X1 and Y1 always hold the smaller
            // coordinates and X2 and Y2 the larger. The handle tests in the mouse-down handler
            // depend on this ordering. Only the X direction is remembered, in m_bDragPositive:
            // dragging from X 200 to X 50 sets X1 to 50, X2 to 200 and the flag to false, while
            // equal points count as positive.
            if (x1 > x2)
            {
                this.SetZoomX1(x2);
                this.SetZoomX2(x1);
                m_bDragPositive = false;
            }
            else
            {
                this.SetZoomX1(x1);
                this.SetZoomX2(x2);
                m_bDragPositive = true;
            }

            if (y1 > y2)
            {
                this.SetZoomY1(y2);
                this.SetZoomY2(y1);
            }
            else
            {
                this.SetZoomY1(y1);
                this.SetZoomY2(y2);
            }
        }

        /// <summary>
        /// Trigger the Mouse wheel event
        /// </summary>
        /// <param name="sender">Object instance</param>
        /// <param name="e">Event arguments</param>
        private void m_cDisplayAreaPictureBox_MouseWheel(object sender, MouseEventArgs e)
        {

            // Wheeled down
            if (e.Delta < 0)
            {
                // A negative Delta is a downward wheel turn: with Ctrl it scrolls left, otherwise
                // down. The matching scroll handler is called directly with a synthetic
                // SmallDecrement event only when LeftScroll or DownScroll returns true. The event
                // carries the bar's Value as read after that call.
                if (CtrlKeyPressed)
                {
                    if (m_cHorizontalScrollBar.LeftScroll())
                    {
                        this.m_cHorizontalScrollBar_Scroll(this.m_cHorizontalScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, (int)m_cHorizontalScrollBar.Value));
                    }
                }
                else
                {
                    if (m_cVerticalScrollBar.DownScroll())
                    {
                        // The flag tells the vertical handler to pass e.NewValue on unscaled
                        // instead of running it through GetVScaledNewValue; the handler clears it
                        // once used.
                        m_bKeyDownScroll = true;
                        this.m_cVerticalScrollBar_Scroll(m_cVerticalScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, (int)m_cVerticalScrollBar.Value));
                    }
                }
            }
            // Wheeled up
            else
            {
                // An upward turn mirrors the downward case: Ctrl scrolls right, otherwise up. The
                // horizontal path never sets m_bKeyDownScroll, so horizontal wheel values are
                // always scaled.
                if (CtrlKeyPressed)
                {
                    if (m_cHorizontalScrollBar.RightScroll())
                    {
                        this.m_cHorizontalScrollBar_Scroll(this.m_cHorizontalScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, (int)m_cHorizontalScrollBar.Value));
                    }
                }
                else if (m_cVerticalScrollBar.UpScroll())
                {
                    m_bKeyDownScroll = true;
                    this.m_cVerticalScrollBar_Scroll(this.m_cVerticalScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, (int)m_cVerticalScrollBar.Value));
                }
            }
        }

        /// <summary>
        /// Trigger the scroll event
        /// </summary>
        /// <param name="sender">Object instance</param>
        /// <param name="e">Event arguments</param>
        private void m_cHorizontalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // lockPositionValue stays -1 and is passed to TriggerCursorChanged unchanged.
            int lockPositionValue = -1;

            switch (e.Type)
            {
                case ScrollEventType.SmallDecrement:
                case ScrollEventType.SmallIncrement:
                case ScrollEventType.LargeDecrement:
                case ScrollEventType.LargeIncrement:
                case ScrollEventType.ThumbPosition:
                    // Only the five listed change types are handled. ThumbTrack falls to default,
                    // so dragging the thumb updates the view only when the thumb is released with
                    // ThumbPosition. A value equal to the last one handled is dropped, so
                    // repeating an event does no work. A value of 0 is also dropped while
                    // m_bZoomAllState is set.
                    if (e.NewValue == m_nHPrevScrollValue)
                        return;
                    if ((m_bZoomAllState) && (e.NewValue == 0))
                        return;

                    GraphWindowForm.EnablePersistenceOperation(false);

                    SetModifiedForAllSeries();

                    m_eLastScrollType = ScrollType.XAxis;
                    Trace.WriteLine("Hor Scroll Val:" + e.NewValue.ToString());
                    // The raw bar value is remembered for the repeat check, while
                    // UpdateDisplayAreaXScroll receives the scaled value from GetHScaledNewValue.
                    m_nHPrevScrollValue = e.NewValue;

                    SetDataForScrollBars();
                    UpdateDisplayAreaXScroll(GetHScaledNewValue(e.NewValue), false);

                    // Replots and repaints, and only then recomputes the mark ranges for the new
                    // visible span. When CanLockXAxis allows it, a DisplayCentre cursor change is
                    // raised with a position of -1.
                    this.InvokePlotting();

                    m_cDisplayAreaPictureBox.Invalidate();
                    SetMarkRanges();

                    if (m_objGwSeriesManager.CanLockXAxis())
                        GraphWindowForm.TriggerCursorChanged(LockType.DisplayCentre, lockPositionValue);

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Trigger the scroll event
        /// </summary>
        /// <param name="sender">Object instance</param>
        /// <param name="e">Event arguments</param>
        private void m_cVerticalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Follows the same flow as the horizontal handler, adding a clamp of the bar value and
            // a choice between the raw and the scaled new value.
            int lockPositionValue = -1;

            switch (e.Type)
            {
                case ScrollEventType.SmallDecrement:
                case ScrollEventType.SmallIncrement:
                case ScrollEventType.LargeDecrement:
                case ScrollEventType.LargeIncrement:
                case ScrollEventType.ThumbPosition:
                    // Repeated values, and 0 while m_bZoomAllState is set, return early. In that
                    // case m_bKeyDownScroll is left as it was.
                    if (e.NewValue == m_nVPrevScrollValue)
                        return;

					if((true == m_bZoomAllState)&&(0 == e.NewValue))
						return;

                    GraphWindowForm.EnablePersistenceOperation(false);

                    SetModifiedForAllSeries();

                    m_eLastScrollType = ScrollType.YAxis;
                    Trace.WriteLine("Vert Scroll Val:" + e.NewValue.ToString());
                    m_nVPrevScrollValue = e.NewValue;

                    // Clamps the bar value: above VScrollMax it becomes VScrollMax minus one large
                    // change, and below 0 it becomes 0. For example, with a maximum of 1000 and a
                    // large change of 100, a value of 1005 becomes 900. Only VScrollValue is
                    // changed; the e.NewValue used below keeps the original number.
                    if (VScrollValue > VScrollMax)
                        VScrollValue = VScrollMax - VScrollLargeChange;

                    if (VScrollValue < 0)
                        VScrollValue = 0;

                    SetDataForScrollBars();
                    
                    // Wheel-initiated events pass e.NewValue through unscaled and reset the flag.
                    // Bar-initiated events go through GetVScaledNewValue.
                    if (m_bKeyDownScroll)
                    {
                        UpdateDisplayAreaYScroll(e.NewValue, false);
                        m_bKeyDownScroll = false;
                    }
                    else
                        UpdateDisplayAreaYScroll(GetVScaledNewValue(e.NewValue), false);

                    // As in the horizontal handler: replot, repaint, update the mark ranges, then
                    // raise the cursor change only when CanLockYAxis allows it.
                    this.InvokePlotting();
                    
                    m_cDisplayAreaPictureBox.Invalidate();
                    SetMarkRanges();
                    
                    if (m_objGwSeriesManager.CanLockYAxis())
                        GraphWindowForm.TriggerCursorChanged(LockType.DisplayCentre, lockPositionValue);

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the scroll instantiation for the Horizontal movement
        /// </summary>
        /// <param name="p_nNewValue">which holds the specified new value</param>
        private double GetHScaledNewValue(int p_nNewValue)
        {
            // The horizontal bar control maps its integer position to the double that
            // UpdateDisplayAreaXScroll expects.
            return m_cHorizontalScrollBar.GetScaledNewValue(p_nNewValue);
        }

        /// <summary>
        /// Handles the scroll instantiation for the Vertical movement
        /// </summary>
        /// <param name="p_nNewValue">which holds the specified new value</param>
        private double GetVScaledNewValue(int p_nNewValue)
        {
            // Same mapping for the vertical bar; it is skipped for wheel-initiated vertical
            // scrolls.
            return m_cVerticalScrollBar.GetScaledNewValue(p_nNewValue);
        }

        /// <summary>
        /// Handles the mark deletion functionalities
        /// </summary>
        public void DeleteAllMarks()
        {
            // Clears all marks on all four mark bars, whereas DeleteTopLeftMarks below removes
            // only user marks, and only from the top and left bars.
            m_cTopMarkBarCtrl.DeleteAllMarks();
            m_cBottomMarkBarCtrl.DeleteAllMarks();
            m_cLeftMarkBarCtrl.DeleteAllMarks();
            m_cRightMarkBarCtrl.DeleteAllMarks();
        }

        /// <summary>
        /// Handles the mark deletion for left and top
        /// </summary>
        public void DeleteTopLeftMarks()
        {
            m_cTopMarkBarCtrl.DeleteAllUserMarks();
            m_cLeftMarkBarCtrl.DeleteAllUserMarks();
        }

        /// <summary>
        /// Handles the copy to clipboard operation
        /// </summary>
        public void InvokeCopyBitmapOperation()
        {
            // Copies only the current zoom rectangle. Its width and height are X2 minus X1 and Y2
            // minus Y1, which SetDragRectValues keeps non-negative: corners (10, 20) and (110, 70)
            // copy 100 by 50 pixels.
            BitmapClipboardCopy objBmpClipboard = new BitmapClipboardCopy(m_cDisplayAreaPictureBox);
            Rectangle srcRect = new Rectangle(m_nZoomX1, m_nZoomY1, m_nZoomX2 - m_nZoomX1, m_nZoomY2 - m_nZoomY1);

            // To update the recent rectangle
            m_cDisplayAreaPictureBox.Invalidate(srcRect);
            // Update forces the invalidated area to repaint at once rather than later, so the
            // pixels copied next reflect the latest drawing.
            m_cDisplayAreaPictureBox.Update();

            objBmpClipboard.CopyToClipBoard(srcRect);

            // After the copy the rectangle is hidden and dragging ends, so the next left press
            // starts a new selection rather than grabbing a handle.
            m_bRectVisible = false;
            m_cDisplayAreaPictureBox.Invalidate();
            m_bIsDragging = false;
        }

        /// <summary>
        /// This method updates the background color of data display area
        /// </summary>
        public void UpdateBackgroundColor()
        {
            Color BackColorValue;
            BackColorValue = m_objGwProperties.BackGroundColor;
            // The colour is applied to the picture box straight away; the background bitmap is not
            // redrawn here.
            m_cDisplayAreaPictureBox.BackColor = BackColorValue;
        }

        /// <summary>
        /// To create the graticule line bitmap
        /// </summary>
        public void DrawGraticuleBitmap()
        {
            try
            {
                // Draws into m_objBackgroundBitmap after CreateBackGroundBitmap has prepared it.
                // The pen width comes from GraticuleThickness. Its dash style is set only in the
                // graticule branch, so the border-only branch always draws with the default solid
                // style, and a style outside the three listed also stays solid.
                CreateBackGroundBitmap();
                Graphics objBackGraphics = Graphics.FromImage(m_objBackgroundBitmap);
                Pen objDrawingLinePen = new Pen(m_objGwProperties.GraticuleColor, (float)m_objGwProperties.GraticuleThickness);
                if (m_objGwProperties.ShowGraticuleChkBx == true)
                {
                    if (m_objGwProperties.GraticuleStyle == GwProperties.LineStyle.SolidLine)
                        objDrawingLinePen.DashStyle = DashStyle.Solid;
                    else if (m_objGwProperties.GraticuleStyle == GwProperties.LineStyle.DashedLine)
                        objDrawingLinePen.DashStyle = DashStyle.Dash;
                    else if (m_objGwProperties.GraticuleStyle == GwProperties.LineStyle.DottedLine)
                        objDrawingLinePen.DashStyle = DashStyle.Dot;

                    // Horizontal grid lines are spaced DivisionConstant pixels apart, measured
                    // upward from the bottom edge at height plus YGraticuleOffset minus i. The
                    // bound includes the far edge, so a height of 400 with a division of 40 draws
                    // eleven lines, from i = 0 to i = 400.
                    for (int i = 0; i <= (DisplayAreaPictureBoxHeight); i += (int)DisplayLayout.DivisionConstant)
                    {
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)(DisplayLayout.GraticuleOffset), DisplayAreaPictureBoxHeight + (int)(DisplayLayout.YGraticuleOffset) - i,
                                                (int)(DisplayLayout.GraticuleOffset) + DisplayAreaPictureBoxWidth, DisplayAreaPictureBoxHeight + (int)(DisplayLayout.YGraticuleOffset) - i);
                    }
                    // Vertical grid lines run rightward from the left edge at the same spacing,
                    // each spanning the full plot height.
                    for (int i = 0; i <= (DisplayAreaPictureBoxWidth); i += (int)DisplayLayout.DivisionConstant)
                    {
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)(DisplayLayout.GraticuleOffset) + i, (int)DisplayLayout.YGraticuleOffset,
                                                (int)(DisplayLayout.GraticuleOffset) + i, (int)DisplayLayout.YGraticuleOffset + DisplayAreaPictureBoxHeight);
                    }
                    // The top and right borders are drawn explicitly because the grid loops stop
                    // short of them when the size is not a whole number of divisions; i = 0 in
                    // those loops already covers the bottom and left edges.
                    objBackGraphics.DrawLine(objDrawingLinePen,
                                        (int)(DisplayLayout.GraticuleOffset),(int)DisplayLayout.YGraticuleOffset,
                                        (int)(DisplayLayout.GraticuleOffset) + DisplayAreaPictureBoxWidth, (int)DisplayLayout.YGraticuleOffset);
                    objBackGraphics.DrawLine(objDrawingLinePen,
                                        DisplayAreaPictureBoxWidth + (int)(DisplayLayout.GraticuleOffset), (int)DisplayLayout.YGraticuleOffset,
                                        DisplayAreaPictureBoxWidth + (int)(DisplayLayout.GraticuleOffset), DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset);

                    //For displaying tick marks horizontally
                    for (int i = 0; i < DisplayAreaPictureBoxWidth; i += (int)(DisplayLayout.TickMarks))
                    {
                        // Short ticks every TickMarks pixels along the bottom and top edges, each
                        // TickDifference long and pointing into the plot. The strict bound leaves
                        // out a tick at the far right edge.
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)DisplayLayout.GraticuleOffset + i, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset,
                                                (int)DisplayLayout.GraticuleOffset + i, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - (int)DisplayLayout.TickDifference);
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)DisplayLayout.GraticuleOffset + i, (int)DisplayLayout.YGraticuleOffset,
                                                (int)DisplayLayout.GraticuleOffset + i, (int)DisplayLayout.YGraticuleOffset + (int)DisplayLayout.TickDifference);
                    }

                    //For displaying tick marks vertically
                    for (int i = 0; i < DisplayAreaPictureBoxHeight; i += (int)(DisplayLayout.TickMarks))
                    {
                        // Ticks on the left and right edges, measured upward from the bottom like
                        // the grid lines and pointing inward.
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)DisplayLayout.GraticuleOffset, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - i,
                                                (int)DisplayLayout.TickDifference + (int)DisplayLayout.GraticuleOffset, DisplayAreaPictureBoxHeight +(int)DisplayLayout.YGraticuleOffset- i);
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)DisplayLayout.GraticuleOffset + DisplayAreaPictureBoxWidth, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - i,
                                                (int)DisplayLayout.GraticuleOffset + DisplayAreaPictureBoxWidth - (int)DisplayLayout.TickDifference, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - i);
                    }
                }
                else if (m_objGwProperties.ShowGraticuleChkBx == false)
                {
                    // Without the graticule only the four borders and the same edge ticks are
                    // drawn, so the plot keeps its frame and scale marks.
                    objBackGraphics.DrawLine(objDrawingLinePen,
                                        (int)(DisplayLayout.GraticuleOffset), DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset,
                                        (int)(DisplayLayout.GraticuleOffset) + DisplayAreaPictureBoxWidth, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset);
                    objBackGraphics.DrawLine(objDrawingLinePen,
                                        (int)(DisplayLayout.GraticuleOffset), (int)DisplayLayout.YGraticuleOffset, 
                                        (int)(DisplayLayout.GraticuleOffset), DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset);
                    objBackGraphics.DrawLine(objDrawingLinePen,
                                        (int)(DisplayLayout.GraticuleOffset), (int)DisplayLayout.YGraticuleOffset,
                                        (int)(DisplayLayout.GraticuleOffset) + DisplayAreaPictureBoxWidth, (int)DisplayLayout.YGraticuleOffset);
                    objBackGraphics.DrawLine(objDrawingLinePen,
                                        DisplayAreaPictureBoxWidth + (int)(DisplayLayout.GraticuleOffset), (int)DisplayLayout.YGraticuleOffset,
                                        DisplayAreaPictureBoxWidth + (int)(DisplayLayout.GraticuleOffset), DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset);

                    //For displaying tick marks horizontally
                    for (int i = 0; i < DisplayAreaPictureBoxWidth; i += (int)(DisplayLayout.TickMarks))
                    {
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)DisplayLayout.GraticuleOffset + i, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset, 
                                                (int)DisplayLayout.GraticuleOffset + i, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - (int)DisplayLayout.TickDifference);
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)DisplayLayout.GraticuleOffset + i, (int)DisplayLayout.YGraticuleOffset, 
                                                (int)DisplayLayout.GraticuleOffset + i, (int)DisplayLayout.YGraticuleOffset + (int)DisplayLayout.TickDifference);
                    }

                    //For displaying tick marks vertically
                    for (int i = 0; i < DisplayAreaPictureBoxHeight; i += (int)(DisplayLayout.TickMarks))
                    {
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)DisplayLayout.GraticuleOffset, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - i, 
                                                (int)DisplayLayout.TickDifference + (int)DisplayLayout.GraticuleOffset, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - i);
                        objBackGraphics.DrawLine(objDrawingLinePen,
                                                (int)DisplayLayout.GraticuleOffset + DisplayAreaPictureBoxWidth, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - i, 
                                                (int)DisplayLayout.GraticuleOffset + DisplayAreaPictureBoxWidth - (int)DisplayLayout.TickDifference, DisplayAreaPictureBoxHeight + (int)DisplayLayout.YGraticuleOffset - i);
                    }
                }
            }
            catch
            {
                // Errors are only traced, so a failure partway leaves whatever lines were already
                // drawn in the bitmap.
                Trace.WriteLine("Error in DrawGraticuleBitmap");
            }
        }


        /// <summary>
        /// This method scan for whether series bitmap is present
        /// </summary>
        /// <param name="p_objGwSeriesFormat">series format object reference</param>
        /// <param name="p_objBitmap">bitmap object reference</param>
        /// <param name="p_nXpos">x position value</param>
        /// <param name="p_nYpos">y position value</param>
        /// <returns>true if series scanned otherwise false</returns>
        private bool ScanForSeriesBitmap(GwSeriesFormat p_objGwSeriesFormat, Bitmap p_objBitmap, int p_nXpos, int p_nYpos)
        {
            // Hit-tests by colour. The pixel under the cursor and two pixels to each side on the
            // same row are compared, as ARGB integers including alpha, with the series line colour
            // and the data point colour. This gives a 5-pixel horizontal tolerance and none
            // vertically. The margin test keeps x minus 2 and x plus 2 inside the picture box: a
            // width of 500 accepts x from 3 to 497.
            try
            {
                if (p_objBitmap != null)
                {
                    // Bounds are checked against the picture box, not the bitmap. If the bitmap is
                    // smaller, GetPixel throws, and the catch below turns that into no hit.
                    if ((p_nXpos > 2 && p_nXpos < m_cDisplayAreaPictureBox.Width - 2)
                        && p_nYpos > 2 && p_nYpos < m_cDisplayAreaPictureBox.Height - 2)
                    {
                        //If the Color specified in the point at (x, y) is the same as the color we scan for, then this 
                        //means that we've found the series

                        if (p_objBitmap.GetPixel(p_nXpos, p_nYpos).ToArgb() == p_objGwSeriesFormat.SeriesLineColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos + 1, p_nYpos).ToArgb() == p_objGwSeriesFormat.SeriesLineColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos - 1, p_nYpos).ToArgb() == p_objGwSeriesFormat.SeriesLineColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos + 2, p_nYpos).ToArgb() == p_objGwSeriesFormat.SeriesLineColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos - 2, p_nYpos).ToArgb() == p_objGwSeriesFormat.SeriesLineColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos, p_nYpos).ToArgb() == p_objGwSeriesFormat.DataPointColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos + 1, p_nYpos).ToArgb() == p_objGwSeriesFormat.DataPointColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos - 1, p_nYpos).ToArgb() == p_objGwSeriesFormat.DataPointColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos + 2, p_nYpos).ToArgb() == p_objGwSeriesFormat.DataPointColor.ToArgb()
                                || p_objBitmap.GetPixel(p_nXpos - 2, p_nYpos).ToArgb() == p_objGwSeriesFormat.DataPointColor.ToArgb())
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
                Trace.WriteLine("Error in ScanSeriesBitmap-GetPixel(x,y)");
            }
            // Reached for a null bitmap, a point within the 2-pixel margin, no colour match, or
            // any caught exception.
            return false;
        }

        /// <summary>
        /// Returns the maximum hit count
        /// </summary>
        public UInt32 GetMaxHitCount()
        {
            // Returns the stored m_nMaxHitCount as is, without recomputing it.
            return m_nMaxHitCount;
        }

        #endregion
        #endregion
    }


}
