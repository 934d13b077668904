using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;
using BusDeskew.Enums;
using BusDeskew.Model;

namespace BusDeskew.Forms
{
	/// <summary>
	/// Summary description for BusDeskewWindow.
	/// </summary>
	public partial class BdBusDeskewWindow : TlaForm
	{
		#region Public Methods
		/// <summary>
        /// This method creates the display area, containing the
        /// channel labels, analysis area, and scroll bars
		/// </summary>
		public void
			CreateDisplayArea()
		{
            // Clear display and make sure graphs can be shifted if
            //	scrolling horizontally
            MainArea.SuspendLayout();
            // Old row controls are cleared before the arrays are replaced, so no stale controls
            // stay on the form.
            MainArea.Controls.Clear();
            ClearDisplayAreaControls();

            // Reset Main Area size
            MainArea.Size = new System.Drawing.Size( 626, m_nMaxChannelsToShow * m_nRowHeight );

			// Initialize panels, labels, and combo boxes
			m_aWavePanels = new BdPaintPanel[m_nMaxChannelsToShow];
			m_aSHWComboPanels = new Panel[m_nMaxChannelsToShow];
			m_aChannelLabels = new Label[m_nMaxChannelsToShow];
            m_aSHWCombos = new System.Windows.Forms.ComboBox[m_nMaxChannelsToShow];

			m_aViolComboPanels = new Panel[m_nMaxChannelsToShow];
			m_aViolSetupCombos = new System.Windows.Forms.ComboBox[m_nMaxChannelsToShow];
			m_aViolHoldCombos = new System.Windows.Forms.ComboBox[m_nMaxChannelsToShow];

			m_aRowPanels = new Panel[m_nMaxChannelsToShow];
			m_aViolSetupPanels = new Panel[m_nMaxChannelsToShow];
			m_aViolHoldPanels = new Panel[m_nMaxChannelsToShow];

			for( int i = 0; i < m_nMaxChannelsToShow; i++ )
			{
                // Create the nth row
                CreateRow( i );
			}
			// The scale and offset must be set after every wave panel exists.
			SetWavePanelToScaleOffset();

			MainArea.Controls.AddRange( m_aRowPanels );
            MainArea.ResumeLayout();

            // UpdateDisplay does nothing until this flag is set.
            m_bIsDisplayAreaCreated = true;
		}

		/// <summary>
		/// This method determines which channels are currently 
		/// displayed and shows them. It's called after each
		/// time the scroll bar has been scrolled
		/// </summary>
		public void
			UpdateDisplay()
		{
            if( m_aChannelsForAnalysis == null )
            {
                return;
            }

            if( !m_bIsDisplayAreaCreated )
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            vScrollBar.Show();
            hScrollBar.Show();

            // This paints pending changes before layout is suspended, then paints again after all
            // rows have been shown or hidden.
            MainArea.Update();
            MainArea.SuspendLayout();

			for( int i=0; i < m_nMaxChannelsToShow; i++ )
			{
                // Rows past the last channel are hidden when the list is shorter than the view.
                if( i + m_nStartChanIndex < m_aChannelsForAnalysis.Length )
                {
                    ShowRow( i );
                }
                else
                {
                    HideRow( i );
                }
			}

            if( m_aRowPanels != null )
            {
                // Row panels are added again on every update. Adding a control its container
                // already holds keeps a single copy.
                MainArea.Controls.AddRange( m_aRowPanels );
            }
            MainArea.ResumeLayout();
            MainArea.Update();

            this.Cursor = Cursors.Default;
		}
		#endregion

		#region Private Event Handling Methods
		/// <summary>
		/// This method let's the user see to earlier & later channels in the analysis
		/// by scrolling through the vertical scroll bar (which is attached to the graphing area)
		/// </summary>
		/// <param name="sender">the object that sent the event</param>
		/// <param name="e">parameters involved in the event</param>
		private void vScrollBar_Scroll( object sender, ScrollEventArgs e )
		{
			// get the new value of the scroll bar
			m_nStartChanIndex = vScrollBar.Value;
			// store the value
			m_nPrevVScrollPos = e.NewValue;
			
			// Analysis data is refreshed before redrawing, so the new rows show the values for the
			// newly visible channels.
			UpdateAnalysisData();

			// Refresh the channels in the graphing area
			UpdateDisplay();
		}

        /// <summary>
        /// This method gets the SHW from the firmware for each bit line
        /// that was enabled
        /// </summary>
        private void
            GetCurrentSHW()
        {
            if( m_aCurrentSHW == null )
            {
                return;
            }

            if( m_aChannelsForAnalysis == null )
            {
                return;
            }

            if( m_objBdS == null )
            {
                return;
            }

			int nNumBitLines = m_aChannelsForAnalysis.Length;
            IChannelBit theBit = null;
            TimeRange result = new TimeRange();
			try
			{
				// We need to make sure this module is the current module.
				m_objBdS.CurrentModule = m_objInstrument.ModuleInterface;
			}
			catch( BusServiceException e )
			{
                HandleBusServiceException( e );
                return;
			}
            for( int i=0; i < nNumBitLines; i++ )
            {
                theBit = m_aChannelsForAnalysis[i];
                if( theBit != null )
                {
                    try
                    {
                        if( IsValidChannel( theBit.HardwareName ) )
                        {
                            result = m_objBdS.GetSHW( theBit, m_objCurrentClockingMode, m_bSecondEdgeDelay );
                            m_aCurrentSHW[i] = result;
                        }
                    }
                    catch( BusServiceException e )
                    {
                        HandleBusServiceException( e );
                    }
                }
            }
        }

