#region using //===========================================================================
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
using Timer = System.Timers.Timer;

using BusDeskew.Enums;
using BusDeskew.Model;
using BusDeskew.Forms;

using CommLib.Dialogs;
using CommLib.Enums;

using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;

using AxMultiColTreeCtrlLib;
#endregion using //========================================================================

namespace BusDeskew.Forms
{
    #region BdBusDeskewWindow Class //=====================================================
    /// <summary>
    /// Bus Deskew client form. 
    /// Is a part of the Bus Deskew Service Object 
    /// helps to do automatic deskew analysis of bus 
    /// channels connected to the Zalrotor TLA instrument.
    /// </summary>
    public partial class BdBusDeskewWindow : TlaForm
    {
        #region Support
        /// <summary>
        /// This method control performing one analysis pass. Analysis can be performed 
        /// in diffenet analysis mods such as:
        /// DVWA (try to evaluate Data Valid window for passed clocking mode).
        /// SHVA (evaluate setup/hold violations for passed setup and hold).
        /// </summary>
        private void StartAnalysis()
        {
            // Nothing runs unless channels were selected and the channel array is non-null and
            // non-empty; on any of these the method returns before a timer or progress dialog is
            // created.
            if(m_bChannelSelectedForAnalysis == false)
                return;
            if(m_aChannelsForAnalysis == null)
                return;
            if(m_aChannelsForAnalysis.Length == 0)
                return;
            m_nViolProgressValue = 0;
            m_bIsAnalysisError = false;
            m_nViolationsFound = 0;
            // A new System.Timers.Timer is built on every pass and OnTimer is attached to it. Its
            // Elapsed event is marshalled to the UI thread that shows the progress dialog.
            m_objTimer = new Timer();
            m_objTimer.SynchronizingObject = this;
            m_objTimer.Interval = m_nTimerInterval;
            m_objTimer.Elapsed += new ElapsedEventHandler(OnTimer);
            try
            {
                // The demux flag is copied to the service only in basic mode; custom mode leaves
                // the service's current demux setting as it is.
                if(!IsCustomMode)
                {
                    if(m_objBdSetup.ChannelSetup.DemuxFlag)
                        m_objBdS.IsDemuxedUsed = true;
                    else
                        m_objBdS.IsDemuxedUsed = false;
                }
            }
            catch(BusServiceException e)
            {
                m_bExceptionOccured = true;
                HandleBusServiceException(e);
            }
            if(m_bAnalysisType == AnalysisType.DVW)
            {
                try
                {
                    m_bDVWDone = false;
                    m_bIsInfiniteRun = false;
                    // The stop handler is attached before StartDVWA so that a stop raised during
                    // or right after the start call is not missed. AnalysisStoped detaches it
                    // again on every stop reason.
                    m_objBdS.DVWStopped += m_hAnalysisStoped;
                    m_objProgressDlg = new CmProgressDlg();
                    m_objProgressDlg.Text = "AutoDeskew: DVW " + m_objProgressDlg.Text;
                    m_objProgressDlg.ProgressValue = 0;
                    // The timer is enabled before the analysis starts, so OnTimer can poll
                    // progress while StartDVWA is still returning.
                    m_objTimer.Enabled = true;
                    m_objBdS.StartDVWA(m_bIsInfiniteRun);
                    // The dialog's original channel text is stored so OnTimer can restore it once
                    // clock detection is over (progress no longer negative).
                    m_sDVWAProgressText = m_objProgressDlg.ChannelName.Text;
                    m_sAnalysisString = m_objProgressDlg.ChannelName.Text;
                    m_sClockDetString = " |";
                    m_objProgressDlg.ChannelName.Text = "Checking Clock " + " " + m_sClockDetString;
                    // ShowDialog blocks this method until the dialog closes. The timer and the
                    // stop event keep the dialog updated and close it meanwhile.
                    m_objProgressDlg.ShowDialog();
                }
                catch(BusServiceException e)
                {
                    m_bExceptionOccured = true;
                    HandleBusServiceException(e);
                }
            }
            else
            {
                try
                {
                    // SHVA attaches its stop handler to SHVStopped, not DVWStopped. AnalysisStoped
                    // detaches it only for the Violation* stop reasons.
                    m_objBdS.SHVStopped += m_hAnalysisStoped;
                }
                catch(BusServiceException e)
                {
                    HandleBusServiceException(e);
                }
                // In an infinite SHVA run the service does not stop on its own. Cancelling the
                // dialog is the normal way out, and it is followed by an explicit StopSHVA.
                if(SHVAStop == SHVStopCondition.USER_STP)
                {
                    try
                    {
                        m_bIsInfiniteRun = true;
                        // Here the analysis starts before the dialog is created. A stop event
                        // raised before the assignment below would therefore see a null or
                        // previous m_objProgressDlg.
                        m_objBdS.StartSHVA(m_bIsInfiniteRun);
                        m_objProgressDlg = new CmProgressDlg();
                        m_objProgressDlg.Text = "AutoDeskew: SHVW " + m_objProgressDlg.Text;
                        m_objTimer.Enabled = true;
                        m_objProgressDlg.ShowDialog();
                        if(m_objProgressDlg.DialogResult == DialogResult.Abort)
                            m_objBdS.StopSHVA();
                    }
                    catch(BusServiceException e)
                    {
                        HandleBusServiceException(e);
                    }
                }
                else
                {
                    try
                    {
                        m_bIsInfiniteRun = false;
                        // The finite SHVA run does not check DialogResult after the dialog closes;
                        // a cancel is handled by OnTimer calling StopSHVA.
                        m_objBdS.StartSHVA(m_bIsInfiniteRun);
                        m_objProgressDlg = new CmProgressDlg();
                        m_objProgressDlg.Text = "Setup/Hold Violation " + m_objProgressDlg.Text;
                        m_objTimer.Enabled = true;
                        m_objProgressDlg.ShowDialog();
                    }
                    catch(BusServiceException e)
                    {
                        HandleBusServiceException(e);
                    }
                }
            }
        }

