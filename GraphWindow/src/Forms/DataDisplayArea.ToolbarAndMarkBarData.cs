/*
 * Keeps the display area's scroll position, its cursor marks and the Y cursor input boxes in step
 * with each other. MoveScreenToCentre turns a trigger-relative time into a position on each
 * sample-number or timestamp axis and scrolls there. GetCursorTimeStamp and GetTimeStamp go the
 * other way: they read a mark value or the visible axis centre and turn it into a time relative to
 * the system trigger. Both choose their axis from m_eLastScrollType, which the X, Y and delta
 * input handlers set and which these methods fill in from the first series with data while it is
 * still None. The Y1 and Y2 handlers clean up the typed text, convert it, fall back to the
 * previous value on failure, and move the matching left mark bar cursor through the logical/domain
 * conversions of the mark bar accessors.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Marks;
using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Forms
{
	/// <summary>
	/// This class implements the delegates for handling display one of the data area 
	/// in the log display window.
	/// </summary>
	public partial class DataDisplayArea : System.Windows.Forms.UserControl
	{
		#region DISPLAY_AREA_RELATED_OPERATIONS
		/// <summary>
		/// Scrolls both axes so that the given time comes into view. The method does nothing when
		/// there is no acquisition data or the view is in the zoom-all state. Because the parameter
		/// is passed by ref, the caller's variable comes back as an absolute time with the system
		/// trigger time added. For example, 500 with a trigger time of 1000 becomes 1500. A
		/// timestamp axis uses that time directly as its scroll position, while a sample or row
		/// axis looks up the sample at or before it.
		/// </summary>
		public void MoveScreenToCentre(ref decimal p_nTimestamp)
		{
			bool l_bXAxisESN = false;
			bool l_bYAxisESN = false;
			bool l_bXTimeESN = false;
			bool l_bYTimeESN = false;
			ulong l_lPosition = 0;

			// On a guard failure the ref value is left unchanged, so the caller can only count on
			// getting an absolute time back when data is loaded and zoom-all is off.
			if((null!=this.m_iAcquisitionData)&&(false == this.m_bZoomAllState))
			{
				GraphWindow.Model.AxisType l_aXType = m_objGwSeriesManager.GetXAxisType();
				GraphWindow.Model.AxisType l_aYType = m_objGwSeriesManager.GetYAxisType();
				
				decimal l_fTrigTime = this.m_iAcquisitionData.SystemTriggerTime;
				// Every later position on both axes is computed from this absolute value, not from
				// the trigger-relative input.
				p_nTimestamp = p_nTimestamp + l_fTrigTime;

				// Any X axis type not listed here leaves both flags false, so the horizontal
				// position is left alone.
				switch(l_aXType)
				{
					case GraphWindow.Model.AxisType.SampleNumberBegin :
					case GraphWindow.Model.AxisType.SampleNumberTrigger :
					case GraphWindow.Model.AxisType.SampleNumberEnd :
					case GraphWindow.Model.AxisType.RowLineNumber:
						l_bXAxisESN = true;
						break;

					case GraphWindow.Model.AxisType.TimeStampAbsolute:
						l_bXAxisESN = true;
						l_bXTimeESN = true;
						break;
				}
				if(true == l_bXAxisESN)
				{
					if(true == l_bXTimeESN)
					{
						// A decimal-to-ulong cast drops the fractional part and throws
						// OverflowException for a negative value, so absolute times before zero
						// cannot be scrolled to.
						l_lPosition = (ulong)p_nTimestamp;
					}
					else
					{
						DataSetValue dsValue = m_iXRecordAccess.DataSet;
						decimal fTime = 0;
						// Sample-number and row axes are scrolled by sample index. The sample at
						// or before the time in the X record set is used, and the time it returns
						// through the out argument is not used.
						l_lPosition = (ulong)m_iAcquisitionData.GetSampleOnOrBefore(p_nTimestamp, dsValue, out fTime);
					}
					if(l_lPosition >= 0)
					{
						this.HScrollToDataValue(l_lPosition, true, true, false);
					}
				}

				// The Y axis is handled on its own after X, so a view whose axes are both sample
				// or time based scrolls both ways from the same timestamp.
				switch(l_aYType)
				{
					case GraphWindow.Model.AxisType.SampleNumberBegin :
					case GraphWindow.Model.AxisType.SampleNumberTrigger :
					case GraphWindow.Model.AxisType.SampleNumberEnd :
					case GraphWindow.Model.AxisType.RowLineNumber:
						l_bYAxisESN = true;
						break;

					case GraphWindow.Model.AxisType.TimeStampAbsolute:
						l_bYAxisESN = true;
						l_bYTimeESN = true;
						break;
				}
				if(true == l_bYAxisESN)
				{
					if(true == l_bYTimeESN)
					{
						// l_lPosition is reused from the X step, so it is always set again here
						// before the vertical scroll.
						l_lPosition = (ulong)p_nTimestamp;
					}
					else
					{
						DataSetValue dsValue = m_iYRecordAccess.DataSet;
						decimal fTime = 0;
						l_lPosition = (ulong)m_iAcquisitionData.GetSampleOnOrBefore(p_nTimestamp, dsValue, out fTime);
					}
					if(l_lPosition >= 0)
					{
						this.VScrollToDataValue(l_lPosition, true, true, false);
					}
				
				}
			
				// Invalidate only queues a repaint; UpdateWindow follows so the display is
				// refreshed within this call.
				this.m_cDisplayAreaPictureBox.Invalidate();
				
				this.UpdateWindow();
			}
		}

		/// <summary>
		/// Handles bottom mark bar mark select event
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Arguments passed through mark selection</param>
		private void m_cBottomMarkBarCtrl_MarkSelect(object sender, Marks.MarkEventHandlerArgs e)
		{
			// The bottom bar is recorded as the active mark bar before the selection is applied
			// and the matching X cursor label is made bold.
			m_nSelectedMarkBar = MarkBarStyles.Bottom;
			SetMarkSelection(e.ID, false);
			MakeSelectedX1andX2CursorLblBold(e.ID);
			this.m_cDisplayAreaPictureBox.Invalidate();
		}

		/// <summary>
		/// Handles Right mark bar mark select event
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Arguments passed throught mark selection</param>
		private void m_cRightMarkBarCtrl_MarkSelect(object sender, Marks.MarkEventHandlerArgs e)
		{
			// Same steps as the bottom bar handler, but it records the right bar and bolds the Y
			// cursor label instead of the X one.
			m_nSelectedMarkBar = MarkBarStyles.Right;
			SetMarkSelection(e.ID, false);
			MakeSelectedY1andY2CursorLblBold(e.ID);
			this.m_cDisplayAreaPictureBox.Invalidate();
		}
		#endregion

		#region TOOLBAR_delegateHANDLING_METHODS
		/// <summary>
		/// Returns the time of one cursor mark relative to the system trigger. The mark's domain
		/// value comes from the top bar when X was the last scrolled axis, or from the left bar
		/// when Y was. It is then changed into an absolute timestamp through the first series with
		/// data, and the trigger sample's absolute timestamp is subtracted. For example, a mark on
		/// sample 200 stamped 5000, with the trigger sample stamped 3000, gives 2000. With no
		/// series, or no axis chosen, the result is 0.
		/// </summary>
		public decimal GetCursorTimeStamp(int p_nCursorID)
		{
			GraphWindow.Model.GwSeries l_objGwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();
			long l_nDataValue = 0;
			decimal l_fLogValue = 0;
			decimal l_fTrigFractionNano =0;
			decimal l_fLogTimestamp = 0;
			ulong l_nSampleNumber = 0;

            //Get the last scroll type
            if ((null != l_objGwSeries)&&(m_eLastScrollType == ScrollType.None))
            {
                switch (l_objGwSeries.XAxisInfo)
                {
                    case GraphWindow.Model.AxisType.SampleNumberBegin:
                    case GraphWindow.Model.AxisType.SampleNumberTrigger:
                    case GraphWindow.Model.AxisType.SampleNumberEnd:
                    case GraphWindow.Model.AxisType.RowLineNumber:
                    case GraphWindow.Model.AxisType.TimeStampAbsolute:
                        m_eLastScrollType = ScrollType.XAxis;
                        break;
                }
                if (m_eLastScrollType == ScrollType.None)
                {
                    switch (l_objGwSeries.YAxisInfo)
                    {
                        case GraphWindow.Model.AxisType.SampleNumberBegin:
                        case GraphWindow.Model.AxisType.SampleNumberTrigger:
                        case GraphWindow.Model.AxisType.SampleNumberEnd:
                        case GraphWindow.Model.AxisType.RowLineNumber:
                        case GraphWindow.Model.AxisType.TimeStampAbsolute:
                            m_eLastScrollType = ScrollType.YAxis;
                            break;
                    }
                }
            }

            if (null != l_objGwSeries)
            {
                switch (m_eLastScrollType)
                {
                    case ScrollType.XAxis:
                        {
                            ulong la_nDataValue = 0;
                            // The top bar holds the X cursor marks. The domain value comes back by
                            // ref as ulong and is kept as long so the row-number mapping below can
                            // replace it.
                            this.m_cTopMarkBarCtrl.GetMarkDataValue(p_nCursorID, ref la_nDataValue);
                            l_nDataValue = (long)la_nDataValue;
                            break;
                        }
                    case ScrollType.YAxis:
                        {
                            ulong la_nDataValue = 0;
                            this.m_cLeftMarkBarCtrl.GetMarkDataValue(p_nCursorID, ref la_nDataValue);
                            l_nDataValue = (long)la_nDataValue;
                            break;
                        }
                }
            }

			if(m_eLastScrollType == ScrollType.XAxis)
			{
                if (null != l_objGwSeries)
                {
                    switch (l_objGwSeries.XAxisInfo)
                    {
                        case GraphWindow.Model.AxisType.SampleNumberBegin:
                        case GraphWindow.Model.AxisType.SampleNumberTrigger:
                        case GraphWindow.Model.AxisType.SampleNumberEnd:
                            {
                                // For sample-number axes, the mark value is already a sample
                                // index, so its absolute timestamp is looked up directly.
                                l_fLogValue = (decimal)(l_objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)l_nDataValue));
                                l_fTrigFractionNano =
                                    (decimal)(l_objGwSeries.XGwData.GetAbsoluteTimeStampData(
                                        (ulong)l_objGwSeries.XGwData.System_Trigger));
                                break;
                            }

                        case GraphWindow.Model.AxisType.RowLineNumber:
                            {
                                // On a row-number axis the mark is a row in the filtered view.
                                // GetFilteredSample maps it to the real sample number before the
                                // timestamp lookup, because timestamps are indexed by sample.
                                l_objGwSeries.XGwData.GetFilteredSample((ulong)l_nDataValue, ref l_nSampleNumber);
                                l_nDataValue = (long)l_nSampleNumber;
                                l_fLogValue = (decimal)(l_objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)l_nDataValue));
                                l_fTrigFractionNano =
                                    (decimal)(l_objGwSeries.XGwData.GetAbsoluteTimeStampData(
                                        (ulong)l_objGwSeries.XGwData.System_Trigger));
                                break;
                            }

                        case GraphWindow.Model.AxisType.TimeStampAbsolute:
                            {
                                // On an absolute timestamp axis the mark value already is the
                                // time, so only the trigger timestamp is looked up.
                                l_fLogValue = l_nDataValue;
                                l_fTrigFractionNano =
                                    (decimal)(l_objGwSeries.XGwData.GetAbsoluteTimeStampData(
                                        (ulong)l_objGwSeries.XGwData.System_Trigger));
                                break;
                            }
                    }
                }
			}
            // Mirrors the X branch using the left bar's mark and the series' Y data.
            if (null != l_objGwSeries)
            {
                if (ScrollType.YAxis == m_eLastScrollType)
                {
                    switch (l_objGwSeries.YAxisInfo)
                    {
                        case GraphWindow.Model.AxisType.SampleNumberBegin:
                        case GraphWindow.Model.AxisType.SampleNumberTrigger:
                        case GraphWindow.Model.AxisType.SampleNumberEnd:
                            {
                                l_fLogValue = (decimal)(l_objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)l_nDataValue));
                                l_fTrigFractionNano =
                                    (decimal)(l_objGwSeries.YGwData.GetAbsoluteTimeStampData(
                                        (ulong)l_objGwSeries.YGwData.System_Trigger));
                                break;
                            }

                        case GraphWindow.Model.AxisType.RowLineNumber:
                            {
                                l_objGwSeries.YGwData.GetFilteredSample((ulong)l_nDataValue, ref l_nSampleNumber);
                                l_nDataValue = (long)l_nSampleNumber;
                                l_fLogValue = (decimal)(l_objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)l_nDataValue));
                                l_fTrigFractionNano =
                                    (decimal)(l_objGwSeries.YGwData.GetAbsoluteTimeStampData(
                                        (ulong)l_objGwSeries.YGwData.System_Trigger));
                                break;
                            }

                        case GraphWindow.Model.AxisType.TimeStampAbsolute:
                            {
                                l_fLogValue = l_nDataValue;
                                l_fTrigFractionNano =
                                    (decimal)(l_objGwSeries.YGwData.GetAbsoluteTimeStampData(
                                        (ulong)l_objGwSeries.YGwData.System_Trigger));
                                break;
                            }
                    }
                }
            }

			// Subtracting the trigger's absolute time makes the result trigger-relative, so marks
			// placed before the trigger give negative values.
			l_fLogTimestamp = (l_fLogValue - l_fTrigFractionNano);
			return l_fLogTimestamp;
		}

		/// <summary>
		/// This method gives the timestamp w.r.t the system trigger time in nano seconds,
		/// under the Zoom button method of Time Gating operation
		/// The timestamp value is calculated from the x and y axis origin domain values or
		/// y axis and x axis origin domain values based on the last domain value modified path
		/// selected by the user
		/// The domain values are considered as sample numbers
		/// </summary>
		public decimal GetTimeStamp()
		{
			ulong l_nDataValue = 0;
			GraphWindow.Model.GwSeries l_objGwSeries = null;
			decimal l_fLogValue = 0;
			decimal l_fTrigFractionNano =0;
		

			// Only the first series with data is used; without one the method falls through and
			// returns 0.
			l_objGwSeries = this.m_objGwSeriesManager.GetFirstSeriesWithData();
			if(l_objGwSeries != null)
			{
				//Get the last scroll type
                if (m_eLastScrollType == ScrollType.None)
                {
                    switch (l_objGwSeries.XAxisInfo)
                    {
                        case GraphWindow.Model.AxisType.SampleNumberBegin:
                        case GraphWindow.Model.AxisType.SampleNumberTrigger:
                        case GraphWindow.Model.AxisType.SampleNumberEnd:
                        case GraphWindow.Model.AxisType.RowLineNumber:
                        case GraphWindow.Model.AxisType.TimeStampAbsolute:
                            m_eLastScrollType = ScrollType.XAxis;
                            break;
                    }
                    if (m_eLastScrollType == ScrollType.None)
                    {
                        switch (l_objGwSeries.YAxisInfo)
                        {
                            case GraphWindow.Model.AxisType.SampleNumberBegin:
                            case GraphWindow.Model.AxisType.SampleNumberTrigger:
                            case GraphWindow.Model.AxisType.SampleNumberEnd:
                            case GraphWindow.Model.AxisType.RowLineNumber:
                            case GraphWindow.Model.AxisType.TimeStampAbsolute:
                                m_eLastScrollType = ScrollType.YAxis;
                                break;
                        }
                    }
                }

				// The visible centre is the midpoint of the axis range, truncated to a whole
				// sample or time value. For example, min 100 and max 300 give 200.
				switch(m_eLastScrollType)
				{
					case ScrollType.XAxis:
						l_nDataValue = (ulong)((m_objGwProperties.XaxisMaxValue + m_objGwProperties.XaxisMinValue)/2);
						break;

					case ScrollType.YAxis:
						l_nDataValue = (ulong)((m_objGwProperties.YaxisMaxValue + m_objGwProperties.YaxisMinValue)/2);
						break;
				}

				if(ScrollType.XAxis == m_eLastScrollType)
				{
					switch(l_objGwSeries.XAxisInfo)
					{
						case GraphWindow.Model.AxisType.SampleNumberBegin:
						case GraphWindow.Model.AxisType.SampleNumberTrigger:
						case GraphWindow.Model.AxisType.SampleNumberEnd:
						// Here a row-number axis takes the midpoint directly as the sample index
						// for the timestamp lookup, with no GetFilteredSample step as used in
						// GetCursorTimeStamp.
						case GraphWindow.Model.AxisType.RowLineNumber:
						{
							l_fLogValue = (decimal)(l_objGwSeries.XGwData.GetAbsoluteTimeStampData(l_nDataValue));
							l_fTrigFractionNano = (decimal)(l_objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)l_objGwSeries.XGwData.System_Trigger));
							return (l_fLogValue-l_fTrigFractionNano);
						}

						case GraphWindow.Model.AxisType.TimeStampAbsolute:
						{
							// On a timestamp axis the midpoint is itself the absolute time, so
							// only the trigger time is subtracted.
							l_fLogValue = (decimal)(l_nDataValue);
							l_fTrigFractionNano = (decimal)(l_objGwSeries.XGwData.GetAbsoluteTimeStampData((ulong)l_objGwSeries.XGwData.System_Trigger));
							return (l_fLogValue-l_fTrigFractionNano);
						}
					}
				}

				if(ScrollType.YAxis == m_eLastScrollType)
				{
					switch(l_objGwSeries.YAxisInfo)
					{
						case GraphWindow.Model.AxisType.SampleNumberBegin:
						case GraphWindow.Model.AxisType.SampleNumberTrigger:
						case GraphWindow.Model.AxisType.SampleNumberEnd:
						case GraphWindow.Model.AxisType.RowLineNumber:
						{
							l_fLogValue = (decimal)(l_objGwSeries.YGwData.GetAbsoluteTimeStampData(l_nDataValue));
							l_fTrigFractionNano = (decimal)(l_objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)l_objGwSeries.YGwData.System_Trigger));
							return (l_fLogValue-l_fTrigFractionNano);
						}

						case GraphWindow.Model.AxisType.TimeStampAbsolute:
						{
							l_fLogValue = (decimal)(l_nDataValue);
							l_fTrigFractionNano = (decimal)(l_objGwSeries.YGwData.GetAbsoluteTimeStampData((ulong)l_objGwSeries.YGwData.System_Trigger)); 
							return (l_fLogValue - l_fTrigFractionNano);
						}
					}
				}
			}
			// Reached when there is no series with data, when neither axis type qualifies, or when
			// the chosen axis type is not one of the listed cases.
			return 0;
		}

		/// <summary>
		/// Handle the invocation of Marker / Grid options toolbar button click
		/// </summary>
		public void InvokeGraphToolBarOperation()
		{			
			// The graticule is redrawn, persistence is switched off, every series is flagged as
			// modified and mark ranges are recomputed, in that order, before any replot.
			this.DrawGraticuleBitmap();			
			this.GraphWindowForm.EnablePersistenceOperation(false);
			this.SetModifiedForAllSeries();
			this.SetMarkRanges();

			// While m_bFirstRun is true the replot is skipped and only the preparation steps run.
			if(false == m_bFirstRun)
			{
				this.InvokePlotting();
			}
		}

		/// <summary>
		/// Handle the invocation of Cursor toolbar button click
		/// </summary>
		public void InvokeCursorToolBarOperation()
		{
			// Runs the same sequence as the Marker/Grid handler, so a change to one will likely
			// need the same change in the other.
			this.DrawGraticuleBitmap();			
			this.GraphWindowForm.EnablePersistenceOperation(false);
			this.SetModifiedForAllSeries();
			this.SetMarkRanges();

			if(false == m_bFirstRun)
			{
				this.InvokePlotting();
			}
		}
		#endregion


		#region MARKBAR_DATA_ACCESS_METHODS
		/// <summary>
		/// Reads a top bar mark and turns its stored domain value into a logical X value. The ref
		/// output is written only when the mark lookup succeeds and the conversion does not throw.
		/// Any exception is swallowed and reported as false.
		/// </summary>
		public bool GetTopMarkDataValue(int p_nMarkID, ref long p_nLogicalDataValue)
		{						
			bool l_bGetStatus = false;
			ulong l_nDomainDataValue = 0;
			try
			{
				l_bGetStatus = m_cTopMarkBarCtrl.GetMarkDataValue(p_nMarkID, ref l_nDomainDataValue);
				if(l_bGetStatus)
				{
					p_nLogicalDataValue = (long)m_objGwProperties.GetLogicalValueFromOrigValue(l_nDomainDataValue, CommLib.Enums.GraphAxisType.XAXIS);
				}
			}
			catch
			{
				return false;
			}
			return l_bGetStatus;
		}

		/// <summary>
		/// Left bar counterpart of GetTopMarkDataValue, converting on the Y axis.
		/// </summary>
		public bool GetLeftMarkDataValue(int p_nMarkID, ref long p_nLogicalDataValue)
		{
			bool l_bGetStatus = false;           
            ulong l_nDomainDataValue = 0;
           	try
			{
				l_bGetStatus = m_cLeftMarkBarCtrl.GetMarkDataValue(p_nMarkID, ref l_nDomainDataValue);
				if(l_bGetStatus)
				{
					p_nLogicalDataValue = (long)m_objGwProperties.GetLogicalValueFromOrigValue(l_nDomainDataValue, CommLib.Enums.GraphAxisType.YAXIS);
				}
			}
			catch
			{
				return false;
			}
			return l_bGetStatus;
		}

		/// <summary>
		/// Converts a logical X value into the domain value the top bar stores and places the mark
		/// there. Any exception from the conversion or from the bar gives false instead of being
		/// passed on.
		/// </summary>
		public bool SetTopMarkDataValue(int p_nMarkID, long p_nLogicalDataValue)
		{
			ulong l_nDomainDataValue = 0;					

			try
			{
				l_nDomainDataValue = (ulong)m_objGwProperties.GetOrigValueFromLogicalValue(p_nLogicalDataValue, CommLib.Enums.GraphAxisType.XAXIS);
				m_cTopMarkBarCtrl.SetMarkDataValue(p_nMarkID, l_nDomainDataValue);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Left bar and Y axis counterpart of SetTopMarkDataValue. ValidateY1Domain and
		/// ValidateY2Domain move cursors through it.
		/// </summary>
		public bool SetLeftMarkDataValue(int p_nMarkID, long p_nLogicalDataValue)
		{
			ulong l_nDomainDataValue = 0;			
			
			try
			{
				l_nDomainDataValue = (ulong)m_objGwProperties.GetOrigValueFromLogicalValue(p_nLogicalDataValue, CommLib.Enums.GraphAxisType.YAXIS);
				m_cLeftMarkBarCtrl.SetMarkDataValue(p_nMarkID, l_nDomainDataValue);
			}
			catch
			{
				return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Handles the Cursor delta domain updown control's key down event
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">the argument passed by the key down event</param>
		private void m_cXDeltaDomainUpDown_KeyDown(object sender, KeyEventArgs e)
		{
			// Every key marks X as the last edited axis, which steers the timestamp methods above.
			// The delta is validated and repainted only on Enter.
			this.m_eLastScrollType = ScrollType.XAxis;
			if(e.KeyData == Keys.Enter)
			{
				this.ValidateXDeltaChangeForLeaveEvent();

                this.m_cDisplayAreaPictureBox.Invalidate();

			}
		}

		/// <summary>
		/// Handles the Cursor delta nummeric up-down control's Lost focus  event
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">the argument passed by lost focus event</param>
		private void m_cXDeltaDomainUpDown_Leave(object sender, EventArgs e)
		{
			// Applies the same validation as Enter when focus leaves, but without the explicit
			// repaint.
			m_eLastScrollType = ScrollType.XAxis;
			this.ValidateXDeltaChangeForLeaveEvent();
		}

		/// <summary>
		/// Handles the Y1 numeric up-down control's key down event
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">the argument passed by the key down event</param>
		private void m_cY1DomainUpDown_KeyDown(object sender, KeyEventArgs e)
		{
			// On Enter, the text is normalized, converted to a number, and applied to cursor 1 on
			// the left bar. After that the Y delta lock and the window lock are updated.
			long l_nValue = 0;
			bool isTimeStamp = m_cY1DomainUpDown.IsTimeStamp;
			string sTemp = this.m_cY1DomainUpDown.Text;
			
			// This is set before the Enter check, so any keystroke makes Y the axis used by
			// GetTimeStamp and GetCursorTimeStamp.
			m_eLastScrollType = ScrollType.YAxis;
						
			if(e.KeyData == Keys.Enter)
			{
				// An empty box, or a lone minus sign or decimal point left mid-typing, is treated
				// as zero so that conversion does not fail on a partial entry.
				if (sTemp == "" || sTemp == "-" || sTemp == ".")
					sTemp = "0";

				ValidateY1Text(ref sTemp);

				
				try
				{
					// The timestamp flag read from the box decides how ConvertTextIntoLong parses
					// the text.
					ConvertTextIntoLong(ref l_nValue, sTemp, isTimeStamp, CommLib.Enums.GraphAxisType.YAXIS);
				}
				catch
				{
						
					// On a failed conversion, both the box text and the value to apply fall back
					// to the last accepted Y1 value, so the cursor is set to that value.
					this.m_cY1DomainUpDown.Text = (this.m_dY1PreDomainValue).ToString();
					l_nValue = (long)this.m_dY1PreDomainValue;
				}
				ValidateY1Domain(l_nValue);

				// The Y delta is locked only while the lock checkbox is ticked, but
				// LockWindowsWithLockDelta runs in every case.
				if(this.m_cLDValuesChkBox.Checked == true)
				{
					LockYDelta();
				}

				LockWindowsWithLockDelta(CommLib.Enums.GraphAxisType.YAXIS);
			}
		}

		/// <summary>
		/// Handles the Y2 numeric up-down control's key down event
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">the argument passed by the key down event</param>
		private void m_cY2DomainUpDown_KeyDown(object sender, KeyEventArgs e)
		{
			// Same Enter pipeline as the Y1 handler, but it applies to cursor 2 and falls back to
			// the last accepted Y2 value.
			string sTemp = this.m_cY2DomainUpDown.Text;
			long l_nValue = 0;
			bool isTimeStamp = m_cY2DomainUpDown.IsTimeStamp;
			m_eLastScrollType = ScrollType.YAxis;
						
			if(e.KeyData == Keys.Enter)
			{
				if (sTemp == "" || sTemp == "-" || sTemp == ".")
					sTemp = "0";

				ValidateY2Text(ref sTemp);
								
				try
				{
					ConvertTextIntoLong(ref l_nValue, sTemp, isTimeStamp, CommLib.Enums.GraphAxisType.YAXIS);
				}
				catch
				{
					this.m_cY2DomainUpDown.Text = (this.m_dY2PreDomainValue).ToString();
					l_nValue = (long)this.m_dY2PreDomainValue;
				}
				ValidateY2Domain(l_nValue);

				if(this.m_cLDValuesChkBox.Checked == true)
				{
					LockYDelta();
				}

				LockWindowsWithLockDelta(CommLib.Enums.GraphAxisType.YAXIS);
			}
		}

		/// <summary>
		/// Handles the Y1 nummeric up-down control's Lost focus  event
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">the argument passed by lost focus event</param>
		private void m_cY1DomainUpDown_Leave(object sender, EventArgs e)
		{
			// Runs the Y1 Enter pipeline unconditionally when focus leaves the box, so a value is
			// committed even without pressing Enter.
			long l_nValue = 0;
			bool isTimeStamp = m_cY1DomainUpDown.IsTimeStamp;

			m_eLastScrollType = ScrollType.YAxis;
			string sTemp = this.m_cY1DomainUpDown.Text;
			if (sTemp == "" || sTemp == "-" || sTemp == ".")
				sTemp = "0";

			ValidateY1Text(ref sTemp);
			
			try
			{
				ConvertTextIntoLong(ref l_nValue, sTemp, isTimeStamp, CommLib.Enums.GraphAxisType.YAXIS);
			}
			catch
			{
					
				this.m_cY1DomainUpDown.Text = (this.m_dY1PreDomainValue).ToString();
				l_nValue = (long)this.m_dY1PreDomainValue;
			}
			ValidateY1Domain(l_nValue);

			if(this.m_cLDValuesChkBox.Checked == true)
			{
				LockYDelta();
			}

			LockWindowsWithLockDelta(CommLib.Enums.GraphAxisType.YAXIS);
		}

		/// <summary>
		/// Handles the Y2 nummeric up-down control's Lost focus  event
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">the argument passed by lost focus event</param>
		private void m_cY2DomainUpDown_Leave(object sender, EventArgs e)
		{
			// Runs the Y2 Enter pipeline when focus leaves the box.
			m_eLastScrollType = ScrollType.YAxis;
			long l_nValue = 0;
			bool isTimeStamp = m_cY2DomainUpDown.IsTimeStamp;
			string sTemp = this.m_cY2DomainUpDown.Text;
			if (sTemp == "" || sTemp == "-" || sTemp == ".")
				sTemp = "0";

			ValidateY2Text(ref sTemp);

			try
			{
				ConvertTextIntoLong(ref l_nValue, sTemp, isTimeStamp, CommLib.Enums.GraphAxisType.YAXIS);
			}
			catch
			{
				this.m_cY2DomainUpDown.Text = (this.m_dY2PreDomainValue).ToString();
				l_nValue = (long)this.m_dY2PreDomainValue;
			}
			ValidateY2Domain(l_nValue);

			if(this.m_cLDValuesChkBox.Checked == true)
			{
				LockYDelta();
			}

			LockWindowsWithLockDelta(CommLib.Enums.GraphAxisType.YAXIS);
		}


		/// <summary>
		/// Validate Y1 text
		/// </summary>
		private void ValidateY1Text(ref string l_sTextEntered)
		{
			// Gaps are removed from non-empty text, and empty text becomes "0".
			if(l_sTextEntered != string.Empty)
			{
				RemoveGaps(ref l_sTextEntered);
			}
			else
			{
				l_sTextEntered = "0";
			}

			// In timestamp mode TestTime may rewrite the text, and the result is always written
			// back to the box. Otherwise, text that fails IsValidText is replaced in both the box
			// and the ref argument by m_sValidString.
			if (this.m_cY1DomainUpDown.IsTimeStamp)
			{
				TestTime(ref l_sTextEntered);
				this.m_cY1DomainUpDown.Text = l_sTextEntered;
			}
			else
			{			
			
				if(!IsValidText(l_sTextEntered))
				{	
					this.m_cY1DomainUpDown.Text = m_sValidString;
				
					l_sTextEntered = this.m_cY1DomainUpDown.Text;
				}
			}
		}

		/// <summary>
		/// Validate Y2 Text
		/// </summary>
		private void ValidateY2Text(ref string l_sTextEntered)
		{
			// Same rules as ValidateY1Text, applied to the Y2 box.
			if(l_sTextEntered != string.Empty)
			{
				RemoveGaps(ref l_sTextEntered);
			}
			else
			{
				l_sTextEntered = "0";
			}


			if (this.m_cY2DomainUpDown.IsTimeStamp)
			{
				TestTime(ref l_sTextEntered);
				this.m_cY2DomainUpDown.Text = l_sTextEntered;
			}
			else
			{	
			
				if(!IsValidText(l_sTextEntered))
				{	
					this.m_cY2DomainUpDown.Text = m_sValidString;
				
					l_sTextEntered = this.m_cY2DomainUpDown.Text;
				}
			}
		}

		/// <summary>
		/// Handles the Y delta domain updown control's Lost focus  event
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">the argument passed by lost focus event</param>
		private void m_cYDeltaDomainUpDown_Leave(object sender, EventArgs e)
		{
			// Y counterpart of the X delta leave handler.
			this.m_eLastScrollType = ScrollType.YAxis ;
			this.ValidateYDeltaChangeForLeaveEvent();
		}

		/// <summary>
		/// Moves cursor 1 on the left bar to the given logical value, stores it as the box's domain
		/// value, updates the Y1/Y2 display and repaints. SetLeftMarkDataValue reports failure by
		/// returning false rather than throwing, and that result does not stop the later steps.
		/// Only an exception from a later step restores the previous Y1 text.
		/// </summary>
		private void ValidateY1Domain(long p_nDataValue)
		{	
			try
			{
                long l_nDataValue = p_nDataValue;
				this.SetLeftMarkDataValue(this.m_objGwMarksManager.Cursor1, l_nDataValue);
				this.m_cY1DomainUpDown.DomainValue = l_nDataValue;
				this.UpdateLeftCursorPositionToY1andY2DomainUpDown(this.m_objGwMarksManager.Cursor1);
				this.m_cDisplayAreaPictureBox.Invalidate();
			}
			catch
			{
				this.m_cY1DomainUpDown.Text = (this.m_dY1PreDomainValue).ToString();
			}
		}

		/// <summary>
		/// Cursor 2 counterpart of ValidateY1Domain, restoring the previous Y2 text when an
		/// exception is thrown.
		/// </summary>
		private void ValidateY2Domain(long p_nDataValue)
		{	
			try
			{
                long l_nDataValue = p_nDataValue;
				this.SetLeftMarkDataValue(this.m_objGwMarksManager.Cursor2, l_nDataValue);
				this.m_cY2DomainUpDown.DomainValue = l_nDataValue;
				this.UpdateLeftCursorPositionToY1andY2DomainUpDown(this.m_objGwMarksManager.Cursor2);
				this.m_cDisplayAreaPictureBox.Invalidate();
			}
			catch
			{
				this.m_cY2DomainUpDown.Text = (this.m_dY2PreDomainValue).ToString();
			}
		}

		/// <summary>
		/// Handles the Cursor delta domain updown control's key down event
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">the argument passed by the key down event</param>
		private void m_cYDeltaDomainUpDown_KeyDown(object sender, KeyEventArgs e)
		{			
			// Marks Y as the last edited axis on any key, and validates and repaints only on
			// Enter.
			m_eLastScrollType = ScrollType.YAxis ;
			if(e.KeyData == Keys.Enter)
			{
				this.ValidateYDeltaChangeForLeaveEvent();
                
                this.m_cDisplayAreaPictureBox.Invalidate();

			}
		}

		/// <summary>
		/// Updates the Pane based on the Y min max domain values
		/// </summary>
		/// <param name="p_nDataValue">Domain value passed for the Pane update</param>
		/// <param name="p_eAxisType">axis type passed up date the pane</param>
		private void CheckMinMaxDomain(ref long p_nDataValue, CommLib.Enums.GraphAxisType p_eAxisType)
		{
			// Clamps the value into the logical range of the chosen axis. For example, with an X
			// range of 0 to 1000, 1500 becomes 1000 and -5 becomes 0. The value is unchanged when
			// the properties are null or the axis is neither X nor Y.
			long l_nDataValue = p_nDataValue;

			if(p_eAxisType == CommLib.Enums.GraphAxisType.XAXIS)
			{
				if(m_objGwProperties != null)
				{
					if(l_nDataValue >= m_objGwProperties.XRangeLogicalMax)
					{
						l_nDataValue = (long)m_objGwProperties.XRangeLogicalMax;
					}
					// The minimum is checked after the maximum, so if the range were inverted the
					// minimum would win.
					if(l_nDataValue <= m_objGwProperties.XRangeLogicalMin)
					{
						l_nDataValue = (long)m_objGwProperties.XRangeLogicalMin;
					}
				}
			}
			else
				if(p_eAxisType == CommLib.Enums.GraphAxisType.YAXIS)
			{
				if(m_objGwProperties != null)
				{
					if(l_nDataValue >= m_objGwProperties.YRangeLogicalMax)
					{
						l_nDataValue = (long)m_objGwProperties.YRangeLogicalMax;
					}
					if(l_nDataValue <= m_objGwProperties.YRangeLogicalMin)
					{
						l_nDataValue = (long)m_objGwProperties.YRangeLogicalMin;
					}
				}
			}
			p_nDataValue = l_nDataValue;
		}
	}
}
