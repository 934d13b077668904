using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Forms
{
	public partial class BdBusDeskewWindow : TlaForm
	{
		/// <summary>
		/// Designer-built layout; Dock order in Controls.AddRange decides panel placement, so
		/// reordering shifts the timeline.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BdBusDeskewWindow));
			this.BdToolFrame = new System.Windows.Forms.ToolBar();
			this.m_cBdSetup = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator0 = new System.Windows.Forms.ToolBarButton();
			this.m_cDefault = new System.Windows.Forms.ToolBarButton();
			this.m_cClear = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator4 = new System.Windows.Forms.ToolBarButton();
			this.m_cBdProperties = new System.Windows.Forms.ToolBarButton();
			this.m_cSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.m_cBdSetups = new System.Windows.Forms.ToolBarButton();
			this.m_cSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.m_cZoomOut = new System.Windows.Forms.ToolBarButton();
			this.m_cZoomIn = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator5 = new System.Windows.Forms.ToolBarButton();
			this.m_cAnalysisType = new System.Windows.Forms.ToolBarButton();
			this.AnalysisMenu = new System.Windows.Forms.ContextMenu();
			this.menuDVWAnalysis = new System.Windows.Forms.MenuItem();
			this.menuSHVWAnalysis = new System.Windows.Forms.MenuItem();
			this.m_cImageList = new System.Windows.Forms.ImageList(this.components);
			this.Applybtn = new System.Windows.Forms.Button();
			this.Analyzebtn = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.menuUndo = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuCut = new System.Windows.Forms.MenuItem();
			this.menuCopy = new System.Windows.Forms.MenuItem();
			this.menuPaste = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuBDSetup = new System.Windows.Forms.MenuItem();
			this.menuView = new System.Windows.Forms.MenuItem();
			this.menuZoom = new System.Windows.Forms.MenuItem();
			this.menuZoomIn = new System.Windows.Forms.MenuItem();
			this.menuZoomOut = new System.Windows.Forms.MenuItem();
			this.menuZoomPrev = new System.Windows.Forms.MenuItem();
			this.menuZoomAll = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuBdToolbar = new System.Windows.Forms.MenuItem();
			this.menuBdLegendbar = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuBdProperties = new System.Windows.Forms.MenuItem();
			this.menuData = new System.Windows.Forms.MenuItem();
			this.menuGotoClock = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuAnalysisType = new System.Windows.Forms.MenuItem();
			this.menuDVW = new System.Windows.Forms.MenuItem();
			this.menuSHVW = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuAnalyze = new System.Windows.Forms.MenuItem();
			this.menuApply = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuClear = new System.Windows.Forms.MenuItem();
			this.menuDefault = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuSetups = new System.Windows.Forms.MenuItem();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.ScalePanel = new BdPaintPanel();
			this.SHWPanel = new System.Windows.Forms.Panel();
			this.ComboHeaderLabel = new System.Windows.Forms.Label();
			this.ChannelHeaderPanel = new System.Windows.Forms.Panel();
			this.ChannelHaederLabel = new System.Windows.Forms.Label();
			this.HaderPanelRight = new System.Windows.Forms.Panel();
			this.LegendBarPanel = new System.Windows.Forms.Panel();
			this.colorCSHW = new System.Windows.Forms.Label();
			this.CSHW = new System.Windows.Forms.Label();
			this.InvalidRegion = new System.Windows.Forms.Label();
			this.colorDVW = new System.Windows.Forms.Label();
			this.colorSSHW = new System.Windows.Forms.Label();
			this.colorInvalid = new System.Windows.Forms.Label();
			this.colorSHVW = new System.Windows.Forms.Label();
			this.DVW = new System.Windows.Forms.Label();
			this.SHVW = new System.Windows.Forms.Label();
			this.SSHW = new System.Windows.Forms.Label();
			this.ViolSetupHeaderLabel = new System.Windows.Forms.Label();
			this.SHVSetupPanel = new System.Windows.Forms.Panel();
			this.ViolHoldHeaderLabel = new System.Windows.Forms.Label();
			this.SHVHoldPanel = new System.Windows.Forms.Panel();
			this.ScrollPanel = new System.Windows.Forms.Panel();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.ScrollPanelRight = new System.Windows.Forms.Panel();
			this.ChannelArea = new System.Windows.Forms.Panel();
			this.WaveArea = new System.Windows.Forms.Panel();
			this.ComboArea = new System.Windows.Forms.Panel();
			this.BasePanelRight = new System.Windows.Forms.Panel();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.BasePanel = new System.Windows.Forms.Panel();
			this.MainArea = new System.Windows.Forms.Panel();
			this.AnalysisModeLabel = new System.Windows.Forms.Label();
			this.conMenu = new System.Windows.Forms.ContextMenu();
			this.contextSample = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.contextGotoClock = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.contextZoom = new System.Windows.Forms.MenuItem();
			this.contextZoomIn = new System.Windows.Forms.MenuItem();
			this.contextZoomOut = new System.Windows.Forms.MenuItem();
			this.contextZoomPrev = new System.Windows.Forms.MenuItem();
			this.contextZoomAll = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.contextSetup = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.contextAnalysisOption = new System.Windows.Forms.MenuItem();
			this.contextDVW = new System.Windows.Forms.MenuItem();
			this.contextSHVW = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.contextAnalyze = new System.Windows.Forms.MenuItem();
			this.contextApply = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.contextClear = new System.Windows.Forms.MenuItem();
			this.contextDefault = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.contextSetups = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.contextProperties = new System.Windows.Forms.MenuItem();
			this.HeaderPanel.SuspendLayout();
			this.SHWPanel.SuspendLayout();
			this.ChannelHeaderPanel.SuspendLayout();
			this.LegendBarPanel.SuspendLayout();
			this.SHVSetupPanel.SuspendLayout();
			this.SHVHoldPanel.SuspendLayout();
			this.ScrollPanel.SuspendLayout();
			this.BasePanelRight.SuspendLayout();
			this.BasePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			//  BdToolFrame
			// 
			this.BdToolFrame.AutoSize = false;
			this.BdToolFrame.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.m_cBdSetup,
				this.m_cSeperator0,
				this.m_cDefault,
				this.m_cClear,
				this.m_cSeperator4,
				this.m_cBdProperties,
				this.m_cSeparator1,
				this.m_cBdSetups,
				this.m_cSeparator2,
				this.m_cZoomOut,
				this.m_cZoomIn,
				this.m_cSeperator5,
				this.m_cAnalysisType});
			this.BdToolFrame.ButtonSize = new System.Drawing.Size(23, 22);
			this.BdToolFrame.DropDownArrows = true;
			this.BdToolFrame.ImageList = this.m_cImageList;
			this.BdToolFrame.Location = new System.Drawing.Point(0, 0);
			this.BdToolFrame.Name = "BdToolFrame";
			this.BdToolFrame.ShowToolTips = true;
			this.BdToolFrame.Size = new System.Drawing.Size(626, 28);
			this.BdToolFrame.TabIndex = 8;
			this.BdToolFrame.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.BdToolFrame_ButtonClick);
			this.BdToolFrame.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WavePanel_Mouse);
			this.BdToolFrame.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  m_cBdSetup
			// 
			this.m_cBdSetup.ImageIndex = 0;
			this.m_cBdSetup.ToolTipText = "Define Setup";
			// 
			//  m_cSeperator0
			// 
			this.m_cSeperator0.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			//  m_cDefault
			// 
			this.m_cDefault.Enabled = false;
			this.m_cDefault.ImageIndex = 1;
			this.m_cDefault.ToolTipText = "Default Setup";
			// 
			//  m_cClear
			// 
			this.m_cClear.Enabled = false;
			this.m_cClear.ImageIndex = 2;
			this.m_cClear.ToolTipText = "Clear Data";
			// 
			//  m_cSeperator4
			// 
			this.m_cSeperator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			//  m_cBdProperties
			// 
			this.m_cBdProperties.ImageIndex = 3;
			this.m_cBdProperties.ToolTipText = "Properties";
			// 
			//  m_cSeparator1
			// 
			this.m_cSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			//  m_cBdSetups
			// 
			this.m_cBdSetups.ImageIndex = 4;
			this.m_cBdSetups.ToolTipText = "AutoDeskew Setups";
			// 
			//  m_cSeparator2
			// 
			this.m_cSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			//  m_cZoomOut
			// 
			this.m_cZoomOut.Enabled = false;
			this.m_cZoomOut.ImageIndex = 5;
			this.m_cZoomOut.ToolTipText = "Zoom Out";
			// 
			//  m_cZoomIn
			// 
			this.m_cZoomIn.Enabled = false;
			this.m_cZoomIn.ImageIndex = 6;
			this.m_cZoomIn.ToolTipText = "Zoom In";
			// 
			//  m_cSeperator5
			// 
			this.m_cSeperator5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			//  m_cAnalysisType
			// 
			this.m_cAnalysisType.DropDownMenu = this.AnalysisMenu;
			this.m_cAnalysisType.ImageIndex = 7;
			this.m_cAnalysisType.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_cAnalysisType.ToolTipText = "Analysis Type";
			// 
			//  AnalysisMenu
			// 
			this.AnalysisMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuDVWAnalysis,
				this.menuSHVWAnalysis});
			this.AnalysisMenu.Popup += new System.EventHandler(this.conMenu_Popup);
			// 
			//  menuDVWAnalysis
			// 
			this.menuDVWAnalysis.Index = 0;
			this.menuDVWAnalysis.Text = "Data Valid Window Analysis";
			this.menuDVWAnalysis.Click += new System.EventHandler(this.menuDVW_Click);
			// 
			//  menuSHVWAnalysis
			// 
			this.menuSHVWAnalysis.Index = 1;
			this.menuSHVWAnalysis.Text = "Setup/Hold Violation Window Analysis";
			this.menuSHVWAnalysis.Click += new System.EventHandler(this.menuSHVW_Click);
			// 
			//  m_cImageList
			// 
			this.m_cImageList.ImageSize = new System.Drawing.Size(16, 15);
			this.m_cImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cImageList.ImageStream")));
			this.m_cImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			//  Applybtn
			// 
			this.Applybtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Applybtn.ForeColor = System.Drawing.Color.DarkBlue;
			this.Applybtn.Location = new System.Drawing.Point(532, 4);
			this.Applybtn.Name = "Applybtn";
			this.Applybtn.TabIndex = 6;
			this.Applybtn.Text = "Apply...";
			this.Applybtn.Click += new System.EventHandler(this.Applybtn_Click);
			this.Applybtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  Analyzebtn
			// 
			this.Analyzebtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Analyzebtn.ForeColor = System.Drawing.Color.ForestGreen;
			this.Analyzebtn.Location = new System.Drawing.Point(449, 4);
			this.Analyzebtn.Name = "Analyzebtn";
			this.Analyzebtn.TabIndex = 7;
			this.Analyzebtn.Text = "Analyze";
			this.Analyzebtn.Click += new System.EventHandler(this.Analyzebtn_Click);
			this.Analyzebtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuEdit,
				this.menuView,
				this.menuData});
			// 
			//  menuEdit
			// 
			this.menuEdit.Index = 0;
			this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuUndo,
				this.menuItem13,
				this.menuCut,
				this.menuCopy,
				this.menuPaste,
				this.menuItem6,
				this.menuBDSetup});
			this.menuEdit.Text = "&Edit";
			// 
			//  menuUndo
			// 
			this.menuUndo.Enabled = false;
			this.menuUndo.Index = 0;
			this.menuUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.menuUndo.Text = "Undo";
			// 
			//  menuItem13
			// 
			this.menuItem13.Index = 1;
			this.menuItem13.Text = "-";
			// 
			//  menuCut
			// 
			this.menuCut.Enabled = false;
			this.menuCut.Index = 2;
			this.menuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.menuCut.Text = "Cut";
			// 
			//  menuCopy
			// 
			this.menuCopy.Enabled = false;
			this.menuCopy.Index = 3;
			this.menuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuCopy.Text = "Copy";
			// 
			//  menuPaste
			// 
			this.menuPaste.Enabled = false;
			this.menuPaste.Index = 4;
			this.menuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.menuPaste.Text = "Paste";
			// 
			//  menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "-";
			// 
			//  menuBDSetup
			// 
			this.menuBDSetup.Index = 6;
			this.menuBDSetup.Text = "Define Setup...";
			this.menuBDSetup.Click += new System.EventHandler(this.contextSetup_Click);
			// 
			//  menuView
			// 
			this.menuView.Index = 1;
			this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuZoom,
				this.menuItem16,
				this.menuBdToolbar,
				this.menuBdLegendbar,
				this.menuItem15,
				this.menuBdProperties});
			this.menuView.Text = "&View";
			// 
			//  menuZoom
			// 
			this.menuZoom.Index = 0;
			this.menuZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuZoomIn,
				this.menuZoomOut,
				this.menuZoomPrev,
				this.menuZoomAll});
			this.menuZoom.Text = "Zoom";
			// 
			//  menuZoomIn
			// 
			this.menuZoomIn.Index = 0;
			this.menuZoomIn.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			this.menuZoomIn.Text = "In Here";
			this.menuZoomIn.Click += new System.EventHandler(this.menuZoomIn_Click);
			// 
			//  menuZoomOut
			// 
			this.menuZoomOut.Index = 1;
			this.menuZoomOut.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			this.menuZoomOut.Text = "Out Here";
			this.menuZoomOut.Click += new System.EventHandler(this.menuZoomOut_Click);
			// 
			//  menuZoomPrev
			// 
			this.menuZoomPrev.Index = 2;
			this.menuZoomPrev.Text = "Previous";
			this.menuZoomPrev.Click += new System.EventHandler(this.menuZoomPrev_Click);
			// 
			//  menuZoomAll
			// 
			this.menuZoomAll.Index = 3;
			this.menuZoomAll.Text = "All";
			this.menuZoomAll.Click += new System.EventHandler(this.menuZoomAll_Click);
			// 
			//  menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.Text = "-";
			// 
			//  menuBdToolbar
			// 
			this.menuBdToolbar.Checked = true;
			this.menuBdToolbar.Index = 2;
			this.menuBdToolbar.Text = "AutoDeskew Toolbar";
			this.menuBdToolbar.Click += new System.EventHandler(this.menuBdToolbar_Click);
			// 
			//  menuBdLegendbar
			// 
			this.menuBdLegendbar.Checked = true;
			this.menuBdLegendbar.Index = 3;
			this.menuBdLegendbar.Text = "Legend Toolbar";
			this.menuBdLegendbar.Click += new System.EventHandler(this.menuBdLegendbar_Click);
			// 
			//  menuItem15
			// 
			this.menuItem15.Index = 4;
			this.menuItem15.Text = "-";
			// 
			//  menuBdProperties
			// 
			this.menuBdProperties.Enabled = false;
			this.menuBdProperties.Index = 5;
			this.menuBdProperties.Text = "Properties...";
			this.menuBdProperties.Click += new System.EventHandler(this.contextProperties_Click);
			// 
			//  menuData
			// 
			this.menuData.Index = 2;
			this.menuData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuGotoClock,
				this.menuItem14,
				this.menuAnalysisType,
				this.menuItem7,
				this.menuAnalyze,
				this.menuApply,
				this.menuItem8,
				this.menuClear,
				this.menuDefault,
				this.menuItem9,
				this.menuSetups});
			this.menuData.Text = "&Data";
			// 
			//  menuGotoClock
			// 
			this.menuGotoClock.Index = 0;
			this.menuGotoClock.Text = "Go To Clock";
			this.menuGotoClock.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			//  menuItem14
			// 
			this.menuItem14.Index = 1;
			this.menuItem14.Text = "-";
			// 
			//  menuAnalysisType
			// 
			this.menuAnalysisType.Index = 2;
			this.menuAnalysisType.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuDVW,
				this.menuSHVW});
			this.menuAnalysisType.Text = "Analysis Type";
			// 
			//  menuDVW
			// 
			this.menuDVW.Index = 0;
			this.menuDVW.Text = "Data Valid Window Analysis";
			this.menuDVW.Click += new System.EventHandler(this.menuDVW_Click);
			// 
			//  menuSHVW
			// 
			this.menuSHVW.Index = 1;
			this.menuSHVW.Text = "Setup/Hold Violation Window Analysis";
			this.menuSHVW.Click += new System.EventHandler(this.menuSHVW_Click);
			// 
			//  menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "-";
			// 
			//  menuAnalyze
			// 
			this.menuAnalyze.Index = 4;
			this.menuAnalyze.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.menuAnalyze.Text = "Analyze";
			this.menuAnalyze.Click += new System.EventHandler(this.Analyzebtn_Click);
			// 
			//  menuApply
			// 
			this.menuApply.Index = 5;
			this.menuApply.Text = "Apply...";
			this.menuApply.Click += new System.EventHandler(this.Applybtn_Click);
			// 
			//  menuItem8
			// 
			this.menuItem8.Index = 6;
			this.menuItem8.Text = "-";
			// 
			//  menuClear
			// 
			this.menuClear.Index = 7;
			this.menuClear.Text = "Clear Data";
			this.menuClear.Click += new System.EventHandler(this.contextClear_Click);
			// 
			//  menuDefault
			// 
			this.menuDefault.Index = 8;
			this.menuDefault.Text = "Default Setup";
			this.menuDefault.Click += new System.EventHandler(this.contextDefault_Click);
			// 
			//  menuItem9
			// 
			this.menuItem9.Index = 9;
			this.menuItem9.Text = "-";
			// 
			//  menuSetups
			// 
			this.menuSetups.Index = 10;
			this.menuSetups.Text = "AutoDeskew Setups...";
			this.menuSetups.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			//  HeaderPanel
			// 
			this.HeaderPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ScalePanel,
				this.SHWPanel,
				this.ChannelHeaderPanel,
				this.HaderPanelRight});
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(0, 28);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(626, 44);
			this.HeaderPanel.TabIndex = 5;
			this.HeaderPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WavePanel_Mouse);
			// 
			//  ScalePanel
			// 
			this.ScalePanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ScalePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ScalePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScalePanel.Location = new System.Drawing.Point(75, 0);
			this.ScalePanel.Name = "ScalePanel";
			this.ScalePanel.Size = new System.Drawing.Size(466, 44);
			this.ScalePanel.TabIndex = 0;
			this.ScalePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ScalePanel_Paint_1);
			this.ScalePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  SHWPanel
			// 
			this.SHWPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SHWPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ComboHeaderLabel});
			this.SHWPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.SHWPanel.Location = new System.Drawing.Point(541, 0);
			this.SHWPanel.Name = "SHWPanel";
			this.SHWPanel.Size = new System.Drawing.Size(65, 44);
			this.SHWPanel.TabIndex = 1;
			// 
			//  ComboHeaderLabel
			// 
			this.ComboHeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ComboHeaderLabel.Location = new System.Drawing.Point(0, 0);
			this.ComboHeaderLabel.Name = "ComboHeaderLabel";
			this.ComboHeaderLabel.Size = new System.Drawing.Size(63, 42);
			this.ComboHeaderLabel.TabIndex = 0;
			this.ComboHeaderLabel.Text = "Suggested Sample Point";
			this.ComboHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ComboHeaderLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  ChannelHeaderPanel
			// 
			this.ChannelHeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ChannelHeaderPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ChannelHaederLabel});
			this.ChannelHeaderPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ChannelHeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.ChannelHeaderPanel.Name = "ChannelHeaderPanel";
			this.ChannelHeaderPanel.Size = new System.Drawing.Size(75, 44);
			this.ChannelHeaderPanel.TabIndex = 2;
			this.ChannelHeaderPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WavePanel_Mouse);
			// 
			//  ChannelHaederLabel
			// 
			this.ChannelHaederLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ChannelHaederLabel.Location = new System.Drawing.Point(0, 0);
			this.ChannelHaederLabel.Name = "ChannelHaederLabel";
			this.ChannelHaederLabel.Size = new System.Drawing.Size(75, 42);
			this.ChannelHaederLabel.TabIndex = 0;
			this.ChannelHaederLabel.Text = "Channels";
			this.ChannelHaederLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ChannelHaederLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  HaderPanelRight
			// 
			this.HaderPanelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.HaderPanelRight.Location = new System.Drawing.Point(606, 0);
			this.HaderPanelRight.Name = "HaderPanelRight";
			this.HaderPanelRight.Size = new System.Drawing.Size(20, 44);
			this.HaderPanelRight.TabIndex = 3;
			this.HaderPanelRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  LegendBarPanel
			// 
			this.LegendBarPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LegendBarPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.colorCSHW,
				this.CSHW,
				this.InvalidRegion,
				this.colorDVW,
				this.colorSSHW,
				this.colorInvalid,
				this.colorSHVW,
				this.DVW,
				this.SHVW,
				this.SSHW});
			this.LegendBarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.LegendBarPanel.DockPadding.Bottom = 2;
			this.LegendBarPanel.Location = new System.Drawing.Point(0, 396);
			this.LegendBarPanel.Name = "LegendBarPanel";
			this.LegendBarPanel.Size = new System.Drawing.Size(626, 24);
			this.LegendBarPanel.TabIndex = 4;
			// 
			//  colorCSHW
			// 
			this.colorCSHW.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.colorCSHW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorCSHW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.colorCSHW.Location = new System.Drawing.Point(485, 6);
			this.colorCSHW.Name = "colorCSHW";
			this.colorCSHW.Size = new System.Drawing.Size(10, 10);
			this.colorCSHW.TabIndex = 0;
			this.colorCSHW.BackColorChanged += new System.EventHandler(this.color_BackColorChanged);
			this.colorCSHW.DoubleClick += new System.EventHandler(this.colorBox_Click);
			this.colorCSHW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  CSHW
			// 
			this.CSHW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.CSHW.Location = new System.Drawing.Point(496, 4);
			this.CSHW.Name = "CSHW";
			this.CSHW.Size = new System.Drawing.Size(288, 16);
			this.CSHW.TabIndex = 1;
			this.CSHW.Text = "Current Sample Point";
			this.CSHW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  InvalidRegion
			// 
			this.InvalidRegion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.InvalidRegion.Location = new System.Drawing.Point(16, 4);
			this.InvalidRegion.Name = "InvalidRegion";
			this.InvalidRegion.Size = new System.Drawing.Size(88, 16);
			this.InvalidRegion.TabIndex = 2;
			this.InvalidRegion.Text = "Invalid data area";
			this.InvalidRegion.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  colorDVW
			// 
			this.colorDVW.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.colorDVW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorDVW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.colorDVW.Location = new System.Drawing.Point(107, 6);
			this.colorDVW.Name = "colorDVW";
			this.colorDVW.Size = new System.Drawing.Size(10, 10);
			this.colorDVW.TabIndex = 3;
			this.colorDVW.BackColorChanged += new System.EventHandler(this.color_BackColorChanged);
			this.colorDVW.DoubleClick += new System.EventHandler(this.colorBox_Click);
			this.colorDVW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  colorSSHW
			// 
			this.colorSSHW.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.colorSSHW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorSSHW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.colorSSHW.Location = new System.Drawing.Point(349, 6);
			this.colorSSHW.Name = "colorSSHW";
			this.colorSSHW.Size = new System.Drawing.Size(10, 10);
			this.colorSSHW.TabIndex = 4;
			this.colorSSHW.BackColorChanged += new System.EventHandler(this.color_BackColorChanged);
			this.colorSSHW.DoubleClick += new System.EventHandler(this.colorBox_Click);
			this.colorSSHW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  colorInvalid
			// 
			this.colorInvalid.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.colorInvalid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorInvalid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.colorInvalid.Location = new System.Drawing.Point(6, 6);
			this.colorInvalid.Name = "colorInvalid";
			this.colorInvalid.Size = new System.Drawing.Size(10, 10);
			this.colorInvalid.TabIndex = 5;
			this.colorInvalid.BackColorChanged += new System.EventHandler(this.color_BackColorChanged);
			this.colorInvalid.DoubleClick += new System.EventHandler(this.colorBox_Click);
			this.colorInvalid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  colorSHVW
			// 
			this.colorSHVW.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.colorSHVW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorSHVW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.colorSHVW.Location = new System.Drawing.Point(222, 6);
			this.colorSHVW.Name = "colorSHVW";
			this.colorSHVW.Size = new System.Drawing.Size(10, 10);
			this.colorSHVW.TabIndex = 6;
			this.colorSHVW.BackColorChanged += new System.EventHandler(this.color_BackColorChanged);
			this.colorSHVW.DoubleClick += new System.EventHandler(this.colorBox_Click);
			this.colorSHVW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  DVW
			// 
			this.DVW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.DVW.Location = new System.Drawing.Point(117, 4);
			this.DVW.Name = "DVW";
			this.DVW.Size = new System.Drawing.Size(104, 16);
			this.DVW.TabIndex = 7;
			this.DVW.Text = "Data Valid Window";
			this.DVW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  SHVW
			// 
			this.SHVW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.SHVW.Location = new System.Drawing.Point(232, 4);
			this.SHVW.Name = "SHVW";
			this.SHVW.Size = new System.Drawing.Size(112, 16);
			this.SHVW.TabIndex = 8;
			this.SHVW.Text = "S/H Violation Window";
			this.SHVW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  SSHW
			// 
			this.SSHW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.SSHW.Location = new System.Drawing.Point(358, 4);
			this.SSHW.Name = "SSHW";
			this.SSHW.Size = new System.Drawing.Size(130, 16);
			this.SSHW.TabIndex = 9;
			this.SSHW.Text = "Suggested Sample Point";
			this.SSHW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  ViolSetupHeaderLabel
			// 
			this.ViolSetupHeaderLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ViolSetupHeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ViolSetupHeaderLabel.Location = new System.Drawing.Point(0, 0);
			this.ViolSetupHeaderLabel.Name = "ViolSetupHeaderLabel";
			this.ViolSetupHeaderLabel.Size = new System.Drawing.Size(65, 22);
			this.ViolSetupHeaderLabel.TabIndex = 0;
			this.ViolSetupHeaderLabel.Text = "Setup";
			this.ViolSetupHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			//  SHVSetupPanel
			// 
			this.SHVSetupPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ViolSetupHeaderLabel});
			this.SHVSetupPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.SHVSetupPanel.Location = new System.Drawing.Point(454, 0);
			this.SHVSetupPanel.Name = "SHVSetupPanel";
			this.SHVSetupPanel.Size = new System.Drawing.Size(60, 24);
			this.SHVSetupPanel.TabIndex = 0;
			// 
			//  ViolHoldHeaderLabel
			// 
			this.ViolHoldHeaderLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ViolHoldHeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ViolHoldHeaderLabel.Location = new System.Drawing.Point(0, 0);
			this.ViolHoldHeaderLabel.Name = "ViolHoldHeaderLabel";
			this.ViolHoldHeaderLabel.Size = new System.Drawing.Size(65, 24);
			this.ViolHoldHeaderLabel.TabIndex = 0;
			this.ViolHoldHeaderLabel.Text = "Hold";
			this.ViolHoldHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			//  SHVHoldPanel
			// 
			this.SHVHoldPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ViolHoldHeaderLabel});
			this.SHVHoldPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.SHVHoldPanel.Location = new System.Drawing.Point(454, 0);
			this.SHVHoldPanel.Name = "SHVHoldPanel";
			this.SHVHoldPanel.Size = new System.Drawing.Size(65, 24);
			this.SHVHoldPanel.TabIndex = 0;
			// 
			//  ScrollPanel
			// 
			this.ScrollPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.hScrollBar,
				this.ScrollPanelRight});
			this.ScrollPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ScrollPanel.DockPadding.Bottom = 1;
			this.ScrollPanel.Location = new System.Drawing.Point(0, 378);
			this.ScrollPanel.Name = "ScrollPanel";
			this.ScrollPanel.Size = new System.Drawing.Size(626, 18);
			this.ScrollPanel.TabIndex = 3;
			// 
			//  hScrollBar
			// 
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hScrollBar.LargeChange = 1;
			this.hScrollBar.Location = new System.Drawing.Point(0, 0);
			this.hScrollBar.Maximum = 0;
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(606, 17);
			this.hScrollBar.TabIndex = 0;
			this.hScrollBar.MouseEnter += new System.EventHandler(this.hScrollBar_MouseEnter);
			this.hScrollBar.ValueChanged += new System.EventHandler(this.hScrollBar_ValueChanged);
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			// 
			//  ScrollPanelRight
			// 
			this.ScrollPanelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.ScrollPanelRight.Location = new System.Drawing.Point(606, 0);
			this.ScrollPanelRight.Name = "ScrollPanelRight";
			this.ScrollPanelRight.Size = new System.Drawing.Size(20, 17);
			this.ScrollPanelRight.TabIndex = 1;
			// 
			//  ChannelArea
			// 
			this.ChannelArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ChannelArea.Dock = System.Windows.Forms.DockStyle.Left;
			this.ChannelArea.Location = new System.Drawing.Point(0, 0);
			this.ChannelArea.Name = "ChannelArea";
			this.ChannelArea.Size = new System.Drawing.Size(75, 21);
			this.ChannelArea.TabIndex = 0;
			// 
			//  WaveArea
			// 
			this.WaveArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WaveArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WaveArea.Location = new System.Drawing.Point(0, 0);
			this.WaveArea.Name = "WaveArea";
			this.WaveArea.Size = new System.Drawing.Size(372, 21);
			this.WaveArea.TabIndex = 0;
			// 
			//  ComboArea
			// 
			this.ComboArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ComboArea.Dock = System.Windows.Forms.DockStyle.Right;
			this.ComboArea.Location = new System.Drawing.Point(0, 0);
			this.ComboArea.Name = "ComboArea";
			this.ComboArea.Size = new System.Drawing.Size(130, 21);
			this.ComboArea.TabIndex = 0;
			// 
			//  BasePanelRight
			// 
			this.BasePanelRight.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.vScrollBar});
			this.BasePanelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.BasePanelRight.DockPadding.Right = 3;
			this.BasePanelRight.DockPadding.Top = 2;
			this.BasePanelRight.Location = new System.Drawing.Point(606, 72);
			this.BasePanelRight.Name = "BasePanelRight";
			this.BasePanelRight.Size = new System.Drawing.Size(20, 306);
			this.BasePanelRight.TabIndex = 2;
			this.BasePanelRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vScrollBar.LargeChange = 1;
			this.vScrollBar.Location = new System.Drawing.Point(0, 2);
			this.vScrollBar.Maximum = 0;
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(17, 304);
			this.vScrollBar.TabIndex = 0;
			this.vScrollBar.MouseEnter += new System.EventHandler(this.vScrollBar_MouseEnter);
			this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			// 
			//  BasePanel
			// 
			this.BasePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.BasePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.MainArea});
			this.BasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BasePanel.Location = new System.Drawing.Point(0, 72);
			this.BasePanel.Name = "BasePanel";
			this.BasePanel.Size = new System.Drawing.Size(606, 306);
			this.BasePanel.TabIndex = 1;
			this.BasePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WavePanel_Mouse);
			// 
			//  MainArea
			// 
			this.MainArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.MainArea.Location = new System.Drawing.Point(0, 0);
			this.MainArea.Name = "MainArea";
			this.MainArea.Size = new System.Drawing.Size(602, 16);
			this.MainArea.TabIndex = 0;
			this.MainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WavePanel_MouseDown);
			// 
			//  AnalysisModeLabel
			// 
			this.AnalysisModeLabel.Location = new System.Drawing.Point(246, 8);
			this.AnalysisModeLabel.Name = "AnalysisModeLabel";
			this.AnalysisModeLabel.Size = new System.Drawing.Size(202, 16);
			this.AnalysisModeLabel.TabIndex = 0;
			this.AnalysisModeLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BdToolFrame_MouseDown);
			// 
			//  conMenu
			// 
			this.conMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.contextSample,
				this.menuItem10,
				this.contextGotoClock,
				this.menuItem11,
				this.contextZoom,
				this.menuItem12,
				this.contextSetup,
				this.menuItem1,
				this.contextAnalysisOption,
				this.menuItem2,
				this.contextAnalyze,
				this.contextApply,
				this.menuItem4,
				this.contextClear,
				this.contextDefault,
				this.menuItem3,
				this.contextSetups,
				this.menuItem5,
				this.contextProperties});
			this.conMenu.Popup += new System.EventHandler(this.conMenu_Popup);
			// 
			//  contextSample
			// 
			this.contextSample.Index = 0;
			this.contextSample.Text = "Move Sample Point Here";
			this.contextSample.Click += new System.EventHandler(this.contextSample_Click);
			// 
			//  menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "-";
			// 
			//  contextGotoClock
			// 
			this.contextGotoClock.Index = 2;
			this.contextGotoClock.Text = "Go To Clock";
			this.contextGotoClock.Click += new System.EventHandler(this.contextGoto_Click);
			// 
			//  menuItem11
			// 
			this.menuItem11.Index = 3;
			this.menuItem11.Text = "-";
			// 
			//  contextZoom
			// 
			this.contextZoom.Index = 4;
			this.contextZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.contextZoomIn,
				this.contextZoomOut,
				this.contextZoomPrev,
				this.contextZoomAll});
			this.contextZoom.Text = "Zoom";
			// 
			//  contextZoomIn
			// 
			this.contextZoomIn.Index = 0;
			this.contextZoomIn.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			this.contextZoomIn.Text = "In Here";
			this.contextZoomIn.Click += new System.EventHandler(this.contextZoomIn_Click);
			// 
			//  contextZoomOut
			// 
			this.contextZoomOut.Index = 1;
			this.contextZoomOut.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			this.contextZoomOut.Text = "Out Here";
			this.contextZoomOut.Click += new System.EventHandler(this.contextZoomOut_Click);
			// 
			//  contextZoomPrev
			// 
			this.contextZoomPrev.Index = 2;
			this.contextZoomPrev.Text = "Previous";
			this.contextZoomPrev.Click += new System.EventHandler(this.contextZoomPrev_Click);
			// 
			//  contextZoomAll
			// 
			this.contextZoomAll.Index = 3;
			this.contextZoomAll.Text = "All";
			this.contextZoomAll.Click += new System.EventHandler(this.contextZoomAll_Click);
			// 
			//  menuItem12
			// 
			this.menuItem12.Index = 5;
			this.menuItem12.Text = "-";
			// 
			//  contextSetup
			// 
			this.contextSetup.Index = 6;
			this.contextSetup.Text = "Define Setup...";
			this.contextSetup.Click += new System.EventHandler(this.contextSetup_Click);
			// 
			//  menuItem1
			// 
			this.menuItem1.Index = 7;
			this.menuItem1.Text = "-";
			// 
			//  contextAnalysisOption
			// 
			this.contextAnalysisOption.Index = 8;
			this.contextAnalysisOption.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.contextDVW,
				this.contextSHVW});
			this.contextAnalysisOption.Text = "Analysis Type";
			// 
			//  contextDVW
			// 
			this.contextDVW.Index = 0;
			this.contextDVW.Text = "Data Valid Window Analysis";
			this.contextDVW.Click += new System.EventHandler(this.contextDVW_Click);
			// 
			//  contextSHVW
			// 
			this.contextSHVW.Index = 1;
			this.contextSHVW.Text = "Setup/Hold Violation Window Analysis";
			this.contextSHVW.Click += new System.EventHandler(this.contextSHVW_Click);
			// 
			//  menuItem2
			// 
			this.menuItem2.Index = 9;
			this.menuItem2.Text = "-";
			// 
			//  contextAnalyze
			// 
			this.contextAnalyze.Index = 10;
			this.contextAnalyze.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.contextAnalyze.Text = "Analyze";
			this.contextAnalyze.Click += new System.EventHandler(this.Analyzebtn_Click);
			// 
			//  contextApply
			// 
			this.contextApply.Index = 11;
			this.contextApply.Text = "Apply...";
			this.contextApply.Click += new System.EventHandler(this.Applybtn_Click);
			// 
			//  menuItem4
			// 
			this.menuItem4.Index = 12;
			this.menuItem4.Text = "-";
			// 
			//  contextClear
			// 
			this.contextClear.Index = 13;
			this.contextClear.Text = "Clear Data";
			this.contextClear.Click += new System.EventHandler(this.contextClear_Click);
			// 
			//  contextDefault
			// 
			this.contextDefault.Index = 14;
			this.contextDefault.Text = "Default Setup";
			this.contextDefault.Click += new System.EventHandler(this.contextDefault_Click);
			// 
			//  menuItem3
			// 
			this.menuItem3.Index = 15;
			this.menuItem3.Text = "-";
			// 
			//  contextSetups
			// 
			this.contextSetups.Index = 16;
			this.contextSetups.Text = "AutoDeskew Setups...";
			this.contextSetups.Click += new System.EventHandler(this.contextSetups_Click);
			// 
			//  menuItem5
			// 
			this.menuItem5.Index = 17;
			this.menuItem5.Text = "-";
			// 
			//  contextProperties
			// 
			this.contextProperties.Index = 18;
			this.contextProperties.Text = "Properties...";
			this.contextProperties.Click += new System.EventHandler(this.contextProperties_Click);
			// 
			//  BdBusDeskewWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(626, 422);
			this.ContextMenu = this.conMenu;
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.AnalysisModeLabel,
				this.BasePanel,
				this.BasePanelRight,
				this.ScrollPanel,
				this.LegendBarPanel,
				this.HeaderPanel,
				this.Applybtn,
				this.Analyzebtn,
				this.BdToolFrame});
			this.DockPadding.Bottom = 2;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "BdBusDeskewWindow";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BdBusDeskewWindow_KeyDown);
			this.Resize += new System.EventHandler(this.BdBusDeskewWindow_Resize);
			this.Load += new System.EventHandler(this.BdBusDeskewWindow_Load);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.BdBusDeskewWindow_MouseWheel);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BdBusDeskewWindow_KeyUp);
			this.HeaderPanel.ResumeLayout(false);
			this.SHWPanel.ResumeLayout(false);
			this.ChannelHeaderPanel.ResumeLayout(false);
			this.LegendBarPanel.ResumeLayout(false);
			this.SHVSetupPanel.ResumeLayout(false);
			this.SHVHoldPanel.ResumeLayout(false);
			this.ScrollPanel.ResumeLayout(false);
			this.BasePanelRight.ResumeLayout(false);
			this.BasePanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
