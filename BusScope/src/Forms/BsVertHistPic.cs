/*
 * Draws a histogram of hit counts along the voltage axis for one time column of the current eye
 * data, as bars laid out row for row beside an eye diagram. DrawHistogram dereferences the diagram
 * set through EyeDiagram for its YMin, YMax, YDotsPerPoint and YOffset, so that property has to be
 * assigned before a resize or scroll triggers a redraw; otherwise the exception is only traced.
 * Each redraw reads shared state from BsComponentManager. It scans the visible rows once to find
 * the peak value, then draws right-aligned bars scaled so the peak spans the full width. The
 * finished bitmap is then swapped into Image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using BusScope;
using BusScope.Model;

namespace BusScope.Forms
{
    public class BsVertHistPic : PictureBox
    {
        #region Member Variables

        /// <summary>
        /// Diagram whose vertical range, dots per sample row and row offset the histogram rows
        /// follow.
        /// </summary>
        private BsEyeDiagram m_objEyeDiagram;
        
        /// <summary>
        /// Scroll offset in pixels; DrawHistogram divides it by YDotsPerPoint to get how many
        /// sample rows the view is shifted.
        /// </summary>
        private int m_nVertScrollPos;
        
        #endregion

        #region Constructor

        public BsVertHistPic()
        {
            // The bitmap is sized from the control's current Width and Height, so every resize
            // rebuilds it.
            this.Resize += new System.EventHandler(VertHistPic_Resize);
        }
        #endregion

        #region Public Property - EyeDiagram

        /// <summary>
        /// Sets the Eye Diagram reference
        /// </summary>
        public BsEyeDiagram EyeDiagram
        {
            set { m_objEyeDiagram = value; }
        }

        #endregion
        #region Public Method - SetVertScrollPosr

        public void SetVertScrollPos(int p_nVertScrollPos)
        {
            // Stored before the redraw because DrawHistogram reads it to pick the first sample
            // row.
            m_nVertScrollPos = p_nVertScrollPos;
            DrawHistogram();
        }
        #endregion
        #region Public Method - DrawHistogram

        /// <summary>
        /// Draws the Histogram in the vertical histogram picture box
        /// </summary>
        public void DrawHistogram()
        {
            try
            {

                // With no current data the previous image is kept; only the no-hits case below
                // clears it.
                if (BsComponentManager.CurrentData == null)
                {
                    return;
                }

                // Eye data without hits clears the picture, unlike the other early returns, which
                // leave whatever was drawn last.
                if (!BsComponentManager.CurrentEyeData.HasData)
                {
                    Image = null;
                    return;
                }

                if (!BsComponentManager.CurrentMeasurementProperties.VertHistogramMeasurement.Visible)
                {
                    // Don't draw the measurement lines.
                    return;
                }

                // A Bitmap cannot be created with a zero width or height.
                if (Width == 0 || Height == 0)
                {
                    return;
                }

                Bitmap l_objImageDupe = new Bitmap(Width, Height);
                Graphics l_objGraphics = Graphics.FromImage(l_objImageDupe);
                int l_nHBar = 0;
                int l_nHLine;

                BsEyeData l_objEyeData = BsComponentManager.CurrentEyeData;
                BsMeasurementProperties l_objMeasurementProperties = BsComponentManager.CurrentMeasurementProperties;
                BsVertHistogram l_objVertHist = l_objMeasurementProperties.VertHistogramMeasurement;

                Pen l_objDrawingPen = new Pen(l_objVertHist.MeasurementColor);
               
                // Number of sample rows the eye diagram shows; each row is YDotsPerPoint pixels
                // tall.
                int l_nEyeDiagramDotHeight = m_objEyeDiagram.YMax - m_objEyeDiagram.YMin;
                int l_nYDotsPerPoint = m_objEyeDiagram.YDotsPerPoint;

                // Make sure the histogram doesn't cut off the info at the bottom.
                if (Height - 50 - 30 < l_nEyeDiagramDotHeight * l_nYDotsPerPoint)
                {
                    // The 50 pixels below the baseline and 30 above the top are kept free. For
                    // example, Height 400 leaves 320 pixels, and with 2 dots per row at most 160
                    // rows are drawn.
                    l_nEyeDiagramDotHeight = (Height - 50 - 30) / l_nYDotsPerPoint;
                }

                // l_nVertIndex is the sample index into the eye data
                int l_nVertIndex;
                double l_lTmpHighHits;
                double l_lHighestHits = 0;
                double l_lHorzPixelToHitsScale;

                // Column of TimeLevel in the eye data: its distance from MinTime less the time
                // settings offset, divided by the time per column and truncated. For example,
                // TimeLevel 5, MinTime 0, offset 1 and HorzResolution 0.5 give column 8.
                int l_nColIndex = (int)((l_objVertHist.TimeLevel - l_objEyeData.MinTime - BsComponentManager.CurrentEyeProperties.TimeSettings.SettingsOffset) / l_objEyeData.HorzResolution);
                // Bars grow upward from 50 pixels above the bottom edge, moving up one band of
                // YDotsPerPoint lines per sample row.
                int l_nBaseLine = Height - 50;

                l_lTmpHighHits = 0;

                l_lHighestHits = 0;

                // Set to the index of the bottom of the eye data
                l_nVertIndex = (l_objEyeData.SamplesPerCol - m_objEyeDiagram.YMin - (m_nVertScrollPos/l_nYDotsPerPoint)-1);

                // measure bottom of eye diagram to top of eye diagram
                l_objGraphics.FillRectangle(Brushes.White, 0, Height-50-(l_nEyeDiagramDotHeight * l_nYDotsPerPoint), Width, (l_nEyeDiagramDotHeight*l_nYDotsPerPoint));
                // The first pass only finds the peak over the same rows the second pass draws, so
                // the scale is known before anything is drawn. Rows are walked from the bottom
                // upward: with SamplesPerCol 256, YMin 0 and a 20 pixel scroll at 2 dots per row,
                // the start index is 256 - 0 - 10 - 1 = 245.
                for (l_nHBar = l_nEyeDiagramDotHeight; l_nHBar > 0; l_nHBar--)
                {
                    // YOffset shifts the displayed row into the eye data's sample index space.
                    l_lTmpHighHits = l_objEyeData.HitAt(l_nVertIndex+m_objEyeDiagram.YOffset, l_nColIndex);
                    if (l_objVertHist.Scale == Enums.ScaleType.LOG)
                    {
                        // In LOG mode the peak search and the bars both use the natural log of the
                        // hit count.
                        l_lTmpHighHits = Math.Log(l_lTmpHighHits);
                    }
                    if (l_lHighestHits < l_lTmpHighHits)
                    {
                        l_lHighestHits = l_lTmpHighHits;
                    }
                    l_nVertIndex--;
                }

                // A zero peak leaves nothing to draw and avoids dividing by zero; the new bitmap
                // then shows only its white area.
                if (l_lHighestHits != 0)
                {
                    // Pixels per hit, so the peak bar spans the full width. For example, Width 200
                    // and peak 50 give 4 pixels per hit, so a row with 10 hits draws 40 pixels.
                    l_lHorzPixelToHitsScale = Width / l_lHighestHits;

                    // Painting Histogram
                    l_nVertIndex = (l_objEyeData.SamplesPerCol - m_objEyeDiagram.YMin-(m_nVertScrollPos/l_nYDotsPerPoint)-1);
                    for (l_nHBar = l_nEyeDiagramDotHeight; l_nHBar > 0; l_nHBar--)
                    {
                        l_lTmpHighHits = l_objEyeData.HitAt(l_nVertIndex+m_objEyeDiagram.YOffset, l_nColIndex);
                        if (l_objVertHist.Scale == Enums.ScaleType.LOG)
                        {
                            l_lTmpHighHits = Math.Log(l_lTmpHighHits);
                        }
                        // Rows without a positive value draw nothing but still move the baseline
                        // up, so later rows stay aligned with the diagram.
                        if (l_lTmpHighHits > 0)
                        {
                            // Each sample row fills YDotsPerPoint pixel lines to match the eye
                            // diagram's vertical scale.
                            for (l_nHLine = 0; l_nHLine < l_nYDotsPerPoint; l_nHLine++)
                            {
                                // Bars are right-aligned: each line runs from Width minus the bar
                                // length to the last pixel column.
                                l_objGraphics.DrawLine(l_objDrawingPen,
                                        Width - (float)(l_lTmpHighHits * l_lHorzPixelToHitsScale), (float)(l_nBaseLine - l_nHLine),
                                        (float)(Width - 1), (float)(l_nBaseLine - l_nHLine));

                            }
                        }
                        l_nBaseLine -= l_nYDotsPerPoint;
                        l_nVertIndex--;
                    }
                }

                // The new bitmap is assigned before the old one is disposed, so the control never
                // holds a disposed image.
                Image l_objTempImage = Image;
                Image = l_objImageDupe;
                if (l_objTempImage != null)
                {
                    l_objTempImage.Dispose();
                }
            }
            catch (Exception l_exError)
            {
                // Errors are only traced, and the previously shown image stays in place.
                System.Diagnostics.Trace.WriteLine("BsVertHistPic - DrawHistogram " + l_exError.ToString());
            }
        }
        #endregion
        #region Private Method - VertHistPic_Resize - Redraw when resized

        private void VertHistPic_Resize(object sender, System.EventArgs e)
        {
            DrawHistogram();
        }
        #endregion
    }
}
