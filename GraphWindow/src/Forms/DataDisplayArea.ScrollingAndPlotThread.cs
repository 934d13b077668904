/*
 * Keeps the display area's mark bars, scroll bars, zoom state and background plotting in step with
 * the series, property and mark managers. Saved marks are pushed to both the top and the left mark
 * bars. Scroll-bar ranges are derived from the axis ranges and the pixels per division, and zoom
 * rectangles rewrite the axis minimum, maximum and per-division values. InvokePlotting hands
 * drawing to a worker thread running PlotSeriesData, which calls InvokePlotting again when
 * Operation is Plot and m_bOperationAbort is clear. The plot and min/max threads,
 * m_bOperationAbort, m_bWaitingForUpdateMinMax and m_objOperationStoppedEvent are the state shared
 * between the UI-side calls and those threads.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using CommLib;
using CommLib.Enums;

using Marks;


using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.PlugIn;
using Zalrotor.LogicAnalyzer.Common;



using GraphWindow.Controls;
using GraphWindow.Model;

namespace GraphWindow.Forms
{
	public partial class DataDisplayArea : System.Windows.Forms.UserControl
		
	{
		#region Public Methods
		/// <summary>
		/// Replays every loaded mark onto the bars. Plain Mark entries are created anew on both
		/// bars and registered in the manager. Other types are looked up by name on the top bar and
		/// only restyled, and only Cursor marks are also repositioned. The active cursor is chosen
		/// last, so it is set even when the loaded list is empty.
		/// </summary>
		public void UpdateLoadedMarks()
		{
			int nMarkId = -1;
			GwMark objMark = null;

			int nLMCount = m_objGwMarksManager.m_aLoadedMarks.Count;
			for(int nCount = 0; nCount < nLMCount; nCount++)
			{
				objMark = (GwMark)m_objGwMarksManager.m_aLoadedMarks[nCount];
				if (objMark != null)
				{
					MarkTypes eMarkType = objMark.Type;

					switch(eMarkType)
					{
						case MarkTypes.Mark: 
							// Only the top bar's returned id is kept: the left bar's AddMark
							// result is discarded, and the manager records the mark under the top
							// bar's id.
							nMarkId = m_cTopMarkBarCtrl.AddMark(objMark.MarkName, MarkTypes.Mark, objMark.MarkXpos, objMark.MarkColor, objMark.ShowHairLine);
							m_cLeftMarkBarCtrl.AddMark(objMark.MarkName, MarkTypes.Mark, objMark.MarkYpos, objMark.MarkColor, objMark.ShowHairLine);
							m_objGwMarksManager.CreateUserDefinedMark(objMark.MarkName, objMark.MarkColor, nMarkId, objMark.MarkXpos, objMark.MarkYpos, objMark.ShowHairLine);
							
							break;
						default: 
							// Matching is by name and type on the top bar alone, and the same id
							// is then used on the left bar. -1 means not found, and that loaded
							// entry is skipped without any change.
							nMarkId = m_cTopMarkBarCtrl.IsMarkFound(objMark.MarkName, eMarkType);
							if (nMarkId != -1)
							{
								m_cTopMarkBarCtrl.SetColor(nMarkId, objMark.MarkColor);
								m_cTopMarkBarCtrl.SetShowHairline(nMarkId, objMark.ShowHairLine);
								
								// Only Cursor marks take their saved data position back; other
								// built-in marks keep their position and just get colour and
								// hairline settings.
								if (eMarkType == MarkTypes.Cursor)
								{
									m_cTopMarkBarCtrl.SetMarkDataValue(nMarkId, objMark.MarkXpos);
								} 
								Trace.WriteLine("UpdateLoadedMark:Load pos for Top Mark:" + objMark.MarkName + " " + objMark.MarkXpos  + "," + objMark.MarkYpos );
								m_cLeftMarkBarCtrl.SetColor(nMarkId, objMark.MarkColor);
								m_cLeftMarkBarCtrl.SetShowHairline(nMarkId, objMark.ShowHairLine);
							
								if (eMarkType == MarkTypes.Cursor)
								{
									m_cLeftMarkBarCtrl.SetMarkDataValue(nMarkId, objMark.MarkYpos);
								} 
								Trace.WriteLine("UpdateLoadedMark:Load pos for Left Mark:" + objMark.MarkName + " " + objMark.MarkXpos  + "," + objMark.MarkYpos );
							
								// The manager's entry for this id takes all four saved values,
								// both positions included, even for non-Cursor types whose bar
								// positions were left unchanged.
								GwMark objUserMark = m_objGwMarksManager.GetMarkById(nMarkId);	

								objUserMark.MarkColor = objMark.MarkColor;
								objUserMark.ShowHairLine = objMark.ShowHairLine;
								objUserMark.MarkXpos = objMark.MarkXpos;
								objUserMark.MarkYpos = objMark.MarkYpos;
							}
						break;
					}	   
				}
			}
			// m_bActiveCursor true selects Cursor1 and false selects Cursor2, and the choice is
			// applied to both bars.
			if (m_objGwMarksManager.m_bActiveCursor)
			{
				m_cTopMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor1);
				m_cLeftMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor1);
			}	
			else
			{
				m_cTopMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor2);
				m_cLeftMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor2);
			}
		}
		
		public void UnLockMarks()
		{
			m_cTopMarkBarCtrl.UnLockMarks();
			m_cLeftMarkBarCtrl.UnLockMarks();
		}	

		/// <summary>
		/// Places the two cursors at the zoom-rectangle corners, subtracting 17 from X and 4 from Y
		/// before passing them on. For example, m_nZoomX1 = 117 puts Cursor1 at 100 on the top bar.
		/// </summary>
		public void SetMarkPosition()
		{
			m_cTopMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor1, m_nZoomX1 - 17);
			m_cTopMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor2, m_nZoomX2 - 17);
			m_cLeftMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor1, m_nZoomY1 - 4);
			m_cLeftMarkBarCtrl.SetMarkPosition(m_objGwMarksManager.Cursor2, m_nZoomY2 - 4);
		}

		/// <summary>
		/// Moves the currently selected mark to m_nXPos on the top bar and m_nYPos on the left bar,
		/// using the same id on both.
		/// </summary>
		public void SetTopLeftMarkPosition()
		{
			m_cTopMarkBarCtrl.SetMarkPosition(m_nSelectedMarkID, m_nXPos);
			m_cLeftMarkBarCtrl.SetMarkPosition(m_nSelectedMarkID, m_nYPos);
		}	
		public void SetActiveCursor1()
		{
			m_cTopMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor1);
			m_cLeftMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor1);
		}
		public void SetActiveCursor2()
		{
			m_cTopMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor2);
			m_cLeftMarkBarCtrl.SetActiveCursor(m_objGwMarksManager.Cursor2);
		}
		/// <summary>
		/// Only stores the reference; the ref parameter is read here and never reassigned.
		/// </summary>
		public void SetAcquisitionDataObject(ref IAcquisitionData p_iAcquisitionData)
		{
			m_iAcquisitionData = p_iAcquisitionData;
		}
		
		/// <summary>
		/// StartOperation and EndOperation both clear m_bOperationAbort; in this file only
		/// AbortOperation sets it. The replot check at the end of PlotSeriesData reads this flag.
		/// </summary>
		public void StartOperation()
		{
			m_bOperationAbort = false;
		}

		public void EndOperation()
		{
			m_bOperationAbort = false;
		}
		
		/// <summary>
		/// Sets the abort flag, unregisters the plugin's idle-time plot hook and unblocks the run
		/// through the plugin support object.
		/// </summary>
		public void AbortOperation(AbortReason p_eAbortReason)
		{
			m_bOperationAbort = true;
			GraphWindowForm.GraphPluGinRef.UnregisterSystemIdleForPlot();
			HelpTopic.PluginSupport.UnblockRun(GraphWindowForm.GraphPluGinRef);		
		}
		
		public void SetDataForScrollBars()
		{
			int nSeriesCount = m_objGwSeriesManager.GetSeriesCount();
			// With no series, or no data in any single series, the bars fall back to value 0 and
			// maximum 100, the domain controls are reset, and no range is computed.
			if (nSeriesCount <= 0 || !m_objGwSeriesManager.IsDataAvailableInSingleSeries())
			{
				HScrollValue = 0;
				VScrollValue = 0;
				HScrollMax = 100;
				VScrollMax = 100;
				HScrollLargeChange = HScrollMax;
				VScrollLargeChange = VScrollMax + 1;
				GraphWindowForm.ResetDomainCtrls();
				return;
			}

			double dPictureAreaReq = 0;
			double dScrollBarValNow = 0;
			double dPictureAreaReqVert = 0;
			double dScrollBarValNowVert = 0;
			double dXActualRange = 0;
			double dYActualRange = 0;
			
			try
			{
				GwDataManager objGwDataManager = m_objGwComponentManager.GetGwDataManager();

				// When either axis limit is negative, the range is max(axis max, m_dXRange) minus
				// min(0, axis min). For example, m_dXRange 1000, min -200 and max 500 give 1000 +
				// 200 = 1200. When both limits are non-negative, the subtracted term is 0, so the
				// range is m_dXRange.
				if (m_objGwProperties.XaxisMaxValue < 0 ||
					m_objGwProperties.XaxisMinValue < 0)
				{
					dXActualRange = (m_objGwProperties.XaxisMaxValue > m_dXRange ? 
						m_objGwProperties.XaxisMaxValue : 
						m_dXRange) - ( 0 < m_objGwProperties.XaxisMinValue ? 
						0 : 
						m_objGwProperties.XaxisMinValue);
				}
				else
				{
					dXActualRange = m_dXRange - ( 0 < m_objGwProperties.XaxisMinValue ? 
						0 : 
						m_objGwProperties.XaxisMinValue);
				}

				if (m_objGwProperties.YaxisMaxValue < 0 ||
					m_objGwProperties.YaxisMinValue < 0)
				{
					dYActualRange = (m_objGwProperties.YaxisMaxValue > m_dYRange ? 
						m_objGwProperties.YaxisMaxValue : 
						m_dYRange) - (0 < m_objGwProperties.YaxisMinValue ? 
						0 : 
						m_objGwProperties.YaxisMinValue);
				}
				else
				{
					dYActualRange = m_dYRange - (0 < m_objGwProperties.YaxisMinValue ? 
						0 : 
						m_objGwProperties.YaxisMinValue);
				}

				// Converts data range to pixels as round(range / valuePerDiv * pixelsPerDiv). For
				// example, 1200 / 100 * 50 = 600 pixels, which then becomes the scroll maximum.
				m_dXTotalPicAreaReq = Math.Round(dXActualRange / m_objGwProperties.XaxisValuePerDiv * m_nXPixelPerDiv);
				m_dYTotalPicAreaReq = Math.Round(dYActualRange/ m_objGwProperties.YaxisValuePerDiv * m_nYPixelPerDiv);

				HScrollPictureAreaReq = m_dXTotalPicAreaReq;
				VScrollPictureAreaReq = m_dYTotalPicAreaReq;
				
				HScrollMax = (ulong)m_dXTotalPicAreaReq;
				// When the content fits within the picture box, the large change is the box width
				// plus one, so it exceeds the whole scroll range; otherwise one page equals one
				// box width.
				if (m_dXTotalPicAreaReq <= DisplayAreaPictureBoxWidth)
				{
					HScrollLargeChange = (DisplayAreaPictureBoxWidth + 1);
				}
				else
				{
					HScrollLargeChange = DisplayAreaPictureBoxWidth;
				}
				
				dPictureAreaReq = HScrollMax;
				dScrollBarValNow = HScrollValue;

				m_cHorizontalScrollBar.AdjustValue(dPictureAreaReq, dScrollBarValNow);

				// One small step is 1 when a division is worth 40 or more units. Otherwise it is
				// pixelsPerDiv / valuePerDiv; for example, 50 px per division at 10 units per
				// division gives 5.
				HScrollSmallChange = (m_objGwProperties.XaxisValuePerDiv >= 40 ? 1 : m_nXPixelPerDiv / m_objGwProperties.XaxisValuePerDiv);
				VScrollMax = (ulong)m_dYTotalPicAreaReq;
				if (m_dYTotalPicAreaReq <= DisplayAreaPictureBoxHeight)
				{
					VScrollLargeChange = (DisplayAreaPictureBoxHeight + 1);
				}
				else
				{
					VScrollLargeChange = DisplayAreaPictureBoxHeight;
				}
				dPictureAreaReqVert = VScrollMax;
				dScrollBarValNowVert = VScrollValue;

				m_cVerticalScrollBar.AdjustValue(dPictureAreaReqVert, dScrollBarValNowVert);

				VScrollSmallChange = (m_objGwProperties.YaxisValuePerDiv >= 40 ? 1 : m_nYPixelPerDiv / m_objGwProperties.YaxisValuePerDiv);
		  
				m_cVerticalScrollBar.InitOnce();
				
				// If the whole range is narrower than the box, the value is forced back to 0 so
				// the view starts at the origin.
				if (DisplayAreaPictureBoxWidth > (int)HScrollMax)
				{
					HScrollValue = 0;
				}
				if (DisplayAreaPictureBoxHeight > (int)VScrollMax)
				{
					VScrollValue = 0;
				}
			}
			catch
			{
				// Any exception is only traced, so the bars keep whatever values were assigned
				// before the failure.
				Trace.WriteLine("Exception - GwGraphWindowFormForm::SetDataForScrollBars");
			} 
		   
			
		}

		/// <summary>
		/// Keyboard scrolling: when the bar actually moves, the normal scroll handler is run with
		/// the bar's new value. Up maps to SmallIncrement and down to SmallDecrement. Only the
		/// vertical pair sets m_bKeyDownScroll. These methods always return 0.
		/// </summary>
		public long UpScroll()
		{
			if (m_cVerticalScrollBar.UpScroll())
			{
				m_bKeyDownScroll = true;
				m_cVerticalScrollBar_Scroll(m_cVerticalScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, (int)m_cVerticalScrollBar.Value));
			}
			
			return 0;
		}

		public long DownScroll()
		{

                if (m_cVerticalScrollBar.DownScroll())
                {
                    m_bKeyDownScroll = true;
                    m_cVerticalScrollBar_Scroll(m_cVerticalScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, (int)m_cVerticalScrollBar.Value));
                }
         
			return 0;
		}
		/// <summary>
		/// Horizontal counterpart: left maps to SmallDecrement and right to SmallIncrement, and
		/// m_bKeyDownScroll is not touched.
		/// </summary>
		public long LeftScroll()
		{
			if (m_cHorizontalScrollBar.LeftScroll())
			{
				m_cHorizontalScrollBar_Scroll(m_cHorizontalScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, (int)m_cHorizontalScrollBar.Value));
			}
			
			return 0;
		}
		public long RightScroll()
		{
			if (m_cHorizontalScrollBar.RightScroll())
			{
				m_cHorizontalScrollBar_Scroll(m_cHorizontalScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, (int)m_cHorizontalScrollBar.Value));
			}
			
			return 0;
		}

		/// <summary>
		/// Maps a data value to a scroll position as (Max - Minimum) * ((value - mid) / m_dXRange),
		/// clamped to the bar range. Negative values are first shifted up by |axis min|. In centre
		/// mode, mid is half the visible span, so the value lands mid-screen. For example, Max 600,
		/// Minimum 0, range 1200 and value 300 give 150.
		/// </summary>
		public void HScrollToDataValue(double p_dValue, bool p_bScrollToCentreScreen, bool p_bRedrawFlag, bool p_bUserSettings)
		{
			int nCursorID = -1;
			double dMid = 0;
			double dOldScrollValue = 0;
			if (p_dValue < 0)
				p_dValue += Math.Abs(m_objGwProperties.XaxisMinValue);

			if (p_bScrollToCentreScreen)
				dMid = ((m_objGwProperties.XaxisMaxValue - m_objGwProperties.XaxisMinValue) / 2);

			dOldScrollValue = ((HScrollMax - ((ScrollBar)m_cHorizontalScrollBar).Minimum) * ((p_dValue - dMid) / m_dXRange));

			if (dOldScrollValue < ((ScrollBar)m_cHorizontalScrollBar).Minimum)
				dOldScrollValue = ((ScrollBar)m_cHorizontalScrollBar).Minimum;

			if (dOldScrollValue > HScrollMax)
				dOldScrollValue = HScrollMax;

			// Adding 0.49 before rounding pushes most fractional positions to the next whole
			// pixel; for example, 150.2 becomes 151.
			HScrollValue =  Math.Round(dOldScrollValue + .49);

			// The display area's own X scroll is updated only when the call does not come from
			// user settings. Redraw then marks every series modified, refreshes mark ranges and
			// plots. If the X axis can be locked, a DisplayCentre cursor change is raised with id
			// -1.
			if (!p_bUserSettings)	 
				UpdateDisplayAreaXScroll(HScrollValue, false);
			
			if (p_bRedrawFlag)
			{
				GraphWindowForm.EnablePersistenceOperation(false);
				SetModifiedForAllSeries();
				SetMarkRanges();
				InvokePlotting();
				if(m_objGwSeriesManager.CanLockXAxis())
				{
                    GraphWindowForm.TriggerCursorChanged(LockType.DisplayCentre, nCursorID);
				}
			}
		}

		/// <summary>
		/// Vertical twin of HScrollToDataValue: it uses the Y limits, m_dYRange and the Y scroll
		/// bar, and raises the lock notification only when the Y axis can be locked.
		/// </summary>
		public void VScrollToDataValue(double p_dValue, bool p_bScrollToCentreScreen, bool p_bRedrawFlag, bool p_bUserSettings)
		{
			int nCursorID = -1;
			double dMid = 0;
			double dOldScrollValue = 0;

			if (p_dValue < 0)
				p_dValue += Math.Abs(m_objGwProperties.YaxisMinValue);

			if (p_bScrollToCentreScreen)
				dMid = ((m_objGwProperties.YaxisMaxValue - m_objGwProperties.YaxisMinValue) / 2);

			dOldScrollValue = ((VScrollMax - ((ScrollBar)m_cVerticalScrollBar).Minimum) * ((p_dValue - dMid) / m_dYRange));

			if (dOldScrollValue < ((ScrollBar)m_cVerticalScrollBar).Minimum)
				dOldScrollValue = ((ScrollBar)m_cVerticalScrollBar).Minimum;

			if (dOldScrollValue > VScrollMax)
				dOldScrollValue = VScrollMax;

			VScrollValue =  Math.Round(dOldScrollValue + .49);
			
			if (!p_bUserSettings)				
				UpdateDisplayAreaYScroll(VScrollValue, false);
			
			if (p_bRedrawFlag)
			{
				GraphWindowForm.EnablePersistenceOperation(false);
				SetModifiedForAllSeries();
				SetMarkRanges();
				InvokePlotting();
				if(m_objGwSeriesManager.CanLockYAxis())
				{
                    GraphWindowForm.TriggerCursorChanged(LockType.DisplayCentre, nCursorID);
				}
			}
		}
		
		/// <summary>
		/// Full refresh in a fixed order: background, scroll ranges, display scroll offsets, scale,
		/// mark ranges, zoom-control states, then a new plot and repaint. Any exception is only
		/// traced.
		/// </summary>
		public void ReDrawPlot()
		{
			try
			{
				UpdateBackgroundColor();
				SetDataForScrollBars();

				UpdateDisplayAreaXScroll(HScrollValue, true);
				UpdateDisplayAreaYScroll(VScrollValue, true);
				CalculateScale();
				
				SetMarkRanges();
				GraphWindowForm.EnableDisableHorizontalZoomControls();
				GraphWindowForm.EnableDisableVerticalZoomControls();
			
				InvokePlotting();
				m_cDisplayAreaPictureBox.Update();
				m_cDisplayAreaPictureBox.Invalidate();
			}
			catch
			{
				Trace.WriteLine("Exception - GeGraphWindowForm::ReDrawPlot");
			}
		} 

		public void InvokePlotting()
		{
			bool  bStartDrawThread = true;
			Trace.WriteLine("***Disabling the toolbuttons");
			// Operation is set to PlotInitializing and BlockRun is called before any check, so
			// both hold even when a check below returns early.
			Operation = OperationType.PlotInitializing;

			BlockRun();
			try  
			{
				// No plot starts while a min/max pass is pending, or while a mouse button is down
				// with resize-redraw checking on.
				if( m_bWaitingForUpdateMinMax )
				{
                    return;
				}
				if( GraphWindowForm.IsResizeRedrawCheck &&  IsMouseButtonDown() )
				{
					return;
				}

				// A still-running plot thread is not waited for. Operation becomes Plot, the abort
				// path runs, and StartOperation clears the flag again, so no new thread starts
				// now. When the old thread finishes drawing, it sees Plot with no abort and calls
				// InvokePlotting itself. Since m_objPlotThread is null by then, that call starts a
				// fresh thread.
				if (m_objPlotThread != null)
				{
					if(m_objPlotThread.IsAlive)
					{	
						Trace.WriteLine("Kill Thread");
						EndOperation();
						Operation = OperationType.Plot;
						AbortOperation(AbortReason.UserAbort);
						StartOperation();
						bStartDrawThread = false;
						Trace.WriteLine("Thread Aborted");
					}
					m_objPlotThread = null;
					Trace.WriteLine("Thread null");
				}

				if( bStartDrawThread )
				{
					Trace.WriteLine("InvokePlotSeriesDataThread called");
					InvokePlotSeriesDataThread();
				}
               
			}
			catch 
			{
				Trace.WriteLine("Exception - GeGraphWindowFrom::InvokePlotting");
			}
		}

		/// <summary>
		/// Turns a dragged rectangle into new axis limits. Corners are shifted by 17 in X and 10 in
		/// Y, and a rectangle within one pixel of any box edge is dropped: it is hidden and
		/// repainted with the axes unchanged. Current limits are saved so a too-deep zoom can be
		/// undone.
		/// </summary>
		public void SendZoomCoordindatesToModel(int p_nZoomX1, int p_nZoomY1, int p_nZoomX2, int p_nZoomY2)
		{

			p_nZoomX1 -= 17;
			p_nZoomX2 -= 17;
			p_nZoomY1 -= 10;
			p_nZoomY2 -= 10;

			if (p_nZoomX1 <= 1 || p_nZoomX2 >= (m_cDisplayAreaPictureBox.Width - 1)
				|| p_nZoomY1 <= 1 || p_nZoomY2 >= (m_cDisplayAreaPictureBox.Height - 1))
			{
				m_bRectVisible = false; 
				m_cDisplayAreaPictureBox.Update();
				m_cDisplayAreaPictureBox.Invalidate();
				return;
			}
			GraphWindowForm.EnablePersistenceOperation(false);
			SetModifiedForAllSeries();
			m_bNotInitialStage = true;
			//Backup the current values for XYPerDiv,StartXAxis,StopXAxis,StartYAxis and StopYAxis
			double dXAxisMinValue = m_objGwProperties.XaxisMinValue;
			double dXAxisMaxValue = m_objGwProperties.XaxisMaxValue;
			
			double dYAxisMinValue = m_objGwProperties.YaxisMinValue;
			double dYAxisMaxValue = m_objGwProperties.YaxisMaxValue;

			double dXAxisValuePerDiv = m_objGwProperties.XaxisValuePerDiv;
			double dYAxisValuePerDiv = m_objGwProperties.YaxisValuePerDiv;

			m_bZoomAllState = false;
			m_bPersistenceStatus = true;
			m_bDragPositive = true;

			int nTemp;
            // The corners are normalised so that 1 is the smaller coordinate. Only a right-to-left
            // X drag clears m_bDragPositive.
            if (p_nZoomX1 > p_nZoomX2)
			{
                nTemp = p_nZoomX1;
				p_nZoomX1 = p_nZoomX2;
				p_nZoomX2 = nTemp;
				m_bDragPositive = false;
        	}
			
			if (p_nZoomY1 > p_nZoomY2)
			{
				int nTemp1;
				nTemp1 = p_nZoomY1;
				p_nZoomY1 = p_nZoomY2;
				p_nZoomY2 = nTemp1;
			}

			// Each side moves by its pixel distance times the units per pixel. For example, span
			// 0..1000 over 500 px gives 2 units per px; x1 = 100 and x2 = 300 give min 200 and max
			// 1000 - 400 = 600. Min is floored at 0, and a max above m_dXRange becomes m_dXRange -
			// 1.
			double dTimePerPicPixel = 
				(m_objGwProperties.XaxisMaxValue - 
				m_objGwProperties.XaxisMinValue)
				/ DisplayAreaPictureBoxWidth;
			double dTimePerXCorPixel = p_nZoomX1 * dTimePerPicPixel;
			m_objGwProperties.XaxisMinValue += dTimePerXCorPixel;
			if (m_objGwProperties.XaxisMinValue < 0)
				m_objGwProperties.XaxisMinValue = 0;
			double dPixelAwayFromXCorEnd1 = (DisplayAreaPictureBoxWidth - p_nZoomX2);
			double dTimePerXCorEnd1 = dPixelAwayFromXCorEnd1 * dTimePerPicPixel;
			m_objGwProperties.XaxisMaxValue -= dTimePerXCorEnd1;
			if (m_objGwProperties.XaxisMaxValue > m_dXRange)
				m_objGwProperties.XaxisMaxValue = m_dXRange - 1;

			// Y pixels grow downward, so the top corner lowers the max and the bottom gap raises
			// the min. For example, 0..100 over 200 px is 0.5 per px; y1 = 40 and y2 = 120 give
			// max 80 and min 20.
			double dMaxDataValuePerPicPixel = (m_objGwProperties.YaxisMaxValue - m_objGwProperties.YaxisMinValue ) / DisplayAreaPictureBoxHeight;
			double dY1CorPixel = (p_nZoomY1);
			double dNewMaxDataValue1 = dY1CorPixel * dMaxDataValuePerPicPixel;
			m_objGwProperties.YaxisMaxValue -= dNewMaxDataValue1;
			if (m_objGwProperties.YaxisMaxValue > m_dYRange)
				m_objGwProperties.YaxisMaxValue = m_dYRange - 1;
			double dY2CorPixel = (DisplayAreaPictureBoxHeight - p_nZoomY2);	
			double dNewMinDataValue2 = dY2CorPixel * dMaxDataValuePerPicPixel;
			m_objGwProperties.YaxisMinValue += dNewMinDataValue2;
			if (m_objGwProperties.YaxisMinValue < 0)
				m_objGwProperties.YaxisMinValue = 0;

			m_cZoom1To1CxtmenuItem.Checked = false;
			// New per-division values are span / size * pixelsPerDiv, rounded to two decimals; for
			// example, 400 / 500 * 50 = 40. If either falls below 0.25, all six saved values are
			// restored and the old view is replotted.
			m_objGwProperties.XaxisValuePerDiv = Math.Round(((m_objGwProperties.XaxisMaxValue - m_objGwProperties.XaxisMinValue) / DisplayAreaPictureBoxWidth) * m_nXPixelPerDiv,2);
			m_objGwProperties.YaxisValuePerDiv = Math.Round((((m_objGwProperties.YaxisMaxValue - m_objGwProperties.YaxisMinValue ) / DisplayAreaPictureBoxHeight) * m_nYPixelPerDiv),2);
					
			if (m_objGwProperties.XaxisValuePerDiv < 0.25 || m_objGwProperties.YaxisValuePerDiv < 0.25)
			{
				m_objGwProperties.XaxisMinValue = dXAxisMinValue;
				m_objGwProperties.XaxisMaxValue = dXAxisMaxValue;
				m_objGwProperties.YaxisMinValue = dYAxisMinValue;
				m_objGwProperties.YaxisMaxValue = dYAxisMaxValue;
				m_objGwProperties.XaxisValuePerDiv = dXAxisValuePerDiv;
				m_objGwProperties.YaxisValuePerDiv = dYAxisValuePerDiv;				
               	m_bRectVisible = false; 
				InvokePlotting();
				m_cDisplayAreaPictureBox.Update();
				m_cDisplayAreaPictureBox.Invalidate();
				return;
			}
			else
			{
				if (m_objGwProperties.XaxisValuePerDiv >= 0.25 || m_objGwProperties.YaxisValuePerDiv >= 0.25)
				{
					
						// Scroll ranges and scale are rebuilt before the scroll values are set.
						// Each value is Max * (axis min / range); for example, Max 600, min 200
						// and range 1000 give 120.
						SetDataForScrollBars();
	                
						CalculateScale();
						HScrollValue = (ulong)(HScrollMax * (m_objGwProperties.XaxisMinValue / m_dXRange));
						VScrollValue = (ulong)(VScrollMax * (m_objGwProperties.YaxisMinValue / m_dYRange));
						
						// Each accepted zoom is pushed to the previous-zoom list with its scroll
						// values and per-division values, which enables Zoom Previous.
						GwPreviousZoom objZoom = new GwPreviousZoom();
						objZoom.m_dHorizontalScrollValue = HScrollValue;		
						objZoom.m_dVerticalScrollValue   = VScrollValue;
						objZoom.m_dXAxisValuePerDiv 	 = m_objGwProperties.XaxisValuePerDiv;
						objZoom.m_dYAxisValuePerDiv 	 = m_objGwProperties.YaxisValuePerDiv;

						m_cPreviousZoomList.Add(objZoom);	
						
						if (m_cPreviousZoomList.Count > 0)
						{
							m_cZoomPreviousCxtMenu.Enabled = true;   
							GraphWindowForm.EnableZoomPreviousMenuItem = true;
						}
						
						InvokePlotting();
				}
			}
					
			// Reached only for an accepted zoom; both rejection paths return before refreshing the
			// zoom controls and mark ranges.
			GraphWindowForm.EnableDisableHorizontalZoomControls();
			GraphWindowForm.EnableDisableVerticalZoomControls();
			
			SetMarkRanges();
		}
		
		/// <summary>
		/// Body of the plot thread. It draws the bitmap and repaints, then returns Operation to
		/// None unless InvokePlotting has switched it to Plot meanwhile. Every exception, including
		/// a thread abort, is only traced.
		/// </summary>
		public void PlotSeriesData()
		{
			try
			{
				DrawDataBitmap();
				m_cDisplayAreaPictureBox.Invalidate();
				m_cDisplayAreaPictureBox.Update();
				Trace.WriteLine("Enabling the toolbuttons");
				if (Operation != OperationType.Plot)
					Operation = OperationType.None;
				
			}
			catch(ThreadAbortException exc)
			{
                Trace.WriteLine("Exception - PlotSeriesData ThreadAbortException" + exc.Message);
        	}
			catch(Exception exc)
			{
                Trace.WriteLine("Exception - GwGraphWindowForm::PlotSeriesData" + exc.Message);
        	}
			catch
			{
				Trace.WriteLine("Exception - GwGraphWindowForm::PlotSeriesData");
            }
			// This is the replot loop: a request that arrived during drawing is served here, once
			// this drawing is done.
			if (Operation == OperationType.Plot && !m_bOperationAbort)
			{
				InvokePlotting();
			}
		}    
		
		/// <summary>
		/// Releases everything the display area holds. After this, the methods in this file that
		/// read the managers, properties or event fail on null fields, so it must be the last call.
		/// </summary>
		public void ClearAll()
		{
			GraphWindowForm.ClearSeriesUserCtrlList();
			
			if(m_objTempGwSeriesList != null)
			{
				m_objTempGwSeriesList.Clear();
				m_objTempGwSeriesList = null;
			}	
			
			if(m_cPreviousZoomList != null)
			{
				m_cPreviousZoomList.Clear();
				m_cPreviousZoomList = null;
			}	
			
			// The component manager is only dropped, not disposed, unlike the managers below.
			m_objGwComponentManager = null;

			if (m_objGwSeriesManager != null )
			{
				m_objGwSeriesManager.Dispose();
				m_objGwSeriesManager = null;
			}	

			if (m_objGwProperties != null)
			{
				m_objGwProperties.Dispose();
				m_objGwProperties = null;
			}	
			
			if (m_objGwMarksManager != null)
			{
				m_objGwMarksManager.Dispose();
				m_objGwMarksManager = null;
			}
				
			if (m_objGwHitFrequency != null)
			{
				m_objGwHitFrequency.Dispose();
				m_objGwHitFrequency = null;
			}	
			if(m_objAxisReadoutBrush != null)
			{
				m_objAxisReadoutBrush.Dispose();
				m_objAxisReadoutBrush = null;
			}
			if(m_objAxisTickPen != null)
			{
				m_objAxisTickPen.Dispose();
				m_objAxisTickPen = null;
			}	
			
			m_objSelectedMark = null;
					
			m_objCurrentSeries = null; 
			m_objCurrentSeriesData = null; 
			m_objCurrentSeriesFormat = null; 
			m_nPlotArray = null; 
			
			// Clearing the thread fields does not stop threads that are still running; only the
			// references go.
			m_objPlotThread = null;
			m_objMinMaxThread = null;
				
			if(m_objOperationStoppedEvent != null)
			{
				m_objOperationStoppedEvent.Close();
				m_objOperationStoppedEvent = null;
			}	
			
		}	

		/// <summary>
		/// Scale is units per pixel, valuePerDiv / pixelsPerDiv; for example, 40 / 50 = 0.8. A zero
		/// result becomes 1. Always returns 0.
		/// </summary>
		public long CalculateScale()
		{
			m_dXScale = m_objGwProperties.XaxisValuePerDiv / m_nXPixelPerDiv; 	

			if (m_dXScale == 0)
				m_dXScale = 1;
			
			m_dYScale = m_objGwProperties.YaxisValuePerDiv / m_nYPixelPerDiv;
			
			if (m_dYScale == 0)
				m_dYScale = 1;
   
			return 0;
			
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Polls every 200 ms until the plot thread ends or the stopped event is signalled. On each
		/// timeout the event is reset before IsAlive is checked again. The field is cleared
		/// afterwards in every case.
		/// </summary>
		private void WaitForPlotThreadCompletion()
		{
			Trace.WriteLine("Waiting for plot thread completion");
			if (m_objPlotThread != null)
			{
				while (m_objPlotThread.IsAlive)
				{
					if (WaitHandle.WaitAll(new ManualResetEvent[] {m_objOperationStoppedEvent}, 200, true))
					{
						break;
					}
					else
					{
						m_objOperationStoppedEvent.Reset();
					}
				}
			}

			Trace.WriteLine("Plot Thread Ended");
			m_objPlotThread = null;
		}

		/// <summary>
		/// Clears the abort flag before creating the thread, so PlotSeriesData starts with no
		/// pending abort. A failure is only traced.
		/// </summary>
		private void InvokePlotSeriesDataThread()
		{
			try
			{
				StartOperation();
				m_objPlotThread = new Thread(new ThreadStart(PlotSeriesData));
				m_objPlotThread.Name = "Graph Thread";
				m_objPlotThread.Priority = ThreadPriority.Normal;
				m_objPlotThread.Start();
				Trace.WriteLine("New Thread Started");
			}
			catch
			{
				Trace.WriteLine("GwGraphWindow:Error in InvokePlotSeriesDataThread");
			}
		}

		/// <summary>
		/// Returns the sample's acquisition value cast to int, or 0 when the status is non-zero.
		/// Callers cannot tell a failed read from a real zero.
		/// </summary>
		private int GetModuleInfoValue(GwData p_objGwData, ulong l_nSampleNumber)
		{
			ulong nAcqValue = 0;
            ErrorCode nStatus= p_objGwData.GetAcqDataForSample(l_nSampleNumber, out nAcqValue);
			if(nStatus == 0)	
			{
				return ((int)nAcqValue);
			}
			return 0;
		}
		

		/// <summary>
		/// Sets m_bWaitingForUpdateMinMax so InvokePlotting declines to plot until the flag is
		/// cleared. The stopped event is reset before the thread starts, so a later wait sees only
		/// this pass's signal.
		/// </summary>
		public void CalculateMinMax()
		{	  
			m_bWaitingForUpdateMinMax = true; 
			m_objOperationStoppedEvent.Reset();
			m_objMinMaxThread = new Thread(new ThreadStart(UpdateMinMax));
			m_objMinMaxThread.Name = "Graph MinMax Thread";
			m_objMinMaxThread.Priority = ThreadPriority.Normal;
			m_objMinMaxThread.Start();
			Trace.WriteLine("MinMax Thread Started");
		}
		
		
		
		/// <summary>
		/// Polls in 200 ms steps until the min/max thread ends or the event is signalled. Unlike
		/// the plot wait, the event is reset once, after the loop.
		/// </summary>
		private void WaitForMinMaxThreadCompletion()
		{	
			Trace.WriteLine("Waiting for Min max thread completion");
			if (m_objMinMaxThread != null)
			{
				while (m_objMinMaxThread.IsAlive)
				{	
					if (WaitHandle.WaitAll(new ManualResetEvent[] {m_objOperationStoppedEvent}, 200, true))
					{
						break;
					}
				}	
				m_objOperationStoppedEvent.Reset();
			}	
			
			Trace.WriteLine("MinMax Thread Ended");
			m_objMinMaxThread = null;
		}
		#endregion
	}

	

}