        /// <summary>
        /// This method control aborting one analysis pass. 
        /// It might be used to abort the analysis manually by 
        /// pushing a Abort button on the UI
        /// </summary>
        public void AbortAnalysis()
        {
            // Aborting only redraws the results area. It does not stop the service's analysis or
            // detach any handler.
            UpdateResultsArea();
        }

        /// <summary>
        /// This method control stopping one analysis pass. 
        /// It might be used to stop the analysis manually by 
        /// pushing a Stop button on the UI
        /// </summary>
        public void StopAnalysis()
        {
            int nTotalChannels;
            string sViolationText;
            IChannelBit Channel = null;
            TimeRange AnalysisResult = new TimeRange();

            // Do not array out of range.
            if(m_aChannelsForAnalysis == null)
            {
                try
                {
                    m_aChannelsForAnalysis = m_objBdS.GetAnalyzeChannels();
                }
                catch(BusServiceException e)
                {
                    HandleBusServiceException(e);
                }
                return;
            }
                 
            nTotalChannels = m_aChannelsForAnalysis.Length;
            if(m_bAnalysisType == AnalysisType.DVW)
            {
                // This flag is needed to switching condition between timer events.
                m_bDVWDone = true;
                if(m_aDVWList != null)
                {
                    m_aDVWList.Clear();
                    m_aDVWList = null;
                }
                // m_aDVWList is rebuilt in channel order. GetDVW later indexes it by the same
                // channel index, so each GetDVWATestResults call must add exactly one entry per
                // channel, in order.
                m_aDVWList = new ArrayList();
                for(int nCurrentChannel = 0; nCurrentChannel < nTotalChannels; ++nCurrentChannel)
                {
                    Channel = m_aChannelsForAnalysis[nCurrentChannel];
                    // If fetching results throws, a null entry is added, so list positions keep
                    // matching channel indexes and GetDVW returns the empty window for it.
                    GetDVWATestResults(Channel, nCurrentChannel);
                    AnalysisResult = this.GetSuggestedSHWindow(nCurrentChannel);
                    // A (0,0) suggested window means "no usable DVW". The channel keeps its
                    // current window, so applying it leaves that channel unchanged.
                    if((AnalysisResult.Time1 == 0) && (AnalysisResult.Time2 == 0))
                    {
                        m_aSuggestedSHW[nCurrentChannel] = m_aCurrentSHW[nCurrentChannel];
                    }
                    else
                    {
                        m_aSuggestedSHW[nCurrentChannel] = AnalysisResult;
                    }
                }
                UpdateResults();
                SaveDVWResults();
            }
            else
            {
                // For SHVA the bar is only forced to full before the violation count is reported.
                // With no dialog, AnalysisProgress is left untouched.
                if(m_objProgressDlg != null)
                    AnalysisProgress = 100;
                sViolationText =  CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_VIOLATION_COUNT);
                // The count is appended directly after the localized message text, so that text
                // must end with its own separator.
                sViolationText += m_nViolationsFound.ToString();
                CmErrorManager.Show(sViolationText, TlaPlugInType.NUM_PLUGINS,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, 
                    MessageBoxDefaultButton.Button1);
            }
            EnableClear(true);
            EnableZoom(true);
        }

        /// <summary>
        /// Applying testing results performed in into instrument.
        /// </summary>
        public void ApplyDVWResults()
        {
            IChannelBit[] Channels = null;
            int nTotalChannels = 0;
            string sHardwareName = "";
            int nBdChannelIndex = 0;
            BdChannel objChannel = null;
            IChannelBit Channel = null;
            TimeRange AppliedSHW = new TimeRange();

            try
            {
                // The local list is pushed to the service and then read back. The loop iterates
                // the service's copy, which may differ in order or length from
                // m_aChannelsForAnalysis, while m_aSuggestedSHW is still indexed by the loop
                // position.
                m_objBdS.SetAnalyzeChannels(m_aChannelsForAnalysis);
                Channels = m_objBdS.GetAnalyzeChannels();
            }
            catch(BusServiceException e)
            {
                HandleBusServiceException(e);
                return;
            }

            if(Channels == null)  // Nothing to apply.
                return;
            nTotalChannels = Channels.Length;
            try
            {
                for(int nCurrentChannel = 0; nCurrentChannel < nTotalChannels; 
                    ++nCurrentChannel)
                {
                    Channel = Channels[nCurrentChannel];
                    sHardwareName = Channel.HardwareName;
                    nBdChannelIndex = GetBdChannel(sHardwareName);
                    // A channel whose hardware name is not found (-1) is skipped.
                    if(nBdChannelIndex == -1)
                        continue;
                    objChannel = (BdChannel)m_aChannels[nBdChannelIndex];
                    if(objChannel.Apply)
                    {
                        // Channels beyond the suggested array are skipped rather than written, so
                        // a shorter m_aSuggestedSHW never throws here.
                        if(nCurrentChannel >= 0 && 
                            nCurrentChannel < m_aSuggestedSHW.Length)
                        {
                            AppliedSHW = m_aSuggestedSHW[nCurrentChannel];
                            // A (0,0) suggestion is replaced by the instrument's current window,
                            // so SetSHW writes back what is already there instead of a zero
                            // window.
                            if((AppliedSHW.Time1 == 0) && (AppliedSHW.Time2 == 0))
                                AppliedSHW = m_objBdS.GetSHW(Channel, m_objClockMode, 
                                    m_bSecondEdgeDelay);
                            m_objBdS.SetSHW(Channel, m_objClockMode, 
                                AppliedSHW, m_bSecondEdgeDelay);
                            // With second-edge delay the window is read back after writing. The
                            // stored suggestion then shows what the instrument accepted, not what
                            // was requested.
                            if(m_bSecondEdgeDelay)
                            {
                                AppliedSHW = m_objBdS.GetSHW(Channel, m_objClockMode, 
                                    m_bSecondEdgeDelay);
                                m_aSuggestedSHW[nCurrentChannel] = AppliedSHW;
                            }
                        }
                    }
                }
            }
            catch(BusServiceException ex)
            {
                HandleBusServiceException(ex);
            }
        }

