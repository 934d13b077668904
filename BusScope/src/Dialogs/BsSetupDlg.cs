/*
 * Runs a setup editor over every setup of every instrument the instrument manager holds. A combo
 * box lists all instrument and setup pairs, and four tab pages (channel, clock, analysis,
 * inter-probing) are bound to whichever setup is selected. Initialize must run first: it creates
 * the pages, builds the combo and three parallel index lists through GetModuleSetups, and loads
 * the chosen setup through GetInfo. Switching setups, creating one or pressing OK first runs
 * AnalysisValues, which checks the page values and writes them into the setup still on display. OK
 * also runs ClockQualSelections and then commits every setup, while Cancel rolls back existing
 * setups and deletes newly created ones.
 */
using BusScope.Enums;
using BusScope.Model;
using CommLib;
using CommLib.Dialogs;
using CommLib.Enums;
using CommLib.Model;
using CommLib.Utils;
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;
using Tek = AxMultiColTreeCtrlLib;


namespace BusScope.Dialogs
{
	/// <summary>
	/// Setup dialog for the channel, clock, analysis and inter probing settings of a setup.
	/// </summary>
	public class BsSetupDlg : CmImpalaDialog
	{
        /// <summary>
        /// Tab to open on, shared by every instance of the dialog. Initialize applies it and
        /// BsSetupOkBtn_Click stores it, mapping the inter-probing tab (index 3) back to 0, so a
        /// reopened dialog never starts on the tab whose selection triggers SetScopeParameters and
        /// InitializeConnections.
        /// </summary>
        public static int m_nTabSelectedIndex = 0;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set from BsInstrumentManager.GetInstrumentManager in Initialize; every lookup below
        /// turns a combo position into an instrument through it.
        /// </summary>
        private BsInstrumentManager m_objInstrumentMgr = null;
        private System.Windows.Forms.Label m_cBsSetupsLbl;
        private System.Windows.Forms.ComboBox m_cBsSetupsCmbBx;
        private System.Windows.Forms.Button m_cNewSetupBtn;
        private System.Windows.Forms.Label m_cDescriptionLbl;
        private System.Windows.Forms.TextBox m_cDescriptionTxtBx;
        private System.Windows.Forms.Button m_cBsSetupOkBtn;
        private System.Windows.Forms.Button m_cBsSetupCancelBtn;
        private System.Windows.Forms.Button m_cBsSetupDefaultBtn;
        private System.Windows.Forms.Button m_cBsSetupHelpBtn;
        public System.Windows.Forms.TabControl m_cSetupTbCtrl;
        private BsChannelSetupPage m_cChannelSetupTbPg;
        public BsClockSetupPage m_cClockSetupTbPg;
        private BsAnalysisSetupPage m_cAnalysisSetupTbPg;
        private BsInterProbingPage m_cInterProbingTbPg;
		/// <summary>
		/// Text of the combo entry whose setup the pages currently show. It must be built in
		/// exactly the format GetModuleSetups uses ("file: instrument - setup" for read-only
		/// instruments, "instrument - setup" otherwise), because it is matched by string to pick
		/// and restore the selection, and comparing the combo text with it tells the validators
		/// that the change under way is a revert to this entry.
		/// </summary>
		private string m_sBsSetupComboContent = String.Empty;
        /// <summary>
        /// Setup the tab pages are bound to; GetInfo replaces it whenever a different combo entry
        /// is loaded, and validated values, resolved clock and qualifier names and the description
        /// are written into it.
        /// </summary>
        private BsSetup m_objBsSetup = null;
        private ToolTip m_objToolTip = new ToolTip();
        /// <summary>
        /// Instrument-manager index for each combo entry. Together with m_aInstruments and
        /// m_aSetups it forms three lists kept in step with the combo items by GetModuleSetups, so
        /// one combo index gives the instrument, its name and the setup name.
        /// </summary>
        private ArrayList m_aInstrumentIndices = new ArrayList();

        /// <summary>
        /// Setup name of the current combo selection; BsSetupDefaultBtn_Click and
        /// BsSetupOkBtn_Click look the setup's data up by it.
        /// </summary>
        string m_sSetup = "";
        string m_sInstrument = "";
        ArrayList m_aSetups = new ArrayList();
        ArrayList m_aInstruments = new ArrayList();

        /// <summary>
        /// Combo index of the setup last loaded by GetInfo. While a selection change is being
        /// handled the combo already points at the new entry, so the validators use this index to
        /// reach the instrument and data whose values the pages still show.
        /// </summary>
        int m_nPreviousSelectedIndex = 0;        
 
		/// <summary>
		/// Only the designer controls exist after construction; the tab pages and the setup list
		/// are built by Initialize, which must run before the form is shown because BsSetupDlg_Load
		/// uses the channel page.
		/// </summary>
		public BsSetupDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        //***************************************************************************
        // Method:      Initialize
        // Description: Calls methods to populate channel, clock and analysis controls
        // Parameters:  None.
        // Returns:     None.
		//***************************************************************************
        public void Initialize()
        {
            // Wait cursor covers page construction and setup loading; it is reset at the end of
            // the method.
            Cursor.Current = Cursors.WaitCursor;

            m_objInstrumentMgr = BsInstrumentManager.GetInstrumentManager;

            // Pages are created and added in a fixed order, which fixes the tab indices used
            // throughout: 0 channel, 1 clock, 2 analysis, 3 inter-probing. They are added before
            // the null checks below, so the page fields exist even when the method returns early.
            m_cChannelSetupTbPg = new BsChannelSetupPage();
            m_cSetupTbCtrl.Controls.Add(m_cChannelSetupTbPg);

            m_cClockSetupTbPg = new BsClockSetupPage();
            m_cSetupTbCtrl.Controls.Add(m_cClockSetupTbPg);

            m_cAnalysisSetupTbPg = new BsAnalysisSetupPage();
            m_cSetupTbCtrl.Controls.Add(m_cAnalysisSetupTbPg);

            m_cInterProbingTbPg = new BsInterProbingPage();
            m_cSetupTbCtrl.Controls.Add(m_cInterProbingTbPg);

            // Without a current instrument or current data the method returns before the combo
            // list is built, leaving the combo and the three index lists empty.
            if (BsComponentManager.CurrentInstrument == null)
            {
                return;
            }

            if (BsComponentManager.CurrentData == null)
            {
                return;
            }

            // Bound here only so the combo text below can be built from the current setup's name;
            // GetInfo rebinds it to whatever entry GetModuleSetups selects.
            m_objBsSetup = BsComponentManager.CurrentData.Setup;

            // Read-only instruments get the file-name prefix so the text matches their combo
            // entries, and the Default button and description box are disabled for them. For
            // example an editable instrument "Inst1" with setup "Setup1" gives "Inst1 - Setup1".
            if (BsComponentManager.CurrentInstrument.ReadOnly == true)
            {
                m_sBsSetupComboContent = BsComponentManager.CurrentInstrument.FileName + ": "
                    + BsComponentManager.CurrentInstrument.InstrumentName
                    + " - " + m_objBsSetup.SetupName;

                this.m_cBsSetupDefaultBtn.Enabled = false;
                this.m_cDescriptionTxtBx.Enabled = false;
            }
            else
            {
                this.m_sBsSetupComboContent = BsComponentManager.CurrentInstrument.InstrumentName
                    + " - " + m_objBsSetup.SetupName;
                this.m_cBsSetupDefaultBtn.Enabled = true;
                this.m_cDescriptionTxtBx.Enabled = true;
            }
            // Fills the combo, selects the entry equal to m_sBsSetupComboContent and, because true
            // is passed, loads that setup into the pages through GetInfo.
            GetModuleSetups(true);

            // Applied after the pages are loaded; the stored value is never 3 because OK stores 0
            // in its place.
            m_cSetupTbCtrl.SelectedIndex = m_nTabSelectedIndex;

            Cursor.Current = Cursors.Default;
        }

        //***************************************************************************
        // Method:      UpdateChannelSetup
        // Description: Updates the channel setup poge with the latest updates made to it.
        // Parameters:  None.
        // Returns:     None.
		//***************************************************************************
        public void UpdateChannelSetup()
        {
            // Needs the channel page created by Initialize; the work is done by the page's
            // UpdateAllTrees.
            this.m_cChannelSetupTbPg.UpdateAllTrees();
        }

        //***************************************************************************
        // Method:      IsSelectionsValid
        // Description: This method will valid the setups in clock, qual, analysis and inter probing
        //              tab pages.
        // Parameters:  None.
        // Returns:     None.
		//***************************************************************************
        public bool IsSelectionsValid()
        {
            // Runs the same clock and qualifier checks as ClockQualSelections, but without the
            // Status/Gap and module-type checks, without switching tabs on failure, without the
            // read-only shortcut and without storing the resolved channels. The instrument is the
            // one of m_nPreviousSelectedIndex, the entry last loaded by GetInfo.
            string sClockChannel = "", sQualChannel = "", sHardwareNameQual = "";
            int nClockIndex = -1, nQualIndex = -1, nModuleCount=0,nMaxCounter=0;
            string sModuleString = "";
            int nSelectedModuleIndex = -1;

            BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[m_nPreviousSelectedIndex]));

            GetClockChannelText(ref sClockChannel);
            GetQualChannelText(ref sQualChannel);

