/*
 * Hosts the bus deskew window's setup, toolbar and redraw plumbing. Initialize disables the
 * toolbar and menus, picks the default instrument through InitDefaultBusDeskew, and zooms to show
 * everything. ShowSetup then swaps in the instrument and setup (manual or custom) chosen in the
 * setup dialog, rebuilds the graphics state in InitMainWindowGraphics, and re-enables commands.
 * The Enable* helpers keep each toolbar button, main-menu item and context-menu item for a command
 * in step. CreateRow builds one channel row whose middle panel depends on the analysis type.
 * DefaultWindow and ClearWindow reset skew results; both finish with UpdateResults.
 */
namespace BusDeskew.Forms
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CommLib.Dialogs;
    using CommLib.Model;
    using CommLib.Enums;

    using Zalrotor.LogicAnalyzer.TpiNet;
    using Zalrotor.LogicAnalyzer.Common;

    using BusDeskew.Model;
    using BusDeskew.Dialogs;
    using BusDeskew.Enums;

    #endregion

    public partial class BdBusDeskewWindow : TlaForm
    {



        /// <summary>
        /// Gets or sets the analysis mode field. This field is separate from m_bAnalysisType, which
        /// the drawing and row-building code below actually reads.
        /// </summary>
        public BusDeskew.Enums.AnalysisType AnalysisMode
        {
            get { return m_bAnalysisMode; }
            set { m_bAnalysisMode = value; }
        }


        /// <summary>
        /// Static, so the flag is shared by every window instance. InitDefaultBusDeskew clears it
        /// only on the manual-mode path.
        /// </summary>
        public static bool IsDefaultCustom
        {
            get { return m_bIsDefaultCustom; }
            set { m_bIsDefaultCustom = value; }
        }


        /// <summary>
        /// Returns the stored list object itself, not a copy, so callers that mutate it change the
        /// window's state.
        /// </summary>
        public System.Collections.ArrayList GroupChanCount
        {
            get { return m_aGroupChanCount; }
            set { m_aGroupChanCount = value; }
        }


        public System.Collections.ArrayList GroupList
        {
            get { return m_aGroupList; }
            set{ m_aGroupList = value; }
        }

 
        /// <summary>
        /// Like GroupList, this hands out and stores the list reference directly.
        /// </summary>
        public System.Collections.ArrayList GroupListCopy
        {
            get { return m_aGroupListCopy; }
            set { m_aGroupListCopy = value; }
        }

        /// <summary>
        /// Write-only progress sink: each value is forwarded to the progress dialog. The dialog
        /// closes only when exactly 100 arrives, so a run that stops at 99 leaves it open.
        /// m_objProgressDlg must already exist before any value is assigned.
        /// </summary>
        public int AnalysisProgress
        {
            set
            {
                m_nAnalysisProgress = value;
                this.m_objProgressDlg.ProgressValue = value;

                if (value == 100)
                {
                    this.m_objProgressDlg.Close();
                }
            }
        }

        /// <summary>
        /// Static getter over m_objInstrument, so every window instance sees the instrument most
        /// recently assigned by InitDefaultBusDeskew or ShowSetup.
        /// </summary>
        public static BdInstrument CurrentInstrument
        {
            get { return m_objInstrument; }
        }

        public long SpecifiedViolations
        {
            get { return m_nViolations; }
            set { m_nViolations = value; }
        }

        public SHVStopCondition SHVAStop
        {
            get { return m_nSHVStopCondition; }
            set { m_nSHVStopCondition = value; }
        }

        public DVWAQualityLevel DVWAQuality
        {
            get { return m_nDVWAQuality; }
            set { m_nDVWAQuality = value; }
        }

        public bool IsCustomMode
        {
            get { return m_bIsCustomMode; }
            set { m_bIsCustomMode = value; }
        }

        public System.Collections.ArrayList CustomChannels
        {
            get { return m_aChannels; }
            set { m_aChannels = value; }
        }

        #region Initialization

        /// <summary>
        /// Static setup-dialog defaults are reset first, before anything reads them. Scroll bar
        /// maxima are zeroed until InitMainWindowGraphics computes real ranges.
        /// </summary>
        private void Initialize()
        {
            BdSetupDlg.DefaultStaticVariables();

            this.HelpID = 313;
            this.HelpFile = "";

            this.hScrollBar.Maximum = 0;
            this.vScrollBar.Maximum = 0;

            // The bus service is fetched once and kept for the window's lifetime. Later Initialize
            // calls reuse the existing reference.
            if (m_objBdS == null)
            {
                m_objBdS = BusDeskewPlugIn.BdService;
            } 

            //enable to disable all toolbar buttons and context menu items

            EnableProperties(false);
            // Everything starts disabled because no setup has been chosen yet. ShowSetup
            // re-enables commands once the user accepts a setup.
            EnableDefault(false);
            EnableClear(false);
            EnableZoom(false);
            EnableContextItems(false);

            SetWindowTitle();

            // Starts in DVW mode in the menus and labels. InitDefaultBusDeskew may then overwrite
            // the type and label from the default instrument.
            this.menuDVWAnalysis.Checked = true;
            this.menuDVW.Checked = true;
            this.contextDVW.Checked = true;

            m_bAnalysisType = AnalysisType.DVW;
            this.AnalysisModeLabel.Text = "Data Valid Window Analysis";
            this.CSHW.Text = "Current Sample Point (External Clocking Mode)";


            // Has to run before ZoomAll so that zooming works from the default instrument's setup
            // and the zoom factor it sets.
            this.InitDefaultBusDeskew();

            

            ZoomAll();


            // The handler delegate is created once and kept in a field. The same instance can then
            // be both added to and removed from an event.
            m_hAnalysisStoped = new AnalysisStoppedHandler(AnalysisStoped);

        }
        #endregion

        #region Area Instrument Defaults
        /// <summary>
        /// Loads the default instrument and its default setup into the window. With no instruments
        /// present, it clears m_objInstrument, refreshes the title and returns early, so the
        /// analysis type and label stay as they were. In manual mode, if the instrument returns no
        /// default setup, the method also returns early and skips the zoom reset at its end.
        /// </summary>
        public void InitDefaultBusDeskew()
        {
            // Both range bounds start at the same value, and the first visible sample sits 10
            // samples before zero, leaving room on the left of the scale.
            m_nAnalysisRangeStart = 8000;
            m_nAnalysisRangeEnd = 8000;
            m_nStartSampleVisible = -10;


            InitializeLegendBar();

            // The managers are resolved lazily from the plug-in and cached. The instrument manager
            // is cast to the plug-in's concrete manager type.
            if (m_objComponentManager == null)
            {
                m_objComponentManager = BusDeskewPlugIn.ComponentManager;
            }

            if (m_objInstrumentManager == null)
            {
                m_objInstrumentManager = (BdInstrumentManager)m_objComponentManager.InstrumentManager;
            }

            int nInstrumentCount = m_objInstrumentManager.InstrumentCount;

            if (nInstrumentCount == 0)
            {
                m_objInstrument = null;
                SetWindowTitle();
                return;
            }

            m_objInstrument = m_objInstrumentManager.GetDefaultInstrument();



            // Manual mode loads the named default setup; custom mode uses the custom defaults.
            if (m_objInstrument.AnalysisMode == BusDeskew.Enums.ManualOrCustom.MANUAL)
            {
                if (m_objInstrument.SetupList != null)
                {
                    this.m_objBdSetup = new BdBusDeskewSetup();
                    this.m_objBdSetup = m_objInstrument.GetDefaultBusDeskewSetup();
                    if (m_objBdSetup == null)
                    {
                        return;
                    }
                    m_sCurrentBdSetup = m_objBdSetup.SetupName;
                }

                // Runs even when the instrument has no setup list, in which case m_objBdSetup
                // keeps whatever it held before.
                InitDefaultSetup();
                IsDefaultCustom = false;
            }
            else
            {
                InitDefaultCustomSetup();
            }


            // The instrument's stored analysis type wins over the DVW default chosen in
            // Initialize.
            m_bAnalysisType = m_objInstrument.AnaType;

            if (m_bAnalysisType == BusDeskew.Enums.AnalysisType.DVW)
            {
                this.AnalysisModeLabel.Text = "Data Valid Window Analysis";
            }
            else
            {
                this.AnalysisModeLabel.Text = "Setup Hold Violation Window Analysis";
            }

            // Resets to the base zoom: the pixel step is the initial step times the initial
            // factor, so with 4 and 2 each step is 8 pixels wide.
            m_nZoomFactor = 0;
            m_nPixelsPerStep = m_nInitPixelsPerStep * m_nInitialZoomFactor;


        }
        #endregion

        private void BdBusDeskewWindow_Load(object sender, System.EventArgs e)
        {
            SetControls();
        }

        #region Event Handlers - Properties

        /// <summary>
        /// Copies the window's current display flags and graticule color into the dialog, so it
        /// opens showing the live state. The dialog's settings are applied back only if the user
        /// presses OK.
        /// </summary>
        private void ShowProperties()
        {

            BdPropertiesDlg cPropDialog = new BdPropertiesDlg(m_objBdSetup, IsCustomMode);

            cPropDialog.ShowDVW = m_bShowDVW;
            cPropDialog.ShowSSHW = m_bShowSSHW;
            cPropDialog.ShowSHVW = m_bShowSHVW;
            cPropDialog.ShowGraticule = m_bShowGraticule;
            cPropDialog.ShowCSHW = m_bShowCSHW;
            cPropDialog.ShowInvalidRegion = m_bShowInvalidRegion;
            cPropDialog.GraticuleColor = m_objGratColor;

            // Instrument-specific initialization is skipped when no instrument is loaded. The
            // dialog then shows only the flags copied above.
            if (m_objInstrument != null)
            {
                cPropDialog.Initialize(IsCustomMode,m_objInstrument);
            }    
            

            if (cPropDialog.ShowDialog() == DialogResult.OK)
            {
                ApplyProperties(cPropDialog);
            }

             
        }
        #endregion

        #region Event Handlers - Setup


        /// <summary>
        /// Runs the setup dialog and, if the user accepts, rebinds the window to the chosen
        /// instrument and setup. The zoom factor is saved first because InitMainWindowGraphics can
        /// reset it to 0 when no zoom history exists yet. It is restored after the graphics
        /// rebuild.
        /// </summary>
        private void ShowSetup()
        {
            int nZoomFactor = m_nZoomFactor;


            // With no compatible modules there is nothing to set up, so the user gets a warning
            // and nothing else changes.
            if (BdInstrumentManager.ValidModules == 0)
            {
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_COMPATIBLE_MODULES, TlaPlugInType.NUM_PLUGINS,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }


            this.Cursor = Cursors.WaitCursor;

            // Pushes current analysis data out before the dialog opens, so the dialog reads
            // up-to-date values.
            UpdateAnalysisData();
            
            BdSetupDlg cSetupDialog = new BdSetupDlg();

            if (cSetupDialog.ShowDialog(this) == DialogResult.OK)
            {

                // Event handlers are detached before m_objInstrument is replaced. Without this,
                // events from the old instrument or service would keep reaching this window.
                UnRegisterAutoDeskewServiceEvents();
                UnRegisterGroupNameChangeEvent();
                UnRegisterNameChangeEvent();

                cSetupDialog.GetCurrentInstrument(out m_objInstrument);

                // Manual mode: the dialog returns a named setup. If it returns none, every command
                // is disabled because no analysis can run.
                if (!cSetupDialog.IsCustomMode)
                {
                    IsCustomMode = false;
                    m_objBdSetup = new BdBusDeskewSetup();
                    cSetupDialog.GetBusDeskew(out m_objBdSetup);

                    if (m_objBdSetup != null)
                    {
                        m_nQualMode = cSetupDialog.QualMode;
                        m_nCustomSamples = cSetupDialog.CustomSamples;
                        m_sCurrentBdSetup = m_objBdSetup.SetupName;

                        //enable to disable all toolbar buttons and context menu items

                        EnableProperties(true);
                        EnableClear(false);
                        EnableZoom(true);
                        EnableDefault(true);
                        EnableContextItems(true);
                        // Must follow EnableContextItems(true), which also enables Zoom Previous.
                        // Zoom history is empty after a new setup, so it is switched back off
                        // here.
                        EnableZoomPrev(false);

                          
                    }
                    else
                    {

                        // disable if required
                        EnableProperties(false);
                        EnableClear(false);
                        EnableZoom(false);
                        EnableDefault(false);
                        EnableContextItems(false);
                        EnableZoomPrev(false);


                    }

                }
                else
                {

                    // Custom mode: commands are enabled first, then the custom configuration and
                    // setting names are read from the dialog and loaded into the bus service.
                    EnableProperties(true);
                    EnableClear(false);
                    EnableZoom(true);
                    EnableDefault(true);
                    EnableContextItems(true);

                    


                    
                    IsCustomMode = true;

                    EnableProperties(true);

                    // Called after EnableContextItems(true) for the same reason as in the manual
                    // branch: it turns Zoom Previous back off.
                    EnableZoomPrev(false);


                    m_sCurrentCustomConfig = cSetupDialog.CurrentConfig;
                    m_sCurrentCustomSetting = cSetupDialog.CurrentSetting;
                    
                    cSetupDialog.GetCurrentInstrument(out m_objInstrument);
                    m_objCustomSetup = new CustomSetup();


                    // Fills m_objCustomSetup from the instrument for the chosen configuration and
                    // setting pair. The object created on the line above is replaced through the
                    // out parameter.
                    m_objInstrument.GetCustomSetup(
                        m_sCurrentCustomConfig,
                        m_sCurrentCustomSetting,
                        out m_objCustomSetup);


                    try
                    {
                        // The service must load the custom settings before GetAnalyzeChannels
                        // below. Otherwise it reports channels for the previous configuration. A
                        // service failure is reported and the rest of the setup is abandoned.
                        m_objBdS.LoadCustomSettings(m_sCurrentCustomConfig,
                                                    m_sCurrentCustomSetting);
                    }
                    catch (BusServiceException e)
                    {
                        HandleBusServiceException(e);
                        return;
                    }

                    
                    m_nQualMode = cSetupDialog.QualMode;
                    m_nCustomSamples = cSetupDialog.CustomSamples;
                    CustomChannels = cSetupDialog.CustomChannels;
                    DVWAQuality = cSetupDialog.DVWAQuality;
                    SHVAStop = cSetupDialog.SHVAStop;

                    m_objCustomSHVARange = cSetupDialog.CustomSHVARange;


                    try
                    {
                        this.m_aCustomChannelsForAnalysis = this.m_objBdS.GetAnalyzeChannels();
                    }
                    catch (BusServiceException e)
                    {
                        HandleBusServiceException(e);
                        return;
                    }



                }


                // Overrides the enables above: with no channels picked for analysis, zoom, clear
                // and context items stay off even though a setup was accepted.
                if (cSetupDialog.AreChannelsSelectedForAnalysis() == false)
                {
                    this.EnableZoom(false);
                    this.EnableClear(false);
                    this.EnableContextItems(false);
                }

                // The instrument's skew value becomes the bin distance from the setup/hold window
                // edge to the sample point used in drawing.
                m_nBinsFromSHWEdgeToSamplePoint = m_objInstrument.Skew;

                InitMainWindowGraphics();

                InitArrays();

                // Restores the zoom factor saved on entry, undoing any reset made by
                // InitMainWindowGraphics.
                m_nZoomFactor = nZoomFactor;

                ScalePanel.Invalidate();

            }


            // Reached when the dialog is cancelled as well as after a successful setup.
            this.Cursor = Cursors.Default;
            
            
		}
        #endregion

        #region ActionEvents

        /// <summary>
        /// When a previous DVW result list exists, Clear is forced on whatever the argument says.
        /// For example, EnableClear(false) after an analysis still enables it. ClearWindow
        /// therefore nulls m_aPrevDVWList before calling EnableClear(false).
        /// </summary>
        public void EnableClear(bool p_bEnable)
        {
            bool bEnable = p_bEnable;

            if (m_aPrevDVWList != null)
            {
                bEnable = true;
            }else
            {
                bEnable = p_bEnable;
            }

       
            m_cClear.Enabled = bEnable;
            contextClear.Enabled = bEnable;
            menuClear.Enabled = bEnable;
        }

        /// <summary>
        /// Covers the zoom menu entries plus zoom in and out. Zoom All and Zoom Previous have their
        /// own switches.
        /// </summary>
        public void EnableZoom(bool p_bEnable)
        {
            contextZoom.Enabled = p_bEnable;
            menuZoom.Enabled = p_bEnable;
            
            EnableZoomOut(p_bEnable);
            EnableZoomIn(p_bEnable);
        }

        public void EnableZoomIn(bool p_bEnable)
        {
            menuZoomIn.Enabled = p_bEnable;
            m_cZoomIn.Enabled = p_bEnable;
            contextZoomIn.Enabled = p_bEnable;
        }

        public void EnableZoomOut(bool p_bEnable)
        {
            m_cZoomOut.Enabled = p_bEnable;
            menuZoomOut.Enabled = p_bEnable;
            contextZoomOut.Enabled = p_bEnable;
        }

        public void EnableZoomAll(bool p_bEnable)
        {
            contextZoomAll.Enabled = p_bEnable;
            menuZoomAll.Enabled = p_bEnable;
        }

        public void EnableZoomPrev(bool p_bEnable)
        {
            this.contextZoomPrev.Enabled = p_bEnable;
            this.menuZoomPrev.Enabled = p_bEnable;
        }

        /// <summary>
        /// Also switches Zoom Previous. Callers that need it off while the other items are on must
        /// call EnableZoomPrev(false) afterwards.
        /// </summary>
        public void EnableContextItems(bool p_bEnable)
        {
            contextGotoClock.Enabled = p_bEnable;
            menuGotoClock.Enabled = p_bEnable;
            contextSample.Enabled = p_bEnable;

            EnableZoomPrev(p_bEnable);

        }

        public void EnableProperties(bool p_bEnable)
        {
            m_cBdProperties.Enabled = p_bEnable;
            contextProperties.Enabled = p_bEnable;
            menuBdProperties.Enabled = p_bEnable;
        }

        public void EnableDefault(bool p_bEnable)
        {
            m_cDefault.Enabled = p_bEnable;
            contextDefault.Enabled = p_bEnable;
            menuDefault.Enabled = p_bEnable;
        }


        #endregion

        #region GraphicInitialization

        /// <summary>
        /// Rebuilds drawing state from the current instrument: brushes, setup/hold step size,
        /// analysis range, scale bounds and scroll ranges, then scrolls to the clock. It returns
        /// early without a manual setup outside custom mode, or without an instrument. The
        /// analysis-error flag is still cleared in those cases.
        /// </summary>
        private void InitMainWindowGraphics()
        {
            m_bIsAnalysisError = false;

            if (m_objBdSetup == null && IsCustomMode== false)
            {
                return;
            }


            if (m_objInstrument == null)
            {
                return;
            }

            if (m_objInstrument != null)
            {
                SetWindowTitle();
            }

            // Zoom history lists are created only once. Creating them is also the only case where
            // the zoom factor and pixel step are reset, so later rebuilds keep the current zoom.
            if (m_aPrevZoomFactorList == null)
            {
                this.m_aPrevZoomFactorList = new ArrayList();
                this.m_aPrevZoomStartSample = new ArrayList();


                m_nZoomFactor = 0;
                m_nPixelsPerStep = m_nInitPixelsPerStep * m_nInitialZoomFactor;
            }

            m_nStartChanIndex = 0;

            if (m_bAnalysisType == BusDeskew.Enums.AnalysisType.DVW)
            {
                this.AnalysisModeLabel.Text = "Data Valid Window Analysis";
            }
            else
            {
                this.AnalysisModeLabel.Text = "Setup/Hold Violation Window Analysis";

            }


            // New brushes are taken from the legend color swatches, so color changes in the legend
            // show up after the next rebuild.
            m_objDVWBrush = new SolidBrush(colorDVW.BackColor);
            m_objSSHWBrush = new SolidBrush(colorSSHW.BackColor);
            m_objSHVWBrush = new SolidBrush(colorSHVW.BackColor);
            m_objCSHWBrush = new SolidBrush(colorCSHW.BackColor);
            m_objInvalidRegionBrush = new SolidBrush(colorInvalid.BackColor);
            m_objGraticuleBrush = new SolidBrush(Color.Black);


            m_nSHIncrement = m_objInstrument.SHIncrement;
            // The window size is expressed in increments. For example, a 400 window with an
            // increment of 50 gives 8 steps.
            m_nSHWSize = m_objInstrument.SHWindowSize / m_objInstrument.SHIncrement;

            // The range spans the maximum setup violation plus the maximum hold violation. For
            // example, 200 plus 300 gives 500.
            m_nAnalysisStart = m_objInstrument.ViolSetupMax;
            m_nAnalysisStop = m_objInstrument.ViolHoldMax;
            m_nAnalysisRange = (m_nAnalysisStart + m_nAnalysisStop);

            //expands the Start and Stop of the Graticule

            m_nStartAnalysisSample = -m_nAdditionalSamplesToShowOnScale;
            // The scale runs from minus the extra margin to range divided by increment plus the
            // margin. For example, a range of 500, an increment of 50 and a margin of 2 give
            // samples -2 to 12.
            m_nStopAnalysisSample = m_nAnalysisRange / m_nSHIncrement + m_nAdditionalSamplesToShowOnScale;



            m_nTotalPixelsVisible = ScalePanel.Width;

            // Scroll sizes and ranges depend on the panel width and the sample bounds just
            // computed, so this order matters.
            SetVScrollLargeChange();
            SetHScrollLargeChange();
            SetHScrollRange();

            // Resets to the top only when zero lies in the scroll bar's range. Setting a value
            // below Minimum would throw.
            if (this.vScrollBar.Minimum >= 0)
            {
                this.vScrollBar.Value = 0;
            }
            GotoClock();
        }

        #endregion


        /// <summary>
        /// Returns the larger magnitude of the DVW and SHVW range starts. For example, Time1 of
        /// -500 (DVW) and 300 (SHVW) gives 500. Values are cast to int before the sign is removed.
        /// m_objBdSetup must not be null.
        /// </summary>
        public int GetAnalysisRangeStart()
        {
            int nAnalysisRangeStart = 0;
            int nSpecAnalysisRangeStart = 0;

            nAnalysisRangeStart = (int)m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisRange.Time1;
            nSpecAnalysisRangeStart = (int)m_objBdSetup.AnalysisSetup.SHVWSetup.AnalysisRange.Time1;

            if (nAnalysisRangeStart < 0)
            {
                nAnalysisRangeStart = -nAnalysisRangeStart;
            }

            if (nSpecAnalysisRangeStart < 0)
            {
                nSpecAnalysisRangeStart = -nSpecAnalysisRangeStart;
            }

            return nSpecAnalysisRangeStart > nAnalysisRangeStart ? nSpecAnalysisRangeStart : nAnalysisRangeStart;

        }


        /// <summary>
        /// Same rule for the range ends: the larger absolute Time2 of the two analyses. For
        /// example, 250 and -400 give 400.
        /// </summary>
        public int GetAnalysisRangeStop()
        {
            int nAnalysisRangeStop = 0;
            int nSpecAnalysisRangeStop = 0;

            nAnalysisRangeStop = (int)m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisRange.Time2;
            nSpecAnalysisRangeStop = (int)m_objBdSetup.AnalysisSetup.SHVWSetup.AnalysisRange.Time2;

            if (nAnalysisRangeStop < 0)
            {
                nAnalysisRangeStop = -nAnalysisRangeStop;
            }

            if (nSpecAnalysisRangeStop < 0)
            {
                nSpecAnalysisRangeStop = -nSpecAnalysisRangeStop;
            }

            return nSpecAnalysisRangeStop > nAnalysisRangeStop ? nSpecAnalysisRangeStop : nAnalysisRangeStop;

        }


        /// <summary>
        /// Opens the shared setups dialog over the plug-in's component manager. It shows the same
        /// no-modules warning as ShowSetup and makes no changes to this window's state.
        /// </summary>
        private void ShowSetups()
        {

            if (BdInstrumentManager.ValidModules == 0)
            {
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_COMPATIBLE_MODULES, TlaPlugInType.NUM_PLUGINS,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }


            BdComponentManager objCM = BusDeskewPlugIn.ComponentManager;

            CmSetupsDlg dlg = new CmSetupsDlg();

            dlg.Initialize(objCM);
            dlg.HelpID = 314;
            dlg.LoadHelpID = 312;

            dlg.ShowDialog();

            dlg = null;

        }

        private void Analyzebtn_Click(object sender, System.EventArgs e)
        {
            DoAnalysis();

        }

        /// <summary>
        /// A channel is valid only if its bit comes from a probe and its name is not exactly "Gap".
        /// The name check is ordinal, so case must match.
        /// </summary>
        public bool IsValidChannel(string p_sProbeName)
        {

            IChannelBit cb = m_objInstrument.GetChannelBit(p_sProbeName);
    
            if (cb.FromProbe == false)
                return false;

            if(String.CompareOrdinal(p_sProbeName,"Gap") == 0)
                return false;

            return true;

        }

        /* 
         *      BasePanel(m_cBusDeskewPanel)
         *      -------------------------|
         *      |Waveform  |SHVAnalysis|
         *      |Waveform  |SHVAnalysis|
         *      |Waveform  |SHVAnalysis|
         *      |Waveform  |SHVAnalysis|
         *      |Waveform  |SHVAnalysis|
         *      ----------------------------
         */
        
        public void CreateRow(int p_nIndex)
        {
            // Builds one channel row and stores each control in the per-row arrays at p_nIndex.
            // Those arrays must already be sized above p_nIndex. The row is not added to any
            // parent here.
            System.Windows.Forms.Panel cRowPanel = new Panel();
            BdPaintPanel cWavePanel = new BdPaintPanel();
            Panel cSHWComboPanel = new Panel();
            Label cChanLabel = new Label();
            ComboBox cSHCombo = new ComboBox();

            Panel cSHVAreaPanel = new Panel();
            Panel cViolSetupPanel = new Panel();
            Panel cViolHoldPanel = new Panel();
            ComboBox cViolSetupCombo = new ComboBox();
            ComboBox cViolHoldCombo = new ComboBox();
            
            cChanLabel.Dock = DockStyle.Left;
            cChanLabel.Size = new Size(m_nChannelAreaWidth, m_nRowHeight);
            cChanLabel.Location = new Point(0, 0);
            cChanLabel.Text = "";
            cChanLabel.TextAlign = ContentAlignment.MiddleCenter;
            cChanLabel.BorderStyle = BorderStyle.FixedSingle;
            // Every part of the row reports mouse movement to the same handler, so hover tracking
            // works across the label and combo areas as well as the waveform.
            cChanLabel.MouseMove += new MouseEventHandler(WavePanel_Mouse);

            m_aChannelLabels[p_nIndex] = cChanLabel;

            cWavePanel.BorderStyle = BorderStyle.None;
            cWavePanel.Dock = DockStyle.Fill;  
            cWavePanel.Location = new Point(0, 0);
            cWavePanel.Size = new Size(ScalePanel.Width, m_nRowHeight);
            cWavePanel.BackColor = Color.White;

            cWavePanel.Paint += new PaintEventHandler(WavePanel_Paint);
            cWavePanel.MouseMove += new MouseEventHandler(WavePanel_Mouse);
            cWavePanel.MouseDown += new MouseEventHandler(WavePanel_MouseDown);
            cWavePanel.MouseUp += new MouseEventHandler(WavePanel_MouseUp);
            cWavePanel.AllowDrop = true;
            m_aWavePanels[p_nIndex] = cWavePanel;

            cSHCombo.Dock = DockStyle.Fill;
            cSHCombo.Size = new Size(m_nComboAreaWidthForDVWA, m_nRowHeight);
            cSHCombo.Text = "";
            cSHCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            cSHCombo.Items.AddRange(m_aSamplePointStringList);
            // Each combo starts with no selection. Setting SelectedIndex before the event is
            // attached means this reset does not fire the change handler.
            cSHCombo.SelectedIndex = -1;
            cSHCombo.SelectedIndexChanged +=
                new EventHandler(SHCombo_SelectedIndexChanged);
            cSHCombo.TabStop = true;
            // Tab order follows the row index, so tabbing moves from row to row through the
            // sample-point combos.
            cSHCombo.TabIndex = p_nIndex;
            cSHCombo.MouseDown += new MouseEventHandler(BdToolFrame_MouseDown);

            m_aSHWCombos[p_nIndex] = cSHCombo;

            cSHWComboPanel.BorderStyle = BorderStyle.None;
            cSHWComboPanel.Controls.AddRange(new Control[] { cSHCombo });
            cSHWComboPanel.Dock = DockStyle.Right;
            cSHWComboPanel.Location = new Point(0, 0);
            cSHWComboPanel.Size = new Size(m_nComboAreaWidthForDVWA, m_nRowHeight);
            cSHWComboPanel.BackColor = Color.White;
            cSHWComboPanel.MouseMove += new MouseEventHandler(WavePanel_Mouse);
            cSHWComboPanel.MouseDown += new MouseEventHandler(BdToolFrame_MouseDown);

            m_aSHWComboPanels[p_nIndex] = cSHWComboPanel;

            cViolSetupCombo.Dock = DockStyle.Left;
            // The setup and hold combos each take half of the SHVA combo width, docked left and
            // right inside their parent.
            cViolSetupCombo.Size = new Size(m_nComboAreaWidthForSHVA / 2, m_nRowHeight);
            cViolSetupCombo.Text = "";
            cViolSetupCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            cViolSetupCombo.Items.AddRange(m_aViolSetupStringList);
            cViolSetupCombo.SelectedIndex = -1;
            cViolSetupCombo.SelectedIndexChanged += new EventHandler(ViolSetupCombo_SelectedIndexChanged);
            cViolSetupCombo.MouseDown += new MouseEventHandler(BdToolFrame_MouseDown);

            m_aViolSetupCombos[p_nIndex] = cViolSetupCombo;

            cViolSetupPanel.BorderStyle = BorderStyle.None;
            cViolSetupPanel.Controls.AddRange(new Control[] { cViolSetupCombo });
            cViolSetupPanel.Dock = DockStyle.Left;
            cViolSetupPanel.Location = new Point(510, 0);
            cViolSetupPanel.Size = new Size(m_nComboAreaWidthForSHVA / 2, m_nRowHeight);
            cViolSetupPanel.BackColor = BasePanel.BackColor;
            cViolSetupPanel.MouseDown += new MouseEventHandler(BdToolFrame_MouseDown);

            m_aViolSetupPanels[p_nIndex] = cViolSetupPanel;

            cViolHoldCombo.Dock = DockStyle.Right;
            cViolHoldCombo.Size = new Size(m_nComboAreaWidthForSHVA / 2, m_nRowHeight);
            cViolHoldCombo.Text = "";
            cViolHoldCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            cViolHoldCombo.Items.AddRange(m_aViolHoldStringList);
            cViolHoldCombo.SelectedIndex = -1;
            cViolHoldCombo.SelectedIndexChanged += new EventHandler(ViolHoldCombo_SelectedIndexChanged);
            cViolHoldCombo.MouseDown += new MouseEventHandler(BdToolFrame_MouseDown); 
            
            m_aViolHoldCombos[p_nIndex] = cViolHoldCombo;

            cViolHoldPanel.BorderStyle = BorderStyle.None;
            cViolHoldPanel.Controls.AddRange(new Control[] { cViolHoldCombo });
            cViolHoldPanel.Dock = DockStyle.Right;
            cViolHoldPanel.Location = new Point(510, 0);
            cViolHoldPanel.Size = new Size(m_nComboAreaWidthForSHVA / 2, m_nRowHeight);
            cViolHoldPanel.BackColor = BasePanel.BackColor;
            cViolHoldPanel.MouseDown += new MouseEventHandler(BdToolFrame_MouseDown);

            m_aViolHoldPanels[p_nIndex] = cViolHoldPanel;

            cSHVAreaPanel.BorderStyle = BorderStyle.None;
            // Both violation panels live in one right-docked area. Its tab index also follows the
            // row index.
            cSHVAreaPanel.Controls.AddRange(new Control[] { cViolHoldPanel, cViolSetupPanel });
            cSHVAreaPanel.Dock = DockStyle.Right;
            cSHVAreaPanel.Location = new Point(510, 0);
            cSHVAreaPanel.Size = new Size(m_nComboAreaWidthForSHVA, m_nRowHeight);
            cSHVAreaPanel.BackColor = BasePanel.BackColor;
            cSHVAreaPanel.TabIndex = p_nIndex;
            cSHVAreaPanel.TabStop = true;
            cSHVAreaPanel.MouseMove += new MouseEventHandler(WavePanel_Mouse);
            cSHVAreaPanel.MouseDown += new MouseEventHandler(BdToolFrame_MouseDown);



            m_aViolComboPanels[p_nIndex] = cSHVAreaPanel;

            cRowPanel.BorderStyle = BorderStyle.None;
            // Rows dock to the bottom, so rows added to the same parent stack upward.
            cRowPanel.Dock = DockStyle.Bottom;
            cRowPanel.Location = new Point(112, 0);
            cRowPanel.Size = new Size(330, m_nRowHeight);
            cRowPanel.BackColor = BasePanel.BackColor;

            // Only one middle panel is placed: sample-point combos for DVW, setup/hold violation
            // combos otherwise. The other panel is still built and stored. The fill panel comes
            // first because WinForms docks the last-added control first, so the label and right
            // panel take their space before the waveform fills what remains.
            if (m_bAnalysisType == AnalysisType.DVW)
            {
                cRowPanel.Controls.AddRange(new Control[]
                                {
                                    cWavePanel,
                                    cSHWComboPanel,
                                    cChanLabel
                                });
            }
            else
            {
                cRowPanel.Controls.AddRange(new Control[]
                                    {
                                        cWavePanel,
                                        cSHVAreaPanel,
                                        cChanLabel
                                    });
            }

            m_aRowPanels[p_nIndex] = cRowPanel;

        }


        #region Toolbar Events
        /// <summary>
        /// Routes each toolbar button to its action and stops at the first match. Clear and Default
        /// go through their confirming paths.
        /// </summary>
        private void BdToolFrame_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button == m_cBdSetup)
            {
                ShowSetup();
                return;
            }

            if (e.Button == m_cBdProperties)
            {
                ShowProperties();
                return;
            }

            if (e.Button == m_cBdSetups)
            {
                ShowSetups();
                return;
            }


            if (e.Button == m_cAnalysisType)
            {
                ChangeAnalysisType();
                return;
            }

            if (e.Button == m_cZoomIn)
            {
                ZoomIn();
                return;
            }

            if (e.Button == m_cZoomOut)
            {
                ZoomOut();
                return;
            }

            if (e.Button == m_cDefault)
            {
                DefaultWindow(true);
                return;
            }

            if (e.Button == m_cClear)
            {
                ClearWindow(false);
                return;
            }
        }

        #endregion
        #region Default

        /// <summary>
        /// With p_bDisplayMessage true, the user must confirm before anything is reset. With false,
        /// the reset runs silently and leaves the stored setups untouched. ClearWindow(true) is
        /// used in both paths so that no second prompt appears.
        /// </summary>
        public void DefaultWindow(bool p_bDisplayMessage)
        {

            if (p_bDisplayMessage)
            {
                if (CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DEFAULT_AUTODESKEW, TlaPlugInType.NUM_PLUGINS,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {

                    this.m_bChannelSelectedForAnalysis = false;

                    ClearWindow(true);

                    // Only a writable instrument has its setup reset. In manual mode the reset
                    // setup is also saved back to the instrument, while the custom setup is only
                    // reset in memory here.
                    if (IsCustomMode == false)
                    {
                        if (m_objBdSetup != null && m_objInstrument != null)
                        {
                            if (!m_objInstrument.ReadOnly)
                            {
                                m_objBdSetup.Default();

                                m_objInstrument.SaveSetup(m_objBdSetup);
                            }
                        }
                    }
                    else
                    {
                        if (m_objCustomSetup != null && m_objInstrument != null)
                        {
                            if (!m_objInstrument.ReadOnly)
                            {
                                m_objCustomSetup.Default();
                            }
                        }
                    }

                    DefaultControls();
                }


            }
            else
            {

                this.m_bChannelSelectedForAnalysis = false;

                ClearWindow(true);
             
                DefaultControls();

            }

        }


        #endregion
        #region Clear

        /// <summary>
        /// With p_bIsDefaulted false, asks first, then resets the suggested sample points and drops
        /// the DVW results. With true, it also drops both sample-point arrays. UpdateResults at the
        /// end runs in every case, including after a cancel.
        /// </summary>
        public void ClearWindow(bool p_bIsDefaulted)
        {
            if (p_bIsDefaulted == false)
            {

                if (CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLEAR_AUTODESKEW, TlaPlugInType.NUM_PLUGINS,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    if (m_aCurrentSHW != null && m_aSuggestedSHW != null)
                    {
                        // Copies current values over the suggestions, so the suggested sample
                        // points revert to the ones in use.
                        m_aCurrentSHW.CopyTo(m_aSuggestedSHW, 0);
                    }

                    if (m_aDVWList != null)
                    {
                        // The list is emptied and UpdateResults runs before the reference is
                        // dropped, so the display refreshes with an empty result set.
                        m_aDVWList.Clear();
                        UpdateResults();
                        m_aDVWList = null;
                    }

                    if (m_aPrevDVWList != null)
                    {
                        m_aPrevDVWList = null;
                    }

                    // m_aPrevDVWList was nulled just above. That is what lets this call actually
                    // turn Clear off, since EnableClear forces it on while a previous list exists.
                    this.EnableClear(false);
                }

            }
            else
            {
                if (m_aCurrentSHW !=null && m_aSuggestedSHW != null)
                {
                    m_aCurrentSHW.CopyTo(m_aSuggestedSHW, 0);
                }

                if (m_aDVWList != null)
                {
                    m_aDVWList.Clear();
                    UpdateResults();
                    m_aDVWList = null;
                }

                if (m_aPrevDVWList != null)
                {
                    m_aPrevDVWList = null;
                }


                // Defaulting goes further than a plain clear: both sample-point arrays are
                // discarded, not only reset.
                if (m_aSuggestedSHW != null)
                {
                    m_aSuggestedSHW = null;
                }
   
                if (m_aCurrentSHW != null)
                {
                    m_aCurrentSHW = null;
                }
          
            }


            UpdateResults();

        }
        #endregion
    }
}