        /// <summary>
        /// Retriving DVW testing results from the instrument.
        /// </summary>
        public void GetDVWATestResults(IChannelBit p_sChannel, int p_nChanIndex)
        {
            try
            {                    
                TimeRange[] TestResults = m_objBdS.GetDVWAResults(p_sChannel);
                m_aDVWList.Add(TestResults);
            }
            catch(BusServiceException e)
            {
                m_aDVWList.Add(null);
                this.HandleBusServiceException(e);
            }
        }

        /// <summary>
        /// Retriving DVW testing results from the instrument.
        /// </summary>
        public TimeRange GetDVW(int p_nChanIndex)
        {
            // Returns the empty window (0,0) when the index is outside m_aDVWList or no results
            // were stored for that channel; callers treat (0,0) as "nothing found".
            TimeRange[] TestResults = null;
            TimeRange DVWindow = new TimeRange(0,0);
            ArrayList DVWList = new ArrayList();

            DVWindow = new TimeRange(0,0);

            // Check boundaries for indexes passed
            if((p_nChanIndex >= 0 && 
                p_nChanIndex < m_aDVWList.Count))
            {
                TestResults = (TimeRange[])m_aDVWList[p_nChanIndex];
            }
            if(TestResults == null)
                return DVWindow;
            
            // The stored TimeRange[] is only checked for presence. Selecting the window itself is
            // left to FindDVWOfInterest, which gets the index, not the array.
            DVWindow = FindDVWOfInterest(p_nChanIndex);
            return DVWindow;
        }

        /// <summary>
        /// Calculates the suggested Setup/Hold Windows based on DVW
        /// test results for the passed channel.
        /// If no test results "empty" window would be returned
        /// </summary>
        /// <param name="p_nChanIndex">Index of channel</param>
        /// <returns>calculated Setup/Hold Windows </returns>
        public TimeRange GetSuggestedSHWindow(int p_nChanIndex) 
        {
            TimeRange SHW = new TimeRange(0,0);
            TimeRange gIndexes = new TimeRange(0,0);
            decimal gLeft = 0;
            decimal gRight = 0;

            SHW = GetDVW(p_nChanIndex);

            gLeft = SHW.Time1;
            gRight = SHW.Time2;

            // Both an empty DVW and an invalid one return (0,0), the value StopAnalysis and
            // ApplyDVWResults recognize as "keep the current window".
            if(gLeft == 0 && gRight == 0)
                return gIndexes;
            if(IsValidDVW(gLeft, gRight) == false)
                return gIndexes;

            // The midpoint is truncated to int before the offset is added. For example, a midpoint
            // of 12.7 with an offset of 3 asks the instrument for the window at point 15.
            int nSetupPoint = (int)FindMidPoint(SHW);
            gIndexes = m_objInstrument.GetSHWindow((decimal)(nSetupPoint + 
                m_nBinsFromSHWEdgeToSamplePoint));

            return gIndexes;
        }

