/*
 * Draws a histogram of hit counts along one horizontal row of the current eye data, the row for
 * the horizontal histogram's voltage level, aligned with an eye diagram's x range and scroll
 * position. SetHorzScrollPos and every resize trigger a redraw. EyeDiagram must be set before the
 * first draw that gets past the early checks. Each draw renders into a new bitmap, swaps it in and
 * disposes the old one, and any exception is traced and swallowed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using BusScope.Model;
using BusScope.Enums;

namespace BusScope.Forms
{
	/// <summary>
	/// Summary description for BsHorzHistPic.
	/// </summary>
	public class BsHorzHistPic : PictureBox
	{

		#region Members

		/// <summary>
		/// Supplies XOffset, XDotsPerPoint, XMin and XMax, so the bars line up with the diagram's
		/// columns.
		/// </summary>
		private BsEyeDiagram m_objEyeDiagram;
        /// <summary>
        /// Horizontal scroll in pixels; it is converted to data points by dividing by
        /// XDotsPerPoint.
        /// </summary>
        private int m_nHorzScrollPos;

		#endregion
        
        #region Properties
        /// <summary>
        /// Write-only; nothing is drawn until DrawHistogram is called.
        /// </summary>
        public BsEyeDiagram EyeDiagram
        {
            set
            {
                m_objEyeDiagram=value;
            }
        }
        #endregion
		#region Constructors

		public BsHorzHistPic()
		{
			this.Resize +=new EventHandler(this.HorzHistPic_Resize);
		}

		#endregion

        /// <summary>
        /// Stores the position and redraws at once.
        /// </summary>
        public void SetHorzScrollPos(int p_nHorzScrollPos)
        {
            m_nHorzScrollPos = p_nHorzScrollPos;
            DrawHistogram();
        }
		/// <summary>
		/// Makes two passes over the visible points: the first finds the largest hit value, and the
		/// second draws bars scaled so that value fills the control's height.
		/// </summary>
		public void DrawHistogram()
		{
			try
			{		
                if( BsComponentManager.CurrentData == null )
                {
                    return;
                }
                // With no eye data the image is removed, while a hidden histogram or zero size
                // below leaves the previous image in place.
                if( !BsComponentManager.CurrentEyeData.HasData )
                {
                    this.Image = null;
                    return;
                }
                if( !BsComponentManager.CurrentMeasurementProperties.HorzHistogramMeasurement.Visible )
                {
                    return;
                }
				if( this.Width == 0 || this.Height == 0 )
				{
					return;
				}

                Bitmap NewBitmap = new Bitmap(this.Width,this.Height);
                Graphics GraphDrawer = Graphics.FromImage(NewBitmap);
                int nXDot;
                int i;
                // Bars start 50 pixels from the left, the same margin used for the white
                // background.
                int nXPos=50;
                double dblHits;
                double dblHighestHits=0;
                double dblHitScale;
                BsEyeData EData = BsComponentManager.CurrentEyeData;
                BsMeasurementProperties CurrentMeasProps= BsComponentManager.CurrentMeasurementProperties;
				BsHorzHistogram CurrentHorzHist=CurrentMeasProps.HorzHistogramMeasurement;
                Pen HorzHistPen = new Pen(CurrentHorzHist.MeasurementColor);
				//convert the voltage to a y-index
				int YPosition = (int)((EData.MaxVolt - CurrentHorzHist.VoltageLevel+BsComponentManager.CurrentEyeProperties.VoltSettings.SettingsOffset)
                    /EData.VertResolution);
                // YPosition, computed above, counts rows down from MaxVolt and is truncated toward
                // zero: MaxVolt 1.0, level 0.4, offset 0 and VertResolution 0.01 give row 60.
                int nXOffset = m_objEyeDiagram.XOffset;
                int nXDotsPerPoint = m_objEyeDiagram.XDotsPerPoint;
                // Scrolling shifts the first point: a scroll of 30 pixels at 4 dots per point
                // skips 7 points, because of integer division.
                int nXMin = m_objEyeDiagram.XMin + (m_nHorzScrollPos / nXDotsPerPoint);
                int nXMax = m_objEyeDiagram.XMax;

                //fill in the background
                GraphDrawer.FillRectangle(Brushes.White,50,0,(nXMax - nXMin) * nXDotsPerPoint,this.Height);

                // With LOG scale a single hit gives 0 and no hits gives negative infinity; since
                // the maximum starts at 0, such values never become the maximum.
                for( nXDot = nXMin ; nXDot <= nXMax ; nXDot++)
                {
                    dblHits = EData.HitAt(YPosition, nXDot - nXOffset);
                    if( CurrentHorzHist.Scale == ScaleType.LOG)
                    {
                        //Do not add 1 so that an hit of 1 will not show up at one
                        dblHits = Math.Log(dblHits);
                    }
                    if( dblHighestHits < dblHits )
                    {
                        dblHighestHits = dblHits;
                    }
                }
                
                // When no point has a positive value nothing but the white background is drawn.
                if( dblHighestHits != 0 )
                {
                    //this.Height / dblHighestHits = hitscale
                    dblHitScale = this.Height / dblHighestHits;
                    // The scale maps the highest value to the full height: height 100 and a
                    // highest value of 20 give 5 pixels per unit, so a value of 10 draws a
                    // 50-pixel bar.
                    for( nXDot = nXMin ; nXDot <= nXMax ; nXDot++ )
                    {
                        dblHits = EData.HitAt(YPosition, nXDot - nXOffset);
                        if( CurrentHorzHist.Scale == ScaleType.LOG )
                        {
                            //Do not add 1 so that an hit of 1 will not show up at one
                            dblHits = Math.Log(dblHits);
                        }
                        // Points with no positive value draw nothing but still advance nXPos, so
                        // later bars stay in their columns.
                        if( dblHits > 0)
                        {
                            // Each point is drawn as nXDotsPerPoint one-pixel vertical lines
                            // rising from the bottom row.
                            for( i = 0 ; i < nXDotsPerPoint ; i ++ )
                            {
								GraphDrawer.DrawLine(HorzHistPen, nXPos + i, (this.Height - (float) (dblHits*dblHitScale)), nXPos + i,this.Height -1);
                            }
                        }
                        nXPos += nXDotsPerPoint;
                    }
                }

                // clear the Image before Displaying
                Bitmap bmp=(Bitmap)this.Image;

                // The new bitmap is assigned before the old one is disposed, so the control never
                // shows a disposed image.
                this.Image = NewBitmap;
				if( bmp != null )
				{
	                bmp.Dispose();
				}
 
        		
			}
			catch( Exception e) 
			{
				// A failed draw is only traced, and the image shown before is kept.
				System.Diagnostics.Trace.WriteLine("BsHorzHistPic - DrawHistogram " + e.ToString() );
			}
		}		

		#region Event Handlers
		/// <summary>
		/// Redraws so the bitmap matches the new size.
		/// </summary>
		private void HorzHistPic_Resize(object sender, EventArgs e)
		{
			DrawHistogram();
		}
		#endregion
	}
}
