using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BusDeskew.Enums;
using BusDeskew.Model;
using BusDeskew.Dialogs;
using CommLib.Enums;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Forms
{
    /// <summary>
    /// The window's channel arrays, the analysis steps, the drawing of the rows and the scale,
    /// zooming, and the handlers of the row combos and of Apply.
    /// </summary>
    public partial class BdBusDeskewWindow : TlaForm
    {
        /// <summary>
        /// Row of the wave panel being dragged.
        /// </summary>
        private int m_nDragRow = -1;

        #region Channel arrays

        /// <summary>
        /// Builds the arrays of the channels chosen for analysis in the current setup (or custom
        /// setup), in setup order, creates the rows and loads the results the setup holds.
        /// </summary>
        public void InitArrays()
        {
            ArrayList aChannels = new ArrayList();
            BdChannel objBdChannel = null;
            IChannelBit objChannelBit = null;
            int nCount = 0;

            // Events of the channels shown before are dropped first.
            UnRegisterNameChangeEvent();
            UnRegisterGroupNameChangeEvent();

            if (m_objInstrument == null)
            {
                return;
            }
            if (IsCustomMode == false)
            {
                if (m_objBdSetup == null)
                {
                    return;
                }
                m_aChannels = m_objBdSetup.ChannelSetup.SelectionList;
            }
            if (m_aChannels == null)
            {
                return;
            }

            m_aSHStringList = (string[])m_objInstrument.SHList.ToArray(typeof(string));
            m_aSamplePointStringList = (string[])m_objInstrument.SamplePointList.ToArray(typeof(string));
            m_aViolSetupStringList = (string[])m_objInstrument.ViolSetupList.ToArray(typeof(string));
            m_aViolHoldStringList = (string[])m_objInstrument.ViolHoldList.ToArray(typeof(string));

            // A channel is analyzed when its Analysis flag is set and the module has it.
            for (int i = 0; i < m_aChannels.Count; i++)
            {
                objBdChannel = (BdChannel)m_aChannels[i];
                objChannelBit = m_objInstrument.GetChannelBit(objBdChannel.ChannelBit.HardwareName);
                if (objBdChannel.Analysis && objChannelBit != null)
                {
                    aChannels.Add(objChannelBit);
                }
            }

            nCount = aChannels.Count;
            m_aChannelsForAnalysis = (IChannelBit[])aChannels.ToArray(typeof(IChannelBit));
            m_aChannelHardwareNames = new string[nCount];
            m_aChannelNames = new string[nCount];
            m_aChannelNamesDup = new string[nCount];
            m_aCurrentSHW = new TimeRange[nCount];
            m_aSuggestedSHW = new TimeRange[nCount];
            m_aSHVW = new TimeRange[nCount];
            m_aSSHWRect = new Rectangle[nCount];
            m_aSHVWRect = new Rectangle[nCount];
            m_aSamplePoints = new Point[nCount];
            m_nLastChanIndex = nCount - 1;
            m_bChannelSelectedForAnalysis = (nCount > 0);

            // The rows exist before the names, which are shortened to the label width.
            CreateDisplayArea();

            for (int i = 0; i < nCount; i++)
            {
                m_aChannelHardwareNames[i] = m_aChannelsForAnalysis[i].HardwareName;
                objBdChannel = (BdChannel)m_aChannels[GetBdChannel(m_aChannelHardwareNames[i])];
                SetDisplayNames(objBdChannel);
                m_aChannelNames[i] = objBdChannel.DisplayName;
                m_aChannelNamesDup[i] = objBdChannel.DisplayName;
                if (TrancateName(m_aChannelNames[i]))
                {
                    m_aChannelNames[i] = GetTruncatedString(m_aChannelNames[i]);
                }
                m_aCurrentSHW[i] = new TimeRange(0, 0);
                m_aSHVW[i] = new TimeRange(0, 0);
                m_aChannelsForAnalysis[i].NameChanged += new ObjectEventHandler(ChannelNameChanged);
            }

            // A violation window range changed in the setup dialog goes to every channel first.
            if (m_bUpdateSHVARange)
            {
                UpdateIndividualSHVARange();
            }

            // The suggestions start at the module's sample points; results kept with the setup,
            // or from the last analysis of this setup, replace them.
            GetCurrentSHW();
            m_aCurrentSHW.CopyTo(m_aSuggestedSHW, 0);
            m_aDVWList = new ArrayList();
            GetDVWData();
            if (m_aDVWList.Count == 0)
            {
                GetPrevResults();
            }
            // Results shown can be cleared, as after an analysis.
            for (int i = 0; i < m_aDVWList.Count; i++)
            {
                if (m_aDVWList[i] != null && ((TimeRange[])m_aDVWList[i]).Length > 0)
                {
                    EnableClear(true);
                }
            }

            InitInstrumentGroups();

            m_nStartChanIndex = 0;
            SetVScrollLargeChange();
            SetVScrollRange();
            vScrollBar.Value = 0;

            UpdateDisplay();
        }

        /// <summary>
        /// Keeps the window's results and edits with the setup's channels: the suggested sample
        /// window, the violation window and the data valid windows.
        /// </summary>
        public void UpdateAnalysisData()
        {
            int nBdChannel = 0;
            BdChannel objBdChannel = null;

            if (m_aChannelsForAnalysis == null || m_aChannels == null)
            {
                return;
            }

            for (int i = 0; i < m_aChannelsForAnalysis.Length; i++)
            {
                nBdChannel = GetBdChannel(m_aChannelsForAnalysis[i].HardwareName);
                if (nBdChannel == -1)
                {
                    continue;
                }
                objBdChannel = (BdChannel)m_aChannels[nBdChannel];
                if (m_aSuggestedSHW != null)
                {
                    objBdChannel.SHW = m_aSuggestedSHW[i];
                }
                if (m_aSHVW != null)
                {
                    objBdChannel.SHVW = m_aSHVW[i];
                }
                if (m_aDVWList != null && i < m_aDVWList.Count)
                {
                    objBdChannel.DVW.DVWList = (TimeRange[])m_aDVWList[i];
                }
                else
                {
                    objBdChannel.DVW.DVWList = null;
                }
                objBdChannel.IsAnalyzed = (objBdChannel.DVW.DVWList != null);
            }
        }

        /// <summary>
        /// Keeps the results with the setup and shows them: the combos and every row.
        /// </summary>
        public void UpdateResults()
        {
            UpdateAnalysisData();
            UpdateDisplay();
            UpdateResultsArea();
        }

        /// <summary>
        /// Empties the display area after a default: no channel is chosen any more, and the view
        /// starts again from the clock.
        /// </summary>
        public void DefaultControls()
        {
            UnRegisterNameChangeEvent();
            ClearDisplayAreaControls();
            m_bIsDisplayAreaCreated = false;
            m_aChannelsForAnalysis = null;
            m_bChannelSelectedForAnalysis = false;
            m_nStartChanIndex = 0;
            vScrollBar.Value = 0;
            vScrollBar.Maximum = 0;

            if (m_aPrevZoomFactorList != null)
            {
                m_aPrevZoomFactorList.Clear();
                m_aPrevZoomStartSample.Clear();
            }
            EnableClear(false);
            EnableZoomPrev(false);
            InitializeLegendBar();
            SetWindowTitle();
            ScalePanel.Invalidate();
        }

        #endregion

        #region Analysis steps

        /// <summary>
        /// Points the service at the module of the setup, in basic (manual) mode.
        /// </summary>
        public void InitAnalysis()
        {
            try
            {
                m_objBdS.CurrentModule = m_objInstrument.ModuleInterface;
                m_objBdS.IsBasicMode = true;
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
            }
        }

        /// <summary>
        /// A violation analysis checks each channel against its own window, so the windows of
        /// the rows go to the service; a data valid window analysis needs nothing more.
        /// </summary>
        public void SetAnalysisType()
        {
            if (m_bAnalysisType != AnalysisType.SHVW || m_aChannelsForAnalysis == null)
            {
                return;
            }
            try
            {
                for (int i = 0; i < m_aChannelsForAnalysis.Length; i++)
                {
                    m_objBdS.SetSHVAValue(m_aChannelsForAnalysis[i], m_aSHVW[i]);
                }
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
            }
        }

        /// <summary>
        /// Hands the setup's clock definition to the service; a setup whose clock rows are all
        /// empty uses the manual default clock.
        /// </summary>
        public void SetClockDefinition()
        {
            string sClockDefn = m_objBdSetup.ClockSetup.ClockDefn;

            if (sClockDefn == null || sClockDefn.Length == 0)
            {
                sClockDefn = Utilities.DEFAULT_MANUAL_CLOCKDEFN;
            }
            try
            {
                m_objBdS.ClockDefinition = sClockDefn;
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
            }
        }

        /// <summary>
        /// Hands the channels chosen for analysis to the service.
        /// </summary>
        public void SetChannels()
        {
            try
            {
                m_objBdS.SetAnalyzeChannels(m_aChannelsForAnalysis);
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
            }
        }

        /// <summary>
        /// Takes the stop condition of the violation analysis from the setup and hands the
        /// search range, the quality and the stop count to the service.
        /// </summary>
        public void SetAnalysisParameters()
        {
            BdDataValidWindowSetup objDVWSetup = m_objBdSetup.AnalysisSetup.DVWSetup;

            SHVAStop = m_objBdSetup.AnalysisSetup.SHVWSetup.StopCondition;
            SpecifiedViolations = m_objBdSetup.AnalysisSetup.SHVWSetup.SpecifiedViolations;
            try
            {
                m_objBdS.SetDVWAParameters(objDVWSetup.AnalysisRange, objDVWSetup.AnalysisQuality,
                    (m_nQualMode == DVWAQualityMode.USER) ? m_nCustomSamples : Utilities.QUICK_CHECK_SAMPLES);
                m_objBdS.SpecifiedViolations = SpecifiedViolations;
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
            }
        }

        /// <summary>
        /// Custom analysis keeps the range and the clock of the loaded custom settings; the
        /// quality and the stop count come from the custom setup.
        /// </summary>
        public void SetCustomAnalysisParameters()
        {
            if (m_objCustomSetup != null)
            {
                SpecifiedViolations = m_objCustomSetup.SpecifiedViolations;
            }
            try
            {
                m_objBdS.SetDVWAParameters(m_objBdS.AnalysisRange, DVWAQuality,
                    (m_nQualMode == DVWAQualityMode.USER) ? m_nCustomSamples : Utilities.QUICK_CHECK_SAMPLES);
                m_objBdS.SpecifiedViolations = SpecifiedViolations;
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
            }
        }

        #endregion

        #region Apply

        /// <summary>
        /// Asks which results to apply, with which clocking mode, and writes them to the module.
        /// </summary>
        private void Applybtn_Click(object sender, System.EventArgs e)
        {
            BdApplyResultsDlg cApplyDialog = null;
            bool bApply = false;
            int nBdChannel = 0;

            if (!ReadyForAnalysis())
            {
                return;
            }

            if (m_aChannelsForAnalysis != null)
            {
                for (int i = 0; i < m_aChannelsForAnalysis.Length; i++)
                {
                    nBdChannel = GetBdChannel(m_aChannelsForAnalysis[i].HardwareName);
                    if (nBdChannel != -1 && ((BdChannel)m_aChannels[nBdChannel]).Apply)
                    {
                        bApply = true;
                    }
                }
            }
            if (!bApply)
            {
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_CHANNELS_SELECTED_FOR_APPLY);
                return;
            }

            // The dialog preselects the analysis shown in the window.
            AnalysisMode = m_bAnalysisType;
            if (IsCustomMode)
            {
                cApplyDialog = new BdApplyResultsDlg(m_objInstrument);
            }
            else
            {
                cApplyDialog = new BdApplyResultsDlg(m_objBdSetup);
            }

            if (cApplyDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            m_objClockMode = cApplyDialog.ClockMode;
            m_bSecondEdgeDelay = cApplyDialog.SecondEdgeFlag;

            if (cApplyDialog.Analysis == AnalysisType.DVW)
            {
                if (m_aDVWList == null || m_aDVWList.Count == 0)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_RUN_DVW_BEFORE_APPLY);
                    return;
                }
                ApplyDVWResults();
                // The module's sample points now are the applied ones.
                GetCurrentSHW();
            }
            else
            {
                if (!m_bSHVDone)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_RUN_SHVW_BEFORE_APPLY);
                    return;
                }
                ApplySHVWResults();
            }
            UpdateResults();
        }

        #endregion

        #region Analysis type

        /// <summary>
        /// The toolbar button switches to the other analysis type.
        /// </summary>
        private void ChangeAnalysisType()
        {
            if (m_bAnalysisType == AnalysisType.DVW)
            {
                menuSHVW_Click(this, EventArgs.Empty);
            }
            else
            {
                menuDVW_Click(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Zoom

        /// <summary>
        /// One more pixel per step, around the middle of the view.
        /// </summary>
        public void ZoomIn()
        {
            if (m_aPrevZoomFactorList == null || m_nZoomFactor >= m_nMaxZoom)
            {
                return;
            }
            PushZoom();
            m_nZoomFactor++;
            ApplyZoom();
        }

        /// <summary>
        /// One pixel per step less, around the middle of the view, while part of the analysis
        /// range is out of view.
        /// </summary>
        public void ZoomOut()
        {
            if (m_aPrevZoomFactorList == null || m_nZoomFactor <= m_nMinZoom || !ZoomFurther())
            {
                return;
            }
            PushZoom();
            m_nZoomFactor--;
            ApplyZoom();
        }

        /// <summary>
        /// The zoom that fits the whole analysis range into the view, or comes closest to it.
        /// </summary>
        public void ZoomAll()
        {
            int nSteps = m_nStopAnalysisSample - m_nStartAnalysisSample;

            if (m_aPrevZoomFactorList == null || nSteps <= 0)
            {
                return;
            }
            if (m_aChannelsForAnalysis != null)
            {
                PushZoom();
            }
            m_nZoomFactor = ScalePanel.Width / nSteps - m_nInitPixelsPerStep * m_nInitialZoomFactor;
            if (m_nZoomFactor < m_nMinZoom)
            {
                m_nZoomFactor = m_nMinZoom;
            }
            if (m_nZoomFactor > m_nMaxZoom)
            {
                m_nZoomFactor = m_nMaxZoom;
            }
            ApplyZoom();
            m_nStartSampleVisible = hScrollBar.Minimum;
            hScrollBar.Value = m_nStartSampleVisible;
            m_nEndSampleVisible = m_nStartSampleVisible + m_nTotalPixelsVisible / m_nPixelsPerStep;
            ScalePanel.Invalidate();
            UpdateResultsArea();
        }

        /// <summary>
        /// Keeps the zoom for Zoom Previous.
        /// </summary>
        private void PushZoom()
        {
            m_aPrevZoomFactorList.Add(m_nZoomFactor);
            m_aPrevZoomStartSample.Add(m_nStartSampleVisible);
            EnableZoomPrev(true);
        }

        /// <summary>
        /// Scales by the zoom factor as ZoomPrevious does and keeps the middle of the view.
        /// </summary>
        private void ApplyZoom()
        {
            m_nTotalPixelsVisible = ScalePanel.Width;
            m_nMiddleSampleVisible = m_nStartSampleVisible + (m_nTotalPixelsVisible / 2) / m_nPixelsPerStep;

            m_nPixelsPerStep = m_nInitPixelsPerStep * m_nInitialZoomFactor + m_nZoomFactor;
            m_nZoomFactorCorrection = m_nZoomFactor * -4;

            AlignMidSample();
            SetHScrollLargeChange();
            if (m_nStartSampleVisible < hScrollBar.Minimum)
            {
                m_nStartSampleVisible = hScrollBar.Minimum;
            }
            if (m_nStartSampleVisible > hScrollBar.Maximum)
            {
                m_nStartSampleVisible = hScrollBar.Maximum;
            }
            hScrollBar.Value = m_nStartSampleVisible;
            m_nEndSampleVisible = m_nStartSampleVisible + m_nTotalPixelsVisible / m_nPixelsPerStep;

            EnableZoomIn(m_nZoomFactor < m_nMaxZoom);
            EnableZoomOut(m_nZoomFactor > m_nMinZoom);

            ScalePanel.Invalidate();
            UpdateResultsArea();
        }

        #endregion

        #region Drawing

        /// <summary>
        /// The x position in a wave panel of a time relative to the clock edge, in ps.
        /// </summary>
        private int TimeToPixel(decimal p_nTime)
        {
            if (m_nSHIncrement == 0)
            {
                return 0;
            }
            return (int)((m_nAnalysisStart + p_nTime - m_nStartSampleVisible * m_nSHIncrement)
                * m_nPixelsPerStep / m_nSHIncrement);
        }

        /// <summary>
        /// Steps between two labels of the scale: 1, 2, 4 ... so that labels stay 50 pixels
        /// apart.
        /// </summary>
        private int GetScaleLabelSteps()
        {
            int nSteps = 1;

            while (nSteps * m_nPixelsPerStep < 50)
            {
                nSteps *= 2;
            }
            return nSteps;
        }

        /// <summary>
        /// Draws the time scale: a tick every step, a time every few steps and an arrow at the
        /// clock edge.
        /// </summary>
        private void ScalePanel_Paint_1(object sender, PaintEventArgs e)
        {
            Graphics objGraphics = e.Graphics;
            int nLabelSteps = 0;
            int nLastStep = 0;
            int nTime = 0;
            int nX = 0;
            int nHeight = ScalePanel.Height - 2;
            string sLabel = "";
            SizeF objLabelSize;

            if (m_objInstrument == null || m_nSHIncrement == 0 || m_nPixelsPerStep == 0)
            {
                return;
            }

            m_objScale = ScalePanel.ClientRectangle;
            nLabelSteps = GetScaleLabelSteps();
            nLastStep = m_nStartSampleVisible + ScalePanel.Width / m_nPixelsPerStep + 1;
            for (int nStep = m_nStartSampleVisible; nStep <= nLastStep; nStep++)
            {
                if (nStep < m_nStartAnalysisSample || nStep > m_nStopAnalysisSample)
                {
                    continue;
                }
                nX = (nStep - m_nStartSampleVisible) * m_nPixelsPerStep;
                nTime = nStep * m_nSHIncrement - m_nAnalysisStart;
                if (nTime % (nLabelSteps * m_nSHIncrement) == 0)
                {
                    objGraphics.DrawLine(Pens.Black, nX, nHeight - 10, nX, nHeight);
                    sLabel = GetTimeString(nTime);
                    objLabelSize = objGraphics.MeasureString(sLabel, ScalePanel.Font);
                    objGraphics.DrawString(sLabel, ScalePanel.Font, Brushes.Black, nX - objLabelSize.Width / 2, 4);
                }
                else
                {
                    objGraphics.DrawLine(Pens.Black, nX, nHeight - 4, nX, nHeight);
                }
            }

            // The clock edge is time 0.
            DrawArrow(new Point(TimeToPixel(0), nHeight), objGraphics, Pens.Red);
        }

        /// <summary>
        /// Marks the times outside the search range as invalid.
        /// </summary>
        public void DrawInvalidRegion(Graphics p_objGraphics, int p_nRow)
        {
            int nWidth = m_aWavePanels[p_nRow].Width;
            int nTop = m_nRowHeight / 2 - 2;

            if (!m_bShowInvalidRegion || m_objInstrument == null)
            {
                return;
            }

            m_objInvalidLeft = new Point(TimeToPixel(-GetRangeStart()), nTop);
            m_objInvalidRight = new Point(TimeToPixel(GetRangeEnd()), nTop);
            if (m_objInvalidLeft.X > 0)
            {
                m_objInvalidRegion = new Rectangle(0, nTop, m_objInvalidLeft.X, 4);
                p_objGraphics.FillRectangle(m_objInvalidRegionBrush, m_objInvalidRegion);
            }
            if (m_objInvalidRight.X < nWidth)
            {
                m_objInvalidRegion = new Rectangle(m_objInvalidRight.X, nTop, nWidth - m_objInvalidRight.X, 4);
                p_objGraphics.FillRectangle(m_objInvalidRegionBrush, m_objInvalidRegion);
            }
        }

        /// <summary>
        /// Draws the data valid windows of the row's channel as a bus: the windows filled, the
        /// transitions between them crossed.
        /// </summary>
        public void DrawDVW(Graphics p_objGraphics, int p_nRow)
        {
            int nChannel = p_nRow + m_nStartChanIndex;
            TimeRange[] aWindows = null;
            Rectangle objDVW;
            int nLeft = 0;

            if (m_aDVWList == null || nChannel >= m_aDVWList.Count)
            {
                return;
            }
            aWindows = (TimeRange[])m_aDVWList[nChannel];
            if (aWindows == null)
            {
                return;
            }

            for (int i = 0; i < aWindows.Length; i++)
            {
                if (!IsValidDVW(aWindows[i].Time1, aWindows[i].Time2))
                {
                    continue;
                }
                nLeft = TimeToPixel(-aWindows[i].Time1);
                objDVW = new Rectangle(nLeft, 3, TimeToPixel(aWindows[i].Time2) - nLeft, m_nRowHeight - 7);
                p_objGraphics.FillRectangle(m_objDVWBrush, objDVW);
                p_objGraphics.DrawLine(Pens.Black, objDVW.Left, objDVW.Top, objDVW.Right, objDVW.Top);
                p_objGraphics.DrawLine(Pens.Black, objDVW.Left, objDVW.Bottom, objDVW.Right, objDVW.Bottom);
                DrawBus(objDVW, p_objGraphics);
            }
        }

        /// <summary>
        /// A transition of the bus: the two lines crossing between the outer and the inner points;
        /// the half on the window's side is filled.
        /// </summary>
        public void DrawTransition(Graphics p_objGraphics, Point p_objLeftBot, Point p_objLeftTop,
            Point p_objRightBot, Point p_objRightTop, bool p_bLeftEdge)
        {
            Point objMiddle = new Point((p_objLeftBot.X + p_objLeftTop.X) / 2, (p_objLeftBot.Y + p_objRightBot.Y) / 2);

            if (p_bLeftEdge)
            {
                p_objGraphics.FillPolygon(m_objDVWBrush, new Point[] { objMiddle, p_objLeftTop, p_objRightTop });
            }
            else
            {
                p_objGraphics.FillPolygon(m_objDVWBrush, new Point[] { p_objLeftBot, objMiddle, p_objRightBot });
            }
            p_objGraphics.DrawLine(Pens.Black, p_objLeftBot, p_objRightTop);
            p_objGraphics.DrawLine(Pens.Black, p_objRightBot, p_objLeftTop);
        }

        /// <summary>
        /// Draws a sample point given by the setup side of its sample window: the current one as
        /// a line, the suggested one with its window and a diamond.
        /// </summary>
        public void DrawSamplePoint(Graphics p_objGraphics, decimal p_nSetupTime, bool p_bSuggested)
        {
            int nSamplePoint = TimeToPixel(m_nBinsFromSHWEdgeToSamplePoint - p_nSetupTime);
            int nLeft = 0;
            Pen objPen = null;

            m_objLineStartPoint = new Point(nSamplePoint, 1);
            m_objLineEndPoint = new Point(nSamplePoint, m_nRowHeight - 2);
            m_objSamplePoint = new Point(nSamplePoint, m_nRowHeight / 2);

            if (p_bSuggested)
            {
                nLeft = TimeToPixel(-p_nSetupTime);
                m_objSuggestedSHW = new Rectangle(nLeft, m_nRowHeight / 2 - 3,
                    TimeToPixel(m_objInstrument.SHWindowSize - p_nSetupTime) - nLeft, 6);
                p_objGraphics.FillRectangle(m_objSSHWBrush, m_objSuggestedSHW);
                p_objGraphics.DrawRectangle(Pens.Black, m_objSuggestedSHW);
                p_objGraphics.DrawLine(Pens.Black, m_objLineStartPoint, m_objLineEndPoint);
                DrawDiamond(new Point(nSamplePoint, m_nRowHeight / 2 + 5), p_objGraphics, colorSSHW.BackColor);
            }
            else
            {
                objPen = new Pen(m_objCSHWBrush, 2);
                p_objGraphics.DrawLine(objPen, m_objLineStartPoint, m_objLineEndPoint);
                objPen.Dispose();
            }
        }

        /// <summary>
        /// Dotted lines at the labelled times of the scale.
        /// </summary>
        public void DisplayGraticule(Graphics p_objGraphics, int p_nRow)
        {
            int nLabelSteps = GetScaleLabelSteps();
            int nLastStep = m_nStartSampleVisible + m_aWavePanels[p_nRow].Width / m_nPixelsPerStep + 1;
            int nX = 0;
            Pen objPen = new Pen(m_objGraticuleBrush, 1);

            objPen.DashStyle = DashStyle.Dot;
            for (int nStep = m_nStartSampleVisible; nStep <= nLastStep; nStep++)
            {
                if ((nStep * m_nSHIncrement - m_nAnalysisStart) % (nLabelSteps * m_nSHIncrement) == 0)
                {
                    nX = (nStep - m_nStartSampleVisible) * m_nPixelsPerStep;
                    p_objGraphics.DrawLine(objPen, nX, 0, nX, m_nRowHeight);
                }
            }
            objPen.Dispose();
        }

        /// <summary>
        /// While dragging, the outline of what is dragged at the mouse position: the whole
        /// suggested or violation window, or one edge of the violation window.
        /// </summary>
        public void DrawDragRectangle(Graphics p_objGraphics, int p_nRow)
        {
            Rectangle objDrag = m_objDragRectangle;
            int nMoved = m_nCurDragPos - m_nDragStart;
            Pen objPen = null;

            if (p_nRow != m_nDragRow)
            {
                return;
            }
            if (m_bIsEdgeDragged && m_bViolSetupEndDrag)
            {
                objDrag = new Rectangle(objDrag.X + nMoved, objDrag.Y, objDrag.Width - nMoved, objDrag.Height);
            }
            else if (m_bIsEdgeDragged)
            {
                objDrag = new Rectangle(objDrag.X, objDrag.Y, objDrag.Width + nMoved, objDrag.Height);
            }
            else
            {
                objDrag.Offset(nMoved, 0);
            }
            objPen = new Pen(Color.Black, 1);
            objPen.DashStyle = DashStyle.Dash;
            p_objGraphics.DrawRectangle(objPen, objDrag);
            objPen.Dispose();
        }

        #endregion

        #region Mouse and row combos

        /// <summary>
        /// A left press on a sample point starts dragging it; on the violation window, dragging
        /// the window or, near an edge, that edge.
        /// </summary>
        private void WavePanel_MouseDown(object sender, MouseEventArgs e)
        {
            int nRow = -1;
            int nChannel = 0;
            int nLeft = 0;
            Rectangle objSHVW;

            if (m_aWavePanels == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            nRow = Array.IndexOf(m_aWavePanels, sender);
            if (nRow == -1 || m_aChannelsForAnalysis == null)
            {
                return;
            }
            nChannel = nRow + m_nStartChanIndex;
            if (nChannel >= m_aChannelsForAnalysis.Length)
            {
                return;
            }

            m_nDragStart = e.X;
            m_nCurDragPos = e.X;
            m_nDragRow = nRow;

            if (m_bShowSSHW && m_aSuggestedSHW != null
                && Math.Abs(e.X - m_aSamplePoints[nChannel].X) <= m_nDragPixelVisibilityOffset)
            {
                nLeft = TimeToPixel(-m_aSuggestedSHW[nChannel].Time1);
                m_objDragRectangle = new Rectangle(nLeft, 3,
                    TimeToPixel(m_objInstrument.SHWindowSize - m_aSuggestedSHW[nChannel].Time1) - nLeft, m_nRowHeight - 7);
                m_bSSHWDragged = true;
                m_bIsDragged = true;
                return;
            }

            if (m_bShowSHVW && m_aSHVWRect != null)
            {
                objSHVW = m_aSHVWRect[nChannel];
                if (objSHVW.Width > 0 && e.X >= objSHVW.Left - m_nDragPixelVisibilityOffset
                    && e.X <= objSHVW.Right + m_nDragPixelVisibilityOffset)
                {
                    m_objDragRectangle = objSHVW;
                    m_bSHVWDragged = true;
                    m_bIsDragged = true;
                    if (e.X <= objSHVW.Left + m_nDragPixelVisibilityOffset)
                    {
                        m_bIsEdgeDragged = true;
                        m_bViolSetupEndDrag = true;
                    }
                    else if (e.X >= objSHVW.Right - m_nDragPixelVisibilityOffset)
                    {
                        m_bIsEdgeDragged = true;
                        m_bViolSetupEndDrag = false;
                    }
                    else
                    {
                        m_nSHVWDragCursorOffset = e.X - objSHVW.Left;
                    }
                }
            }
        }

        /// <summary>
        /// A sample point chosen in a row's combo becomes the channel's suggested sample window.
        /// </summary>
        private void SHCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cCombo = (ComboBox)sender;
            int nRow = Array.IndexOf(m_aSHWCombos, sender);
            int nChannel = nRow + m_nStartChanIndex;
            decimal nSetupPoint = 0;

            if (nRow == -1 || cCombo.SelectedItem == null || m_aSuggestedSHW == null
                || nChannel >= m_aSuggestedSHW.Length)
            {
                return;
            }
            nSetupPoint = Utilities.GetSamplePointTime(cCombo.SelectedItem.ToString()) + m_nBinsFromSHWEdgeToSamplePoint;
            m_aSuggestedSHW[nChannel] = m_objInstrument.GetSHWindow(nSetupPoint);
            m_aWavePanels[nRow].Invalidate();
        }

        private void ViolSetupCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeSHVW(Array.IndexOf(m_aViolSetupCombos, sender));
        }

        private void ViolHoldCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeSHVW(Array.IndexOf(m_aViolHoldCombos, sender));
        }

        /// <summary>
        /// The setup and hold chosen in a row's violation combos become the channel's violation
        /// window; combos loaded from stored values change nothing.
        /// </summary>
        private void ChangeSHVW(int p_nRow)
        {
            int nChannel = p_nRow + m_nStartChanIndex;

            if (!m_bUpdateViolCombos || p_nRow == -1 || m_aSHVW == null || nChannel >= m_aSHVW.Length)
            {
                return;
            }
            if (m_aViolSetupCombos[p_nRow].SelectedItem == null || m_aViolHoldCombos[p_nRow].SelectedItem == null)
            {
                return;
            }
            m_aSHVW[nChannel] = new TimeRange(Utilities.GetTimeValue(m_aViolSetupCombos[p_nRow].SelectedItem.ToString()),
                Utilities.GetTimeValue(m_aViolHoldCombos[p_nRow].SelectedItem.ToString()));
            AdjustSHVAValue(nChannel);
            m_aWavePanels[p_nRow].Invalidate();
        }

        #endregion
    }
}