        /// <summary>
        /// Checks if DVW is valid. Deskew can't find valid sampling point in case 
        /// of not valid window. Window is not valid if start and end boundaries are too 
        /// close to each other (approximately less then 1 bin width).
        /// Please note that this function is analyzer specific. So for different analyzers
        /// we'll should use different global variable to compare length of DVW.
        /// </summary>
        /// <param name="p_nStart"></param>
        /// <param name="p_nEnd"></param>
        /// <returns></returns>
        public bool IsValidDVW(decimal p_nStart, decimal p_nEnd)
        {
            // Only the sum of the two bounds is tested: any pair whose sum is positive passes,
            // whatever the gap between them. For example, (5, -2) is valid and (-3, 2) is not.
            if((p_nStart + p_nEnd) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Applying testing setup/hold violation windows to the instrument.
        /// </summary>
        public void ApplySHVWResults()
        {
            int nTotalChannels = 0;
            TimeRange SHW = new TimeRange(0, 0);
            int nChannelIndex = 0;
            string sHardwareName = "";
            BdChannel objChannel = null;
            IChannelBit Channel = null;

            // m_aSHVW is indexed by position in m_aChannelsForAnalysis, so the two arrays must
            // stay in the same order and m_aSHVW must be at least as long.
            if(m_aChannelsForAnalysis == null)
                return;

            try
            {
                m_objBdS.SetAnalyzeChannels(m_aChannelsForAnalysis);
            }
            catch(BusServiceException e)
            {
                HandleBusServiceException(e);
                return;
            }

            nTotalChannels = m_aChannelsForAnalysis.Length;
            try
            {
                for(int nCurrentChannel = 0; nCurrentChannel < nTotalChannels; 
                    ++nCurrentChannel)
                {
                    Channel = m_aChannelsForAnalysis[nCurrentChannel];
                    sHardwareName = Channel.HardwareName;

                    nChannelIndex = this.GetBdChannel(sHardwareName);
                    // When the hardware name is not found, the channel is not applied.
                    if(nChannelIndex != -1)
                        objChannel = (BdChannel)m_aChannels[nChannelIndex];
                    if(nChannelIndex != -1 && objChannel.Apply)
                    {
                        SHW = m_aSHVW[nCurrentChannel];
                        m_objBdS.SetSHV(Channel, SHW);
                        // The value is read back after SetSHV, so the stored window is whatever
                        // the instrument actually accepted.
                        SHW = m_objBdS.GetSHV(Channel);
                        m_aSHVW[nCurrentChannel] = SHW;
                    }
                }
            }
            catch(BusServiceException e)
            {
                HandleBusServiceException(e);
            }
        }
        #endregion Support

        #region Event Handlers
        /// <summary>
        /// The Event handler OnTimer() of the System.Timer.Elapsed event.
        /// Used to control update progress bar while the analysis is being performed.
        /// and to show/hide user tips
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnTimer(Object source, ElapsedEventArgs e)
        {
            float fProgress = 0.0f;

            try
            {
                if(m_bAnalysisType == AnalysisType.DVW)
                {
                    // On the DVW path this reads m_objProgressDlg before the null test further
                    // down. The timer is enabled only after the dialog is assigned in
                    // StartAnalysis.
                    if(m_objProgressDlg.DialogResult == DialogResult.Abort)
                    {
                        m_objBdS.StopDVWA();
                        return;
                    }

                    // A negative progress value means the analysis has not begun and the clock is
                    // still being looked for. Values from 0 to 1 are a fraction done.
                    fProgress = m_objBdS.GetDVWAProgress();

                    // DVWA didn't start stil trying to find clock
                    if(fProgress < 0.0f)
                    {
                        DisplayClockDetection();
                        return;
                    }

                    if(m_objProgressDlg != null)
                    {
                        m_objProgressDlg.ChannelName.Text = m_sAnalysisString;
                        // The value is scaled to 0–100 and anything above 100 is dropped instead
                        // of clamped. For example, 0.456 shows as 45, and 1.02 (102) leaves the
                        // bar unchanged.
                        if(fProgress >= 0.0f && (int)(fProgress * 100) <= 100)
                            m_objProgressDlg.ProgressValue = (int)(fProgress * 100);
                                // Changing the Value changes bar.
                    }
                }
                else
                {
                    if(m_objProgressDlg.DialogResult == DialogResult.Abort)
                    {
                        m_objBdS.StopSHVA();
                        return;
                    }
                    // SHVA reports no fraction done, so the bar only cycles to show activity. It
                    // steps 0, 10, ..., 100 and then wraps back to 0 on the next tick.
                    m_nViolationsFound = m_objBdS.GetSHVAViolations();
                    m_objProgressDlg.ChannelName.Text = "Violations: " +
                            m_nViolationsFound.ToString();
                    if(m_nViolProgressValue < 100) // Just preventing array out of range errors
                        m_nViolProgressValue += 10;
                    else
                        m_nViolProgressValue = 0;
                    m_objProgressDlg.ProgressValue = m_nViolProgressValue;
                }
            }
            catch(BusServiceException ex)
            {
                HandleBusServiceException(ex);
            }
        }

        /// <summary>
        /// This method is waiting for progress update from 
        /// the instrument while  DVW analysis is performed  
        /// </summary>
        public void GetProgress()
        {
            // Loop until the DVWA is finished
            float fProgress = 0.0f;
            // This loop polls without waiting and runs on the calling thread until progress
            // reaches 1.0 or a service error occurs. A service that never reaches 1.0 keeps it
            // spinning.
            while(fProgress < 1.0)
            {
                try
                {
                    fProgress = m_objBdS.GetDVWAProgress();
                }
                catch(BusServiceException e)
                {
                    HandleBusServiceException(e);
                    break;
                }
                // -1 is the clock-detection value and leaves the bar untouched; other values are
                // scaled as in OnTimer.
                if(fProgress != -1.0f)
                {
                    if(m_objProgressDlg != null)
                    {
                        if((int)(fProgress * 100) <= 100)
                            m_objProgressDlg.ProgressValue = (int)(fProgress * 100);
                                // Changing the Value changes bar.
                    }
                }
            }
        }

        /// <summary>
        /// The Event handler MenuDVW_Click() of the standard Click event.
        /// This handler change analysis type a user want to perform from
        /// setup/hold violation window analysis to data valid window analysis.
        /// </summary>
        private void menuDVW_Click(Object sender, EventArgs e)
        {
            // The panels are rebuilt only when switching away from SHVW. Clicking an
            // already-checked item still refreshes the rows and display below.
            if(menuDVW.Checked == false)
            {
                // UI elements depending on type of analysis have to be
                // updated.
                menuDVW.Checked = true;
                menuDVWAnalysis.Checked = true;
                menuSHVW.Checked = false;
                menuSHVWAnalysis.Checked = false;
                contextDVW.Checked = true;
                contextSHVW.Checked = false;
                m_bAnalysisType = AnalysisType.DVW;
                AnalysisModeLabel.Text = "Data Valid Window Analysis";
                ComboArea.Controls.Clear();
                SHWPanel.Controls.Clear();
                // 44 is the header height used for both modes; only the width changes between DVWA
                // and SHVA.
                SHWPanel.Size = new Size(m_nComboAreaWidthForDVWA, 44);
                ComboHeaderLabel.Size = new Size(m_nComboAreaWidthForDVWA, 44);
                SHWPanel.Controls.AddRange(
                        new System.Windows.Forms.Control[] {ComboHeaderLabel });
                // The combo panel arrays are null after ClearDisplayAreaControls, and then no
                // per-row combos are added.
                if(m_aSHWComboPanels != null)
                    ComboArea.Controls.AddRange(m_aSHWComboPanels);
            }
            UpdateRowsForNewAnalysisType();
            UpdateDisplay();
        }

        /// <summary>
        /// The Event handler MenuSHVW_Click() of the standard Click event.
        /// This handler change analysis type a user want to perform from
        /// data valid window analysis to setup/hold violation window analysis.
        /// </summary>
        private void menuSHVW_Click(Object sender, EventArgs e)
        {
            if(menuSHVW.Checked == false)
            {
                // UI element depending on type of analysis have to be
                // updated.
                menuDVW.Checked = false;
                menuDVWAnalysis.Checked = false;
                menuSHVW.Checked = true;
                menuSHVWAnalysis.Checked = true;
                contextDVW.Checked = false;
                contextSHVW.Checked = true;
                m_bAnalysisType = AnalysisType.SHVW;
                AnalysisModeLabel.Text = "Setup/Hold Violation Window Analysis";
                ComboArea.Controls.Clear();
                SHWPanel.Controls.Clear();
                SHWPanel.Size = new System.Drawing.Size(m_nComboAreaWidthForSHVA, 44);
                ComboHeaderLabel.Size = new System.Drawing.Size(m_nComboAreaWidthForSHVA, 44);
                SHWPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                    SHVSetupPanel,
                                                    SHVHoldPanel });
                if(m_aViolComboPanels != null)
                    ComboArea.Controls.AddRange(m_aViolComboPanels); 
            }
            this.UpdateRowsForNewAnalysisType();
            UpdateDisplay();
        }