        /// <summary>
        /// This function looks up the channel whose hardware name matches p_sProbeName.
        /// </summary>
        /// <param name="p_sProbeName">the name of the channel to look up</param>
        /// <returns>returns the index of the channel which matches p_sProbeName, or -1</returns>
        private int GetBdChannel( string p_sProbeName )
        {
            BdChannel theChannel = null;
            int count = 0;

            if(m_aChannels == null )
            {
                return -1;
            }

            count = m_aChannels.Count;	// maximum number of channels available on instrument

            for(int j = 0; j < count; j++ )
            {
                theChannel = (BdChannel)m_aChannels[j];
                // This is an exact, case-sensitive name match. When names repeat, the first match
                // wins.
                if( string.CompareOrdinal( p_sProbeName, theChannel.ChannelBit.HardwareName ) == 0 )
                    return j;
            }
            return -1;
        }

        /// <summary>
        /// This function looks up the channel whose hardware name matches p_sProbeName.
        /// </summary>
        /// <param name="p_sProbeName">the name of the channel to look up</param>
        /// <returns>returns the index of the channel which matches p_sProbeName, or -1</returns>
        private int GetCustomBdChannel( string p_sProbeName )
        {
            BdChannel theChannel = null;
            int count = 0;

            if(m_aChannels == null )
            {
                return -1;
            }

            count = m_aChannels.Count;		// maximum number of channels available on instrument

            for(int j = 0; j < count; j++ )
            {
                theChannel = (BdChannel)m_aChannels[j];
                if( string.CompareOrdinal( p_sProbeName, theChannel.ChannelBit.HardwareName ) == 0 )
                    return j;
            }
            return -1;
        }

        /// <summary>
        /// This method activates a dialog box which allows the user to change
        /// the color of a specific channel
        /// </summary>
        private void colorBox_Click(object sender, System.EventArgs e)
        {
            if( m_cBdProperties.Enabled )
            {
                ShowProperties();
            }
        }

        /// <summary>
        /// This method shows and hides the toolbar isplay area
        /// that allows the user to access common tasks
        /// </summary>
        private void menuBdToolbar_Click(object sender, EventArgs e)
        {
            if( menuBdToolbar.Checked )
            {
                menuBdToolbar.Checked = false;
                BdToolFrame.Visible = false;
                AnalysisModeLabel.Visible = false;
            }
            else
            {
                menuBdToolbar.Checked = true;
                BdToolFrame.Visible = true;
                AnalysisModeLabel.Visible = true;
            }
        }

        /// <summary>
        /// This method shows and hides the legen bar display area which
        /// displays color-coded wave tooltips and violation title
        /// </summary>
        private void menuBdLegendbar_Click(object sender, EventArgs e)
        {
            if( menuBdLegendbar.Checked )
            {
                menuBdLegendbar.Checked = false;
                LegendBarPanel.Visible = false;
            }
            else
            {
                menuBdLegendbar.Checked = true;
                LegendBarPanel.Visible = true;
            }
        }

        /// <summary>
        /// This method activates the Setup Manager form, which allows the user
        /// to Save/Load setups
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            ShowSetups();
        }

        /// <summary>
        /// This method allows the user to Save/Load a Setup
        /// </summary>
        private void contextSetup_Click(object sender, System.EventArgs e)
        {
            ShowSetup();
        }

        /// <summary>
        /// This method allows the user to Save/Load a Setup
        /// </summary>
        private void contextSetups_Click(object sender, System.EventArgs e)
        {
            ShowSetups();
        }

        /// <summary>
        /// This method clears the values applied on the instrument
        /// </summary>
        private void contextClear_Click(object sender, System.EventArgs e)
        {
            ClearWindow( false );
        }

        /// <summary>
        /// This method resets the values applied on the instrument
        /// to their default settings
        /// </summary>
        private void contextDefault_Click(object sender, System.EventArgs e)
        {
            DefaultWindow( true );
        }

        /// <summary>
        /// This method allows the user to change the preferences for this 
        /// application
        /// </summary>
        private void contextProperties_Click(object sender, System.EventArgs e)
        {
            ShowProperties();
        }

