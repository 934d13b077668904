/*
 * Drives the cursor readout spinners, the mark-bar drags and the lock-delta checkbox of the
 * display area. An up/down click on an X1/X2 or Y1/Y2 spinner steps the cursor that the mark bar
 * reports as active. Sample, row and group axes step by one; timestamp axes step through
 * GetNextOrPreviousTimeStamp. The delta spinners step the other cursor instead, which changes the
 * gap between the two cursors. Each new value is clamped to the logical axis range, written with
 * SetTopMarkDataValue or SetLeftMarkDataValue, copied into the readouts, and sent to
 * GraphWindowForm.TriggerCursorChanged when the series manager allows locking that axis. The
 * shared fields m_bUpDownBtnClick, m_dX1PreDomainValue, m_dX2PreDomainValue and m_dXPreviousDelta
 * link the click handlers to the readout refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Diagnostics;
using CommLib.Enums;
using GraphWindow.Model;
using GraphWindow.Controls;
using Marks;

namespace GraphWindow.Forms
{
	public partial class DataDisplayArea : System.Windows.Forms.UserControl
	{
		#region  "Domain UpDown Members Implementation"

		#region "Y1 and Y2 Domain UpDown Eventhandlers Implementation"

		/// <summary>
		/// Moves the active left-bar cursor one step from p_nDataValue, up when l_bDirection is
		/// true and down otherwise. For SampleNumber, RowLineNumber and Groups axes the step is
		/// plus or minus one. For the two timestamp axes, GetNextOrPreviousTimeStamp rewrites the
		/// value in place. For any other axis type the value is not stepped, but it is still
		/// clamped and written back.
		/// </summary>
		private void ValidateY1andY2DomainUpDownButtonClick(bool l_bDirection, long p_nDataValue)
		{
			long nLeftMarkDataValue = p_nDataValue;
			// Read by UpdateTopCursorPositionToX1andX2DomainUpDown, where true skips the
			// filtered-sample conversion of row-number readouts, so the readout shows the raw
			// stepped value.
			m_bUpDownBtnClick = true;
			int nLastSelectedCursorID = -1;

			// The cursor to move comes from the mark bar, not from the spinner that was clicked,
			// so whichever cursor is active is the one that moves.
			nLastSelectedCursorID = m_cLeftMarkBarCtrl.GetActiveCursor();

		    // The first series holding data decides the axis type. Without such a series, nothing
		    // is stepped, written or refreshed.
		    var gwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();

		    if (gwSeries != null)
		    {
		        if (l_bDirection)
		        {
		            switch (gwSeries.YAxisInfo)
		            {
		                case AxisType.SampleNumberBegin:
		                case AxisType.SampleNumberTrigger:
		                case AxisType.SampleNumberEnd:
		                case AxisType.RowLineNumber:
		                case AxisType.Groups:
		                    nLeftMarkDataValue++;
		                    // With delta locking on, the partner cursor gets the same step through
		                    // CheckLockDelta. This happens before this cursor's own value is
		                    // clamped and stored.
		                    if (m_cLDValuesChkBox.Checked)
		                    {
		                        CheckLockDelta(nLastSelectedCursorID, gwSeries.YAxisInfo, true, GraphAxisType.YAXIS);
		                    }
		                    break;
		                case AxisType.TimeStampPrevious:
		                case AxisType.TimeStampAbsolute:
		                    // The direction flag is passed through unchanged, so this branch asks
		                    // for the next timestamp and the matching else branch asks for the
		                    // previous one.
		                    GetNextOrPreviousTimeStamp(ref nLeftMarkDataValue, l_bDirection, GraphAxisType.YAXIS);
		                    if (m_cLDValuesChkBox.Checked)
		                    {
		                        CheckLockDelta(nLastSelectedCursorID, gwSeries.YAxisInfo, true, GraphAxisType.YAXIS);
		                    }
		                    break;
		            }
		        }
		        else
		        {
		            switch (gwSeries.YAxisInfo)
		            {
		                case AxisType.SampleNumberBegin:
		                case AxisType.SampleNumberTrigger:
		                case AxisType.SampleNumberEnd:
		                case AxisType.RowLineNumber:
		                case AxisType.Groups:
		                    nLeftMarkDataValue--;
		                    if (m_cLDValuesChkBox.Checked)
		                    {
		                        CheckLockDelta(nLastSelectedCursorID, gwSeries.YAxisInfo, false, GraphAxisType.YAXIS);
		                    }
		                    break;
		                case AxisType.TimeStampPrevious:
		                case AxisType.TimeStampAbsolute:
		                    GetNextOrPreviousTimeStamp(ref nLeftMarkDataValue, l_bDirection, GraphAxisType.YAXIS);
		                    if (m_cLDValuesChkBox.Checked)
		                    {
		                        CheckLockDelta(nLastSelectedCursorID, gwSeries.YAxisInfo, false, GraphAxisType.YAXIS);
		                    }
		                    break;
		            }
		        }

		        // Row-line axes are bounded above by the acquisition depth instead of the logical
		        // maximum. For example, with m_nAcqDepth 1000 an up step from 1000 gives 1001,
		        // which is clamped back to 1000.
		        if (gwSeries.YAxisInfo == AxisType.RowLineNumber)
		        {
		            if (nLeftMarkDataValue < m_objGwProperties.YRangeLogicalMin)
		            {
		                nLeftMarkDataValue = (long)m_objGwProperties.YRangeLogicalMin;
		            }
		            if (nLeftMarkDataValue > m_nAcqDepth)
		            {
		                nLeftMarkDataValue = (long)m_nAcqDepth;
		            }
		        }
		        else
		        {
		            // Every other axis type is held inside the logical Y range. For example, with
		            // YRangeLogicalMin 0 a down step from 0 gives -1, which is clamped to 0.
		            if (nLeftMarkDataValue < m_objGwProperties.YRangeLogicalMin)
		            {
		                nLeftMarkDataValue = (long)m_objGwProperties.YRangeLogicalMin;
		            }
		            if (nLeftMarkDataValue > m_objGwProperties.YRangeLogicalMax)
		            {
		                nLeftMarkDataValue = (long)m_objGwProperties.YRangeLogicalMax;
		            }
		        }

		        // The value is stored first and the readouts are refreshed after it, because the
		        // refresh reads cursor values back from the mark bars.
		        SetLeftMarkDataValue(nLastSelectedCursorID, nLeftMarkDataValue);
		        UpdateLeftCursorPositionToY1andY2DomainUpDown(nLastSelectedCursorID);
		        // Other windows are told about the cursor move only when the series manager
		        // reports that the Y axis can be locked.
		        if (m_objGwSeriesManager.CanLockYAxis())
		        {
		            GraphWindowForm.TriggerCursorChanged(LockType.Cursor, nLastSelectedCursorID);
		        }
		    }
		}		

		private void m_cYDeltaDomainUpButton_Click(object sender, System.EventArgs e)
		{
            // Records which axis the user last adjusted, for code that reads m_eLastScrollType.
            m_eLastScrollType = ScrollType.YAxis;
			ValidateYDeltaChange(true);
		}

		private void m_cYDeltaDomainDownButton_Click(object sender, System.EventArgs e)
		{
            m_eLastScrollType = ScrollType.YAxis;
			ValidateYDeltaChange(false);
		}

		/// <summary>
		/// Changes the Y delta by moving the cursor that is not active one step in the given
		/// direction, while the active cursor stays put. For example, with Cursor1 active at 10 and
		/// Cursor2 at 20, an up click moves Cursor2 to 21.
		/// </summary>
		private void ValidateYDeltaChange(bool l_bDirection)
		{
			try
			{
				long nMarkTopMarkDataVal   = 0;
				int nOtherTopMarkID        = -1;
				int nLastSelectedCursorID  = 0;

				// Marks the delta spinner as showing a delta rather than a cursor position before
				// anything else changes.
				m_cYDeltaDomainUpDown.DeltaDomain = true;
                nLastSelectedCursorID             = m_cLeftMarkBarCtrl.GetActiveCursor();
                
				var gwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();

				if(gwSeries != null)
				{
				  // Only Cursor1 and Cursor2 have a partner. If any other mark is active, the
				  // method returns without changing anything.
				  if(nLastSelectedCursorID == m_objGwMarksManager.Cursor1)
				  {
					  nOtherTopMarkID = m_objGwMarksManager.Cursor2;
				  }
				  else if(nLastSelectedCursorID == m_objGwMarksManager.Cursor2)
				  {
					  nOtherTopMarkID = m_objGwMarksManager.Cursor1;
				  }
				  else
				  {
					  return;
				  }
                    
				  // The step starts from the partner cursor's current left-bar value, not from the
				  // text in the delta spinner.
				  GetLeftMarkDataValue(nOtherTopMarkID,ref nMarkTopMarkDataVal);
                          
				  if(l_bDirection)
				  {
					  switch(gwSeries.YAxisInfo)
					  {
						  case AxisType.SampleNumberBegin:
						  case AxisType.SampleNumberTrigger:
						  case AxisType.SampleNumberEnd:
						  case AxisType.RowLineNumber:
						  case AxisType.Groups:
							  nMarkTopMarkDataVal++;
							  break;
						  case AxisType.TimeStampPrevious :
						  case AxisType.TimeStampAbsolute:
							  GetNextOrPreviousTimeStamp(ref nMarkTopMarkDataVal,l_bDirection,GraphAxisType.YAXIS);
							  break;
					  }
				  }              
				  else
				  { 
					  switch(gwSeries.YAxisInfo)
					  {
						  case AxisType.SampleNumberBegin:
						  case AxisType.SampleNumberTrigger:
						  case AxisType.SampleNumberEnd:
						  case AxisType.RowLineNumber:
						  case AxisType.Groups:
							  nMarkTopMarkDataVal--;
							  break;
						  case AxisType.TimeStampPrevious :
						  case AxisType.TimeStampAbsolute:
							  GetNextOrPreviousTimeStamp(ref nMarkTopMarkDataVal,l_bDirection,GraphAxisType.YAXIS);
							  break;
					  }
				  }
                    
				  // Only the logical Y range is used here; there is no acquisition-depth bound for
				  // row-line axes in this path.
				  if (nMarkTopMarkDataVal < m_objGwProperties.YRangeLogicalMin)
                  {
                      nMarkTopMarkDataVal = (long) m_objGwProperties.YRangeLogicalMin;
                  }
                  if (nMarkTopMarkDataVal > m_objGwProperties.YRangeLogicalMax)
                  {
                      nMarkTopMarkDataVal = (long) m_objGwProperties.YRangeLogicalMax;
                  }

				  SetLeftMarkDataValue(nOtherTopMarkID, nMarkTopMarkDataVal);
					
				  if(m_objGwSeriesManager.CanLockYAxis())
				  {
					  GraphWindowForm.TriggerCursorChanged(LockType.Cursor,nOtherTopMarkID);
				  }	
  
                  // The position is stored before the readouts are refreshed, and the refresh
                  // recomputes the delta text from the two cursor values.
                  StoreMarkPos(nOtherTopMarkID);
                  
                  UpdateLeftCursorPositionToY1andY2DomainUpDown(nOtherTopMarkID);
                  m_cDisplayAreaPictureBox.Invalidate();
				}
			}
			catch
			{
				// If any step throws, the delta spinner text is put back to the last delta held in
				// m_dYPreviousDelta and the failure is written to the trace output.
				m_cYDeltaDomainUpDown.Text = m_dYPreviousDelta.ToString();
                Trace.WriteLine("GwGraphWindowForm:ValidateYDeltaChange");
			}
		}		

		private void m_cXDeltaDomainUpButton_Click(object sender, System.EventArgs e)
		{
            m_eLastScrollType = ScrollType.XAxis;
            ValidateXDeltaChange(true);
		}

		private void m_cXDeltaDomainDownButton_Click(object sender, System.EventArgs e)
		{
            m_eLastScrollType = ScrollType.XAxis;
			ValidateXDeltaChange(false);
		}

		/// <summary>
		/// The X counterpart of ValidateYDeltaChange. It uses the top mark bar, the XAxisInfo of
		/// the first series with data, and the logical X range.
		/// </summary>
		private void ValidateXDeltaChange(bool l_bDirection)
		{
			try
			{
				long nMarkTopMarkDataVal   = 0;
                long nCopyTopMarkDataValue = 0;
				int nOtherTopMarkID        = -1;
				int nLastSelectedCursorID  = 0;

				m_cXDeltaDomainUpDown.DeltaDomain = true;
                nLastSelectedCursorID             = m_cTopMarkBarCtrl.GetActiveCursor();
                
				var gwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();

				if(gwSeries != null)
				{
				  if(nLastSelectedCursorID == m_objGwMarksManager.Cursor1)
				  {
					  nOtherTopMarkID = m_objGwMarksManager.Cursor2;
				  }
				  else if(nLastSelectedCursorID == m_objGwMarksManager.Cursor2)
				  {
					  nOtherTopMarkID = m_objGwMarksManager.Cursor1;
				  }
				  else
				  {
					  return;
				  }
				  GetTopMarkDataValue(nOtherTopMarkID,ref nMarkTopMarkDataVal);
                  // The copy keeps the starting value. The up branch adds one to it, which gives
                  // the same result as incrementing.
                  nCopyTopMarkDataValue = nMarkTopMarkDataVal;
                          
				  if(l_bDirection)
				  {
					  switch(gwSeries.XAxisInfo)
					  {
						  case AxisType.SampleNumberBegin:
						  case AxisType.SampleNumberTrigger:
						  case AxisType.SampleNumberEnd:
						  case AxisType.RowLineNumber:
						  case AxisType.Groups:
				              nMarkTopMarkDataVal = nCopyTopMarkDataValue + 1;
							  break;
						  case AxisType.TimeStampPrevious :
						  case AxisType.TimeStampAbsolute:
							  GetNextOrPreviousTimeStamp(ref nMarkTopMarkDataVal,l_bDirection,GraphAxisType.XAXIS);
							  break;
					  }
				  }              
				  else
				  { 
					  switch(gwSeries.XAxisInfo)
					  {
  						  case AxisType.SampleNumberBegin:
						  case AxisType.SampleNumberTrigger:
						  case AxisType.SampleNumberEnd:
						  case AxisType.RowLineNumber:
						  case AxisType.Groups:
							  nMarkTopMarkDataVal--;
							  break;
						  case AxisType.TimeStampPrevious :
						  case AxisType.TimeStampAbsolute:
							  GetNextOrPreviousTimeStamp(ref nMarkTopMarkDataVal,l_bDirection,GraphAxisType.XAXIS);
							  break;
					  }
				  }

                  if (nMarkTopMarkDataVal < m_objGwProperties.XRangeLogicalMin)
                  {
                      nMarkTopMarkDataVal = (long)m_objGwProperties.XRangeLogicalMin;
                  }
                  if (nMarkTopMarkDataVal > m_objGwProperties.XRangeLogicalMax)
                  {
                      nMarkTopMarkDataVal = (long)m_objGwProperties.XRangeLogicalMax;
                  }

				  SetTopMarkDataValue(nOtherTopMarkID,nMarkTopMarkDataVal);
					
				  // Notification depends on CanLockXAxis here, matching the axis being changed.
				  if(m_objGwSeriesManager.CanLockXAxis())
				  {
					  GraphWindowForm.TriggerCursorChanged(LockType.Cursor,nOtherTopMarkID);
				  }	
  
                  StoreMarkPos(nOtherTopMarkID);
                  
                  // UpdateTopCursorPositionToX1andX2DomainUpDown also stores the new delta in
                  // m_dXPreviousDelta, which the catch block below restores from.
                  UpdateTopCursorPositionToX1andX2DomainUpDown(nOtherTopMarkID);
				  m_cDisplayAreaPictureBox.Invalidate();
				}
			}
			catch
			{
				// On failure, the X delta text goes back to the last delta that the readout
				// refresh computed.
				m_cXDeltaDomainUpDown.Text = m_dXPreviousDelta.ToString();
				Trace.WriteLine("GwGraphWindowForm:ValidateXDeltaChange");
			}
		}		

		#endregion

		#region  "Validation Of Numeric Input into Domain UpDown Members Implemenation"

        /// <summary>
        /// Accepts only the ASCII digits '0' to '9'. Any other character, including '-', '.' and
        /// control characters, returns false.
        /// </summary>
        private bool IsNumeric(char p_cKeyChar)
        {
            bool bIsNumeric = false;
            if ((p_cKeyChar >= '0') && (p_cKeyChar <= '9'))
            {
                bIsNumeric = true;
            }
            return bIsNumeric;
        }

		private void m_cY2DomainUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            // Setting Handled to true makes the spinner drop the key, so only digits can be typed
            // into it. The same filter is used by each of the five key-press handlers below.
            e.Handled = !IsNumeric(e.KeyChar);
		}
		private void m_cY1DomainUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            e.Handled = !IsNumeric(e.KeyChar);
		}

		private void m_cYDeltaDomainUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            e.Handled = !IsNumeric(e.KeyChar);
		}

		private void m_cX1DomainUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            e.Handled = !IsNumeric(e.KeyChar);
		}

		private void m_cX2DomainUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            e.Handled = !IsNumeric(e.KeyChar);
		}

		#endregion

        #region "X1 And X2 Domain UpDownButton Click Eventhandler Methods Implementation"

        /// <summary>
        /// Steps the X1 readout. The typed text is normalised and parsed into a data value, and
        /// that value is then stepped up by ValidateX1andX2DomainUpDownButtonClick. For example,
        /// text "12" on a sample axis parses to 12 and becomes 13.
        /// </summary>
        private void X1DomainUpButtonClick()
        {
            long nMarkTopMarkDataVal = 0;
            bool bIsX1ComponentTimeStamp = m_cX1DomainUpDown.IsTimeStamp;
            string strX1Text = "0";
            m_eLastScrollType = ScrollType.XAxis;
            strX1Text = m_cX1DomainUpDown.Text;

            // Text that is empty or holds only a sign or a decimal point would not parse, so it is
            // treated as "0".
            if (strX1Text == "" || strX1Text == "-" || strX1Text=="." )
            {
                strX1Text = "0";
            }
            // ValidateX1Text may rewrite the text through the ref parameter before it is parsed.
            ValidateX1Text(ref strX1Text);
            try
            {
                // ConvertTextIntoLong is told whether the spinner holds a timestamp, so the same
                // text can become either a plain number or a time value.
                ConvertTextIntoLong(ref nMarkTopMarkDataVal, strX1Text, bIsX1ComponentTimeStamp, GraphAxisType.XAXIS);
            }            
            catch
            {
                // If parsing fails, the spinner text is put back to the last value shown and the
                // step starts from that value, cut to a whole number.
                m_cX1DomainUpDown.Text = m_dX1PreDomainValue.ToString();
                nMarkTopMarkDataVal    = (long)m_dX1PreDomainValue;
            }

            // The step is applied to the cursor that the top mark bar reports as active, while the
            // position stored next belongs to Cursor1.
            ValidateX1andX2DomainUpDownButtonClick(true, nMarkTopMarkDataVal);
            StoreMarkPos(m_objGwMarksManager.Cursor1);
            m_cDisplayAreaPictureBox.Invalidate();
        }        
            
        /// <summary>
        /// Same path as X1DomainUpButtonClick, but it steps down.
        /// </summary>
        private void X1DomainDownButtonClick()
        {
            long nMarkTopMarkDataVal = 0;
            bool bIsX1ComponentTimeStamp = m_cX1DomainUpDown.IsTimeStamp;
            string strX1Text = "0";
            m_eLastScrollType = ScrollType.XAxis;
            strX1Text = m_cX1DomainUpDown.Text;

            if (strX1Text == "" || strX1Text == "-" || strX1Text=="." )
            {
                strX1Text = "0";
            }
            ValidateX1Text(ref strX1Text);
            
            try
            {
                ConvertTextIntoLong(ref nMarkTopMarkDataVal, strX1Text, bIsX1ComponentTimeStamp, GraphAxisType.XAXIS);
            }            
            catch
            {
                m_cX1DomainUpDown.Text = m_dX1PreDomainValue.ToString();
                nMarkTopMarkDataVal    = (long)m_dX1PreDomainValue;
            }
            ValidateX1andX2DomainUpDownButtonClick(false,nMarkTopMarkDataVal);
            StoreMarkPos(m_objGwMarksManager.Cursor1);
            m_cDisplayAreaPictureBox.Invalidate();
        }
        /// <summary>
        /// X2 counterpart of the X1 handlers. It parses m_cX2DomainUpDown, falls back to
        /// m_dX2PreDomainValue if parsing fails, and stores Cursor2's position afterwards.
        /// </summary>
        private void X2DomainUpButtonClick()
        {
            m_eLastScrollType = ScrollType.XAxis;
            long nMarkTopMarkDataVal = 0;
            bool bIsX2ComponentTimeStamp = m_cX2DomainUpDown.IsTimeStamp;
            string strX2Text = m_cX2DomainUpDown.Text;
            
            if (strX2Text == "" || strX2Text == "-" || strX2Text=="." )
            {
                strX2Text = "0";
            }
            ValidateX2Text(ref strX2Text);

            try
            {
                ConvertTextIntoLong(ref nMarkTopMarkDataVal, strX2Text, bIsX2ComponentTimeStamp, GraphAxisType.XAXIS);
            }
            catch
            {
                m_cX2DomainUpDown.Text = m_dX2PreDomainValue.ToString();
                nMarkTopMarkDataVal    = (long)m_dX2PreDomainValue;
            }
            ValidateX1andX2DomainUpDownButtonClick(true, nMarkTopMarkDataVal);
            StoreMarkPos(m_objGwMarksManager.Cursor2);
            m_cDisplayAreaPictureBox.Invalidate();
        }     
        
        /// <summary>
        /// Steps X2 down; otherwise it works the same way as X2DomainUpButtonClick.
        /// </summary>
        private void X2DomainDownButtonClick()
        {
            m_eLastScrollType = ScrollType.XAxis;
            string strX2Text = m_cX2DomainUpDown.Text; 
            long nMarkTopMarkDataVal = 0;
            bool bIsX2ComponentTimeStamp = m_cX2DomainUpDown.IsTimeStamp;
            if (strX2Text == "" || strX2Text == "-" || strX2Text=="." )
            {
                strX2Text = "0";
            }
            ValidateX2Text(ref strX2Text);

            try
            {
                ConvertTextIntoLong(ref nMarkTopMarkDataVal, strX2Text, bIsX2ComponentTimeStamp, GraphAxisType.XAXIS);
            }
            catch
            {
                m_cX2DomainUpDown.Text = m_dX2PreDomainValue.ToString();
                nMarkTopMarkDataVal    = (long)m_dX2PreDomainValue;
            }
            ValidateX1andX2DomainUpDownButtonClick(false, nMarkTopMarkDataVal);
            StoreMarkPos(m_objGwMarksManager.Cursor2);
            m_cDisplayAreaPictureBox.Invalidate();
        }
        
        #endregion

        #region "X1 And X2 Domain UpDownButton Click Eventhandler Invoker Methods Implementation"

		/// <summary>
		/// Each spinner button handler forwards to the matching click method above, so those
		/// methods can also be called without an event.
		/// </summary>
		private void m_cX1DomainUpButton_Click(object sender, System.EventArgs e)
		{
            X1DomainUpButtonClick();
		}

		private void m_cX1DomainDownButton_Click(object sender, System.EventArgs e)
		{
            X1DomainDownButtonClick();
		}

		private void m_cX2DomainUpButton_Click(object sender, System.EventArgs e)
		{
            X2DomainUpButtonClick();
		}

		private void m_cX2DomainDownButton_Click(object sender, System.EventArgs e)
		{
            X2DomainDownButtonClick(); 
		}
        #endregion

        #endregion

        #region  "Private Methods Implementation"

		/// <summary>
		/// Moves the partner of p_nSelectedCursorID one step in p_bDirection, so that a locked pair
		/// keeps moving together. The partner's value is read from the top bar for the X axis and
		/// from the left bar for the Y axis. The step is then applied, the value is clamped to that
		/// axis's logical range, written back, shown in the readouts and announced.
		/// </summary>
		private void CheckLockDelta(int p_nSelectedCursorID,AxisType p_AxisType,
									bool p_bDirection,GraphAxisType p_nAxisType)
		{
			int nOtherCursorID  = 0;
		    long nMarkTimeStamp = 0;

		    // The partner is found only for Cursor1 and Cursor2. For any other id, nOtherCursorID
		    // and nMarkTimeStamp keep their initial 0.
		    if (p_nAxisType == GraphAxisType.XAXIS)
		    {
		        if (p_nSelectedCursorID == m_objGwMarksManager.Cursor1)
		        {
		            GetTopMarkDataValue(m_objGwMarksManager.Cursor2, ref nMarkTimeStamp);
		            nOtherCursorID = m_objGwMarksManager.Cursor2;
		        }
		        else if (p_nSelectedCursorID == m_objGwMarksManager.Cursor2)
		        {
		            GetTopMarkDataValue(m_objGwMarksManager.Cursor1, ref nMarkTimeStamp);
		            nOtherCursorID = m_objGwMarksManager.Cursor1;
		        }
		    }
		    else if (p_nAxisType == GraphAxisType.YAXIS)
		    {
		        if (p_nSelectedCursorID == m_objGwMarksManager.Cursor1)
		        {
		            GetLeftMarkDataValue(m_objGwMarksManager.Cursor2, ref nMarkTimeStamp);
		            nOtherCursorID = m_objGwMarksManager.Cursor2;
		        }
		        else if (p_nSelectedCursorID == m_objGwMarksManager.Cursor2)
		        {
		            GetLeftMarkDataValue(m_objGwMarksManager.Cursor1, ref nMarkTimeStamp);
		            nOtherCursorID = m_objGwMarksManager.Cursor1;
		        }
		    }

			// p_AxisType selects the kind of step. Timestamp axes go through
			// GetNextOrPreviousTimeStamp with the direction passed on. All other axis types step
			// by one.
			if( p_AxisType == AxisType.TimeStampAbsolute || p_AxisType == AxisType.TimeStampPrevious  )
			{
				if(p_bDirection)
				{
					GetNextOrPreviousTimeStamp(ref nMarkTimeStamp,p_bDirection,p_nAxisType);
				}				
				else
				{
					GetNextOrPreviousTimeStamp(ref nMarkTimeStamp,p_bDirection,p_nAxisType);
				}
			}			
			else if(p_bDirection)
			{
				nMarkTimeStamp++;
			}
			else
			{
				nMarkTimeStamp--;
			}	
			              
			// Unlike the direct spinner path, the clamp here uses the logical maximum for row-line
			// axes as well, not the acquisition depth.
			if( p_nAxisType == GraphAxisType.XAXIS )
			{
                if (nMarkTimeStamp < m_objGwProperties.XRangeLogicalMin)
                {
                    nMarkTimeStamp = (long)m_objGwProperties.XRangeLogicalMin;
                }
                if (nMarkTimeStamp > m_objGwProperties.XRangeLogicalMax)
                {
                    nMarkTimeStamp = (long)m_objGwProperties.XRangeLogicalMax;
                }
				SetTopMarkDataValue(nOtherCursorID,nMarkTimeStamp);				

                UpdateTopCursorPositionToX1andX2DomainUpDown(nOtherCursorID);
				if(m_objGwSeriesManager.CanLockXAxis())
				{
					GraphWindowForm.TriggerCursorChanged(LockType.Cursor,nOtherCursorID);
				}
			}
			else
			{
                if (nMarkTimeStamp < m_objGwProperties.YRangeLogicalMin)
                {
                    nMarkTimeStamp = (long)m_objGwProperties.YRangeLogicalMin;
                }
                if (nMarkTimeStamp > m_objGwProperties.YRangeLogicalMax)
                {
                    nMarkTimeStamp = (long)m_objGwProperties.YRangeLogicalMax;
                }

				SetLeftMarkDataValue(nOtherCursorID,nMarkTimeStamp);

                UpdateLeftCursorPositionToY1andY2DomainUpDown(nOtherCursorID);
				if(m_objGwSeriesManager.CanLockYAxis())
				{
					GraphWindowForm.TriggerCursorChanged(LockType.Cursor,nOtherCursorID);
				}
			}
			                 
		}

		/// <summary>
		/// X counterpart of ValidateY1andY2DomainUpDownButtonClick. It steps the active top-bar
		/// cursor from p_nDataValue, moves the locked partner when the checkbox is checked, clamps
		/// the result, writes it, refreshes the X readouts and notifies other windows.
		/// </summary>
		private void ValidateX1andX2DomainUpDownButtonClick(bool l_bDirection, long p_nDataValue)
		{
			long nTopMarkDataVal       = p_nDataValue;
			// Setting this flag makes the readout refresh below show the raw stepped value instead
			// of a filtered-sample conversion.
			m_bUpDownBtnClick          = true;
			int nLastSelectedCursorID  = -1;
			nLastSelectedCursorID = m_cTopMarkBarCtrl.GetActiveCursor();

			var gwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();
			
			if(gwSeries != null)
			{
				if(l_bDirection)
				{
					switch(gwSeries.XAxisInfo)
					{
						case AxisType.SampleNumberBegin:
						case AxisType.SampleNumberTrigger:
						case AxisType.SampleNumberEnd:
						case AxisType.RowLineNumber:
						case AxisType.Groups:
							nTopMarkDataVal++;
							if(m_cLDValuesChkBox.Checked)
							{
								CheckLockDelta(nLastSelectedCursorID,gwSeries.XAxisInfo,
									true,GraphAxisType.XAXIS);
							}
							break;
						case AxisType.TimeStampPrevious   :					
						case AxisType.TimeStampAbsolute	   :
							GetNextOrPreviousTimeStamp(ref nTopMarkDataVal,l_bDirection,GraphAxisType.XAXIS);
							if(m_cLDValuesChkBox.Checked)
							{
								CheckLockDelta(nLastSelectedCursorID,gwSeries.XAxisInfo,
									true,GraphAxisType.XAXIS);
							}
							break;
					}
				}              
				else
				{ 
					switch(gwSeries.XAxisInfo)
					{
						case AxisType.SampleNumberBegin:
						case AxisType.SampleNumberTrigger:
						case AxisType.SampleNumberEnd:
						case AxisType.RowLineNumber:
						case AxisType.Groups:
							nTopMarkDataVal--;
							if(m_cLDValuesChkBox.Checked)
							{
								CheckLockDelta(nLastSelectedCursorID,gwSeries.XAxisInfo,
									false,GraphAxisType.XAXIS);
							}
							break;
						case AxisType.TimeStampPrevious :					
						case AxisType.TimeStampAbsolute :
							GetNextOrPreviousTimeStamp(ref nTopMarkDataVal,l_bDirection,GraphAxisType.XAXIS);
							if(m_cLDValuesChkBox.Checked)
							{
								CheckLockDelta(nLastSelectedCursorID,gwSeries.XAxisInfo,
									false,GraphAxisType.XAXIS);
							}
							break;
					}
				}

				// A row-line X axis is capped at m_nAcqDepth. For example, with depth 500 an up
				// step from 500 stays at 500. Other axis types use XRangeLogicalMax as the cap.
				if (gwSeries.XAxisInfo == AxisType.RowLineNumber)
				{
				    if (nTopMarkDataVal < m_objGwProperties.XRangeLogicalMin)
				    {
				        nTopMarkDataVal = (long) m_objGwProperties.XRangeLogicalMin;
				    }
				    if (nTopMarkDataVal > m_nAcqDepth)
				    {
				        nTopMarkDataVal = (long) m_nAcqDepth;
				    }
				}
				else
				{
				    if (nTopMarkDataVal < m_objGwProperties.XRangeLogicalMin)
				    {
				        nTopMarkDataVal = (long) m_objGwProperties.XRangeLogicalMin;
				    }
				    if (nTopMarkDataVal > m_objGwProperties.XRangeLogicalMax)
				    {
				        nTopMarkDataVal = (long) m_objGwProperties.XRangeLogicalMax;
				    }
				}

				// The value is written before the readout refresh, because the refresh reads both
				// cursor values back from the top mark bar.
				SetTopMarkDataValue(nLastSelectedCursorID,nTopMarkDataVal);
                UpdateTopCursorPositionToX1andX2DomainUpDown(nLastSelectedCursorID);
				if(m_objGwSeriesManager.CanLockXAxis())
				{
					GraphWindowForm.TriggerCursorChanged(LockType.Cursor,nLastSelectedCursorID);
				}	  
			}
		}

		#endregion
		
		#region   "Locking Implementation"
			
		/// <summary>
		/// Toggles delta locking. Checking the box saves the current delta texts in
		/// m_strLockedXDelta and m_strLockedYDelta. Unchecking it calls UnLockMarks.
		/// </summary>
		private void m_cLDValuesChkBox_Click(object sender, System.EventArgs e)
		{
			if(m_cLDValuesChkBox.Checked)
			{
				m_strLockedXDelta = m_cXDeltaDomainUpDown.Text;
				m_strLockedYDelta = m_cYDeltaDomainUpDown.Text;
			}
			else
			{
				UnLockMarks();
			}
			// The delta spinners are disabled while the lock is on, so the locked gap cannot be
			// edited through them.
			m_cXDeltaDomainUpDown.Enabled = !(m_cLDValuesChkBox.Checked);
			m_cYDeltaDomainUpDown.Enabled = !(m_cLDValuesChkBox.Checked);
            // Both readouts are refreshed for m_nSelectedCursorID, so the labels match the new
            // lock state.
            UpdateTopCursorPositionToX1andX2DomainUpDown(m_nSelectedCursorID);
			UpdateLeftCursorPositionToY1andY2DomainUpDown(m_nSelectedCursorID);
		}

        #endregion

        #region "LockWindow Implementation"
		
		/// <summary>
		/// Reads both cursor positions from the top mark bar and shows them in the X1 and X2
		/// spinners. It also computes the X delta and caches all three values for the catch blocks
		/// of the click handlers.
		/// </summary>
		private void UpdateTopCursorPositionToX1andX2DomainUpDown(int p_nSelectedMarkID)
		{
			long nTopMarkTime       = 0;			
		    ulong unscaledX1        = 0;
			
			int nSelectedMarkID     = p_nSelectedMarkID;
            double x1DomainValue    = 0.0;
            double x2DomainValue    = 0.0;
		    double dXDelta          = 0.0;

			// nTopMarkTime is reused for both cursors. Each value is copied out right after it is
			// read, before the next read overwrites it.
			GetTopMarkDataValue(m_objGwMarksManager.Cursor1,ref nTopMarkTime);
			x1DomainValue = nTopMarkTime;

			GetTopMarkDataValue(m_objGwMarksManager.Cursor2,ref nTopMarkTime);
			x2DomainValue = nTopMarkTime;
			
			GwSeries gwSeries = m_objGwSeriesManager.GetFirstSeriesWithData();
			GwData gwDataX = null;
			if(gwSeries != null)
			{
			    // For a row-line X axis, and only when the update did not come from an up/down
			    // click, each position is passed through GetFilteredSample of the series' X data.
			    // The unscaled sample replaces the shown value. Both values go through the same
			    // temporary variable in turn.
			    if( (gwSeries.XAxisInfo == AxisType.RowLineNumber) && (m_bUpDownBtnClick == false) )
			    {
			        gwDataX = gwSeries.XGwData;
			        gwDataX.GetFilteredSample((ulong) x1DomainValue,ref unscaledX1);
			        x1DomainValue = unscaledX1;
			        gwDataX.GetFilteredSample((ulong) x2DomainValue,ref unscaledX1);
			        x2DomainValue = unscaledX1;
			    }
			}

			// The selected cursor's spinner is written first. If the id matches neither cursor,
			// the spinners are left as they were, but the cached values and the delta below are
			// still updated.
			if(nSelectedMarkID == m_objGwMarksManager.Cursor1)
			{
				m_cX1DomainUpDown.DomainValue = x1DomainValue;
				m_cX2DomainUpDown.DomainValue = x2DomainValue;
			}
			else if(nSelectedMarkID == m_objGwMarksManager.Cursor2)
			{
				m_cX2DomainUpDown.DomainValue = x2DomainValue;
				m_cX1DomainUpDown.DomainValue = x1DomainValue;
			}
			
			// These cached values are what the X1 and X2 handlers restore when their text fails to
			// parse.
			m_dX1PreDomainValue = x1DomainValue;
			m_dX2PreDomainValue = x2DomainValue;
			
			// Both values are cut to whole numbers before GetXDeltavalue turns them into the delta
			// shown in the delta spinner.
			dXDelta = GetXDeltavalue((long)x1DomainValue, (long)x2DomainValue);
			
			m_cXDeltaDomainUpDown.DomainValue     = dXDelta;
			m_dXPreviousDelta                     = dXDelta;

			m_cDisplayAreaPictureBox.Invalidate();
		}
		#endregion

        #region  "New Mark Positions Implementation"         
		/// <summary>
		/// Handles a drag on the left mark bar. For cursor marks it re-applies the Y lock when the
		/// checkbox is checked, calls LockWindowsWithLockDelta for the Y axis in either case, and
		/// refreshes the Y readouts. Marks of other types skip these steps and only have their
		/// position stored.
		/// </summary>
		public void m_cLeftMarkBarCtrl_MarkDrag(System.Object sender, Marks.MarkEventHandlerArgs e)
		{
			m_eLastScrollType = ScrollType.YAxis;
			if(e.MarkType == MarkTypes.Cursor)
			{
				if(m_cLDValuesChkBox.Checked)
				{
					LockYDelta();
				}
				
				LockWindowsWithLockDelta(GraphAxisType.YAXIS);
                UpdateLeftCursorPositionToY1andY2DomainUpDown(e.ID);
			}
			// This stores the position under e.ID, the same id the readout refresh above uses.
			StoreMarkPos(e.ID);
			// Control.Update paints any regions that are already invalid right away, so the
			// control catches up before the picture box is invalidated for the next repaint.
			base.Update();
			m_cDisplayAreaPictureBox.Invalidate();                      
		}
        #endregion

        #region "FontChange"

        /// <summary>
        /// Shows which Y cursor is selected: its label is set to bold and the other to regular. A
        /// new Font is created on each call. Ids other than Cursor1 and Cursor2 leave both labels
        /// unchanged.
        /// </summary>
        public void MakeSelectedY1andY2CursorLblBold(int p_nSelectedCursorId)
        {
            if (p_nSelectedCursorId == m_objGwMarksManager.Cursor1)
            {
                m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((System.Byte)(0)));
                m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Regular), GraphicsUnit.Point, ((System.Byte)(0)));
            }
            else if (p_nSelectedCursorId == m_objGwMarksManager.Cursor2)
            {
                m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((System.Byte)(0)));
                m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Regular), GraphicsUnit.Point, ((System.Byte)(0)));
            }            
        }

        /// <summary>
        /// String overload of the same method. It matches only the exact texts "Cursor 1" and
        /// "Cursor 2"; any other text leaves the fonts unchanged.
        /// </summary>
        public void MakeSelectedY1andY2CursorLblBold(string p_sCursor1OrCursor2)
        {	
            if (p_sCursor1OrCursor2 == "Cursor 1")
            {
                m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((System.Byte)(0)));
                m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Regular), GraphicsUnit.Point, ((System.Byte)(0)));                
            }
            else if (p_sCursor1OrCursor2 == "Cursor 2")
            {
                m_cY2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((System.Byte)(0)));
                m_cY1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Regular), GraphicsUnit.Point, ((System.Byte)(0)));                
            }            
        }

        /// <summary>
        /// X-label counterpart of the id overload. The label of the selected cursor becomes bold
        /// and the other becomes regular.
        /// </summary>
        public void MakeSelectedX1andX2CursorLblBold(int p_nSelectedCursorId)
        {	            
            if (p_nSelectedCursorId == m_objGwMarksManager.Cursor1)
            {
                m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((System.Byte)(0)));
                m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Regular), GraphicsUnit.Point, ((System.Byte)(0)));
            }
            else if (p_nSelectedCursorId == m_objGwMarksManager.Cursor2)
            {
                m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((System.Byte)(0)));
                m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Regular), GraphicsUnit.Point, ((System.Byte)(0)));
            }
        }

        /// <summary>
        /// The two tests are separate ifs instead of if-else, but the texts cannot both match, so
        /// at most one branch runs.
        /// </summary>
        public void MakeSelectedX1andX2CursorLblBold(string p_sCursor1OrCursor2)
        {
            if (p_sCursor1OrCursor2 == "Cursor 1")
            {
                m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((System.Byte)(0)));
                m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Regular), GraphicsUnit.Point, ((System.Byte)(0)));                
            }
            if (p_sCursor1OrCursor2 == "Cursor 2")
            {
                m_cX2Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((System.Byte)(0)));
                m_cX1Lbl.Font = new Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle)(FontStyle.Regular), GraphicsUnit.Point, ((System.Byte)(0)));                
            }
        }

        #endregion

        #region "Right Mark bar New Position"

        /// <summary>
        /// Right mark bar drag. It follows the same path as the left-bar handler: the Y lock and
        /// the lock-delta update run for cursor marks, and every mark's position is stored before
        /// the repaint.
        /// </summary>
        private void m_cRightMarkBarCtrl_MarkDrag(object sender, Marks.MarkEventHandlerArgs e)
        {
            m_eLastScrollType = ScrollType.YAxis;
            if (e.MarkType == Marks.MarkTypes.Cursor)
            {
                if (m_cLDValuesChkBox.Checked)
                {
                    LockYDelta();
                }

                LockWindowsWithLockDelta(GraphAxisType.YAXIS);
                UpdateLeftCursorPositionToY1andY2DomainUpDown(e.ID);
            }
            StoreMarkPos(e.ID);
            base.Update();
            m_cDisplayAreaPictureBox.Invalidate();
        }


        #endregion
    }
}