        private void WaveArea_Layout(object sender, LayoutEventArgs e)
        {
        }
        /// <summary>
        /// Event handler for the AnalysisStop event of the 
        /// Bus Deskew Server
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void AnalysisStoped(Object source, AnalysisStoppedEventArgs e)
        {
            switch(e.Reason)
            {
                case AnalysisStopReason.UserRequest:
                    m_objBdS.DVWStopped -= m_hAnalysisStoped;
                    // Unsubscribing with a new delegate works because delegate removal compares
                    // target and method, not instance, so this removes the OnTimer handler added
                    // in StartAnalysis.
                    m_objTimer.Elapsed -= new ElapsedEventHandler(OnTimer);
                    m_bDVWDone = true;
                    // A user stop, like a normal completion, forces the bar to full, which closes
                    // the dialog, before results are collected.
                    AnalysisProgress = 100;
                    StopAnalysis();
                    break;
                case AnalysisStopReason.Complete:
                    m_objBdS.DVWStopped -= m_hAnalysisStoped;
                    m_objTimer.Elapsed -= new ElapsedEventHandler(OnTimer);
                    m_bDVWDone = true;
                    AnalysisProgress = 100;
                    StopAnalysis();
                    break;
                case AnalysisStopReason.Error:
                    m_objBdS.DVWStopped -= m_hAnalysisStoped;
                    m_objTimer.Elapsed -= new ElapsedEventHandler(OnTimer);
                    m_bIsAnalysisError = true;
                    // On error the dialog is closed here. That lets the blocked ShowDialog in
                    // StartAnalysis return, and results are not collected.
                    m_objProgressDlg.Close(); 
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DVW_ANALYSIS_ERROR, 
                        TlaPlugInType.NUM_PLUGINS, MessageBoxButtons.OK, 
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    ProcessError();
                    break;
                case AnalysisStopReason.ViolationComplete:
                    m_objBdS.SHVStopped -= m_hAnalysisStoped;
                    m_objTimer.Elapsed -= new ElapsedEventHandler(OnTimer);
                    // As on a user stop, the final count is read for the message.
                    m_nViolationsFound = m_objBdS.GetSHVAViolations();
                    m_bSHVDone = true;
                    StopAnalysis();
                    break;
                case AnalysisStopReason.ViolationUserRequest:
                    m_objBdS.SHVStopped -= m_hAnalysisStoped;
                    m_objTimer.Elapsed -= new ElapsedEventHandler(OnTimer);
                    // The count is read once more before closing, so the message in StopAnalysis
                    // shows the final number and not the last timer sample.
                    m_nViolationsFound = m_objBdS.GetSHVAViolations();
                    m_objProgressDlg.Close();
                    m_bSHVDone = true;
                    StopAnalysis();
                    break;
                case AnalysisStopReason.ViolationError:
                    m_objBdS.SHVStopped -= m_hAnalysisStoped;
                    m_objTimer.Elapsed -= new ElapsedEventHandler(OnTimer);
                    m_bIsAnalysisError = true;
                    m_bIsAnalysisError = true;
                    m_objProgressDlg.Close();
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SHVW_ANALYSIS_ERROR, 
                        TlaPlugInType.NUM_PLUGINS, MessageBoxButtons.OK, 
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    this.ProcessError();
                    break;
            }
            
            // The timer is only disabled, not disposed. StartAnalysis makes a new one each pass.
            m_objTimer.Enabled = false;
        }