            // By-name selection: the combo text is replaced by the hardware name the clock page
            // maps the chosen CName item to, so every comparison below works on hardware names.
            // The index comes from GetClockChannelIndex, which reads the list that matches the
            // clock selection combo's position.
            if (m_objBsSetup.ClockSetup.ClockSelection == ClockTypeSelection.BY_NAME)
            {
                GetClockChannelIndex(ref nClockIndex);
                m_cClockSetupTbPg.GetHardwareNameForName(m_cClockSetupTbPg.CName.Items[nClockIndex].ToString(), ref sModuleString);
                sClockChannel = sModuleString;
            }
            // By-group selection: the selected group node text is turned into a hardware name; the
            // third argument is true for the clock and false for the qualifier.
            if (m_objBsSetup.ClockSetup.ClockSelection == ClockTypeSelection.BY_GROUP)
            {
                m_cClockSetupTbPg.GetHardwareNameForGroup(sClockChannel, ref sModuleString, true);
                sClockChannel = sModuleString;
            }
            // For the qualifier a missing by-name selection (index -1) leaves the hardware name
            // empty, so sQualChannel becomes an empty string rather than the lookup failing.
            if (m_objBsSetup.ClockSetup.QualSelection == QualTypeSelection.BY_NAME)
            {
                GetQualChannelIndex(ref nQualIndex);
                if (nQualIndex != -1)
                {
                    m_cClockSetupTbPg.GetHardwareNameForName(m_cClockSetupTbPg.QName.Items[nQualIndex].ToString(), ref sHardwareNameQual);
                }
                sQualChannel = sHardwareNameQual;
            }
            if (m_objBsSetup.ClockSetup.QualSelection == QualTypeSelection.BY_GROUP)
            {
                m_cClockSetupTbPg.GetHardwareNameForGroup(sQualChannel, ref sHardwareNameQual, false);
                sQualChannel = sHardwareNameQual;
            }//Clock/Qual validation for 1Hz10B.
            // With exactly one analysis channel, neither the clock nor, when enabled, the
            // qualifier may be that channel. The loop walks the instrument channels in order and
            // stops at the first whose Analysis flag is set, filling slot 0 of a one-element
            // array; SelectionList is indexed in parallel with InstrumentChannels.
            if (m_objBsSetup.ChannelSetup.AnalysisChannelsCount == 1)
            {
                int nTotalChannels = 0;
                IChannelBit[] aAnalysisChannels = null;
                int nNumberOfAnalysisFoundSoFar = 0;
                int nNumberOfAnalysis1 = 0;

                nNumberOfAnalysis1 = m_objBsSetup.ChannelSetup.AnalysisChannelsCount;
                nTotalChannels = objInstrument.InstrumentChannels.Count;
                aAnalysisChannels = new IChannelBit[nNumberOfAnalysis1];

                for (int nCounter1 = 0; nCounter1 < nTotalChannels; nCounter1++)
                {
                    if (m_objBsSetup.ChannelSetup.SelectionList[nCounter1].Analysis == true)
                    {
                        aAnalysisChannels[nNumberOfAnalysisFoundSoFar] = (IChannelBit)objInstrument.InstrumentChannels[nCounter1];

                        nNumberOfAnalysisFoundSoFar++;

                        break;
                    }
                }

                if (sClockChannel == aAnalysisChannels[0].HardwareName)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_CANNOT_BE_ANALYZED, TlaPlugInType.IVERIFY);
                    return false;
                }
                if ((m_cClockSetupTbPg.m_cSelectQualChkBx.Checked == true) && (sQualChannel == aAnalysisChannels[0].HardwareName))
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_QUAL_CANNOT_BE_ANALYZED, TlaPlugInType.IVERIFY);
                    return false;
                }
            }
            // With the qualifier enabled, clock and qualifier must differ. With exactly two
            // analysis channels they also may not be those two channels in either order: clock on
            // the first and qualifier on the second is refused, as is the swapped pair, while only
            // one of them matching an analysis channel passes here.
            if (m_cClockSetupTbPg.m_cSelectQualChkBx.Checked == true)
            {
                if (sClockChannel == sQualChannel)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_SAME, TlaPlugInType.IVERIFY);
                    return false;
                }
                if (m_objBsSetup.ChannelSetup.AnalysisChannelsCount == 2)
                {
                    int nTotalChannels = 0;
                    IChannelBit[] aAnalysisChannels = null;
                    int nNumberOfAnalysisFoundSoFar = 0;
                    int nNumberOfAnalysis1 = 0;

                    nNumberOfAnalysis1 = m_objBsSetup.ChannelSetup.AnalysisChannelsCount;
                    nTotalChannels = objInstrument.InstrumentChannels.Count;
                    aAnalysisChannels = new IChannelBit[nNumberOfAnalysis1];

                    // Collects the first two channels flagged for analysis, in channel order, then
                    // stops.
                    for (int nCounter1 = 0; nCounter1 < nTotalChannels; nCounter1++)
                    {
                        if (m_objBsSetup.ChannelSetup.SelectionList[nCounter1].Analysis == true)
                        {
                            aAnalysisChannels[nNumberOfAnalysisFoundSoFar] = (IChannelBit)objInstrument.InstrumentChannels[nCounter1];

                            nNumberOfAnalysisFoundSoFar++;

                            if (nNumberOfAnalysisFoundSoFar == 2)
                            {
                                break;
                            }
                        }
                    }
                    if (sClockChannel == aAnalysisChannels[0].HardwareName)
                    {
                        if (sQualChannel == aAnalysisChannels[1].HardwareName)
                        {
                            CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_CANNOT_BE_ANALYZED, TlaPlugInType.IVERIFY);
                            return false;
                        }
                    }
                    if (sClockChannel == aAnalysisChannels[1].HardwareName)
                    {
                        if (sQualChannel == aAnalysisChannels[0].HardwareName)
                        {
                            CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_CANNOT_BE_ANALYZED, TlaPlugInType.IVERIFY);
                            return false;
                        }
                    }
                }
            }
            // Module checks apply only when the instrument reports five merged modules and at
            // least one analysis channel. Only when more modules are selected than the limit, e.g.
            // four modules with a qualifier (4 > 2), must the modules holding the clock and
            // qualifier, and module slot 0, be among the selected ones.
            GetModuleCountAndMaxCount(ref nModuleCount,ref  nMaxCounter);
            if (objInstrument.MergedModuleCount == 5)
            {
                if (m_objBsSetup.ChannelSetup.AnalysisChannelsCount == 0)
                {
                    return true;
                }
                if (nModuleCount > nMaxCounter)
                {
                    // GetSelectedModule maps the hardware name to the slot order GetModulePos uses
                    // for five modules: S4 to 0, S2 to 1, names not starting with S to 2, S3 to 4,
                    // other S names to 3.
                    GetSelectedModule(sClockChannel, ref nSelectedModuleIndex);
                    if (nSelectedModuleIndex != -1)
                    {
                        if (!m_objBsSetup.ModulesSelected[nSelectedModuleIndex])
                        {
                            CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SELECT_CLOCK_CHANNEL, TlaPlugInType.IVERIFY);
                            return false;
                        }
                    }
                    // Slot 0 must be selected whichever module the clock sits on, and the message
                    // shown for it is the clock one.
                    if (!m_objBsSetup.ModulesSelected[0])
                    {
                        CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SELECT_CLOCK_CHANNEL, TlaPlugInType.IVERIFY);
                        return false;
                    }
                    if (m_cClockSetupTbPg.m_cSelectQualChkBx.Checked == true)
                    {
                        GetSelectedModule(sQualChannel, ref nSelectedModuleIndex);
                        if (nSelectedModuleIndex != -1)
                        {
                            if (!m_objBsSetup.ModulesSelected[nSelectedModuleIndex])
                            {
                                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SELECT_QUALIFIER, TlaPlugInType.IVERIFY);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

		#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.m_cBsSetupsLbl = new System.Windows.Forms.Label();
            this.m_cBsSetupsCmbBx = new System.Windows.Forms.ComboBox();
            this.m_cNewSetupBtn = new System.Windows.Forms.Button();
            this.m_cDescriptionLbl = new System.Windows.Forms.Label();
            this.m_cDescriptionTxtBx = new System.Windows.Forms.TextBox();
            this.m_cBsSetupOkBtn = new System.Windows.Forms.Button();
            this.m_cBsSetupCancelBtn = new System.Windows.Forms.Button();
            this.m_cBsSetupDefaultBtn = new System.Windows.Forms.Button();
            this.m_cBsSetupHelpBtn = new System.Windows.Forms.Button();
            this.m_cSetupTbCtrl = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // m_cBsSetupsLbl
            // 
            this.m_cBsSetupsLbl.Location = new System.Drawing.Point(16, 19);
            this.m_cBsSetupsLbl.Name = "m_cBsSetupsLbl";
            this.m_cBsSetupsLbl.Size = new System.Drawing.Size(72, 16);
            this.m_cBsSetupsLbl.TabIndex = 14;
            this.m_cBsSetupsLbl.Text = "Setup Name:";
            // 
            // m_cBsSetupsCmbBx
            // 
            this.m_cBsSetupsCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBsSetupsCmbBx.Location = new System.Drawing.Point(88, 16);
            this.m_cBsSetupsCmbBx.Name = "m_cBsSetupsCmbBx";
            this.m_cBsSetupsCmbBx.Size = new System.Drawing.Size(296, 21);
            this.m_cBsSetupsCmbBx.TabIndex = 1;
            this.m_cBsSetupsCmbBx.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BsSetupsCmbBx_MouseMove);
            // 
            // m_cNewSetupBtn
            // 
            this.m_cNewSetupBtn.Location = new System.Drawing.Point(400, 15);
            this.m_cNewSetupBtn.Name = "m_cNewSetupBtn";
            this.m_cNewSetupBtn.Size = new System.Drawing.Size(80, 23);
            this.m_cNewSetupBtn.TabIndex = 2;
            this.m_cNewSetupBtn.Text = "New Setup...";
            this.m_cNewSetupBtn.Click += new System.EventHandler(this.NewSetupBtn_Click);
            // 
            // m_cDescriptionLbl
            // 
            this.m_cDescriptionLbl.Location = new System.Drawing.Point(16, 47);
            this.m_cDescriptionLbl.Name = "m_cDescriptionLbl";
            this.m_cDescriptionLbl.Size = new System.Drawing.Size(72, 23);
            this.m_cDescriptionLbl.TabIndex = 13;
            this.m_cDescriptionLbl.Text = "Description:";
            // 
            // m_cDescriptionTxtBx
            // 
            this.m_cDescriptionTxtBx.Location = new System.Drawing.Point(88, 48);
            this.m_cDescriptionTxtBx.Name = "m_cDescriptionTxtBx";
            this.m_cDescriptionTxtBx.Size = new System.Drawing.Size(392, 20);
            this.m_cDescriptionTxtBx.TabIndex = 3;
            this.m_cDescriptionTxtBx.Text = "";
            this.m_cDescriptionTxtBx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DescriptionTxtBx_KeyDown);
            this.m_cDescriptionTxtBx.Leave += new System.EventHandler(this.DescriptionTxtBx_Leave);
            this.m_cDescriptionTxtBx.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DescriptionTxtBx_KeyUp);
            // 
            // m_cBsSetupOkBtn
            // 
            this.m_cBsSetupOkBtn.Location = new System.Drawing.Point(230, 431);
            this.m_cBsSetupOkBtn.Name = "m_cBsSetupOkBtn";
            this.m_cBsSetupOkBtn.TabIndex = 10;
            this.m_cBsSetupOkBtn.Text = "OK";
            this.m_cBsSetupOkBtn.Click += new System.EventHandler(this.BsSetupOkBtn_Click);
            // 
            // m_cBsSetupCancelBtn
            // 
            this.m_cBsSetupCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cBsSetupCancelBtn.Location = new System.Drawing.Point(318, 431);
            this.m_cBsSetupCancelBtn.Name = "m_cBsSetupCancelBtn";
            this.m_cBsSetupCancelBtn.TabIndex = 11;
            this.m_cBsSetupCancelBtn.Text = "Cancel";
            this.m_cBsSetupCancelBtn.Click += new System.EventHandler(this.BsSetupCancelBtn_Click);
            // 
            // m_cBsSetupDefaultBtn
            // 
            this.m_cBsSetupDefaultBtn.Location = new System.Drawing.Point(16, 431);
            this.m_cBsSetupDefaultBtn.Name = "m_cBsSetupDefaultBtn";
            this.m_cBsSetupDefaultBtn.TabIndex = 9;
            this.m_cBsSetupDefaultBtn.Text = "Default";
            this.m_cBsSetupDefaultBtn.Click += new System.EventHandler(this.BsSetupDefaultBtn_Click);
            // 
            // m_cBsSetupHelpBtn
            // 
            this.m_cBsSetupHelpBtn.Location = new System.Drawing.Point(406, 431);
            this.m_cBsSetupHelpBtn.Name = "m_cBsSetupHelpBtn";
            this.m_cBsSetupHelpBtn.TabIndex = 12;
            this.m_cBsSetupHelpBtn.Text = "Help";
            this.m_cBsSetupHelpBtn.Click += new System.EventHandler(this.BsSetupHelpBtn_Click);
            // 
            // m_cSetupTbCtrl
            // 
            this.m_cSetupTbCtrl.ItemSize = new System.Drawing.Size(56, 18);
            this.m_cSetupTbCtrl.Location = new System.Drawing.Point(16, 79);
            this.m_cSetupTbCtrl.Name = "m_cSetupTbCtrl";
            this.m_cSetupTbCtrl.SelectedIndex = 0;
            this.m_cSetupTbCtrl.Size = new System.Drawing.Size(464, 341);
            this.m_cSetupTbCtrl.TabIndex = 4;
            this.m_cSetupTbCtrl.SelectedIndexChanged += new System.EventHandler(this.SetupTbCtrl_SelectedIndexChanged);
            // 
            // BsSetupDlg
            // 
            this.AcceptButton = this.m_cBsSetupOkBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cBsSetupCancelBtn;
            this.ClientSize = new System.Drawing.Size(498, 463);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_cBsSetupHelpBtn,
            this.m_cBsSetupDefaultBtn,
            this.m_cBsSetupCancelBtn,
            this.m_cBsSetupOkBtn,
            this.m_cSetupTbCtrl,
            this.m_cDescriptionTxtBx,
            this.m_cDescriptionLbl,
            this.m_cNewSetupBtn,
            this.m_cBsSetupsCmbBx,
            this.m_cBsSetupsLbl});
            this.Name = "BsSetupDlg";
            this.Text = "Setup";
            this.Load += new System.EventHandler(this.BsSetupDlg_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Methods

        //***************************************************************************
        // Method:      GetModulePos
        // Description: Gets the module position of the selected module.
        // Parameters:  p_sWhichModule - identifies the selected module
        //              p_nModulePos - will be filled with the module position
        // Returns:     None.
        //***************************************************************************
        void GetModulePos(string p_sWhichModule, ref int p_nModulePos, BsInstrument p_objInstrument) 
        {    
            // Turns a hardware name into a physical module position from its first two characters,
            // using a table chosen by MergedModuleCount. Names not starting with 'S' belong to the
            // master; 'S' names are told apart by their second character. Counts other than 0 to 5
            // leave p_nModulePos as the caller passed it, and names starting with 'S' need at
            // least two characters.
            int nTotalModule = p_objInstrument.MergedModuleCount;
            switch(nTotalModule)
            {
                // With no module or only the master, every name maps to position 0.
                case 0:
                {
                    p_nModulePos = 0;
                }
                break;
                case 1: // if only master is present. 
                {
                    p_nModulePos = 0;
                }
                break;
                case 2: //if slave2 present i.e. 1M4.
                {
                    // Two modules: any 'S' name is position 1 and the master is 0.
                    if(p_sWhichModule[0] == 'S')
                        p_nModulePos = 1;
                    else
                        p_nModulePos = 0;
                }
                break;
                case 3: //if slave3 present i.e. 1M2,1L5,2L5,1M4A etc.
                {
                    // Three modules: "S2" names are 0, the master is 1 and any other 'S' name is
                    // 2, so a name starting "S3" gives 2.
                    if(p_sWhichModule[0] == 'S')
                    {
                        if(p_sWhichModule[1] == '2')
                            p_nModulePos = 0;
                        else
                            p_nModulePos = 2;
                    }
                    else
                        p_nModulePos = 1;
                }
                break;
                case 4: //if slave4 present i.e. 1M16
                {
                    // Four modules: S2 is 0, the master 1, S3 3, and any other 'S' name 2.
                    if(p_sWhichModule[0] == 'S')
                    {
                        if(p_sWhichModule[1] == '2')
                            p_nModulePos = 0;
                        else if(p_sWhichModule[1] == '3')
                            p_nModulePos = 3;
                        else
                            p_nModulePos = 2;
                    }
                    else
                        p_nModulePos = 1;
                }
                break;
                case 5: //if all slaves are present
                {
                    // Five modules: S4 is 0, S2 1, the master 2, S3 4, other 'S' names 3;
                    // GetSelectedModule uses the same order for ModulesSelected.
                    if(p_sWhichModule[0] == 'S')
                    {
                        if(p_sWhichModule[1] == '4')
                        {
                            p_nModulePos = 0;
                        }
                        else if(p_sWhichModule[1] == '2')
                            p_nModulePos = 1;
                        else if(p_sWhichModule[1] == '3')
                            p_nModulePos = 4;
                        else
                            p_nModulePos = 3;
                    }
                    else
                        p_nModulePos = 2;
                    
                }
                break;
            }
        }

        //***************************************************************************
        // Method:      IsBanjoModule
        // Description: This method returns whether the selected module is a logic module
        // Parameters:  p_sProbeString - selected module
        //              p_objInstrument - instrumnet object 
        // Returns:     Whether banjo module or now (true or false)
        //***************************************************************************
        private bool IsBanjoModule(string p_sProbeString, BsInstrument p_objInstrument)
        {
            string sModel = "";
            // Start value -1 is kept only when GetModulePos meets a module count outside 0 to 5.
            int nModule = -1;
            GetModulePos(p_sProbeString, ref nModule, p_objInstrument);
            // Any exception while reading the model name, including a DataSource that is not an
            // ILAModule, is treated as not a banjo module.
            try
            {
                sModel = ((ILAModule)p_objInstrument.DataSource).PhysicalLAModules[nModule].ModelName;
            }
            catch
            {
                return false;
            }
            // Only the banjo module type is accepted.
            if (CmModuleManager.GetModuleType(sModel) != ModuleType.BANJO)//logic module
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the clock and qualifier picks of the clock page and, on success, stores their
        /// hardware names in the setup's ClockSetup. Each failure shows a message, moves to the
        /// clock tab and returns false. Read-only instruments pass without any check or store. With
        /// p_bSelectedItemChanged true and the combo text equal to the current entry's text, it
        /// returns false at once without a message.
        /// </summary>
        private bool ClockQualSelections(bool p_bSelectedItemChanged)
        {
            if (p_bSelectedItemChanged && m_cBsSetupsCmbBx.Text == m_sBsSetupComboContent)
            {
                return false;
            }
            string sClockChannel = "", sQualChannel = "", sHardwareNameClock = "", sHardwareNameQual = "";
            int nClockIndex = -1, nQualIndex = -1, nCounter = -1;
            int nModuleCount = 0, nMaxCounter = 0;

            // Instrument of the entry last loaded, not necessarily of the current combo selection.
            BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[m_nPreviousSelectedIndex]));
            if (objInstrument.ReadOnly == true)
                return true;

            GetClockChannelText(ref sClockChannel);
            GetQualChannelText(ref sQualChannel);

            if (m_objBsSetup.ClockSetup.ClockSelection == ClockTypeSelection.BY_NAME)
            {
                GetClockChannelIndex(ref nClockIndex);
                m_cClockSetupTbPg.GetHardwareNameForName(m_cClockSetupTbPg.CName.Items[nClockIndex].ToString(), ref sHardwareNameClock);
                sClockChannel = sHardwareNameClock;
            }
            if (m_objBsSetup.ClockSetup.ClockSelection == ClockTypeSelection.BY_GROUP)
            {
                m_cClockSetupTbPg.GetHardwareNameForGroup(sClockChannel, ref sHardwareNameClock, true);
                sClockChannel = sHardwareNameClock;
            }
            // The empty case is decided by the clock page's ClockChannel property, not by the
            // resolved name above.
            if (m_cClockSetupTbPg.ClockChannel == "")
            {
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_CLOCK_SELECTED, TlaPlugInType.IVERIFY);
                m_cSetupTbCtrl.SelectedTab = m_cClockSetupTbPg;
                return false;
            }

            // The four Status bits and Gap are refused as clock by exact name; the same list is
            // refused for the qualifier below, and index 1 is the clock tab.
            if (sClockChannel == "Status(0)" || sClockChannel == "Status(1)" || sClockChannel == "Status(2)" || sClockChannel == "Status(3)" || sClockChannel == "Gap")
            {
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_STATUS_GAP_BITS_AS_CLOCK, TlaPlugInType.IVERIFY);
                m_cSetupTbCtrl.SelectedIndex = 1;
                return false;
            }
            // IsBanjoModule locates the module from the name's first two characters through
            // GetModulePos and accepts only the banjo module type.
            if (!IsBanjoModule(sClockChannel, objInstrument))
            {
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NON_BANJO_MODULE_CHANNEL_AS_CLOCK, TlaPlugInType.IVERIFY);
                m_cSetupTbCtrl.SelectedIndex = 1;
                return false;
            }
            // Qualifier checks mirror the clock ones but run only when the qualifier check box is
            // set; when it is clear, sQualChannel keeps the raw text from GetQualChannelText.
            if (m_cClockSetupTbPg.m_cSelectQualChkBx.Checked == true)
            {
                if (m_objBsSetup.ClockSetup.QualSelection == QualTypeSelection.BY_NAME)
                {
                    GetQualChannelIndex(ref nQualIndex);
                    if (nQualIndex != -1)
                    {
                        m_cClockSetupTbPg.GetHardwareNameForName(m_cClockSetupTbPg.QName.Items[nQualIndex].ToString(), ref sHardwareNameQual);
                    }
                    sQualChannel = sHardwareNameQual;
                }
                if (m_objBsSetup.ClockSetup.QualSelection == QualTypeSelection.BY_GROUP)
                {
                    m_cClockSetupTbPg.GetHardwareNameForGroup(sQualChannel, ref sHardwareNameQual, false);
                    sQualChannel = sHardwareNameQual;
                }

                if (m_cClockSetupTbPg.QualifierChannel == "")
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_QUAL_SELECTED, TlaPlugInType.IVERIFY);
                    m_cSetupTbCtrl.SelectedTab = m_cClockSetupTbPg;
                    return false;
                }
                if (sQualChannel == "Status(0)" || sQualChannel == "Status(1)" || sQualChannel == "Status(2)" || sQualChannel == "Status(3)" || sQualChannel == "Gap")
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_STATUS_GAP_BITS_AS_QUAL, TlaPlugInType.IVERIFY);
                    m_cSetupTbCtrl.SelectedIndex = 1;
                    return false;
                }
                if (!IsBanjoModule(sQualChannel, objInstrument))
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NON_BANJO_MODULE_CHANNEL_AS_QUAL, TlaPlugInType.IVERIFY);
                    m_cSetupTbCtrl.SelectedIndex = 1;
                    return false;
                }
            }//Clock/Qual validation for 1Hz10B
            /*For 1Hz10b, if you select 1 channel of clock / qual and 1 channel of analysis,
			Clock / qual cannot be the same as the 1 analysis channel */
            if (m_objBsSetup.ChannelSetup.AnalysisChannelsCount == 1)
            {
                // Same one-analysis-channel search as in IsSelectionsValid; here each failure also
                // switches to the clock tab.
                int nTotalChannels = 0;
                IChannelBit[] aAnalysisChannels = null;
                int nNumberOfAnalysisFoundSoFar = 0;
                int nNumberOfAnalysis1 = 0;

                nNumberOfAnalysis1 = m_objBsSetup.ChannelSetup.AnalysisChannelsCount;
                nTotalChannels = objInstrument.InstrumentChannels.Count;
                aAnalysisChannels = new IChannelBit[nNumberOfAnalysis1];

                for (int nCounter1 = 0; nCounter1 < nTotalChannels; nCounter1++)
                {
                    if (m_objBsSetup.ChannelSetup.SelectionList[nCounter1].Analysis == true)
                    {
                        aAnalysisChannels[nNumberOfAnalysisFoundSoFar] = (IChannelBit)objInstrument.InstrumentChannels[nCounter1];

                        nNumberOfAnalysisFoundSoFar++;

                        break;
                    }
                }

                if (sClockChannel == aAnalysisChannels[0].HardwareName)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_CANNOT_BE_ANALYZED, TlaPlugInType.IVERIFY);
                    m_cSetupTbCtrl.SelectedIndex = 1;
                    return false;
                }
                if ((m_cClockSetupTbPg.m_cSelectQualChkBx.Checked == true) && (sQualChannel == aAnalysisChannels[0].HardwareName))
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_QUAL_CANNOT_BE_ANALYZED, TlaPlugInType.IVERIFY);
                    m_cSetupTbCtrl.SelectedIndex = 1;
                    return false;
                }
            }
            if (m_cClockSetupTbPg.m_cSelectQualChkBx.Checked == true)
            {
                if (sClockChannel == sQualChannel)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_SAME, TlaPlugInType.IVERIFY);
                    m_cSetupTbCtrl.SelectedIndex = 1;
                    return false;
                }
                if (m_objBsSetup.ChannelSetup.AnalysisChannelsCount == 2)
                {
                    int nTotalChannels = 0;
                    IChannelBit[] aAnalysisChannels = null;
                    int nNumberOfAnalysisFoundSoFar = 0;
                    int nNumberOfAnalysis1 = 0;

                    nNumberOfAnalysis1 = m_objBsSetup.ChannelSetup.AnalysisChannelsCount;
                    nTotalChannels = objInstrument.InstrumentChannels.Count;
                    aAnalysisChannels = new IChannelBit[nNumberOfAnalysis1];

                    for (int nCounter1 = 0; nCounter1 < nTotalChannels; nCounter1++)
                    {
                        if (m_objBsSetup.ChannelSetup.SelectionList[nCounter1].Analysis == true)
                        {
                            aAnalysisChannels[nNumberOfAnalysisFoundSoFar] = (IChannelBit)objInstrument.InstrumentChannels[nCounter1];

                            nNumberOfAnalysisFoundSoFar++;

                            if (nNumberOfAnalysisFoundSoFar == 2)
                            {
                                break;
                            }
                        }
                    }
                    if (sClockChannel == aAnalysisChannels[0].HardwareName)
                    {
                        if (sQualChannel == aAnalysisChannels[1].HardwareName)
                        {
                            CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_CANNOT_BE_ANALYZED, TlaPlugInType.IVERIFY);
                            m_cSetupTbCtrl.SelectedIndex = 1;
                            return false;
                        }
                    }
                    if (sClockChannel == aAnalysisChannels[1].HardwareName)
                    {
                        if (sQualChannel == aAnalysisChannels[0].HardwareName)
                        {
                            CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_CANNOT_BE_ANALYZED, TlaPlugInType.IVERIFY);
                            m_cSetupTbCtrl.SelectedIndex = 1;
                            return false;
                        }
                    }
                }
            }
            // Same five-module rule as IsSelectionsValid; the count and limit start at 0 because
            // GetModuleCountAndMaxCount only adds to the count.
            GetModuleCountAndMaxCount(ref nModuleCount, ref nMaxCounter);
            if (objInstrument.MergedModuleCount == 5)
            {
                if (m_objBsSetup.ChannelSetup.AnalysisChannelsCount == 0)
                {
                    return true;
                }
                if (nModuleCount > nMaxCounter)
                {
                    GetSelectedModule(sClockChannel, ref nCounter);
                    if (nCounter != -1)
                    {
                        if (!m_objBsSetup.ModulesSelected[nCounter])
                        {
                            CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SELECT_CLOCK_CHANNEL, TlaPlugInType.IVERIFY);
                            m_cSetupTbCtrl.SelectedIndex = 1;
                            return false;
                        }
                    }
                    if (!m_objBsSetup.ModulesSelected[0])
                    {
                        CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SELECT_CLOCK_CHANNEL, TlaPlugInType.IVERIFY);
                        m_cSetupTbCtrl.SelectedIndex = 1;
                        return false;
                    }
                    if (m_cClockSetupTbPg.m_cSelectQualChkBx.Checked == true)
                    {
                        GetSelectedModule(sQualChannel, ref nCounter);
                        if (nCounter != -1)
                        {
                            if (!m_objBsSetup.ModulesSelected[nCounter])
                            {
                                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SELECT_QUALIFIER, TlaPlugInType.IVERIFY);
                                m_cSetupTbCtrl.SelectedIndex = 1;
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached only when every check passed; the setup keeps resolved hardware names, not
            // combo texts. With the qualifier disabled the stored qualifier is whatever
            // GetQualChannelText returned, or an empty string.
            m_objBsSetup.ClockSetup.ClockChannelSelected = sClockChannel;
            m_objBsSetup.ClockSetup.QualChannelSelected = sQualChannel;
            return true;
        }

        //***************************************************************************
        // Method:      AnalysisValues
        // Description: Validates whether the values entered by the users are acceptable or not.
        // Parameters:  p_bSelectedItemChanged-whether a selection change is taking place in setup name combobox.
        // Returns:     boolean - whether acceptable or not.
        //***************************************************************************
        private bool AnalysisValues(bool p_bSelectedItemChanged)
        {
            // Horizontal limits are checked before vertical ones, so when both are wrong only the
            // horizontal message appears. The quiet return covers a revert: when a bad value makes
            // the combo handler restore the old entry, that restore raises the handler again with
            // the combo text equal to m_sBsSetupComboContent, and the same failure then returns
            // without showing the message a second time.
            if (!IsHorizontalDataCorrect())
            {
                if (p_bSelectedItemChanged && m_cBsSetupsCmbBx.Text == m_sBsSetupComboContent)
                {
                    return false;
                }
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_HORIZONTAL_VALUES, TlaPlugInType.IVERIFY);
                // Moves to the analysis tab (index 2) and focuses the field that failed.
                m_cSetupTbCtrl.SelectedIndex = 2;
                m_cAnalysisSetupTbPg.m_cHorzMinDmUpDwn.Focus();
                return false;
            }
            if (!IsVerticalDataCorrect())
            {
                if (p_bSelectedItemChanged && m_cBsSetupsCmbBx.Text == m_sBsSetupComboContent)
                {
                    return false;
                }
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_VERTICAL_VALUES, TlaPlugInType.IVERIFY);
                m_cSetupTbCtrl.SelectedIndex = 2;
                m_cAnalysisSetupTbPg.m_cVertMinDmUpDwn.Focus();
                return false;
            }

            // Written only after both checks pass, with the same 'v' to 'V' replacement as
            // IsVerticalDataCorrect so the stored values come from the validated text. They go
            // into m_objBsSetup, the setup still on display, even when the combo already points at
            // another entry.
            m_objBsSetup.AnalysisSetup.VerticalMax = HelperFunctions.ConvertStringToDecimal(m_cAnalysisSetupTbPg.m_cVertMaxDmUpDwn.Text.Replace('v', 'V'));
            m_objBsSetup.AnalysisSetup.VerticalMin = HelperFunctions.ConvertStringToDecimal(m_cAnalysisSetupTbPg.m_cVertMinDmUpDwn.Text.Replace('v', 'V'));
            m_objBsSetup.AnalysisSetup.HorizontalMax = HelperFunctions.ConvertStringToDecimal(m_cAnalysisSetupTbPg.m_cHorzMaxDmUpDwn.Text);
            m_objBsSetup.AnalysisSetup.HorizontalMin = HelperFunctions.ConvertStringToDecimal(m_cAnalysisSetupTbPg.m_cHorzMinDmUpDwn.Text);
            m_objBsSetup.AnalysisSetup.HorzResolution = HelperFunctions.ConvertStringToDecimal(m_cAnalysisSetupTbPg.m_cResolutionTxtBx.Text);

            BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[m_nPreviousSelectedIndex]));

            // m_sSetup follows the new combo selection, while the eye data refreshed below belongs
            // to the setup at m_nPreviousSelectedIndex: its channel setup drives UpdateShowResults
            // and its MaxHits is copied into EyeProperties.
            m_sSetup = (string)m_aSetups[m_cBsSetupsCmbBx.SelectedIndex];

            BsData objData = objInstrument.DataManager.GetData((string)m_aSetups[m_nPreviousSelectedIndex]);
            objData.EyeData.UpdateShowResults(objData.Setup.ChannelSetup);
            objData.EyeProperties.MaxHit = objData.EyeData.MaxHits;
            return true;
        }

        //***************************************************************************
        // Method:      IsHorizontalDataCorrect
        // Description: Validates if the horizontal axis values.
        // Parameters:  None.
        // Returns:     boolean - whether valid or not.
        //***************************************************************************
        private bool IsHorizontalDataCorrect()
        {
            // Minimum must be strictly below maximum, so equal limits are refused. Both texts,
            // with units as in the defaults "-10ns" and "10ns", are converted by
            // HelperFunctions.ConvertStringToDecimal before comparing.
            if (HelperFunctions.ConvertStringToDecimal(m_cAnalysisSetupTbPg.m_cHorzMinDmUpDwn.Text) >=
                HelperFunctions.ConvertStringToDecimal(m_cAnalysisSetupTbPg.m_cHorzMaxDmUpDwn.Text))
            {
                return false;
            }
            return true;
        }        
        //***************************************************************************
        // Method:      IsVerticalDataCorrect
        // Description: Validates if the vertical axis values.
        // Parameters:  None.
        // Returns:     boolean - whether valid or not.
        //***************************************************************************
        private bool IsVerticalDataCorrect()
        {
            // Lowercase 'v' becomes 'V' before conversion, so the converter sees the unit in
            // uppercase whichever case was typed.
            string sValue1 = m_cAnalysisSetupTbPg.m_cVertMinDmUpDwn.Text.Replace('v', 'V');
            string sValue2 = m_cAnalysisSetupTbPg.m_cVertMaxDmUpDwn.Text.Replace('v', 'V');

            if (HelperFunctions.ConvertStringToDecimal(sValue1) >= HelperFunctions.ConvertStringToDecimal(sValue2))
            {
                return false;
            }
            return true;
        }    

        //***************************************************************************
        // Method:      BsSetupHelpBtn_Click
        // Description: Called when BusScope Setup dialog BS_6014 Help button is clicked.  
        // Parameters:  sender - who calls this.
        //              e - click event.
        // Returns:     None.  
        //***************************************************************************
        private void BsSetupHelpBtn_Click(object sender, EventArgs e)
        {
            // Help topic 319 is opened through the plug-in support object with an empty second
            // argument.
            BsComponentManager.BsPlugInSupport.ShowHelpTopic(319, "");
        }
 
        //***************************************************************************
        // Method:      BsSetupCancelBtn_Click
        // Description: Called when BusScope Setup dialog BS_6014 Cancel button is clicked.   
        // Parameters:  sender - who calls this.
        //              e - click event.
        // Returns:     None.  
        //***************************************************************************
        private void BsSetupCancelBtn_Click(object sender, EventArgs e)
        {
            // Runs for the Cancel button and, because it is the form's CancelButton, for the
            // Escape key too. It walks every setup of every instrument, not only the displayed
            // one: existing setups are rolled back and lose their SetupDefaulted mark, while
            // setups flagged NewSetup by NewSetupBtn_Click are deleted from their data manager.
            ArrayList objList = null;

            int nInstrumentCount = m_objInstrumentMgr.InstrumentCount;
            int nTotalSetups = 0;

            for (int nInstrument = 0; nInstrument < nInstrumentCount; nInstrument++)
            {
                BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument(nInstrument));

                objInstrument.GetSetupList(out objList);
                nTotalSetups = objList.Count;
                for(int nSetup = 0; nSetup < nTotalSetups; nSetup++)
                {
                    if (!objInstrument.DataManager.GetData((string)objList[nSetup]).Setup.NewSetup)
                    {
                        objInstrument.DataManager.GetData((string)objList[nSetup]).Setup.RollBack();
                        objInstrument.DataManager.GetData((string)objList[nSetup]).Setup.SetupDefaulted = false;
                    }
                    else
                    {
                        objInstrument.DataManager.DeleteBsData((string)objList[nSetup]);
                    }
                }
            }
            // The button's DialogResult is Cancel, so the caller sees Cancel once the form closes.
            Close();
        }

        //***************************************************************************
        // Method:      BsSetupDefaultBtn_Click
        // Description: Called when BusScope Setup dialog BS_6014 Default button is clicked.   
        // Parameters:  sender - who calls this.
        //              e - click event.
        // Returns:     None.  
        //***************************************************************************
        private void BsSetupDefaultBtn_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user confirms with OK in the message box.
            DialogResult result;
            result = CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DEFAULT_IVERIFY_SETUP, 
                TlaPlugInType.IVERIFY, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.OK)
            {
                // Only the text box is cleared here; the setup's description is written when the
                // box loses focus, on Enter, or on OK.
                m_cDescriptionTxtBx.Text = "";
                int nRowCount = 0;
                int nCounter = 0;
                string sToolTipText = "";


                // Each of the three channel trees is cleared row by row, rows counting from 1: the
                // checks in columns 1 and 2 are cleared, the column-2 check box is disabled and
                // the tool tips in columns 1 to 5 are emptied.
                nRowCount = m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.GetRowCount();

                for (nCounter = 1; nCounter <= nRowCount; nCounter++)
                {
                    m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.SetCellCheck(nCounter, 1, 0);
                    m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.SetCellCheck(nCounter, 2, 0);
                    m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.EnableCheckBox(nCounter, 2, 0);
                    m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.SetToolTipText(nCounter, 1, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.SetToolTipText(nCounter, 2, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.SetToolTipText(nCounter, 3, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.SetToolTipText(nCounter, 4, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxGroupMultiColTreeCtrl.SetToolTipText(nCounter, 5, sToolTipText);
                }

                nRowCount = m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.GetRowCount();

                for (nCounter = 1; nCounter <= nRowCount; nCounter++)
                {
                    m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.SetCellCheck(nCounter, 1, 0);
                    m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.SetCellCheck(nCounter, 2, 0);
                    m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.EnableCheckBox(nCounter, 2, 0);
                    m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.SetToolTipText(nCounter, 1, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.SetToolTipText(nCounter, 2, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.SetToolTipText(nCounter, 3, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.SetToolTipText(nCounter, 4, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxProbeMultiColTreeCtrl.SetToolTipText(nCounter, 5, sToolTipText);
                }

                nRowCount = m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.GetRowCount();

                for (nCounter = 1; nCounter <= nRowCount; nCounter++)
                {
                    m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.SetCellCheck(nCounter, 1, 0);
                    m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.SetCellCheck(nCounter, 2, 0);
                    m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.EnableCheckBox(nCounter, 2, 0);
                    m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.SetToolTipText(nCounter, 1, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.SetToolTipText(nCounter, 2, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.SetToolTipText(nCounter, 3, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.SetToolTipText(nCounter, 4, sToolTipText);
                    m_cChannelSetupTbPg.m_cAxNameMultiColTreeCtrl.SetToolTipText(nCounter, 5, sToolTipText);
                }

                // The model reset targets the setup of the current combo selection, found through
                // m_sSetup. Both counts drop to zero and the Analysis, Show and ShowToolTip flags
                // are cleared for all InstrumentChannels.Count entries, after which UpdateAllTrees
                // redraws the page.
                BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[m_cBsSetupsCmbBx.SelectedIndex]));
                BsData objData = objInstrument.DataManager.GetData(m_sSetup);
                BsSetup objSetup = objData.Setup;

                BsChannelSelections[] aChannels = objSetup.ChannelSetup.SelectionList;

                int nTotalChannels = 0;
                nTotalChannels = objInstrument.InstrumentChannels.Count;

                objSetup.ChannelSetup.AnalysisChannelsCount = 0;
                objSetup.ChannelSetup.ShowChannelsCount = 0;
                aChannels = objSetup.ChannelSetup.SelectionList;

                for (int i = 0; i < nTotalChannels; i++)
                {
                    aChannels[i].Analysis = false;
                    aChannels[i].Show = false;
                    aChannels[i].ShowToolTip = false;
                }
                m_cChannelSetupTbPg.UpdateAllTrees();

                // m_bStartInitialize is set on the clock page for the whole span in which its
                // combos, edge buttons and qualifier box are reset, and cleared afterwards.
                m_cClockSetupTbPg.m_bStartInitialize = true;
                // Clock defaults: ClkCombo to 0, the selection combo to 1, which
                // GetClockChannelText treats as By Label, edge image 0, then the module's default
                // channel; the qualifier follows the same steps.
                this.m_cClockSetupTbPg.ClkCombo.SelectedIndex = 0;
                this.m_cClockSetupTbPg.m_cClkSelectionCmbBx.SelectedIndex = 1;
                this.m_cClockSetupTbPg.m_cClockEdgeBtn.ImageIndex = 0;
                this.SetDefaultClockAndQualifierChannel(true);
 
                this.m_cClockSetupTbPg.QualCombo.SelectedIndex = 0;
                this.m_cClockSetupTbPg.m_cQualSelectionCmbBx.SelectedIndex = 1;
                this.m_cClockSetupTbPg.m_cQualEdgeBtn.ImageIndex = 0;
                this.SetDefaultClockAndQualifierChannel(false);
 
                // Qualifier is disabled by default, so ClockQualSelections and IsSelectionsValid
                // skip its checks until it is enabled again.
                this.m_cClockSetupTbPg.m_cSelectQualChkBx.Checked = false;
                m_cClockSetupTbPg.m_bStartInitialize = false;

                // Analysis defaults: horizontal window -10ns to 10ns, range index 0 and time-after
                // 1; CalculateResolution then recomputes the resolution field that AnalysisValues
                // later stores.
                m_cAnalysisSetupTbPg.m_cHorzMinDmUpDwn.Text = "-10ns";
                m_cAnalysisSetupTbPg.m_cHorzMaxDmUpDwn.Text = "10ns";

                m_cAnalysisSetupTbPg.m_cRangeCmbBx.SelectedIndex = 0;

                m_cAnalysisSetupTbPg.m_cTimeAfterDmUpDwn.Value = 1;
  
                m_cAnalysisSetupTbPg.CalculateResolution();

                // Scope-related defaults: routing is refreshed through InitializeConnections and
                // the fast-acquisition check box is reset by FastAcqMode.
                InitializeConnections();

                FastAcqMode();

                // ClearData runs on the reset setup, and SetupDefaulted is set on m_objBsSetup so
                // that OK also clears its eye data, measurement properties and eye properties;
                // Cancel clears the mark again.
                objSetup.ClearData();

                m_objBsSetup.SetupDefaulted = true;
            }
        }
 
        //***************************************************************************
        // Method:      SetDefaultClockAndQualifierChannel
        // Description: When Default button in the setup dialog is pressed, this method will
        //              be called so that the default clock and qualifier channels can be selected.
        // Parameters:  p_bClock - true for the clock channel, false for the qualifier channel.
        //***************************************************************************
        private void SetDefaultClockAndQualifierChannel(bool p_bClock)
        {
            // The first entry of the probe list stands for the module; GetDefaultClockForModuleRef
            // or GetDefaultQualForModuleRef turns it into that module's default channel name.
            // FindString picks the first item starting with that name, ignoring case, and returns
            // -1 when none does, which clears the selection.
            string sReferenceString = "", sDefaultClockString = "";
            if (p_bClock)
            {
                sReferenceString = m_cClockSetupTbPg.CProbe.Items[0].ToString();
                GetDefaultClockForModuleRef(sReferenceString, ref sDefaultClockString);
                m_cClockSetupTbPg.CProbe.SelectedIndex = m_cClockSetupTbPg.CProbe.FindString(sDefaultClockString);
            }
            else
            {
                sReferenceString = m_cClockSetupTbPg.QProbe.Items[0].ToString();
                GetDefaultQualForModuleRef(sReferenceString, ref sDefaultClockString);
                m_cClockSetupTbPg.QProbe.SelectedIndex = m_cClockSetupTbPg.QProbe.FindString(sDefaultClockString);
            }
        return;
        }

        //***************************************************************************
        // Method:      FastAcqMode
        // Description: Sets Fast Acquisition mode check box parameters.
        // Parameters:  None.
        // Returns:     None.
        //***************************************************************************
        private void FastAcqMode()
        {
            // Points the bus service at the module of the current combo selection; any exception
            // from that assignment is ignored and the null check below decides what happens.
            BusScope.Model.BsInstrument objInstrument1 = 
                (BusScope.Model.BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[ m_cBsSetupsCmbBx.SelectedIndex ]));

            try{ BsComponentManager.BsService.CurrentModule = objInstrument1.ModuleInterface; }
            catch { }
            ScopeModule nScopeModule = BsComponentManager.BsService.CurrentScopeModule;
            // The fast-acquisition check box is changed only when both a scope module and a module
            // are present; otherwise it keeps its state. Fast and normal supported: checked and
            // locked. Normal only: cleared and locked. Fast only: checked and left editable. Any
            // other value hides the box.
            if ((BsComponentManager.BsService.CurrentScopeModule != null) && (BsComponentManager.BsService.CurrentModule != null)) 
            {
                if (BsComponentManager.BsService.ScopeAcqModesSupported == BusScopeRunControl.MODE_FAST_AND_NORMAL)
                {
                    m_cAnalysisSetupTbPg.m_cSetScopeChkBx.Checked = true;
                    m_cAnalysisSetupTbPg.m_cSetScopeChkBx.Enabled = false;
                }
                else if (BsComponentManager.BsService.ScopeAcqModesSupported == BusScopeRunControl.MODE_NORMAL)
                {
                    m_cAnalysisSetupTbPg.m_cSetScopeChkBx.Checked = false;
                    m_cAnalysisSetupTbPg.m_cSetScopeChkBx.Enabled = false;
                }
                else if (BsComponentManager.BsService.ScopeAcqModesSupported == BusScopeRunControl.MODE_FAST)
                {
                    m_cAnalysisSetupTbPg.m_cSetScopeChkBx.Checked = true;
                    m_cAnalysisSetupTbPg.m_cSetScopeChkBx.Enabled = true;
                }
                else
                {
                    m_cAnalysisSetupTbPg.m_cSetScopeChkBx.Hide();
                }
            }
        return;
        }

        //***************************************************************************
        // Method:      NewSetupBtn_Click
        // Description: Called when NewSetup button is pressed, so as to create a new setup. 
        // Parameters:  sender - who calls this.
        //              e - click event.
        // Returns:     None.
        //***************************************************************************
        private void NewSetupBtn_Click(object sender, EventArgs e)
        {
            // Creating a setup needs at least one real instrument.
            if (m_objInstrumentMgr.RealInstrumentCount == 0)
            {
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_REAL_INSTRUMENT, TlaPlugInType.IVERIFY);
                return;
            }
            string sName = "";
            CmNewSetupDlg objNewSetupDialog;

            //to determine whether the new setup command succeeds for the first time.
            //This is primarily in case the analysis values entered are incorrect and 
            //the new setup dialog appears.
            if (!AnalysisValues(false))
            {
                return;
            }
            // New-setup dialog is preselected with the instrument of the current combo entry; the
            // user may pick another, and objNewSetupDialog.Instrument is what is used afterwards.
            objNewSetupDialog =
                new CmNewSetupDlg(BsComponentManager.BsComponentName, m_objInstrumentMgr);

            objNewSetupDialog.SelectInstrument((string)m_aInstruments[m_cBsSetupsCmbBx.SelectedIndex]);  
            if (objNewSetupDialog.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                Update();

                BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument(objNewSetupDialog.Instrument));

                objInstrument.AddNewSetup(objNewSetupDialog.SetupName, objNewSetupDialog.SetupDescription);

                // The NewSetup flag is what makes Cancel delete this setup rather than roll it
                // back.
                objInstrument.DataManager.GetData(objNewSetupDialog.SetupName).Setup.NewSetup = true;

                sName = objNewSetupDialog.Instrument + " - " + objNewSetupDialog.SetupName;
                // The item added here is wiped when GetModuleSetups(false) rebuilds the list from
                // the instruments' setup lists. The rebuild keeps the old entry selected with the
                // change handler detached, and only the FindString selection that follows raises
                // the handler, which validates and loads the new setup.
                m_cBsSetupsCmbBx.Items.Add(sName);

                GetModuleSetups(false);

                m_cBsSetupsCmbBx.SelectedIndex = m_cBsSetupsCmbBx.FindString(sName);

                Cursor.Current = Cursors.Default;
            }
        }

        //***************************************************************************
        // Method:      GetModuleSetups
        // Description: Gets instrument setup names
        // Parameters:  p_bInitialize - for executing GetInfo() or not
        // Returns:     None
        //***************************************************************************
        private void GetModuleSetups(bool p_bInitialize)
        {
            string m_sComboBoxContent = String.Empty;
            int nSetupListCnt = 0;
            int nSelectedIndex = 0;
            int nTotalInstrument, nTotalSetups;
            string sFullName;
            ArrayList objArrayList = null;

            //Supress events on combobox. If events are not supressed, this method might be called once again
            //while processing those events with incorrect values thereby leading to the full stack of events being repeated again and again.
            m_cBsSetupsCmbBx.SelectedIndexChanged -= new EventHandler(BsSetupsCmbBx_SelectedIndexChanged);
             
            //Clear all aleady existing elements in the list.
            m_cBsSetupsCmbBx.Items.Clear();

            // Cleared together with the combo items so list positions keep matching combo
            // positions.
            m_aInstrumentIndices.Clear();
            m_aInstruments.Clear();
            m_aSetups.Clear();

            // For instrument i, each setup adds one combo item and, in the same step, i, the
            // instrument name and the setup name to the three lists. The entry whose text equals
            // m_sBsSetupComboContent is selected, or entry 0 when none matches.
            nTotalInstrument = m_objInstrumentMgr.InstrumentCount;
            
            for (int i = 0; i < nTotalInstrument; i++)  // for each instrument connected, get
            {                                           // its name and its setup(s) name 
                BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument(i));
                objInstrument.GetSetupList(out objArrayList);

                if (objInstrument.ReadOnly == true)
                {
                    // Same two prefixes Initialize builds, e.g. a read-only instrument loaded from
                    // file F gives "F: name - setup".
                    m_sComboBoxContent = objInstrument.FileName + ": " + objInstrument.InstrumentName + " - ";
                }
                else
                {
                    m_sComboBoxContent = objInstrument.InstrumentName + " - ";
                }

                nTotalSetups = objArrayList.Count;

                for (int j = 0; j < nTotalSetups; j++)
                {
                    nSetupListCnt += 1;
                    sFullName = m_sComboBoxContent + (string)objArrayList[j];
                    m_cBsSetupsCmbBx.Items.Add(sFullName);

                    if (m_sBsSetupComboContent == sFullName)
                    { //finds the name of instr., setup to be selected in the combobox
                        // nSetupListCnt counts items across all instruments, so minus one is the
                        // combo index of the item just added; with two setups on instrument 0 and
                        // a match on the first setup of instrument 1, the index is 2.
                        nSelectedIndex = nSetupListCnt - 1;
                    }

                    m_aInstrumentIndices.Add(i);
                    m_aInstruments.Add(objInstrument.InstrumentName);
                    m_aSetups.Add((string)objArrayList[j]);
                }
            }

            // Set while the handler is detached, so this selection runs neither validation nor
            // GetInfo.
            m_cBsSetupsCmbBx.SelectedIndex = nSelectedIndex;

            if (p_bInitialize == true)
            {
                // Loading is left to the caller when false is passed; NewSetupBtn_Click relies on
                // its own selection change to load.
                GetInfo();
            }

            // Attached only here, so the handler is live after the first rebuild; removing a
            // handler that is not attached, as on the first call, does nothing.
            m_cBsSetupsCmbBx.SelectedIndexChanged += new EventHandler(BsSetupsCmbBx_SelectedIndexChanged);
        }

        //***************************************************************************
        // Method:      BsSetupsCmbBx_SelectedIndexChanged
        // Description: Selects the instrument, setup  
        // Parameters:  sender - who calls this.
        //              e - click event.
        // Returns:     None.
        //***************************************************************************
        private void BsSetupsCmbBx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo already shows the new entry while m_objBsSetup and the pages still hold
            // the old setup. AnalysisValues validates and saves those old values first; on failure
            // the selection is put back with FindString, which raises this handler again for the
            // old entry.
            m_sInstrument = (string)m_aInstruments[m_cBsSetupsCmbBx.SelectedIndex];
            m_sSetup = (string)m_aSetups[m_cBsSetupsCmbBx.SelectedIndex];

            if (!AnalysisValues(true))
            {
                m_cBsSetupsCmbBx.SelectedIndex = m_cBsSetupsCmbBx.FindString(m_sBsSetupComboContent);
                return;
            }

            // Only after validation succeeds are the controls set for real or read-only use and
            // the new entry loaded.
            m_sInstrument = (string)m_aInstruments[m_cBsSetupsCmbBx.SelectedIndex];

            BsInstrument objInstrument =
                (BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[m_cBsSetupsCmbBx.SelectedIndex]));
 
            if (objInstrument != null)
            {
                if (objInstrument.ReadOnly == true)
                {
                    VirtualInstrumentState();
                }
                else
                {
                    RealInstrumentState();
                }
            }
 
            GetInfo(); 
        }

        //***************************************************************************
        // Method:      RealInstrumentState
        // Description: Sets the form attributes according to whether user is using the 
        //              setup of a real instrument.  
        // Parameters:  None.
        // Returns:     None.                         
        //***************************************************************************
        private void RealInstrumentState()
        {
            this.m_cDescriptionTxtBx.Enabled = true;
            this.m_cBsSetupDefaultBtn.Enabled = true;
        }

        //***************************************************************************
        // Method:      VirtualInstrumentState
        // Description: Sets the form attributes according to whether user is using 
        //              the setup of a virtual instrument. 
        // Parameters:  None.
        // Returns:     None.     
        //***************************************************************************
        private void VirtualInstrumentState()
        {
            this.m_cDescriptionTxtBx.Enabled = false;
            this.m_cBsSetupDefaultBtn.Enabled = false;
        }

        //***************************************************************************
        // Method:      GetInfo
        // Description: Gets the instrument object and retrieves instrument setup, 
        //              channel setups, clock, acquisition, timing and analysis setup data.
        // Parameters:  None.
        // Returns:     None.      
        //***************************************************************************
        private void GetInfo()
        {
            // Records the entry being loaded as the current one; the validators and the revert
            // logic compare against these two fields.
            m_nPreviousSelectedIndex = m_cBsSetupsCmbBx.SelectedIndex;
            m_sBsSetupComboContent = m_cBsSetupsCmbBx.Text;

            // Window title shows the component name followed by the entry text.
            this.Text = BsComponentManager.BsComponentName + " Setup - " + m_sBsSetupComboContent;

            m_sInstrument = (string)m_aInstruments[m_cBsSetupsCmbBx.SelectedIndex];
            m_sSetup = (string)m_aSetups[m_cBsSetupsCmbBx.SelectedIndex];
            BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[m_cBsSetupsCmbBx.SelectedIndex]));

            BsData objData = objInstrument.DataManager.GetData(m_sSetup);
            m_objBsSetup = objData.Setup;

            // Duplicate is called on the setup each time it becomes the displayed one, before any
            // page is bound to it.
            m_objBsSetup.Duplicate();

            // All four pages receive the instrument and setup before any of them is initialized.
            m_cChannelSetupTbPg.SelectedInstrument = objInstrument;
            m_cClockSetupTbPg.SelectedInstrument = objInstrument;
            m_cAnalysisSetupTbPg.SelectedInstrument = objInstrument;
            m_cInterProbingTbPg.SelectedInstrument = objInstrument;

            m_cChannelSetupTbPg.SelectedSetup = m_objBsSetup;
            m_cClockSetupTbPg.SelectedSetup = m_objBsSetup;
            m_cAnalysisSetupTbPg.SelectedSetup = m_objBsSetup;
            m_cInterProbingTbPg.SelectedSetup = m_objBsSetup;
            m_cChannelSetupTbPg.Initialize();
            m_cClockSetupTbPg.Initialize();
            m_cAnalysisSetupTbPg.Initialize();
            m_cInterProbingTbPg.Initialize();

            GetSetupDescription();

            // Inter-probing connections are refreshed here only when that tab is already showing;
            // switching to it later does the same through SetupTbCtrl_SelectedIndexChanged.
            if (m_cSetupTbCtrl.SelectedIndex == 3)
            {
                InitializeConnections();
            }
        }

        //***************************************************************************
        // Method:      GetSetupDescription
        // Description: Gets instrument setup description.
        // Parameters:  None.
        // Returns:     None.
        //***************************************************************************
        private void GetSetupDescription()
        {
            string sDescriptionText = "";

            sDescriptionText = m_objBsSetup.SetupDescription;
            m_cDescriptionTxtBx.Text = sDescriptionText;
        }

        //***************************************************************************
        // Method:      SetupTbCtrl_SelectedIndexChanged
        // Description: Selects the tab in Setup dialog.
        // Parameters:  sender - who calls this.
        //              e - click event.
        // Returns:     None.
        //***************************************************************************
        private void SetupTbCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 3 is the inter-probing page; other tabs need no refresh when selected.
            // InitializeConnections also calls SetScopeParameters itself.
            if (m_cSetupTbCtrl.SelectedIndex == 3)
            {
                SetScopeParameters();
                InitializeConnections();
                
            }
        }

        //***************************************************************************
        // Method:      SetScopeParameters
        // Description: This function sets the BusScope service to the currently selected module                       
        // Parameters:  None.
        // Returns:     None.
        //***************************************************************************
        private void SetScopeParameters()
        {
            BusScope.Model.BsInstrument objInstrument1 =
                (BusScope.Model.BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[m_cBsSetupsCmbBx.SelectedIndex]));

            // Only BusServiceException is caught here, and only two of its reasons set a message
            // on the inter-probing page; any other exception reaches the caller.
            try
            {
                BsComponentManager.BsService.CurrentModule = objInstrument1.ModuleInterface;
                ScopeModule objScopeModule = BsComponentManager.BsService.CurrentScopeModule;
            }
            catch (BusServiceException e)
            {
                if (e.Reason == BusServiceExceptionReason.ERROR_NO_SCOPE_PRESENT)
                {
                    m_cInterProbingTbPg.ScopeErrorMessage = "No external oscilloscope connected.";
                }
                else if (e.Reason == BusServiceExceptionReason.ERROR_SCOPE_DOWNLOAD_FAILED)
                {
                    m_cInterProbingTbPg.ScopeErrorMessage = "External oscilloscope firmware updation required.";
                }
            }

            // Treated as no scope when either the scope module or the module is null.
            if ((BsComponentManager.BsService.CurrentScopeModule == null) || (BsComponentManager.BsService.CurrentModule == null))
            {
                m_cInterProbingTbPg.ScopePresent = false;
            }
            else
            {
                m_cInterProbingTbPg.ScopePresent = true;
            }
        }

        //***************************************************************************
        // Method:      InitializeConnections
        // Description: This function sets the parameters of the external scope in the inter probing tab
        // Parameters:  None.
        // Returns:     None.
        //***************************************************************************
        private void InitializeConnections()
        {
           // Order: bus service pointed at the module and scope presence recorded, then
           // SetBusScopeSettings(false) on the setup, GetAnalogRouting on its probing setup, and
           // finally the page's picture box invalidated so it repaints.
           SetScopeParameters();
           m_objBsSetup.SetBusScopeSettings(false);
           m_objBsSetup.ProbingSetup.GetAnalogRouting();
           m_cInterProbingTbPg.InvalidatePictureBox();
        }

        //***************************************************************************
        // Method:      DescriptionTxtBx_KeyDown
        // Description: This function occurs when pressed enter key in the textbox object
        // Parameters:  sender - who calls this.
        //              e - Enter key
        // Returns:     None.
        //***************************************************************************
        private void DescriptionTxtBx_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the text to the setup at once; leaving the box or pressing OK also
            // commits it.
            if (e.KeyData == Keys.Enter)
            {
                m_objBsSetup.SetupDescription = m_cDescriptionTxtBx.Text;
            }
            // Each key press detaches DescriptionTxtBx_TextChanged and each release attaches it
            // again; that handler has an empty body.
            m_cDescriptionTxtBx.TextChanged -= new EventHandler(this.DescriptionTxtBx_TextChanged);
        }

        //***************************************************************************
        // Method:      DescriptionTxtBx_KeyUp
        // Description: This function occurs when key is released in the textbox object
        // Parameters:  sender - who calls this.
        //              e - key
        // Returns:     None.
        //***************************************************************************
        private void DescriptionTxtBx_KeyUp(object sender, KeyEventArgs e)
        {
            m_cDescriptionTxtBx.TextChanged += new EventHandler(this.DescriptionTxtBx_TextChanged);
        }

        //***************************************************************************
        // Method:      DescriptionTxtBx_TextChanged
        // Description: This function occurs when text changed in the textbox object
        // Parameters:  sender - who calls this.
        //              e - event
        // Returns:     None.
        //***************************************************************************
        private void DescriptionTxtBx_TextChanged(object sender, EventArgs e)
        {
        }

        //***************************************************************************
        // Method:      DescriptionTxtBx_Leave
        // Description: This function occurs when textbox loses its focus
        // Parameters:  sender - who calls this.
        //              e - event
        // Returns:     None.
        //***************************************************************************
        private void DescriptionTxtBx_Leave(object sender, EventArgs e)
        {
            // Also raised when OK takes focus at the start of BsSetupOkBtn_Click, so typed text
            // reaches the setup before validation.
            m_objBsSetup.SetupDescription = m_cDescriptionTxtBx.Text;  
        }

        //***************************************************************************
        // Method:      BsSetupsCmbBx_MouseMove
        // Description: This function sets the tool tip text whenever mouse is moved in the setups combo box.
        // Parameters:  sender - who calls this.
        //              e - mouse event
        // Returns:     None.
        //***************************************************************************
        private void BsSetupsCmbBx_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string sFilePath = "";
            BusScope.Model.BsInstrument objInstrument = null;

            // An empty setup list (no current instrument or data) has no path to show.
            if (m_cBsSetupsCmbBx.SelectedIndex == -1)
                return;
             // Tool tip shows the file path of the selected entry's instrument and is set again on
             // every mouse move.
             objInstrument =
                (BusScope.Model.BsInstrument)(m_objInstrumentMgr.GetInstrument((int)m_aInstrumentIndices[m_cBsSetupsCmbBx.SelectedIndex]));
            if (objInstrument != null)
            {
                sFilePath = objInstrument.FilePath;    // Assign file path name to sFilePath
                m_objToolTip.SetToolTip(m_cBsSetupsCmbBx, sFilePath);    //places file path name in tooltip
            }
        }

        //***************************************************************************
        // Method:      BsSetupDlg_Load
        // Description: This function stores the group box width of the channel setup page and initializes it.
        // Parameters:  sender - who calls this.
        //              e - event
        // Returns:     None.
        //***************************************************************************
        private void BsSetupDlg_Load(object sender, System.EventArgs e)
        {
            // Runs when the form is first shown; the group box width is stored on the channel page
            // before it is initialized, a second time when GetInfo has already run.
            m_cChannelSetupTbPg.m_nGrpBxWidth = m_cChannelSetupTbPg.m_cGrpBx.Width;   
            m_cChannelSetupTbPg.Initialize(); 
        }
 
        //***************************************************************************
        // Method:      BsSetupOkBtn_Click
        // Description: This function sets the analysis values with the instrument
        // Parameters:  sender - who calls this.
        //              e - click event
        // Returns:     None.
        //***************************************************************************
        private void BsSetupOkBtn_Click(object sender, System.EventArgs e)
        {
            // Taking focus raises Leave on the description box if it had focus, saving the typed
            // description before anything is checked.
            m_cBsSetupOkBtn.Focus();
            BsData objData = null;

            // Analysis values are checked and saved before clock and qualifier; either failure
            // keeps the dialog open.
            if (!AnalysisValues(false))
            {
                return;
            }

            if (!ClockQualSelections(false))
            {
                return;
            }
            // Accepted entry becomes the plug-in's current instrument and current data.
            int nInstrument = (int)m_aInstrumentIndices[this.m_cBsSetupsCmbBx.SelectedIndex];
            BsComponentManager.CurrentInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument(nInstrument));

            BsDataManager objDataManager = BsComponentManager.CurrentInstrument.DataManager;
            BsComponentManager.CurrentData = objDataManager.GetData(m_sSetup);

            ArrayList objList = null;

            int nInstrumentCount = m_objInstrumentMgr.InstrumentCount;
            int nTotalSetups = 0;

            Cursor.Current = Cursors.WaitCursor;

            // Commits every setup of every instrument, the same scope Cancel rolls back; setups
            // marked SetupDefaulted first have their eye data, measurement properties and eye
            // properties cleared.
            for (int nInstrumentIndex = 0; nInstrumentIndex < nInstrumentCount; nInstrumentIndex++)
            {
                BsInstrument objInstrument = (BsInstrument)(m_objInstrumentMgr.GetInstrument(nInstrumentIndex));

                objInstrument.GetSetupList(out objList);
                nTotalSetups = objList.Count;

                for (int nSetup = 0; nSetup < nTotalSetups; nSetup++)
                {
                    objData = objInstrument.DataManager.GetData((string)objList[nSetup]);

                    if (objData.Setup.SetupDefaulted)
                    {
                        objData.EyeData.ClearData();
                        objData.MeasurementProperties.ClearData();
                        objData.EyeProperties.ClearData();
                    }
                    objData.Setup.Commit();
                }
            }

            m_objBsSetup.SetupDescription = m_cDescriptionTxtBx.Text;

            // Real instruments with no analysis channel ask for confirmation; choosing Cancel
            // there keeps the dialog open, after the commits above have already run.
            if ((m_objBsSetup.ChannelSetup.AnalysisChannelsCount == 0) && (BsComponentManager.CurrentInstrument.ReadOnly == false))
            {
                if (CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_CHANNELS_SELECTED4, 
                        TlaPlugInType.IVERIFY, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
            }
            // Setting DialogResult closes a form that was shown with ShowDialog.
            DialogResult = DialogResult.OK;
            // Remembered for the next opening, with the inter-probing tab stored as 0.
            m_nTabSelectedIndex = m_cSetupTbCtrl.SelectedIndex;
            if (m_nTabSelectedIndex == 3)
            {
                m_nTabSelectedIndex = 0;
            }
            Cursor.Current = Cursors.Default;
        }

        //***************************************************************************
        // Method:      GetClockChannelText
        // Description: Gets the selected clock channel.
        // Parameters:  p_sClockChannel - outgoing string containing the selected clock channel.
        // Returns:     None
        //***************************************************************************
        private void GetClockChannelText(ref string p_sClockChannel)
        {
            // Selection combo positions: 0 By Group reads the selected tree node, 1 By Label the
            // probe list, 2 By Name the name list. Any other position, or no selection in the
            // group or name case, leaves the caller's value, an empty string at every call here.
            switch (m_cClockSetupTbPg.m_cClkSelectionCmbBx.SelectedIndex)
            {
                case 0://By Group
                    {
                        if (m_cClockSetupTbPg.CGroup.SelectedNode != null)
                        {
                            p_sClockChannel = m_cClockSetupTbPg.CGroup.SelectedNode.Text;
                        }
                        break;
                    }
                case 1://By Label
                    {
                        p_sClockChannel = m_cClockSetupTbPg.CProbe.SelectedItem.ToString();
                        break;
                    }
                case 2://By Name
                    {
                        if (m_cClockSetupTbPg.CName.SelectedIndex != -1)
                        {
                            p_sClockChannel = m_cClockSetupTbPg.CName.SelectedItem.ToString();
                        }
                        break;
                    }
            }
        }

        //***************************************************************************
        // Method:      GetQualChannelText
        // Description: Gets the selected qual channel.
        // Parameters:  p_sQualChannel - outgoing string containing the selected qual channel.
        // Returns:     None
        //***************************************************************************
        private void GetQualChannelText(ref string p_sQualChannel)
        {
            // Same mapping for the qualifier; unlike the clock version, the label case also
            // tolerates no selection.
            switch (m_cClockSetupTbPg.m_cQualSelectionCmbBx.SelectedIndex)
            {
                case 0://By Group
                    {
                        if (m_cClockSetupTbPg.QGroup.SelectedNode != null)
                        {
                            p_sQualChannel = m_cClockSetupTbPg.QGroup.SelectedNode.Text;
                        }
                        break;
                    }
                case 1://By Label
                    {
                        if (m_cClockSetupTbPg.QProbe.SelectedIndex != -1)
                            p_sQualChannel = m_cClockSetupTbPg.QProbe.SelectedItem.ToString();
                        break;
                    }
                case 2://By Name
                    {
                        if (m_cClockSetupTbPg.QName.SelectedIndex != -1)
                        {
                            p_sQualChannel = m_cClockSetupTbPg.QName.SelectedItem.ToString();
                        }
                        break;
                    }
            }
        }

        //***************************************************************************
        // Method:      GetClockChannelIndex
        // Description: Gets the clock index.
        // Parameters:  p_nClockIndex - outgoing integer containing the  clock channel's index.
        // Returns:     None
        //***************************************************************************
        private void GetClockChannelIndex(ref int p_nClockIndex)
        {
            // Only the label and name lists have an index; for By Group the caller's value, -1
            // here, is kept.
            switch (m_cClockSetupTbPg.m_cClkSelectionCmbBx.SelectedIndex)
            {
                case 1://By Label
                    {
                        p_nClockIndex = m_cClockSetupTbPg.CProbe.SelectedIndex;
                        break;
                    }
                case 2://By Name
                    {
                        p_nClockIndex = m_cClockSetupTbPg.CName.SelectedIndex;
                        break;
                    }
            }
        }

        //***************************************************************************
        // Method:      GetQualChannelIndex
        // Description: Gets the qual index.
        // Parameters:  p_nQualIndex - outgoing integer containing the qual channel's index.
        // Returns:     None
        //***************************************************************************
        private void GetQualChannelIndex(ref int p_nQualIndex)
        {
            // Same as GetClockChannelIndex but for the qualifier lists; By Group again keeps the
            // caller's -1.
            switch (m_cClockSetupTbPg.m_cQualSelectionCmbBx.SelectedIndex)
            {
                case 1://By Label
                    {
                        p_nQualIndex = m_cClockSetupTbPg.QProbe.SelectedIndex;
                        break;
                    }
                case 2://By Name
                    {
                        p_nQualIndex = m_cClockSetupTbPg.QName.SelectedIndex;
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the module count and maximum count and compares it with analyis count
        /// for bug 185032 where 2 analysis channels are allowed in qual selected module
        /// </summary>
        /// <param name="p_nCounter">module count</param>
        /// <param name="p_nMaxCounter">max count according to analysis count</param>
        private void GetModuleCountAndMaxCount(ref int p_nCounter,ref int p_nMaxCounter)
        {            
            // Adds the number of set flags among ModulesSelected[0..4] to p_nCounter instead of
            // overwriting it, so callers start it at 0; the limit is 2 with the qualifier enabled
            // and 3 without. For example slots 0, 2 and 3 selected without a qualifier gives 3 and
            // 3, which is not over the limit.
            for (int i = 0; i <= 4; i++)
            {
                if (m_objBsSetup.ModulesSelected[i])
                {
                    p_nCounter++;
                }
            }      
            if (m_cClockSetupTbPg.m_cSelectQualChkBx.Checked == true)
            {
                p_nMaxCounter = 2;
            }
            else
            {
                p_nMaxCounter = 3;
            }
        }

        //***************************************************************************
        // Method:      GetSelectedModule
        // Description: Gets the clock/qual channel selected module index.
        // Parameters:  p_sSelectedChannel - clock or qual channel
        //              p_nSelectedModule - clock or qual channel selected module index
        // Returns:     None
        //***************************************************************************
        private void GetSelectedModule(string p_sSelectedChannel,ref int p_nSelectedModule)
        {
            // Maps a hardware name to a ModulesSelected slot by its first two characters: S4 to 0,
            // S2 to 1, any name not starting with S to 2, S3 to 4 and any other S name to 3. The
            // tests run in that order, so "S3" fails the fourth test and reaches the last branch.
            // The name must not be empty, and S names need a second character.
            if (p_sSelectedChannel[0] == 'S' && p_sSelectedChannel[1] == '4')
            {
                p_nSelectedModule = 0;
            }
            else if (p_sSelectedChannel[0] == 'S' && p_sSelectedChannel[1] == '2')
            {
                p_nSelectedModule = 1;
            }
            else if (p_sSelectedChannel[0] != 'S')
            {
                p_nSelectedModule = 2;
            }
            else if ((p_sSelectedChannel[0] == 'S' && p_sSelectedChannel[1] != '2') &&
                    (p_sSelectedChannel[0] == 'S' && p_sSelectedChannel[1] != '3') &&
                    (p_sSelectedChannel[0] == 'S' && p_sSelectedChannel[1] != '4'))
            {
                p_nSelectedModule = 3;
            }
            else if (p_sSelectedChannel[0] == 'S' && p_sSelectedChannel[1] == '3')
            {
                p_nSelectedModule = 4;
            }
        }


        /// <summary>
        /// This function gets default clock channel to be selected for each module
        /// </summary>
        /// <param name="p_sReferenceString">module selected, e.g. M1, S2, etc...</param>
        /// <param name="p_sClockString">Default clock channel for the particular module is returned as string e.g. D0, D3 etc...</param>
        private void GetDefaultClockForModuleRef(string p_sReferenceString, ref string p_sClockString)
        {
            // Non-S references are the master; S references choose by second character 2, 3 or 4,
            // and any other second character gets the SLAVE1 default, so a reference starting "S4"
            // yields SLAVE4_DEFAULT_CLOCK_CH.
            if (p_sReferenceString[0]!='S')
            {
                p_sClockString = m_objBsSetup.ClockSetup.MASTER_DEFAULT_CLOCK_CH;            
            }
            else if (p_sReferenceString[1]=='2')
            {
                p_sClockString = m_objBsSetup.ClockSetup.SLAVE2_DEFAULT_CLOCK_CH;            
            }
            else if (p_sReferenceString[1]=='3')
            {
                p_sClockString = m_objBsSetup.ClockSetup.SLAVE3_DEFAULT_CLOCK_CH;            
            }
            else if (p_sReferenceString[1]=='4')
            {
                p_sClockString = m_objBsSetup.ClockSetup.SLAVE4_DEFAULT_CLOCK_CH;            
            }
            else
            {
                p_sClockString = m_objBsSetup.ClockSetup.SLAVE1_DEFAULT_CLOCK_CH;
            }
        }

        /// <summary>
        /// This function gets default qual channel to be selected for each module
        /// </summary>
        /// <param name="p_sReferenceString">module selected, e.g. M1, S2, etc...</param>
        /// <param name="p_sClockString">Default qual channel for the particular module is returned as string e.g. D0, D3 etc...</param>
        private void GetDefaultQualForModuleRef(string p_sReferenceString, ref string p_sClockString)
        {
            // Same choice as GetDefaultClockForModuleRef, taken from the qualifier defaults; the
            // output parameter keeps the name p_sClockString.
            if (p_sReferenceString[0]!='S')
            {
                 p_sClockString = m_objBsSetup.ClockSetup.MASTER_DEFAULT_QUAL_CH;  
            }
            else if (p_sReferenceString[1]=='2')
            {
                p_sClockString = m_objBsSetup.ClockSetup.SLAVE2_DEFAULT_QUAL_CH;  
            }
            else if (p_sReferenceString[1]=='3')
            {
                p_sClockString = m_objBsSetup.ClockSetup.SLAVE3_DEFAULT_QUAL_CH;  
            }
            else if (p_sReferenceString[1]=='4')
            {
                p_sClockString = m_objBsSetup.ClockSetup.SLAVE4_DEFAULT_QUAL_CH;  
            }
            else
            {
                p_sClockString = m_objBsSetup.ClockSetup.SLAVE1_DEFAULT_QUAL_CH;  
            }
        }
        #endregion
    }//class ends here
}//namespace ends here
