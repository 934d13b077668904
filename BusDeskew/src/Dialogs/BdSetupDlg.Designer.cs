namespace BusDeskew.Dialogs
{
   using System;
   using System.Drawing;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using System.ComponentModel;
   using CommLib.Dialogs;
   using CommLib;

	/////////////////////////////////////////////////////////////////////////////
	// BdSetupDlg
	//
	// This dialog is used to setup a new AutoDeskew setup for editing and running.
	//
	// This dialog contains three tab pages:
    // Channels - This page selects the instrumentation for the setup and specifies how the setup
	//			handles the setup channels.
	// Clock - This page specifies the clock definition.
	// Analysis Configuration - This page controls how the AutoDeskew testing is performed including,
	//					ranges, analysis quality and the stop condition.
	/////////////////////////////////////////////////////////////////////////////

	public partial class BdSetupDlg : CmImpalaDialog
	{
		/// <summary>
		/// Designer-built layout. The three channel tree controls share one location, so only the
		/// visible one shows for the By Group, By Probe or By Name choice. Clock rows two to four
		/// start hidden. Each ActiveX control needs BeginInit and EndInit around its OcxState load
		/// from resources, or the saved state may not apply.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BusDeskew.Dialogs.BdSetupDlg));
			this.BdSetupLabel = new System.Windows.Forms.Label();
			this.BdSetupCombo = new System.Windows.Forms.ComboBox();
			this.NewSetupButton = new System.Windows.Forms.Button();
			this.AutoDeskewModeGroup = new System.Windows.Forms.GroupBox();
			this.ReloadButton = new System.Windows.Forms.Button();
			this.BdSettingsCombo = new System.Windows.Forms.ComboBox();
			this.BdSettingsLabel = new System.Windows.Forms.Label();
			this.BdConfigCombo = new System.Windows.Forms.ComboBox();
			this.BdConfigLabel = new System.Windows.Forms.Label();
			this.BdCustomRadio = new System.Windows.Forms.RadioButton();
			this.BdManualRadio = new System.Windows.Forms.RadioButton();
			this.BdSetupSheet = new System.Windows.Forms.TabControl();
			this.BdChannelSetupPage = new System.Windows.Forms.TabPage();
			this.ProbeLabelByProbe = new System.Windows.Forms.Label();
			this.NameMultiColTreeCtrl = new AxMultiColTreeCtrlLib.AxMultiColTreeCtrl();
			this.ProbeMultiColTreeCtrl = new AxMultiColTreeCtrlLib.AxMultiColTreeCtrl();
			this.GroupMultiColTreeCtrl = new AxMultiColTreeCtrlLib.AxMultiColTreeCtrl();
			this.SelectAllLabel = new System.Windows.Forms.Label();
			this.ApplyLabel = new System.Windows.Forms.Label();
			this.AnalysisLabel = new System.Windows.Forms.Label();
			this.checkApply = new System.Windows.Forms.CheckBox();
			this.checkAnalysis = new System.Windows.Forms.CheckBox();
			this.checkDemux = new System.Windows.Forms.CheckBox();
			this.NameLabel = new System.Windows.Forms.Label();
			this.GroupLabel = new System.Windows.Forms.Label();
			this.SelectGroup = new System.Windows.Forms.GroupBox();
			this.ByNameRadio = new System.Windows.Forms.RadioButton();
			this.ByProbeRadio = new System.Windows.Forms.RadioButton();
			this.ByGroupRadio = new System.Windows.Forms.RadioButton();
			this.ProbeLabelByName = new System.Windows.Forms.Label();
			this.NameLabelByProbe = new System.Windows.Forms.Label();
			this.ProbeLabel = new System.Windows.Forms.Label();
			this.NameLabelByName = new System.Windows.Forms.Label();
			this.BdClockSetupPage = new System.Windows.Forms.TabPage();
			this.CustomClockLabel = new System.Windows.Forms.Label();
			this.ORlabel1 = new System.Windows.Forms.Label();
			this.combo11 = new System.Windows.Forms.ComboBox();
			this.Edgebtn1 = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Andlabel11 = new System.Windows.Forms.Label();
			this.ClkDefinitionLabel = new System.Windows.Forms.Label();
			this.Andlabel12 = new System.Windows.Forms.Label();
			this.Andlabel13 = new System.Windows.Forms.Label();
			this.combo12 = new System.Windows.Forms.ComboBox();
			this.combo13 = new System.Windows.Forms.ComboBox();
			this.combo14 = new System.Windows.Forms.ComboBox();
			this.Andlabel22 = new System.Windows.Forms.Label();
			this.Andlabel23 = new System.Windows.Forms.Label();
			this.combo22 = new System.Windows.Forms.ComboBox();
			this.Edgebtn2 = new System.Windows.Forms.Button();
			this.Andlabel21 = new System.Windows.Forms.Label();
			this.combo23 = new System.Windows.Forms.ComboBox();
			this.combo21 = new System.Windows.Forms.ComboBox();
			this.combo24 = new System.Windows.Forms.ComboBox();
			this.combo31 = new System.Windows.Forms.ComboBox();
			this.combo34 = new System.Windows.Forms.ComboBox();
			this.Andlabel31 = new System.Windows.Forms.Label();
			this.combo33 = new System.Windows.Forms.ComboBox();
			this.Andlabel32 = new System.Windows.Forms.Label();
			this.Andlabel33 = new System.Windows.Forms.Label();
			this.combo32 = new System.Windows.Forms.ComboBox();
			this.Edgebtn3 = new System.Windows.Forms.Button();
			this.combo42 = new System.Windows.Forms.ComboBox();
			this.Andlabel42 = new System.Windows.Forms.Label();
			this.Andlabel43 = new System.Windows.Forms.Label();
			this.Edgebtn4 = new System.Windows.Forms.Button();
			this.combo41 = new System.Windows.Forms.ComboBox();
			this.combo44 = new System.Windows.Forms.ComboBox();
			this.Andlabel41 = new System.Windows.Forms.Label();
			this.combo43 = new System.Windows.Forms.ComboBox();
			this.ORlabel2 = new System.Windows.Forms.Label();
			this.ORlabel3 = new System.Windows.Forms.Label();
			this.BdAnalysisSetupPage = new System.Windows.Forms.TabPage();
			this.SHVWGroup = new System.Windows.Forms.GroupBox();
			this.RangeGroup2 = new System.Windows.Forms.GroupBox();
			this.SHVWEndCombo = new System.Windows.Forms.ComboBox();
			this.SHVWStartCombo = new System.Windows.Forms.ComboBox();
			this.EndLabel2 = new System.Windows.Forms.Label();
			this.StartLable2 = new System.Windows.Forms.Label();
			this.StopConditionGroup = new System.Windows.Forms.GroupBox();
			this.NumberEdit = new System.Windows.Forms.TextBox();
			this.NumberRadio = new System.Windows.Forms.RadioButton();
			this.UserStopRadio = new System.Windows.Forms.RadioButton();
			this.DVWGroup = new System.Windows.Forms.GroupBox();
			this.AnalysisQualityGroup = new System.Windows.Forms.GroupBox();
			this.SamplesLabel = new System.Windows.Forms.Label();
			this.SampleEdit = new System.Windows.Forms.TextBox();
			this.CustomQualRadio = new System.Windows.Forms.RadioButton();
			this.QuickRadio = new System.Windows.Forms.RadioButton();
			this.MedRadio = new System.Windows.Forms.RadioButton();
			this.MaxRadio = new System.Windows.Forms.RadioButton();
			this.SearchRangeGroup = new System.Windows.Forms.GroupBox();
			this.DVWEndCombo = new System.Windows.Forms.ComboBox();
			this.DVWStartCombo = new System.Windows.Forms.ComboBox();
			this.EndLabel = new System.Windows.Forms.Label();
			this.StartLabel = new System.Windows.Forms.Label();
			this.Defaultbtn = new System.Windows.Forms.Button();
			this.OKbtn = new System.Windows.Forms.Button();
			this.Cancelbtn = new System.Windows.Forms.Button();
			this.Helpbtn = new System.Windows.Forms.Button();
			this.DescriptionText = new System.Windows.Forms.TextBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.AutoDeskewModeGroup.SuspendLayout();
			this.BdSetupSheet.SuspendLayout();
			this.BdChannelSetupPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NameMultiColTreeCtrl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProbeMultiColTreeCtrl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupMultiColTreeCtrl)).BeginInit();
			this.SelectGroup.SuspendLayout();
			this.BdClockSetupPage.SuspendLayout();
			this.BdAnalysisSetupPage.SuspendLayout();
			this.SHVWGroup.SuspendLayout();
			this.RangeGroup2.SuspendLayout();
			this.StopConditionGroup.SuspendLayout();
			this.DVWGroup.SuspendLayout();
			this.AnalysisQualityGroup.SuspendLayout();
			this.SearchRangeGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// BdSetupLabel
			// 
			this.BdSetupLabel.Location = new System.Drawing.Point(16, 12);
			this.BdSetupLabel.Name = "BdSetupLabel";
			this.BdSetupLabel.Size = new System.Drawing.Size(106, 16);
			this.BdSetupLabel.TabIndex = 0;
			this.BdSetupLabel.Text = "AutoDeskew Setup:";
			// 
			// BdSetupCombo
			// 
			this.BdSetupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BdSetupCombo.Location = new System.Drawing.Point(120, 10);
			this.BdSetupCombo.Name = "BdSetupCombo";
			this.BdSetupCombo.Size = new System.Drawing.Size(248, 21);
			this.BdSetupCombo.TabIndex = 0;
			this.BdSetupCombo.MouseHover += new System.EventHandler(this.Combo_MouseHover);
			this.BdSetupCombo.SelectedIndexChanged += new System.EventHandler(this.BdSetupCombo_SelectedIndexChanged);
			// 
			// NewSetupButton
			// 
			this.NewSetupButton.Location = new System.Drawing.Point(376, 8);
			this.NewSetupButton.Name = "NewSetupButton";
			this.NewSetupButton.Size = new System.Drawing.Size(78, 24);
			this.NewSetupButton.TabIndex = 1;
			this.NewSetupButton.Text = "New Setup...";
			this.NewSetupButton.Click += new System.EventHandler(this.NewSetupButton_Click);
			// 
			// AutoDeskewModeGroup
			// 
			this.AutoDeskewModeGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                        this.ReloadButton,
                                                                        this.BdSettingsCombo,
                                                                        this.BdSettingsLabel,
                                                                        this.BdConfigCombo,
                                                                        this.BdConfigLabel,
                                                                        this.BdCustomRadio,
                                                                        this.BdManualRadio});
			this.AutoDeskewModeGroup.Location = new System.Drawing.Point(16, 72);
			this.AutoDeskewModeGroup.Name = "AutoDeskewModeGroup";
			this.AutoDeskewModeGroup.Size = new System.Drawing.Size(439, 135);
			this.AutoDeskewModeGroup.TabIndex = 19;
			this.AutoDeskewModeGroup.TabStop = false;
			this.AutoDeskewModeGroup.Text = "AutoDeskew Mode";
			// 
			// ReloadButton
			// 
			this.ReloadButton.Enabled = false;
			this.ReloadButton.Location = new System.Drawing.Point(293, 39);
			this.ReloadButton.Name = "ReloadButton";
			this.ReloadButton.Size = new System.Drawing.Size(131, 24);
			this.ReloadButton.TabIndex = 5;
			this.ReloadButton.Text = "Reload custom settings";
			this.ReloadButton.Click += new System.EventHandler(this.ReloadButton_Click);
			// 
			// BdSettingsCombo
			// 
			this.BdSettingsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BdSettingsCombo.Enabled = false;
			this.BdSettingsCombo.Location = new System.Drawing.Point(181, 102);
			this.BdSettingsCombo.Name = "BdSettingsCombo";
			this.BdSettingsCombo.Size = new System.Drawing.Size(243, 21);
			this.BdSettingsCombo.TabIndex = 7;
			this.BdSettingsCombo.MouseHover += new System.EventHandler(this.Combo_MouseHover);
			this.BdSettingsCombo.SelectedIndexChanged += new System.EventHandler(this.BdSettingsCombo_SelectedIndexChanged);
			// 
			// BdSettingsLabel
			// 
			this.BdSettingsLabel.Enabled = false;
			this.BdSettingsLabel.Location = new System.Drawing.Point(33, 105);
			this.BdSettingsLabel.Name = "BdSettingsLabel";
			this.BdSettingsLabel.Size = new System.Drawing.Size(128, 18);
			this.BdSettingsLabel.TabIndex = 4;
			this.BdSettingsLabel.Text = "AutoDeskew settings:";
			// 
			// BdConfigCombo
			// 
			this.BdConfigCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BdConfigCombo.Enabled = false;
			this.BdConfigCombo.Location = new System.Drawing.Point(181, 73);
			this.BdConfigCombo.Name = "BdConfigCombo";
			this.BdConfigCombo.Size = new System.Drawing.Size(243, 21);
			this.BdConfigCombo.TabIndex = 6;
			this.BdConfigCombo.MouseHover += new System.EventHandler(this.Combo_MouseHover);
			this.BdConfigCombo.SelectedIndexChanged += new System.EventHandler(this.BdConfigCombo_SelectedIndexChanged);
			// 
			// BdConfigLabel
			// 
			this.BdConfigLabel.Enabled = false;
			this.BdConfigLabel.Location = new System.Drawing.Point(33, 74);
			this.BdConfigLabel.Name = "BdConfigLabel";
			this.BdConfigLabel.Size = new System.Drawing.Size(148, 18);
			this.BdConfigLabel.TabIndex = 2;
			this.BdConfigLabel.Text = "AutoDeskew configurations:";
			// 
			// BdCustomRadio
			// 
			this.BdCustomRadio.Location = new System.Drawing.Point(8, 41);
			this.BdCustomRadio.Name = "BdCustomRadio";
			this.BdCustomRadio.Size = new System.Drawing.Size(297, 19);
			this.BdCustomRadio.TabIndex = 4;
			this.BdCustomRadio.Text = "Custom: Settings provided by loaded support package";
			this.BdCustomRadio.CheckedChanged += new System.EventHandler(this.BdCustomRadio_CheckedChanged);
			// 
			// BdManualRadio
			// 
			this.BdManualRadio.Checked = true;
			this.BdManualRadio.Location = new System.Drawing.Point(8, 17);
			this.BdManualRadio.Name = "BdManualRadio";
			this.BdManualRadio.Size = new System.Drawing.Size(184, 20);
			this.BdManualRadio.TabIndex = 3;
			this.BdManualRadio.TabStop = true;
			this.BdManualRadio.Text = "Manual: User-defined settings";
			this.BdManualRadio.CheckedChanged += new System.EventHandler(this.BdManualRadio_CheckedChanged);
			// 
			// BdSetupSheet
			// 
			this.BdSetupSheet.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                    this.BdChannelSetupPage,
                                                                    this.BdClockSetupPage,
                                                                    this.BdAnalysisSetupPage});
			this.BdSetupSheet.Location = new System.Drawing.Point(16, 218);
			this.BdSetupSheet.Name = "BdSetupSheet";
			this.BdSetupSheet.SelectedIndex = 0;
			this.BdSetupSheet.Size = new System.Drawing.Size(440, 293);
			this.BdSetupSheet.TabIndex = 12;
			this.BdSetupSheet.SelectedIndexChanged += new System.EventHandler(this.BdSetupSheet_SelectedIndexChanged);
			// 
			// BdChannelSetupPage
			// 
			this.BdChannelSetupPage.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                      this.ProbeLabelByProbe,
                                                                      this.NameMultiColTreeCtrl,
                                                                      this.ProbeMultiColTreeCtrl,
                                                                      this.GroupMultiColTreeCtrl,
                                                                      this.SelectAllLabel,
                                                                      this.ApplyLabel,
                                                                      this.AnalysisLabel,
                                                                      this.checkApply,
                                                                      this.checkAnalysis,
                                                                      this.checkDemux,
                                                                      this.NameLabel,
                                                                      this.GroupLabel,
                                                                      this.SelectGroup,
                                                                      this.ProbeLabelByName,
                                                                      this.NameLabelByProbe,
                                                                      this.ProbeLabel,
                                                                      this.NameLabelByName});
			this.BdChannelSetupPage.Location = new System.Drawing.Point(4, 22);
			this.BdChannelSetupPage.Name = "BdChannelSetupPage";
			this.BdChannelSetupPage.Size = new System.Drawing.Size(432, 267);
			this.BdChannelSetupPage.TabIndex = 0;
			this.BdChannelSetupPage.Text = "Channels";
			this.BdChannelSetupPage.Click += new System.EventHandler(this.BdChannelSetupPage_Click);
			// 
			// ProbeLabelByProbe
			// 
			this.ProbeLabelByProbe.Location = new System.Drawing.Point(132, 56);
			this.ProbeLabelByProbe.Name = "ProbeLabelByProbe";
			this.ProbeLabelByProbe.Size = new System.Drawing.Size(48, 13);
			this.ProbeLabelByProbe.TabIndex = 26;
			this.ProbeLabelByProbe.Text = "Probe";
			this.ProbeLabelByProbe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ProbeLabelByProbe.Visible = false;
			// 
			// NameMultiColTreeCtrl
			// 
			this.NameMultiColTreeCtrl.ContainingControl = this;
			this.NameMultiColTreeCtrl.Enabled = true;
			this.NameMultiColTreeCtrl.Location = new System.Drawing.Point(12, 72);
			this.NameMultiColTreeCtrl.Name = "NameMultiColTreeCtrl";
			this.NameMultiColTreeCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("NameMultiColTreeCtrl.OcxState")));
			this.NameMultiColTreeCtrl.Size = new System.Drawing.Size(408, 136);
			this.NameMultiColTreeCtrl.TabIndex = 25;
			this.NameMultiColTreeCtrl.Visible = false;
			this.NameMultiColTreeCtrl.OnCheckBoxClick += new AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler(this.NameMultiColTreeCtrl_OnCheckBoxClick);
			// 
			// ProbeMultiColTreeCtrl
			// 
			this.ProbeMultiColTreeCtrl.ContainingControl = this;
			this.ProbeMultiColTreeCtrl.Enabled = true;
			this.ProbeMultiColTreeCtrl.Location = new System.Drawing.Point(12, 72);
			this.ProbeMultiColTreeCtrl.Name = "ProbeMultiColTreeCtrl";
			this.ProbeMultiColTreeCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ProbeMultiColTreeCtrl.OcxState")));
			this.ProbeMultiColTreeCtrl.Size = new System.Drawing.Size(408, 142);
			this.ProbeMultiColTreeCtrl.TabIndex = 24;
			this.ProbeMultiColTreeCtrl.Visible = false;
			this.ProbeMultiColTreeCtrl.OnCheckBoxClick += new AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler(this.ProbeMultiColTreeCtrl_OnCheckBoxClick);
			// 
			// GroupMultiColTreeCtrl
			// 
			this.GroupMultiColTreeCtrl.ContainingControl = this;
			this.GroupMultiColTreeCtrl.Enabled = true;
			this.GroupMultiColTreeCtrl.Location = new System.Drawing.Point(12, 72);
			this.GroupMultiColTreeCtrl.Name = "GroupMultiColTreeCtrl";
			this.GroupMultiColTreeCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("GroupMultiColTreeCtrl.OcxState")));
			this.GroupMultiColTreeCtrl.Size = new System.Drawing.Size(408, 142);
			this.GroupMultiColTreeCtrl.TabIndex = 23;
			this.GroupMultiColTreeCtrl.OnCheckBoxClick += new AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler(this.GroupMultiColTreeCtrl_OnCheckBoxClick);
			// 
			// SelectAllLabel
			// 
			this.SelectAllLabel.Location = new System.Drawing.Point(95, 216);
			this.SelectAllLabel.Name = "SelectAllLabel";
			this.SelectAllLabel.Size = new System.Drawing.Size(51, 15);
			this.SelectAllLabel.TabIndex = 22;
			this.SelectAllLabel.Text = "Select All";
			// 
			// ApplyLabel
			// 
			this.ApplyLabel.Location = new System.Drawing.Point(68, 56);
			this.ApplyLabel.Name = "ApplyLabel";
			this.ApplyLabel.Size = new System.Drawing.Size(48, 13);
			this.ApplyLabel.TabIndex = 21;
			this.ApplyLabel.Text = "Apply";
			this.ApplyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AnalysisLabel
			// 
			this.AnalysisLabel.Location = new System.Drawing.Point(15, 56);
			this.AnalysisLabel.Name = "AnalysisLabel";
			this.AnalysisLabel.Size = new System.Drawing.Size(48, 13);
			this.AnalysisLabel.TabIndex = 20;
			this.AnalysisLabel.Text = "Analysis";
			this.AnalysisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkApply
			// 
			this.checkApply.Enabled = false;
			this.checkApply.Location = new System.Drawing.Point(68, 215);
			this.checkApply.Name = "checkApply";
			this.checkApply.Size = new System.Drawing.Size(20, 16);
			this.checkApply.TabIndex = 19;
			this.checkApply.CheckedChanged += new System.EventHandler(this.checkApply_CheckedChanged);
			// 
			// checkAnalysis
			// 
			this.checkAnalysis.Location = new System.Drawing.Point(16, 215);
			this.checkAnalysis.Name = "checkAnalysis";
			this.checkAnalysis.Size = new System.Drawing.Size(20, 16);
			this.checkAnalysis.TabIndex = 18;
			this.checkAnalysis.CheckedChanged += new System.EventHandler(this.checkAnalysis_CheckedChanged);
			// 
			// checkDemux
			// 
			this.checkDemux.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkDemux.Location = new System.Drawing.Point(16, 235);
			this.checkDemux.Name = "checkDemux";
			this.checkDemux.Size = new System.Drawing.Size(402, 32);
			this.checkDemux.TabIndex = 9;
			this.checkDemux.Text = "Use demux settings from clocking mode currently selected in the ";
			this.checkDemux.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkDemux.CheckedChanged += new System.EventHandler(this.checkDemux_CheckedChanged);
			// 
			// NameLabel
			// 
			this.NameLabel.Location = new System.Drawing.Point(280, 56);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(48, 13);
			this.NameLabel.TabIndex = 8;
			this.NameLabel.Text = "Name";
			this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GroupLabel
			// 
			this.GroupLabel.Location = new System.Drawing.Point(120, 56);
			this.GroupLabel.Name = "GroupLabel";
			this.GroupLabel.Size = new System.Drawing.Size(48, 13);
			this.GroupLabel.TabIndex = 6;
			this.GroupLabel.Text = "Group";
			this.GroupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SelectGroup
			// 
			this.SelectGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                               this.ByNameRadio,
                                                               this.ByProbeRadio,
                                                               this.ByGroupRadio});
			this.SelectGroup.Location = new System.Drawing.Point(12, 6);
			this.SelectGroup.Name = "SelectGroup";
			this.SelectGroup.Size = new System.Drawing.Size(408, 40);
			this.SelectGroup.TabIndex = 0;
			this.SelectGroup.TabStop = false;
			this.SelectGroup.Text = "Select";
			// 
			// ByNameRadio
			// 
			this.ByNameRadio.Location = new System.Drawing.Point(328, 16);
			this.ByNameRadio.Name = "ByNameRadio";
			this.ByNameRadio.Size = new System.Drawing.Size(72, 17);
			this.ByNameRadio.TabIndex = 10;
			this.ByNameRadio.Text = "By Name";
			this.ByNameRadio.CheckedChanged += new System.EventHandler(this.ByNameRadio_CheckedChanged);
			// 
			// ByProbeRadio
			// 
			this.ByProbeRadio.Location = new System.Drawing.Point(168, 16);
			this.ByProbeRadio.Name = "ByProbeRadio";
			this.ByProbeRadio.Size = new System.Drawing.Size(72, 17);
			this.ByProbeRadio.TabIndex = 9;
			this.ByProbeRadio.Text = "By Probe";
			this.ByProbeRadio.CheckedChanged += new System.EventHandler(this.ByProbeRadio_CheckedChanged);
			// 
			// ByGroupRadio
			// 
			this.ByGroupRadio.Checked = true;
			this.ByGroupRadio.Location = new System.Drawing.Point(16, 16);
			this.ByGroupRadio.Name = "ByGroupRadio";
			this.ByGroupRadio.Size = new System.Drawing.Size(72, 17);
			this.ByGroupRadio.TabIndex = 8;
			this.ByGroupRadio.TabStop = true;
			this.ByGroupRadio.Text = "By Group";
			this.ByGroupRadio.CheckedChanged += new System.EventHandler(this.ByGroupRadio_CheckedChanged);
			// 
			// ProbeLabelByName
			// 
			this.ProbeLabelByName.Location = new System.Drawing.Point(278, 56);
			this.ProbeLabelByName.Name = "ProbeLabelByName";
			this.ProbeLabelByName.Size = new System.Drawing.Size(48, 13);
			this.ProbeLabelByName.TabIndex = 29;
			this.ProbeLabelByName.Text = "Probe";
			this.ProbeLabelByName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ProbeLabelByName.Visible = false;
			// 
			// NameLabelByProbe
			// 
			this.NameLabelByProbe.Location = new System.Drawing.Point(235, 56);
			this.NameLabelByProbe.Name = "NameLabelByProbe";
			this.NameLabelByProbe.Size = new System.Drawing.Size(48, 13);
			this.NameLabelByProbe.TabIndex = 27;
			this.NameLabelByProbe.Text = "Name";
			this.NameLabelByProbe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.NameLabelByProbe.Visible = false;
			// 
			// ProbeLabel
			// 
			this.ProbeLabel.Location = new System.Drawing.Point(220, 56);
			this.ProbeLabel.Name = "ProbeLabel";
			this.ProbeLabel.Size = new System.Drawing.Size(48, 13);
			this.ProbeLabel.TabIndex = 7;
			this.ProbeLabel.Text = "Probe";
			this.ProbeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NameLabelByName
			// 
			this.NameLabelByName.Location = new System.Drawing.Point(116, 56);
			this.NameLabelByName.Name = "NameLabelByName";
			this.NameLabelByName.Size = new System.Drawing.Size(48, 13);
			this.NameLabelByName.TabIndex = 28;
			this.NameLabelByName.Text = "Name";
			this.NameLabelByName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.NameLabelByName.Visible = false;
			// 
			// BdClockSetupPage
			// 
			this.BdClockSetupPage.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                    this.CustomClockLabel,
                                                                    this.ORlabel1,
                                                                    this.combo11,
                                                                    this.Edgebtn1,
                                                                    this.Andlabel11,
                                                                    this.ClkDefinitionLabel,
                                                                    this.Andlabel12,
                                                                    this.Andlabel13,
                                                                    this.combo12,
                                                                    this.combo13,
                                                                    this.combo14,
                                                                    this.Andlabel22,
                                                                    this.Andlabel23,
                                                                    this.combo22,
                                                                    this.Edgebtn2,
                                                                    this.Andlabel21,
                                                                    this.combo23,
                                                                    this.combo21,
                                                                    this.combo24,
                                                                    this.combo31,
                                                                    this.combo34,
                                                                    this.Andlabel31,
                                                                    this.combo33,
                                                                    this.Andlabel32,
                                                                    this.Andlabel33,
                                                                    this.combo32,
                                                                    this.Edgebtn3,
                                                                    this.combo42,
                                                                    this.Andlabel42,
                                                                    this.Andlabel43,
                                                                    this.Edgebtn4,
                                                                    this.combo41,
                                                                    this.combo44,
                                                                    this.Andlabel41,
                                                                    this.combo43,
                                                                    this.ORlabel2,
                                                                    this.ORlabel3});
			this.BdClockSetupPage.Location = new System.Drawing.Point(4, 22);
			this.BdClockSetupPage.Name = "BdClockSetupPage";
			this.BdClockSetupPage.Size = new System.Drawing.Size(432, 267);
			this.BdClockSetupPage.TabIndex = 1;
			this.BdClockSetupPage.Text = "Clock";
			// 
			// CustomClockLabel
			// 
			this.CustomClockLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CustomClockLabel.Location = new System.Drawing.Point(10, 60);
			this.CustomClockLabel.Name = "CustomClockLabel";
			this.CustomClockLabel.Size = new System.Drawing.Size(408, 157);
			this.CustomClockLabel.TabIndex = 27;
			this.CustomClockLabel.Text = "Note: The clock definition will be handled by the selected AutoDeskew setup of th" +
    "e loaded support package.";
			this.CustomClockLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CustomClockLabel.Visible = false;
			// 
			// ORlabel1
			// 
			this.ORlabel1.Location = new System.Drawing.Point(8, 107);
			this.ORlabel1.Name = "ORlabel1";
			this.ORlabel1.Size = new System.Drawing.Size(24, 16);
			this.ORlabel1.TabIndex = 7;
			this.ORlabel1.Text = "OR";
			this.ORlabel1.Visible = false;
			// 
			// combo11
			// 
			this.combo11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo11.ItemHeight = 13;
			this.combo11.Items.AddRange(new object[] {
                                                  ""});
			this.combo11.Location = new System.Drawing.Point(72, 64);
			this.combo11.Name = "combo11";
			this.combo11.Size = new System.Drawing.Size(55, 21);
			this.combo11.TabIndex = 6;
			this.combo11.SelectedIndexChanged += new System.EventHandler(this.combo11_SelectedIndexChanged);
			// 
			// Edgebtn1
			// 
			this.Edgebtn1.ImageList = this.imageList1;
			this.Edgebtn1.Location = new System.Drawing.Point(40, 63);
			this.Edgebtn1.Name = "Edgebtn1";
			this.Edgebtn1.Size = new System.Drawing.Size(24, 23);
			this.Edgebtn1.TabIndex = 5;
			this.Edgebtn1.Click += new System.EventHandler(this.Edgebtn_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Andlabel11
			// 
			this.Andlabel11.Location = new System.Drawing.Point(132, 66);
			this.Andlabel11.Name = "Andlabel11";
			this.Andlabel11.Size = new System.Drawing.Size(32, 16);
			this.Andlabel11.TabIndex = 4;
			this.Andlabel11.Text = "AND";
			this.Andlabel11.Visible = false;
			// 
			// ClkDefinitionLabel
			// 
			this.ClkDefinitionLabel.Location = new System.Drawing.Point(24, 24);
			this.ClkDefinitionLabel.Name = "ClkDefinitionLabel";
			this.ClkDefinitionLabel.Size = new System.Drawing.Size(88, 24);
			this.ClkDefinitionLabel.TabIndex = 0;
			this.ClkDefinitionLabel.Text = "Clock Definition:";
			// 
			// Andlabel12
			// 
			this.Andlabel12.Location = new System.Drawing.Point(228, 66);
			this.Andlabel12.Name = "Andlabel12";
			this.Andlabel12.Size = new System.Drawing.Size(32, 16);
			this.Andlabel12.TabIndex = 4;
			this.Andlabel12.Text = "AND";
			this.Andlabel12.Visible = false;
			// 
			// Andlabel13
			// 
			this.Andlabel13.Location = new System.Drawing.Point(325, 66);
			this.Andlabel13.Name = "Andlabel13";
			this.Andlabel13.Size = new System.Drawing.Size(32, 16);
			this.Andlabel13.TabIndex = 4;
			this.Andlabel13.Text = "AND";
			this.Andlabel13.Visible = false;
			// 
			// combo12
			// 
			this.combo12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo12.ItemHeight = 13;
			this.combo12.Items.AddRange(new object[] {
                                                  ""});
			this.combo12.Location = new System.Drawing.Point(167, 64);
			this.combo12.Name = "combo12";
			this.combo12.Size = new System.Drawing.Size(55, 21);
			this.combo12.TabIndex = 6;
			this.combo12.Visible = false;
			this.combo12.SelectedIndexChanged += new System.EventHandler(this.combo12_SelectedIndexChanged);
			// 
			// combo13
			// 
			this.combo13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo13.ItemHeight = 13;
			this.combo13.Items.AddRange(new object[] {
                                                  ""});
			this.combo13.Location = new System.Drawing.Point(263, 64);
			this.combo13.Name = "combo13";
			this.combo13.Size = new System.Drawing.Size(55, 21);
			this.combo13.TabIndex = 6;
			this.combo13.Visible = false;
			this.combo13.SelectedIndexChanged += new System.EventHandler(this.combo13_SelectedIndexChanged);
			// 
			// combo14
			// 
			this.combo14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo14.ItemHeight = 13;
			this.combo14.Items.AddRange(new object[] {
                                                  ""});
			this.combo14.Location = new System.Drawing.Point(359, 64);
			this.combo14.Name = "combo14";
			this.combo14.Size = new System.Drawing.Size(55, 21);
			this.combo14.TabIndex = 6;
			this.combo14.Visible = false;
			this.combo14.SelectedIndexChanged += new System.EventHandler(this.combo14_SelectedIndexChanged);
			// 
			// Andlabel22
			// 
			this.Andlabel22.Location = new System.Drawing.Point(228, 104);
			this.Andlabel22.Name = "Andlabel22";
			this.Andlabel22.Size = new System.Drawing.Size(32, 16);
			this.Andlabel22.TabIndex = 4;
			this.Andlabel22.Text = "AND";
			this.Andlabel22.Visible = false;
			// 
			// Andlabel23
			// 
			this.Andlabel23.Location = new System.Drawing.Point(325, 104);
			this.Andlabel23.Name = "Andlabel23";
			this.Andlabel23.Size = new System.Drawing.Size(32, 16);
			this.Andlabel23.TabIndex = 4;
			this.Andlabel23.Text = "AND";
			this.Andlabel23.Visible = false;
			// 
			// combo22
			// 
			this.combo22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo22.ItemHeight = 13;
			this.combo22.Items.AddRange(new object[] {
                                                  ""});
			this.combo22.Location = new System.Drawing.Point(167, 104);
			this.combo22.Name = "combo22";
			this.combo22.Size = new System.Drawing.Size(55, 21);
			this.combo22.TabIndex = 6;
			this.combo22.Visible = false;
			this.combo22.SelectedIndexChanged += new System.EventHandler(this.combo22_SelectedIndexChanged);
			// 
			// Edgebtn2
			// 
			this.Edgebtn2.ImageList = this.imageList1;
			this.Edgebtn2.Location = new System.Drawing.Point(40, 104);
			this.Edgebtn2.Name = "Edgebtn2";
			this.Edgebtn2.Size = new System.Drawing.Size(24, 23);
			this.Edgebtn2.TabIndex = 5;
			this.Edgebtn2.Visible = false;
			this.Edgebtn2.Click += new System.EventHandler(this.Edgebtn_Click);
			// 
			// Andlabel21
			// 
			this.Andlabel21.Location = new System.Drawing.Point(132, 104);
			this.Andlabel21.Name = "Andlabel21";
			this.Andlabel21.Size = new System.Drawing.Size(32, 16);
			this.Andlabel21.TabIndex = 4;
			this.Andlabel21.Text = "AND";
			this.Andlabel21.Visible = false;
			// 
			// combo23
			// 
			this.combo23.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo23.ItemHeight = 13;
			this.combo23.Items.AddRange(new object[] {
                                                  ""});
			this.combo23.Location = new System.Drawing.Point(263, 104);
			this.combo23.Name = "combo23";
			this.combo23.Size = new System.Drawing.Size(55, 21);
			this.combo23.TabIndex = 6;
			this.combo23.Visible = false;
			this.combo23.SelectedIndexChanged += new System.EventHandler(this.combo23_SelectedIndexChanged);
			// 
			// combo21
			// 
			this.combo21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo21.ItemHeight = 13;
			this.combo21.Items.AddRange(new object[] {
                                                  ""});
			this.combo21.Location = new System.Drawing.Point(72, 104);
			this.combo21.Name = "combo21";
			this.combo21.Size = new System.Drawing.Size(55, 21);
			this.combo21.TabIndex = 6;
			this.combo21.Visible = false;
			this.combo21.SelectedIndexChanged += new System.EventHandler(this.combo21_SelectedIndexChanged);
			// 
			// combo24
			// 
			this.combo24.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo24.ItemHeight = 13;
			this.combo24.Items.AddRange(new object[] {
                                                  ""});
			this.combo24.Location = new System.Drawing.Point(359, 104);
			this.combo24.Name = "combo24";
			this.combo24.Size = new System.Drawing.Size(55, 21);
			this.combo24.TabIndex = 6;
			this.combo24.Visible = false;
			this.combo24.SelectedIndexChanged += new System.EventHandler(this.combo24_SelectedIndexChanged);
			// 
			// combo31
			// 
			this.combo31.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo31.ItemHeight = 13;
			this.combo31.Items.AddRange(new object[] {
                                                  ""});
			this.combo31.Location = new System.Drawing.Point(72, 144);
			this.combo31.Name = "combo31";
			this.combo31.Size = new System.Drawing.Size(55, 21);
			this.combo31.TabIndex = 6;
			this.combo31.Visible = false;
			this.combo31.SelectedIndexChanged += new System.EventHandler(this.combo31_SelectedIndexChanged);
			// 
			// combo34
			// 
			this.combo34.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo34.ItemHeight = 13;
			this.combo34.Items.AddRange(new object[] {
                                                  ""});
			this.combo34.Location = new System.Drawing.Point(359, 144);
			this.combo34.Name = "combo34";
			this.combo34.Size = new System.Drawing.Size(55, 21);
			this.combo34.TabIndex = 6;
			this.combo34.Visible = false;
			this.combo34.SelectedIndexChanged += new System.EventHandler(this.combo34_SelectedIndexChanged);
			// 
			// Andlabel31
			// 
			this.Andlabel31.Location = new System.Drawing.Point(132, 144);
			this.Andlabel31.Name = "Andlabel31";
			this.Andlabel31.Size = new System.Drawing.Size(32, 16);
			this.Andlabel31.TabIndex = 4;
			this.Andlabel31.Text = "AND";
			this.Andlabel31.Visible = false;
			// 
			// combo33
			// 
			this.combo33.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo33.ItemHeight = 13;
			this.combo33.Items.AddRange(new object[] {
                                                  ""});
			this.combo33.Location = new System.Drawing.Point(263, 144);
			this.combo33.Name = "combo33";
			this.combo33.Size = new System.Drawing.Size(55, 21);
			this.combo33.TabIndex = 6;
			this.combo33.Visible = false;
			this.combo33.SelectedIndexChanged += new System.EventHandler(this.combo33_SelectedIndexChanged);
			// 
			// Andlabel32
			// 
			this.Andlabel32.Location = new System.Drawing.Point(228, 144);
			this.Andlabel32.Name = "Andlabel32";
			this.Andlabel32.Size = new System.Drawing.Size(32, 16);
			this.Andlabel32.TabIndex = 4;
			this.Andlabel32.Text = "AND";
			this.Andlabel32.Visible = false;
			// 
			// Andlabel33
			// 
			this.Andlabel33.Location = new System.Drawing.Point(325, 144);
			this.Andlabel33.Name = "Andlabel33";
			this.Andlabel33.Size = new System.Drawing.Size(32, 16);
			this.Andlabel33.TabIndex = 4;
			this.Andlabel33.Text = "AND";
			this.Andlabel33.Visible = false;
			// 
			// combo32
			// 
			this.combo32.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo32.ItemHeight = 13;
			this.combo32.Items.AddRange(new object[] {
                                                  ""});
			this.combo32.Location = new System.Drawing.Point(167, 144);
			this.combo32.Name = "combo32";
			this.combo32.Size = new System.Drawing.Size(55, 21);
			this.combo32.TabIndex = 6;
			this.combo32.Visible = false;
			this.combo32.SelectedIndexChanged += new System.EventHandler(this.combo32_SelectedIndexChanged);
			// 
			// Edgebtn3
			// 
			this.Edgebtn3.ImageList = this.imageList1;
			this.Edgebtn3.Location = new System.Drawing.Point(40, 144);
			this.Edgebtn3.Name = "Edgebtn3";
			this.Edgebtn3.Size = new System.Drawing.Size(24, 23);
			this.Edgebtn3.TabIndex = 5;
			this.Edgebtn3.Visible = false;
			this.Edgebtn3.Click += new System.EventHandler(this.Edgebtn_Click);
			// 
			// combo42
			// 
			this.combo42.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo42.ItemHeight = 13;
			this.combo42.Items.AddRange(new object[] {
                                                  ""});
			this.combo42.Location = new System.Drawing.Point(167, 184);
			this.combo42.Name = "combo42";
			this.combo42.Size = new System.Drawing.Size(55, 21);
			this.combo42.TabIndex = 6;
			this.combo42.Visible = false;
			this.combo42.SelectedIndexChanged += new System.EventHandler(this.combo42_SelectedIndexChanged);
			// 
			// Andlabel42
			// 
			this.Andlabel42.Location = new System.Drawing.Point(228, 184);
			this.Andlabel42.Name = "Andlabel42";
			this.Andlabel42.Size = new System.Drawing.Size(32, 16);
			this.Andlabel42.TabIndex = 4;
			this.Andlabel42.Text = "AND";
			this.Andlabel42.Visible = false;
			// 
			// Andlabel43
			// 
			this.Andlabel43.Location = new System.Drawing.Point(325, 184);
			this.Andlabel43.Name = "Andlabel43";
			this.Andlabel43.Size = new System.Drawing.Size(32, 16);
			this.Andlabel43.TabIndex = 4;
			this.Andlabel43.Text = "AND";
			this.Andlabel43.Visible = false;
			// 
			// Edgebtn4
			// 
			this.Edgebtn4.ImageList = this.imageList1;
			this.Edgebtn4.Location = new System.Drawing.Point(40, 184);
			this.Edgebtn4.Name = "Edgebtn4";
			this.Edgebtn4.Size = new System.Drawing.Size(24, 23);
			this.Edgebtn4.TabIndex = 5;
			this.Edgebtn4.Visible = false;
			this.Edgebtn4.Click += new System.EventHandler(this.Edgebtn_Click);
			// 
			// combo41
			// 
			this.combo41.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo41.ItemHeight = 13;
			this.combo41.Items.AddRange(new object[] {
                                                  ""});
			this.combo41.Location = new System.Drawing.Point(72, 184);
			this.combo41.Name = "combo41";
			this.combo41.Size = new System.Drawing.Size(55, 21);
			this.combo41.TabIndex = 6;
			this.combo41.Visible = false;
			this.combo41.SelectedIndexChanged += new System.EventHandler(this.combo41_SelectedIndexChanged);
			// 
			// combo44
			// 
			this.combo44.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo44.ItemHeight = 13;
			this.combo44.Items.AddRange(new object[] {
                                                  ""});
			this.combo44.Location = new System.Drawing.Point(359, 184);
			this.combo44.Name = "combo44";
			this.combo44.Size = new System.Drawing.Size(55, 21);
			this.combo44.TabIndex = 6;
			this.combo44.Visible = false;
			this.combo44.SelectedIndexChanged += new System.EventHandler(this.combo44_SelectedIndexChanged);
			// 
			// Andlabel41
			// 
			this.Andlabel41.Location = new System.Drawing.Point(132, 184);
			this.Andlabel41.Name = "Andlabel41";
			this.Andlabel41.Size = new System.Drawing.Size(32, 16);
			this.Andlabel41.TabIndex = 4;
			this.Andlabel41.Text = "AND";
			this.Andlabel41.Visible = false;
			// 
			// combo43
			// 
			this.combo43.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo43.ItemHeight = 13;
			this.combo43.Items.AddRange(new object[] {
                                                  ""});
			this.combo43.Location = new System.Drawing.Point(263, 184);
			this.combo43.Name = "combo43";
			this.combo43.Size = new System.Drawing.Size(55, 21);
			this.combo43.TabIndex = 6;
			this.combo43.Visible = false;
			this.combo43.SelectedIndexChanged += new System.EventHandler(this.combo43_SelectedIndexChanged);
			// 
			// ORlabel2
			// 
			this.ORlabel2.Location = new System.Drawing.Point(8, 147);
			this.ORlabel2.Name = "ORlabel2";
			this.ORlabel2.Size = new System.Drawing.Size(24, 16);
			this.ORlabel2.TabIndex = 7;
			this.ORlabel2.Text = "OR";
			this.ORlabel2.Visible = false;
			// 
			// ORlabel3
			// 
			this.ORlabel3.Location = new System.Drawing.Point(8, 187);
			this.ORlabel3.Name = "ORlabel3";
			this.ORlabel3.Size = new System.Drawing.Size(24, 16);
			this.ORlabel3.TabIndex = 7;
			this.ORlabel3.Text = "OR";
			this.ORlabel3.Visible = false;
			// 
			// BdAnalysisSetupPage
			// 
			this.BdAnalysisSetupPage.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                       this.SHVWGroup,
                                                                       this.DVWGroup});
			this.BdAnalysisSetupPage.Location = new System.Drawing.Point(4, 22);
			this.BdAnalysisSetupPage.Name = "BdAnalysisSetupPage";
			this.BdAnalysisSetupPage.Size = new System.Drawing.Size(432, 267);
			this.BdAnalysisSetupPage.TabIndex = 2;
			this.BdAnalysisSetupPage.Text = "Analysis Configuration";
			// 
			// SHVWGroup
			// 
			this.SHVWGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                              this.RangeGroup2,
                                                              this.StopConditionGroup});
			this.SHVWGroup.Location = new System.Drawing.Point(8, 136);
			this.SHVWGroup.Name = "SHVWGroup";
			this.SHVWGroup.Size = new System.Drawing.Size(416, 112);
			this.SHVWGroup.TabIndex = 1;
			this.SHVWGroup.TabStop = false;
			this.SHVWGroup.Text = "Setup/Hold Violation Window";
			this.SHVWGroup.Enter += new System.EventHandler(this.SHVWGroup_Enter);
			// 
			// RangeGroup2
			// 
			this.RangeGroup2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                               this.SHVWEndCombo,
                                                               this.SHVWStartCombo,
                                                               this.EndLabel2,
                                                               this.StartLable2});
			this.RangeGroup2.Location = new System.Drawing.Point(5, 14);
			this.RangeGroup2.Name = "RangeGroup2";
			this.RangeGroup2.Size = new System.Drawing.Size(161, 93);
			this.RangeGroup2.TabIndex = 0;
			this.RangeGroup2.TabStop = false;
			this.RangeGroup2.Text = "Search Range";
			// 
			// SHVWEndCombo
			// 
			this.SHVWEndCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SHVWEndCombo.Location = new System.Drawing.Point(80, 56);
			this.SHVWEndCombo.Name = "SHVWEndCombo";
			this.SHVWEndCombo.Size = new System.Drawing.Size(72, 21);
			this.SHVWEndCombo.TabIndex = 11;
			this.SHVWEndCombo.SelectedIndexChanged += new System.EventHandler(this.SHVWEndCombo_SelectedIndexChanged);
			// 
			// SHVWStartCombo
			// 
			this.SHVWStartCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SHVWStartCombo.Location = new System.Drawing.Point(80, 24);
			this.SHVWStartCombo.Name = "SHVWStartCombo";
			this.SHVWStartCombo.Size = new System.Drawing.Size(72, 21);
			this.SHVWStartCombo.TabIndex = 10;
			this.SHVWStartCombo.SelectedIndexChanged += new System.EventHandler(this.SHVWStartCombo_SelectedIndexChanged);
			// 
			// EndLabel2
			// 
			this.EndLabel2.Location = new System.Drawing.Point(6, 58);
			this.EndLabel2.Name = "EndLabel2";
			this.EndLabel2.Size = new System.Drawing.Size(32, 16);
			this.EndLabel2.TabIndex = 1;
			this.EndLabel2.Text = "End:";
			// 
			// StartLable2
			// 
			this.StartLable2.Location = new System.Drawing.Point(6, 26);
			this.StartLable2.Name = "StartLable2";
			this.StartLable2.Size = new System.Drawing.Size(32, 16);
			this.StartLable2.TabIndex = 0;
			this.StartLable2.Text = "Start:";
			// 
			// StopConditionGroup
			// 
			this.StopConditionGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                   this.NumberEdit,
                                                                   this.NumberRadio,
                                                                   this.UserStopRadio});
			this.StopConditionGroup.Location = new System.Drawing.Point(170, 14);
			this.StopConditionGroup.Name = "StopConditionGroup";
			this.StopConditionGroup.Size = new System.Drawing.Size(241, 93);
			this.StopConditionGroup.TabIndex = 1;
			this.StopConditionGroup.TabStop = false;
			this.StopConditionGroup.Text = "Stop Analysis Condition";
			// 
			// NumberEdit
			// 
			this.NumberEdit.Location = new System.Drawing.Point(25, 62);
			this.NumberEdit.MaxLength = 10;
			this.NumberEdit.Name = "NumberEdit";
			this.NumberEdit.Size = new System.Drawing.Size(72, 20);
			this.NumberEdit.TabIndex = 17;
			this.NumberEdit.Text = "1";
			this.NumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberEdit_KeyPress);
			this.NumberEdit.TextChanged += new System.EventHandler(this.NumberEdit_TextChanged);
			this.NumberEdit.Leave += new System.EventHandler(this.NumberEdit_Leave);
			// 
			// NumberRadio
			// 
			this.NumberRadio.Location = new System.Drawing.Point(8, 39);
			this.NumberRadio.Name = "NumberRadio";
			this.NumberRadio.Size = new System.Drawing.Size(200, 16);
			this.NumberRadio.TabIndex = 16;
			this.NumberRadio.Text = "After specified number of violations";
			this.NumberRadio.CheckedChanged += new System.EventHandler(this.NumberRadio_CheckedChanged);
			// 
			// UserStopRadio
			// 
			this.UserStopRadio.Location = new System.Drawing.Point(8, 16);
			this.UserStopRadio.Name = "UserStopRadio";
			this.UserStopRadio.Size = new System.Drawing.Size(128, 16);
			this.UserStopRadio.TabIndex = 15;
			this.UserStopRadio.TabStop = true;
			this.UserStopRadio.Text = "Run until user stop";
			this.UserStopRadio.CheckedChanged += new System.EventHandler(this.UserStopRadio_CheckedChanged);
			// 
			// DVWGroup
			// 
			this.DVWGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                            this.AnalysisQualityGroup,
                                                            this.SearchRangeGroup});
			this.DVWGroup.Location = new System.Drawing.Point(8, 8);
			this.DVWGroup.Name = "DVWGroup";
			this.DVWGroup.Size = new System.Drawing.Size(416, 125);
			this.DVWGroup.TabIndex = 0;
			this.DVWGroup.TabStop = false;
			this.DVWGroup.Text = "Data Valid Window";
			// 
			// AnalysisQualityGroup
			// 
			this.AnalysisQualityGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                    this.SamplesLabel,
                                                                    this.SampleEdit,
                                                                    this.CustomQualRadio,
                                                                    this.QuickRadio,
                                                                    this.MedRadio,
                                                                    this.MaxRadio});
			this.AnalysisQualityGroup.Location = new System.Drawing.Point(170, 16);
			this.AnalysisQualityGroup.Name = "AnalysisQualityGroup";
			this.AnalysisQualityGroup.Size = new System.Drawing.Size(241, 104);
			this.AnalysisQualityGroup.TabIndex = 1;
			this.AnalysisQualityGroup.TabStop = false;
			this.AnalysisQualityGroup.Text = "Analysis Quality";
			// 
			// SamplesLabel
			// 
			this.SamplesLabel.Location = new System.Drawing.Point(148, 79);
			this.SamplesLabel.Name = "SamplesLabel";
			this.SamplesLabel.Size = new System.Drawing.Size(46, 16);
			this.SamplesLabel.TabIndex = 19;
			this.SamplesLabel.Text = "samples";
			// 
			// SampleEdit
			// 
			this.SampleEdit.Location = new System.Drawing.Point(65, 77);
			this.SampleEdit.MaxLength = 10;
			this.SampleEdit.Name = "SampleEdit";
			this.SampleEdit.Size = new System.Drawing.Size(72, 20);
			this.SampleEdit.TabIndex = 18;
			this.SampleEdit.Text = "1";
			this.SampleEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberEdit_KeyPress);
			this.SampleEdit.TextChanged += new System.EventHandler(this.SampleEdit_TextChanged);
			this.SampleEdit.Leave += new System.EventHandler(this.SampleEdit_Leave);
			// 
			// CustomQualRadio
			// 
			this.CustomQualRadio.Location = new System.Drawing.Point(8, 76);
			this.CustomQualRadio.Name = "CustomQualRadio";
			this.CustomQualRadio.Size = new System.Drawing.Size(61, 19);
			this.CustomQualRadio.TabIndex = 15;
			this.CustomQualRadio.Text = "Custom";
			this.CustomQualRadio.CheckedChanged += new System.EventHandler(this.CustomQualRadio_CheckedChanged);
			// 
			// QuickRadio
			// 
			this.QuickRadio.Location = new System.Drawing.Point(8, 54);
			this.QuickRadio.Name = "QuickRadio";
			this.QuickRadio.Size = new System.Drawing.Size(230, 19);
			this.QuickRadio.TabIndex = 14;
			this.QuickRadio.Text = "Quick check (fastest: 3,000,000 samples)";
			this.QuickRadio.CheckedChanged += new System.EventHandler(this.QuickRadio_CheckedChanged);
			// 
			// MedRadio
			// 
			this.MedRadio.Location = new System.Drawing.Point(8, 35);
			this.MedRadio.Name = "MedRadio";
			this.MedRadio.Size = new System.Drawing.Size(208, 16);
			this.MedRadio.TabIndex = 13;
			this.MedRadio.Text = "Medium (10,000,000 samples)";
			this.MedRadio.CheckedChanged += new System.EventHandler(this.MedRadio_CheckedChanged);
			// 
			// MaxRadio
			// 
			this.MaxRadio.Checked = true;
			this.MaxRadio.Location = new System.Drawing.Point(8, 16);
			this.MaxRadio.Name = "MaxRadio";
			this.MaxRadio.Size = new System.Drawing.Size(208, 16);
			this.MaxRadio.TabIndex = 12;
			this.MaxRadio.TabStop = true;
			this.MaxRadio.Text = "High (slowest: 30,000,000 samples)";
			this.MaxRadio.CheckedChanged += new System.EventHandler(this.MaxRadio_CheckedChanged);
			// 
			// SearchRangeGroup
			// 
			this.SearchRangeGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                 this.DVWEndCombo,
                                                                 this.DVWStartCombo,
                                                                 this.EndLabel,
                                                                 this.StartLabel});
			this.SearchRangeGroup.Location = new System.Drawing.Point(5, 16);
			this.SearchRangeGroup.Name = "SearchRangeGroup";
			this.SearchRangeGroup.Size = new System.Drawing.Size(161, 104);
			this.SearchRangeGroup.TabIndex = 0;
			this.SearchRangeGroup.TabStop = false;
			this.SearchRangeGroup.Text = "Search Range";
			// 
			// DVWEndCombo
			// 
			this.DVWEndCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DVWEndCombo.Location = new System.Drawing.Point(80, 61);
			this.DVWEndCombo.Name = "DVWEndCombo";
			this.DVWEndCombo.Size = new System.Drawing.Size(72, 21);
			this.DVWEndCombo.TabIndex = 9;
			this.DVWEndCombo.SelectedIndexChanged += new System.EventHandler(this.DVWEndCombo_SelectedIndexChanged);
			// 
			// DVWStartCombo
			// 
			this.DVWStartCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DVWStartCombo.Location = new System.Drawing.Point(80, 29);
			this.DVWStartCombo.Name = "DVWStartCombo";
			this.DVWStartCombo.Size = new System.Drawing.Size(72, 21);
			this.DVWStartCombo.TabIndex = 8;
			this.DVWStartCombo.SelectedIndexChanged += new System.EventHandler(this.DVWStartCombo_SelectedIndexChanged);
			// 
			// EndLabel
			// 
			this.EndLabel.Location = new System.Drawing.Point(6, 63);
			this.EndLabel.Name = "EndLabel";
			this.EndLabel.Size = new System.Drawing.Size(72, 16);
			this.EndLabel.TabIndex = 1;
			this.EndLabel.Text = "End (Hold):";
			// 
			// StartLabel
			// 
			this.StartLabel.Location = new System.Drawing.Point(6, 31);
			this.StartLabel.Name = "StartLabel";
			this.StartLabel.Size = new System.Drawing.Size(72, 16);
			this.StartLabel.TabIndex = 0;
			this.StartLabel.Text = "Start (Setup):";
			// 
			// Defaultbtn
			// 
			this.Defaultbtn.Location = new System.Drawing.Point(16, 517);
			this.Defaultbtn.Name = "Defaultbtn";
			this.Defaultbtn.Size = new System.Drawing.Size(80, 24);
			this.Defaultbtn.TabIndex = 5;
			this.Defaultbtn.Text = "Default";
			this.Defaultbtn.Click += new System.EventHandler(this.Defaultbtn_Click);
			// 
			// OKbtn
			// 
			this.OKbtn.Location = new System.Drawing.Point(184, 517);
			this.OKbtn.Name = "OKbtn";
			this.OKbtn.Size = new System.Drawing.Size(80, 24);
			this.OKbtn.TabIndex = 6;
			this.OKbtn.Text = "OK";
			this.OKbtn.Click += new System.EventHandler(this.OKbtn_Click);
			// 
			// Cancelbtn
			// 
			this.Cancelbtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancelbtn.Location = new System.Drawing.Point(280, 517);
			this.Cancelbtn.Name = "Cancelbtn";
			this.Cancelbtn.Size = new System.Drawing.Size(80, 24);
			this.Cancelbtn.TabIndex = 7;
			this.Cancelbtn.Text = "Cancel";
			this.Cancelbtn.Click += new System.EventHandler(this.Cancelbtn_Click);
			// 
			// Helpbtn
			// 
			this.Helpbtn.Location = new System.Drawing.Point(376, 517);
			this.Helpbtn.Name = "Helpbtn";
			this.Helpbtn.Size = new System.Drawing.Size(80, 24);
			this.Helpbtn.TabIndex = 8;
			this.Helpbtn.Text = "Help";
			this.Helpbtn.Click += new System.EventHandler(this.Helpbtn_Click);
			// 
			// DescriptionText
			// 
			this.DescriptionText.Location = new System.Drawing.Point(120, 40);
			this.DescriptionText.Name = "DescriptionText";
			this.DescriptionText.Size = new System.Drawing.Size(334, 20);
			this.DescriptionText.TabIndex = 18;
			this.DescriptionText.Text = "";
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(16, 41);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(101, 16);
			this.DescriptionLabel.TabIndex = 0;
			this.DescriptionLabel.Text = "Description:";
			// 
			// BdSetupDlg
			// 
			this.AcceptButton = this.OKbtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Cancelbtn;
			this.ClientSize = new System.Drawing.Size(474, 550);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                           this.DescriptionText,
                                           this.Helpbtn,
                                           this.Cancelbtn,
                                           this.OKbtn,
                                           this.Defaultbtn,
                                           this.BdSetupSheet,
                                           this.AutoDeskewModeGroup,
                                           this.NewSetupButton,
                                           this.BdSetupCombo,
                                           this.BdSetupLabel,
                                           this.DescriptionLabel});
			this.Name = "BdSetupDlg";
			this.Text = "AutoDeskew Setup";
			this.Load += new System.EventHandler(this.BdSetupDlg_Load);
			this.AutoDeskewModeGroup.ResumeLayout(false);
			this.BdSetupSheet.ResumeLayout(false);
			this.BdChannelSetupPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NameMultiColTreeCtrl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProbeMultiColTreeCtrl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupMultiColTreeCtrl)).EndInit();
			this.SelectGroup.ResumeLayout(false);
			this.BdClockSetupPage.ResumeLayout(false);
			this.BdAnalysisSetupPage.ResumeLayout(false);
			this.SHVWGroup.ResumeLayout(false);
			this.RangeGroup2.ResumeLayout(false);
			this.StopConditionGroup.ResumeLayout(false);
			this.DVWGroup.ResumeLayout(false);
			this.AnalysisQualityGroup.ResumeLayout(false);
			this.SearchRangeGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