        /// <summary>
        /// The Event handler WavePanel_Paint() of the standard paint event.
        /// This handler is one of the most important handlers. 
        /// It controls drawing all the graphical regions and samploing points of 
        /// interest like Data Valid Windows, Setup/Hold Violation Windows or 
        /// samplings pointes.
        /// </summary>
        private void WavePanel_Paint(object sender, PaintEventArgs e)
        {
            // m_aWavePanels holds the visible rows only. Channel data arrays are indexed by row
            // plus m_nStartChanIndex, the first channel scrolled into view.
            int nVisiblePanels = m_nMaxChannelsToShow;
            int nIndex = -1;
            TimeRange SetupCrossing = new TimeRange(0, 0);
            string sSelectedText = "";
            decimal nSetupPoint = 0;
            decimal nSetup = 0;
            decimal nHold = 0;
            Graphics graph = e.Graphics;
            // Panels detached by ClearDisplayAreaControls can still be asked to paint.
            if(m_aWavePanels == null)
                return;
            // Find what exactly panel has sent paint message
            for(int i = 0; i < nVisiblePanels; ++i)
            {
                if(sender == m_aWavePanels[i])
                {
                    nIndex = i;
                    break;
                }
            }
            // Paint requests from panels outside the visible set are ignored.
            if(nIndex == -1)
                return;
            if(m_aWavePanels[nIndex].Enabled)
                DrawInvalidRegion(graph, nIndex); // Draw invalid regions

            if(m_bIsAnalysisError)
                DisplayError(nIndex, graph); // Display an error if any happened during analysis.

            // This and the later checks use m_aChannelsForAnalysis without a null test; they rely
            // on channels having been set before any panel paints.
            if(m_bIsAnalysisError == false && m_bShowDVW == true &&
            (nIndex + m_nStartChanIndex) < m_aChannelsForAnalysis.Length)
                DrawDVW(graph, nIndex); // Draw Data Valid Window regions

            if(m_aCurrentSHW != null && (nIndex + m_nStartChanIndex) < m_aCurrentSHW.Length && m_bShowCSHW)
            {
                // For current sample point.
                SetupCrossing = m_aCurrentSHW[nIndex + m_nStartChanIndex];
                nSetupPoint = SetupCrossing.Time1;
                DrawSamplePoint(graph, nSetupPoint, false);
                // Sample points belongs user selection
            } // will be drawn after SSP if needs

            // The chosen sample point comes from the row's combo text, shifted by the same bin
            // offset GetSuggestedSHWindow adds. Otherwise it keeps the current-window start set
            // above, or 0.
            if(m_bIsAnalysisError == false && m_aSHWCombos[nIndex].SelectedItem != null)
            {
                sSelectedText = m_aSHWCombos[nIndex].SelectedItem.ToString();
                nSetupPoint = Utilities.GetSamplePointTime(sSelectedText);
                // Need to calculate sample point for custom clocking mode
                nSetupPoint += m_nBinsFromSHWEdgeToSamplePoint;
            }

            if(m_bShowSHVW && m_aSHVW != null && (nIndex + m_nStartChanIndex) < m_aSHVW.Length)
            {
                // Draw Setup/Hold Violation Windows
                nSetup = m_aSHVW[nIndex + m_nStartChanIndex].Time1;
                nHold = m_aSHVW[nIndex + m_nStartChanIndex].Time2;
                DrawSHVW(graph, nSetup, nHold);
                // The drawn rectangle is kept per channel for hit testing. DrawSHVW leaves
                // m_objSHVW unchanged when it returns early, so the previous rectangle is stored
                // again.
                m_aSHVWRect[nIndex + m_nStartChanIndex] = m_objSHVW;
            }

            // For suggested Setup/Hold Window.
            // SSP might not draw  if there nothing to draw.
            if(m_bIsAnalysisError == false && m_aSuggestedSHW != null && 
                (nIndex + m_nStartChanIndex) < m_aChannelsForAnalysis.Length && m_bShowSSHW)
            {
                DrawSamplePoint(graph, nSetupPoint, true);
                m_aSamplePoints[nIndex + m_nStartChanIndex] = m_objSamplePoint;
            }

            if(m_bShowGraticule && (nIndex + m_nStartChanIndex) < m_aChannelsForAnalysis.Length)
                DisplayGraticule(graph, nIndex);
            //  Draw Drag rectangle to pick up second sampling point
            //  or Setup/Hold Violation Window
            if(this.m_bIsDragged == true && nIndex >= 0)
                DrawDragRectangle(e.Graphics, nIndex);
        }