        /// <summary>
        /// This method changes the current analysis to the Data Valid Window Analysis
        /// </summary>
        private void contextDVW_Click(object sender, System.EventArgs e)
        {
            // Only if not the current analysis already
            if( !contextDVW.Checked )
            {
                menuDVWAnalysis.Checked = true;
                menuDVW.Checked = true;
                contextDVW.Checked = true;
                menuSHVWAnalysis.Checked = false;
                menuSHVW.Checked = false;
                contextSHVW.Checked = false;

                m_bAnalysisType = AnalysisType.DVW;

                AnalysisModeLabel.Text = "Data Valid Window Analysis";

                ComboArea.Controls.Clear();

                SHWPanel.Controls.Clear();
                SHWPanel.Size = new System.Drawing.Size( m_nComboAreaWidthForDVWA, 44 );
                ComboHeaderLabel.Size = new System.Drawing.Size( m_nComboAreaWidthForDVWA, 44 );
                SHWPanel.Controls.AddRange( new Control[] { ComboHeaderLabel } );
                if( m_aSHWComboPanels != null )
                {
                    ComboArea.Controls.AddRange( m_aSHWComboPanels );
                }
            }
            // Rows and the display are refreshed even when the mode did not change.
            UpdateRowsForNewAnalysisType();
            UpdateDisplay();
        }

        /// <summary>
        /// This method changes the current analysis to the Setup/Hold Violation
        /// window analysis
        /// </summary>
        private void contextSHVW_Click(object sender, System.EventArgs e)
        {
            // Only if not current analysis already
            if( !contextSHVW.Checked )
            {
                menuDVW.Checked = false;
                menuSHVW.Checked = true;
                menuDVWAnalysis.Checked = false;
                menuSHVWAnalysis.Checked = true;
                contextDVW.Checked = false;
                contextSHVW.Checked = true;

                m_bAnalysisType = AnalysisType.SHVW;

                AnalysisModeLabel.Text = "Setup/Hold Violation Window Analysis";
    
                ComboArea.Controls.Clear();

                SHWPanel.Controls.Clear();
                SHWPanel.Size = new System.Drawing.Size( m_nComboAreaWidthForSHVA, 44 );
                ComboHeaderLabel.Size = new System.Drawing.Size( m_nComboAreaWidthForSHVA, 44 );
                SHWPanel.Controls.AddRange( new Control[] {SHVSetupPanel, SHVHoldPanel } );

                if( m_aViolComboPanels != null )
                {
                    ComboArea.Controls.AddRange( m_aViolComboPanels );
                }
            }
            UpdateRowsForNewAnalysisType();
            UpdateDisplay();
        }
        #endregion

        #region Private Methods

         #region Mouse Event Handling Methods
        /// <summary>
        /// This method is a universal mouse mouse move method which determines which
        /// wave display panel the mouse is over, and the type of cursor to show depending
        /// on where the mouse is
        /// </summary>
        /// <param name="sender">the object that sent the event</param>
        /// <param name="e">parameters involved in the event</param>
        public void
            WavePanel_Mouse(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			int nPanelIndex = -1;
            int rectTop = 0;
            int rectBottom = 0;
            int rectLeft = 0;
            int rectRight = 0;
            int posLeft = 0;

			contextSample.Enabled = false;
			int numChanLabels = 0;

			// set the tooltip if it's in the channel area
			if( m_aChannelLabels != null )
			{
				numChanLabels = m_aChannelLabels.Length;
				for( int i = 0; i < numChanLabels; i++ )
				{
					if( sender == m_aChannelLabels[i] )
					{
						nPanelIndex = i;
						DisplayToolTip( nPanelIndex );
						return;
					}
				}
			}

            if( m_aWavePanels == null )
            {
                return;
            }

            // it must be in the wave display area
			numChanLabels = m_aWavePanels.Length;
            for( int i = 0; i < numChanLabels; i++ )
			{
                if( sender == m_aWavePanels[i] )
				{
					nPanelIndex = i;
					contextSample.Enabled = true;
					break;
				}
				else
				{
					// Panels the pointer is not over get their cursor reset, so a stale resize
					// cursor does not stay behind. Stopping at the sender leaves later panels
					// unchanged.
					m_aWavePanels[i].Cursor = Cursors.Default;
					contextSample.Enabled = false;
				}
			}

			// sender isn't a valid wave panel, or is null
			if( nPanelIndex == -1 )
				return;
            if( m_aWavePanels[nPanelIndex] == null )
            {
                return;
            }

            // Get the SSHW rectangle
			if( ( nPanelIndex + m_nStartChanIndex >= 0 )
				&& ( nPanelIndex + m_nStartChanIndex < m_aSHVWRect.Length ) )
			{
				rectLeft = m_aSHVWRect[nPanelIndex + m_nStartChanIndex].X;
				rectRight = rectLeft + m_aSHVWRect[nPanelIndex + m_nStartChanIndex].Width;
				rectBottom = m_aSHVWRect[nPanelIndex + m_nStartChanIndex].Y;
				// Y holds the bottom edge, so the top is found by subtracting the height.
				rectTop = rectBottom - m_aSHVWRect[nPanelIndex + m_nStartChanIndex].Height;				
			}
            
            // Get the center graticule
            if( ( m_aSamplePoints != null )
                && (nPanelIndex + m_nStartChanIndex >= 0 )
                && (nPanelIndex + m_nStartChanIndex < m_aSamplePoints.Length ) )
            {
                posLeft = m_aSamplePoints[nPanelIndex + m_nStartChanIndex].X;
            }

			// When no drag is in progress, the cursor only shows what a press would grab. The
			// sample line is checked first, so it wins where it overlaps the window rectangle.
			if( !m_bIsDragged )
			{
				// over the sampling line?
				if( (e.X >= (posLeft - m_nDragPixelVisibilityOffset))
					&& (e.X <= (posLeft + m_nDragPixelVisibilityOffset)) )
				{
					m_aWavePanels[nPanelIndex].Cursor = Cursors.SizeWE;
				}
                // over the sshw/marker rectangle?
                else if( (e.X >= (rectLeft - m_nDragPixelVisibilityOffset))
                    && (e.X <= (rectRight + m_nDragPixelVisibilityOffset)) )
                {
                    if( m_bShowSHVW )
                    {
                        // Inside the band the cursor stays default. Outside it, the edges show a
                        // resize cursor and the middle shows a move cursor.
                        if( (e.Y < rectBottom) && (e.Y > rectTop) )
                        {
                            m_aWavePanels[nPanelIndex].Cursor = Cursors.Default;
                        }
                        else
                        {
                            if( e.X <= ( rectLeft + m_nDragPixelVisibilityOffset ) )
                            {
                                m_aWavePanels[nPanelIndex].Cursor = Cursors.SizeWE;
                            }
                            else if( e.X >= ( rectRight - m_nDragPixelVisibilityOffset ) )
                            {
                                m_aWavePanels[nPanelIndex].Cursor = Cursors.SizeWE;
                            }
                            else
                            {
                                m_aWavePanels[nPanelIndex].Cursor = Cursors.SizeAll;
                            }
                        }
                        
                    }
                    else
                    {
                        m_aWavePanels[nPanelIndex].Cursor = Cursors.Default;
                    }
                }
				else
				{
					m_aWavePanels[nPanelIndex].Cursor = Cursors.Default;
				}
			}

			if( nPanelIndex == -1 )
				return;

			if( nPanelIndex + m_nStartChanIndex >= m_aChannelsForAnalysis.Length )
				return;

			// While dragging, the panel is only repainted at the new position. Combo values change
			// only on mouse-up.
			if( m_bIsDragged )
			{
                // Draw the line and only allow within a step scroll value
                m_nCurDragPos = e.X;
                m_aWavePanels[nPanelIndex].Invalidate();
			
                // Store the drag position, in case user decides it wasn't dragged
                m_nPrevDragPos = e.X;
			}
        }

