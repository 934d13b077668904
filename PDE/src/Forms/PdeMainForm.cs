/*
 * Builds the Protocol Designer main window, with a stack editor pane docked left, a splitter and a
 * protocol editor pane filling the rest, under an Edit, View and Stack menu and a toolbar. Menu
 * clicks, toolbar clicks and previewed key strokes are routed to one of the two panes. When a pane
 * reports that one of its sub-panes (stack edit, protocol info, protocol edit, output) became
 * active, the handlers deactivate the others and recompute which commands are enabled from the
 * active sub-pane, the open files and the clipboard. One instance is shared through
 * CreateInstance, and closing is cancelled if a pane refuses to close a file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using PDE.ErrorCodes;
using PDE.Model;

using Zalrotor.LogicAnalyzer.TpiNet;

namespace PDE.Forms
{
	/// <summary>
	/// Stack Editor
	/// </summary>
	public class PdeMainForm : TlaForm
	{
        /// <summary>
        /// Holds the one shared instance handed out by CreateInstance; it stays null until the
        /// first call and is never reset in this class, so later calls get the same form back.
        /// </summary>
        private static PdeMainForm m_objPdeMainform = null;
        #region Enums
        const int TAB_CHAR = 9;
        #endregion

        #region Main
        /// <summary>
        /// Attached as the form's Menu in InitializeComponent; its three top-level entries are
        /// Edit, the View menu held in menuItem15, and Stack, at indexes 0, 1 and 2.
        /// </summary>
        private System.Windows.Forms.MainMenu m_cPdeMainMenu;
        private System.Windows.Forms.MenuItem m_cPdeMenuEdit;
        /// <summary>
        /// menuItem3, menuItem9 and menuItem13 carry the text "-", which makes them separators
        /// inside the Edit menu rather than commands.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditUndo;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditCopy;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditPaste;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditClear;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditSelectAll;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditFind;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditFindNext;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditReplace;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditCompile;
        /// <summary>
        /// Despite its generic name, this is the top-level View menu; it holds the toolbar toggle,
        /// Set Font, the two pane visibility toggles and Display Properties.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem m_cPdeMenuEditCut;
        /// <summary>
        /// menuItem2, menuItem5 and menuItem1 are separators inside the View menu; they have no
        /// Click handler.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem5;
        /// <summary>
        /// Starts checked and is flipped together with the toolbar's Visible property in
        /// m_cPdeMenuViewToolbar_Click, so its check mark always matches whether the toolbar is
        /// shown.
        /// </summary>
        private System.Windows.Forms.MenuItem m_cPdeMenuViewToolbar;
        private System.Windows.Forms.MenuItem m_cPdeMenuViewSetFont;
        /// <summary>
        /// Starts checked; its handler toggles the check mark and passes the new state to the stack
        /// pane, and the pane's resize-show event sets it back to checked.
        /// </summary>
        private System.Windows.Forms.MenuItem m_cPdeMenuViewProtocolInfo;
        /// <summary>
        /// Mirrors the output (compilation result) area of the protocol pane the same way the
        /// protocol information item mirrors the stack pane's info area.
        /// </summary>
        private System.Windows.Forms.MenuItem m_cPdeMenuViewCompilationResults;
        // Stack Menu
        private System.Windows.Forms.MenuItem m_cPdeMenuStack;
        private System.Windows.Forms.MenuItem m_cPdeMenuStackGotoProtocol;
        /// <summary>
        /// menuItem6, menuItem7 and menuItem11 are separators inside the Stack menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem m_cPdeMenuStackAddNewProtocol;
        private System.Windows.Forms.MenuItem m_cPdeMenuStackRemoveProtocol;
        private System.Windows.Forms.MenuItem m_cPdeMenuStackReplaceProtocol;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem m_cPdeMenuStackProtocolSetup;
        private System.Windows.Forms.MenuItem m_cPdeMenuStackModifyRelations;
        /// <summary>
        /// Left-docked pane holding the stack editor and the protocol information view; it raises
        /// the activation, resize-show and protocol double-click events handled further down, and
        /// it needs SetMainFormObject before it is used.
        /// </summary>
        private PdeStackEditorPane m_cPdeStackEditorPane;
        /// <summary>
        /// Sits between the two panes so the user can drag the left pane's width; it is not a tab
        /// stop.
        /// </summary>
        private System.Windows.Forms.Splitter m_cPdeSplitter;
        /// <summary>
        /// Fill-docked pane holding the protocol text editor and the output area; it takes whatever
        /// width the left pane and the splitter leave.
        /// </summary>
        private PdeProtocolEditorPane m_cPdeProtocolEditorPane;
        /// <summary>
        /// Supplies the toolbar icons; each button's ImageIndex picks an image from the stream
        /// stored in the form resources.
        /// </summary>
        private System.Windows.Forms.ImageList m_cPdeImageList;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonNew;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonOpen;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonSave;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonClose;
        /// <summary>
        /// toolBarButton1 through toolBarButton12 are all separators; they are placed in pairs
        /// between the toolbar's command groups.
        /// </summary>
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonAddNewProtocol;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonRemoveProtocol;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonProtocolSetup;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonCut;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonCopy;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonPaste;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonUndo;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonFind;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonSetFont;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton m_cPdeToolBarButtonCompile;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton toolBarButton9;
        private System.Windows.Forms.ToolBarButton toolBarButton10;
        private System.Windows.Forms.ToolBarButton toolBarButton11;
        private System.Windows.Forms.ToolBarButton toolBarButton12;
        /// <summary>
        /// Fixed-height toolbar, since AutoSize is off, that does not wrap; all its clicks arrive
        /// in m_cPdeToolBar_ButtonClick.
        /// </summary>
        private System.Windows.Forms.ToolBar m_cPdeToolBar;
        /// <summary>
        /// The five context menus double as the DropDownMenu of the New, Open, Save, Close and
        /// Delete buttons and are also shown explicitly when the button face itself is clicked.
        /// </summary>
        private ContextMenu m_cPdeCtxMenuSave;
        private ContextMenu m_cPdeCtxMenuNew;
        private ContextMenu m_cPdeCtxMenuOpen;
        private ContextMenu m_cPdeCtxMenuClose;
        private MenuItem m_cPdeCtxMenuNewStack;
        private MenuItem m_cPdeCtxMenuNewProtocol;
        private MenuItem m_cPdeCtxMenuOpenStack;
        private MenuItem m_cPdeCtxMenuOpenProtocol;
        private MenuItem m_cPdeCtxMenuCloseStack;
        private MenuItem m_cPdeCtxMenuCloseProtocol;
        /// <summary>
        /// Container that owns the image list; Dispose disposes it when the form is disposed
        /// explicitly.
        /// </summary>
        private IContainer components;
        private MenuItem m_cPdeCtxMenuSaveStack;
        private MenuItem m_cPdeCtxMenuSaveStackAs;
        private MenuItem m_cPdeCtxMenuSaveProtocol;
        private MenuItem m_cPdeCtxMenuSaveProtocolAs;
        /// <summary>
        /// Import is enabled from EnableDisableStackMenuItems when the protocol editor is not
        /// active, while Export is switched on and off by almost every handler according to whether
        /// a stack file is open.
        /// </summary>
        private MenuItem m_cPdeMenuStackImport;
        private MenuItem m_cPdeMenuStackExport;
        private MenuItem menuItem7;
        /// <summary>
        /// Drop-down button whose menu deletes either a stack or a protocol; unlike the other
        /// drop-down buttons it has no Tag.
        /// </summary>
        private ToolBarButton m_cPdeToolBarButtonDelete;
        private ContextMenu m_cPdeCtxMenuDelete;
        private MenuItem m_cPdeCtxMenuDeleteStack;
        private MenuItem m_cPdeCtxMenuDeleteProtocol;
        private MenuItem menuItem1;
        private MenuItem m_cPdeMenuViewDisplayProperties;
        #endregion
        #region Help window ID
        /// <summary>
        /// Help topic number assigned to HelpID in the constructor.
        /// </summary>
        private const int OVR_Protocol_Designer_window = 109;
        #endregion

        #region Constructor

        //============================================================
        // Method: PdeMainForm
        // Description:  Constructor for the Main form
        //============================================================
        public PdeMainForm()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Set help ID
            this.HelpID = OVR_Protocol_Designer_window;

            // Set the Main form object in the StackEditorPane
            m_cPdeStackEditorPane.SetMainFormObject(this);

            // Set the Main form object in the ProtocolEditorPane
            m_cPdeProtocolEditorPane.SetMainFormObject(this);
        }

        /// PdeMainForm.CreateInstance:
        /// Static method to create the main form instance.  This creates the
        /// singleton instance at the first call.  Subsequent calls return the
        /// same object instance without re-creating it.
        // Parameters:
        // ref PdeMainForm p_objPdeMainForm : Receives the main form instance
        // Returns: ErrorCode
        //=========================================================================
        public static ErrorCode CreateInstance(ref PdeMainForm p_objPdeMainForm)
        {
            // Starts as success; only an exception while building the form turns it into E_FAIL.
            ErrorCode p_eErrorStatus = ErrorCode.S_OK;
            try
            {
                // Cleared first so a caller that gets E_FAIL back also gets null instead of a
                // stale reference.
                p_objPdeMainForm = null;

                // Create the singleton object only once
                if (null == m_objPdeMainform)
                {
                    // The constructor runs InitializeComponent and wires both panes, so any
                    // exception thrown there is caught below and reported as E_FAIL.
                    m_objPdeMainform = new PdeMainForm();
                }
                // On the first call this is the newly built form; every later call returns the
                // same object without rebuilding it.
                p_objPdeMainForm = m_objPdeMainform;
            }
            catch
            {
                // Any exception is swallowed and reported only as E_FAIL; the caller then holds
                // null.
                p_eErrorStatus = ErrorCode.E_FAIL;
            }
            // Returns S_OK or E_FAIL; callers check this status rather than catching exceptions.
            return p_eErrorStatus;
        }

        //=========================================================================
        // PdeMainForm.EnableDisableStackMenu
        // Description: Calls the private function which enables or disables the
        //        Stack related menu items
        // Parameters:
        // Returns:
        //=========================================================================
        public void EnableDisableStackMenu()
        {
            // Public entry so code holding the form, such as the panes given this form through
            // SetMainFormObject, can refresh the stack-related menu and toolbar state.
            EnableDisableStackMenuItems();
        }

        //=========================================================================
        // PdeMainForm.EnableDisableProtocolMenu
        // Description: Calls the private function which enables or disables the
        //       Protocol related menu items
        // Parameters:
        // Returns:
        //=========================================================================
        public void EnableDisableProtocolMenu()
        {
            // Public entry for refreshing the protocol-related menu and toolbar state from outside
            // the form.
            EnableDisableProtocolMenuItems();
        }

        
        //==============================================================================
        // Method:	Dispose
        // Description:  Frees all resources.
        //==============================================================================
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                // The container is created in InitializeComponent, so this guards the case where
                // that never ran.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Lets the Form base class release the window handle and its child controls.
            base.Dispose(disposing);
        }

        //==============================================================================
        // Method:	InitializeComponent
        // Description:  See .NET documentation.
        //==============================================================================
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PdeMainForm));
            this.m_cPdeMainMenu = new System.Windows.Forms.MainMenu();
            this.m_cPdeMenuEdit = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditUndo = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditCut = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditCopy = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditPaste = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditClear = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditSelectAll = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditFind = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditFindNext = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditReplace = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuEditCompile = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuViewToolbar = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuViewSetFont = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuViewProtocolInfo = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuViewCompilationResults = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuViewDisplayProperties = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStack = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStackGotoProtocol = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStackAddNewProtocol = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStackRemoveProtocol = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStackReplaceProtocol = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStackImport = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStackExport = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStackModifyRelations = new System.Windows.Forms.MenuItem();
            this.m_cPdeMenuStackProtocolSetup = new System.Windows.Forms.MenuItem();
            this.m_cPdeToolBar = new System.Windows.Forms.ToolBar();
            this.m_cPdeToolBarButtonNew = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeCtxMenuNew = new System.Windows.Forms.ContextMenu();
            this.m_cPdeCtxMenuNewStack = new System.Windows.Forms.MenuItem();
            this.m_cPdeCtxMenuNewProtocol = new System.Windows.Forms.MenuItem();
            this.m_cPdeToolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeCtxMenuOpen = new System.Windows.Forms.ContextMenu();
            this.m_cPdeCtxMenuOpenStack = new System.Windows.Forms.MenuItem();
            this.m_cPdeCtxMenuOpenProtocol = new System.Windows.Forms.MenuItem();
            this.m_cPdeToolBarButtonSave = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeCtxMenuSave = new System.Windows.Forms.ContextMenu();
            this.m_cPdeCtxMenuSaveStack = new System.Windows.Forms.MenuItem();
            this.m_cPdeCtxMenuSaveStackAs = new System.Windows.Forms.MenuItem();
            this.m_cPdeCtxMenuSaveProtocol = new System.Windows.Forms.MenuItem();
            this.m_cPdeCtxMenuSaveProtocolAs = new System.Windows.Forms.MenuItem();
            this.m_cPdeToolBarButtonClose = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeCtxMenuClose = new System.Windows.Forms.ContextMenu();
            this.m_cPdeCtxMenuCloseStack = new System.Windows.Forms.MenuItem();
            this.m_cPdeCtxMenuCloseProtocol = new System.Windows.Forms.MenuItem();
            this.m_cPdeToolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeCtxMenuDelete = new System.Windows.Forms.ContextMenu();
            this.m_cPdeCtxMenuDeleteStack = new System.Windows.Forms.MenuItem();
            this.m_cPdeCtxMenuDeleteProtocol = new System.Windows.Forms.MenuItem();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonAddNewProtocol = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonRemoveProtocol = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonProtocolSetup = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonCut = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonCopy = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonPaste = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonUndo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonFind = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonSetFont = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeToolBarButtonCompile = new System.Windows.Forms.ToolBarButton();
            this.m_cPdeImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_cPdeStackEditorPane = new PDE.Forms.PdeStackEditorPane();
            this.m_cPdeSplitter = new System.Windows.Forms.Splitter();
            this.m_cPdeProtocolEditorPane = new PDE.Forms.PdeProtocolEditorPane();
            this.SuspendLayout();
            // 
            // m_cPdeMainMenu
            // 
            this.m_cPdeMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cPdeMenuEdit,
            this.menuItem15,
            this.m_cPdeMenuStack});
            // 
            // m_cPdeMenuEdit
            // 
            this.m_cPdeMenuEdit.Index = 0;
            this.m_cPdeMenuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cPdeMenuEditUndo,
            this.menuItem3,
            this.m_cPdeMenuEditCut,
            this.m_cPdeMenuEditCopy,
            this.m_cPdeMenuEditPaste,
            this.m_cPdeMenuEditClear,
            this.m_cPdeMenuEditSelectAll,
            this.menuItem9,
            this.m_cPdeMenuEditFind,
            this.m_cPdeMenuEditFindNext,
            this.m_cPdeMenuEditReplace,
            this.menuItem13,
            this.m_cPdeMenuEditCompile});
            this.m_cPdeMenuEdit.Text = "&Edit";
            // 
            // m_cPdeMenuEditUndo
            // 
            this.m_cPdeMenuEditUndo.Index = 0;
            this.m_cPdeMenuEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.m_cPdeMenuEditUndo.Text = "&Undo";
            this.m_cPdeMenuEditUndo.Click += new System.EventHandler(this.m_cPdeMenuEditUndo_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // m_cPdeMenuEditCut
            // 
            this.m_cPdeMenuEditCut.Index = 2;
            this.m_cPdeMenuEditCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.m_cPdeMenuEditCut.Text = "Cu&t";
            this.m_cPdeMenuEditCut.Click += new System.EventHandler(this.m_cPdeMenuEditCut_Click);
            // 
            // m_cPdeMenuEditCopy
            // 
            this.m_cPdeMenuEditCopy.Index = 3;
            this.m_cPdeMenuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.m_cPdeMenuEditCopy.Text = "&Copy";
            this.m_cPdeMenuEditCopy.Click += new System.EventHandler(this.m_cPdeMenuEditCopy_Click);
            // 
            // m_cPdeMenuEditPaste
            // 
            this.m_cPdeMenuEditPaste.Index = 4;
            this.m_cPdeMenuEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.m_cPdeMenuEditPaste.Text = "&Paste";
            this.m_cPdeMenuEditPaste.Click += new System.EventHandler(this.m_cPdeMenuEditPaste_Click);
            // 
            // m_cPdeMenuEditClear
            // 
            this.m_cPdeMenuEditClear.Index = 5;
            this.m_cPdeMenuEditClear.Text = "&Delete";
            this.m_cPdeMenuEditClear.Click += new System.EventHandler(this.m_cPdeMenuEditClear_Click);
            // 
            // m_cPdeMenuEditSelectAll
            // 
            this.m_cPdeMenuEditSelectAll.Index = 6;
            this.m_cPdeMenuEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.m_cPdeMenuEditSelectAll.Text = "Select A&ll";
            this.m_cPdeMenuEditSelectAll.Click += new System.EventHandler(this.m_cPdeMenuEditSelectAll_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 7;
            this.menuItem9.Text = "-";
            // 
            // m_cPdeMenuEditFind
            // 
            this.m_cPdeMenuEditFind.Index = 8;
            this.m_cPdeMenuEditFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.m_cPdeMenuEditFind.Text = "&Find...";
            this.m_cPdeMenuEditFind.Click += new System.EventHandler(this.m_cPdeMenuEditFind_Click);
            // 
            // m_cPdeMenuEditFindNext
            // 
            this.m_cPdeMenuEditFindNext.Index = 9;
            this.m_cPdeMenuEditFindNext.Shortcut = System.Windows.Forms.Shortcut.F3;
            this.m_cPdeMenuEditFindNext.Text = "Find &Next";
            this.m_cPdeMenuEditFindNext.Click += new System.EventHandler(this.m_cPdeMenuEditFindNext_Click);
            // 
            // m_cPdeMenuEditReplace
            // 
            this.m_cPdeMenuEditReplace.Index = 10;
            this.m_cPdeMenuEditReplace.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
            this.m_cPdeMenuEditReplace.Text = "&Replace...";
            this.m_cPdeMenuEditReplace.Click += new System.EventHandler(this.m_cPdeMenuEditReplace_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 11;
            this.menuItem13.Text = "-";
            // 
            // m_cPdeMenuEditCompile
            // 
            this.m_cPdeMenuEditCompile.Index = 12;
            this.m_cPdeMenuEditCompile.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.m_cPdeMenuEditCompile.Text = "Co&mpile";
            this.m_cPdeMenuEditCompile.Click += new System.EventHandler(this.m_cPdeMenuEditCompile_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 1;
            this.menuItem15.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cPdeMenuViewToolbar,
            this.menuItem2,
            this.m_cPdeMenuViewSetFont,
            this.menuItem5,
            this.m_cPdeMenuViewProtocolInfo,
            this.m_cPdeMenuViewCompilationResults,
            this.menuItem1,
            this.m_cPdeMenuViewDisplayProperties});
            this.menuItem15.Text = "&View";
            // 
            // m_cPdeMenuViewToolbar
            // 
            this.m_cPdeMenuViewToolbar.Checked = true;
            this.m_cPdeMenuViewToolbar.Index = 0;
            this.m_cPdeMenuViewToolbar.Text = "Protocol Designer &Toolbar";
            this.m_cPdeMenuViewToolbar.Click += new System.EventHandler(this.m_cPdeMenuViewToolbar_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // m_cPdeMenuViewSetFont
            // 
            this.m_cPdeMenuViewSetFont.Index = 2;
            this.m_cPdeMenuViewSetFont.Text = "Set &Font...";
            this.m_cPdeMenuViewSetFont.Click += new System.EventHandler(this.m_cPdeMenuViewSetFont_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 3;
            this.menuItem5.Text = "-";
            // 
            // m_cPdeMenuViewProtocolInfo
            // 
            this.m_cPdeMenuViewProtocolInfo.Checked = true;
            this.m_cPdeMenuViewProtocolInfo.Index = 4;
            this.m_cPdeMenuViewProtocolInfo.Text = "&Stack Protocol Information";
            this.m_cPdeMenuViewProtocolInfo.Click += new System.EventHandler(this.m_cPdeMenuViewProtocolInfo_Click);
            // 
            // m_cPdeMenuViewCompilationResults
            // 
            this.m_cPdeMenuViewCompilationResults.Checked = true;
            this.m_cPdeMenuViewCompilationResults.Index = 5;
            this.m_cPdeMenuViewCompilationResults.Text = "&Compilation Result";
            this.m_cPdeMenuViewCompilationResults.Click += new System.EventHandler(this.m_cPdeMenuViewCompilationResults_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 6;
            this.menuItem1.Text = "-";
            // 
            // m_cPdeMenuViewDisplayProperties
            // 
            this.m_cPdeMenuViewDisplayProperties.Index = 7;
            this.m_cPdeMenuViewDisplayProperties.Text = "&Display Properties...";
            this.m_cPdeMenuViewDisplayProperties.Click += new System.EventHandler(this.m_cPdeMenuViewDisplayProperties_Click);
            // 
            // m_cPdeMenuStack
            // 
            this.m_cPdeMenuStack.Index = 2;
            this.m_cPdeMenuStack.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cPdeMenuStackGotoProtocol,
            this.menuItem7,
            this.m_cPdeMenuStackAddNewProtocol,
            this.m_cPdeMenuStackRemoveProtocol,
            this.m_cPdeMenuStackReplaceProtocol,
            this.menuItem11,
            this.m_cPdeMenuStackImport,
            this.m_cPdeMenuStackExport,
            this.menuItem6,
            this.m_cPdeMenuStackModifyRelations,
            this.m_cPdeMenuStackProtocolSetup});
            this.m_cPdeMenuStack.Text = "Stac&k";
            // 
            // m_cPdeMenuStackGotoProtocol
            // 
            this.m_cPdeMenuStackGotoProtocol.Index = 0;
            this.m_cPdeMenuStackGotoProtocol.Text = "&Go To Protocol...";
            this.m_cPdeMenuStackGotoProtocol.Click += new System.EventHandler(this.m_cPdeMenuStackGotoProtocol_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 1;
            this.menuItem7.Text = "-";
            // 
            // m_cPdeMenuStackAddNewProtocol
            // 
            this.m_cPdeMenuStackAddNewProtocol.Index = 2;
            this.m_cPdeMenuStackAddNewProtocol.Shortcut = System.Windows.Forms.Shortcut.Ins;
            this.m_cPdeMenuStackAddNewProtocol.Text = "&Add Protocol...";
            this.m_cPdeMenuStackAddNewProtocol.Click += new System.EventHandler(this.m_cPdeMenuStackAddNewProtocol_Click);
            // 
            // m_cPdeMenuStackRemoveProtocol
            // 
            this.m_cPdeMenuStackRemoveProtocol.Index = 3;
            this.m_cPdeMenuStackRemoveProtocol.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.m_cPdeMenuStackRemoveProtocol.Text = "&Remove Protocol";
            this.m_cPdeMenuStackRemoveProtocol.Click += new System.EventHandler(this.m_cPdeMenuStackRemoveProtocol_Click);
            // 
            // m_cPdeMenuStackReplaceProtocol
            // 
            this.m_cPdeMenuStackReplaceProtocol.Index = 4;
            this.m_cPdeMenuStackReplaceProtocol.Text = "R&eplace Protocol...";
            this.m_cPdeMenuStackReplaceProtocol.Click += new System.EventHandler(this.m_cPdeMenuStackReplaceProtocol_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 5;
            this.menuItem11.Text = "-";
            // 
            // m_cPdeMenuStackImport
            // 
            this.m_cPdeMenuStackImport.Index = 6;
            this.m_cPdeMenuStackImport.Text = "Import...";
            this.m_cPdeMenuStackImport.Click += new System.EventHandler(this.m_cPdeMenuStackImport_Click);
            // 
            // m_cPdeMenuStackExport
            // 
            this.m_cPdeMenuStackExport.Index = 7;
            this.m_cPdeMenuStackExport.Text = "Export...";
            this.m_cPdeMenuStackExport.Click += new System.EventHandler(this.m_cPdeMenuStackExport_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 8;
            this.menuItem6.Text = "-";
            // 
            // m_cPdeMenuStackModifyRelations
            // 
            this.m_cPdeMenuStackModifyRelations.Index = 9;
            this.m_cPdeMenuStackModifyRelations.Text = "&Define Relations...";
            this.m_cPdeMenuStackModifyRelations.Click += new System.EventHandler(this.m_cPdeMenuStackModifyRelations_Click);
            // 
            // m_cPdeMenuStackProtocolSetup
            // 
            this.m_cPdeMenuStackProtocolSetup.Index = 10;
            this.m_cPdeMenuStackProtocolSetup.Text = "Protocol &Setup...";
            this.m_cPdeMenuStackProtocolSetup.Click += new System.EventHandler(this.m_cPdeMenuStackProtocolSetup_Click);
            // 
            // m_cPdeToolBar
            // 
            this.m_cPdeToolBar.AutoSize = false;
            this.m_cPdeToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.m_cPdeToolBarButtonNew,
            this.m_cPdeToolBarButtonOpen,
            this.m_cPdeToolBarButtonSave,
            this.m_cPdeToolBarButtonClose,
            this.m_cPdeToolBarButtonDelete,
            this.toolBarButton1,
            this.toolBarButton7,
            this.m_cPdeToolBarButtonAddNewProtocol,
            this.m_cPdeToolBarButtonRemoveProtocol,
            this.m_cPdeToolBarButtonProtocolSetup,
            this.toolBarButton2,
            this.toolBarButton8,
            this.m_cPdeToolBarButtonCut,
            this.m_cPdeToolBarButtonCopy,
            this.m_cPdeToolBarButtonPaste,
            this.toolBarButton3,
            this.toolBarButton9,
            this.m_cPdeToolBarButtonUndo,
            this.toolBarButton4,
            this.toolBarButton10,
            this.m_cPdeToolBarButtonFind,
            this.toolBarButton5,
            this.toolBarButton11,
            this.m_cPdeToolBarButtonSetFont,
            this.toolBarButton6,
            this.toolBarButton12,
            this.m_cPdeToolBarButtonCompile});
            this.m_cPdeToolBar.DropDownArrows = true;
            this.m_cPdeToolBar.ImageList = this.m_cPdeImageList;
            this.m_cPdeToolBar.Name = "m_cPdeToolBar";
            this.m_cPdeToolBar.ShowToolTips = true;
            this.m_cPdeToolBar.Size = new System.Drawing.Size(726, 27);
            this.m_cPdeToolBar.TabIndex = 3;
            this.m_cPdeToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.m_cPdeToolBar.Wrappable = false;
            this.m_cPdeToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.m_cPdeToolBar_ButtonClick);
			// 
			// m_cPdeToolBarButtonNew
			// 
			this.m_cPdeToolBarButtonNew.DropDownMenu = this.m_cPdeCtxMenuNew;
			this.m_cPdeToolBarButtonNew.ImageIndex = 0;
			this.m_cPdeToolBarButtonNew.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_cPdeToolBarButtonNew.Tag = "New";
			this.m_cPdeToolBarButtonNew.Text = "New";
			this.m_cPdeToolBarButtonNew.ToolTipText = "New";
			// 
			// m_cPdeCtxMenuNew
			// 
			this.m_cPdeCtxMenuNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.m_cPdeCtxMenuNewStack,
			this.m_cPdeCtxMenuNewProtocol});
			// 
			// m_cPdeCtxMenuNewStack
			// 
			this.m_cPdeCtxMenuNewStack.Index = 0;
			this.m_cPdeCtxMenuNewStack.Text = "Stack";
			this.m_cPdeCtxMenuNewStack.Click += new System.EventHandler(this.m_cPdeCtxMenuNewStack_Click);
			// 
			// m_cPdeCtxMenuNewProtocol
			// 
			this.m_cPdeCtxMenuNewProtocol.Index = 1;
			this.m_cPdeCtxMenuNewProtocol.Text = "Protocol";
			this.m_cPdeCtxMenuNewProtocol.Click += new System.EventHandler(this.m_cPdeCtxMenuNewProtocol_Click);
			// 
			// m_cPdeToolBarButtonOpen
			// 
			this.m_cPdeToolBarButtonOpen.DropDownMenu = this.m_cPdeCtxMenuOpen;
			this.m_cPdeToolBarButtonOpen.ImageIndex = 1;
			this.m_cPdeToolBarButtonOpen.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_cPdeToolBarButtonOpen.Tag = "Open";
			this.m_cPdeToolBarButtonOpen.Text = "Open";
			this.m_cPdeToolBarButtonOpen.ToolTipText = "Open";
			// 
			// m_cPdeCtxMenuOpen
			// 
			this.m_cPdeCtxMenuOpen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.m_cPdeCtxMenuOpenStack,
			this.m_cPdeCtxMenuOpenProtocol});
			// 
			// m_cPdeCtxMenuOpenStack
			// 
			this.m_cPdeCtxMenuOpenStack.Index = 0;
			this.m_cPdeCtxMenuOpenStack.Text = "Stack...";
			this.m_cPdeCtxMenuOpenStack.Click += new System.EventHandler(this.m_cPdeCtxMenuOpenStack_Click);
			// 
			// m_cPdeCtxMenuOpenProtocol
			// 
			this.m_cPdeCtxMenuOpenProtocol.Index = 1;
			this.m_cPdeCtxMenuOpenProtocol.Text = "Protocol...";
			this.m_cPdeCtxMenuOpenProtocol.Click += new System.EventHandler(this.m_cPdeCtxMenuOpenProtocol_Click);
			// 
			// m_cPdeToolBarButtonSave
			// 
			this.m_cPdeToolBarButtonSave.DropDownMenu = this.m_cPdeCtxMenuSave;
			this.m_cPdeToolBarButtonSave.ImageIndex = 2;
			this.m_cPdeToolBarButtonSave.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_cPdeToolBarButtonSave.Tag = "Save";
			this.m_cPdeToolBarButtonSave.Text = "Save";
			this.m_cPdeToolBarButtonSave.ToolTipText = "Save";
			// 
			// m_cPdeCtxMenuSave
			// 
			this.m_cPdeCtxMenuSave.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.m_cPdeCtxMenuSaveStack,
			this.m_cPdeCtxMenuSaveStackAs,
			this.m_cPdeCtxMenuSaveProtocol,
			this.m_cPdeCtxMenuSaveProtocolAs});
			// 
			// m_cPdeCtxMenuSaveStack
			// 
			this.m_cPdeCtxMenuSaveStack.Index = 0;
			this.m_cPdeCtxMenuSaveStack.Text = "Save Stack";
			this.m_cPdeCtxMenuSaveStack.Click += new System.EventHandler(this.m_cPdeCtxMenuSaveStack_Click);
			// 
			// m_cPdeCtxMenuSaveStackAs
			// 
			this.m_cPdeCtxMenuSaveStackAs.Index = 1;
			this.m_cPdeCtxMenuSaveStackAs.Text = "Save Stack As...";
			this.m_cPdeCtxMenuSaveStackAs.Click += new System.EventHandler(this.m_cPdeCtxMenuSaveStackAs_Click);
			// 
			// m_cPdeCtxMenuSaveProtocol
			// 
			this.m_cPdeCtxMenuSaveProtocol.Index = 2;
			this.m_cPdeCtxMenuSaveProtocol.Text = "Save Protocol";
			this.m_cPdeCtxMenuSaveProtocol.Click += new System.EventHandler(this.m_cPdeCtxMenuSaveProtocol_Click);
			// 
			// m_cPdeCtxMenuSaveProtocolAs
			// 
			this.m_cPdeCtxMenuSaveProtocolAs.Index = 3;
			this.m_cPdeCtxMenuSaveProtocolAs.Text = "Save Protocol As...";
			this.m_cPdeCtxMenuSaveProtocolAs.Click += new System.EventHandler(this.m_cPdeCtxMenuSaveProtocolAs_Click);
			// 
			// m_cPdeToolBarButtonClose
			// 
			this.m_cPdeToolBarButtonClose.DropDownMenu = this.m_cPdeCtxMenuClose;
			this.m_cPdeToolBarButtonClose.ImageIndex = 15;
			this.m_cPdeToolBarButtonClose.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_cPdeToolBarButtonClose.Tag = "Close";
			this.m_cPdeToolBarButtonClose.Text = "Close";
			this.m_cPdeToolBarButtonClose.ToolTipText = "Close";
			// 
			// m_cPdeCtxMenuClose
			// 
			this.m_cPdeCtxMenuClose.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.m_cPdeCtxMenuCloseStack,
			this.m_cPdeCtxMenuCloseProtocol});
			// 
			// m_cPdeCtxMenuCloseStack
			// 
			this.m_cPdeCtxMenuCloseStack.Index = 0;
			this.m_cPdeCtxMenuCloseStack.Text = "Stack";
			this.m_cPdeCtxMenuCloseStack.Click += new System.EventHandler(this.m_cPdeCtxMenuCloseStack_Click);
			// 
			// m_cPdeCtxMenuCloseProtocol
			// 
			this.m_cPdeCtxMenuCloseProtocol.Index = 1;
			this.m_cPdeCtxMenuCloseProtocol.Text = "Protocol";
			this.m_cPdeCtxMenuCloseProtocol.Click += new System.EventHandler(this.m_cPdeCtxMenuCloseProtocol_Click);
			// 
			// m_cPdeToolBarButtonDelete
			// 
			this.m_cPdeToolBarButtonDelete.DropDownMenu = this.m_cPdeCtxMenuDelete;
			this.m_cPdeToolBarButtonDelete.ImageIndex = 16;
			this.m_cPdeToolBarButtonDelete.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_cPdeToolBarButtonDelete.Text = "Delete";
			this.m_cPdeToolBarButtonDelete.ToolTipText = "Delete";
			// 
			// m_cPdeCtxMenuDelete
			// 
			this.m_cPdeCtxMenuDelete.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.m_cPdeCtxMenuDeleteStack,
			this.m_cPdeCtxMenuDeleteProtocol});
			// 
			// m_cPdeCtxMenuDeleteStack
			// 
			this.m_cPdeCtxMenuDeleteStack.Index = 0;
			this.m_cPdeCtxMenuDeleteStack.Text = "Stack...";
			this.m_cPdeCtxMenuDeleteStack.Click += new System.EventHandler(this.m_cPdeCtxMenuDeleteStack_Click);
			// 
			// m_cPdeCtxMenuDeleteProtocol
			// 
			this.m_cPdeCtxMenuDeleteProtocol.Index = 1;
			this.m_cPdeCtxMenuDeleteProtocol.Text = "Protocol...";
			this.m_cPdeCtxMenuDeleteProtocol.Click += new System.EventHandler(this.m_cPdeCtxMenuDeleteProtocol_Click);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_cPdeToolBarButtonAddNewProtocol
			// 
			this.m_cPdeToolBarButtonAddNewProtocol.ImageIndex = 13;
			this.m_cPdeToolBarButtonAddNewProtocol.ToolTipText = "Add New Protocol";
			// 
			// m_cPdeToolBarButtonRemoveProtocol
			// 
			this.m_cPdeToolBarButtonRemoveProtocol.ImageIndex = 12;
			this.m_cPdeToolBarButtonRemoveProtocol.ToolTipText = "Remove Protocol";
			// 
			// m_cPdeToolBarButtonProtocolSetup
			// 
			this.m_cPdeToolBarButtonProtocolSetup.ImageIndex = 11;
			this.m_cPdeToolBarButtonProtocolSetup.ToolTipText = "Protocol Setup";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_cPdeToolBarButtonCut
			// 
			this.m_cPdeToolBarButtonCut.ImageIndex = 6;
			this.m_cPdeToolBarButtonCut.ToolTipText = "Cut";
			// 
			// m_cPdeToolBarButtonCopy
			// 
			this.m_cPdeToolBarButtonCopy.ImageIndex = 8;
			this.m_cPdeToolBarButtonCopy.ToolTipText = "Copy";
			// 
			// m_cPdeToolBarButtonPaste
			// 
			this.m_cPdeToolBarButtonPaste.ImageIndex = 7;
			this.m_cPdeToolBarButtonPaste.ToolTipText = "Paste";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_cPdeToolBarButtonUndo
			// 
			this.m_cPdeToolBarButtonUndo.ImageIndex = 3;
			this.m_cPdeToolBarButtonUndo.ToolTipText = "Undo";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_cPdeToolBarButtonFind
			// 
			this.m_cPdeToolBarButtonFind.ImageIndex = 5;
			this.m_cPdeToolBarButtonFind.ToolTipText = "Find";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_cPdeToolBarButtonSetFont
			// 
			this.m_cPdeToolBarButtonSetFont.ImageIndex = 10;
			this.m_cPdeToolBarButtonSetFont.ToolTipText = "Set Font";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton12
			// 
			this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_cPdeToolBarButtonCompile
			// 
			this.m_cPdeToolBarButtonCompile.ImageIndex = 14;
			this.m_cPdeToolBarButtonCompile.ToolTipText = "Compile";
			// 
			// m_cPdeImageList
			// 
			this.m_cPdeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.m_cPdeImageList.ImageSize = new System.Drawing.Size(16, 15);
			this.m_cPdeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cPdeImageList.ImageStream")));
			this.m_cPdeImageList.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			// 
			// m_cPdeStackEditorPane
			// 
			this.m_cPdeStackEditorPane.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cPdeStackEditorPane.Location = new System.Drawing.Point(0, 27);
			this.m_cPdeStackEditorPane.Name = "m_cPdeStackEditorPane";
			this.m_cPdeStackEditorPane.Size = new System.Drawing.Size(339, 371);
			this.m_cPdeStackEditorPane.TabIndex = 4;
			this.m_cPdeStackEditorPane.OnProtocolInfoActivate += new System.EventHandler(this.m_cPdeStackEditorPane_OnProtocolInfoActivate);
			this.m_cPdeStackEditorPane.OnStackEditorActivate += new System.EventHandler(this.m_cPdeStackEditorPane_OnStackEditorActivate);
			this.m_cPdeStackEditorPane.OnProtocolInfoViewResizeShow += new System.EventHandler(this.m_cPdeStackEditorPane_OnProtocolInfoViewResizeShow);
			this.m_cPdeStackEditorPane.OnProtocolDblClkEvent += new System.EventHandler(this.m_cPdeStackEditorPane_OnProtocolDblClkEvent);
			// 
			// m_cPdeSplitter
			// 
			this.m_cPdeSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_cPdeSplitter.Location = new System.Drawing.Point(339, 27);
			this.m_cPdeSplitter.Name = "m_cPdeSplitter";
			this.m_cPdeSplitter.Size = new System.Drawing.Size(5, 371);
			this.m_cPdeSplitter.TabIndex = 5;
			this.m_cPdeSplitter.TabStop = false;
			// 
			// m_cPdeProtocolEditorPane
			// 
			this.m_cPdeProtocolEditorPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cPdeProtocolEditorPane.Location = new System.Drawing.Point(344, 27);
			this.m_cPdeProtocolEditorPane.Name = "m_cPdeProtocolEditorPane";
			this.m_cPdeProtocolEditorPane.Size = new System.Drawing.Size(382, 371);
			this.m_cPdeProtocolEditorPane.TabIndex = 6;
			this.m_cPdeProtocolEditorPane.OnOutputInfoActivate += new System.EventHandler(this.m_cPdeProtocolEditorPane_OnOutputInfoActivate);
			this.m_cPdeProtocolEditorPane.OnProtocolInfoViewResizeShow += new System.EventHandler(this.m_cPdeProtocolEditorPane_OnProtocolInfoViewResizeShow);
			this.m_cPdeProtocolEditorPane.OnProtocolClose += new System.EventHandler(this.m_cPdeProtocolEditorPane_OnProtocolClose);
			this.m_cPdeProtocolEditorPane.OnProtocolEditorActivate += new System.EventHandler(this.m_cPdeProtocolEditorPane_OnProtocolEditorActivate);
			// 
			// PdeMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(727, 400);
			this.Controls.Add(this.m_cPdeProtocolEditorPane);
			this.Controls.Add(this.m_cPdeSplitter);
			this.Controls.Add(this.m_cPdeStackEditorPane);
			this.Controls.Add(this.m_cPdeToolBar);
			this.DockPadding.Bottom = 2;
			this.DockPadding.Right = 1;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.m_cPdeMainMenu;
			this.Name = "PdeMainForm";
			this.Text = "Protocol Designer";
			this.KeyPreview = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PdeMainForm_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PdeMainForm_Closing);
			this.Load += new System.EventHandler(this.PdeMainForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

        //==============================================================================
        // PdeMainForm_Load
        // Description: Focuses the stack editor pane and updates the stack menu
        // Parameters:
        // Returns:
        //==============================================================================
        private void PdeMainForm_Load(object sender, System.EventArgs e)
        {
            // Gives the stack pane the keyboard focus at start-up, so the first keys the user
            // types go to it.
            m_cPdeStackEditorPane.Focus();
            // Select makes the stack pane the form's active control in addition to giving it
            // focus.
            m_cPdeStackEditorPane.Select();
            // Sets the initial state of the stack menu, the stack toolbar buttons and Export from
            // whether a stack file is already open.
            EnableDisableStackMenuItems();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeStackEditorPane_OnStackEditorActivate
        // Description: Activate the StackEdit Pane
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeStackEditorPane_OnStackEditorActivate(object sender, System.EventArgs e)
        {
            // The stack edit sub-pane is now the active one, so the other three sub-panes are told
            // to deactivate; this keeps only one IsXxxActive flag true when Copy, Find and
            // SelectAll route their calls.
            m_cPdeStackEditorPane.DeactivateProtocolInfoPane();
            m_cPdeProtocolEditorPane.DeactivateProtocolEditPane();
            m_cPdeProtocolEditorPane.DeactivateOutputPane();

            // Recomputes the stack commands; with the protocol editor just deactivated this also
            // disables the protocol editing commands.
            EnableDisableStackMenuItems();

            // Export follows whether a stack file is open: with none open there is nothing to
            // export.
            if (true == m_cPdeStackEditorPane.IsFileOpen())
            {
                m_cPdeMenuStackExport.Enabled = true;
            }
            else
            {
                m_cPdeMenuStackExport.Enabled = false;
            }

            //Disable the Protocol Close, save and save as in the context menu
            m_cPdeCtxMenuCloseProtocol.Enabled = false;
            // Protocol save, save as and close act only from the protocol editor, so they are off
            // while the stack edit sub-pane is active, even if a protocol file is open.
            m_cPdeCtxMenuSaveProtocol.Enabled = false;
            m_cPdeCtxMenuSaveProtocolAs.Enabled = false;
        }

        //=========================================================================
        // PdeMainForm.m_cPdeStackEditorPane_OnProtocolInfoActivate
        // Description: Enable and disable Edit menu item when protocol information 
        // Editor is active
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeStackEditorPane_OnProtocolInfoActivate(object sender, System.EventArgs e)
        {
            // Deactivate the StackEdit pane
            m_cPdeStackEditorPane.DeactivateStackEditPane();
            // Deactivate the ProtocolEdit pane
            m_cPdeProtocolEditorPane.DeactivateProtocolEditPane();
            // Deactivate the Output pane
            m_cPdeProtocolEditorPane.DeactivateOutputPane();

            // Turns off every edit, font, stack and protocol command first; the lines below then
            // re-enable only the read-only ones that make sense on the information view.
            DisableAll();

            // Cut, copy and paste functions are not available.
            m_cPdeMenuEditPaste.Enabled = false;

            // Copy, Find, Find Next and Select All are offered only when the information view has
            // text; with an empty view they stay disabled from DisableAll.
            if (!m_cPdeStackEditorPane.IsProtocolInfoPaneEmpty)
            {
                m_cPdeToolBarButtonCopy.Enabled = true;
                m_cPdeToolBarButtonFind.Enabled = true;

                m_cPdeMenuEditCopy.Enabled = true;
                m_cPdeMenuEditFind.Enabled = true;
                m_cPdeMenuEditFindNext.Enabled = true;
                m_cPdeMenuEditSelectAll.Enabled = true;
            }

            // Export depends on the stack file alone, regardless of which sub-pane is active.
            if (m_cPdeStackEditorPane.IsFileOpen())
            {
                m_cPdeMenuStackExport.Enabled = true;
            }
            else
            {
                m_cPdeMenuStackExport.Enabled = false;
            }
        }// m_cPdeStackEditorPane_OnProtocolInfoActivate


        //=========================================================================
        // PdeMainForm.m_cPdeProtocolEditorPane_OnProtocolEditorActivate
        // Description: Activate when Protocol Editor is active
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeProtocolEditorPane_OnProtocolEditorActivate(object sender, System.EventArgs e)
        {
            // One flag drives every editing command below: all are on when a protocol file is open
            // and all off when none is.
            bool p_bFileOpen = false;

            // The protocol edit sub-pane becomes the only active one, so the stack edit, protocol
            // information and output sub-panes are deactivated first.
            m_cPdeStackEditorPane.DeactivateStackEditPane();
            m_cPdeStackEditorPane.DeactivateProtocolInfoPane();
            m_cPdeProtocolEditorPane.DeactivateOutputPane();

            // With no protocol file open the editor has nothing to edit, so every command below is
            // switched off.
            if (m_cPdeProtocolEditorPane.IsFileOpen())
            {
                p_bFileOpen = true;
            }

            //Handle menus of edit
            m_cPdeMenuEditCut.Enabled = p_bFileOpen;
            // Each command is set on both its menu item and its toolbar button so the two stay in
            // step; Delete, Find Next, Replace and Select All have no toolbar button.
            m_cPdeToolBarButtonCut.Enabled = p_bFileOpen;

            m_cPdeMenuEditCopy.Enabled = p_bFileOpen;
            m_cPdeToolBarButtonCopy.Enabled = p_bFileOpen;

            // Paste is enabled here from the open file alone, without checking the clipboard as
            // DisableEditMenuItems does.
            m_cPdeMenuEditPaste.Enabled = p_bFileOpen;
            m_cPdeToolBarButtonPaste.Enabled = p_bFileOpen;

            m_cPdeMenuEditClear.Enabled = p_bFileOpen;

            m_cPdeMenuEditUndo.Enabled = p_bFileOpen;
            m_cPdeToolBarButtonUndo.Enabled = p_bFileOpen;

            m_cPdeMenuEditFind.Enabled = p_bFileOpen;
            m_cPdeToolBarButtonFind.Enabled = p_bFileOpen;

            m_cPdeMenuEditFindNext.Enabled = p_bFileOpen;
            m_cPdeMenuEditReplace.Enabled = p_bFileOpen;

            // Font changes act on the protocol editor, so Set Font is tied to an open protocol
            // file.
            m_cPdeToolBarButtonSetFont.Enabled = p_bFileOpen;
            m_cPdeMenuViewSetFont.Enabled = p_bFileOpen;

            m_cPdeMenuEditSelectAll.Enabled = p_bFileOpen;
            m_cPdeMenuEditCompile.Enabled = p_bFileOpen;
            m_cPdeToolBarButtonCompile.Enabled = p_bFileOpen;

            //Handle protocol related context menu items
            m_cPdeCtxMenuSaveProtocol.Enabled = p_bFileOpen;
            // Protocol save, save as and close in the drop-down menus become available only with
            // an open protocol file.
            m_cPdeCtxMenuSaveProtocolAs.Enabled = p_bFileOpen;
            m_cPdeCtxMenuCloseProtocol.Enabled = p_bFileOpen;

            //export can be enabled if there is atleast one stack is visible in the stack editor
            if (m_cPdeStackEditorPane.IsFileOpen())
            {
                // Export stays tied to the stack pane's open file even though the protocol editor
                // is active.
                m_cPdeMenuStackExport.Enabled = true;
            }
            else
            {
                m_cPdeMenuStackExport.Enabled = false;
            }

            //Handle menus of File if protocol editor is active
            m_cPdeCtxMenuCloseStack.Enabled = false;
            // Stack close, save and save as act from the stack editor only, so they are off while
            // the protocol editor is active, even with a stack file open.
            m_cPdeCtxMenuSaveStack.Enabled = false;
            m_cPdeCtxMenuSaveStackAs.Enabled = false;
        }//m_cPdeProtocolEditorPane_OnProtocolEditorActivate

        //=========================================================================
        // PdeMainForm.m_cPdeProtocolEditorPane_OnOutputInfoActivate
        // Description: Handles the output window events
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeProtocolEditorPane_OnOutputInfoActivate(object sender, System.EventArgs e)
        {
            // The output sub-pane becomes the only active one, so the stack edit, protocol
            // information and protocol edit sub-panes are deactivated.
            m_cPdeStackEditorPane.DeactivateStackEditPane();
            m_cPdeStackEditorPane.DeactivateProtocolInfoPane();
            m_cPdeProtocolEditorPane.DeactivateProtocolEditPane();

            // Starts from everything disabled; DisableAll may turn Paste on when the clipboard
            // holds text, so the next step must come after it.
            DisableAll();

            // Cut, copy and paste functions are not available.
            m_cPdeMenuEditPaste.Enabled = false;

            // The output area is read-only here: only copy, find, find next and select all are
            // re-enabled, and only when it has text.
            if (!m_cPdeProtocolEditorPane.IsOutputInfoPaneEmpty)
            {
                m_cPdeToolBarButtonCopy.Enabled = true;
                m_cPdeToolBarButtonFind.Enabled = true;

                m_cPdeMenuEditCopy.Enabled = true;
                m_cPdeMenuEditFind.Enabled = true;
                m_cPdeMenuEditFindNext.Enabled = true;
                m_cPdeMenuEditSelectAll.Enabled = true;
            }

            // Export reflects the stack file state, as in the other activation handlers.
            if (m_cPdeStackEditorPane.IsFileOpen())
            {
                m_cPdeMenuStackExport.Enabled = true;
            }
            else
            {
                m_cPdeMenuStackExport.Enabled = false;
            }
        }// m_cPdeProtocolEditorPane_OnOutputInfoActivate

        //=========================================================================
        // PdeMainForm.m_cPdeToolBar_ButtonClick
        // Description: Toolbar Handler.
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Screen point, in form client coordinates, where a drop-down button's menu is shown.
            Point p_cStkTabPoint;

            // The first chain handles the five drop-down buttons; a click on a button face, not
            // just its arrow, opens the same menu the arrow would.
            if (e.Button == m_cPdeToolBarButtonNew)
            {
                // The button rectangle is relative to the toolbar, which sits at the top of the
                // client area, so the menu opens 2 pixels below the button's lower-left corner.
                p_cStkTabPoint = new Point(m_cPdeToolBarButtonNew.Rectangle.Left,
                    m_cPdeToolBarButtonNew.Rectangle.Bottom + 2);
                m_cPdeCtxMenuNew.Show(this, p_cStkTabPoint);
            }
            else if (e.Button == m_cPdeToolBarButtonOpen)
            {
                p_cStkTabPoint = new Point(m_cPdeToolBarButtonOpen.Rectangle.Left,
                    m_cPdeToolBarButtonOpen.Rectangle.Bottom + 2);
                m_cPdeCtxMenuOpen.Show(this, p_cStkTabPoint);
            }
            else if (e.Button == m_cPdeToolBarButtonSave)
            {
                p_cStkTabPoint = new Point(m_cPdeToolBarButtonSave.Rectangle.Left,
                    m_cPdeToolBarButtonSave.Rectangle.Bottom + 2);
                m_cPdeCtxMenuSave.Show(this, p_cStkTabPoint);
            }
            else if (e.Button == m_cPdeToolBarButtonClose)
            {
                p_cStkTabPoint = new Point(m_cPdeToolBarButtonClose.Rectangle.Left,
                    m_cPdeToolBarButtonClose.Rectangle.Bottom + 2);
                m_cPdeCtxMenuClose.Show(this, p_cStkTabPoint);
            }
            else if (e.Button == m_cPdeToolBarButtonDelete)
            {
                p_cStkTabPoint = new Point(m_cPdeToolBarButtonDelete.Rectangle.Left,
                    m_cPdeToolBarButtonDelete.Rectangle.Bottom + 2);
                m_cPdeCtxMenuDelete.Show(this, p_cStkTabPoint);
            }

            // A separate chain for the plain buttons; no button matches both chains, so each click
            // performs exactly one action, and separators or unlisted buttons fall through doing
            // nothing.
            if (e.Button == m_cPdeToolBarButtonAddNewProtocol)
            {
                // Try and add the protocol
                m_cPdeStackEditorPane.NewProtocol();
            }
            else if (e.Button == m_cPdeToolBarButtonRemoveProtocol) // Remove protocol
            {
                // Try and remove the protocol
                m_cPdeStackEditorPane.DeleteProtcl();
            }
            else if (e.Button == m_cPdeToolBarButtonProtocolSetup) // Define the protocol setup
            {
                // Try and setup the protocol
                m_cPdeStackEditorPane.ProtoclSetup();
            }
            else if (e.Button == m_cPdeToolBarButtonCut) // Cut
            {
                // Try and cut the selected text in the editor
                Cut();
            }
            else if (e.Button == m_cPdeToolBarButtonCopy) // Copy
            {
                // Try and copy to clipboard selected text in the editor
                Copy();
            }
            else if (e.Button == m_cPdeToolBarButtonPaste) // Paste
            {
                // Try and paste from the clipboard to the protocol editor
                Paste();
            }
            else if (e.Button == m_cPdeToolBarButtonUndo) // Undo
            {
                // Try and undo the last action
                Undo();
            }
            else if (e.Button == m_cPdeToolBarButtonFind) // Find
            {
                // Try and find the text in the protocol editor
                Find();
            }
            else if (e.Button == m_cPdeToolBarButtonSetFont) // Set font
            {
                // Try and set the font in the protocol editor
                m_cPdeProtocolEditorPane.SetFont();
            }
            else if (e.Button == m_cPdeToolBarButtonCompile) //Compile
            {
                // Compile the protocol
                Compile();
            }
        }// m_cPdeToolBar_ButtonClick

        //=========================================================================
        // PdeMainForm.m_cPdeMenuStackGotoProtocol_Click
        // Description: Go To Protccol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeMenuStackGotoProtocol_Click(object sender, System.EventArgs e)
        {
            // The pane's own GotoProtocol does the work; unlike Ctrl+G through Goto, this menu
            // path does not check that the stack editor is active first.
            m_cPdeStackEditorPane.GotoProtocol();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuStackAddNewProtocol_Click
        // Description: Add new protcol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeMenuStackAddNewProtocol_Click(object sender, System.EventArgs e)
        {
            // Adding the protocol happens entirely inside the stack pane; the menu state is not
            // refreshed here.
            m_cPdeStackEditorPane.NewProtocol();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuNewStack_Click
        // Description: New Stack
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeCtxMenuNewStack_Click(object sender, System.EventArgs e)
        {
            // Status returned by the pane; 0 means the new stack was saved, and any other value
            // means it was not.
            long p_ldStackSaveStatus = 0;
            // NewStack runs inside the stack pane; its return value decides Export below.
            p_ldStackSaveStatus = m_cPdeStackEditorPane.NewStack();
            // Activates the stack editor before the refresh so the enabled state below reflects
            // the stack editor.
            m_cPdeStackEditorPane.ActivateStackEditorPane();
            // Refreshes the stack commands; this also sets Export from IsFileOpen, which the next
            // step then overrides from the save status.
            EnableDisableStackMenuItems();

            //The export should be enabled only when stack file is saved.
            if (0 == p_ldStackSaveStatus)
                m_cPdeMenuStackExport.Enabled = true;
            else
                m_cPdeMenuStackExport.Enabled = false;
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuOpenStack_Click
        // Description: Open Stack
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeCtxMenuOpenStack_Click(object sender, System.EventArgs e)
        {
            // 0 means the stack file was opened; any other value leaves Export disabled below.
            long p_ldStackSaveStatus = 0;
            // Opening the file is handled by the stack pane; its status decides Export below.
            p_ldStackSaveStatus = m_cPdeStackEditorPane.OpenStack();
            // Brings the stack editor forward so the menu refresh below sees it as active.
            m_cPdeStackEditorPane.ActivateStackEditorPane();
            // Recomputes the stack menu first; Export is then set again from the open status.
            EnableDisableStackMenuItems();

            //The export should be enabled only when stack file is opened successfully.
            if (0 == p_ldStackSaveStatus)
                m_cPdeMenuStackExport.Enabled = true;
            else
                m_cPdeMenuStackExport.Enabled = false;
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuCloseStack_Click
        // Description: Closes the stack
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeCtxMenuCloseStack_Click(object sender, System.EventArgs e)
        {
            // 0 means the stack was closed; a non-zero status means the close did not happen, for
            // example when the user keeps it open.
            long p_ldStackSaveStatus = 0;
            // CloseStk is the same call CloseAll uses when the form closes.
            p_ldStackSaveStatus = m_cPdeStackEditorPane.CloseStk();
            // Refreshes the stack commands from the new file state before Export is forced below.
            EnableDisableStackMenuItems();

            //The export stays enabled only when the stack could not be closed.
            if (0 == p_ldStackSaveStatus)
                m_cPdeMenuStackExport.Enabled = false;
            else
                m_cPdeMenuStackExport.Enabled = true;
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuSaveStack_Click
        // Description: Save Stack
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeCtxMenuSaveStack_Click(object sender, System.EventArgs e)
        {
            // Saving happens inside the stack pane; the save status is ignored here and no menu
            // state changes.
            m_cPdeStackEditorPane.SaveStk();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuSaveStackAs_Click
        // Description: Save Stackas
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //=========================================================================
        private void m_cPdeCtxMenuSaveStackAs_Click(object sender, System.EventArgs e)
        {
            // The stack pane asks for a file name and saves; this handler ignores the result.
            m_cPdeStackEditorPane.SaveStkAs();
        }

        //=========================================================================
        // PdeMainform.m_cPdeMenuViewToolbar_Click
        // Description: View Tool Bar
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuViewToolbar_Click(object sender, System.EventArgs e)
        {
            // Visibility and the check mark are flipped together; for example a visible toolbar
            // becomes hidden and the menu item loses its check.
            if ((m_cPdeToolBar.Visible == true))
            {
                m_cPdeToolBar.Visible = false;
                m_cPdeMenuViewToolbar.Checked = false;
            }
            else
            {
                m_cPdeToolBar.Visible = true;
                m_cPdeMenuViewToolbar.Checked = true;
            }
        }//m_cPdeMenuViewToolbar_Click


        //=========================================================================
        // PdeMainForm.m_cPdeMenuStackRemoveProtocol_Click
        // Description: Remove the protocol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuStackRemoveProtocol_Click(object sender, System.EventArgs e)
        {
            // Same call the Remove Protocol toolbar button makes.
            m_cPdeStackEditorPane.DeleteProtcl();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuStackReplaceProtocol_Click
        // Description: Replace the protocol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuStackReplaceProtocol_Click(object sender, System.EventArgs e)
        {
            // Replacing is handled entirely by the stack pane.
            m_cPdeStackEditorPane.ReplaceProtocol();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuStackProtocolSetup_Click
        // Description: Protocol setup
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuStackProtocolSetup_Click(object sender, System.EventArgs e)
        {
            // Shared with the Protocol Setup toolbar button.
            m_cPdeStackEditorPane.ProtoclSetup();
        }			

        //=========================================================================
        // PdeMainForm.m_cPdeMenuStackModifyRelations_Click
        // Description: Define relations
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuStackModifyRelations_Click(object sender, System.EventArgs e)
        {
            // Defining relations is handled by the stack pane; there is no toolbar button for it.
            m_cPdeStackEditorPane.DefineRelations();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuNewProtocol_Click
        // Description: New protocol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeCtxMenuNewProtocol_Click(object sender, System.EventArgs e)
        {
            // The protocol pane creates the new protocol; the pane is then activated so the menu
            // refresh below treats the protocol editor as the active one.
            m_cPdeProtocolEditorPane.NewProtocol();
            m_cPdeProtocolEditorPane.ActivateProtocolEditorPane();
            // With the stack editor no longer active, this disables the stack commands and enables
            // the editing commands if a protocol file is now open.
            EnableDisableProtocolMenuItems();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuOpenProtocol_Click
        // Description: Open the protocol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeCtxMenuOpenProtocol_Click(object sender, System.EventArgs e)
        {
            // Opens through the protocol pane's dialog; the same pane method with a protocol
            // argument is used for double-clicks in the stack.
            m_cPdeProtocolEditorPane.OpenProtocol();
            m_cPdeProtocolEditorPane.ActivateProtocolEditorPane();
            // Refresh after activation, so opening a file turns on cut, copy, paste, find, compile
            // and the protocol save and close items.
            EnableDisableProtocolMenuItems();
        }		

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuSaveProtocol_Click
        // Description: Save the protocol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeCtxMenuSaveProtocol_Click(object sender, System.EventArgs e)
        {
            // Save status is ignored here; the enabled state does not change on save.
            m_cPdeProtocolEditorPane.SaveProtocol();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuSaveProtocolAs_Click
        // Description: Save protocol as
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeCtxMenuSaveProtocolAs_Click(object sender, System.EventArgs e)
        {
            // Only the protocol pane acts; menu state stays as it was.
            m_cPdeProtocolEditorPane.SaveProtocolAs();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuCloseProtocol_Click
        // Description: Close the protocol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeCtxMenuCloseProtocol_Click(object sender, System.EventArgs e)
        {
            // After closing, IsFileOpen may report false, which the refresh below turns into
            // disabled editing commands.
            m_cPdeProtocolEditorPane.CloseProtocol();
            // The protocol pane also raises OnProtocolClose, whose handler runs the same refresh.
            EnableDisableProtocolMenuItems();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditCut_Click
        // Description: Cut
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditCut_Click(object sender, System.EventArgs e)
        {
            // Cut, Paste, Undo, Replace and Compile go to the protocol pane unconditionally; only
            // Copy, Select All, Find and Find Next are routed by the active sub-pane.
            Cut();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditCopy_Click
        // Description: Copy 
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditCopy_Click(object sender, System.EventArgs e)
        {
            // Copy picks its target from the active sub-pane flags, so it also works in the
            // protocol information and output views.
            Copy();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditPaste_Click
        // Description: Paste
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditPaste_Click(object sender, System.EventArgs e)
        {
            // Paste always goes to the protocol pane, even when another sub-pane is active.
            Paste();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditClear_Click
        // Description: Clear
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditClear_Click(object sender, System.EventArgs e)
        {
            // Delete in the Edit menu maps to the protocol pane's Clear; the Del key itself is the
            // Remove Protocol shortcut.
            m_cPdeProtocolEditorPane.Clear();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditSelectAll_Click
        // Description: Select all
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditSelectAll_Click(object sender, System.EventArgs e)
        {
            // Routed by the active sub-pane flags, like Copy.
            SelectAll();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditFind_Click
        // Description: Find
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditFind_Click(object sender, System.EventArgs e)
        {
            // Find opens the search in whichever pane has an active sub-pane.
            Find();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditFindNext_Click
        // Description: Find next
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditFindNext_Click(object sender, System.EventArgs e)
        {
            // Find Next uses the same routing as Find, so it continues the search in the pane that
            // is active.
            FindNext();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditReplace_Click
        // Description: Replace
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditReplace_Click(object sender, System.EventArgs e)
        {
            // Replace is only offered for the protocol editor.
            Replace();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditCompile_Click
        // Description: Compile
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditCompile_Click(object sender, System.EventArgs e)
        {
            // Compiles through the protocol pane; the F5 key path also checks for an open protocol
            // file first.
            Compile();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuViewSetFont_Click
        // Description: Set font
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuViewSetFont_Click(object sender, System.EventArgs e)
        {
            // Font selection is handled by the protocol pane, as for the Set Font toolbar button.
            m_cPdeProtocolEditorPane.SetFont();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuEditUndo_Click
        // Description: Undo
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuEditUndo_Click(object sender, System.EventArgs e)
        {
            // Undo acts only on the protocol editor.
            Undo();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuStackImport_Click
        // Description: Import 
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuStackImport_Click(object sender, System.EventArgs e)
        {
            // Import may open or change the stack, so the stack commands are refreshed right after
            // it.
            m_cPdeStackEditorPane.Import();
            // Recomputes the stack menu, stack context items and Export from the new stack file
            // state.
            EnableDisableStackMenuItems();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuStackExport_Click
        // Description: Export - Call the stack editor pane to export the Stack file
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        // If the stack is not writable, it is saved before exporting only when it
        // was modified; if the stack is writable, it is always saved before exporting
        //==========================================================================
        private void m_cPdeMenuStackExport_Click(object sender, System.EventArgs e)
        {

            // Starts at 0 so that a read-only stack with no changes goes straight to export
            // without saving.
            long p_ldRetStat = 0;
            //if Stack is not writable, save the stack only when modified and then export
            if (!m_cPdeStackEditorPane.IsStackWritable)
            {
                // A stack that is not writable is saved only when it has been modified; the save
                // status then decides whether the export runs.
                if (m_cPdeStackEditorPane.IsStackModified())
                    p_ldRetStat = m_cPdeStackEditorPane.SaveStk();
            }
            else
                p_ldRetStat = m_cPdeStackEditorPane.SaveStk();

            // Any non-zero save status, such as a failed or cancelled save, skips the export so an
            // unsaved stack is never exported.
            if (0 == p_ldRetStat)
                m_cPdeStackEditorPane.Export();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuDeleteStack_Click
        // Description: Delete Stack
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeCtxMenuDeleteStack_Click(object sender, System.EventArgs e)
        {
            // Deletes through the stack pane, which may affect the stack that is currently open.
            m_cPdeStackEditorPane.DeleteStack();
            // The stack pane checks here whether the stack must be closed after the delete, before
            // the menus are recomputed.
            m_cPdeStackEditorPane.CheckStackClose();
            // Refreshes the stack commands and Export in case the open stack is gone.
            EnableDisableStackMenuItems();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeCtxMenuDeleteProtocol_Click
        // Description: Delete Protocol
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeCtxMenuDeleteProtocol_Click(object sender, System.EventArgs e)
        {
            // The protocol pane handles deletion; the protocol menu state is not recomputed here.
            m_cPdeProtocolEditorPane.DeleteProtocol();
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuViewProtocolInfo_Click
        // Description: View protocol informations
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuViewProtocolInfo_Click(object sender, System.EventArgs e)
        {
            // The initial value is overwritten at once by the menu item's current check state.
            bool p_bChecked = true;
            p_bChecked = m_cPdeMenuViewProtocolInfo.Checked;
            // Inverts the state: a checked item becomes unchecked, meaning hide, and an unchecked
            // one becomes checked, meaning show.
            p_bChecked = !p_bChecked;
            m_cPdeMenuViewProtocolInfo.Checked = p_bChecked;
            // The stack pane shows or hides the protocol information view to match the new check
            // mark.
            m_cPdeStackEditorPane.ShowHideProtocolInfo(p_bChecked);
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuViewCompilationResults_Click
        // Description: View Compilaion results
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuViewCompilationResults_Click(object sender, System.EventArgs e)
        {
            // Read from the menu item, then inverted, exactly as for the protocol information
            // toggle.
            bool p_bChecked = true;
            p_bChecked = m_cPdeMenuViewCompilationResults.Checked;
            p_bChecked = !p_bChecked;
            m_cPdeMenuViewCompilationResults.Checked = p_bChecked;
            // The protocol pane shows the output area when true and hides it when false.
            m_cPdeProtocolEditorPane.ShowHideOutputInfo(p_bChecked);
        }

        //=========================================================================
        // PdeMainForm.m_cPdeStackEditorPane_OnProtocolInfoViewResizeShow
        // Description: Checks the protocol information view menu item
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================		
        private void m_cPdeStackEditorPane_OnProtocolInfoViewResizeShow(object sender, System.EventArgs e)
        {
            //Protocol information window view had to show
            //Resize done - add the Check mark to the view
            m_cPdeMenuViewProtocolInfo.Checked = true;
        }

        //=========================================================================
        // PdeMainForm.m_cPdeProtocolEditorPane_OnProtocolInfoViewResizeShow
        // Description: Checks the compilation result view menu item
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeProtocolEditorPane_OnProtocolInfoViewResizeShow(object sender, System.EventArgs e)
        {
            //Output Comilation Result had to show 
            //Resize done - add the Check mark to the view
            m_cPdeMenuViewCompilationResults.Checked = true;
        }

        //=========================================================================
        // PdeMainForm.m_cPdeMenuViewDisplayProperties_Click
        // Description: View Display Properties
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:
        //==========================================================================
        private void m_cPdeMenuViewDisplayProperties_Click(object sender, System.EventArgs e)
        {
            // The stack pane handles the display properties dialog.
            m_cPdeStackEditorPane.DisplayProperties();
        }


        //=========================================================================
        // PdeMainForm.m_cPdeStackEditorPane_OnProtocolDblClkEvent
        // Description:  Process double click events for protocols.
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        //
        // Returns:		n/a
        //==========================================================================
        private void m_cPdeStackEditorPane_OnProtocolDblClkEvent(object p_objSender, System.EventArgs p_objEventArgs)
        {
            // The stack pane must raise this event with a PdeStackProtocolEventArgs; any other
            // EventArgs type makes this cast throw InvalidCastException.
            PdeStackProtocolEventArgs p_objStkProtcl = (PdeStackProtocolEventArgs)p_objEventArgs;
            // Opens the double-clicked protocol in the right-hand pane using the protocol
            // information carried by the event.
            m_cPdeProtocolEditorPane.OpenProtocol(p_objStkProtcl.ProtocolInfo);
        }// m_cPdeStackEditorPane_OnProtocolDblClkEvent

        //=========================================================================
        // PdeMainForm.m_cPdeProtocolEditorPane_OnProtocolClose
        // Description: Handle closing the Protocol Editor Pane
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:		n/a
        //==========================================================================
        private void m_cPdeProtocolEditorPane_OnProtocolClose(object sender, System.EventArgs e)
        {
            // Raised by the protocol pane when a protocol closes, so the editing commands are
            // turned off if no protocol file remains open.
            EnableDisableProtocolMenuItems();
        }

        //=========================================================================
        // PdeMainForm.PdeMainForm_KeyDown
        // Description: Function handles the Keystroke
        // Parameters:
        //		object p_objSender		: Sender
        //		EventArgs p_objEventArgs: Event data
        // Returns:		n/a
        //==========================================================================
        private void PdeMainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs p_objEventArgs)
        {
            // KeyPreview is on, so the form sees keys before the focused control; Escape clears
            // the selection in whichever sub-pane is active and stops here.
            if (p_objEventArgs.KeyCode == Keys.Escape) // DeselectAll
            {
                DeselectAll();
                return;
            }
            // The Ctrl combinations here call the same helpers as the Edit menu, with Ctrl+G added
            // for going to a protocol.
            if (p_objEventArgs.Control)
            {
                switch (p_objEventArgs.KeyCode)
                {
                    // Each case calls the helper directly, so the enabled state of the menu items
                    // is not checked on this path.
                    case Keys.Z:
                        Undo();
                        break;
                    case Keys.X:
                        Cut();
                        break;
                    case Keys.C:
                        Copy();
                        break;
                    case Keys.V:
                        Paste();
                        break;
                    case Keys.A:
                        SelectAll();
                        break;
                    case Keys.F:        // Find
                        Find();
                        break;
                    case Keys.H:        // Replace
                        Replace();
                        break;
                    case Keys.G:
                        // Goto acts only when the stack editor is active; otherwise Ctrl+G does
                        // nothing.
                        Goto();			// goto protocol
                        break;
                }
            }

            // Runs for every key press, with or without Ctrl; for example Ctrl+F3 also reaches
            // FindNext through this switch.
            switch (p_objEventArgs.KeyCode)
            {
                case Keys.F3:       // FR_FN
                    FindNext();
                    break;
                // F5 compiles only when a protocol file is open, since this path bypasses the
                // disabled Compile menu item.
                case Keys.F5:
                    if (m_cPdeProtocolEditorPane.IsFileOpen())
                    {
                        Compile();
                    }
                    break;
                // Insert adds a protocol only while the stack editor sub-pane is active.
                case Keys.Insert:        //Add New Protocol
                    if (m_cPdeStackEditorPane.IsStackEditorActive == true) //Check for activation
                    {
                        m_cPdeStackEditorPane.NewProtocol();
                    }
                    break;
                default:
                    break;
            }
        }

        //=========================================================================
        // PdeMainForm.DisableStackMenuItems
        // Description: Function disables all the Stack Menu.
        // Parameters:
        // Returns:		n/a
        //==========================================================================
        private void DisableStackMenuItems()
        {
            //Menu items
            m_cPdeMenuStackGotoProtocol.Enabled = false;

            // Clears every stack command on the Stack menu; the stack entries in the drop-down
            // menus and Export are left unchanged.
            m_cPdeMenuStackProtocolSetup.Enabled = false;
            m_cPdeMenuStackModifyRelations.Enabled = false;
            m_cPdeMenuStackAddNewProtocol.Enabled = false;
            m_cPdeMenuStackRemoveProtocol.Enabled = false;
            m_cPdeMenuStackReplaceProtocol.Enabled = false;

            //Tool button
            m_cPdeToolBarButtonAddNewProtocol.Enabled = false;
            // The matching toolbar buttons are cleared too, so no stack action stays clickable
            // there.
            m_cPdeToolBarButtonRemoveProtocol.Enabled = false;
            m_cPdeToolBarButtonProtocolSetup.Enabled = false;
        }// DisableStackMenuItems

        //=========================================================================
        // PdeMainForm.DisableProtocolMenuItems
        // Description: Function disables all the Protocol Menu.
        // Parameters:
        // Returns:		n/a
        //==========================================================================
        private void DisableProtocolMenuItems()
        {
            //ToolBar menu items
            m_cPdeToolBarButtonCut.Enabled = false;
            // Unlike DisableEditMenuItems, this turns Paste off unconditionally, with no clipboard
            // check.
            m_cPdeToolBarButtonCopy.Enabled = false;
            m_cPdeToolBarButtonPaste.Enabled = false;
            m_cPdeToolBarButtonFind.Enabled = false;
            m_cPdeToolBarButtonSetFont.Enabled = false;
            m_cPdeToolBarButtonCompile.Enabled = false;
            m_cPdeToolBarButtonUndo.Enabled = false;

            //Main menu - Edit
            m_cPdeMenuEditUndo.Enabled = false;
            m_cPdeMenuEditCut.Enabled = false;
            m_cPdeMenuEditCopy.Enabled = false;
            m_cPdeMenuEditPaste.Enabled = false;
            m_cPdeMenuEditFind.Enabled = false;
            m_cPdeMenuEditFindNext.Enabled = false;
            m_cPdeMenuEditReplace.Enabled = false;
            m_cPdeMenuEditSelectAll.Enabled = false;
            m_cPdeMenuEditCompile.Enabled = false;
            // Delete is also an editing command on the protocol editor, so it is cleared with the
            // rest.
            m_cPdeMenuEditClear.Enabled = false;
            //Main menu - View
            m_cPdeMenuViewSetFont.Enabled = false;

        }// DisableProtocolMenuItems

        //=========================================================================
        // PdeMainForm.DisableAll
        // Description: Function to disable the all the toolbars and menu items.
        // Parameters:
        // Returns:		n/a
        //==========================================================================
        private void DisableAll()
        {
            // Toolbar editing buttons off first; edit menu items next, where Paste may stay on if
            // the clipboard holds text.
            DisableProtocolToolButtons();
            // This is the only place Paste can end up enabled from clipboard content; the
            // activation handlers override it afterwards.
            DisableEditMenuItems();

            //Disable main menu items
            m_cPdeMenuViewSetFont.Enabled = false;
            // The stack commands are cleared here as well, but the stack entries in the drop-down
            // menus and Export are not touched.
            m_cPdeMenuStackGotoProtocol.Enabled = false;
            m_cPdeMenuStackProtocolSetup.Enabled = false;
            m_cPdeMenuStackModifyRelations.Enabled = false;
            m_cPdeMenuStackAddNewProtocol.Enabled = false;
            m_cPdeMenuStackRemoveProtocol.Enabled = false;
            m_cPdeMenuStackReplaceProtocol.Enabled = false;

            //Disable Toolbars
            m_cPdeToolBarButtonAddNewProtocol.Enabled = false;
            // Stack toolbar buttons off, matching the Stack menu items just disabled.
            m_cPdeToolBarButtonRemoveProtocol.Enabled = false;
            m_cPdeToolBarButtonProtocolSetup.Enabled = false;
        }// DisableAll

        //=========================================================================
        // PdeMainForm.EnableDisableStackMenuItems
        // Description: Function enables and Disables Stack Menu.
        // Parameters:
        // Returns:		n/a
        //==========================================================================
        private void EnableDisableStackMenuItems()
        {
            // One flag drives every Stack menu item and stack toolbar button; for example, with
            // the protocol editor active it is false whatever the stack file state.
            bool p_bStatus = true;
            //Disable some of the menu items intended for the protocol editor

            // Currently the top level menus, "Edit", "Stack", and "View" are
            // not applied on a tab basis.
            if (false == m_cPdeProtocolEditorPane.IsProtocolEditorActive)
            {
                // The protocol editor is not active, so all editing commands are turned off and
                // only the stack commands are considered.
                DisableProtocolMenuItems();
                //set the import to true
                m_cPdeMenuStackImport.Enabled = true;
                // With no stack file open, all stack commands are disabled; with one open they are
                // all enabled.
                p_bStatus = m_cPdeStackEditorPane.IsFileOpen();
            }
            else
            {
                // While the protocol editor is active, stack commands are off even if a stack file
                // is open.
                p_bStatus = false;
            }

            // The stack commands are set all at once, so a change to the flag above affects them
            // all equally.
            m_cPdeMenuStackGotoProtocol.Enabled = p_bStatus;
            m_cPdeMenuStackAddNewProtocol.Enabled = p_bStatus;
            m_cPdeMenuStackRemoveProtocol.Enabled = p_bStatus;
            m_cPdeMenuStackReplaceProtocol.Enabled = p_bStatus;
            m_cPdeMenuStackProtocolSetup.Enabled = p_bStatus;
            m_cPdeMenuStackModifyRelations.Enabled = p_bStatus;
            //Tool buttons
            m_cPdeToolBarButtonAddNewProtocol.Enabled = p_bStatus;
            m_cPdeToolBarButtonRemoveProtocol.Enabled = p_bStatus;
            m_cPdeToolBarButtonProtocolSetup.Enabled = p_bStatus;
            // Context Menu //
            p_bStatus = m_cPdeStackEditorPane.IsFileOpen();
            // The stack drop-down entries and Export depend only on an open stack file, not on
            // which pane is active.
            m_cPdeCtxMenuCloseStack.Enabled = p_bStatus;
            m_cPdeCtxMenuSaveStack.Enabled = p_bStatus;
            m_cPdeCtxMenuSaveStackAs.Enabled = p_bStatus;
            // Export follows the open stack file; the file handlers that call this may override it
            // afterwards from their own status.
            m_cPdeMenuStackExport.Enabled = p_bStatus;

        }// EnableDisableStackMenuItems

        //=========================================================================
        // PdeMainForm.EnableDisableProtocolMenuItems
        // Description: Function enables and Disables Protocol Menu.
        // Parameters:
        // Returns:		n/a
        //==========================================================================
        private void EnableDisableProtocolMenuItems()
        {
            // Mirror of EnableDisableStackMenuItems: one flag drives all protocol editing
            // commands.
            bool p_bEnable = true;
            // When the stack editor is not active, its commands are cleared and the editing
            // commands follow the protocol file state.
            if (false == m_cPdeStackEditorPane.IsStackEditorActive)
            {
                DisableStackMenuItems();
                // For example, an open protocol with the stack editor inactive gives true,
                // enabling cut, copy, paste, find, compile and font.
                p_bEnable = m_cPdeProtocolEditorPane.IsFileOpen();
            }
            else
            {
                // With the stack editor active, no editing command is offered even if a protocol
                // file is open.
                p_bEnable = false;
            }
            //Handle toolbars
            m_cPdeToolBarButtonPaste.Enabled = p_bEnable;
            // Every protocol toolbar button and edit menu item receives the same flag.
            m_cPdeToolBarButtonFind.Enabled = p_bEnable;
            m_cPdeToolBarButtonSetFont.Enabled = p_bEnable;
            m_cPdeToolBarButtonCompile.Enabled = p_bEnable;
            m_cPdeToolBarButtonUndo.Enabled = p_bEnable;

            //Handle main menu
            m_cPdeMenuEditUndo.Enabled = p_bEnable;
            m_cPdeMenuEditFind.Enabled = p_bEnable;
            m_cPdeMenuEditFindNext.Enabled = p_bEnable;
            m_cPdeMenuEditReplace.Enabled = p_bEnable;
            m_cPdeMenuEditSelectAll.Enabled = p_bEnable;
            m_cPdeMenuEditCompile.Enabled = p_bEnable;
            m_cPdeMenuEditClear.Enabled = p_bEnable;
            m_cPdeMenuViewSetFont.Enabled = p_bEnable;
            m_cPdeMenuEditCut.Enabled = p_bEnable;
            m_cPdeMenuEditCopy.Enabled = p_bEnable;
            m_cPdeMenuEditPaste.Enabled = p_bEnable;
            m_cPdeToolBarButtonCut.Enabled = p_bEnable;
            m_cPdeToolBarButtonCopy.Enabled = p_bEnable;
            //Context Menu
            p_bEnable = m_cPdeProtocolEditorPane.IsFileOpen();
            // Protocol close, save and save as follow only the open file state, whichever pane is
            // active.
            m_cPdeCtxMenuCloseProtocol.Enabled = p_bEnable;
            m_cPdeCtxMenuSaveProtocol.Enabled = p_bEnable;
            m_cPdeCtxMenuSaveProtocolAs.Enabled = p_bEnable;

        }// EnableDisableProtocolMenuItems

        //=========================================================================
        // PdeMainForm.DisableEditMenuItems
        // Description: Function to disable Edit Menu
        // Parameters:
        // Returns:		n/a
        //==========================================================================
        private void DisableEditMenuItems()
        {
            //Main menu
            m_cPdeMenuEditUndo.Enabled = false;
            // Undo, cut and copy are always off here; only Paste depends on the clipboard.
            m_cPdeMenuEditCut.Enabled = false;
            m_cPdeMenuEditCopy.Enabled = false;
            // Paste stays available when the clipboard holds text, even though the other edit
            // items are disabled.
            if (CanPasteText())
            {
                m_cPdeMenuEditPaste.Enabled = true;
            }
            else
            {
                m_cPdeMenuEditPaste.Enabled = false;
            }
            // Find, replace, select all, compile and delete are off until an activation handler
            // turns them on again.
            m_cPdeMenuEditFind.Enabled = false;
            m_cPdeMenuEditFindNext.Enabled = false;
            m_cPdeMenuEditReplace.Enabled = false;
            m_cPdeMenuEditSelectAll.Enabled = false;
            m_cPdeMenuEditCompile.Enabled = false;
            m_cPdeMenuEditClear.Enabled = false;
        }// DisableEditMenuItems

        //=========================================================================
        // PdeMainForm.DisableProtocolToolButtons
        // Description: Function to Disable Protocol ToolBar Buttons
        // Parameters:
        // Returns:		n/a
        //==========================================================================
        private void DisableProtocolToolButtons()
        {
            //Handle toolbars
            m_cPdeToolBarButtonCut.Enabled = false;
            // Clears every toolbar editing button; the menu items are handled separately in
            // DisableEditMenuItems.
            m_cPdeToolBarButtonCopy.Enabled = false;
            m_cPdeToolBarButtonPaste.Enabled = false;
            m_cPdeToolBarButtonFind.Enabled = false;
            m_cPdeToolBarButtonSetFont.Enabled = false;
            m_cPdeToolBarButtonCompile.Enabled = false;
            m_cPdeToolBarButtonUndo.Enabled = false;
        }// DisableProtocolToolButtons

        //==============================================================================
        // PdeMainForm::CanPasteText
        // Descritpion: Checks data on the clipboard is compatible with text strings
        // Returns:     Bool
        //==============================================================================
        private bool CanPasteText()
        {
            // Declare a generic IDataObject
            IDataObject p_objIDataObj;

            // Get whatever is in the clipboard
            p_objIDataObj = Clipboard.GetDataObject();

            // Check whether the clipboard holds text (an empty clipboard may give no data object)
            if (p_objIDataObj != null && p_objIDataObj.GetDataPresent(DataFormats.StringFormat))
            {
                // Text on the clipboard is present in string format, so a paste can be offered.
                return true;
            }

            // No data object or no text on the clipboard leaves Paste disabled.
            return false;
        }

        //********************* Main Menu Control Code ******************************

        //==============================================================================
        // PdeMainForm::Undo
        // Descritpion: function performs undo functionality
        // Returns: n/a
        //==============================================================================

        private void Undo()
        {
            // Undo goes to the protocol editor without checking which sub-pane is active.
            m_cPdeProtocolEditorPane.Undo();
        }// Undo

        //==============================================================================
        // PdeMainForm::Cut
        // Descritpion: function performs cut functionality
        // Returns: n/a
        //==============================================================================
        private void Cut()
        {
            // Cut works only on the protocol editor, so no routing is needed.
            m_cPdeProtocolEditorPane.Cut();
        }

        //==============================================================================
        // PdeMainForm::Copy
        // Descritpion: function performs copy functionality
        // Returns: n/a
        //==============================================================================
        private void Copy()
        {
            // The protocol pane copies when its editor or output area is active.
            if (m_cPdeProtocolEditorPane.IsProtocolEditorActive || m_cPdeProtocolEditorPane.IsOutputPaneActive)
            {
                m_cPdeProtocolEditorPane.Copy();
            }
            // Separate if, not else: if both panes report an active sub-pane, both copy, and the
            // later copy decides what ends up on the clipboard.
            if (m_cPdeStackEditorPane.IsProtocolInfoActive)
            {
                m_cPdeStackEditorPane.Copy();
            }
        }// Copy

        //==============================================================================
        // PdeMainForm::Paste
        // Descritpion: function performs paste functionality
        // Returns: n/a
        //==============================================================================
        private void Paste()
        {
            // Paste always targets the protocol editor.
            m_cPdeProtocolEditorPane.Paste();
        }

        //==============================================================================
        // PdeMainForm::SelectAll
        // Descritpion: function calls the select all edits textbox
        // Returns: n/a
        //==============================================================================
        private void SelectAll()
        {
            // Same routing as Copy: the protocol pane for editor or output, the stack pane for
            // protocol information.
            if (m_cPdeProtocolEditorPane.IsProtocolEditorActive || m_cPdeProtocolEditorPane.IsOutputPaneActive)
            {
                m_cPdeProtocolEditorPane.SelectAll();
            }
            if (m_cPdeStackEditorPane.IsProtocolInfoActive)
            {
                m_cPdeStackEditorPane.SelectAll();
            }
        }

        //==============================================================================
        // PDEMainForm::DeselectAll
        // Descritpion: function calls the deselect all
        // Returns: n/a
        //==============================================================================
        private void DeselectAll()
        {
            // Used by Escape in PdeMainForm_KeyDown, routed the same way as SelectAll.
            if (m_cPdeProtocolEditorPane.IsProtocolEditorActive || m_cPdeProtocolEditorPane.IsOutputPaneActive)
            {
                m_cPdeProtocolEditorPane.DeselectAll();
            }
            if (m_cPdeStackEditorPane.IsProtocolInfoActive)
            {
                m_cPdeStackEditorPane.DeselectAll();
            }
        }

        //==============================================================================
        // PdeMainForm::Find
        // Descritpion: function calls the find dialog
        // Returns: n/a
        //==============================================================================
        private void Find()
        {
            // Each pane opens its own search for its active sub-pane; if no sub-pane is active
            // nothing happens.
            if (m_cPdeProtocolEditorPane.IsProtocolEditorActive || m_cPdeProtocolEditorPane.IsOutputPaneActive)
            {
                m_cPdeProtocolEditorPane.Find();
            }
            if (m_cPdeStackEditorPane.IsProtocolInfoActive)
            {
                m_cPdeStackEditorPane.Find();
            }
        }// Find
        
        //==============================================================================
        // PdeMainForm::FindNext
        // Descritpion: function calls the find next
        // Returns: n/a
        //==============================================================================
        private void FindNext()
        {
            // Continues the search in whichever pane has an active sub-pane.
            if (m_cPdeProtocolEditorPane.IsProtocolEditorActive || m_cPdeProtocolEditorPane.IsOutputPaneActive)
            {
                m_cPdeProtocolEditorPane.FindNext();
            }
            if ( m_cPdeStackEditorPane.IsProtocolInfoActive)
            {
                m_cPdeStackEditorPane.FindNext();
            }
        }

        //==============================================================================
        // PdeMainForm::Replace
        // Descritpion: This function calls the Replace function from the protocol edit pane
        // Returns: n/a
        //==============================================================================
        private void Replace()
        {
            // Replace acts only on the protocol editor, never on the read-only views.
            m_cPdeProtocolEditorPane.Replace();
        }// Replace

        //==============================================================================
        // PdeMainForm::Compile
        // Descritpion: function calls the complie function in protocol editor
        // Returns: n/a
        //==============================================================================

        private void Compile()
        {
            // Compiles the protocol in the right-hand pane; the F5 key path checks for an open
            // file before calling this.
            m_cPdeProtocolEditorPane.Compile();
        }// Compile


        //==============================================================================
        // PdeMainForm::Goto
        // Descritpion: Goto Protocol functionality for ctrl+G
        // Returns: n/a
        //==============================================================================
        void Goto()
        {
            // Going to a protocol needs the stack editor active, which is why Ctrl+G checks it
            // here.
            if (m_cPdeStackEditorPane.IsStackEditorActive == true)
            {
                m_cPdeStackEditorPane.GotoProtocol();
            }
        }// Goto

        //=========================================================================
        // PdeMainForm.ProcessDialogKey
        // Description: Passes dialog keys to the editor key handler
        // Parameters:
        // Returns:		n/a
        //==============================================================================
        protected override bool ProcessDialogKey(Keys p_eKeyData)
        {
            //Process all keystrokes.
            return PdeGlobals.ProcessEditorKey(p_eKeyData);
        }

        //=========================================================================
        // PdeMainForm.PdeMainForm_Closing
        // Description: Handles the form closing event
        // Parameters:
        // Returns:		n/a
        //==============================================================================
        private void PdeMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A file the user keeps open (Cancel to saving it) keeps the window open.
            if ((long)ErrorCode.S_OK != CloseAll())
            {
                // Cancelling keeps the window open when a file close was refused or failed.
                e.Cancel = true;
                // Some files may already be closed when a later close is refused, so the stack
                // menu state is recomputed for the window that stays open.
                EnableDisableStackMenuItems();
            }
        }// PdeMainForm_Closing

        //==============================================================================
        // PdeMainForm::CloseAll
        // Descritpion: Close all the windows
        // Returns: S_OK when all are closed, E_FAIL when the user keeps one open
        //==============================================================================
        long CloseAll()
        {
            // The stack is closed first; if that is refused, no protocol is closed and the window
            // stays open.
            if ((long)ErrorCode.S_OK != m_cPdeStackEditorPane.CloseStk())
            {
                return ((long)ErrorCode.E_FAIL);
            }

            // Repeats while a protocol file is open, so several open protocols are closed one per
            // pass until none remains.
            while (true == m_cPdeProtocolEditorPane.IsFileOpen())
            {
                // A refused protocol close stops the loop at once, leaving that protocol and any
                // later ones open.
                if ((long)ErrorCode.S_OK != m_cPdeProtocolEditorPane.CloseProtocol())
                {
                    return ((long)ErrorCode.E_FAIL);
                }
            }

            // Reached only when the stack and every protocol file have closed, which lets the form
            // close.
            return ((long)ErrorCode.S_OK);
        }
    }
}