        /// <summary>
        /// Draws Setup/Hold Violation Window.
        /// This method shuld receive sample point instead of setup and hold.
        /// Position and width of drawing rectangle will be calculated using 
        /// setup timing and hold timing.
        /// </summary>
        public void DrawSHVW(Graphics p_objGraphics, decimal p_nSetupTime, decimal p_nHoldTime)
        {
            int nSetup = 8000;
            int nHold = 8000;
            int nWidth = 0;
            Rectangle objSHVW;
            int nTop = 0;
            int nHeight = 0;
            int nSHStart = 0; // Position in samples

            // The 8000 defaults are always overwritten, and decimal-to-int truncates fractions.
            nSetup = (int)p_nSetupTime;
            nHold = (int)p_nHoldTime;
            // The violation window spans setup before the sample point plus hold after it. Its
            // total width in steps is (setup+hold)/m_nSHIncrement, using integer division, times
            // pixels per step. For example, setup 300, hold 200, increment 100 and 4 px per step
            // give 20 px.
            nWidth = nSetup + nHold;
            if(nWidth <= 0)
                return;
            nWidth = nWidth / m_nSHIncrement;
            // Convert ps to points
            nWidth = nWidth * m_nPixelsPerStep;
            int nNewSetup = nSetup;
            // The left edge is m_nAnalysisStart minus the setup time, in steps. Windows that start
            // before the first analysis sample are not drawn at all rather than clipped.
            nSHStart = (m_nAnalysisStart - nNewSetup) / m_nSHIncrement;
            if(nSHStart < m_nStartAnalysisSample)
                return;
            
            // The position is shifted by the first visible sample so the window scrolls with
            // hScrollBar.
            m_nSHVWStart = (nSHStart - m_nStartSampleVisible) * m_nPixelsPerStep;

            // The window is inset 7 px from the row's top and bottom edges, so the row height must
            // exceed 14 for a positive height.
            nTop = 7;
            nHeight = m_nRowHeight - 2 * nTop;
            objSHVW = new Rectangle(m_nSHVWStart, nTop, nWidth, nHeight);
            p_objGraphics.DrawRectangle(Pens.Black, objSHVW);
            p_objGraphics.FillRectangle(m_objSHVWBrush, objSHVW);
            m_objSHVW = new Rectangle();
            m_objSHVW = objSHVW;
        }

        #region Range Start/End
        /// <summary>
        /// Returnes the value of the Analysis Range
        /// </summary>
        /// <returns>The value of the Analysis Range</returns>
        public int GetRangeStart()
        {
            int nRangeStart;
            try
            {            
                if(IsCustomMode)
                {
                    if(m_objCustomSetup != null)
                    {
                        // An InvalidRegion of (0,0) means none is set, and the full analysis range
                        // is used instead. Any failure while reading the setup falls back to
                        // m_nAnalysisStart.
                        if(m_objCustomSetup.InvalidRegion.Time1 == 0 && m_objCustomSetup.InvalidRegion.Time2 == 0)
                            nRangeStart = (int)m_objBdS.AnalysisRange.Time1;
                        else
                            nRangeStart = (int)m_objCustomSetup.InvalidRegion.Time1;
                    }
                    else nRangeStart = m_nAnalysisStart;
                }
                else
                {
                    if(m_objBdSetup != null)
                    {
                        if(m_objBdSetup.InvalidRegion.Time1 == 0 && m_objBdSetup.InvalidRegion.Time2 == 0)
                            nRangeStart = (int)m_objBdSetup.AnalysisSetup.DVWSetup.
                                AnalysisRange.Time1;
                        else
                            nRangeStart = (int)m_objBdSetup.InvalidRegion.Time1;
                    }
                    else nRangeStart = m_nAnalysisStart;
                }            
            }
            catch
            {
                nRangeStart = m_nAnalysisStart;
            }
            return nRangeStart;
        }

        /// <summary>
        /// Returnes the value of the Analysis Range
        /// </summary>
        /// <returns>The value of the Analysis Range</returns>
        public int GetRangeEnd()
        {
            int nRangeEnd;
            try
            {            
                if(IsCustomMode)
                {
                    if(m_objCustomSetup != null)
                    {
                        // This mirrors GetRangeStart, using Time2 and falling back to
                        // m_nAnalysisStop.
                        if(m_objCustomSetup.InvalidRegion.Time1 == 0 && m_objCustomSetup.InvalidRegion.Time2 == 0)
                            nRangeEnd = (int)m_objBdS.AnalysisRange.Time2;
                        else
                            nRangeEnd = (int)m_objCustomSetup.InvalidRegion.Time2;
                    }
                    else nRangeEnd = m_nAnalysisStop;
                }
                else
                {
                    if(m_objBdSetup != null)
                    {
                        if(m_objBdSetup.InvalidRegion.Time1 == 0 && m_objBdSetup.InvalidRegion.Time2 == 0)
                            nRangeEnd = (int)m_objBdSetup.AnalysisSetup.DVWSetup.
                                AnalysisRange.Time2;
                        else
                            nRangeEnd = (int)m_objBdSetup.InvalidRegion.Time2;
                    }
                    else nRangeEnd = m_nAnalysisStop;
                }            
            }
            catch
            {
                nRangeEnd = m_nAnalysisStop;
            }
            return nRangeEnd;
        }

#endregion Range Start/End

