namespace BusScope.Forms
{
	public partial class BsMainWindowForm : Zalrotor.LogicAnalyzer.TpiNet.TlaForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BsMainWindowForm));
			this.m_cStanderdToolImages = new System.Windows.Forms.ImageList(this.components);
			this.m_cBsMainMenu = new System.Windows.Forms.MainMenu();
			this.m_cEditMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cCopyBitmapMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.m_cHideChannelMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.m_cSelectMeasurementMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSel4PointMaskMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSel6PointMaskMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelELCursorMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelULMaskMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelSlopeMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelHorzHistMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelVertHistMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cHideMeasurementMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSeperator2MenuItem = new System.Windows.Forms.MenuItem();
			this.m_cBusScopeSetupMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cViewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomTimeMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomInTimeMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomOutTimeMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomPreviousTimeMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomVoltageMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomInVoltageMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomOutVoltageMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomPreviousVoltageMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomAllMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomToSelectionMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSeperator3MenuItem = new System.Windows.Forms.MenuItem();
			this.m_cBsToolbarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cTimeSetttingsToolBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cVoltSetttingsToolBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSeperator4MenuItem = new System.Windows.Forms.MenuItem();
			this.m_cStatisticalAnalysisMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSeperator5MenuItem = new System.Windows.Forms.MenuItem();
			this.m_cBsPropertiesMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cDataMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cAnalyzeMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cBsSetupsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSeperator6MenuItem = new System.Windows.Forms.MenuItem();
			this.m_cMeasurementMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cFourPointMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSixPointMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cEyeLimitCursorMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cUpperLowerMaskMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSlopeMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cHorzHistMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cVertHistMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSeperator7MenuItem = new System.Windows.Forms.MenuItem();
			this.m_cClearMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cDefaultMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cVoltSettingsTlBr = new BusScope.Forms.BsEyeSettingsToolBar();
			this.m_cTimeSettingsTlBr = new BusScope.Forms.BsEyeSettingsToolBar();
			this.m_cMeasurementInfoTabCtrl = new BusScope.Forms.BsMeasurementInfoTabControl();
			this.bsMeasurementInfoPage6 = new BusScope.Forms.BsMeasurementInfoPage();
			this.bsMeasurementInfoPage5 = new BusScope.Forms.BsMeasurementInfoPage();
			this.bsMeasurementInfoPage4 = new BusScope.Forms.BsMeasurementInfoPage();
			this.bsMeasurementInfoPage3 = new BusScope.Forms.BsMeasurementInfoPage();
			this.bsMeasurementInfoPage2 = new BusScope.Forms.BsMeasurementInfoPage();
			this.bsMeasurementInfoPage1 = new BusScope.Forms.BsMeasurementInfoPage();
			this.m_cMainSplitter = new System.Windows.Forms.Splitter();
			this.m_cEyeAreaContextMenu = new System.Windows.Forms.ContextMenu();
			this.m_cHighlightContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_nHighlightNoneContextMenu = new System.Windows.Forms.MenuItem();
			this.m_cHideChannelContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.m_cMeasurementsContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_c4PointContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_c6PointContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cELCursorContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cULMaskContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSlopeContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cHorzHistContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cVertHistContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelMeasurementContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSel4PointContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSel6PointContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelELCursorContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelULMaskContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelSlopeContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelHorzHistContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSelVertHistContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cHideMeasurementContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.m_cZoomTimeContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomInTimeContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomOutTimeContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomPreviousTimeContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomVoltageContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomInVoltageContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomOutVoltageContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomPreviousVoltageContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomAllContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cZoomToSelectionContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSeperator2ContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cCopyBitmapContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cSetupContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.m_cAnalyzeContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.m_cClearContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cDefaultContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.m_cSetupsContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.m_cPropertiesContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cBsStandardToolBar = new System.Windows.Forms.ToolBar();
			this.m_cBsSetupToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator1ToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cDefaultBusScopeToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cClearBusScopeToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator2ToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cMeasurementsToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator3ToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cBsPropertiesToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cStatisticalAnalysisToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cBsSetupsToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator4ToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cTimeZoomOutToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cTimeZoomInToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator5ToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cVoltageZoomOutToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cVoltageZoomInToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator6ToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cZoomToSelectionToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cAnalyzeButton = new System.Windows.Forms.Button();
			this.m_cHighlightCombo = new System.Windows.Forms.ComboBox();
			this.m_cHighlightLabel = new System.Windows.Forms.Label();
			this.m_cBsEyeArea = new System.Windows.Forms.Panel();
			this.m_cTopLeftAdjustmentPanel = new System.Windows.Forms.Panel();
			this.m_cEyeDiagram = new BusScope.Forms.BsEyeDiagram();
			this.m_cVertScrollBar = new System.Windows.Forms.VScrollBar();
			this.m_cHorzScrollBar = new System.Windows.Forms.HScrollBar();
			this.m_cHorzHistogram = new BusScope.Forms.BsHorzHistPic();
			this.m_cVertHistogram = new BusScope.Forms.BsVertHistPic();
			this.m_cMeasurementInfoTabCtrl.SuspendLayout();
			this.m_cBsStandardToolBar.SuspendLayout();
			this.m_cBsEyeArea.SuspendLayout();
			this.SuspendLayout();
			this.m_cStanderdToolImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.m_cStanderdToolImages.ImageSize = new System.Drawing.Size(16, 15);
			this.m_cStanderdToolImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cStanderdToolImages.ImageStream")));
			this.m_cStanderdToolImages.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(206)))));
			this.m_cBsMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cEditMenuItem,
            this.m_cViewMenuItem,
            this.m_cDataMenuItem});
			this.m_cEditMenuItem.Index = 0;
			this.m_cEditMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cCopyBitmapMenuItem,
            this.menuItem5,
            this.m_cHideChannelMenuItem,
            this.menuItem1,
            this.m_cSelectMeasurementMenuItem,
            this.m_cHideMeasurementMenuItem,
            this.m_cSeperator2MenuItem,
            this.m_cBusScopeSetupMenuItem});
			this.m_cEditMenuItem.Text = "&Edit";
			this.m_cCopyBitmapMenuItem.Index = 0;
			this.m_cCopyBitmapMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.m_cCopyBitmapMenuItem.Text = "Copy Bitmap";
			this.m_cCopyBitmapMenuItem.Click += new System.EventHandler(CopyBitmapMenuItem_Click);
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			this.m_cHideChannelMenuItem.Enabled = false;
			this.m_cHideChannelMenuItem.Index = 2;
			this.m_cHideChannelMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.m_cHideChannelMenuItem.Text = "Hide Highlighted Channel";
			this.m_cHideChannelMenuItem.Click += new System.EventHandler(HideChannelMenuItem_Click);
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			this.m_cSelectMeasurementMenuItem.Index = 4;
			this.m_cSelectMeasurementMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cSel4PointMaskMenuItem,
            this.m_cSel6PointMaskMenuItem,
            this.m_cSelELCursorMenuItem,
            this.m_cSelULMaskMenuItem,
            this.m_cSelSlopeMenuItem,
            this.m_cSelHorzHistMenuItem,
            this.m_cSelVertHistMenuItem});
			this.m_cSelectMeasurementMenuItem.Text = "Select Measurement";
			this.m_cSel4PointMaskMenuItem.Enabled = false;
			this.m_cSel4PointMaskMenuItem.Index = 0;
			this.m_cSel4PointMaskMenuItem.Text = "4 Point Mask";
			this.m_cSel4PointMaskMenuItem.Click += new System.EventHandler(Sel4PointMaskMenuItem_Click);
			this.m_cSel6PointMaskMenuItem.Enabled = false;
			this.m_cSel6PointMaskMenuItem.Index = 1;
			this.m_cSel6PointMaskMenuItem.Text = "6 Point Mask";
			this.m_cSel6PointMaskMenuItem.Click += new System.EventHandler(Sel6PointMaskMenuItem_Click);
			this.m_cSelELCursorMenuItem.Enabled = false;
			this.m_cSelELCursorMenuItem.Index = 2;
			this.m_cSelELCursorMenuItem.Text = "Eye Limit Cursor";
			this.m_cSelELCursorMenuItem.Click += new System.EventHandler(SelELCursorMenuItem_Click);
			this.m_cSelULMaskMenuItem.Enabled = false;
			this.m_cSelULMaskMenuItem.Index = 3;
			this.m_cSelULMaskMenuItem.Text = "Upper/Lower Mask";
			this.m_cSelULMaskMenuItem.Click += new System.EventHandler(SelULMaskMenuItem_Click);
			this.m_cSelSlopeMenuItem.Enabled = false;
			this.m_cSelSlopeMenuItem.Index = 4;
			this.m_cSelSlopeMenuItem.Text = "Slope";
			this.m_cSelSlopeMenuItem.Click += new System.EventHandler(SelSlopeMenuItem_Click);
			this.m_cSelHorzHistMenuItem.Enabled = false;
			this.m_cSelHorzHistMenuItem.Index = 5;
			this.m_cSelHorzHistMenuItem.Text = "Horizontal Histogram";
			this.m_cSelHorzHistMenuItem.Click += new System.EventHandler(SelHorzHistMenuItem_Click);
			this.m_cSelVertHistMenuItem.Enabled = false;
			this.m_cSelVertHistMenuItem.Index = 6;
			this.m_cSelVertHistMenuItem.Text = "Vertical Histogram";
			this.m_cSelVertHistMenuItem.Click += new System.EventHandler(SelVertHistMenuItem_Click);
			this.m_cHideMeasurementMenuItem.Enabled = false;
			this.m_cHideMeasurementMenuItem.Index = 5;
			this.m_cHideMeasurementMenuItem.Text = "Hide Selected Measurement";
			this.m_cHideMeasurementMenuItem.Click += new System.EventHandler(HideMeasurementMenuItem_Click);
			this.m_cSeperator2MenuItem.Index = 6;
			this.m_cSeperator2MenuItem.Text = "-";
			this.m_cBusScopeSetupMenuItem.Index = 7;
			this.m_cBusScopeSetupMenuItem.Text = "Define Setup...";
			this.m_cBusScopeSetupMenuItem.Click += new System.EventHandler(this.BusScopeSetup_Click);
			this.m_cViewMenuItem.Index = 1;
			this.m_cViewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cZoomTimeMenuItem,
            this.m_cZoomVoltageMenuItem,
            this.m_cZoomAllMenuItem,
            this.m_cZoomToSelectionMenuItem,
            this.m_cSeperator3MenuItem,
            this.m_cBsToolbarMenuItem,
            this.m_cTimeSetttingsToolBarMenuItem,
            this.m_cVoltSetttingsToolBarMenuItem,
            this.m_cSeperator4MenuItem,
            this.m_cStatisticalAnalysisMenuItem,
            this.m_cSeperator5MenuItem,
            this.m_cBsPropertiesMenuItem});
			this.m_cViewMenuItem.Text = "&View";
			this.m_cZoomTimeMenuItem.Index = 0;
			this.m_cZoomTimeMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cZoomInTimeMenuItem,
            this.m_cZoomOutTimeMenuItem,
            this.m_cZoomPreviousTimeMenuItem});
			this.m_cZoomTimeMenuItem.Text = "Zoom Time";
			this.m_cZoomInTimeMenuItem.Enabled = false;
			this.m_cZoomInTimeMenuItem.Index = 0;
			this.m_cZoomInTimeMenuItem.Text = "In";
			this.m_cZoomInTimeMenuItem.Click += new System.EventHandler(ZoomInTimeMenuItem_Click);
			this.m_cZoomOutTimeMenuItem.Enabled = false;
			this.m_cZoomOutTimeMenuItem.Index = 1;
			this.m_cZoomOutTimeMenuItem.Text = "Out";
			this.m_cZoomOutTimeMenuItem.Click += new System.EventHandler(ZoomOutTimeMenuItem_Click);
			this.m_cZoomPreviousTimeMenuItem.Enabled = false;
			this.m_cZoomPreviousTimeMenuItem.Index = 2;
			this.m_cZoomPreviousTimeMenuItem.Text = "Previous";
			this.m_cZoomPreviousTimeMenuItem.Click += new System.EventHandler(ZoomPreviousTimeMenuItem_Click);
			this.m_cZoomVoltageMenuItem.Index = 1;
			this.m_cZoomVoltageMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cZoomInVoltageMenuItem,
            this.m_cZoomOutVoltageMenuItem,
            this.m_cZoomPreviousVoltageMenuItem});
			this.m_cZoomVoltageMenuItem.Text = "Zoom Voltage";
			this.m_cZoomInVoltageMenuItem.Enabled = false;
			this.m_cZoomInVoltageMenuItem.Index = 0;
			this.m_cZoomInVoltageMenuItem.Text = "In";
			this.m_cZoomInVoltageMenuItem.Click += new System.EventHandler(ZoomInVoltageMenuItem_Click);
			this.m_cZoomOutVoltageMenuItem.Enabled = false;
			this.m_cZoomOutVoltageMenuItem.Index = 1;
			this.m_cZoomOutVoltageMenuItem.Text = "Out";
			this.m_cZoomOutVoltageMenuItem.Click += new System.EventHandler(ZoomOutVoltageMenuItem_Click);
			this.m_cZoomPreviousVoltageMenuItem.Enabled = false;
			this.m_cZoomPreviousVoltageMenuItem.Index = 2;
			this.m_cZoomPreviousVoltageMenuItem.Text = "Previous";
			this.m_cZoomPreviousVoltageMenuItem.Click += new System.EventHandler(ZoomPreviousVoltageMenuItem_Click);
			this.m_cZoomAllMenuItem.Enabled = false;
			this.m_cZoomAllMenuItem.Index = 2;
			this.m_cZoomAllMenuItem.Text = "Zoom All";
			this.m_cZoomAllMenuItem.Click += new System.EventHandler(ZoomAllMenuItem_Click);
			this.m_cZoomToSelectionMenuItem.Enabled = false;
			this.m_cZoomToSelectionMenuItem.Index = 3;
			this.m_cZoomToSelectionMenuItem.Text = "Zoom to Selection";
			this.m_cZoomToSelectionMenuItem.Click += new System.EventHandler(ZoomToSelectionMenuItem_Click);
			this.m_cSeperator3MenuItem.Index = 4;
			this.m_cSeperator3MenuItem.Text = "-";
			this.m_cBsToolbarMenuItem.Checked = true;
			this.m_cBsToolbarMenuItem.Index = 5;
			this.m_cBsToolbarMenuItem.Text = "iVerify Toolbar";
			this.m_cBsToolbarMenuItem.Click += new System.EventHandler(this.BsToolbarMenuItem_Click);
			this.m_cTimeSetttingsToolBarMenuItem.Checked = true;
			this.m_cTimeSetttingsToolBarMenuItem.Index = 6;
			this.m_cTimeSetttingsToolBarMenuItem.Text = "Display Time Range Toolbar";
			this.m_cTimeSetttingsToolBarMenuItem.Click += new System.EventHandler(this.TimeSetttingsToolBarMenuItem_Click);
			this.m_cVoltSetttingsToolBarMenuItem.Checked = true;
			this.m_cVoltSetttingsToolBarMenuItem.Index = 7;
			this.m_cVoltSetttingsToolBarMenuItem.Text = "Display Volt Range Toolbar";
			this.m_cVoltSetttingsToolBarMenuItem.Click += new System.EventHandler(this.VoltSetttingsToolBarMenuItem_Click);
			this.m_cSeperator4MenuItem.Index = 8;
			this.m_cSeperator4MenuItem.Text = "-";
			this.m_cStatisticalAnalysisMenuItem.Index = 9;
			this.m_cStatisticalAnalysisMenuItem.Text = "Statistical Analysis";
			this.m_cStatisticalAnalysisMenuItem.Click += new System.EventHandler(this.StatisticalAnalysisMenuItem_Click);
			this.m_cSeperator5MenuItem.Index = 10;
			this.m_cSeperator5MenuItem.Text = "-";
			this.m_cBsPropertiesMenuItem.Index = 11;
			this.m_cBsPropertiesMenuItem.Text = "Properties...";
			this.m_cBsPropertiesMenuItem.Click += new System.EventHandler(this.BsPropertiesMenuItem_Click);
			this.m_cDataMenuItem.Index = 2;
			this.m_cDataMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cAnalyzeMenuItem,
            this.m_cBsSetupsMenuItem,
            this.m_cSeperator6MenuItem,
            this.m_cMeasurementMenuItem,
            this.m_cSeperator7MenuItem,
            this.m_cClearMenuItem,
            this.m_cDefaultMenuItem});
			this.m_cDataMenuItem.Text = "&Data";
			this.m_cAnalyzeMenuItem.Index = 0;
			this.m_cAnalyzeMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.m_cAnalyzeMenuItem.Text = "Analyze";
			this.m_cAnalyzeMenuItem.Click += new System.EventHandler(this.AnalyzeMenuItem_Click);
			this.m_cBsSetupsMenuItem.Index = 1;
			this.m_cBsSetupsMenuItem.Text = "iVerify Setups...";
			this.m_cBsSetupsMenuItem.Click += new System.EventHandler(this.BsSetups_Click);
			this.m_cSeperator6MenuItem.Index = 2;
			this.m_cSeperator6MenuItem.Text = "-";
			this.m_cMeasurementMenuItem.Index = 3;
			this.m_cMeasurementMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cFourPointMenuItem,
            this.m_cSixPointMenuItem,
            this.m_cEyeLimitCursorMenuItem,
            this.m_cUpperLowerMaskMenuItem,
            this.m_cSlopeMenuItem,
            this.m_cHorzHistMenuItem,
            this.m_cVertHistMenuItem});
			this.m_cMeasurementMenuItem.Text = "Show Measurements";
			this.m_cFourPointMenuItem.Index = 0;
			this.m_cFourPointMenuItem.Text = "4 Point Mask";
			this.m_cFourPointMenuItem.Click += new System.EventHandler(this.FourPointMenuItem_Click);
			this.m_cSixPointMenuItem.Index = 1;
			this.m_cSixPointMenuItem.Text = "6 Point Mask";
			this.m_cSixPointMenuItem.Click += new System.EventHandler(this.SixPointMenuItem_Click);
			this.m_cEyeLimitCursorMenuItem.Index = 2;
			this.m_cEyeLimitCursorMenuItem.Text = "Eye Limit Cursor";
			this.m_cEyeLimitCursorMenuItem.Click += new System.EventHandler(this.EyeLimitCursorMenuItem_Click);
			this.m_cUpperLowerMaskMenuItem.Index = 3;
			this.m_cUpperLowerMaskMenuItem.Text = "Upper/Lower Mask";
			this.m_cUpperLowerMaskMenuItem.Click += new System.EventHandler(this.UpperLowerMaskMenuItem_Click);
			this.m_cSlopeMenuItem.Index = 4;
			this.m_cSlopeMenuItem.Text = "Slope";
			this.m_cSlopeMenuItem.Click += new System.EventHandler(this.SlopeMenuItem_Click);
			this.m_cHorzHistMenuItem.Index = 5;
			this.m_cHorzHistMenuItem.Text = "Horizontal Histogram";
			this.m_cHorzHistMenuItem.Click += new System.EventHandler(this.HorzHistMenuItem_Click);
			this.m_cVertHistMenuItem.Index = 6;
			this.m_cVertHistMenuItem.Text = "Vertical Histogram";
			this.m_cVertHistMenuItem.Click += new System.EventHandler(this.VertHistMenuItem_Click);
			this.m_cSeperator7MenuItem.Index = 4;
			this.m_cSeperator7MenuItem.Text = "-";
			this.m_cClearMenuItem.Enabled = false;
			this.m_cClearMenuItem.Index = 5;
			this.m_cClearMenuItem.Text = "Clear Data";
			this.m_cClearMenuItem.Click += new System.EventHandler(this.ClearMenuItem_Click);
			this.m_cDefaultMenuItem.Index = 6;
			this.m_cDefaultMenuItem.Text = "Default Setup";
			this.m_cDefaultMenuItem.Click += new System.EventHandler(this.DefaultMenuItem_Click);
			this.m_cVoltSettingsTlBr.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_cVoltSettingsTlBr.DropDownArrows = true;
			this.m_cVoltSettingsTlBr.Location = new System.Drawing.Point(0, 361);
			this.m_cVoltSettingsTlBr.Name = "m_cVoltSettingsTlBr";
			this.m_cVoltSettingsTlBr.ShowToolTips = true;
			this.m_cVoltSettingsTlBr.Size = new System.Drawing.Size(626, 39);
			this.m_cVoltSettingsTlBr.TabIndex = 3;
			this.m_cVoltSettingsTlBr.TabStop = true;
			this.m_cVoltSettingsTlBr.ToolBar = BusScope.Enums.ToolBarType.VOLT;
			this.m_cTimeSettingsTlBr.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_cTimeSettingsTlBr.DropDownArrows = true;
			this.m_cTimeSettingsTlBr.Location = new System.Drawing.Point(0, 322);
			this.m_cTimeSettingsTlBr.Name = "m_cTimeSettingsTlBr";
			this.m_cTimeSettingsTlBr.ShowToolTips = true;
			this.m_cTimeSettingsTlBr.Size = new System.Drawing.Size(626, 39);
			this.m_cTimeSettingsTlBr.TabIndex = 4;
			this.m_cTimeSettingsTlBr.TabStop = true;
			this.m_cTimeSettingsTlBr.ToolBar = BusScope.Enums.ToolBarType.TIME;
			this.m_cMeasurementInfoTabCtrl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.m_cMeasurementInfoTabCtrl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.bsMeasurementInfoPage6,
            this.bsMeasurementInfoPage5,
            this.bsMeasurementInfoPage4,
            this.bsMeasurementInfoPage3,
            this.bsMeasurementInfoPage2,
            this.bsMeasurementInfoPage1});
			this.m_cMeasurementInfoTabCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_cMeasurementInfoTabCtrl.Location = new System.Drawing.Point(0, 229);
			this.m_cMeasurementInfoTabCtrl.Name = "m_cMeasurementInfoTabCtrl";
			this.m_cMeasurementInfoTabCtrl.SelectedIndex = 0;
			this.m_cMeasurementInfoTabCtrl.Size = new System.Drawing.Size(626, 93);
			this.m_cMeasurementInfoTabCtrl.TabIndex = 5;
			this.bsMeasurementInfoPage6.Location = new System.Drawing.Point(4, 4);
			this.bsMeasurementInfoPage6.MeasurementInfoText = new string[0];
			this.bsMeasurementInfoPage6.Name = "bsMeasurementInfoPage6";
			this.bsMeasurementInfoPage6.Size = new System.Drawing.Size(618, 67);
			this.bsMeasurementInfoPage6.TabIndex = 0;
			this.bsMeasurementInfoPage6.Text = "General";
			this.bsMeasurementInfoPage6.Visible = false;
			this.bsMeasurementInfoPage5.Location = new System.Drawing.Point(4, 4);
			this.bsMeasurementInfoPage5.MeasurementInfoText = new string[0];
			this.bsMeasurementInfoPage5.Name = "bsMeasurementInfoPage5";
			this.bsMeasurementInfoPage5.Size = new System.Drawing.Size(618, 67);
			this.bsMeasurementInfoPage5.TabIndex = 0;
			this.bsMeasurementInfoPage5.Text = "General";
			this.bsMeasurementInfoPage5.Visible = false;
			this.bsMeasurementInfoPage4.Location = new System.Drawing.Point(4, 4);
			this.bsMeasurementInfoPage4.MeasurementInfoText = new string[0];
			this.bsMeasurementInfoPage4.Name = "bsMeasurementInfoPage4";
			this.bsMeasurementInfoPage4.Size = new System.Drawing.Size(618, 67);
			this.bsMeasurementInfoPage4.TabIndex = 0;
			this.bsMeasurementInfoPage4.Text = "General";
			this.bsMeasurementInfoPage4.Visible = false;
			this.bsMeasurementInfoPage3.Location = new System.Drawing.Point(4, 4);
			this.bsMeasurementInfoPage3.MeasurementInfoText = new string[0];
			this.bsMeasurementInfoPage3.Name = "bsMeasurementInfoPage3";
			this.bsMeasurementInfoPage3.Size = new System.Drawing.Size(618, 67);
			this.bsMeasurementInfoPage3.TabIndex = 0;
			this.bsMeasurementInfoPage3.Text = "General";
			this.bsMeasurementInfoPage3.Visible = false;
			this.bsMeasurementInfoPage2.Location = new System.Drawing.Point(4, 4);
			this.bsMeasurementInfoPage2.MeasurementInfoText = new string[0];
			this.bsMeasurementInfoPage2.Name = "bsMeasurementInfoPage2";
			this.bsMeasurementInfoPage2.Size = new System.Drawing.Size(618, 67);
			this.bsMeasurementInfoPage2.TabIndex = 0;
			this.bsMeasurementInfoPage2.Text = "General";
			this.bsMeasurementInfoPage2.Visible = false;
			this.bsMeasurementInfoPage1.Location = new System.Drawing.Point(4, 4);
			this.bsMeasurementInfoPage1.MeasurementInfoText = new string[0];
			this.bsMeasurementInfoPage1.Name = "bsMeasurementInfoPage1";
			this.bsMeasurementInfoPage1.Size = new System.Drawing.Size(618, 67);
			this.bsMeasurementInfoPage1.TabIndex = 0;
			this.bsMeasurementInfoPage1.Text = "General";
			this.bsMeasurementInfoPage1.Visible = false;
			this.m_cMainSplitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_cMainSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_cMainSplitter.Location = new System.Drawing.Point(0, 224);
			this.m_cMainSplitter.Name = "m_cMainSplitter";
			this.m_cMainSplitter.Size = new System.Drawing.Size(626, 5);
			this.m_cMainSplitter.TabIndex = 6;
			this.m_cMainSplitter.TabStop = false;
			this.m_cEyeAreaContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cHighlightContextMenuItem,
            this.m_cHideChannelContextMenuItem,
            this.menuItem4,
            this.m_cMeasurementsContextMenuItem,
            this.m_cSelMeasurementContextMenuItem,
            this.m_cHideMeasurementContextMenuItem,
            this.menuItem2,
            this.m_cZoomTimeContextMenuItem,
            this.m_cZoomVoltageContextMenuItem,
            this.m_cZoomAllContextMenuItem,
            this.m_cZoomToSelectionContextMenuItem,
            this.m_cSeperator2ContextMenuItem,
            this.m_cCopyBitmapContextMenuItem,
            this.m_cSetupContextMenuItem,
            this.menuItem3,
            this.m_cAnalyzeContextMenuItem,
            this.menuItem6,
            this.m_cClearContextMenuItem,
            this.m_cDefaultContextMenuItem,
            this.menuItem8,
            this.m_cSetupsContextMenuItem,
            this.menuItem7,
            this.m_cPropertiesContextMenuItem});
			this.m_cHighlightContextMenuItem.Index = 0;
			this.m_cHighlightContextMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_nHighlightNoneContextMenu});
			this.m_cHighlightContextMenuItem.Text = "&Highlight Channel";
			this.m_nHighlightNoneContextMenu.Checked = true;
			this.m_nHighlightNoneContextMenu.Index = 0;
			this.m_nHighlightNoneContextMenu.Text = m_sHighlightNone;
			this.m_nHighlightNoneContextMenu.Click += new System.EventHandler(this.HighlightChannelMenuMenuItem_Click);
			this.m_cHideChannelContextMenuItem.Enabled = false;
			this.m_cHideChannelContextMenuItem.Index = 1;
			this.m_cHideChannelContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.m_cHideChannelContextMenuItem.Text = "Hide Highlighted Channel";
			this.m_cHideChannelContextMenuItem.Click += new System.EventHandler(this.HideChannelMenuItem_Click);
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			this.m_cMeasurementsContextMenuItem.Index = 3;
			this.m_cMeasurementsContextMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_c4PointContextMenuItem,
            this.m_c6PointContextMenuItem,
            this.m_cELCursorContextMenuItem,
            this.m_cULMaskContextMenuItem,
            this.m_cSlopeContextMenuItem,
            this.m_cHorzHistContextMenuItem,
            this.m_cVertHistContextMenuItem});
			this.m_cMeasurementsContextMenuItem.Text = "Show Measurements";
			this.m_c4PointContextMenuItem.Index = 0;
			this.m_c4PointContextMenuItem.Text = "4 Point Mask";
			this.m_c4PointContextMenuItem.Click += new System.EventHandler(this.FourPointContextMenuItem_Click);
			this.m_c6PointContextMenuItem.Index = 1;
			this.m_c6PointContextMenuItem.Text = "6 Point Mask";
			this.m_c6PointContextMenuItem.Click += new System.EventHandler(this.SixPointContextMenuItem_Click);
			this.m_cELCursorContextMenuItem.Index = 2;
			this.m_cELCursorContextMenuItem.Text = "Eye Limit Cursor";
			this.m_cELCursorContextMenuItem.Click += new System.EventHandler(this.ELCursorContextMenuItem_Click);
			this.m_cULMaskContextMenuItem.Index = 3;
			this.m_cULMaskContextMenuItem.Text = "Upper/Lower Mask";
			this.m_cULMaskContextMenuItem.Click += new System.EventHandler(this.ULMaskContextMenuItem_Click);
			this.m_cSlopeContextMenuItem.Index = 4;
			this.m_cSlopeContextMenuItem.Text = "Slope";
			this.m_cSlopeContextMenuItem.Click += new System.EventHandler(this.SlopeContextMenuItem_Click);
			this.m_cHorzHistContextMenuItem.Index = 5;
			this.m_cHorzHistContextMenuItem.Text = "Horizontal Histogram";
			this.m_cHorzHistContextMenuItem.Click += new System.EventHandler(this.HorzHistContextMenuItem_Click);
			this.m_cVertHistContextMenuItem.Index = 6;
			this.m_cVertHistContextMenuItem.Text = "Vertical Histogram";
			this.m_cVertHistContextMenuItem.Click += new System.EventHandler(this.VertHistContextMenuItem_Click);
			this.m_cSelMeasurementContextMenuItem.Index = 4;
			this.m_cSelMeasurementContextMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cSel4PointContextMenuItem,
            this.m_cSel6PointContextMenuItem,
            this.m_cSelELCursorContextMenuItem,
            this.m_cSelULMaskContextMenuItem,
            this.m_cSelSlopeContextMenuItem,
            this.m_cSelHorzHistContextMenuItem,
            this.m_cSelVertHistContextMenuItem});
			this.m_cSelMeasurementContextMenuItem.Text = "Select Measurement";
			this.m_cSel4PointContextMenuItem.Enabled = false;
			this.m_cSel4PointContextMenuItem.Index = 0;
			this.m_cSel4PointContextMenuItem.Text = "4 Point Mask";
			this.m_cSel4PointContextMenuItem.Click += new System.EventHandler(this.Sel4PointContextMenuItem_Click);
			this.m_cSel6PointContextMenuItem.Enabled = false;
			this.m_cSel6PointContextMenuItem.Index = 1;
			this.m_cSel6PointContextMenuItem.Text = "6 Point Mask";
			this.m_cSel6PointContextMenuItem.Click += new System.EventHandler(this.Sel6PointContextMenuItem_Click);
			this.m_cSelELCursorContextMenuItem.Enabled = false;
			this.m_cSelELCursorContextMenuItem.Index = 2;
			this.m_cSelELCursorContextMenuItem.Text = "Eye Limit Cursor";
			this.m_cSelELCursorContextMenuItem.Click += new System.EventHandler(this.SelELCursorContextMenuItem_Click);
			this.m_cSelULMaskContextMenuItem.Enabled = false;
			this.m_cSelULMaskContextMenuItem.Index = 3;
			this.m_cSelULMaskContextMenuItem.Text = "Upper/Lower Mask";
			this.m_cSelULMaskContextMenuItem.Click += new System.EventHandler(this.SelULMaskContextMenuItem_Click);
			this.m_cSelSlopeContextMenuItem.Enabled = false;
			this.m_cSelSlopeContextMenuItem.Index = 4;
			this.m_cSelSlopeContextMenuItem.Text = "Slope";
			this.m_cSelSlopeContextMenuItem.Click += new System.EventHandler(this.SelSlopeContextMenuItem_Click);
			this.m_cSelHorzHistContextMenuItem.Enabled = false;
			this.m_cSelHorzHistContextMenuItem.Index = 5;
			this.m_cSelHorzHistContextMenuItem.Text = "Horizontal Histogram";
			this.m_cSelHorzHistContextMenuItem.Click += new System.EventHandler(this.SelHorzHistContextMenuItem_Click);
			this.m_cSelVertHistContextMenuItem.Enabled = false;
			this.m_cSelVertHistContextMenuItem.Index = 6;
			this.m_cSelVertHistContextMenuItem.Text = "Vertical Histogram";
			this.m_cSelVertHistContextMenuItem.Click += new System.EventHandler(this.SelVertHistContextMenuItem_Click);
			this.m_cHideMeasurementContextMenuItem.Enabled = false;
			this.m_cHideMeasurementContextMenuItem.Index = 5;
			this.m_cHideMeasurementContextMenuItem.Text = "Hide Selected Measurement";
			this.m_cHideMeasurementContextMenuItem.Click += new System.EventHandler(this.HideMeasurementContextMenuItem_Click);
			this.menuItem2.Index = 6;
			this.menuItem2.Text = "-";
			this.m_cZoomTimeContextMenuItem.Index = 7;
			this.m_cZoomTimeContextMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cZoomInTimeContextMenuItem,
            this.m_cZoomOutTimeContextMenuItem,
            this.m_cZoomPreviousTimeContextMenuItem});
			this.m_cZoomTimeContextMenuItem.Text = "Zoom Time";
			this.m_cZoomInTimeContextMenuItem.Enabled = false;
			this.m_cZoomInTimeContextMenuItem.Index = 0;
			this.m_cZoomInTimeContextMenuItem.Text = "In";
			this.m_cZoomInTimeContextMenuItem.Click += new System.EventHandler(this.ZoomInTimeContextMenuItem_Click);
			this.m_cZoomOutTimeContextMenuItem.Enabled = false;
			this.m_cZoomOutTimeContextMenuItem.Index = 1;
			this.m_cZoomOutTimeContextMenuItem.Text = "Out";
			this.m_cZoomOutTimeContextMenuItem.Click += new System.EventHandler(this.ZoomOutTimeContextMenuItem_Click);
			this.m_cZoomPreviousTimeContextMenuItem.Enabled = false;
			this.m_cZoomPreviousTimeContextMenuItem.Index = 2;
			this.m_cZoomPreviousTimeContextMenuItem.Text = "Previous";
			this.m_cZoomPreviousTimeContextMenuItem.Click += new System.EventHandler(this.ZoomPreviousTimeContextMenuItem_Click);
			this.m_cZoomVoltageContextMenuItem.Index = 8;
			this.m_cZoomVoltageContextMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cZoomInVoltageContextMenuItem,
            this.m_cZoomOutVoltageContextMenuItem,
            this.m_cZoomPreviousVoltageContextMenuItem});
			this.m_cZoomVoltageContextMenuItem.Text = "Zoom Voltage";
			this.m_cZoomInVoltageContextMenuItem.Enabled = false;
			this.m_cZoomInVoltageContextMenuItem.Index = 0;
			this.m_cZoomInVoltageContextMenuItem.Text = "In";
			this.m_cZoomInVoltageContextMenuItem.Click += new System.EventHandler(this.ZoomInVoltageContextMenuItem_Click);
			this.m_cZoomOutVoltageContextMenuItem.Enabled = false;
			this.m_cZoomOutVoltageContextMenuItem.Index = 1;
			this.m_cZoomOutVoltageContextMenuItem.Text = "Out";
			this.m_cZoomOutVoltageContextMenuItem.Click += new System.EventHandler(this.ZoomOutVoltageContextMenuItem_Click);
			this.m_cZoomPreviousVoltageContextMenuItem.Enabled = false;
			this.m_cZoomPreviousVoltageContextMenuItem.Index = 2;
			this.m_cZoomPreviousVoltageContextMenuItem.Text = "Previous";
			this.m_cZoomPreviousVoltageContextMenuItem.Click += new System.EventHandler(this.ZoomPreviousVoltageContextMenuItem_Click);
			this.m_cZoomAllContextMenuItem.Enabled = false;
			this.m_cZoomAllContextMenuItem.Index = 9;
			this.m_cZoomAllContextMenuItem.Text = "Zoom All";
			this.m_cZoomAllContextMenuItem.Click += new System.EventHandler(this.ZoomAllContextMenuItem_Click);
			this.m_cZoomToSelectionContextMenuItem.Index = 10;
			this.m_cZoomToSelectionContextMenuItem.Text = "Zoom";
			this.m_cZoomToSelectionContextMenuItem.Visible = false;
			this.m_cZoomToSelectionContextMenuItem.Click += new System.EventHandler(this.ZoomToSelectionContextMenuItem_Click);
			this.m_cSeperator2ContextMenuItem.Index = 11;
			this.m_cSeperator2ContextMenuItem.Text = "-";
			this.m_cCopyBitmapContextMenuItem.Index = 12;
			this.m_cCopyBitmapContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.m_cCopyBitmapContextMenuItem.Text = "Copy Bitmap";
			this.m_cCopyBitmapContextMenuItem.Visible = false;
			this.m_cCopyBitmapContextMenuItem.Click += new System.EventHandler(this.CopyBitmapContextMenuItem_Click);
			this.m_cSetupContextMenuItem.Index = 13;
			this.m_cSetupContextMenuItem.Text = "Define Setup...";
			this.m_cSetupContextMenuItem.Click += new System.EventHandler(this.SetupContextMenuItem_Click);
			this.menuItem3.Index = 14;
			this.menuItem3.Text = "-";
			this.m_cAnalyzeContextMenuItem.Index = 15;
			this.m_cAnalyzeContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.m_cAnalyzeContextMenuItem.Text = "Analyze";
			this.m_cAnalyzeContextMenuItem.Click += new System.EventHandler(this.AnalyzeContextMenuItem_Click);
			this.menuItem6.Index = 16;
			this.menuItem6.Text = "-";
			this.m_cClearContextMenuItem.Enabled = false;
			this.m_cClearContextMenuItem.Index = 17;
			this.m_cClearContextMenuItem.Text = "Clear Data";
			this.m_cClearContextMenuItem.Click += new System.EventHandler(this.ClearContextMenuItem_Click);
			this.m_cDefaultContextMenuItem.Index = 18;
			this.m_cDefaultContextMenuItem.Text = "Default Setup";
			this.m_cDefaultContextMenuItem.Click += new System.EventHandler(this.DefaultContextMenuItem_Click);
			this.menuItem8.Index = 19;
			this.menuItem8.Text = "-";
			this.m_cSetupsContextMenuItem.Index = 20;
			this.m_cSetupsContextMenuItem.Text = "iVerify Setups...";
			this.m_cSetupsContextMenuItem.Click += new System.EventHandler(this.SetupsContextMenuItem_Click);
			this.menuItem7.Index = 21;
			this.menuItem7.Text = "-";
			this.m_cPropertiesContextMenuItem.Index = 22;
			this.m_cPropertiesContextMenuItem.Text = "Properties...";
			this.m_cPropertiesContextMenuItem.Click += new System.EventHandler(this.PropertiesContextMenuItem_Click);
			this.m_cBsStandardToolBar.AutoSize = false;
			this.m_cBsStandardToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.m_cBsSetupToolBtn,
            this.m_cSeperator1ToolBtn,
            this.m_cDefaultBusScopeToolBtn,
            this.m_cClearBusScopeToolBtn,
            this.m_cSeperator2ToolBtn,
            this.m_cMeasurementsToolBtn,
            this.m_cSeperator3ToolBtn,
            this.m_cBsPropertiesToolBtn,
            this.m_cStatisticalAnalysisToolBtn,
            this.m_cBsSetupsToolBtn,
            this.m_cSeperator4ToolBtn,
            this.m_cTimeZoomOutToolBtn,
            this.m_cTimeZoomInToolBtn,
            this.m_cSeperator5ToolBtn,
            this.m_cVoltageZoomOutToolBtn,
            this.m_cVoltageZoomInToolBtn,
            this.m_cSeperator6ToolBtn,
            this.m_cZoomToSelectionToolBtn});
			this.m_cBsStandardToolBar.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_cAnalyzeButton,
            this.m_cHighlightCombo,
            this.m_cHighlightLabel});
			this.m_cBsStandardToolBar.DropDownArrows = true;
			this.m_cBsStandardToolBar.ImageList = this.m_cStanderdToolImages;
			this.m_cBsStandardToolBar.Name = "m_cBsStandardToolBar";
			this.m_cBsStandardToolBar.ShowToolTips = true;
			this.m_cBsStandardToolBar.Size = new System.Drawing.Size(626, 28);
			this.m_cBsStandardToolBar.TabIndex = 14;
			this.m_cBsStandardToolBar.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.BsStandardToolBar_ButtonDropDown);
			this.m_cBsStandardToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.BsStandardToolBar_ButtonClick);
			this.m_cBsSetupToolBtn.ImageIndex = 0;
			this.m_cBsSetupToolBtn.ToolTipText = "Define Setup";
			this.m_cSeperator1ToolBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_cDefaultBusScopeToolBtn.ImageIndex = 1;
			this.m_cDefaultBusScopeToolBtn.ToolTipText = "Default Setup";
			this.m_cClearBusScopeToolBtn.Enabled = false;
			this.m_cClearBusScopeToolBtn.ImageIndex = 2;
			this.m_cClearBusScopeToolBtn.ToolTipText = "Clear Data";
			this.m_cSeperator2ToolBtn.ImageIndex = 12;
			this.m_cSeperator2ToolBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_cMeasurementsToolBtn.ImageIndex = 3;
			this.m_cMeasurementsToolBtn.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_cMeasurementsToolBtn.ToolTipText = "Measurements";
			this.m_cSeperator3ToolBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_cBsPropertiesToolBtn.ImageIndex = 4;
			this.m_cBsPropertiesToolBtn.ToolTipText = "Properties";
			this.m_cStatisticalAnalysisToolBtn.ImageIndex = 5;
			this.m_cStatisticalAnalysisToolBtn.ToolTipText = "Statistical Analysis";
			this.m_cBsSetupsToolBtn.ImageIndex = 6;
			this.m_cBsSetupsToolBtn.ToolTipText = "iVerify Setups";
			this.m_cSeperator4ToolBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_cTimeZoomOutToolBtn.Enabled = false;
			this.m_cTimeZoomOutToolBtn.ImageIndex = 7;
			this.m_cTimeZoomOutToolBtn.ToolTipText = "Time Zoom Out";
			this.m_cTimeZoomInToolBtn.Enabled = false;
			this.m_cTimeZoomInToolBtn.ImageIndex = 8;
			this.m_cTimeZoomInToolBtn.ToolTipText = "Time Zoom In";
			this.m_cSeperator5ToolBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_cVoltageZoomOutToolBtn.Enabled = false;
			this.m_cVoltageZoomOutToolBtn.ImageIndex = 9;
			this.m_cVoltageZoomOutToolBtn.ToolTipText = "Voltage Zoom Out";
			this.m_cVoltageZoomInToolBtn.Enabled = false;
			this.m_cVoltageZoomInToolBtn.ImageIndex = 10;
			this.m_cVoltageZoomInToolBtn.ToolTipText = "Voltage Zoom In";
			this.m_cSeperator6ToolBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_cZoomToSelectionToolBtn.Enabled = false;
			this.m_cZoomToSelectionToolBtn.ImageIndex = 11;
			this.m_cZoomToSelectionToolBtn.ToolTipText = "Zoom to Selection";
			this.m_cAnalyzeButton.Font = CommLib.Utils.HelperFunctions.DefaultBoldFont;
			this.m_cAnalyzeButton.ForeColor = System.Drawing.Color.ForestGreen;
			this.m_cAnalyzeButton.Location = new System.Drawing.Point(532, 1);
			this.m_cAnalyzeButton.Name = "m_cAnalyzeButton";
			this.m_cAnalyzeButton.Size = new System.Drawing.Size(75, 22);
			this.m_cAnalyzeButton.TabIndex = 17;
			this.m_cAnalyzeButton.Text = "Analyze";
			this.m_cAnalyzeButton.Click += new System.EventHandler(this.AnalyzeButton_Click);
			this.m_cHighlightCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cHighlightCombo.Location = new System.Drawing.Point(393, 2);
			this.m_cHighlightCombo.Name = "m_cHighlightCombo";
			this.m_cHighlightCombo.Size = new System.Drawing.Size(96, 21);
			this.m_cHighlightCombo.TabIndex = 16;
			this.m_cHighlightLabel.AutoSize = true;
			this.m_cHighlightLabel.Location = new System.Drawing.Point(344, 6);
			this.m_cHighlightLabel.Name = "m_cHighlightLabel";
			this.m_cHighlightLabel.Size = new System.Drawing.Size(48, 13);
			this.m_cHighlightLabel.TabIndex = 18;
			this.m_cHighlightLabel.Text = "Highlight";
			this.m_cHighlightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_cBsEyeArea.BackColor = System.Drawing.SystemColors.Control;
			this.m_cBsEyeArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_cBsEyeArea.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_cTopLeftAdjustmentPanel,
            this.m_cEyeDiagram,
            this.m_cVertScrollBar,
            this.m_cHorzScrollBar,
            this.m_cHorzHistogram,
            this.m_cVertHistogram});
			this.m_cBsEyeArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cBsEyeArea.Location = new System.Drawing.Point(0, 28);
			this.m_cBsEyeArea.Name = "m_cBsEyeArea";
			this.m_cBsEyeArea.Size = new System.Drawing.Size(626, 196);
			this.m_cBsEyeArea.TabIndex = 15;
			this.m_cTopLeftAdjustmentPanel.BackColor = System.Drawing.Color.Black;
			this.m_cTopLeftAdjustmentPanel.Location = new System.Drawing.Point(8, 9);
			this.m_cTopLeftAdjustmentPanel.Name = "m_cTopLeftAdjustmentPanel";
			this.m_cTopLeftAdjustmentPanel.Size = new System.Drawing.Size(92, 55);
			this.m_cTopLeftAdjustmentPanel.TabIndex = 11;
			this.m_cTopLeftAdjustmentPanel.Visible = false;
			this.m_cTopLeftAdjustmentPanel.DoubleClick += new System.EventHandler(this.m_cTopLeftAdjustmentPanel_DoubleClick);
			this.m_cEyeDiagram.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_cEyeDiagram.BackColor = System.Drawing.Color.Black;
			this.m_cEyeDiagram.ContextMenu = this.m_cEyeAreaContextMenu;
			this.m_cEyeDiagram.Cursor = System.Windows.Forms.Cursors.Cross;
			this.m_cEyeDiagram.Location = new System.Drawing.Point(104, 72);
			this.m_cEyeDiagram.Name = "m_cEyeDiagram";
			this.m_cEyeDiagram.Size = new System.Drawing.Size(484, 90);
			this.m_cEyeDiagram.TabIndex = 10;
			this.m_cEyeDiagram.TabStop = false;
			this.m_cEyeDiagram.DoubleClick += new System.EventHandler(this.EyeDiagram_DoubleClick);
			this.m_cVertScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_cVertScrollBar.LargeChange = 1;
			this.m_cVertScrollBar.Location = new System.Drawing.Point(602, 0);
			this.m_cVertScrollBar.Maximum = 0;
			this.m_cVertScrollBar.Name = "m_cVertScrollBar";
			this.m_cVertScrollBar.Size = new System.Drawing.Size(16, 175);
			this.m_cVertScrollBar.TabIndex = 9;
			this.m_cHorzScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_cHorzScrollBar.LargeChange = 1;
			this.m_cHorzScrollBar.Location = new System.Drawing.Point(0, 175);
			this.m_cHorzScrollBar.Maximum = 0;
			this.m_cHorzScrollBar.Name = "m_cHorzScrollBar";
			this.m_cHorzScrollBar.Size = new System.Drawing.Size(602, 16);
			this.m_cHorzScrollBar.TabIndex = 8;
			this.m_cHorzHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_cHorzHistogram.BackColor = System.Drawing.Color.Black;
			this.m_cHorzHistogram.Location = new System.Drawing.Point(104, 9);
			this.m_cHorzHistogram.Name = "m_cHorzHistogram";
			this.m_cHorzHistogram.Size = new System.Drawing.Size(484, 55);
			this.m_cHorzHistogram.TabIndex = 7;
			this.m_cHorzHistogram.TabStop = false;
			this.m_cHorzHistogram.Visible = false;
			this.m_cHorzHistogram.DoubleClick += new System.EventHandler(this.m_cHorzHistogram_DoubleClick);
			this.m_cVertHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.m_cVertHistogram.BackColor = System.Drawing.Color.Black;
			this.m_cVertHistogram.Location = new System.Drawing.Point(8, 72);
			this.m_cVertHistogram.Name = "m_cVertHistogram";
			this.m_cVertHistogram.Size = new System.Drawing.Size(92, 90);
			this.m_cVertHistogram.TabIndex = 6;
			this.m_cVertHistogram.TabStop = false;
			this.m_cVertHistogram.Visible = false;
			this.m_cVertHistogram.DoubleClick += new System.EventHandler(this.m_cVertHistogram_DoubleClick);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(626, 400);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_cBsEyeArea,
            this.m_cBsStandardToolBar,
            this.m_cMainSplitter,
            this.m_cMeasurementInfoTabCtrl,
            this.m_cTimeSettingsTlBr,
            this.m_cVoltSettingsTlBr});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.m_cBsMainMenu;
			this.Name = "BsMainWindowForm";
			this.Text = "iVerify";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BsMainWindowForm_KeyDown);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.BsMainWindowForm_MouseWheel);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BsMainWindowForm_KeyUp);
			this.m_cMeasurementInfoTabCtrl.ResumeLayout(false);
			this.m_cBsStandardToolBar.ResumeLayout(false);
			this.m_cBsEyeArea.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