    	/// <summary>
		/// This method returns the current waveform display name that is used for
		/// the selected bit line.  This method is called during initialization.
		/// </summary>
		/// <param name="p_nChanIndex">index used to access the desired bit line</param>
		/// <returns>the channel name</returns>
		public string
			SetDisplayName( int p_nChanIndex )
		{
			string name = "";

			// Set the tooltip
			if( ( p_nChanIndex + m_nStartChanIndex < 0 )
				|| ( p_nChanIndex + m_nStartChanIndex >= m_aChannels.Count ) )
			{
				return "";
			}
			name = ((BdChannel)m_aChannels[p_nChanIndex + m_nStartChanIndex]).DisplayName;

			return name;
		}

		/// <summary>
		/// This method takes in a string and returns a boolean value based as to whether the
		/// string is too long for the channel label display area
		/// </summary>
		/// <param name="p_sChanName">the string to be compared</param>
		public bool
			TrancateName( string p_sChanName )
		{
            // An empty name is returned early and is never measured.
            if ( p_sChanName.Length == 0 )
            {
                return false;
            }

			SizeF sizef = new SizeF();
			Font font = this.Font;
			Graphics m_objGraphics = this.CreateGraphics();
			string name = "";

			name = p_sChanName;

			// Set the size and display the name for each label
			font = m_aChannelLabels[0].Font;
			sizef = m_objGraphics.MeasureString( name, font );
			
			// Only the first label's font and width are used, so all labels are assumed to share
			// them.
			if( sizef.Width > m_aChannelLabels[0].Width )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// This method takes in a string and returns a boolean value based as to whether the
		/// string is too long for the channel label display area
		/// </summary>
		/// <param name="p_sChanName">the string to be compared</param>
		/// <returns>returns the string that is shown in the label area</returns>
		public string
			GetTruncatedString( string p_sChanName )
		{
			string name = "";
			Font font = new Font( "Arial", 16 );
			Graphics m_objGraphics = this.CreateGraphics();
			int nNumChars = 0;
			SizeF sizef = new SizeF();
			SizeF sizew = new SizeF();
			SizeF size = new SizeF();

			// Set the size and display the name for each label
			font = m_aChannelLabels[0].Font;
			sizef = m_objGraphics.MeasureString( ".", font );
			sizew = m_objGraphics.MeasureString( "W", font );
			size.Width = ( sizef.Width + sizew.Width ) / 2;

			// The width of "." is the divisor, so this overestimates how many characters fit.
			// Three characters are reserved for the trailing dots. With a 60-pixel label and a
			// 4-pixel dot, 15 - 3 = 12 characters are kept.
			nNumChars = (int)( m_aChannelLabels[0].Width / sizef.Width ) - 3;	// Last three index is for three dots

			// Truncate the name if it is too long
			if( nNumChars < p_sChanName.Length )
			{
				name = p_sChanName.Substring( 0, nNumChars ) + "...";
			}

			// This returns an empty string when the name already fits, not the name itself.
			return name;
		}

		/// <summary>
		/// This method is a universal mouse Up event which determines which
		/// wave display panel the mouse is over, and the type of cursor to show depending
		/// on where the mouse is
		/// </summary>
        /// <param name="sender">the object that sent the event</param>
        /// <param name="e">parameters involved in the event</param>
		public void
			WavePanel_MouseUp( object sender, MouseEventArgs e)
		{
            if( m_aWavePanels == null )
            {
                return;
            }
			int numChans = 0;
			int nPanelIndex = -1;

			// The drag state is cleared before any early return, so a release outside a known
			// panel still ends the drag.
			m_nPrevDragPos = e.X;		// store this in case the drag position doesn't move
			m_bIsDragged = false;
			m_nDragEnd = e.X;
			m_nSHVWDragCursorOffset = 0;

			// The loop bound is the SSHW rectangle count, not the panel count. It relies on both
			// arrays having the same length.
			numChans = m_aSSHWRect.Length;
			for(int i=0; i < numChans; i++)
			{
				if(sender == m_aWavePanels[i])
				{
					nPanelIndex = i;
					break;
				}
				else
					m_aWavePanels[i].Cursor = Cursors.Default;
			}

            if( nPanelIndex == -1 )
            {
                return;
            }
            if( m_aWavePanels[nPanelIndex]  == null )
            {
                return;
            }

            // A right-button release records where the sample point was dropped and how many
            // pixels it moved from its current position. Other code applies this move.
            if( ( e.Button == MouseButtons.Right ) && ( m_aSamplePoints.Length > nPanelIndex + m_nStartChanIndex )
				&& ( nPanelIndex + m_nStartChanIndex >= 0 ) )
			{
				m_objNewSamplePoint.X = e.X;
				m_nPixelsMoved = m_objNewSamplePoint.X - m_aSamplePoints[nPanelIndex + m_nStartChanIndex].X;
				m_nSamplePointMovedChannel = nPanelIndex;
			}

            // apply any drag that has finished
            if( m_bSSHWDragged )
            {
                if( m_aSSHWRect == null )
                {
                    return;
                }
                RedrawSSHW( nPanelIndex, m_nDragEnd );
            }
            if( m_bSHVWDragged )
            {
                if( m_aSHVWRect == null )
                {
                    return;
                }
                RedrawSHVW( nPanelIndex, m_nDragEnd );
            }

            // The drag flags are cleared only after both redraws. RedrawSHVW reads the edge-drag
            // flag.
            if( m_bSSHWDragged )
            {
                m_bSSHWDragged = false;
            }

            if( m_bSHVWDragged)
            {
                m_bSHVWDragged = false;
            }

            if( m_bIsEdgeDragged )
            {
                m_bIsEdgeDragged = false;
            }

			// Start and end are zeroed so the next drag measures its steps from a fresh start.
			m_nDragStart = 0;			// reset once we've finished anything
			m_nDragEnd = 0;
		}

        public int
            GetNumberOfPixelsToMove( int p_nCurPos )
        {
            int nPixelsMoved = 0;
            int nSteps = 0;

            // Rounds the drag distance away from zero to whole steps. With 10 pixels per step, a
            // 23-pixel drag gives 3 steps and a -23-pixel drag gives -3. A zero step size leaves
            // the result at 0, so nothing moves.
            nPixelsMoved = p_nCurPos - m_nDragStart;
            if( m_nPixelsPerStep != 0 )
            {
                nSteps = nPixelsMoved / m_nPixelsPerStep;
            }
            if( ( m_nPixelsPerStep != 0 ) && ( nPixelsMoved % m_nPixelsPerStep != 0 ) )
            {
                if( nPixelsMoved > 0 )
                {
                    nSteps++;
                }
                else
                {
                    nSteps--;
                }
            }

            return nSteps;
        }

        /// <summary>
        /// This method moves the SSHW on the display according to mouse events.
        /// </summary>
        /// <param name="p_nChanIndex">the display area from which this method 
        /// was called</param>
        /// <param name="p_nCurPos">the current left point at which the SSHW
        /// is to be drawn</param>
        public void
            RedrawSSHW( int p_nChanIndex, int p_nCurPos )
        {
            int nPixelsMoved = 0;
            int nCurSelection = 0;

            nCurSelection = m_aSHWCombos[p_nChanIndex].SelectedIndex;

            nPixelsMoved = GetNumberOfPixelsToMove( p_nCurPos );

            // The new index is clamped to the combo's range. Below zero it selects the first item,
            // and past the end it selects the last.
            if( nCurSelection + nPixelsMoved >= 0 )
            {
                if( nCurSelection + nPixelsMoved < m_aSHWCombos[p_nChanIndex].Items.Count )
                {
                    m_aSHWCombos[p_nChanIndex].SelectedIndex = nCurSelection + nPixelsMoved;
                }
                if( nCurSelection + nPixelsMoved >= ( m_aSHWCombos[p_nChanIndex].Items.Count) )
                {
                    m_aSHWCombos[p_nChanIndex].SelectedIndex = m_aSHWCombos[p_nChanIndex].Items.Count - 1;
                }
            }
            else
            {
                m_aSHWCombos[p_nChanIndex].SelectedIndex = 0;
            }

            // If the selection did not change, no SelectedIndexChanged event fires to repaint. The
            // panel is invalidated here instead, so the dragged rectangle snaps back to its old
            // place.
            if( nCurSelection == m_aSHWCombos[p_nChanIndex].SelectedIndex )
                m_aWavePanels[p_nChanIndex].Invalidate();

        }

        /// <summary>
        /// This method moves the SHVW on the display according to mouse events
        /// </summary>
        /// <param name="p_nChanIndex">the display area from which this method
        /// was called</param>
        /// <param name="p_nCurPos">the current postition at which the cursor
        /// is located</param>
        public void
            RedrawSHVW( int p_nChanIndex, int p_nCurPos )
        {
            int nCurSetupSelection = 0;
            int nCurHoldSelection = 0;
            int nCorrection = 0;

            if( !m_bShowSHVW )
            {
                return;
            }

            nCurSetupSelection = m_aViolSetupCombos[p_nChanIndex].SelectedIndex;
            nCurHoldSelection = m_aViolHoldCombos[p_nChanIndex].SelectedIndex;

            if( !m_bIsEdgeDragged )
            {
                // This holds back combo-driven updates while both combos are being set, then
                // allows them again once the first side has moved.
                m_bUpdateSHVCombo = false;
                // Dragging the whole window left moves setup by the drag. Hold is then shifted by
                // the same amount the other way, so the window keeps its width. Dragging right
                // does the reverse through the hold side.
                if( m_nDragStart > p_nCurPos )
                {
                    ChangeViolSetup( p_nChanIndex, p_nCurPos ); 
                    m_bUpdateSHVCombo = true;
                    nCorrection = m_aViolSetupCombos[p_nChanIndex].SelectedIndex - nCurSetupSelection;
                    m_aViolHoldCombos[p_nChanIndex].SelectedIndex = Math.Max( 0, nCurHoldSelection - nCorrection );
                }
                else
                {
                    ChangeViolHold( p_nChanIndex, p_nCurPos );
                    m_bUpdateSHVCombo = true;
                    nCorrection = nCurHoldSelection - m_aViolHoldCombos[p_nChanIndex].SelectedIndex;
                    m_aViolSetupCombos[p_nChanIndex].SelectedIndex = Math.Max( 0, nCurSetupSelection + nCorrection );
                }
            }
            else
            {
                // When only one edge is dragged, only that side changes and the other side stays
                // put.
                if( m_bViolSetupEndDrag )
                {
                    ChangeViolSetup( p_nChanIndex, p_nCurPos );
                }
                else
                {
                    ChangeViolHold( p_nChanIndex, p_nCurPos );
                }
            }

        }

        /// <summary>
        /// This method moves the SHW setup times.
        /// </summary>
        /// <param name="p_nChanIndex">the display area from which this method 
        /// was called</param>
        /// <param name="p_nCurPos">the current left point at which the setup
        /// is to be drawn</param>
        public void
            ChangeViolSetup( int p_nChanIndex, int p_nCurPos )
        {
            int nPixelsMoved = 0;
            int nCurSelection = 0;

            nPixelsMoved = GetNumberOfPixelsToMove( p_nCurPos );

            nCurSelection = m_aViolSetupCombos[p_nChanIndex].SelectedIndex;

            // Setup grows as the drag goes left, so the step count is subtracted. Dragging left by
            // 2 steps on index 5 selects 7.
            if( nCurSelection - nPixelsMoved >= 0 )
            {
                if( nCurSelection - nPixelsMoved < m_aViolSetupCombos[p_nChanIndex].Items.Count )
                {
                    m_aViolSetupCombos[p_nChanIndex].SelectedIndex = nCurSelection - nPixelsMoved;
                    m_nNumberOfStepsActuallyMoved = nPixelsMoved;
                }
                if( nCurSelection -  nPixelsMoved >= ( m_aViolSetupCombos[p_nChanIndex].Items.Count) )
                {
                    m_aViolSetupCombos[p_nChanIndex].SelectedIndex = m_aViolSetupCombos[p_nChanIndex].Items.Count - 1;
                    // After clamping to the last item, this records how many steps the selection
                    // really moved.
                    m_nNumberOfStepsActuallyMoved = nCurSelection - m_aViolSetupCombos[p_nChanIndex].SelectedIndex;
                }
            }
            else
            {
                m_aViolSetupCombos[p_nChanIndex].SelectedIndex = 0;
            }

            if( nCurSelection == m_aViolSetupCombos[p_nChanIndex].SelectedIndex )
            {
                m_aWavePanels[p_nChanIndex].Invalidate();
            }
        }

        /// <summary>
        /// This method moves the SHW hold times.
        /// </summary>
        /// <param name="p_nChanIndex">the display area from which this method 
        /// was called</param>
        /// <param name="p_nCurPos">the current left point at which the hold
        /// is to be drawn</param>
        public void
            ChangeViolHold( int p_nChanIndex, int p_nCurPos )
        {
            int nPixelsMoved = 0;
            int nCurSelection = 0;

            nPixelsMoved = GetNumberOfPixelsToMove( p_nCurPos );

            nCurSelection = m_aViolHoldCombos[p_nChanIndex].SelectedIndex;

            if( nCurSelection + nPixelsMoved >= 0 )
            {
                if( nCurSelection + nPixelsMoved < m_aViolHoldCombos[p_nChanIndex].Items.Count )
                {
                    m_aViolHoldCombos[p_nChanIndex].SelectedIndex = nCurSelection + nPixelsMoved;
                    m_nNumberOfStepsActuallyMoved = nPixelsMoved;
                }
                if( nCurSelection + nPixelsMoved >= ( m_aViolHoldCombos[p_nChanIndex].Items.Count) )
                {
                    m_aViolHoldCombos[p_nChanIndex].SelectedIndex = m_aViolHoldCombos[p_nChanIndex].Items.Count - 1;
                    // This reads the setup combo's index while clamping the hold combo.
                    m_nNumberOfStepsActuallyMoved = nCurSelection - m_aViolSetupCombos[p_nChanIndex].SelectedIndex;
                }
            }
            else
            {
                m_aViolHoldCombos[p_nChanIndex].SelectedIndex = 0;
            }

            if( nCurSelection == m_aViolHoldCombos[p_nChanIndex].SelectedIndex )
                m_aWavePanels[p_nChanIndex].Invalidate();
        }
        #endregion

        /// <summary>
        /// This method zooms in the SSHW range
        /// </summary>
        private void contextZoomIn_Click(object sender, System.EventArgs e)
        {
            ZoomIn();
        }

        /// <summary>
        /// This method zooms out the SSHW Range
        /// </summary>
        private void contextZoomOut_Click(object sender, System.EventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// This method goes back to the previous scale
        /// </summary>
        private void contextZoomPrev_Click(object sender, System.EventArgs e)
        {
            ZoomPrevious();
        }

        #region Window Title Display Methods
        /// <summary>
		/// This method displays the default Window title.  This only occurs
		/// during disconnect, or startup
		/// </summary>
		public void
			SetDefaultWindowTitle()
		{
			if( m_objInstrument != null )
			{
				this.Text = "AutoDeskew: " + m_objInstrument.InstrumentName;
			}
			else
			{
				this.Text = "AutoDeskew";
			}
		}

        /// <summary>
        /// This method displays the plugin name, as well as setup information
        /// </summary>
        public void
            SetWindowTitle()
        {
            if( m_objInstrument != null )
            {
                if( !m_objInstrument.ReadOnly )
                {
                    this.Text = BdComponentManager.BdComponentName + ": " + m_objInstrument.InstrumentName;
                }
                else		// read-only means setup was loaded
                {
                    // A read-only instrument shows its file name. If getting the file name throws,
                    // the title falls back to the instrument name.
                    try
                    {
                        this.Text = BdComponentManager.BdComponentName + ": "
                        + m_objInstrument.FileName + ":" + m_objInstrument.InstrumentName;
                    }
                    catch
                    {
                        this.Text = BdComponentManager.BdComponentName + ": " + m_objInstrument.InstrumentName;
                    }
                }
            }
            else
            {
                this.Text = BdComponentManager.BdComponentName;
            }
        }
		#endregion
		/// <summary>
        /// This method shows the nth row on the analysis area
        /// </summary>
        /// <param name="p_nRowIndex">index indicating the row to be shown</param>
        public void
            ShowRow( int p_nRowIndex )
        {
            ShowComboBoxes( p_nRowIndex );
            ShowChannelNames( p_nRowIndex );
            ShowWaveforms( p_nRowIndex );
            m_aRowPanels[p_nRowIndex].Update();
            if( m_bAnalysisType == AnalysisType.DVW )
            {
                // Controls are re-added on every show because HideRow clears them. The combo panel
                // added depends on the analysis type.
                m_aRowPanels[p_nRowIndex].Controls.AddRange( new Control[] { m_aWavePanels[p_nRowIndex], m_aSHWComboPanels[p_nRowIndex], m_aChannelLabels[p_nRowIndex] } );
            }
            else
            {
                m_aRowPanels[p_nRowIndex].Controls.AddRange( new Control[] { m_aWavePanels[p_nRowIndex], m_aViolComboPanels[p_nRowIndex], m_aChannelLabels[p_nRowIndex] } );
            }
            m_aRowPanels[p_nRowIndex].Update();
        }

        /// <summary>
        /// This method shows the wave form display areas
        /// </summary>
        /// <param name="p_nRowIndex">the display area from which this method 
        /// was called</param>
        public void
            ShowChannelNames( int p_nRowIndex )
        {
            string channelName = "";

            if( ( p_nRowIndex >= 0 ) && ( p_nRowIndex < m_aChannelsForAnalysis.Length ) )
            {
                // The channel array is indexed with the scroll offset, but the range check above
                // does not include that offset.
                if( m_aChannelsForAnalysis[p_nRowIndex + m_nStartChanIndex] != null )
                {
                    channelName = m_aChannelNames[p_nRowIndex + m_nStartChanIndex];
                    m_aChannelLabels[p_nRowIndex].Text = channelName;
                }
                m_aChannelLabels[p_nRowIndex].Enabled = true;
                m_aChannelLabels[p_nRowIndex].BackColor = this.BasePanel.BackColor;
                m_aChannelLabels[p_nRowIndex].BorderStyle = BorderStyle.FixedSingle;
            }
        }

		/// <summary>
        /// This method shows the window width combo box
        /// </summary>
        /// <param name="p_nRowIndex">the display area from which this method 
        /// was called</param>
        public void
            ShowComboBoxes( int p_nRowIndex )
        {
            int nViolSetup = 0;
            string sSetup = "";
            int nSetupSlot = 0;
            int nHoldSlot = 0;
            int nSSHWSlot = 0;
			TimeRange theTR = new TimeRange( 0, 0 );
            string sSSHW = "";

            if( ( m_aSuggestedSHW != null ) 
                && ( p_nRowIndex + m_nStartChanIndex >= 0 )
                && ( p_nRowIndex + m_nStartChanIndex < m_aSuggestedSHW.Length ) )
			{
				theTR = m_aSuggestedSHW[p_nRowIndex + m_nStartChanIndex];
				// Only the start time is converted. The instrument maps it to a window string and
				// then to a combo index.
				nViolSetup = (int)theTR.Time1;	// we only need initial value, finding time2 is obvious because of setup time settings (+ / -)
                sSSHW = m_objInstrument.GetSHWindow( nViolSetup );
                nSSHWSlot = m_objInstrument.GetSHIndex( sSSHW );
                m_aSHWCombos[p_nRowIndex].SelectedIndex = nSSHWSlot;
                m_aSHWCombos[p_nRowIndex].Enabled = true;

                m_aSHWComboPanels[p_nRowIndex].BackColor = this.BasePanel.BackColor;
                m_aSHWComboPanels[p_nRowIndex].Controls.Add( m_aSHWCombos[p_nRowIndex] );
			}

			if( ( m_aSHVW != null )
                && ( p_nRowIndex + m_nStartChanIndex >= 0 )
                && ( p_nRowIndex + m_nStartChanIndex < m_aSHVW.Length ) )
			{
				// This suppresses the combo change handlers while the selections are loaded from
				// stored values, so loading does not write them back.
				m_bUpdateViolCombos = false;
				nViolSetup = (int)m_aSHVW[p_nRowIndex + m_nStartChanIndex].Time1;
				sSetup = Utilities.GetTimeString( nViolSetup );
				nSetupSlot = Utilities.GetIndex( sSetup, m_objInstrument.ViolSetupList );
				m_aViolSetupCombos[p_nRowIndex].SelectedIndex = nSetupSlot;	
				m_aViolSetupCombos[p_nRowIndex].Enabled = true;

				nViolSetup = (int)m_aSHVW[p_nRowIndex + m_nStartChanIndex].Time2;
				sSetup = Utilities.GetTimeString( nViolSetup );
				nHoldSlot = Utilities.GetIndex( sSetup, m_objInstrument.ViolHoldList );
				m_aViolHoldCombos[p_nRowIndex].SelectedIndex = nHoldSlot;	

				m_aViolHoldCombos[p_nRowIndex].Enabled = true;

                m_aViolComboPanels[p_nRowIndex].BackColor = this.BasePanel.BackColor;
                m_aViolComboPanels[p_nRowIndex].BorderStyle = BorderStyle.None;
				m_aViolComboPanels[p_nRowIndex].Controls.AddRange( new Control[] { m_aViolSetupPanels[p_nRowIndex], m_aViolHoldPanels[p_nRowIndex] } );
                m_bUpdateViolCombos = true;
			}
        }

        /// <summary>
        /// This method displays wave forms for the Nth row
        /// </summary>
        /// <param name="p_nRowIndex">the display area from which this method was
        /// called</param>
        public void
            ShowWaveforms( int p_nRowIndex )
        {
            if( ( p_nRowIndex >= 0 ) && ( p_nRowIndex < m_aWavePanels.Length ) )
            {
                m_aWavePanels[p_nRowIndex].Enabled = true;
                m_aWavePanels[p_nRowIndex].BorderStyle = BorderStyle.None;
                m_aWavePanels[p_nRowIndex].Invalidate();
            }
        }

        public void
            DisableAnalysis()
        {
        }

        /// <summary>
        /// This method hides the nth row on the analysis area
        /// </summary>
        /// <param name="p_nRowIndex">index indicating the row to be shown</param>
        public void
            HideRow( int p_nRowIndex )
        {
            if( m_aRowPanels == null )
            {
                return;
            }

            if( ( p_nRowIndex >= m_aRowPanels.Length ) || ( p_nRowIndex < 0 ) )
            {
                return;
            }
            
            // The row's controls are removed, not hidden, which leaves a blank row in the base
            // color.
            m_aRowPanels[p_nRowIndex].Update();
            m_aRowPanels[p_nRowIndex].Controls.Clear();
            m_aRowPanels[p_nRowIndex].BackColor = this.BasePanel.BackColor;
            m_aRowPanels[p_nRowIndex].Update();
        }
        #endregion

        /// <summary>
        /// This method zooms into the maximum scale
        /// </summary>
        private void contextZoomAll_Click(object sender, System.EventArgs e)
        {
            ZoomAll();
        }
	}
}