        /// <summary>
        /// Event handler. Called by Windows when the user makes
        /// a mouse or keyboard selection in the horizontal scroll bar,
        /// Such action may or may not cause the horizontal scroll bar 
        /// to actually scroll.
        /// </summary>
        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // The scroll position is taken from the bar's Value before the move; the new position
            // is only stored in m_nPrevHScrollPos.
            m_nStartSampleVisible = hScrollBar.Value;
            m_nPrevHScrollPos = e.NewValue;
            ScalePanel.Invalidate();
            UpdateResultsArea();
        }

        #region legend color changing block
        private void InitializeLegendBar()
        {
            bool bIsCustomMode = IsCustomMode;
            if(m_objBdSetup == null)
            {
                colorDVW.BackColor = Utilities.DVWColor;
                colorSHVW.BackColor = Utilities.SHVWColor; 
                colorCSHW.BackColor = Utilities.CSHWColor;               
                colorInvalid.BackColor = Utilities.InvalidRegionColor;
                colorSSHW.BackColor = Utilities.SSHWColor;
                m_sCurrentClockingName = "External";
                CSHW.Text = "Current Sample Point (External Clocking Mode)";
            }
            else
            {
                if(m_objBdSetup.Properties != null)
                {
                    if(m_sCurrentClockingName == null)
                    {
                        m_sCurrentClockingName = m_objBdSetup.Properties.CurrentClockingMode.ToString();
                        // The first 9 characters of the enum name are dropped to leave the
                        // clocking mode's display name. This throws on names of 9 characters or
                        // fewer, and a name already set is kept.
                        m_sCurrentClockingName = m_sCurrentClockingName.Substring(9);
                    }
                    colorInvalid.BackColor = m_objBdSetup.Properties.InvalidRegionColor;
                    colorDVW.BackColor = m_objBdSetup.Properties.DVWColor;
                    colorSHVW.BackColor = m_objBdSetup.Properties.SHVWColor;
                    colorCSHW.BackColor = m_objBdSetup.Properties.CSHWColor;
                    colorSSHW.BackColor = m_objBdSetup.Properties.SSHWColor;
                    CSHW.Text = "Current Sample Point (" + 
                        m_sCurrentClockingName + " Clocking Mode)";
                    m_sPropClockMode = m_sCurrentClockingName;
                }
            }
            UpdateResultsArea();
        }

        
        /// <summary>
        /// Calls when user click a label to change color used to display certain item.
        /// This routine updates brash of a certain label.
        /// </summary>
        private void color_BackColorChanged(object sender, EventArgs e)
        {
            // All five brushes are rebuilt whichever label changed, so the brushes always match
            // the legend colours. The replaced brushes are not disposed.
            m_objDVWBrush = new SolidBrush(colorDVW.BackColor);
            m_objSSHWBrush = new SolidBrush(colorSSHW.BackColor);
            m_objSHVWBrush = new SolidBrush(colorSHVW.BackColor);
            m_objCSHWBrush = new SolidBrush(colorCSHW.BackColor);
            m_objInvalidRegionBrush = new SolidBrush(colorInvalid.BackColor);
            UpdateResultsArea();
        }
        #endregion legend color changing block

        #region Scale
        private string GetTimeString(int p_nValue)
        {            
            float nTimeValue = 0;
            float nValueABS = 0;
            string sTimeValue = "";

            // The input is in picoseconds. Values of 1000 or more in magnitude are shown in ns and
            // smaller ones in ps: for example, 1500 gives "1.5ns" and -250 gives "-250ps".
            nTimeValue = (float)p_nValue / (float)1000;
            if(nTimeValue != 0)
            {
                if(nTimeValue < 0)
                {
                    nValueABS = -1 * nTimeValue;
                }
                else
                {
                    nValueABS = nTimeValue;
                }
                if((nValueABS * 1000) < 1000)
                {
                    sTimeValue = (nTimeValue * 1000).ToString() + 
                        "ps";
                }
                else
                {
                    sTimeValue = (nTimeValue).ToString() + 
                        "ns";
                }
            }
            else
            {
                // Zero is labelled "0s" without ps or ns.
                sTimeValue = nTimeValue.ToString() + "s";
            }
            return sTimeValue;
        }
        #endregion Scale
        #endregion Event Handlers
        #region Custom Analysis
        /// <summary>
        /// This method is a part of "chain" described on per-clocking mode basis.
        /// One of the three starting points
        /// This method starts process of custom analysis.
        /// </summary>
        public void StartCustomAnalysis()
        {
            bool bIsCustomAnalysis = true;
            // Each step runs only if no earlier step has set m_bExceptionOccured. The order (mode,
            // channels, type, parameters, start) is the order the service is configured in, and a
            // failure stops the chain before StartAnalysis.
            if(m_bExceptionOccured == false)
            {
                try
                {
                    m_objBdS.IsBasicMode = !bIsCustomAnalysis;
                }
                catch(BusServiceException e)
                {
                    HandleBusServiceException(e);
                }
            }
            if(m_bExceptionOccured)
                return;
            // Communitcate with server to pass a list of selected channels.
            if(m_bExceptionOccured == false)
            {
                try
                {
                    m_objBdS.SetAnalyzeChannels(m_aChannelsForAnalysis);
                }
                catch(BusServiceException e)
                {
                    HandleBusServiceException(e);
                }
            }
            if(m_bExceptionOccured)
                return;
            // Set analysis type.
            SetAnalysisType();
            if(m_bExceptionOccured)
                return;
            SetCustomAnalysisParameters();
            if(m_bExceptionOccured)
                return;
            StartAnalysis();
        }
        #endregion Custom Analysis

        #region Display area
        /// <summary>
        /// This method clears display contol items while changing clocking
        /// from one to another
        /// </summary>
        public void ClearDisplayAreaControls()
        {
            // The arrays are only dropped and MainArea's controls detached, not disposed; a
            // detached panel that still paints finds no array and draws nothing.
            m_aWavePanels = null;
            m_aSHWComboPanels = null;
            m_aChannelLabels = null;
            m_aSHWCombos = null;
            m_aViolComboPanels = null;
            m_aViolSetupCombos = null;
            m_aViolHoldCombos = null;
            m_aRowPanels = null;
            m_aViolSetupPanels = null;
            m_aViolHoldPanels = null;
            this.MainArea.Controls.Clear();
        }
        #endregion Display area
    }
    #endregion BdBusDeskewWindow Class //===================================================
}
