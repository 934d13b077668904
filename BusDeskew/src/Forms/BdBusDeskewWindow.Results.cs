/*
 * Draws and drives the results area of the bus deskew window: it repaints the wave panels, draws
 * arrows, diamonds, bus transitions and a clock error message, and turns mouse drags, menu picks
 * and keys into sample-point, zoom and scroll changes. Visible rows map onto the full channel list
 * through m_nStartChanIndex, and m_nPixelsPerStep converts between pixels and sample steps.
 * SaveDVWResults stores the DVW lists by probe hardware name, and GetPrevResults restores them
 * only when IsPrevResultValidForThisSetup still matches the instrument and setup. Bus service
 * exceptions set m_bExceptionOccured, detach the service events and show a warning, and
 * ApplyProperties checks that flag.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using TpiNet = Zalrotor.LogicAnalyzer.TpiNet;
using Common = Zalrotor.LogicAnalyzer.Common;

namespace BusDeskew.Forms
{
	public partial class BdBusDeskewWindow : Zalrotor.LogicAnalyzer.TpiNet.TlaForm
	{
		/// <summary>
		/// p_nChanIndex is a visible row, so adding m_nStartChanIndex gives the index into the full
		/// name list. The tool tip is set only when the full name, measured in the label's own
		/// font, is wider than the label.
		/// </summary>
		public void DisplayToolTip(int p_nChanIndex)
		{
			SizeF	objSizeF				= new SizeF();
			// This font is only a starting value; the label's font replaces it before any
			// measuring.
			Font	objFont					= new Font("Arial", 16);
			Graphics objGraphics			= CreateGraphics();
			string	sName					= "";

			if (p_nChanIndex < 0) return;
			// Suppress the tool tip when the channel is empty
			if (m_aChannelNamesDup == null) return;
			
			// Both bounds are checked on the shifted index. For example, start 8 and row 2 read
			// entry 10, which needs at least 11 names.
			if ((p_nChanIndex + m_nStartChanIndex >= 0) &&
				 (p_nChanIndex + m_nStartChanIndex < m_aChannelNamesDup.Length) )
			{
				sName = m_aChannelNamesDup[p_nChanIndex + m_nStartChanIndex];
				// The label array holds only the visible rows, so the unshifted row index is
				// checked against it separately.
				if ((p_nChanIndex >= 0)	&& (p_nChanIndex < m_aChannelLabels.Length) )
				{
					objFont			= m_aChannelLabels[p_nChanIndex].Font;
					objSizeF		= objGraphics.MeasureString(sName, objFont);
					if (objSizeF.Width	> m_aChannelLabels[p_nChanIndex].Width)
						m_objToolTip.SetToolTip(m_aChannelLabels[p_nChanIndex], m_aChannelNamesDup[p_nChanIndex + m_nStartChanIndex]);
				}
			}
		}

		/// <summary>
		/// Invalidating each wave panel makes it repaint with the current state; this does nothing
		/// until the panels exist.
		/// </summary>
		public void UpdateResultsArea()
		{
			int	nLength =0;

			if (m_aWavePanels == null) return;

			nLength = m_aWavePanels.Length;

			for (int i=0; i<nLength; i++)
				m_aWavePanels[i].Invalidate();
		}

		public void ProcessError()
		{
			UpdateResultsArea();
		}


		/// <summary>
		/// Returns when the shifted channel is past the analysis channels. Otherwise it blanks a
		/// rectangle in the panel's back colour and draws the bold red message over it, centred
		/// horizontally and 20 pixels above the bottom. For example, a panel width of 400 and a
		/// text width of 180 give x = 200 - 90 = 110.
		/// </summary>
		public void DisplayError(int p_nChanIndex, Graphics p_objGraphics)
		{
			if ((p_nChanIndex + m_nStartChanIndex) >= m_aChannelsForAnalysis.Length)  return;

			string			sErrorMsg			= " Clock can not be detected !";
			Font			objErrorFont		= new Font(Font, FontStyle.Bold);
			SizeF			objErrorSizeF		= new SizeF(0,0);
			SolidBrush		objBrush			= new SolidBrush(m_aWavePanels[p_nChanIndex].BackColor);

			objErrorSizeF						= p_objGraphics.MeasureString(sErrorMsg, objErrorFont);
			// Width / 2 is integer division, so a panel width of 401 centres on 200. The rectangle
			// is 5 pixels wider than the measured text.
			Rectangle objErrorRectangle			= new Rectangle((int)((m_aWavePanels[p_nChanIndex].Width/2)-(float)(objErrorSizeF.Width/2)), m_aWavePanels[p_nChanIndex].Height - 20, (int)(objErrorSizeF.Width) + 5 , (int)objErrorSizeF.Height);
			p_objGraphics.FillRectangle(objBrush, objErrorRectangle);
			p_objGraphics.DrawString(sErrorMsg, objErrorFont, Brushes.Red, (float)((m_aWavePanels[p_nChanIndex].Width/2) - (float)(objErrorSizeF.Width/2)), m_aWavePanels[p_nChanIndex].Height - 20);
		}

		/// <summary>
		/// Puts m_nMiddleSampleVisible at the centre by stepping back half the visible pixels,
		/// converted to steps. For example, middle 500, 400 pixels and 20 pixels per step give a
		/// start of 500 - 10 = 490. A step of zero leaves the start unchanged and avoids dividing
		/// by zero.
		/// </summary>
		public void AlignMidSample()
		{
			if (m_nPixelsPerStep ==0 ) return;
			m_nStartSampleVisible	= m_nMiddleSampleVisible - ((m_nTotalPixelsVisible /2) / m_nPixelsPerStep);
		}

		/// <summary>
		/// Draws one transition on each side of p_nDVW. The left one runs from one step before the
		/// left edge to that edge, and the right one from the right edge to one step past it. Only
		/// the last DrawTransition argument differs between the two sides.
		/// </summary>
		public void DrawBus(Rectangle p_nDVW, Graphics p_objGraphics)
		{
			// Every coordinate of these four points is assigned below, so their initial values do
			// not matter.
			Point	objLeftBotConv		= new Point(2);
			Point	objLeftTopConv		= new Point(2);
			Point	objRightBotConv		= new Point(2);
			Point	objRightTopConv		= new Point(2);
			
			objLeftBotConv.X				= p_nDVW.X - m_nPixelsPerStep;
			objLeftBotConv.Y				= p_nDVW.Top;
			objRightBotConv.X				= objLeftBotConv.X;
			objRightBotConv.Y				= p_nDVW.Bottom;
			objLeftTopConv.X				= p_nDVW.X;
			objLeftTopConv.Y				= p_nDVW.Top;
			objRightTopConv.X				= objLeftTopConv.X;
			objRightTopConv.Y				= p_nDVW.Bottom;

			DrawTransition(p_objGraphics, objLeftBotConv, objLeftTopConv, objRightBotConv, objRightTopConv, true);
			
			objLeftTopConv.X				= p_nDVW.X	+  p_nDVW.Width + m_nPixelsPerStep;
			objLeftTopConv.Y				= p_nDVW.Top;
			objRightTopConv.X				= objLeftTopConv.X;
			objRightTopConv.Y				= p_nDVW.Bottom;
			objLeftBotConv.X				= p_nDVW.X	+ p_nDVW.Width;
			objLeftBotConv.Y				= p_nDVW.Top;
			objRightBotConv.X				= objLeftBotConv.X;
			objRightBotConv.Y				= p_nDVW.Bottom;

			DrawTransition(p_objGraphics, objLeftBotConv, objLeftTopConv, objRightBotConv, objRightTopConv, false);
		}


		/// <summary>
		/// Fills a triangle in the pen's colour with its tip at p_objPoint and a 10-pixel base
		/// placed 8 pixels above the bottom of ScalePanel. For a tip of (100, 5) and a panel height
		/// of 30, the base runs from (95, 22) to (105, 22). The base corners are left in
		/// m_objArrowPointLeft and m_objArrowPointRight, and DrawDiamond overwrites those same
		/// fields.
		/// </summary>
		public void DrawArrow(Point p_objPoint, Graphics p_objGraphics, Pen p_objPen)
		{
			SolidBrush		objLightBrush;
			Region			region;
			Point[]			objPointsArr	= new Point[3];
			System.Drawing.Drawing2D.GraphicsPath objPath	= new System.Drawing.Drawing2D.GraphicsPath();
			
			m_objArrowPointLeft				= p_objPoint;
			m_objArrowPointRight			= p_objPoint;
	
			objLightBrush					= new SolidBrush(p_objPen.Color);
			
			m_objArrowPointLeft.Y			= ScalePanel.Height - 8;
			m_objArrowPointLeft.X			= p_objPoint.X + 5;
			m_objArrowPointRight.Y			= ScalePanel.Height - 8;
			m_objArrowPointRight.X			= p_objPoint.X - 5;
	
			objPointsArr[0]					= p_objPoint;
			objPointsArr[1]					= m_objArrowPointLeft;
			objPointsArr[2]					= m_objArrowPointRight;

			objPath.AddPolygon(objPointsArr);
			region							= new Region(objPath);
			p_objGraphics.FillRegion(objLightBrush, region);
		}


		/// <summary>
		/// Builds a 10-pixel-high diamond whose bottom vertex is p_objPoint. It fills the diamond
		/// with p_objColor, then outlines it in black.
		/// </summary>
		public void DrawDiamond(Point p_objPoint, Graphics p_objGraphics, Color p_objColor)
		{
			SolidBrush		objLightBrush;
			Region			region;
			Point[]			objPointsArr				= new Point[4];
			System.Drawing.Drawing2D.GraphicsPath objPath				= new System.Drawing.Drawing2D.GraphicsPath();
			
			m_objArrowPointLeft				= p_objPoint;
			m_objArrowPointRight			= p_objPoint;
	
			objLightBrush					= new SolidBrush(p_objColor);
			
			m_objArrowPointLeft.Y			= p_objPoint.Y - 5;
			m_objArrowPointLeft.X			= p_objPoint.X + 5;
			m_objArrowPointRight.Y			= p_objPoint.Y - 5;
			m_objArrowPointRight.X			= p_objPoint.X - 5;
	
			objPointsArr[0]					= p_objPoint;
			objPointsArr[1]					= m_objArrowPointLeft;
			// Index 3 is assigned before index 2, but the polygon follows index order: bottom,
			// right (x+5, y-5), top (x, y-10), then left (x-5, y-5).
			objPointsArr[3]					= m_objArrowPointRight;
			objPointsArr[2]					= p_objPoint;
			objPointsArr[2].Y				= p_objPoint.Y - 10; 

			objPath.AddPolygon(objPointsArr);
			region							= new Region(objPath);
			p_objGraphics.FillRegion(objLightBrush, region);
			p_objGraphics.DrawPolygon(Pens.Black, objPointsArr);
		}

		/// <summary>
		/// The sample menu item is disabled once the move is applied, so the same drag cannot be
		/// applied twice.
		/// </summary>
		private void contextSample_Click(object sender, System.EventArgs e)
		{
			MoveSamplePoint();
			contextSample.Enabled	= false;
		}

		/// <summary>
		/// Turns the dragged pixels into whole steps, rounding any partial step away from zero. At
		/// 20 pixels per step, 45 pixels give 2 + 1 = 3 and -45 give -2 - 1 = -3, because C#
		/// division truncates toward zero. The channel comes from m_nSamplePointMovedChannel, not
		/// from a parameter.
		/// </summary>
		private void MoveSamplePoint()
		{
			int nNumberOfPixelsImicked	= 0;
			int nCurrentSampleNo		= 0;
			int	nChanIndex				= m_nSamplePointMovedChannel; 
			
			if (m_nPixelsPerStep !=0)
				nNumberOfPixelsImicked	= m_nPixelsMoved / m_nPixelsPerStep;

			if ((m_nPixelsPerStep != 0) && (m_nPixelsMoved % m_nPixelsPerStep != 0))
			{
				if (m_nPixelsMoved > 0)// Forward times
					nNumberOfPixelsImicked++;
				else
					nNumberOfPixelsImicked--;
			}
			// The step count is already computed, but without the combos there is no selection to
			// move.
			if (m_aSHWCombos == null) return;
			nCurrentSampleNo	= m_aSHWCombos[nChanIndex].SelectedIndex;
		
			// The new index is clamped to 0 .. Count - 1. For example, index 4 plus 3 steps with 6
			// items gives 7, which is clamped to 5. When the selection ends up unchanged, the wave
			// panel is invalidated directly so it still repaints.
			if (nCurrentSampleNo + nNumberOfPixelsImicked >= 0) // Checking Left End
			{
				if (nCurrentSampleNo + nNumberOfPixelsImicked < m_aSHWCombos[nChanIndex].Items.Count)
					m_aSHWCombos[nChanIndex].SelectedIndex	= nCurrentSampleNo + nNumberOfPixelsImicked;
				if (nCurrentSampleNo + nNumberOfPixelsImicked >= m_aSHWCombos[nChanIndex].Items.Count) // Checking Right End
					m_aSHWCombos[nChanIndex].SelectedIndex	= m_aSHWCombos[nChanIndex].Items.Count - 1;
			}
			else
			{
				m_aSHWCombos[nChanIndex].SelectedIndex	= 0;
			}

			// To ReDraw SHW
			if (nCurrentSampleNo == m_aSHWCombos[nChanIndex].SelectedIndex)
				m_aWavePanels[nChanIndex].Invalidate();
		}

		public void SortTheChannelList()
		{
			if ((object)m_aChannels == null)
				return;
		}
		
		// Forcing SHV Setting Check by resetting it again
		public bool IsLegalSHVSetting(int p_nChanIndex)
		{
			// Checks whether the instrument accepts m_aSHVW[p_nChanIndex]. It reads the current
			// SHV, writes the new one and reads it back; an equal read-back means legal. It then
			// writes the original back. Any BusServiceException goes to HandleBusServiceException,
			// and the method returns false.
			TpiNet.TimeRange	objOriginal;
			TpiNet.TimeRange	objActual;
			TpiNet.TimeRange	objSHV;

			bool				bReturnVal			= true;
			// This index goes straight into m_aChannelsForAnalysis, without the m_nStartChanIndex
			// shift that the display methods use.
			Common.IChannelBit	objChannel			= m_aChannelsForAnalysis[p_nChanIndex];

			try
			{
				objOriginal				= m_objBdS.GetSHV(objChannel);

				objSHV					= m_aSHVW[p_nChanIndex];
				m_objBdS.SetSHV(objChannel, objSHV);
				objActual				= m_objBdS.GetSHV(objChannel);
				if (objSHV.Equals(objActual))
					bReturnVal			= true;
				else
					bReturnVal			= false;

				// Reset it again
				m_objBdS.SetSHV(objChannel, objOriginal);
			}
			catch (Zalrotor.LogicAnalyzer.TpiNet.BusServiceException e)
			{
				HandleBusServiceException(e);
				return false;
			}
			return bReturnVal;
		}

		/// <summary>
		/// Picks an offset into the analysis range: half of it when the increment is 500, otherwise
		/// two thirds. It converts the offset to steps, then moves back half the visible width in
		/// steps to centre it. For example, range 9000, increment 250, 400 visible pixels and 20
		/// pixels per step give 6000 / 250 - 10 = 14.
		/// </summary>
		public void GotoClock()
		{
			if (m_nSHIncrement == 500)
				m_nInitialScaleOffset	= m_nAnalysisRange/2;
			else
				m_nInitialScaleOffset	= m_nAnalysisRange *2/3;

			m_nInitialScaleOffset		= m_nInitialScaleOffset/m_nSHIncrement;

			// A zero step is replaced by 20 and stays in the field after this call.
			if (m_nPixelsPerStep == 0)
				m_nPixelsPerStep		= 20;
			m_nInitialScaleOffset		= m_nInitialScaleOffset - (m_nTotalPixelsVisible/(2*m_nPixelsPerStep));
			if (m_nInitialScaleOffset < m_nStartAnalysisSample)
				m_nStartSampleVisible	= m_nStartAnalysisSample;
			else
				m_nStartSampleVisible	= m_nStartAnalysisSample + m_nInitialScaleOffset + m_nAdditionalSamplesToShowOnScale;

			// ScrollBar.Value throws outside Minimum .. Maximum, so the start sample is clamped
			// before it is assigned.
			if ((m_nStartSampleVisible >= hScrollBar.Minimum) && (m_nStartSampleVisible <= hScrollBar.Maximum))
			{
				hScrollBar.Value		= m_nStartSampleVisible;
			}
			else if (m_nStartSampleVisible < hScrollBar.Minimum)
			{
				hScrollBar.Value		= hScrollBar.Minimum;
			}
			else
			{
				hScrollBar.Value		= hScrollBar.Maximum;
			}

			ScalePanel.Invalidate();
			UpdateResultsArea();
		}

		/// <summary>
		/// Handles NameChanged for the analysis channels. It finds the channel by ordinal
		/// hardware-name match and updates it only when that channel is displayed by NAME. An empty
		/// new name switches the channel to probe display using the hardware name.
		/// </summary>
		private void ChannelNameChanged(object source, Common.ObjectEventArgs e)
		{
			string		sNewChannelName	= "";
			int			nLength			= 0;
			BusDeskew.Model.BdChannel		objBdChannel	= new BusDeskew.Model.BdChannel();
			int			nIndex			= 0;
			string		sHardName		= "";


			if (m_aChannelsForAnalysis == null) return;
			sHardName						= ((Common.IChannelBit)source).HardwareName;
			nLength							= m_aChannelsForAnalysis.Length;

			for (int i=0; i<nLength; i++)
			{
				if (string.CompareOrdinal(sHardName, m_aChannelsForAnalysis[i].HardwareName) == 0)
				{
					// A channel missing from m_aChannels ends the search with no change.
					nIndex					= GetBdChannel(sHardName);
					if (nIndex == -1) break;
					objBdChannel			= (BusDeskew.Model.BdChannel) m_aChannels[nIndex];

					if (objBdChannel.DisplayAttr == Enums.ShowChannelBy.NAME)
					{
						sNewChannelName			= ((Common.IChannelBit)source).Name;
						m_aChannelNames[i]		= sNewChannelName;
						objBdChannel.ChannelBit.Name	= sNewChannelName;
						if (sNewChannelName.Length == 0)
						{
							objBdChannel.DisplayAttr	= Enums.ShowChannelBy.PROBE;
							objBdChannel.DisplayName	= sHardName;
							m_aChannelNames[i]			= sHardName;
						}			
						// A name that needs truncating keeps its full text in m_aChannelNamesDup
						// for the tool tip, and the truncated text is what is shown.
						if (TrancateName(m_aChannelNames[i]))
						{
							m_aChannelNamesDup[i]	= m_aChannelNames[i];
							m_aChannelNames[i]		= GetTruncatedString(m_aChannelNames[i]);
						}

						// Only rows inside the visible window get a label update. For example,
						// with start 4 and 8 visible rows, i = 6 updates label 2 and i = 12
						// updates nothing.
						if ((i < m_nStartChanIndex) || (i >= m_nStartChanIndex + m_nMaxChannelsToShow)) // Lies in between
							break;
						m_aChannelLabels[i - m_nStartChanIndex].Text = m_aChannelNames[i];
						break;
					}
				}
			}

		}

		private void contextGoto_Click(object sender, System.EventArgs e)
		{
			GotoClock();
			contextSample.Enabled	= false;
		}

		// This checks whether the zooming can advance
		public bool ZoomFurther()
		{
			// Zooming can continue only while the visible samples lie inside the analysis range,
			// with both ends inclusive. For example, analysis 0..1000 and visible 100..900 return
			// true.
			if ((m_nEndSampleVisible <= m_nStopAnalysisSample) &&
					(m_nStartSampleVisible >= m_nStartAnalysisSample))
				return true;
			return false;
		}

		/// <summary>
		/// Detaches the service, group-name and channel-name handlers from the current objects
		/// before DefaultWindow(false) runs.
		/// </summary>
		public void Default()
		{
			m_bIsDefaulted	= false;
			UnRegisterAutoDeskewServiceEvents();			
			UnRegisterGroupNameChangeEvent();
			UnRegisterNameChangeEvent();
			DefaultWindow(false);
			return;
		}

		public void SetWavePanelToScaleOffset()
		{
			int				nSHWStartsAt				= MainArea.Left;
			int				nClockStartsAtX				= HeaderPanel.Left;
		}


		public void SetControls()
		{
			// The row height is 60% of the scale panel height, so a height of 50 gives 30. The SHV
			// combo area is twice the DVW one.
			m_nRowHeight				= (int) (0.6f*ScalePanel.Height);
			m_nChannelAreaWidth			= ChannelHeaderPanel.Width;
			m_nComboAreaWidthForDVWA	= SHWPanel.Width;
			m_nComboAreaWidthForSHVA	= m_nComboAreaWidthForDVWA*2;


			SHVHoldPanel.Size			= new Size(m_nComboAreaWidthForDVWA, ScalePanel.Height);
			SHVSetupPanel.Size			= new Size(m_nComboAreaWidthForDVWA, ScalePanel.Height);
		}

		// Manages AfterOk of Properties Dialog
		public void ApplyProperties(BusDeskew.Dialogs.BdPropertiesDlg p_objPropDlg)
		{
			// The clock mode and graticule brush are applied before GetCurrentSHW. If the
			// exception flag is set, the method returns there and the show flags and colours keep
			// their old values.
			m_sCurrentClockingName		= p_objPropDlg.ClockModeString;
			CSHW.Text					= "Current Sample Point (" + m_sCurrentClockingName + " Clocking Mode)";
			m_objCurrentClockingMode	= p_objPropDlg.ClockMode;
			m_objGraticuleBrush			= new SolidBrush(p_objPropDlg.GraticuleColor);
			
			// To reset SHW
			GetCurrentSHW();
			if (m_bExceptionOccured) return;

			m_bShowDVW				= p_objPropDlg.ShowDVW;
			m_bShowSSHW				= p_objPropDlg.ShowSSHW;
			m_bShowSHVW				= p_objPropDlg.ShowSHVW;
			m_bShowGraticule		= p_objPropDlg.ShowGraticule;
			m_bShowCSHW				= p_objPropDlg.ShowCSHW;
			m_bShowInvalidRegion	= p_objPropDlg.ShowInvalidRegion;


			// In custom mode the dialog colours go into the swatch controls, and the custom fields
			// are then read back from those swatches so both hold the same values. Otherwise only
			// the graticule colour and the setup's ShowSHVW change, and the legend bar is rebuilt.
			if (IsCustomMode)	// Apply it to Custom (techie) setup
			{
				m_objGratColor						= p_objPropDlg.GraticuleColor;
				colorInvalid.BackColor				= p_objPropDlg.InvalidColor;
				colorDVW.BackColor					= p_objPropDlg.DVWColor;
				colorSHVW.BackColor					= p_objPropDlg.SHVWColor;
				colorCSHW.BackColor					= p_objPropDlg.CSHWColor;
				colorSSHW.BackColor					= p_objPropDlg.SSHWColor;

				m_sCurrentClockingName				= p_objPropDlg.ClockModeString;
				CSHW.Text							= "Current Sample Point (" + m_sCurrentClockingName + " Clocking Mode)";

				m_objCustomDVWColor					= colorDVW.BackColor;
				m_objCustomSHVWColor				= colorSHVW.BackColor;
				m_objCustomCSHWColor				= colorCSHW.BackColor;
				m_objCustomInvalidRegionColor		= colorInvalid.BackColor;
				m_objCustomSSHWColor				= colorSSHW.BackColor;
				m_objCustomGratColor				= m_objGratColor;
				m_sPropClockMode					= m_sCurrentClockingName;
				

				if (m_objCustomSetup != null)
				{
					m_objCustomSetup.ShowSHVW		= m_bShowSHVW;
				}
				UpdateResultsArea();
			}
			else				// Translate it to some attributes (modest) setup
			{
				m_objGratColor						= p_objPropDlg.GraticuleColor;

				if (m_objBdSetup != null)
				{
					m_objBdSetup.ShowSHVW			= m_bShowSHVW;
				}
				InitializeLegendBar();
			}
		}

		/// <summary>
		/// Snapshots the instrument and the setup: a copied setup outside custom mode, or the
		/// config and setting strings in custom mode. Each channel's DVW array is stored under its
		/// hardware name, so GetPrevDVWList can match probes even if the channel order changes. The
		/// arrays are stored by reference.
		/// </summary>
		public void SaveDVWResults()
		{
			int			nLength				= 0;
		
			m_objPrevInstrument				= m_objInstrument;
			if (!IsCustomMode)
			{
				m_objPrevBdSetup				= new BusDeskew.Model.BdBusDeskewSetup();
				m_objPrevBdSetup.Copy(m_objBdSetup);
			}
			else
			{
				m_sPrevCustomConfig				= m_sCurrentCustomConfig;
				m_sPrevCustomSetting			= m_sCurrentCustomSetting;
			}
			
			// To check whether the channel list is as same as before
			nLength							= m_aChannelsForAnalysis.Length;
			m_aPrevDVWList					= new BusDeskew.Model.DVWData[nLength];
			
			for (int i=0; i<nLength; i++)
			{
				BusDeskew.Model.DVWData	objDVWData		= new BusDeskew.Model.DVWData();
				objDVWData.ProbeName			= m_aChannelsForAnalysis[i].HardwareName;
				objDVWData.DVWList				= (TpiNet.TimeRange[]) m_aDVWList[i];
				m_aPrevDVWList[i]				= objDVWData;
			}
		}

		/// <summary>
		/// Saved results apply only to an equal instrument and either the same setup name or the
		/// same custom config (ordinal) and setting. A missing saved instrument or saved setup
		/// gives false.
		/// </summary>
		public bool IsPrevResultValidForThisSetup()
		{
			if (m_objPrevInstrument == null) return false;
			if (m_objPrevInstrument.Equals(m_objInstrument))
			{
				if (!IsCustomMode)
				{
					if (m_objPrevBdSetup == null) return false;
					if (m_objPrevBdSetup.SetupName.Equals(m_objBdSetup.SetupName))
						return true;
				}
				else
				{
					if (string.CompareOrdinal(m_sPrevCustomConfig, m_sCurrentCustomConfig) == 0 &&
						m_sPrevCustomSetting == m_sCurrentCustomSetting)
						return true;
				}
			}
			return false;
		}
		
		public bool CompareAnalysisSetup()
		{
			// Returns true only when the analysis quality and both range endpoints match. This
			// reads m_objPrevBdSetup, which SaveDVWResults fills only outside custom mode.
			if (m_objPrevBdSetup.AnalysisSetup.DVWSetup.AnalysisQuality == m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisQuality)
			{
				if (m_objPrevBdSetup.AnalysisSetup.DVWSetup.AnalysisRange.Time1 == m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisRange.Time1)
				{
					if (m_objPrevBdSetup.AnalysisSetup.DVWSetup.AnalysisRange.Time2 == m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisRange.Time2)
					{
						return true;
					}
				}
			}
			return false;
		}


		public bool CompareClockSetup()
		{
			// Clock definitions are compared ordinally, so differences in case or culture count as
			// a change.
			if (string.CompareOrdinal(m_objPrevBdSetup.ClockSetup.ClockDefn, m_objBdSetup.ClockSetup.ClockDefn) == 0)
					return true;
			return false;
		}


		/// <summary>
		/// Sets m_bExceptionOccured, detaches the service events and shows a warning. InvalidClock
		/// gets the clock message, BusOrProbeNotFound and InsufficientState share the bad-channel
		/// message, and any other reason shows the exception's own text.
		/// </summary>
		public void HandleBusServiceException(Zalrotor.LogicAnalyzer.TpiNet.BusServiceException e)
		{
			System.Windows.Forms.MessageBoxIcon icon = System.Windows.Forms.MessageBoxIcon.Warning;

			// Set the flag
			m_bExceptionOccured = true;
			// Remove the handler if it exists
			UnRegisterAutoDeskewServiceEvents();

			switch (e.Reason)
			{
				case (TpiNet.BusServiceExceptionReason.InvalidClock) :
					// The Clock has been deleted or the clocking mode has changed incompatibly
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_INIT, 0, System.Windows.Forms.MessageBoxButtons.OK, icon,
										System.Windows.Forms.MessageBoxDefaultButton.Button1);
					break;
				case (TpiNet.BusServiceExceptionReason.BusOrProbeNotFound) :
					// The attached probe cannot hold the group due to probe loading
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BAD_CHANNEL, 0, System.Windows.Forms.MessageBoxButtons.OK, icon,
										System.Windows.Forms.MessageBoxDefaultButton.Button1);
					break;
				case (TpiNet.BusServiceExceptionReason.InsufficientState) :
					// Unable to execute command due to insufficient state in instrument.
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BAD_CHANNEL, 0, System.Windows.Forms.MessageBoxButtons.OK, icon,
										System.Windows.Forms.MessageBoxDefaultButton.Button1);
					break;
				default :
					// Some other problem happened. Display the automatically generated message
					CmErrorManager.Show(e.Message, 0, System.Windows.Forms.MessageBoxButtons.OK, icon,
										System.Windows.Forms.MessageBoxDefaultButton.Button1);
					break;
			}
		}


		/// <summary>
		/// Takes the windows that tie for the largest Time1 + Time2 and folds them pairwise. At
		/// each step it keeps whichever has the smaller absolute FindMidPoint, and on a tie the
		/// earlier one wins. An empty list returns a default TimeRange.
		/// </summary>
		public TpiNet.TimeRange FindDVWOfInterest(int p_nChanIndex)
		{
			TpiNet.TimeRange	objMidWindow				= new TpiNet.TimeRange();
			ArrayList			aLargestDVWList				= new ArrayList();
			TpiNet.TimeRange	objTimeRange				= new TpiNet.TimeRange();
			int					nTotalFound					= 0;

			GetLargestDVWList(ref aLargestDVWList, p_nChanIndex);
			nTotalFound				= aLargestDVWList.Count;

			for (int i=0; i<nTotalFound; i++)
			{
				if (i == 0) objTimeRange		= (TpiNet.TimeRange)aLargestDVWList[i];
				objMidWindow			= FindDVWCloserToClockEdge(objTimeRange, (TpiNet.TimeRange)aLargestDVWList[i]);
				objTimeRange			= objMidWindow;
			}
			return objMidWindow;
		}

		/// <summary>
		/// Makes two passes: the first counts the windows that pass IsValidDVW, and the second
		/// copies them with their sums. Every window whose sum equals the maximum is appended, so
		/// (2,3), (1,4), (0,2) append the first two. A null list or no valid window appends
		/// nothing, and the caller's list is never cleared.
		/// </summary>
		public void GetLargestDVWList(ref ArrayList p_aLargestDVWList, int p_nChanIndex)
		{
			decimal				nLargestDVW				= 0;
			int					nTotalFound				= 0;
			TpiNet.TimeRange[]	aTimeRngList;			
			TpiNet.TimeRange[]	aMidWindows;
			int					nFound					= 0;
			decimal[]			arrSumOfDVWs;

			TpiNet.TimeRange	objTimeRange			= new TpiNet.TimeRange(0, 0);

			aTimeRngList		= (TpiNet.TimeRange[])m_aDVWList[p_nChanIndex];
			if (aTimeRngList == null) return;
			nTotalFound			= aTimeRngList.Length;
			decimal				nTimePeriod1			= 0.0m;
			decimal				nTimePeriod2			= 0.0m;

			for (int j=0; j<nTotalFound; j++)
			{
				nTimePeriod1		= aTimeRngList[j].Time1;
				nTimePeriod2		= aTimeRngList[j].Time2;
				if (IsValidDVW(nTimePeriod1, nTimePeriod2))
					nFound++;
			}

			if (nFound == 0) return;

			aMidWindows				= new TpiNet.TimeRange[nFound];
			arrSumOfDVWs			= new decimal[nFound];

			for (int i=0, k=0; ((i<nTotalFound)&&(k<nFound)); i++)
			{
				nTimePeriod1		= aTimeRngList[i].Time1;
				nTimePeriod2		= aTimeRngList[i].Time2;
				if (IsValidDVW(nTimePeriod1, nTimePeriod2))
				{
					aMidWindows[k]		= aTimeRngList[i];
					arrSumOfDVWs[k]		= nTimePeriod1 + nTimePeriod2;
					k++;
				}
			}

			nLargestDVW		= arrSumOfDVWs[0];

			for (int i=1; i<nFound; i++)
			{
				if (nLargestDVW < arrSumOfDVWs[i])
					nLargestDVW		= arrSumOfDVWs[i];
			}

			for (int i=0; i<nFound; i++)
			{
				if (nLargestDVW == arrSumOfDVWs[i])
					p_aLargestDVWList.Add(aMidWindows[i]);
			}
		}


		public TpiNet.TimeRange FindDVWCloserToClockEdge(TpiNet.TimeRange p_objFirstDVW, TpiNet.TimeRange p_objSecondDVW)
		{
			TpiNet.TimeRange	objMidWindow				= new TpiNet.TimeRange();
			int					nMid						= 0;
			int					nMid2						= 0;

			objMidWindow					= p_objFirstDVW;

			// The midpoints are truncated to int before their absolute values are compared. For
			// example, -300 and 200 compare as 300 > 200, so the second window is returned.
			nMid							= (int) FindMidPoint(p_objFirstDVW);
			nMid2							= (int) FindMidPoint(p_objSecondDVW);
			if (nMid2 < 0) nMid2			= -nMid2;
			if (nMid < 0) nMid				= -nMid;
			if (nMid <= nMid2)
			{
				objMidWindow				= p_objFirstDVW;
			}
			else
			{
				objMidWindow				= p_objSecondDVW;
			}
			return objMidWindow;		
		}

		/// <summary>
		/// Loads m_nSHIncrement from the instrument when it is zero. The cast applies only to the
		/// sum before dividing. For Time1 = -1000, Time2 = 2000 and increment 500: 1000 / 500 + 1 =
		/// 3, and -1000 - (3 / 2) * 500 = -1500.
		/// </summary>
		public decimal FindMidPoint(TpiNet.TimeRange p_objRange)
		{
			decimal		nReturnVal				= 0;
			int			nMidOfMid				= 0;

			if ((m_nSHIncrement == 0) && (m_objInstrument != null))
				m_nSHIncrement					= m_objInstrument.SHIncrement;

			nMidOfMid						= (int) (p_objRange.Time1 + p_objRange.Time2)/m_nSHIncrement + 1;
			nReturnVal						= p_objRange.Time1 - nMidOfMid/2*m_nSHIncrement;
			
			// Even step counts with a negative result shift by one increment. For -500 and 1000 at
			// 500: the count is 2, so -500 - 500 = -1000, then -1000 + 500 gives -500.
			if ((nMidOfMid % 2 == 0) && (nReturnVal < 0))
				nReturnVal					= nReturnVal + m_nSHIncrement;
				
			return nReturnVal;
		}

		/// <summary>
		/// Appends one saved list per current analysis channel in channel order. The entries line
		/// up with channel indices only if m_aDVWList starts empty.
		/// </summary>
		public void GetPrevResults()
		{
			int			i								= 0;
			int			nNumChannels					= 0;

			if (m_aPrevDVWList == null) return;

			if (!IsPrevResultValidForThisSetup()) return;

			nNumChannels		= m_aChannelsForAnalysis.Length;
			for (i=0; i<nNumChannels; i++)
			{
				GetPrevDVWList(i, m_aChannelsForAnalysis[i].HardwareName);
			}
		}


		public void GetPrevDVWList(int p_nCurChanIndex, string p_sProbeName)
		{
			// The first saved entry with the same hardware name wins, and no match appends null.
			int				nPrevLength				= m_aPrevDVWList.Length;
			TpiNet.TimeRange[]	objWindowList			= null;
			
			for (int j=0; j<nPrevLength; j++)
			{
				if (string.CompareOrdinal(p_sProbeName, m_aPrevDVWList[j].ProbeName) == 0)
				{
					objWindowList			= m_aPrevDVWList[j].DVWList;
					break;
				}
			}
			m_aDVWList.Add(objWindowList);

			// The list is appended before the suggested window is computed for this index. A
			// suggestion of (0, 0) falls back to the current SHW.
			TpiNet.TimeRange		objDVW				= GetSuggestedSHWindow(p_nCurChanIndex);
			if (objDVW.Time1 == 0 && objDVW.Time2 == 0)
			{
				m_aSuggestedSHW[p_nCurChanIndex]		= m_aCurrentSHW[p_nCurChanIndex];
			}
			else
				m_aSuggestedSHW[p_nCurChanIndex]		= objDVW;
		}

		//Handlers to Handle Zoom IN/Out
		private void menuZoomIn_Click(object sender, System.EventArgs e)
		{
			ZoomIn();
		}

		private void menuZoomOut_Click(object sender, System.EventArgs e)
		{
			ZoomOut();
		}

		private void menuZoomPrev_Click(object sender, System.EventArgs e)
		{
			ZoomPrevious();
		}

		/// <summary>
		/// Pops the last saved zoom factor and sets Zoom In/Out against the max and min. The
		/// matching start-sample entry is removed at the same index. Pixels per step become init ×
		/// initial factor + factor, so init 10, initial 2 and factor 3 give 23 with a correction of
		/// -12.
		/// </summary>
		public void ZoomPrevious()
		{
			int		nLength				= 0;

			if (m_aChannelsForAnalysis	== null) return;
			nLength						= m_aPrevZoomFactorList.Count;
			if (nLength <= 0) return;

			m_nZoomFactor					= (int) m_aPrevZoomFactorList[nLength - 1];

			if (m_nZoomFactor < m_nMaxZoom)
				EnableZoomIn(true);
			else
				EnableZoomIn(false);
			if (m_nZoomFactor > m_nMinZoom)
				EnableZoomOut(true);
			else
				EnableZoomOut(false);

			m_aPrevZoomFactorList.RemoveAt(nLength - 1);
			m_aPrevZoomStartSample.RemoveAt(nLength - 1);
			// This scales it
			m_nPixelsPerStep				= m_nInitPixelsPerStep * m_nInitialZoomFactor;
			m_nZoomFactorCorrection			= 0;
			m_nPixelsPerStep				= m_nPixelsPerStep + m_nZoomFactor;
			m_nZoomFactorCorrection			= m_nZoomFactor * -4;
	
			ScalePanel.Invalidate();
			UpdateResultsArea();
			// Zoom Previous is disabled once the saved stack is empty.
			nLength					= m_aPrevZoomFactorList.Count;
			if (nLength <= 0)
				EnableZoomPrev(false);
		}

		private void menuItem16_Click(object sender, System.EventArgs e)
		{
			// Unlike contextGoto_Click, this leaves the sample menu item enabled.
			GotoClock();
		}

		public void DefaultLegendBar()
		{
			InitializeLegendBar();
		}

		private void menuZoomAll_Click(object sender, System.EventArgs e)
		{
			ZoomAll();
		}

		public void UnRegisterNameChangeEvent()
		{
			int			nLength				= 0;

			if (m_aChannelsForAnalysis == null) return;
			nLength						= m_aChannelsForAnalysis.Length;
			for (int i=0; i<nLength; i++)
			{
				// A new delegate for the same method removes the one attached earlier. Removing a
				// handler that was never attached has no effect.
				m_aChannelsForAnalysis[i].NameChanged -= new Zalrotor.LogicAnalyzer.Common.ObjectEventHandler(ChannelNameChanged);
			}
		}

		public void ShiftScrollBar(bool p_bShift)
		{
			if (p_bShift)
			{
				ScrollPanel.DockPadding.Bottom	= 0;
				return;
			}
			ScrollPanel.DockPadding.Bottom	= 0;
		}

		// Menu Handler
		private void conMenu_Popup(object sender, System.EventArgs e)
		{
		}

	
		/// <summary>
		/// Stops recursion: handling the exception unregisters again, and a second failure inside
		/// that returns here. This gives at most one nested message.
		/// </summary>
		private bool m_bInUnRegisterHandler = false;

		public void UnRegisterAutoDeskewServiceEvents()
		{
			try
			{
				// The null checks let this run before the timer or bus service exists.
				if (m_objTimer != null)
				{
					m_objTimer.Elapsed		-= new System.Timers.ElapsedEventHandler(OnTimer);
				}

				if (m_objBdS != null)
				{
					m_objBdS.DVWStopped		-= m_hAnalysisStoped;
					m_objBdS.SHVStopped		-= m_hAnalysisStoped;
				}
			}
			catch (Zalrotor.LogicAnalyzer.TpiNet.BusServiceException e)
			{
				if (m_bInUnRegisterHandler) return;
				m_bInUnRegisterHandler = true;
				try
				{
					HandleBusServiceException(e);
				}
				finally
				{
					m_bInUnRegisterHandler = false;
				}
			}
		}

		// Catching Keys
		private void BdBusDeskewWindow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control)
				m_bCtrlKeyPressed	= true;
			vScrollBar.GotFocus				+= new System.EventHandler(ScrollBarFocussed);
			hScrollBar.GotFocus				+= new System.EventHandler(ScrollBarFocussed);

			if (e.Control)
			{
				switch (e.KeyCode)
				{
					case (Keys.I) :
						ZoomIn();
						break;
				
					case (Keys.U) :
						ZoomOut();
						break;
				
					case (Keys.A) :
						DoAnalysis();
						break;
				
					default :
						break;
				}

				if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown ||
					e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
				{
					SetHScrollBarValue(e);
					return;
				}
			}

			if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown ||
				e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				SetVScrollBarValue(e);
				return;
			}
		}

		// End BusDeskewWindow.Event Handling Functions
	}
}
