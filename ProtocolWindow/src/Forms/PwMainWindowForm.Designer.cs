namespace ProtocolWindow.Forms
{
    public partial class PwMainWindowForm : Zalrotor.LogicAnalyzer.TpiNet.TlaForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PwMainWindowForm));
            this.gridHexView = new GridViewControl.Grid();
            this.m_cPwHexViewContextMenu = new System.Windows.Forms.ContextMenu();
            this.m_cPwHexCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwAsciiCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwHexAsciiCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwBinaryCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwBinarySeperatorMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwFilterHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwFilterSeperatorHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwSearchForHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwSearchBackHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwSearchHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwSearchSeperatorHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwSelectStackHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwSelectStackSeperatorHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwExportHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwExportSeperatorHexViewCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwPropertiesHexCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwToolBar = new System.Windows.Forms.ToolBar();
            this.m_cSelectStackToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cSelectStackSeperatorToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cAddmarkToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cAddMarkSeperatorToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cCutToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cCopyToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cPasteToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cPasteSeperatorToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cGoToToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cPropertiesToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cPropertiesSeperatorToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cSmallFntToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cLargeFontToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cLargeFontSeperatorToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cFilterSetupToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cFilterSeperatorToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cSearchBackToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cDefineSearchToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cSearchFwdToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cSearchSeperatorToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cMaxDecodeViewToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cMinPacketViewToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cMinDecodeViewToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.m_cMinHexViewToolBarBtn = new System.Windows.Forms.ToolBarButton();
            this.PwMainWindowImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_cSeperatorToolBarBtn2 = new System.Windows.Forms.ToolBarButton();
            this.m_cSeperatorToolBarBtn4 = new System.Windows.Forms.ToolBarButton();
            this.PwCursorToolBar = new System.Windows.Forms.ToolBar();
            this.m_cC1Label = new System.Windows.Forms.Label();
            this.m_cC2Label = new System.Windows.Forms.Label();
            this.m_cDeltaTimeLabel = new System.Windows.Forms.Label();
            this.m_cLockDeltaTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.m_cSampleRangesLabel = new System.Windows.Forms.Label();
            this.PwPacketViewPanel = new System.Windows.Forms.Panel();
            this.m_cPwLeftMarkBarCtrl = new Marks.MarkBar();
            this.gridPacView = new GridViewControl.Grid();
            this.m_cPwPacketViewContextMenu = new System.Windows.Forms.ContextMenu();
            this.m_cPwGoToCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.m_cPwAddMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.m_cpwMoveCur1CxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cpwMoveCur2CxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwMoveSelMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.m_cPwFilterSetupCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.m_cPwSearchForCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwSearchBackCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwDefineSearchCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.m_cPwSelStackCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.m_cPwExportCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwExpPropSeperatormenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwPropertiesCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPacketViewTitleLabel = new System.Windows.Forms.Label();
            this.m_cPwRightMarkBarCtrl = new Marks.MarkBar();
            this.m_cPwDecViewCxtMenu = new System.Windows.Forms.ContextMenu();
            this.m_cPwGridColHdrCxtmenu = new System.Windows.Forms.ContextMenu();
            this.m_cPwDecViewGotoCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewAddMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewMvCur1CxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewMvCur2CxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewMvSelMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewFilterSetupCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.m_cDecViewSearchForCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cDecViewSearchBackCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cDecViewSearchCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewSelStkCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewExportCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewExportSeperatorCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwDecViewPropCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwColSetupCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPacketViewTextBox = new System.Windows.Forms.TextBox();
            this.PwPacketViewVScrollBar = new System.Windows.Forms.VScrollBar();
            this.PwSplitter1 = new System.Windows.Forms.Splitter();
            this.PwSplitter2 = new System.Windows.Forms.Splitter();
            this.PwHexViewPanel = new System.Windows.Forms.Panel();
            this.m_cHexViewTitleLabel = new System.Windows.Forms.Label();
            this.m_cHexViewTextBox = new System.Windows.Forms.TextBox();
            this.m_cDecodeViewTitleLabel = new System.Windows.Forms.Label();
            this.PwDecodeViewPanel = new System.Windows.Forms.Panel();
            this.axMultiColTreeCtrl1 = new AxMultiColTreeCtrlLib.AxMultiColTreeCtrl();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.PwEditMenu = new System.Windows.Forms.MainMenu();
            this.EditMenu = new System.Windows.Forms.MenuItem();
            this.PwUndoMenu = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.PwCutMenu = new System.Windows.Forms.MenuItem();
            this.PwCopyMenu = new System.Windows.Forms.MenuItem();
            this.PwCopyTextMenu = new System.Windows.Forms.MenuItem();
            this.PwPasteMenu = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.PwAddMarkMenu = new System.Windows.Forms.MenuItem();
            this.PwDelMarksMenu = new System.Windows.Forms.MenuItem();
            this.PwDelMarksSeperatorMenu = new System.Windows.Forms.MenuItem();
            this.PwSendToBackMenu = new System.Windows.Forms.MenuItem();
            this.PwViewMenu = new System.Windows.Forms.MenuItem();
            this.PwSmallFont = new System.Windows.Forms.MenuItem();
            this.PwLargeFontMenu = new System.Windows.Forms.MenuItem();
            this.menuItem29 = new System.Windows.Forms.MenuItem();
            this.PwProToolbarMenu = new System.Windows.Forms.MenuItem();
            this.PwCursorBarMenu = new System.Windows.Forms.MenuItem();
            this.menuItem32 = new System.Windows.Forms.MenuItem();
            this.menuItem36 = new System.Windows.Forms.MenuItem();
            this.PwPropMenu = new System.Windows.Forms.MenuItem();
            this.PwDataMenu = new System.Windows.Forms.MenuItem();
            this.PwGoToMenu = new System.Windows.Forms.MenuItem();
            this.menuItem40 = new System.Windows.Forms.MenuItem();
            this.PwSearchForwardMenu = new System.Windows.Forms.MenuItem();
            this.PwSearchBackMenu = new System.Windows.Forms.MenuItem();
            this.PwSearchMenu = new System.Windows.Forms.MenuItem();
            this.menuItem44 = new System.Windows.Forms.MenuItem();
            this.PwFilterSetupMenu = new System.Windows.Forms.MenuItem();
            this.menuItem46 = new System.Windows.Forms.MenuItem();
            this.PwSelStkMenu = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.m_cPwExportDataMenuItem = new System.Windows.Forms.MenuItem();
            this.PwLockWndMenu = new System.Windows.Forms.MenuItem();
            this.menuItem34 = new System.Windows.Forms.MenuItem();
            this.m_cPwMarkCxtMenu = new System.Windows.Forms.ContextMenu();
            this.m_cPwGotoMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.m_cPwCutMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwCopyMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwPasteMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPwDeleteMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.m_cPwSendToBackCxtMenu = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.m_cPwPropMarkCxtMenu = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.PwDomainUpDown1 = new ProtocolWindow.Model.PwDomainControl();
            this.PwDomainUpDown2 = new ProtocolWindow.Model.PwDomainControl();
            this.PwDomainUpDown3 = new ProtocolWindow.Model.PwDomainControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_cPwGridDeleteColumnCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwGridSeperator1CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cpwGridSearchFwdCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cpwGridSearchBackCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cpwGridSearchCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwGridSeperator2CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cpwGridFilterCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwGridSeperator3CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cpwGridSelectStackCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPwGridSeperator4CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cpwGridPropertiesCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.PwPacketViewPanel.SuspendLayout();
            this.PwHexViewPanel.SuspendLayout();
            this.PwDecodeViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axMultiColTreeCtrl1)).BeginInit();
            this.SuspendLayout();
            this.gridHexView.ColumnHeaderStyle = GridViewControl.ColumnHeaderStyles.Plain;
            this.gridHexView.ContextMenu = this.m_cPwHexViewContextMenu;
            this.gridHexView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHexView.Location = new System.Drawing.Point(0, 18);
            this.gridHexView.MarkBitmap = null;
            this.gridHexView.Name = "gridHexView";
            this.gridHexView.OwnerData = false;
            this.gridHexView.Selection = GridViewControl.GridSelectionModes.NoSelection;
            this.gridHexView.ShowGridLines = true;
            this.gridHexView.ShowHorizontalGridLines = false;
            this.gridHexView.ShowVerticalGridLines = true;
            this.gridHexView.Size = new System.Drawing.Size(537, 19);
            this.gridHexView.TabIndex = 3;
            this.gridHexView.Enter += new System.EventHandler(this.gridHexView_Enter);
            this.m_cPwHexViewContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                    this.m_cPwHexCxtMenu,
                                                                                                    this.m_cPwAsciiCxtMenu,
                                                                                                    this.m_cPwHexAsciiCxtMenu,
                                                                                                    this.m_cPwBinaryCxtMenu,
                                                                                                    this.m_cPwBinarySeperatorMenuItem,
                                                                                                    this.m_cPwFilterHexViewCxtMenuItem,
                                                                                                    this.m_cPwFilterSeperatorHexViewCxtMenuItem,
                                                                                                    this.m_cPwSearchForHexViewCxtMenuItem,
                                                                                                    this.m_cPwSearchBackHexViewCxtMenuItem,
                                                                                                    this.m_cPwSearchHexViewCxtMenuItem,
                                                                                                    this.m_cPwSearchSeperatorHexViewCxtMenuItem,
                                                                                                    this.m_cPwSelectStackHexViewCxtMenuItem,
                                                                                                    this.m_cPwSelectStackSeperatorHexViewCxtMenuItem,
                                                                                                    this.m_cPwExportHexViewCxtMenuItem,
                                                                                                    this.m_cPwExportSeperatorHexViewCxtMenuItem,
                                                                                                    this.m_cPwPropertiesHexCxtMenuItem});
            this.m_cPwHexCxtMenu.Checked = false;
            this.m_cPwHexCxtMenu.Index = 0;
            this.m_cPwHexCxtMenu.Text = "HEX";
            this.m_cPwHexCxtMenu.Click += new System.EventHandler(this.m_cPwHexCxtMenu_Click);
            this.m_cPwAsciiCxtMenu.Checked = false;
            this.m_cPwAsciiCxtMenu.Index = 1;
            this.m_cPwAsciiCxtMenu.Text = "ASCII";
            this.m_cPwAsciiCxtMenu.Click += new System.EventHandler(this.m_cPwAsciiCxtMenu_Click);
            this.m_cPwHexAsciiCxtMenu.Checked = true;
            this.m_cPwHexAsciiCxtMenu.Index = 2;
            this.m_cPwHexAsciiCxtMenu.Text = "HEX + ASCII";
            this.m_cPwHexAsciiCxtMenu.Click += new System.EventHandler(this.m_cPwHexAsciiCxtMenu_Click);
            this.m_cPwBinaryCxtMenu.Checked = false;
            this.m_cPwBinaryCxtMenu.Index = 3;
            this.m_cPwBinaryCxtMenu.Text = "BINARY";
            this.m_cPwBinaryCxtMenu.Click += new System.EventHandler(this.m_cPwBinaryCxtMenu_Click);
            this.m_cPwBinarySeperatorMenuItem.Index = 4;
            this.m_cPwBinarySeperatorMenuItem.Text = "-";
            this.m_cPwFilterHexViewCxtMenuItem.Index = 5;
            this.m_cPwFilterHexViewCxtMenuItem.Text = "Filter Setup...";
            this.m_cPwFilterHexViewCxtMenuItem.Click += new System.EventHandler(this.m_cPwFilterHexViewCxtMenuItem_Click);
            this.m_cPwFilterSeperatorHexViewCxtMenuItem.Index = 6;
            this.m_cPwFilterSeperatorHexViewCxtMenuItem.Text = "-";
            this.m_cPwSearchForHexViewCxtMenuItem.Index = 7;
            this.m_cPwSearchForHexViewCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.m_cPwSearchForHexViewCxtMenuItem.Text = "Search Forward";
            this.m_cPwSearchForHexViewCxtMenuItem.Click += new System.EventHandler(this.m_cPwSearchForHexViewCxtMenuItem_Click);
            this.m_cPwSearchBackHexViewCxtMenuItem.Index = 8;
            this.m_cPwSearchBackHexViewCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            this.m_cPwSearchBackHexViewCxtMenuItem.Text = "Search Backward";
            this.m_cPwSearchBackHexViewCxtMenuItem.Click += new System.EventHandler(this.m_cPwSearchBackHexViewCxtMenuItem_Click);
            this.m_cPwSearchHexViewCxtMenuItem.Index = 9;
            this.m_cPwSearchHexViewCxtMenuItem.Text = "Define Search...";
            this.m_cPwSearchHexViewCxtMenuItem.Click += new System.EventHandler(this.m_cPwSearchHexViewCxtMenuItem_Click);
            this.m_cPwSearchSeperatorHexViewCxtMenuItem.Index = 10;
            this.m_cPwSearchSeperatorHexViewCxtMenuItem.Text = "-";
            this.m_cPwSelectStackHexViewCxtMenuItem.Index = 11;
            this.m_cPwSelectStackHexViewCxtMenuItem.Text = "Select Stack...";
            this.m_cPwSelectStackHexViewCxtMenuItem.Click += new System.EventHandler(this.m_cPwSelectStackHexViewCxtMenuItem_Click);
            this.m_cPwSelectStackSeperatorHexViewCxtMenuItem.Index = 12;
            this.m_cPwSelectStackSeperatorHexViewCxtMenuItem.Text = "-";
            this.m_cPwExportHexViewCxtMenuItem.Enabled = false;
            this.m_cPwExportHexViewCxtMenuItem.Index = 13;
            this.m_cPwExportHexViewCxtMenuItem.Text = "Export...";
            this.m_cPwExportHexViewCxtMenuItem.Click += new System.EventHandler(this.m_cPwExportHexViewCxtMenuItem_Click);
            this.m_cPwExportSeperatorHexViewCxtMenuItem.Index = 14;
            this.m_cPwExportSeperatorHexViewCxtMenuItem.Text = "-";
            this.m_cPwPropertiesHexCxtMenuItem.Index = 15;
            this.m_cPwPropertiesHexCxtMenuItem.Text = "Properties...";
            this.m_cPwPropertiesHexCxtMenuItem.Click += new System.EventHandler(this.m_cPwPropertiesHexCxtMenuItem_Click);
            this.m_cPwToolBar.AutoSize = false;
            this.m_cPwToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                            this.m_cSelectStackToolBarBtn,
                                                                                            this.m_cSelectStackSeperatorToolBarBtn,
                                                                                            this.m_cAddmarkToolBarBtn,
                                                                                            this.m_cAddMarkSeperatorToolBarBtn,
                                                                                            this.m_cCutToolBarBtn,
                                                                                            this.m_cCopyToolBarBtn,
                                                                                            this.m_cPasteToolBarBtn,
                                                                                            this.m_cPasteSeperatorToolBarBtn,
                                                                                            this.m_cGoToToolBarBtn,
                                                                                            this.m_cPropertiesToolBarBtn,
                                                                                            this.m_cPropertiesSeperatorToolBarBtn,
                                                                                            this.m_cSmallFntToolBarBtn,
                                                                                            this.m_cLargeFontToolBarBtn,
                                                                                            this.m_cLargeFontSeperatorToolBarBtn,
                                                                                            this.m_cFilterSetupToolBarBtn,
                                                                                            this.m_cFilterSeperatorToolBarBtn,
                                                                                            this.m_cSearchBackToolBarBtn,
                                                                                            this.m_cDefineSearchToolBarBtn,
                                                                                            this.m_cSearchFwdToolBarBtn,
                                                                                            this.m_cSearchSeperatorToolBarBtn,
                                                                                            this.m_cMaxDecodeViewToolBarBtn,
                                                                                            this.m_cMinPacketViewToolBarBtn,
                                                                                            this.m_cMinDecodeViewToolBarBtn,
                                                                                            this.m_cMinHexViewToolBarBtn});
            this.m_cPwToolBar.DropDownArrows = true;
            this.m_cPwToolBar.ImageList = this.PwMainWindowImageList;
            this.m_cPwToolBar.Name = "m_cPwToolBar";
            this.m_cPwToolBar.ShowToolTips = true;
            this.m_cPwToolBar.Size = new System.Drawing.Size(541, 28);
            this.m_cPwToolBar.TabIndex = 1;
            this.m_cPwToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.m_cPwToolBar_ButtonClick);
            this.m_cSelectStackToolBarBtn.ImageIndex = 23;
            this.m_cSelectStackToolBarBtn.ToolTipText = "Select Stack";
            this.m_cSelectStackSeperatorToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_cAddmarkToolBarBtn.ImageIndex = 10;
            this.m_cAddmarkToolBarBtn.ToolTipText = "Add Mark";
            this.m_cAddMarkSeperatorToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_cCutToolBarBtn.Enabled = false;
            this.m_cCutToolBarBtn.ImageIndex = 12;
            this.m_cCutToolBarBtn.ToolTipText = "Cut";
            this.m_cCopyToolBarBtn.Enabled = false;
            this.m_cCopyToolBarBtn.ImageIndex = 11;
            this.m_cCopyToolBarBtn.ToolTipText = "Copy";
            this.m_cPasteToolBarBtn.Enabled = false;
            this.m_cPasteToolBarBtn.ImageIndex = 13;
            this.m_cPasteToolBarBtn.ToolTipText = "Paste";
            this.m_cPasteSeperatorToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_cGoToToolBarBtn.ImageIndex = 4;
            this.m_cGoToToolBarBtn.ToolTipText = "Go To";
            this.m_cPropertiesToolBarBtn.ImageIndex = 5;
            this.m_cPropertiesToolBarBtn.ToolTipText = "Properties";
            this.m_cPropertiesSeperatorToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_cSmallFntToolBarBtn.ImageIndex = 2;
            this.m_cSmallFntToolBarBtn.ToolTipText = "Smaller Font";
            this.m_cLargeFontToolBarBtn.ImageIndex = 14;
            this.m_cLargeFontToolBarBtn.ToolTipText = "Larger Font";
            this.m_cLargeFontSeperatorToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_cFilterSetupToolBarBtn.Enabled = false;
            this.m_cFilterSetupToolBarBtn.ImageIndex = 24;
            this.m_cFilterSetupToolBarBtn.ToolTipText = "Filter Setup";
            this.m_cFilterSeperatorToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_cSearchBackToolBarBtn.Enabled = false;
            this.m_cSearchBackToolBarBtn.ImageIndex = 8;
            this.m_cSearchBackToolBarBtn.ToolTipText = "Search Backward";
            this.m_cDefineSearchToolBarBtn.Enabled = false;
            this.m_cDefineSearchToolBarBtn.ImageIndex = 7;
            this.m_cDefineSearchToolBarBtn.ToolTipText = "Define Search";
            this.m_cSearchFwdToolBarBtn.Enabled = false;
            this.m_cSearchFwdToolBarBtn.ImageIndex = 9;
            this.m_cSearchFwdToolBarBtn.ToolTipText = "Search Forward";
            this.m_cSearchSeperatorToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_cMaxDecodeViewToolBarBtn.ImageIndex = 15;
            this.m_cMaxDecodeViewToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.m_cMaxDecodeViewToolBarBtn.ToolTipText = "Maximize Decode View";
            this.m_cMinPacketViewToolBarBtn.ImageIndex = 16;
            this.m_cMinPacketViewToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.m_cMinPacketViewToolBarBtn.ToolTipText = "Minimize Packet View";
            this.m_cMinDecodeViewToolBarBtn.ImageIndex = 17;
            this.m_cMinDecodeViewToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.m_cMinDecodeViewToolBarBtn.ToolTipText = "Minimize Decode View";
            this.m_cMinHexViewToolBarBtn.ImageIndex = 18;
            this.m_cMinHexViewToolBarBtn.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.m_cMinHexViewToolBarBtn.ToolTipText = "Minimize Hex View";
            this.PwMainWindowImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.PwMainWindowImageList.ImageSize = new System.Drawing.Size(16, 15);
            this.PwMainWindowImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PwMainWindowImageList.ImageStream")));
            this.PwMainWindowImageList.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(211)), ((System.Byte)(206)));
            this.m_cSeperatorToolBarBtn2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_cSeperatorToolBarBtn4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.PwCursorToolBar.AutoSize = false;
            this.PwCursorToolBar.DropDownArrows = true;
            this.PwCursorToolBar.Location = new System.Drawing.Point(0, 28);
            this.PwCursorToolBar.Name = "PwCursorToolBar";
            this.PwCursorToolBar.ShowToolTips = true;
            this.PwCursorToolBar.Size = new System.Drawing.Size(541, 30);
            this.PwCursorToolBar.TabIndex = 2;
            this.m_cC1Label.Location = new System.Drawing.Point(8, 37);
            this.m_cC1Label.Name = "m_cC1Label";
            this.m_cC1Label.Size = new System.Drawing.Size(28, 12);
            this.m_cC1Label.TabIndex = 4;
            this.m_cC1Label.Text = "C1:";
            this.m_cC2Label.Location = new System.Drawing.Point(137, 37);
            this.m_cC2Label.Name = "m_cC2Label";
            this.m_cC2Label.Size = new System.Drawing.Size(28, 12);
            this.m_cC2Label.TabIndex = 7;
            this.m_cC2Label.Text = "C2:";
            this.m_cDeltaTimeLabel.Location = new System.Drawing.Point(260, 36);
            this.m_cDeltaTimeLabel.Name = "m_cDeltaTimeLabel";
            this.m_cDeltaTimeLabel.Size = new System.Drawing.Size(74, 12);
            this.m_cDeltaTimeLabel.TabIndex = 10;
            this.m_cDeltaTimeLabel.Text = "Delta Time:";
            this.m_cSampleRangesLabel.Location = new System.Drawing.Point(560, 34);
            this.m_cSampleRangesLabel.Name = "m_cSampleRangesLabel";
            this.m_cSampleRangesLabel.Size = new System.Drawing.Size(300, 12);
            this.m_cSampleRangesLabel.TabIndex = 10;
            this.m_cLockDeltaTimeCheckBox.Location = new System.Drawing.Point(430, 34);
            this.m_cLockDeltaTimeCheckBox.Name = "m_cLockDeltaTimeCheckBox";
            this.m_cLockDeltaTimeCheckBox.Size = new System.Drawing.Size(120, 16);
            this.m_cLockDeltaTimeCheckBox.TabIndex = 19;
            this.m_cLockDeltaTimeCheckBox.Text = "Lock Delta Time";
            this.m_cLockDeltaTimeCheckBox.CheckedChanged += new System.EventHandler(this.m_cLockDeltaTimeCheckBox_CheckedChanged);
            this.PwPacketViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.PwPacketViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PwPacketViewPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this.m_cPwLeftMarkBarCtrl,
                                                                                            this.gridPacView,
                                                                                            this.m_cPacketViewTitleLabel,
                                                                                            this.m_cPwRightMarkBarCtrl});
            this.PwPacketViewPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PwPacketViewPanel.Location = new System.Drawing.Point(0, 58);
            this.PwPacketViewPanel.Name = "PwPacketViewPanel";
            this.PwPacketViewPanel.Size = new System.Drawing.Size(541, 112);
            this.PwPacketViewPanel.TabIndex = 8;
            this.PwPacketViewPanel.Enter += new System.EventHandler(this.PwPacketViewPanel_Enter);
            this.PwPacketViewPanel.Resize += new System.EventHandler(this.PwPacketViewPanel_Resize);
            this.m_cPwLeftMarkBarCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.m_cPwLeftMarkBarCtrl.BarOrientation = Marks.Orientation.Vertical;
            this.m_cPwLeftMarkBarCtrl.BarSize = new System.Drawing.Rectangle(10, 2, 10, 81);
            this.m_cPwLeftMarkBarCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_cPwLeftMarkBarCtrl.DataAreaOffset = 0;
            this.m_cPwLeftMarkBarCtrl.DataAreaWidth = 91;
            this.m_cPwLeftMarkBarCtrl.DisplayCtrl = this.gridPacView;
            this.m_cPwLeftMarkBarCtrl.DisplayCtrlMarkBitmap = ((System.Drawing.Bitmap)(resources.GetObject("m_cPwLeftMarkBarCtrl.DisplayCtrlMarkBitmap")));
            this.m_cPwLeftMarkBarCtrl.HairlineAlignment = Marks.HairlineAlign.Top;
            this.m_cPwLeftMarkBarCtrl.Location = new System.Drawing.Point(0, 18);
            this.m_cPwLeftMarkBarCtrl.MarkBarStyle = Marks.MarkBarStyles.Left;
            this.m_cPwLeftMarkBarCtrl.MarkPointerAlignment = Marks.MarkPointerAlign.Center;
            this.m_cPwLeftMarkBarCtrl.Name = "m_cPwLeftMarkBarCtrl";
            this.m_cPwLeftMarkBarCtrl.ReverseBar = false;
            this.m_cPwLeftMarkBarCtrl.Sensitivity = 10;
            this.m_cPwLeftMarkBarCtrl.Size = new System.Drawing.Size(22, 91);
            this.m_cPwLeftMarkBarCtrl.SkipRegionWidth = 0;
            this.m_cPwLeftMarkBarCtrl.TabIndex = 12;
            this.m_cPwLeftMarkBarCtrl.MarkSelect += new Marks.MarkBar.MarkEventHandler(this.m_cPwLeftMarkBarCtrl_MarkSelect);
            this.m_cPwLeftMarkBarCtrl.MarkDrag += new Marks.MarkBar.MarkEventHandler(this.m_cPwLeftMarkBarCtrl_MarkDrag);
            this.m_cPwLeftMarkBarCtrl.MarkDoubleClick += new Marks.MarkBar.MarkEventHandler(this.m_cPwLeftMarkBarCtrl_DoubleClick);
            this.m_cPwLeftMarkBarCtrl.OnUpdateDisplayCtrl += new System.EventHandler(this.m_cPwLeftMarkBarCtrl_OnUpdateDisplayCtrl);
            this.m_cPwLeftMarkBarCtrl.MarkRightClick += new Marks.MarkBar.MarkEventHandler(this.m_cPwLeftMarkBarCtrl_MarkRightClick);
            this.m_cPwLeftMarkBarCtrl.MarkBarUpScroll += new System.EventHandler(this.m_cPwLeftMarkBarCtrl_MarkBarUpScroll);
            this.m_cPwLeftMarkBarCtrl.MarkBarDownScroll += new System.EventHandler(this.m_cPwLeftMarkBarCtrl_MarkBarDownScroll);
            this.gridPacView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPacView.ColumnHeaderStyle = GridViewControl.ColumnHeaderStyles.Plain;
            this.gridPacView.ContextMenu = this.m_cPwPacketViewContextMenu;
            this.gridPacView.Location = new System.Drawing.Point(22, 19);
            this.gridPacView.MarkBitmap = null;
            this.gridPacView.Name = "gridPacView";
            this.gridPacView.OwnerData = true;
            this.gridPacView.Selection = GridViewControl.GridSelectionModes.SingleSelection;
            this.gridPacView.ShowGridLines = false;
            this.gridPacView.ShowHorizontalGridLines = false;
            this.gridPacView.ShowVerticalGridLines = true;
            this.gridPacView.Size = new System.Drawing.Size(485, 89);
            this.gridPacView.TabIndex = 10;
            this.gridPacView.OnSelectedIndexChanged += new System.EventHandler(this.gridPacView_OnSelectedIndexChanged);
            this.gridPacView.OnVScrollSmallDec += new System.EventHandler(this.gridPacView_OnVScrollSmallDec);
            this.gridPacView.OnVScrollSmallInc += new System.EventHandler(this.gridPacView_OnVScrollSmallInc);
            this.gridPacView.OnColumnHeaderClick += new System.EventHandler(this.gridPacView_OnColumnHeaderClick);
            this.gridPacView.OnColumnHeaderRightClick += new System.Windows.Forms.MouseEventHandler(this.gridPacView_OnColumnHeaderRightClick);
            this.gridPacView.OnGetDispInfo += new System.EventHandler(this.gridPacView_OnGetDispInfo);
            this.gridPacView.OnColumnHeaderDblClick += new System.EventHandler(this.gridPacView_OnColumnHeaderDblClick);
            this.gridPacView.OnVScrollValueChanged += new System.EventHandler(this.gridPacView_OnVScrollValueChanged);
            this.gridPacView.OnColumnHeaderResize += new System.EventHandler(this.gridPacView_OnColumnHeaderResize);
            this.gridPacView.OnVScrollBarValueChanged += new System.EventHandler(this.gridPacView_OnVScrollBarValueChanged);
            this.gridPacView.OnColumnWidthChanged += new System.EventHandler(this.gridPacView_OnColumnWidthChanged);
            this.gridPacView.Enter += new System.EventHandler(this.gridPacView_Enter);
            this.gridPacView.OnGetMarkInfo += new GridViewControl.Grid.MarkInfoEventHandler(this.gridPacView_OnGetMarkInfo);
            this.gridPacView.OnGetMarkCount += new GridViewControl.Grid.MarkInfoEventHandler(this.gridPacView_OnGetMarkCount);
            this.gridPacView.OnRightClick += new System.Windows.Forms.MouseEventHandler(this.gridPacView_OnRightClick);
            this.m_cPwPacketViewContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                       this.m_cPwGoToCxtMenu,
                                                                                                       this.menuItem2,
                                                                                                       this.m_cPwAddMarkCxtMenu,
                                                                                                       this.menuItem4,
                                                                                                       this.m_cpwMoveCur1CxtMenu,
                                                                                                       this.m_cpwMoveCur2CxtMenu,
                                                                                                       this.m_cPwMoveSelMarkCxtMenu,
                                                                                                       this.menuItem9,
                                                                                                       this.m_cPwFilterSetupCxtMenu,
                                                                                                       this.menuItem12,
                                                                                                       this.m_cPwSearchForCxtMenu,
                                                                                                       this.m_cPwSearchBackCxtMenu,
                                                                                                       this.m_cPwDefineSearchCxtMenu,
                                                                                                       this.menuItem16,
                                                                                                       this.m_cPwSelStackCxtMenu,
                                                                                                       this.menuItem18,
                                                                                                       this.m_cPwExportCxtMenu,
                                                                                                       this.m_cPwExpPropSeperatormenuItem,
                                                                                                       this.m_cPwPropertiesCxtMenu});
            this.m_cPwGoToCxtMenu.Index = 0;
            this.m_cPwGoToCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            this.m_cPwGoToCxtMenu.Text = "Go To...";
            this.m_cPwGoToCxtMenu.Click += new System.EventHandler(this.m_cPwGoToCxtMenu_Click);
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            this.m_cPwAddMarkCxtMenu.Index = 2;
            this.m_cPwAddMarkCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlK;
            this.m_cPwAddMarkCxtMenu.Text = "Add Mark Here";
            this.m_cPwAddMarkCxtMenu.Click += new System.EventHandler(this.m_cPwAddMarkCxtMenu_Click);
            this.menuItem4.Index = 3;
            this.menuItem4.Text = "-";
            this.m_cpwMoveCur1CxtMenu.Enabled = false;
            this.m_cpwMoveCur1CxtMenu.Index = 4;
            this.m_cpwMoveCur1CxtMenu.Text = "Move Cursor 1 Here";
            this.m_cpwMoveCur1CxtMenu.Click += new System.EventHandler(this.m_cpwMoveCur1CxtMenu_Click);
            this.m_cpwMoveCur2CxtMenu.Enabled = false;
            this.m_cpwMoveCur2CxtMenu.Index = 5;
            this.m_cpwMoveCur2CxtMenu.Text = "Move Cursor 2 Here";
            this.m_cpwMoveCur2CxtMenu.Click += new System.EventHandler(this.m_cpwMoveCur2CxtMenu_Click);
            this.m_cPwMoveSelMarkCxtMenu.Enabled = false;
            this.m_cPwMoveSelMarkCxtMenu.Index = 6;
            this.m_cPwMoveSelMarkCxtMenu.Text = "Move Selected Mark Here";
            this.m_cPwMoveSelMarkCxtMenu.Click += new System.EventHandler(this.m_cPwMoveSelMarkCxtMenu_Click);
            this.menuItem9.Index = 7;
            this.menuItem9.Text = "-";
            this.m_cPwFilterSetupCxtMenu.Enabled = false;
            this.m_cPwFilterSetupCxtMenu.Index = 8;
            this.m_cPwFilterSetupCxtMenu.Text = "Filter Setup...";
            this.m_cPwFilterSetupCxtMenu.Click += new System.EventHandler(this.m_cPwFilterSetupCxtMenu_Click);
            this.menuItem12.Index = 9;
            this.menuItem12.Text = "-";
            this.m_cPwSearchForCxtMenu.Enabled = false;
            this.m_cPwSearchForCxtMenu.Index = 10;
            this.m_cPwSearchForCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.m_cPwSearchForCxtMenu.Text = "Search Forward";
            this.m_cPwSearchForCxtMenu.Click += new System.EventHandler(this.m_cPwSearchForCxtMenu_Click);
            this.m_cPwSearchBackCxtMenu.Enabled = false;
            this.m_cPwSearchBackCxtMenu.Index = 11;
            this.m_cPwSearchBackCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            this.m_cPwSearchBackCxtMenu.Text = "Search Backward";
            this.m_cPwSearchBackCxtMenu.Click += new System.EventHandler(this.m_cPwSearchBackCxtMenu_Click);
            this.m_cPwDefineSearchCxtMenu.Index = 12;
            this.m_cPwDefineSearchCxtMenu.Text = "Define Search...";
            this.m_cPwDefineSearchCxtMenu.Click += new System.EventHandler(this.m_cPwDefineSearchCxtMenu_Click);
            this.menuItem16.Index = 13;
            this.menuItem16.Text = "-";
            this.m_cPwSelStackCxtMenu.Index = 14;
            this.m_cPwSelStackCxtMenu.Text = "Select Stack...";
            this.m_cPwSelStackCxtMenu.Click += new System.EventHandler(this.m_cPwSelStackCxtMenu_Click);
            this.menuItem18.Index = 15;
            this.menuItem18.Text = "-";
            this.m_cPwExportCxtMenu.Enabled = false;
            this.m_cPwExportCxtMenu.Index = 16;
            this.m_cPwExportCxtMenu.Text = "Export...";
            this.m_cPwExportCxtMenu.Click += new System.EventHandler(this.m_cPwExportCxtMenu_Click);
            this.m_cPwExpPropSeperatormenuItem.Index = 17;
            this.m_cPwExpPropSeperatormenuItem.Text = "-";
            this.m_cPwPropertiesCxtMenu.Index = 18;
            this.m_cPwPropertiesCxtMenu.Text = "Properties...";
            this.m_cPwPropertiesCxtMenu.Click += new System.EventHandler(this.m_cPwPropertiesCxtMenu_Click);
            this.m_cPacketViewTitleLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.m_cPacketViewTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cPacketViewTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.471698F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_cPacketViewTitleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_cPacketViewTitleLabel.Location = new System.Drawing.Point(1, 1);
            this.m_cPacketViewTitleLabel.Name = "m_cPacketViewTitleLabel";
            this.m_cPacketViewTitleLabel.Size = new System.Drawing.Size(1000, 18);
            this.m_cPacketViewTitleLabel.TabIndex = 8;
            this.m_cPacketViewTitleLabel.Text = "Packet View";
            this.m_cPacketViewTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_cPwRightMarkBarCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                            | System.Windows.Forms.AnchorStyles.Bottom)));
            this.m_cPwRightMarkBarCtrl.BarOrientation = Marks.Orientation.Vertical;
            this.m_cPwRightMarkBarCtrl.BarSize = new System.Drawing.Rectangle(10, 2, 10, 79);
            this.m_cPwRightMarkBarCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_cPwRightMarkBarCtrl.DataAreaOffset = 0;
            this.m_cPwRightMarkBarCtrl.DataAreaWidth = 89;
            this.m_cPwRightMarkBarCtrl.DisplayCtrl = null;
            this.m_cPwRightMarkBarCtrl.DisplayCtrlMarkBitmap = null;
            this.m_cPwRightMarkBarCtrl.HairlineAlignment = Marks.HairlineAlign.Top;
            this.m_cPwRightMarkBarCtrl.Location = new System.Drawing.Point(516, 18);
            this.m_cPwRightMarkBarCtrl.MarkBarStyle = Marks.MarkBarStyles.Right;
            this.m_cPwRightMarkBarCtrl.MarkPointerAlignment = Marks.MarkPointerAlign.Center;
            this.m_cPwRightMarkBarCtrl.Name = "m_cPwRightMarkBarCtrl";
            this.m_cPwRightMarkBarCtrl.ReverseBar = false;
            this.m_cPwRightMarkBarCtrl.Sensitivity = 10;
            this.m_cPwRightMarkBarCtrl.Size = new System.Drawing.Size(21, 89);
            this.m_cPwRightMarkBarCtrl.SkipRegionWidth = 0;
            this.m_cPwRightMarkBarCtrl.TabIndex = 0;
            this.m_cPwRightMarkBarCtrl.MarkSelect += new Marks.MarkBar.MarkEventHandler(this.m_cPwRightMarkBarCtrl_MarkSelect);
            this.m_cPwRightMarkBarCtrl.MarkBarClick += new Marks.MarkBar.MarkEventHandler(this.m_cPwRightMarkBarCtrl_MarkBarClick);
            this.m_cPwRightMarkBarCtrl.MarkRightClick += new Marks.MarkBar.MarkEventHandler(this.m_cPwRightMarkBarCtrl_MarkRightClick);
            this.m_cPwRightMarkBarCtrl.MarkDoubleClick += new Marks.MarkBar.MarkEventHandler(this.m_cPwRightMarkBarCtrl_DoubleClick);
            this.m_cPwRightMarkBarCtrl.OnUpdateDisplayCtrl += new System.EventHandler(this.m_cPwRightMarkBarCtrl_OnUpdateDisplayCtrl);
            this.m_cPwRightMarkBarCtrl.MarkDrag += new Marks.MarkBar.MarkEventHandler(this.m_cPwRightMarkBarCtrl_MarkDrag);
            this.m_cPwDecViewCxtMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                this.m_cPwDecViewGotoCxtMenu,
                                                                                                this.menuItem3,
                                                                                                this.m_cPwDecViewAddMarkCxtMenu,
                                                                                                this.menuItem6,
                                                                                                this.m_cPwDecViewMvCur1CxtMenu,
                                                                                                this.m_cPwDecViewMvCur2CxtMenu,
                                                                                                this.m_cPwDecViewMvSelMarkCxtMenu,
                                                                                                this.menuItem13,
                                                                                                this.m_cPwDecViewFilterSetupCxtMenu,
                                                                                                this.menuItem17,
                                                                                                this.m_cDecViewSearchForCxtMenu,
                                                                                                this.m_cDecViewSearchBackCxtMenu,
                                                                                                this.m_cDecViewSearchCxtMenu,
                                                                                                this.menuItem22,
                                                                                                this.m_cPwDecViewSelStkCxtMenu,
                                                                                                this.menuItem24,
                                                                                                this.m_cPwDecViewExportCxtMenu,
                                                                                                this.m_cPwDecViewExportSeperatorCxtMenu,
                                                                                                this.m_cPwDecViewPropCxtMenu});
            this.m_cPwDecViewGotoCxtMenu.Enabled = false;
            this.m_cPwDecViewGotoCxtMenu.Index = 0;
            this.m_cPwDecViewGotoCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            this.m_cPwDecViewGotoCxtMenu.Text = "Go To...";
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            this.m_cPwDecViewAddMarkCxtMenu.Enabled = false;
            this.m_cPwDecViewAddMarkCxtMenu.Index = 2;
            this.m_cPwDecViewAddMarkCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlK;
            this.m_cPwDecViewAddMarkCxtMenu.Text = "Add Mark Here";
            this.menuItem6.Index = 3;
            this.menuItem6.Text = "-";
            this.m_cPwDecViewMvCur1CxtMenu.Enabled = false;
            this.m_cPwDecViewMvCur1CxtMenu.Index = 4;
            this.m_cPwDecViewMvCur1CxtMenu.Text = "Move Cursor 1 Here";
            this.m_cPwDecViewMvCur2CxtMenu.Enabled = false;
            this.m_cPwDecViewMvCur2CxtMenu.Index = 5;
            this.m_cPwDecViewMvCur2CxtMenu.Text = "Move Cursor 2 Here";
            this.m_cPwDecViewMvSelMarkCxtMenu.Enabled = false;
            this.m_cPwDecViewMvSelMarkCxtMenu.Index = 6;
            this.m_cPwDecViewMvSelMarkCxtMenu.Text = "Move Selected Mark Here";
            this.menuItem13.Index = 7;
            this.menuItem13.Text = "-";
            this.m_cPwDecViewFilterSetupCxtMenu.Index = 8;
            this.m_cPwDecViewFilterSetupCxtMenu.Text = "Filter Setup...";
            this.m_cPwDecViewFilterSetupCxtMenu.Click += new System.EventHandler(this.m_cPwDecViewFilterSetupCxtMenu_Click);
            this.menuItem17.Index = 9;
            this.menuItem17.Text = "-";
            this.m_cDecViewSearchForCxtMenu.Index = 10;
            this.m_cDecViewSearchForCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.m_cDecViewSearchForCxtMenu.Text = "Search Forward";
            this.m_cDecViewSearchForCxtMenu.Click += new System.EventHandler(this.m_cDecViewSearchForCxtMenu_Click);
            this.m_cDecViewSearchBackCxtMenu.Index = 11;
            this.m_cDecViewSearchBackCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            this.m_cDecViewSearchBackCxtMenu.Text = "Search Backward";
            this.m_cDecViewSearchBackCxtMenu.Click += new System.EventHandler(this.m_cDecViewSearchBackCxtMenuu_Click);
            this.m_cDecViewSearchCxtMenu.Index = 12;
            this.m_cDecViewSearchCxtMenu.Text = "Define Search...";
            this.m_cDecViewSearchCxtMenu.Click += new System.EventHandler(this.m_cDecViewSearchCxtMenu_Click);
            this.menuItem22.Index = 13;
            this.menuItem22.Text = "-";
            this.m_cPwDecViewSelStkCxtMenu.Index = 14;
            this.m_cPwDecViewSelStkCxtMenu.Text = "Select Stack...";
            this.m_cPwDecViewSelStkCxtMenu.Click += new System.EventHandler(this.m_cPwDecViewSelStkCxtMenu_Click);
            this.menuItem24.Index = 15;
            this.menuItem24.Text = "-";
            this.m_cPwDecViewExportCxtMenu.Enabled = false;
            this.m_cPwDecViewExportCxtMenu.Index = 16;
            this.m_cPwDecViewExportCxtMenu.Text = "Export...";
            this.m_cPwDecViewExportCxtMenu.Click += new System.EventHandler(this.m_cPwDecViewExportCxtMenu_Click);
            this.m_cPwDecViewExportSeperatorCxtMenu.Index = 17;
            this.m_cPwDecViewExportSeperatorCxtMenu.Text = "-";
            this.m_cPwDecViewPropCxtMenu.Index = 18;
            this.m_cPwDecViewPropCxtMenu.Text = "Properties...";
            this.m_cPwDecViewPropCxtMenu.Click += new System.EventHandler(this.m_cPwDecViewPropCxtMenu_Click);
            this.m_cPwColSetupCxtMenu.Index = -1;
            this.m_cPwColSetupCxtMenu.Text = "";
            this.m_cPacketViewTextBox.Name = "m_cPacketViewTextBox";
            this.m_cPacketViewTextBox.TabIndex = 0;
            this.m_cPacketViewTextBox.Text = "";
            this.m_cPwGridColHdrCxtmenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                 this.m_cpwGridSearchFwdCxtMenuItem,
                                                                                                 this.m_cpwGridSearchBackCxtMenuItem,
                                                                                                 this.m_cpwGridSearchCxtMenuItem,
                                                                                                 this.m_cPwGridSeperator2CxtMenuItem,
                                                                                                 this.m_cpwGridFilterCxtMenuItem,
                                                                                                 this.m_cPwGridSeperator3CxtMenuItem,
                                                                                                 this.m_cpwGridSelectStackCxtMenuItem,
                                                                                                 this.m_cPwGridSeperator4CxtMenuItem,
                                                                                                 this.m_cpwGridPropertiesCxtMenuItem});
            this.m_cPwGridDeleteColumnCxtMenuItem.Enabled = true;
            this.m_cPwGridDeleteColumnCxtMenuItem.Index = 0;
            this.m_cPwGridDeleteColumnCxtMenuItem.Text = "Delete Column";
            this.m_cPwGridDeleteColumnCxtMenuItem.Click += new System.EventHandler(this.m_cPwGridDeleteColumnCxtMenuItem_Click);
            this.m_cPwGridSeperator1CxtMenuItem.Enabled = true;
            this.m_cPwGridSeperator1CxtMenuItem.Index = 1;
            this.m_cPwGridSeperator1CxtMenuItem.Text = "-";
            this.m_cpwGridSearchFwdCxtMenuItem.Index = 0;
            this.m_cpwGridSearchFwdCxtMenuItem.Enabled = false;
            this.m_cpwGridSearchFwdCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.m_cpwGridSearchFwdCxtMenuItem.Text = "Search Forward";
            this.m_cpwGridSearchFwdCxtMenuItem.Click += new System.EventHandler(this.m_cpwGridSearchFwdCxtMenuItem_Click);
            this.m_cpwGridSearchBackCxtMenuItem.Index = 1;
            this.m_cpwGridSearchBackCxtMenuItem.Enabled = false;
            this.m_cpwGridSearchBackCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            this.m_cpwGridSearchBackCxtMenuItem.Text = "Search Backward";
            this.m_cpwGridSearchBackCxtMenuItem.Click += new System.EventHandler(this.m_cpwGridSearchBackCxtMenuItem_Click);
            this.m_cpwGridSearchCxtMenuItem.Index = 2;
            this.m_cpwGridSearchCxtMenuItem.Text = "Define Search...";
            this.m_cpwGridSearchCxtMenuItem.Click += new System.EventHandler(this.m_cpwGridSearchCxtMenuItem_Click);
            this.m_cPwGridSeperator2CxtMenuItem.Enabled = true;
            this.m_cPwGridSeperator2CxtMenuItem.Index = 3;
            this.m_cPwGridSeperator2CxtMenuItem.Text = "-";
            this.m_cpwGridFilterCxtMenuItem.Index = 4;
            this.m_cpwGridFilterCxtMenuItem.Text = "Filter Setup...";
            this.m_cpwGridFilterCxtMenuItem.Click += new System.EventHandler(this.m_cpwGridFilterCxtMenuItem_Click);
            this.m_cPwGridSeperator3CxtMenuItem.Enabled = true;
            this.m_cPwGridSeperator3CxtMenuItem.Index = 5;
            this.m_cPwGridSeperator3CxtMenuItem.Text = "-";
            this.m_cpwGridSelectStackCxtMenuItem.Index = 6;
            this.m_cpwGridSelectStackCxtMenuItem.Text = "Select Stack...";
            this.m_cpwGridSelectStackCxtMenuItem.Click += new System.EventHandler(this.m_cpwGridSelectStackCxtMenuItem_Click);
            this.m_cPwGridSeperator4CxtMenuItem.Enabled = true;
            this.m_cPwGridSeperator4CxtMenuItem.Index = 7;
            this.m_cPwGridSeperator4CxtMenuItem.Text = "-";
            this.m_cpwGridPropertiesCxtMenuItem.Index = 8;
            this.m_cpwGridPropertiesCxtMenuItem.Text = "Properties...";
            this.m_cpwGridPropertiesCxtMenuItem.Click += new System.EventHandler(this.m_cpwGridPropertiesCxtMenuItem_Click);
            this.PwPacketViewVScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.PwPacketViewVScrollBar.Location = new System.Drawing.Point(488, 14);
            this.PwPacketViewVScrollBar.Name = "PwPacketViewVScrollBar";
            this.PwPacketViewVScrollBar.Size = new System.Drawing.Size(20, 93);
            this.PwPacketViewVScrollBar.TabIndex = 11;
            this.PwSplitter1.BackColor = System.Drawing.SystemColors.Info;
            this.PwSplitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PwSplitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.PwSplitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PwSplitter1.Location = new System.Drawing.Point(0, 170);
            this.PwSplitter1.MinExtra = 30;
            this.PwSplitter1.MinSize = 30;
            this.PwSplitter1.Name = "PwSplitter1";
            this.PwSplitter1.Size = new System.Drawing.Size(541, 6);
            this.PwSplitter1.TabIndex = 0;
            this.PwSplitter1.TabStop = false;
            this.PwSplitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.PwSplitter1_SplitterMoved);
            this.PwSplitter2.BackColor = System.Drawing.SystemColors.Info;
            this.PwSplitter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PwSplitter2.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.PwSplitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.PwSplitter2.Location = new System.Drawing.Point(0, 253);
            this.PwSplitter2.MinExtra = 30;
            this.PwSplitter2.MinSize = 30;
            this.PwSplitter2.Name = "PwSplitter2";
            this.PwSplitter2.Size = new System.Drawing.Size(541, 6);
            this.PwSplitter2.TabIndex = 0;
            this.PwSplitter2.TabStop = false;
            this.PwSplitter2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.PwSplitter2_SplitterMoved);
            this.PwHexViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.PwHexViewPanel.BackColor = System.Drawing.Color.Gray;
            this.PwHexViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PwHexViewPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                         this.gridHexView,
                                                                                         this.m_cHexViewTitleLabel});
            this.PwHexViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PwHexViewPanel.Location = new System.Drawing.Point(0, 259);
            this.PwHexViewPanel.Name = "PwHexViewPanel";
            this.PwHexViewPanel.Size = new System.Drawing.Size(541, 41);
            this.PwHexViewPanel.TabIndex = 2;
            this.PwHexViewPanel.Enter += new System.EventHandler(this.PwHexViewPanel_Enter);
            this.m_cHexViewTitleLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.m_cHexViewTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cHexViewTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.471698F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_cHexViewTitleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_cHexViewTitleLabel.Name = "m_cHexViewTitleLabel";
            this.m_cHexViewTitleLabel.Size = new System.Drawing.Size(537, 18);
            this.m_cHexViewTitleLabel.TabIndex = 8;
            this.m_cHexViewTitleLabel.Text = "Hex View";
            this.m_cHexViewTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_cHexViewTextBox.Name = "m_cHexViewTextBox";
            this.m_cHexViewTextBox.TabIndex = 0;
            this.m_cHexViewTextBox.Text = "";
            this.m_cDecodeViewTitleLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.m_cDecodeViewTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cDecodeViewTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.471698F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_cDecodeViewTitleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_cDecodeViewTitleLabel.Name = "m_cDecodeViewTitleLabel";
            this.m_cDecodeViewTitleLabel.Size = new System.Drawing.Size(537, 18);
            this.m_cDecodeViewTitleLabel.TabIndex = 8;
            this.m_cDecodeViewTitleLabel.Text = "Decode View";
            this.m_cDecodeViewTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PwDecodeViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.PwDecodeViewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.PwDecodeViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PwDecodeViewPanel.ContextMenu = this.m_cPwDecViewCxtMenu;
            this.PwDecodeViewPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this.axMultiColTreeCtrl1,
                                                                                            this.m_cDecodeViewTitleLabel});
            this.PwDecodeViewPanel.DockPadding.Bottom = 8;
            this.PwDecodeViewPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PwDecodeViewPanel.Location = new System.Drawing.Point(0, 176);
            this.PwDecodeViewPanel.Name = "PwDecodeViewPanel";
            this.PwDecodeViewPanel.Size = new System.Drawing.Size(541, 77);
            this.PwDecodeViewPanel.TabIndex = 20;
            this.PwDecodeViewPanel.DockPadding.Bottom = 8;
            this.PwDecodeViewPanel.SizeChanged += new System.EventHandler(this.PwDecodeViewPanel_SizeChanged);
            this.PwDecodeViewPanel.Enter += new System.EventHandler(this.PwDecodeViewPanel_Enter);
            this.axMultiColTreeCtrl1.ContainingControl = this;
            this.axMultiColTreeCtrl1.Enabled = true;
            this.axMultiColTreeCtrl1.Location = new System.Drawing.Point(0, 23);
            this.axMultiColTreeCtrl1.Name = "axMultiColTreeCtrl1";
            this.axMultiColTreeCtrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMultiColTreeCtrl1.OcxState")));
            this.axMultiColTreeCtrl1.Size = new System.Drawing.Size(761, 52);
            this.axMultiColTreeCtrl1.TabIndex = 9;
            this.axMultiColTreeCtrl1.Enter += new System.EventHandler(this.axMultiColTreeCtrl1_Enter);
            this.axMultiColTreeCtrl1.OnCellClick += new AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCellClickEventHandler(this.axMultiColTreeCtrl1_OnCellClick);
            this.menuItem10.Index = -1;
            this.menuItem10.Text = "";
            this.PwEditMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.EditMenu,
                                                                                       this.PwViewMenu,
                                                                                       this.PwDataMenu});
            this.EditMenu.Index = 0;
            this.EditMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.PwUndoMenu,
                                                                                     this.menuItem7,
                                                                                     this.PwCutMenu,
                                                                                     this.PwCopyMenu,
                                                                                     this.PwCopyTextMenu,
                                                                                     this.PwPasteMenu,
                                                                                     this.menuItem15,
                                                                                     this.PwAddMarkMenu,
                                                                                     this.PwDelMarksMenu,
                                                                                     this.PwDelMarksSeperatorMenu,
                                                                                     this.PwSendToBackMenu});
            this.EditMenu.MergeOrder = 1;
            this.EditMenu.MergeType = System.Windows.Forms.MenuMerge.Replace;
            this.EditMenu.Text = "Edit";
            this.PwUndoMenu.Enabled = false;
            this.PwUndoMenu.Index = 0;
            this.PwUndoMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.PwUndoMenu.Text = "Undo";
            this.PwUndoMenu.Click += new System.EventHandler(this.PwUndoMenu_Click);
            this.menuItem7.Index = 1;
            this.menuItem7.Text = "-";
            this.PwCutMenu.Index = 2;
            this.PwCutMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.PwCutMenu.Text = "Cut Mark";
            this.PwCutMenu.Click += new System.EventHandler(this.PwCutMenu_Click);
            this.PwCopyMenu.Index = 3;
            this.PwCopyMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.PwCopyMenu.Text = "Copy Mark";
            this.PwCopyMenu.Click += new System.EventHandler(this.PwCopyMenu_click);
            this.PwCopyTextMenu.Index = 4;
            this.PwCopyTextMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.PwCopyTextMenu.Text = "Copy Text";
            this.PwCopyTextMenu.Click += new System.EventHandler(this.PwCopyTextMenu_click);
            this.PwPasteMenu.Index = 5;
            this.PwPasteMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.PwPasteMenu.Text = "Paste Mark";
            this.PwPasteMenu.Click += new System.EventHandler(this.PwPasteMenu_click);
            this.menuItem15.Index = 6;
            this.menuItem15.Text = "-";
            this.PwAddMarkMenu.Index = 7;
            this.PwAddMarkMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlK;
            this.PwAddMarkMenu.Text = "Add Mark";
            this.PwAddMarkMenu.Click += new System.EventHandler(this.PwAddMarkMenu_Click);
            this.PwDelMarksMenu.Index = 8;
            this.PwDelMarksMenu.Text = "Delete All Marks";
            this.PwDelMarksMenu.Click += new System.EventHandler(this.PwDelMarksMenu_Click);
            this.PwDelMarksSeperatorMenu.Index = 9;
            this.PwDelMarksSeperatorMenu.Text = "-";
            this.PwSendToBackMenu.Index = 10;
            this.PwSendToBackMenu.Text = "Send to Back";
            this.PwSendToBackMenu.Click += new System.EventHandler(this.PwSendToBackMenu_Click);
            this.PwViewMenu.Index = 1;
            this.PwViewMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.PwSmallFont,
                                                                                       this.PwLargeFontMenu,
                                                                                       this.menuItem29,
                                                                                       this.PwProToolbarMenu,
                                                                                       this.PwCursorBarMenu,
                                                                                       this.menuItem32,
                                                                                       this.PwPropMenu});
            this.PwViewMenu.Text = "View";
            this.PwSmallFont.Index = 0;
            this.PwSmallFont.Text = "Smaller Font";
            this.PwSmallFont.Click += new System.EventHandler(this.PwSmallFont_Click);
            this.PwLargeFontMenu.Index = 1;
            this.PwLargeFontMenu.Text = "Larger Font";
            this.PwLargeFontMenu.Click += new System.EventHandler(this.PwLargeFontMenu_Click);
            this.menuItem29.Index = 2;
            this.menuItem29.Text = "-";
            this.PwProToolbarMenu.Checked = true;
            this.PwProToolbarMenu.Index = 3;
            this.PwProToolbarMenu.Text = "Protocol Toolbar";
            this.PwProToolbarMenu.Click += new System.EventHandler(this.PwProToolbarMenu_Click);
            this.PwCursorBarMenu.Checked = true;
            this.PwCursorBarMenu.Index = 4;
            this.PwCursorBarMenu.Text = "Cursor Toolbar";
            this.PwCursorBarMenu.Click += new System.EventHandler(this.PwCursorBarMenu_Click);
            this.menuItem32.Index = 5;
            this.menuItem32.Text = "-";
            this.PwPropMenu.Index = 6;
            this.PwPropMenu.Text = "Properties...";
            this.PwPropMenu.Click += new System.EventHandler(this.PwPropMenu_Click);
            this.PwDataMenu.Index = 2;
            this.PwDataMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.PwGoToMenu,
                                                                                       this.menuItem40,
                                                                                       this.PwSearchForwardMenu,
                                                                                       this.PwSearchBackMenu,
                                                                                       this.PwSearchMenu,
                                                                                       this.menuItem44,
                                                                                       this.PwFilterSetupMenu,
                                                                                       this.menuItem46,
                                                                                       this.PwSelStkMenu,
                                                                                       this.menuItem1,
                                                                                       this.m_cPwExportDataMenuItem});
            this.PwDataMenu.Text = "Data";
            this.PwGoToMenu.Index = 0;
            this.PwGoToMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            this.PwGoToMenu.Text = "Go To...";
            this.PwGoToMenu.Click += new System.EventHandler(this.PwGoToMenu_Click);
            this.menuItem40.Index = 1;
            this.menuItem40.Text = "-";
            this.PwSearchForwardMenu.Enabled = false;
            this.PwSearchForwardMenu.Index = 2;
            this.PwSearchForwardMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.PwSearchForwardMenu.Text = "Search Forward";
            this.PwSearchForwardMenu.Click += new System.EventHandler(this.PwSearchForwardMenu_Click);
            this.PwSearchBackMenu.Enabled = false;
            this.PwSearchBackMenu.Index = 3;
            this.PwSearchBackMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            this.PwSearchBackMenu.Text = "Search Backward";
            this.PwSearchBackMenu.Click += new System.EventHandler(this.PwSearchBackMenu_Click);
            this.PwSearchMenu.Enabled = false;
            this.PwSearchMenu.Index = 4;
            this.PwSearchMenu.Text = "Define Search...";
            this.PwSearchMenu.Click += new System.EventHandler(this.PwSearchMenu_Click);
            this.menuItem44.Index = 5;
            this.menuItem44.Text = "-";
            this.PwFilterSetupMenu.Enabled = false;
            this.PwFilterSetupMenu.Index = 6;
            this.PwFilterSetupMenu.Text = "Filter Setup...";
            this.PwFilterSetupMenu.Click += new System.EventHandler(this.PwFilterSetupMenu_Click);
            this.menuItem46.Index = 7;
            this.menuItem46.Text = "-";
            this.PwSelStkMenu.Index = 8;
            this.PwSelStkMenu.Text = "Select Stack...";
            this.PwSelStkMenu.Click += new System.EventHandler(this.PwSelStkMenu_Click);
            this.menuItem1.Index = 9;
            this.menuItem1.Text = "-";
            this.m_cPwExportDataMenuItem.Enabled = false;
            this.m_cPwExportDataMenuItem.Index = 10;
            this.m_cPwExportDataMenuItem.Text = "Export...";
            this.m_cPwExportDataMenuItem.Click += new System.EventHandler(this.m_cPwExportDataMenuItem_Click);
            this.PwLockWndMenu.Index = -1;
            this.PwLockWndMenu.Text = "";
            this.menuItem34.Index = -1;
            this.menuItem34.Text = "";
            this.m_cPwMarkCxtMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                             this.m_cPwGotoMarkCxtMenu,
                                                                                             this.menuItem8,
                                                                                             this.m_cPwCutMarkCxtMenu,
                                                                                             this.m_cPwCopyMarkCxtMenu,
                                                                                             this.m_cPwPasteMarkCxtMenu,
                                                                                             this.m_cPwDeleteMarkCxtMenu,
                                                                                             this.menuItem25,
                                                                                             this.m_cPwSendToBackCxtMenu,
                                                                                             this.menuItem27,
                                                                                             this.m_cPwPropMarkCxtMenu});
            this.m_cPwGotoMarkCxtMenu.Index = 0;
            this.m_cPwGotoMarkCxtMenu.Text = "Go To Mark";
            this.m_cPwGotoMarkCxtMenu.Click += new System.EventHandler(this.m_cPwGotoMarkCxtMenu_Click);
            this.menuItem8.Index = 1;
            this.menuItem8.Text = "-";
            this.m_cPwCutMarkCxtMenu.Index = 2;
            this.m_cPwCutMarkCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.m_cPwCutMarkCxtMenu.Text = "Cut Mark ";
            this.m_cPwCutMarkCxtMenu.Click += new System.EventHandler(this.m_cPwCutMarkCxtMenu_Click);
            this.m_cPwCopyMarkCxtMenu.Index = 3;
            this.m_cPwCopyMarkCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.m_cPwCopyMarkCxtMenu.Text = "Copy Mark";
            this.m_cPwCopyMarkCxtMenu.Click += new System.EventHandler(this.m_cPwCopyMarkCxtMenu_Click);
            this.m_cPwPasteMarkCxtMenu.Enabled = false;
            this.m_cPwPasteMarkCxtMenu.Index = 4;
            this.m_cPwPasteMarkCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.m_cPwPasteMarkCxtMenu.Text = "Paste Mark";
            this.m_cPwPasteMarkCxtMenu.Click += new System.EventHandler(this.m_cPwPasteMarkCxtMenu_Click);
            this.m_cPwDeleteMarkCxtMenu.Index = 5;
            this.m_cPwDeleteMarkCxtMenu.Text = "Delete Mark";
            this.m_cPwDeleteMarkCxtMenu.Click += new System.EventHandler(this.m_cPwDeleteMarkCxtMenu_Click);
            this.menuItem25.Index = 6;
            this.menuItem25.Text = "-";
            this.m_cPwSendToBackCxtMenu.Index = 7;
            this.m_cPwSendToBackCxtMenu.Text = "Send To Back";
            this.m_cPwSendToBackCxtMenu.Click += new System.EventHandler(this.m_cPwSendToBackCxtMenu_Click);
            this.menuItem27.Index = 8;
            this.menuItem27.Text = "-";
            this.m_cPwPropMarkCxtMenu.Index = 9;
            this.m_cPwPropMarkCxtMenu.Text = "Properties";
            this.m_cPwPropMarkCxtMenu.Click += new System.EventHandler(this.m_cPwPropMarkCxtMenu_Click);
            this.label1.Location = new System.Drawing.Point(4, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "SPI4";
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "C1:";
            this.label3.Location = new System.Drawing.Point(146, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "C2:";
            this.label4.Location = new System.Drawing.Point(146, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "LA2";
            this.label5.Location = new System.Drawing.Point(296, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "Delta Time:";
            this.checkBox1.Location = new System.Drawing.Point(467, 39);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(152, 16);
            this.checkBox1.TabIndex = 19;
            this.checkBox1.Text = "Lock Delta Time";
            this.PwDomainUpDown1.Location = new System.Drawing.Point(28, 33);
            this.PwDomainUpDown1.Name = "PwDomainUpDown1";
            this.PwDomainUpDown1.Size = new System.Drawing.Size(84, 20);
            this.PwDomainUpDown1.TabIndex = 5;
            this.PwDomainUpDown1.OnUpButtonClick += new System.EventHandler(this.PwDomainUpDown1_OnUpButtonClick);
            this.PwDomainUpDown1.Enter += new System.EventHandler(this.PwDomainUpDown1_Enter);
            this.PwDomainUpDown1.OnDownButtonClick += new System.EventHandler(this.PwDomainUpDown1_OnDownButtonClick);
            this.PwDomainUpDown1.Leave += new System.EventHandler(this.PwDomainUpDown1_Leave);
            this.PwDomainUpDown1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PwDomainUpDown1_KeyPress);
            this.PwDomainUpDown1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PwDomainUpDown1_KeyDown);
            this.PwDomainUpDown2.Location = new System.Drawing.Point(158, 33);
            this.PwDomainUpDown2.Name = "PwDomainUpDown2";
            this.PwDomainUpDown2.Size = new System.Drawing.Size(84, 20);
            this.PwDomainUpDown2.TabIndex = 9;
            this.PwDomainUpDown2.Enter += new System.EventHandler(this.PwDomainUpDown2_Enter);
            this.PwDomainUpDown2.OnUpButtonClick += new System.EventHandler(this.PwDomainUpDown2_OnUpButtonClick);
            this.PwDomainUpDown2.OnDownButtonClick += new System.EventHandler(this.PwDomainUpDown2_OnDownButtonClick);
            this.PwDomainUpDown2.Leave += new System.EventHandler(this.PwDomainUpDown2_Leave);
            this.PwDomainUpDown2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PwDomainUpDown2_KeyDown);
            this.PwDomainUpDown2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PwDomainUpDown2_KeyPress);
            this.PwDomainUpDown3.Location = new System.Drawing.Point(320, 33);
            this.PwDomainUpDown3.Name = "PwDomainUpDown3";
            this.PwDomainUpDown3.Size = new System.Drawing.Size(84, 20);
            this.PwDomainUpDown3.TabIndex = 11;
            this.PwDomainUpDown3.OnUpButtonClick += new System.EventHandler(this.PwDomainUpDown3_OnUpButtonClick);
            this.PwDomainUpDown3.OnDownButtonClick += new System.EventHandler(this.PwDomainUpDown3_OnDownButtonClick);
            this.PwDomainUpDown3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PwDomainUpDown3_KeyPress);
            this.PwDomainUpDown3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PwDomainUpDown3_KeyDown);
            this.PwDomainUpDown3.Leave += new System.EventHandler(this.PwDomainUpDown3_Leave);
            this.PwDomainUpDown3.Enter += new System.EventHandler(this.PwDomainUpDown3_Enter);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(592, 403);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.PwDomainUpDown1,
                                                                          this.PwDomainUpDown2,
                                                                          this.PwDomainUpDown3,
                                                                          this.PwHexViewPanel,
                                                                          this.PwSplitter2,
                                                                          this.PwDecodeViewPanel,
                                                                          this.PwSplitter1,
                                                                          this.PwPacketViewPanel,
                                                                          this.m_cLockDeltaTimeCheckBox,
                                                                          this.m_cDeltaTimeLabel,
                                                                          this.m_cC2Label,
                                                                          this.m_cC1Label,
                                                                          this.PwCursorToolBar,
                                                                          this.m_cPwToolBar,
                                                                          this.label1,
                                                                          this.label2,
                                                                          this.label3,
                                                                          this.label4,
                                                                          this.label5,
                                                                          this.checkBox1});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.PwEditMenu;
            this.Name = "PwMainWindowForm";
            this.ShowInTaskbar = false;
            this.DockPadding.Bottom = 3;
            this.DockPadding.Right = 3;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PwProtocolWindowForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PwMainWindowForm_KeyUp);
            this.Resize += new System.EventHandler(this.PwMainWindowForm_SizeChanged);
            this.Load += new System.EventHandler(this.PwMainWindowForm_Load);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.PwMainWindowForm_MouseWheel);
            this.PwPacketViewPanel.ResumeLayout(false);
            this.PwHexViewPanel.ResumeLayout(false);
            this.PwDecodeViewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axMultiColTreeCtrl1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
