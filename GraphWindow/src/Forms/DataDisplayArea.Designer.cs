using System;
using GraphWindow.Controls;
using System.Windows.Forms;
using System.Drawing;

namespace GraphWindow.Forms
{
    public partial class DataDisplayArea : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            this.m_cGraphContextMenu = new System.Windows.Forms.ContextMenu();
            this.m_cZoomCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cZoom1To1CxtmenuItem = new System.Windows.Forms.MenuItem();
            this.m_cZoomAllCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cZoomPreviousCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cZoomToSelectionCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cHorZoomContextMenu = new System.Windows.Forms.MenuItem();
            this.m_cHorZoomInHereCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cHoZoomOutHereCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cHorZoomPrevCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cVerZoomContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cVerZoomInCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cVerZoomOutHereMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cVerZoomPrevCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.m_cGoToCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem54 = new System.Windows.Forms.MenuItem();
            this.m_cCutSeriesCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cCopySeriesCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cPasteSeriesCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cAddSeriesCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cAddMarkCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cRemoveSeriesCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem55 = new System.Windows.Forms.MenuItem();
            this.m_cMoveHorCur1CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cMoveHorCur2CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cVerCur1CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cVerCur2CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cHorVerCur1CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cHorVerCur2CxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cMoveSelectedMarkCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem56 = new System.Windows.Forms.MenuItem();
            this.m_cPropertiesCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cZoomCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cCopyBitmapCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cMoveCursorsCxtMenu = new System.Windows.Forms.MenuItem();
            this.m_cMarkContextMenu = new System.Windows.Forms.ContextMenu();
            this.m_cGoToMarkCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem57 = new System.Windows.Forms.MenuItem();
            this.m_cCutMarkCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cCopyMarkCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cPasteMarkCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cDeleteMarkCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem58 = new System.Windows.Forms.MenuItem();
            this.m_cSendToBackCxtMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.m_cMarkPropertiesCxtmenuItem = new System.Windows.Forms.MenuItem();
            this.m_cGwCursorToolBar = new System.Windows.Forms.ToolBar();
            this.m_cY1DomainUpDown = new GraphWindow.Controls.GwDomainUpDown();
            this.m_cY2DomainUpDown = new GraphWindow.Controls.GwDomainUpDown();
            this.m_cX1DomainUpDown = new GraphWindow.Controls.GwDomainUpDown();
            this.m_cX2DomainUpDown = new GraphWindow.Controls.GwDomainUpDown();
            this.m_cXDeltaDomainUpDown = new GraphWindow.Controls.GwDomainUpDown();
            this.m_cYDeltaDomainUpDown = new GraphWindow.Controls.GwDomainUpDown();
            this.m_cY1Lbl = new System.Windows.Forms.Label();
            this.m_cY2Lbl = new System.Windows.Forms.Label();
            this.m_cX1Lbl = new System.Windows.Forms.Label();
            this.m_cX2Lbl = new System.Windows.Forms.Label();
            this.m_cXDeltaLbl = new System.Windows.Forms.Label();
            this.m_cYDeltaLbl = new System.Windows.Forms.Label();
            this.m_cVerticalCursorLbl = new System.Windows.Forms.Label();
            this.m_cHorizontalCursorLbl = new System.Windows.Forms.Label();
            this.m_cLDValuesChkBox = new System.Windows.Forms.CheckBox();
            this.m_cDisplayPnl = new System.Windows.Forms.Panel();
            this.m_cVerticalScrollBar = new VScrollBarEx();
            this.m_cHorizontalScrollBar = new HScrollBarEx();
            this.m_cDisplayAreaPictureBox = new System.Windows.Forms.PictureBox();
            this.m_cRightMarkBarCtrl = new Marks.MarkBar();
            this.m_cBottomMarkBarCtrl = new Marks.MarkBar();
            this.m_cLeftMarkBarCtrl = new Marks.MarkBar();
            this.m_cTopMarkBarCtrl = new Marks.MarkBar();
            this.m_cDisplayPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cGraphContextMenu
            // 
            this.m_cGraphContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cZoomCxtMenuItem,
            this.m_cHorZoomContextMenu,
            this.m_cVerZoomContextMenuItem,
            this.menuItem1,
            this.m_cGoToCxtMenuItem,
            this.menuItem54,
            this.m_cCutSeriesCxtMenu,
            this.m_cCopySeriesCxtMenu,
            this.m_cPasteSeriesCxtMenu,
            this.m_cAddSeriesCxtMenuItem,
            this.m_cAddMarkCxtMenuItem,
            this.m_cRemoveSeriesCxtMenuItem,
            this.menuItem55,
            this.m_cMoveHorCur1CxtMenuItem,
            this.m_cMoveHorCur2CxtMenuItem,
            this.m_cVerCur1CxtMenuItem,
            this.m_cVerCur2CxtMenuItem,
            this.m_cHorVerCur1CxtMenuItem,
            this.m_cHorVerCur2CxtMenuItem,
            this.m_cMoveSelectedMarkCxtMenuItem,
            this.menuItem56,
            this.m_cPropertiesCxtMenuItem,
            this.m_cZoomCxtMenu,
            this.m_cCopyBitmapCxtMenu,
            this.m_cMoveCursorsCxtMenu});
            // 
            // m_cZoomCxtMenuItem
            // 
            this.m_cZoomCxtMenuItem.Index = 0;
            this.m_cZoomCxtMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cZoom1To1CxtmenuItem,
            this.m_cZoomAllCxtMenuItem,
            this.m_cZoomPreviousCxtMenu,
            this.m_cZoomToSelectionCxtMenu});
            this.m_cZoomCxtMenuItem.Text = "Zoom";
            // 
            // m_cZoom1To1CxtmenuItem
            // 
            this.m_cZoom1To1CxtmenuItem.Enabled = false;
            this.m_cZoom1To1CxtmenuItem.Index = 0;
            this.m_cZoom1To1CxtmenuItem.Text = "1:1";
            this.m_cZoom1To1CxtmenuItem.Click += new System.EventHandler(this.m_cZoom1To1CxtmenuItem_Click);
            // 
            // m_cZoomAllCxtMenuItem
            // 
            this.m_cZoomAllCxtMenuItem.Enabled = false;
            this.m_cZoomAllCxtMenuItem.Index = 1;
            this.m_cZoomAllCxtMenuItem.Text = "All";
            this.m_cZoomAllCxtMenuItem.Click += new System.EventHandler(this.m_cZoomAllCxtMenuItem_Click);
            // 
            // m_cZoomPreviousCxtMenu
            // 
            this.m_cZoomPreviousCxtMenu.Enabled = false;
            this.m_cZoomPreviousCxtMenu.Index = 2;
            this.m_cZoomPreviousCxtMenu.Text = "Previous";
            this.m_cZoomPreviousCxtMenu.Click += new System.EventHandler(this.m_cZoomPreviousCxtMenu_Click);
            // 
            // m_cZoomToSelectionCxtMenu
            // 
            this.m_cZoomToSelectionCxtMenu.Enabled = false;
            this.m_cZoomToSelectionCxtMenu.Index = 3;
            this.m_cZoomToSelectionCxtMenu.Text = "To Selection";
            this.m_cZoomToSelectionCxtMenu.Click += new System.EventHandler(this.m_cZoomToSelectionCxtMenu_Click);
            // 
            // m_cHorZoomContextMenu
            // 
            this.m_cHorZoomContextMenu.Index = 1;
            this.m_cHorZoomContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cHorZoomInHereCxtMenuItem,
            this.m_cHoZoomOutHereCxtMenuItem,
            this.m_cHorZoomPrevCxtMenuItem});
            this.m_cHorZoomContextMenu.Text = "Horizontal Zoom";
            // 
            // m_cHorZoomInHereCxtMenuItem
            // 
            this.m_cHorZoomInHereCxtMenuItem.Enabled = false;
            this.m_cHorZoomInHereCxtMenuItem.Index = 0;
            this.m_cHorZoomInHereCxtMenuItem.Text = "In Here";
            this.m_cHorZoomInHereCxtMenuItem.Click += new System.EventHandler(this.m_cHorZoomInHereCxtMenuItem_Click);
            // 
            // m_cHoZoomOutHereCxtMenuItem
            // 
            this.m_cHoZoomOutHereCxtMenuItem.Enabled = false;
            this.m_cHoZoomOutHereCxtMenuItem.Index = 1;
            this.m_cHoZoomOutHereCxtMenuItem.Text = "Out Here";
            this.m_cHoZoomOutHereCxtMenuItem.Click += new System.EventHandler(this.m_cHoZoomOutHereCxtMenuItem_Click);
            // 
            // m_cHorZoomPrevCxtMenuItem
            // 
            this.m_cHorZoomPrevCxtMenuItem.Enabled = false;
            this.m_cHorZoomPrevCxtMenuItem.Index = 2;
            this.m_cHorZoomPrevCxtMenuItem.Text = "Previous";
            this.m_cHorZoomPrevCxtMenuItem.Click += new System.EventHandler(this.m_cHorZoomPrevCxtMenuItem_Click);
            // 
            // m_cVerZoomContextMenuItem
            // 
            this.m_cVerZoomContextMenuItem.Index = 2;
            this.m_cVerZoomContextMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cVerZoomInCxtMenuItem,
            this.m_cVerZoomOutHereMenuItem,
            this.m_cVerZoomPrevCxtMenuItem});
            this.m_cVerZoomContextMenuItem.Text = "Vertical Zoom";
            // 
            // m_cVerZoomInCxtMenuItem
            // 
            this.m_cVerZoomInCxtMenuItem.Enabled = false;
            this.m_cVerZoomInCxtMenuItem.Index = 0;
            this.m_cVerZoomInCxtMenuItem.Text = "In Here";
            this.m_cVerZoomInCxtMenuItem.Click += new System.EventHandler(this.m_cVerZoomInCxtMenuItem_Click);
            // 
            // m_cVerZoomOutHereMenuItem
            // 
            this.m_cVerZoomOutHereMenuItem.Enabled = false;
            this.m_cVerZoomOutHereMenuItem.Index = 1;
            this.m_cVerZoomOutHereMenuItem.Text = "Out Here";
            this.m_cVerZoomOutHereMenuItem.Click += new System.EventHandler(this.m_cVerZoomOutHereMenuItem_Click);
            // 
            // m_cVerZoomPrevCxtMenuItem
            // 
            this.m_cVerZoomPrevCxtMenuItem.Enabled = false;
            this.m_cVerZoomPrevCxtMenuItem.Index = 2;
            this.m_cVerZoomPrevCxtMenuItem.Text = "Previous";
            this.m_cVerZoomPrevCxtMenuItem.Click += new System.EventHandler(this.m_cVerZoomPrevCxtMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.Text = "-";
            // 
            // m_cGoToCxtMenuItem
            // 
            this.m_cGoToCxtMenuItem.Index = 4;
            this.m_cGoToCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            this.m_cGoToCxtMenuItem.Text = "Go To...";
            this.m_cGoToCxtMenuItem.Click += new System.EventHandler(this.m_cGoToCxtMenuItem_Click);
            // 
            // menuItem54
            // 
            this.menuItem54.Index = 5;
            this.menuItem54.Text = "-";
            // 
            // m_cCutSeriesCxtMenu
            // 
            this.m_cCutSeriesCxtMenu.Enabled = false;
            this.m_cCutSeriesCxtMenu.Index = 6;
            this.m_cCutSeriesCxtMenu.Text = "Cut Series";
            this.m_cCutSeriesCxtMenu.Click += new System.EventHandler(this.m_cCutSeriesCxtMenu_Click);
            // 
            // m_cCopySeriesCxtMenu
            // 
            this.m_cCopySeriesCxtMenu.Enabled = false;
            this.m_cCopySeriesCxtMenu.Index = 7;
            this.m_cCopySeriesCxtMenu.Text = "Copy Series";
            this.m_cCopySeriesCxtMenu.Click += new System.EventHandler(this.m_cCopySeriesCxtMenu_Click);
            // 
            // m_cPasteSeriesCxtMenu
            // 
            this.m_cPasteSeriesCxtMenu.Enabled = false;
            this.m_cPasteSeriesCxtMenu.Index = 8;
            this.m_cPasteSeriesCxtMenu.Text = "Paste Series";
            this.m_cPasteSeriesCxtMenu.Click += new System.EventHandler(this.m_cPasteSeriesCxtMenu_Click);
            // 
            // m_cAddSeriesCxtMenuItem
            // 
            this.m_cAddSeriesCxtMenuItem.Index = 9;
            this.m_cAddSeriesCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.m_cAddSeriesCxtMenuItem.Text = "Add Series...";
            this.m_cAddSeriesCxtMenuItem.Click += new System.EventHandler(this.m_cAddSeriesCxtMenuItem_Click);
            // 
            // m_cAddMarkCxtMenuItem
            // 
            this.m_cAddMarkCxtMenuItem.Enabled = false;
            this.m_cAddMarkCxtMenuItem.Index = 10;
            this.m_cAddMarkCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlK;
            this.m_cAddMarkCxtMenuItem.Text = "Add Mark Here";
            this.m_cAddMarkCxtMenuItem.Click += new System.EventHandler(this.m_cAddMarkCxtMenuItem_Click);
            // 
            // m_cRemoveSeriesCxtMenuItem
            // 
            this.m_cRemoveSeriesCxtMenuItem.Enabled = false;
            this.m_cRemoveSeriesCxtMenuItem.Index = 11;
            this.m_cRemoveSeriesCxtMenuItem.Text = "Remove Series";
            this.m_cRemoveSeriesCxtMenuItem.Click += new System.EventHandler(this.m_cRemoveSeriesCxtMenuItem_Click);
            // 
            // menuItem55
            // 
            this.menuItem55.Index = 12;
            this.menuItem55.Text = "-";
            // 
            // m_cMoveHorCur1CxtMenuItem
            // 
            this.m_cMoveHorCur1CxtMenuItem.Enabled = false;
            this.m_cMoveHorCur1CxtMenuItem.Index = 13;
            this.m_cMoveHorCur1CxtMenuItem.Text = "Move Horizontal Cursor 1 Here";
            this.m_cMoveHorCur1CxtMenuItem.Click += new System.EventHandler(this.m_cMoveHorCur1CxtMenuItem_Click);
            // 
            // m_cMoveHorCur2CxtMenuItem
            // 
            this.m_cMoveHorCur2CxtMenuItem.Enabled = false;
            this.m_cMoveHorCur2CxtMenuItem.Index = 14;
            this.m_cMoveHorCur2CxtMenuItem.Text = "Move Horizontal Cursor 2 Here";
            this.m_cMoveHorCur2CxtMenuItem.Click += new System.EventHandler(this.m_cMoveHorCur2CxtMenuItem_Click);
            // 
            // m_cVerCur1CxtMenuItem
            // 
            this.m_cVerCur1CxtMenuItem.Enabled = false;
            this.m_cVerCur1CxtMenuItem.Index = 15;
            this.m_cVerCur1CxtMenuItem.Text = "Move Vertical Cursor 1 Here";
            this.m_cVerCur1CxtMenuItem.Click += new System.EventHandler(this.m_cVerCur1CxtMenuItem_Click);
            // 
            // m_cVerCur2CxtMenuItem
            // 
            this.m_cVerCur2CxtMenuItem.Enabled = false;
            this.m_cVerCur2CxtMenuItem.Index = 16;
            this.m_cVerCur2CxtMenuItem.Text = "Move Vertical Cursor 2 Here";
            this.m_cVerCur2CxtMenuItem.Click += new System.EventHandler(this.m_cVerCur2CxtMenuItem_Click);
            // 
            // m_cHorVerCur1CxtMenuItem
            // 
            this.m_cHorVerCur1CxtMenuItem.Enabled = false;
            this.m_cHorVerCur1CxtMenuItem.Index = 17;
            this.m_cHorVerCur1CxtMenuItem.Text = "Move Horizontal and Vertical Cursor 1";
            this.m_cHorVerCur1CxtMenuItem.Click += new System.EventHandler(this.m_cHorVerCur1CxtMenuItem_Click);
            // 
            // m_cHorVerCur2CxtMenuItem
            // 
            this.m_cHorVerCur2CxtMenuItem.Enabled = false;
            this.m_cHorVerCur2CxtMenuItem.Index = 18;
            this.m_cHorVerCur2CxtMenuItem.Text = "Move Horizontal and Vertical Cursor 2";
            this.m_cHorVerCur2CxtMenuItem.Click += new System.EventHandler(this.m_cHorVerCur2CxtMenuItem_Click);
            // 
            // m_cMoveSelectedMarkCxtMenuItem
            // 
            this.m_cMoveSelectedMarkCxtMenuItem.Enabled = false;
            this.m_cMoveSelectedMarkCxtMenuItem.Index = 19;
            this.m_cMoveSelectedMarkCxtMenuItem.Text = "Move Selected Mark Here";
            this.m_cMoveSelectedMarkCxtMenuItem.Click += new System.EventHandler(this.m_cMoveSelectedMarkCxtMenuItem_Click);
            // 
            // menuItem56
            // 
            this.menuItem56.Index = 20;
            this.menuItem56.Text = "-";
            // 
            // m_cPropertiesCxtMenuItem
            // 
            this.m_cPropertiesCxtMenuItem.Index = 21;
            this.m_cPropertiesCxtMenuItem.Text = "Properties...";
            this.m_cPropertiesCxtMenuItem.Click += new System.EventHandler(this.m_cPropertiesCxtMenuItem_Click);
            // 
            // m_cZoomCxtMenu
            // 
            this.m_cZoomCxtMenu.Index = 22;
            this.m_cZoomCxtMenu.Text = "Zoom";
            this.m_cZoomCxtMenu.Click += new System.EventHandler(this.m_cZoomCxtMenu_Click);
            // 
            // m_cCopyBitmapCxtMenu
            // 
            this.m_cCopyBitmapCxtMenu.Index = 23;
            this.m_cCopyBitmapCxtMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.m_cCopyBitmapCxtMenu.Text = "Copy Bitmap";
            this.m_cCopyBitmapCxtMenu.Click += new System.EventHandler(this.m_cCopyBitmapCxtMenu_Click);
            // 
            // m_cMoveCursorsCxtMenu
            // 
            this.m_cMoveCursorsCxtMenu.Index = 24;
            this.m_cMoveCursorsCxtMenu.Text = "Move Cursors";
            this.m_cMoveCursorsCxtMenu.Click += new System.EventHandler(this.m_cMoveCursorsCxtMenu_Click);
            // 
            // m_cMarkContextMenu
            // 
            this.m_cMarkContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cGoToMarkCxtMenuItem,
            this.menuItem57,
            this.m_cCutMarkCxtMenuItem,
            this.m_cCopyMarkCxtMenuItem,
            this.m_cPasteMarkCxtMenuItem,
            this.m_cDeleteMarkCxtMenuItem,
            this.menuItem58,
            this.m_cSendToBackCxtMenuItem,
            this.menuItem2,
            this.m_cMarkPropertiesCxtmenuItem});
            // 
            // m_cGoToMarkCxtMenuItem
            // 
            this.m_cGoToMarkCxtMenuItem.Index = 0;
            this.m_cGoToMarkCxtMenuItem.Text = "Go To Mark";
            this.m_cGoToMarkCxtMenuItem.Click += new System.EventHandler(this.m_cGoToMarkCxtMenuItem_Click);
            // 
            // menuItem57
            // 
            this.menuItem57.Index = 1;
            this.menuItem57.Text = "-";
            // 
            // m_cCutMarkCxtMenuItem
            // 
            this.m_cCutMarkCxtMenuItem.Enabled = false;
            this.m_cCutMarkCxtMenuItem.Index = 2;
            this.m_cCutMarkCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.m_cCutMarkCxtMenuItem.Text = "Cut               ";
            this.m_cCutMarkCxtMenuItem.Click += new System.EventHandler(this.m_cCutMarkCxtMenuItem_Click);
            // 
            // m_cCopyMarkCxtMenuItem
            // 
            this.m_cCopyMarkCxtMenuItem.Enabled = false;
            this.m_cCopyMarkCxtMenuItem.Index = 3;
            this.m_cCopyMarkCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.m_cCopyMarkCxtMenuItem.Text = "Copy              ";
            this.m_cCopyMarkCxtMenuItem.Click += new System.EventHandler(this.m_cCopyMarkCxtMenuItem_Click);
            // 
            // m_cPasteMarkCxtMenuItem
            // 
            this.m_cPasteMarkCxtMenuItem.Enabled = false;
            this.m_cPasteMarkCxtMenuItem.Index = 4;
            this.m_cPasteMarkCxtMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.m_cPasteMarkCxtMenuItem.Text = "Paste      ";
            this.m_cPasteMarkCxtMenuItem.Click += new System.EventHandler(this.m_cPasteMarkCxtMenuItem_Click);
            // 
            // m_cDeleteMarkCxtMenuItem
            // 
            this.m_cDeleteMarkCxtMenuItem.Enabled = false;
            this.m_cDeleteMarkCxtMenuItem.Index = 5;
            this.m_cDeleteMarkCxtMenuItem.Text = "Delete ";
            this.m_cDeleteMarkCxtMenuItem.Click += new System.EventHandler(this.m_cDeleteMarkCxtMenuItem_Click);
            // 
            // menuItem58
            // 
            this.menuItem58.Index = 6;
            this.menuItem58.Text = "-";
            // 
            // m_cSendToBackCxtMenuItem
            // 
            this.m_cSendToBackCxtMenuItem.Index = 7;
            this.m_cSendToBackCxtMenuItem.Text = "Send to Back";
            this.m_cSendToBackCxtMenuItem.Click += new System.EventHandler(this.m_cSendToBackCxtMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 8;
            this.menuItem2.Text = "-";
            // 
            // m_cMarkPropertiesCxtmenuItem
            // 
            this.m_cMarkPropertiesCxtmenuItem.Index = 9;
            this.m_cMarkPropertiesCxtmenuItem.Text = "Properties...";
            this.m_cMarkPropertiesCxtmenuItem.Click += new System.EventHandler(this.m_cMarkPropertiesCxtmenuItem_Click);
            // 
            // m_cGwCursorToolBar
            // 
            this.m_cGwCursorToolBar.AutoSize = false;
            this.m_cGwCursorToolBar.DropDownArrows = true;
            this.m_cGwCursorToolBar.Location = new System.Drawing.Point(0, 0);
            this.m_cGwCursorToolBar.Name = "m_cGwCursorToolBar";
            this.m_cGwCursorToolBar.ShowToolTips = true;
            this.m_cGwCursorToolBar.Size = new System.Drawing.Size(871, 56);
            this.m_cGwCursorToolBar.TabIndex = 31;
            // 
            // m_cY1DomainUpDown
            // 
            this.m_cY1DomainUpDown.DeltaDomain = false;
            this.m_cY1DomainUpDown.DomainValue = 0;
            this.m_cY1DomainUpDown.IsTimeStamp = false;
            this.m_cY1DomainUpDown.Location = new System.Drawing.Point(32, 23);
            this.m_cY1DomainUpDown.Name = "m_cY1DomainUpDown";
            this.m_cY1DomainUpDown.SampleEndorTrigger = false;
            this.m_cY1DomainUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_cY1DomainUpDown.TabIndex = 32;
            this.m_cY1DomainUpDown.Text = "0";
            this.m_cY1DomainUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_cY1DomainUpDown_KeyPress);
            this.m_cY1DomainUpDown.OnDownButtonClick += new System.EventHandler(this.m_cY1DomainDownButton_Click);
            this.m_cY1DomainUpDown.Enter += new System.EventHandler(this.m_cY1DomainUpDown_Enter);
            this.m_cY1DomainUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cY1DomainUpDown_KeyDown);
            this.m_cY1DomainUpDown.Leave += new System.EventHandler(this.m_cY1DomainUpDown_Leave);
            this.m_cY1DomainUpDown.OnUpButtonClick += new System.EventHandler(this.m_cY1DomainUpButton_Click);
            // 
            // m_cY2DomainUpDown
            // 
            this.m_cY2DomainUpDown.DeltaDomain = false;
            this.m_cY2DomainUpDown.DomainValue = 0;
            this.m_cY2DomainUpDown.IsTimeStamp = false;
            this.m_cY2DomainUpDown.Location = new System.Drawing.Point(144, 23);
            this.m_cY2DomainUpDown.Name = "m_cY2DomainUpDown";
            this.m_cY2DomainUpDown.SampleEndorTrigger = false;
            this.m_cY2DomainUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_cY2DomainUpDown.TabIndex = 33;
            this.m_cY2DomainUpDown.Text = "0";
            this.m_cY2DomainUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_cY2DomainUpDown_KeyPress);
            this.m_cY2DomainUpDown.OnDownButtonClick += new System.EventHandler(this.m_cY2DomainDownButton_Click);
            this.m_cY2DomainUpDown.Enter += new System.EventHandler(this.m_cY2DomainUpDown_Enter);
            this.m_cY2DomainUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cY2DomainUpDown_KeyDown);
            this.m_cY2DomainUpDown.Leave += new System.EventHandler(this.m_cY2DomainUpDown_Leave);
            this.m_cY2DomainUpDown.OnUpButtonClick += new System.EventHandler(this.m_cY2DomainUpButton_Click);
            // 
            // m_cX1DomainUpDown
            // 
            this.m_cX1DomainUpDown.DeltaDomain = false;
            this.m_cX1DomainUpDown.DomainValue = 0;
            this.m_cX1DomainUpDown.IsTimeStamp = false;
            this.m_cX1DomainUpDown.Location = new System.Drawing.Point(392, 23);
            this.m_cX1DomainUpDown.Name = "m_cX1DomainUpDown";
            this.m_cX1DomainUpDown.SampleEndorTrigger = false;
            this.m_cX1DomainUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_cX1DomainUpDown.TabIndex = 34;
            this.m_cX1DomainUpDown.Text = "0";
            this.m_cX1DomainUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_cX1DomainUpDown_KeyPress);
            this.m_cX1DomainUpDown.OnDownButtonClick += new System.EventHandler(this.m_cX1DomainDownButton_Click);
            this.m_cX1DomainUpDown.Enter += new System.EventHandler(this.m_cX1DomainUpDown_Enter);
            this.m_cX1DomainUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cX1DomainUpDown_KeyDown);
            this.m_cX1DomainUpDown.Leave += new System.EventHandler(this.m_cX1DomainUpDown_Leave);
            this.m_cX1DomainUpDown.OnUpButtonClick += new System.EventHandler(this.m_cX1DomainUpButton_Click);
            // 
            // m_cX2DomainUpDown
            // 
            this.m_cX2DomainUpDown.DeltaDomain = false;
            this.m_cX2DomainUpDown.DomainValue = 0;
            this.m_cX2DomainUpDown.IsTimeStamp = false;
            this.m_cX2DomainUpDown.Location = new System.Drawing.Point(504, 23);
            this.m_cX2DomainUpDown.Name = "m_cX2DomainUpDown";
            this.m_cX2DomainUpDown.SampleEndorTrigger = false;
            this.m_cX2DomainUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_cX2DomainUpDown.TabIndex = 35;
            this.m_cX2DomainUpDown.Text = "0";
            this.m_cX2DomainUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_cX2DomainUpDown_KeyPress);
            this.m_cX2DomainUpDown.OnDownButtonClick += new System.EventHandler(this.m_cX2DomainDownButton_Click);
            this.m_cX2DomainUpDown.Enter += new System.EventHandler(this.m_cX2DomainUpDown_Enter);
            this.m_cX2DomainUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cX2DomainUpDown_KeyDown);
            this.m_cX2DomainUpDown.Leave += new System.EventHandler(this.m_cX2DomainUpDown_Leave);
            this.m_cX2DomainUpDown.OnUpButtonClick += new System.EventHandler(this.m_cX2DomainUpButton_Click);
            // 
            // m_cXDeltaDomainUpDown
            // 
            this.m_cXDeltaDomainUpDown.DeltaDomain = false;
            this.m_cXDeltaDomainUpDown.DomainValue = 0;
            this.m_cXDeltaDomainUpDown.IsTimeStamp = false;
            this.m_cXDeltaDomainUpDown.Location = new System.Drawing.Point(632, 23);
            this.m_cXDeltaDomainUpDown.Name = "m_cXDeltaDomainUpDown";
            this.m_cXDeltaDomainUpDown.SampleEndorTrigger = false;
            this.m_cXDeltaDomainUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_cXDeltaDomainUpDown.TabIndex = 36;
            this.m_cXDeltaDomainUpDown.Text = "0";
            this.m_cXDeltaDomainUpDown.OnDownButtonClick += new System.EventHandler(this.m_cXDeltaDomainDownButton_Click);
            this.m_cXDeltaDomainUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cXDeltaDomainUpDown_KeyDown);
            this.m_cXDeltaDomainUpDown.Leave += new System.EventHandler(this.m_cXDeltaDomainUpDown_Leave);
            this.m_cXDeltaDomainUpDown.OnUpButtonClick += new System.EventHandler(this.m_cXDeltaDomainUpButton_Click);
            // 
            // m_cYDeltaDomainUpDown
            // 
            this.m_cYDeltaDomainUpDown.DeltaDomain = false;
            this.m_cYDeltaDomainUpDown.DomainValue = 0;
            this.m_cYDeltaDomainUpDown.IsTimeStamp = false;
            this.m_cYDeltaDomainUpDown.Location = new System.Drawing.Point(264, 23);
            this.m_cYDeltaDomainUpDown.Name = "m_cYDeltaDomainUpDown";
            this.m_cYDeltaDomainUpDown.SampleEndorTrigger = false;
            this.m_cYDeltaDomainUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_cYDeltaDomainUpDown.TabIndex = 37;
            this.m_cYDeltaDomainUpDown.Text = "0";
            this.m_cYDeltaDomainUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_cYDeltaDomainUpDown_KeyPress);
            this.m_cYDeltaDomainUpDown.OnDownButtonClick += new System.EventHandler(this.m_cYDeltaDomainDownButton_Click);
            this.m_cYDeltaDomainUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cYDeltaDomainUpDown_KeyDown);
            this.m_cYDeltaDomainUpDown.Leave += new System.EventHandler(this.m_cYDeltaDomainUpDown_Leave);
            this.m_cYDeltaDomainUpDown.OnUpButtonClick += new System.EventHandler(this.m_cYDeltaDomainUpButton_Click);
            // 
            // m_cY1Lbl
            // 
            this.m_cY1Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cY1Lbl.Location = new System.Drawing.Point(8, 26);
            this.m_cY1Lbl.Name = "m_cY1Lbl";
            this.m_cY1Lbl.Size = new System.Drawing.Size(24, 16);
            this.m_cY1Lbl.TabIndex = 4;
            this.m_cY1Lbl.Text = "Y1:";
            // 
            // m_cY2Lbl
            // 
            this.m_cY2Lbl.Location = new System.Drawing.Point(120, 26);
            this.m_cY2Lbl.Name = "m_cY2Lbl";
            this.m_cY2Lbl.Size = new System.Drawing.Size(24, 16);
            this.m_cY2Lbl.TabIndex = 7;
            this.m_cY2Lbl.Text = "Y2:";
            // 
            // m_cX1Lbl
            // 
            this.m_cX1Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cX1Lbl.Location = new System.Drawing.Point(368, 26);
            this.m_cX1Lbl.Name = "m_cX1Lbl";
            this.m_cX1Lbl.Size = new System.Drawing.Size(24, 16);
            this.m_cX1Lbl.TabIndex = 13;
            this.m_cX1Lbl.Text = "X1:";
            // 
            // m_cX2Lbl
            // 
            this.m_cX2Lbl.Location = new System.Drawing.Point(480, 26);
            this.m_cX2Lbl.Name = "m_cX2Lbl";
            this.m_cX2Lbl.Size = new System.Drawing.Size(24, 16);
            this.m_cX2Lbl.TabIndex = 15;
            this.m_cX2Lbl.Text = "X2:";
            this.m_cX2Lbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cXDeltaLbl
            // 
            this.m_cXDeltaLbl.Location = new System.Drawing.Point(592, 26);
            this.m_cXDeltaLbl.Name = "m_cXDeltaLbl";
            this.m_cXDeltaLbl.Size = new System.Drawing.Size(40, 16);
            this.m_cXDeltaLbl.TabIndex = 17;
            this.m_cXDeltaLbl.Text = "Delta:";
            this.m_cXDeltaLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cYDeltaLbl
            // 
            this.m_cYDeltaLbl.Location = new System.Drawing.Point(224, 26);
            this.m_cYDeltaLbl.Name = "m_cYDeltaLbl";
            this.m_cYDeltaLbl.Size = new System.Drawing.Size(39, 16);
            this.m_cYDeltaLbl.TabIndex = 10;
            this.m_cYDeltaLbl.Text = "Delta:";
            this.m_cYDeltaLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cVerticalCursorLbl
            // 
            this.m_cVerticalCursorLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cVerticalCursorLbl.Location = new System.Drawing.Point(368, 6);
            this.m_cVerticalCursorLbl.Name = "m_cVerticalCursorLbl";
            this.m_cVerticalCursorLbl.Size = new System.Drawing.Size(104, 16);
            this.m_cVerticalCursorLbl.TabIndex = 12;
            this.m_cVerticalCursorLbl.Text = "Vertical Cursors:";
            // 
            // m_cHorizontalCursorLbl
            // 
            this.m_cHorizontalCursorLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cHorizontalCursorLbl.Location = new System.Drawing.Point(5, 7);
            this.m_cHorizontalCursorLbl.Name = "m_cHorizontalCursorLbl";
            this.m_cHorizontalCursorLbl.Size = new System.Drawing.Size(122, 16);
            this.m_cHorizontalCursorLbl.TabIndex = 3;
            this.m_cHorizontalCursorLbl.Text = "Horizontal Cursors:";
            // 
            // m_cLDValuesChkBox
            // 
            this.m_cLDValuesChkBox.Location = new System.Drawing.Point(736, 22);
            this.m_cLDValuesChkBox.Name = "m_cLDValuesChkBox";
            this.m_cLDValuesChkBox.Size = new System.Drawing.Size(114, 24);
            this.m_cLDValuesChkBox.TabIndex = 19;
            this.m_cLDValuesChkBox.Text = "Lock Delta Values";
            this.m_cLDValuesChkBox.Click += new System.EventHandler(this.m_cLDValuesChkBox_Click);
            // 
            // m_cDisplayPnl
            // 
            this.m_cDisplayPnl.Controls.Add(this.m_cVerticalScrollBar);
            this.m_cDisplayPnl.Controls.Add(this.m_cHorizontalScrollBar);
            this.m_cDisplayPnl.Controls.Add(this.m_cDisplayAreaPictureBox);
            this.m_cDisplayPnl.Controls.Add(this.m_cRightMarkBarCtrl);
            this.m_cDisplayPnl.Controls.Add(this.m_cBottomMarkBarCtrl);
            this.m_cDisplayPnl.Controls.Add(this.m_cLeftMarkBarCtrl);
            this.m_cDisplayPnl.Controls.Add(this.m_cTopMarkBarCtrl);
            this.m_cDisplayPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cDisplayPnl.Location = new System.Drawing.Point(0, 56);
            this.m_cDisplayPnl.Name = "m_cDisplayPnl";
            this.m_cDisplayPnl.Size = new System.Drawing.Size(871, 308);
            this.m_cDisplayPnl.TabIndex = 38;
            // 
            // m_cVerticalScrollBar
            // 
            this.m_cVerticalScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cVerticalScrollBar.BottomToTop = true;
            this.m_cVerticalScrollBar.LargeChange = 40D;
            this.m_cVerticalScrollBar.Location = new System.Drawing.Point(834, 23);
            this.m_cVerticalScrollBar.Maximum = 39D;
            this.m_cVerticalScrollBar.Name = "m_cVerticalScrollBar";
            this.m_cVerticalScrollBar.Size = new System.Drawing.Size(15, 249);
            this.m_cVerticalScrollBar.SmallChange = 1D;
            this.m_cVerticalScrollBar.TabIndex = 13;
            this.m_cVerticalScrollBar.Value = 0D;
            this.m_cVerticalScrollBar.YPictureAreaRequired = 40;
            this.m_cVerticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_cVerticalScrollBar_Scroll);
            // 
            // m_cHorizontalScrollBar
            // 
            this.m_cHorizontalScrollBar.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cHorizontalScrollBar.LargeChange = 40D;
            this.m_cHorizontalScrollBar.Location = new System.Drawing.Point(22, 271);
            this.m_cHorizontalScrollBar.Maximum = 39D;
            this.m_cHorizontalScrollBar.Name = "m_cHorizontalScrollBar";
            this.m_cHorizontalScrollBar.Size = new System.Drawing.Size(812, 16);
            this.m_cHorizontalScrollBar.SmallChange = 1D;
            this.m_cHorizontalScrollBar.TabIndex = 12;
            this.m_cHorizontalScrollBar.Value = 0D;
            this.m_cHorizontalScrollBar.XPictureAreaRequired = 40;
            this.m_cHorizontalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_cHorizontalScrollBar_Scroll);
            // 
            // m_cDisplayAreaPictureBox
            // 
            this.m_cDisplayAreaPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_cDisplayAreaPictureBox.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_cDisplayAreaPictureBox.Location = new System.Drawing.Point(22, 22);
            this.m_cDisplayAreaPictureBox.Name = "m_cDisplayAreaPictureBox";
            this.m_cDisplayAreaPictureBox.Size = new System.Drawing.Size(812, 249);
            this.m_cDisplayAreaPictureBox.TabIndex = 4;
            this.m_cDisplayAreaPictureBox.TabStop = false;
            this.m_cDisplayAreaPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.m_cDisplayAreaPictureBox_Paint);
            this.m_cDisplayAreaPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_cDisplayAreaPictureBox_MouseUp);
            this.m_cDisplayAreaPictureBox.DoubleClick += new System.EventHandler(this.m_cDisplayAreaPictureBox_DoubleClick);
            this.m_cDisplayAreaPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_cDisplayAreaPictureBox_MouseMove);
            this.m_cDisplayAreaPictureBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.m_cDisplayAreaPictureBox_MouseWheel);
            this.m_cDisplayAreaPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_cDisplayAreaPictureBox_MouseDown);
            // 
            // m_cRightMarkBarCtrl
            // 
            this.m_cRightMarkBarCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cRightMarkBarCtrl.BarOrientation = Marks.Orientation.Vertical;
            this.m_cRightMarkBarCtrl.BarSize = new System.Drawing.Rectangle(0, 0, 0, 253);
            this.m_cRightMarkBarCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_cRightMarkBarCtrl.DataAreaOffset = 0;
            this.m_cRightMarkBarCtrl.DataAreaWidth = 263;
            this.m_cRightMarkBarCtrl.DataPointPositioning = true;
            this.m_cRightMarkBarCtrl.DisplayCtrl = null;
            this.m_cRightMarkBarCtrl.DisplayCtrlMarkBitmap = null;
            this.m_cRightMarkBarCtrl.HairlineAlignment = Marks.HairlineAlign.None;
            this.m_cRightMarkBarCtrl.Location = new System.Drawing.Point(849, 23);
            this.m_cRightMarkBarCtrl.MarkBarStyle = Marks.MarkBarStyles.Right;
            this.m_cRightMarkBarCtrl.MarkPointerAlignment = Marks.MarkPointerAlign.Default;
            this.m_cRightMarkBarCtrl.MasterBar = null;
            this.m_cRightMarkBarCtrl.Name = "m_cRightMarkBarCtrl";
            this.m_cRightMarkBarCtrl.OverViewBar = null;
            this.m_cRightMarkBarCtrl.ReverseBar = false;
            this.m_cRightMarkBarCtrl.Sensitivity = 10;
            this.m_cRightMarkBarCtrl.Size = new System.Drawing.Size(22, 263);
            this.m_cRightMarkBarCtrl.SkipRegionWidth = 0;
            this.m_cRightMarkBarCtrl.TabIndex = 11;
            this.m_cRightMarkBarCtrl.MarkDrag += new Marks.MarkBar.MarkEventHandler(this.m_cRightMarkBarCtrl_MarkDrag);
            this.m_cRightMarkBarCtrl.MarkBarClick += new Marks.MarkBar.MarkEventHandler(this.m_cRightMarkBarCtrl_MarkBarClick);
            this.m_cRightMarkBarCtrl.MarkDoubleClick += new Marks.MarkBar.MarkEventHandler(this.m_cRightMarkBarCtrl_MarkDoubleClick);
            this.m_cRightMarkBarCtrl.MarkRightClick += new Marks.MarkBar.MarkEventHandler(this.m_cRightMarkBarCtrl_MarkRightClick);
            this.m_cRightMarkBarCtrl.MarkSelect += new Marks.MarkBar.MarkEventHandler(this.m_cRightMarkBarCtrl_MarkSelect);
            // 
            // m_cBottomMarkBarCtrl
            // 
            this.m_cBottomMarkBarCtrl.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cBottomMarkBarCtrl.BarOrientation = Marks.Orientation.Horizontal;
            this.m_cBottomMarkBarCtrl.BarSize = new System.Drawing.Rectangle(10, 0, 861, 8);
            this.m_cBottomMarkBarCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_cBottomMarkBarCtrl.DataAreaOffset = 0;
            this.m_cBottomMarkBarCtrl.DataAreaWidth = 871;
            this.m_cBottomMarkBarCtrl.DataPointPositioning = true;
            this.m_cBottomMarkBarCtrl.DisplayCtrl = null;
            this.m_cBottomMarkBarCtrl.DisplayCtrlMarkBitmap = null;
            this.m_cBottomMarkBarCtrl.HairlineAlignment = Marks.HairlineAlign.None;
            this.m_cBottomMarkBarCtrl.Location = new System.Drawing.Point(0, 286);
            this.m_cBottomMarkBarCtrl.MarkBarStyle = Marks.MarkBarStyles.Bottom;
            this.m_cBottomMarkBarCtrl.MarkPointerAlignment = Marks.MarkPointerAlign.Default;
            this.m_cBottomMarkBarCtrl.MasterBar = null;
            this.m_cBottomMarkBarCtrl.Name = "m_cBottomMarkBarCtrl";
            this.m_cBottomMarkBarCtrl.OverViewBar = null;
            this.m_cBottomMarkBarCtrl.ReverseBar = false;
            this.m_cBottomMarkBarCtrl.Sensitivity = 10;
            this.m_cBottomMarkBarCtrl.Size = new System.Drawing.Size(871, 22);
            this.m_cBottomMarkBarCtrl.SkipRegionWidth = 0;
            this.m_cBottomMarkBarCtrl.TabIndex = 10;
            this.m_cBottomMarkBarCtrl.MarkDrag += new Marks.MarkBar.MarkEventHandler(this.m_cBottomMarkBarCtrl_MarkDrag);
            this.m_cBottomMarkBarCtrl.MarkBarClick += new Marks.MarkBar.MarkEventHandler(this.m_cBottomMarkBarCtrl_MarkBarClick);
            this.m_cBottomMarkBarCtrl.MarkDoubleClick += new Marks.MarkBar.MarkEventHandler(this.m_cBottomMarkBarCtrl_MarkDoubleClick);
            this.m_cBottomMarkBarCtrl.MarkRightClick += new Marks.MarkBar.MarkEventHandler(this.m_cBottomMarkBarCtrl_MarkRightClick);
            this.m_cBottomMarkBarCtrl.MarkSelect += new Marks.MarkBar.MarkEventHandler(this.m_cBottomMarkBarCtrl_MarkSelect);
            // 
            // m_cLeftMarkBarCtrl
            // 
            this.m_cLeftMarkBarCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_cLeftMarkBarCtrl.BarOrientation = Marks.Orientation.Vertical;
            this.m_cLeftMarkBarCtrl.BarSize = new System.Drawing.Rectangle(0, 0, 0, 253);
            this.m_cLeftMarkBarCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_cLeftMarkBarCtrl.DataAreaOffset = 0;
            this.m_cLeftMarkBarCtrl.DataAreaWidth = 263;
            this.m_cLeftMarkBarCtrl.DataPointPositioning = true;
            this.m_cLeftMarkBarCtrl.DisplayCtrl = null;
            this.m_cLeftMarkBarCtrl.DisplayCtrlMarkBitmap = null;
            this.m_cLeftMarkBarCtrl.HairlineAlignment = Marks.HairlineAlign.None;
            this.m_cLeftMarkBarCtrl.Location = new System.Drawing.Point(0, 23);
            this.m_cLeftMarkBarCtrl.MarkBarStyle = Marks.MarkBarStyles.Left;
            this.m_cLeftMarkBarCtrl.MarkPointerAlignment = Marks.MarkPointerAlign.Default;
            this.m_cLeftMarkBarCtrl.MasterBar = null;
            this.m_cLeftMarkBarCtrl.Name = "m_cLeftMarkBarCtrl";
            this.m_cLeftMarkBarCtrl.OverViewBar = null;
            this.m_cLeftMarkBarCtrl.ReverseBar = false;
            this.m_cLeftMarkBarCtrl.Sensitivity = 10;
            this.m_cLeftMarkBarCtrl.Size = new System.Drawing.Size(22, 263);
            this.m_cLeftMarkBarCtrl.SkipRegionWidth = 0;
            this.m_cLeftMarkBarCtrl.TabIndex = 9;
            this.m_cLeftMarkBarCtrl.MarkBarDownScroll += new System.EventHandler(this.m_cLeftMarkBarCtrl_MarkBarDownScroll);
            this.m_cLeftMarkBarCtrl.MarkDrag += new Marks.MarkBar.MarkEventHandler(this.m_cLeftMarkBarCtrl_MarkDrag);
            this.m_cLeftMarkBarCtrl.MarkDoubleClick += new Marks.MarkBar.MarkEventHandler(this.MarkBar_DoubleClick_Left);
            this.m_cLeftMarkBarCtrl.MarkBarUpScroll += new System.EventHandler(this.m_cLeftMarkBarCtrl_MarkBarUpScroll);
            this.m_cLeftMarkBarCtrl.MarkRightClick += new Marks.MarkBar.MarkEventHandler(this.m_cLeftMarkBarCtrl_MarkRightClick);
            this.m_cLeftMarkBarCtrl.MarkSelect += new Marks.MarkBar.MarkEventHandler(this.MarkBar_Select_Left);
            // 
            // m_cTopMarkBarCtrl
            // 
            this.m_cTopMarkBarCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_cTopMarkBarCtrl.BarOrientation = Marks.Orientation.Horizontal;
            this.m_cTopMarkBarCtrl.BarSize = new System.Drawing.Rectangle(10, 0, 861, 8);
            this.m_cTopMarkBarCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_cTopMarkBarCtrl.DataAreaOffset = 0;
            this.m_cTopMarkBarCtrl.DataAreaWidth = 871;
            this.m_cTopMarkBarCtrl.DataPointPositioning = true;
            this.m_cTopMarkBarCtrl.DisplayCtrl = null;
            this.m_cTopMarkBarCtrl.DisplayCtrlMarkBitmap = null;
            this.m_cTopMarkBarCtrl.HairlineAlignment = Marks.HairlineAlign.None;
            this.m_cTopMarkBarCtrl.Location = new System.Drawing.Point(0, 1);
            this.m_cTopMarkBarCtrl.MarkBarStyle = Marks.MarkBarStyles.Top;
            this.m_cTopMarkBarCtrl.MarkPointerAlignment = Marks.MarkPointerAlign.Default;
            this.m_cTopMarkBarCtrl.MasterBar = null;
            this.m_cTopMarkBarCtrl.Name = "m_cTopMarkBarCtrl";
            this.m_cTopMarkBarCtrl.OverViewBar = null;
            this.m_cTopMarkBarCtrl.ReverseBar = false;
            this.m_cTopMarkBarCtrl.Sensitivity = 10;
            this.m_cTopMarkBarCtrl.Size = new System.Drawing.Size(871, 22);
            this.m_cTopMarkBarCtrl.SkipRegionWidth = 0;
            this.m_cTopMarkBarCtrl.TabIndex = 8;
            this.m_cTopMarkBarCtrl.MarkBarDownScroll += new System.EventHandler(this.m_cTopMarkBarCtrl_MarkBarDownScroll);
            this.m_cTopMarkBarCtrl.MarkDrag += new Marks.MarkBar.MarkEventHandler(this.m_cTopMarkBarCtrl_MarkDrag);
            this.m_cTopMarkBarCtrl.MarkDoubleClick += new Marks.MarkBar.MarkEventHandler(this.MarkBar_DoubleClick_Top);
            this.m_cTopMarkBarCtrl.MarkBarUpScroll += new System.EventHandler(this.m_cTopMarkBarCtrl_MarkBarUpScroll);
            this.m_cTopMarkBarCtrl.MarkRightClick += new Marks.MarkBar.MarkEventHandler(this.m_cTopMarkBarCtrl_MarkRightClick);
            this.m_cTopMarkBarCtrl.MarkSelect += new Marks.MarkBar.MarkEventHandler(this.MarkBar_Select_Top);
            // 
            // DataDisplayArea
            // 
            this.Controls.Add(this.m_cDisplayPnl);
            this.Controls.Add(this.m_cLDValuesChkBox);
            this.Controls.Add(this.m_cHorizontalCursorLbl);
            this.Controls.Add(this.m_cVerticalCursorLbl);
            this.Controls.Add(this.m_cYDeltaLbl);
            this.Controls.Add(this.m_cXDeltaLbl);
            this.Controls.Add(this.m_cX2Lbl);
            this.Controls.Add(this.m_cX1Lbl);
            this.Controls.Add(this.m_cY2Lbl);
            this.Controls.Add(this.m_cY1Lbl);
            this.Controls.Add(this.m_cYDeltaDomainUpDown);
            this.Controls.Add(this.m_cXDeltaDomainUpDown);
            this.Controls.Add(this.m_cX2DomainUpDown);
            this.Controls.Add(this.m_cX1DomainUpDown);
            this.Controls.Add(this.m_cY2DomainUpDown);
            this.Controls.Add(this.m_cY1DomainUpDown);
            this.Controls.Add(this.m_cGwCursorToolBar);
            this.Name = "DataDisplayArea";
            this.Size = new System.Drawing.Size(871, 364);
            this.m_cDisplayPnl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
