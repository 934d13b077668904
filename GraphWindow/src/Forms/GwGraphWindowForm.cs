/*
 * Runs one graph window. It builds the menus, a flat text toolbar, a fill-docked display area, a
 * right-hand legend and a two-panel status bar, and routes their clicks to the display area, which
 * does the plotting, zooming, marks and undo. Initialize must run after construction: it creates
 * the series, properties, marks and hit-frequency objects, gives the same instances to the display
 * area and registers the form with the component manager. The public Enable and Disable methods
 * recompute which menu items and buttons are available whenever data, selection or zoom limits
 * change. Notices about filters, modules and channel groups update the series manager first and
 * then replot or rebuild the legend. Progress and legend updates that arrive from other threads
 * are passed to the form's thread.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CommLib.Enums;
using CommLib.Model;
using GraphWindow.Controls;
using GraphWindow.Dialogs;
using GraphWindow.Model;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace GraphWindow.Forms
{
	/// <summary>
	/// GwGraphWindowForm - the Graph data window: menus, graph toolbar, the display area with its
	/// cursor toolbar and mark bars, the legend of the series and the status bar.
	/// </summary>
	public class GwGraphWindowForm : Zalrotor.LogicAnalyzer.TpiNet.TlaForm
	{
		#region Data Members

		/// <summary>
		/// Set by Initialize and null until then, which TriggerCursorChanged checks before
		/// notifying linked windows.
		/// </summary>
		private Graph m_objGraphPlugIn = null;
		/// <summary>
		/// Set to null on close after unregistering, so the Closed handler unregisters at most
		/// once.
		/// </summary>
		private GwComponentManager m_objGwComponentManager = null;
		/// <summary>
		/// Null until Initialize; the resize handler and EnableMenuItems test it to tell whether
		/// the form is set up yet.
		/// </summary>
		private GwSeriesManager m_objGwSeriesManager = null;
		private GwProperties m_objGwProperties = null;
		private GwMarksManager m_objGwMarksManager = null;
		private GwHitFrequency m_objGwHitFrequency = null;
		/// <summary>
		/// The series as they were before the last Add Series, which Undo restores.
		/// </summary>
		private ArrayList m_aBeforeAddSeriesList = new ArrayList();
		/// <summary>
		/// Backing store for EnablePreferenceZoomEnabled; the form only holds it, and other code
		/// sets and reads it.
		/// </summary>
		private bool m_bPreferenceZoomEnabled = false;
		/// <summary>
		/// Divisor for SetProgressValue; SetProgressMax keeps it above zero, and with the default
		/// of 100 raw values read as percentages.
		/// </summary>
		private int m_nProgressMax = 100;
		/// <summary>
		/// Prefix written before the percentage in the progress panel.
		/// </summary>
		private string m_sProgressTitle = "";

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Controls

		/// <summary>
		/// Owns the plot; nearly every menu and toolbar action is passed on to it.
		/// </summary>
		private DataDisplayArea m_cDataDisplayArea;
		/// <summary>
		/// Created hidden; Initialize moves it into the display area's picture box.
		/// </summary>
		private ToolTipCtrl m_cToolTipCtrl;
		/// <summary>
		/// Holds one Label per series and is rebuilt by UpdateLegendPanel; only Labels are ever
		/// added, which DeSelectAllSeriesControls relies on.
		/// </summary>
		private Panel m_cLegendPnl;
		private StatusBar m_cStatusBar;
		/// <summary>
		/// Springs to the remaining width and carries the X/Y readout.
		/// </summary>
		private StatusBarPanel m_cXYStatusBarPanel;
		/// <summary>
		/// Fixed-width panel written only by ShowProgressText.
		/// </summary>
		private StatusBarPanel m_cProgressStatusBarPanel;
		private ToolBar m_cGwToolBar;
		private ToolBarButton m_cZoom1To1ToolBarBtn;
		private ToolBarButton m_cZoomAllToolBarBtn;
		private ToolBarButton m_cZoomPreviousToolBarBtn;
		private ToolBarButton m_cZoomToSelectionToolBarBtn;
		private ToolBarButton m_cCopyToolBarBtn;
		private ToolBarButton m_cAddSeriesToolBarBtn;
		private ToolBarButton m_cPropertiesToolBarBtn;

		private MainMenu m_cMainMenu;
		private MenuItem m_cEditMenu;
		private MenuItem m_cUndoMenuItem;
		private MenuItem m_cCutMenuItem;
		private MenuItem m_cCopyMenuItem;
		private MenuItem m_cPasteMenuItem;
		private MenuItem m_cDeleteMenuItem;
		private MenuItem m_cAddMarkMenuItem;
		private MenuItem m_cDelAllMarksMenuItem;
		private MenuItem m_cSendToBackMenuItem;
		private MenuItem m_cCopyBitmapMenuItem;
		private MenuItem m_cViewMenu;
		private MenuItem m_cZoom1To1MenuItem;
		private MenuItem m_cZoomAllMenuItem;
		private MenuItem m_cZoomPreviousMenuItem;
		private MenuItem m_cZoomToSelectionMenuItem;
		private MenuItem m_cHorZoomInMenuItem;
		private MenuItem m_cHorZoomOutMenuItem;
		private MenuItem m_cHorZoomPrevMenuItem;
		private MenuItem m_cVerZoomInMenuItem;
		private MenuItem m_cVerZoomOutMenuItem;
		private MenuItem m_cVerZoomPrevMenuItem;
		private MenuItem m_cGraphToolbarMenuItem;
		private MenuItem m_cCursorToolbarMenuItem;
		private MenuItem m_cGoToMenuItem;
		private MenuItem m_cPropertiesMenuItem;
		private MenuItem m_cDataMenu;
		private MenuItem m_cAddSeriesMenuItem;
		private MenuItem m_cRemoveSeriesMenuItem;
		private MenuItem m_cClearAllSeriesMenuItem;
		private MenuItem m_cHitFreqMenuItem;
		private MenuItem m_cPersistenceMenuItem;
		private MenuItem m_cHelpMenu;
		private MenuItem m_cHelpMenuItem;

		#endregion

		#region Constructor

		/// <summary>
		/// Only builds the controls; the managers stay null until Initialize.
		/// </summary>
		public GwGraphWindowForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		public Graph GraphPluGinRef
		{
			get { return m_objGraphPlugIn; }
		}

		public DataDisplayArea DisplayArea
		{
			get { return m_cDataDisplayArea; }
		}

		public ToolTipCtrl ToolTipControl
		{
			get { return m_cToolTipCtrl; }
		}

		/// <summary>
		/// Exposed as a Control, so callers can place or hide the toolbar without reaching its
		/// buttons.
		/// </summary>
		public Control GetGwToolbar
		{
			get { return m_cGwToolBar; }
		}

		/// <summary>
		/// InvokeAddSeriesDlg replaces the list with a fresh backup each time the dialog opens; the
		/// setter lets other code swap it.
		/// </summary>
		public ArrayList BeforeAddSeriesList
		{
			get { return m_aBeforeAddSeriesList; }
			set { m_aBeforeAddSeriesList = value; }
		}

		/// <summary>
		/// True while Data > Hit Frequency is checked.
		/// </summary>
		public bool EnableHitFreqMenuItem
		{
			// The Hit Frequency click flips this check before calling the display area, so this
			// returns the new state while that operation runs.
			get { return m_cHitFreqMenuItem.Checked; }
		}

		/// <summary>
		/// True while Data > Persistence is checked: a new acquisition is drawn over the old one.
		/// </summary>
		public bool EnablePersistenceMenuItem
		{
			get { return m_cPersistenceMenuItem.Checked; }
		}

		/// <summary>
		/// The plot is redrawn while the window is resized only when the mouse is up.
		/// </summary>
		public bool IsResizeRedrawCheck
		{
			get { return true; }
		}

		public bool EnableAddMarkMenuItem
		{
			set { m_cAddMarkMenuItem.Enabled = value; }
		}

		public bool EnableBitmapMenuItem
		{
			set { m_cCopyBitmapMenuItem.Enabled = value; }
		}

		public bool EnableCopyToBitmapMenuItem
		{
			set { m_cCopyBitmapMenuItem.Enabled = value; }
		}

		public bool EnableCopyBtn
		{
			set { m_cCopyToolBarBtn.Enabled = value; }
		}

		public bool EnableDelAllMarksMenuItem
		{
			set { m_cDelAllMarksMenuItem.Enabled = value; }
		}

		public bool EnableHorZoomPrevMenuItem
		{
			set { m_cHorZoomPrevMenuItem.Enabled = value; }
		}

		public bool EnableVerZoomPrevMenuItem
		{
			set { m_cVerZoomPrevMenuItem.Enabled = value; }
		}

		public bool EnableZoomPreviousMenuItem
		{
			set
			{
				// Zoom Previous exists as both a menu item and a toolbar button, and this keeps
				// them in step.
				m_cZoomPreviousMenuItem.Enabled = value;
				m_cZoomPreviousToolBarBtn.Enabled = value;
			}
		}

		/// <summary>
		/// Set when a rectangle is dragged from right to left, which the preference takes as
		/// Zoom Previous.
		/// </summary>
		public bool EnablePreferenceZoomEnabled
		{
			get { return m_bPreferenceZoomEnabled; }
			set { m_bPreferenceZoomEnabled = value; }
		}

		public bool EnableRemoveSeriesMenuItem
		{
			set { m_cRemoveSeriesMenuItem.Enabled = value; }
		}

		public bool EnableSenToBackMenuItem
		{
			set { m_cSendToBackMenuItem.Enabled = value; }
		}

		public bool EnableZoomToSelectionBtn
		{
			set { m_cZoomToSelectionToolBarBtn.Enabled = value; }
		}

		public bool EnableZoomToSelectionMenuItem
		{
			set { m_cZoomToSelectionMenuItem.Enabled = value; }
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Creates the window's managers and hands them to the display area.
		/// </summary>
		public void Initialize(Graph p_objGraphPlugIn, GwComponentManager p_objGwComponentManager)
		{
			// Each manager is built from the one before it: the series manager takes the component
			// manager and the properties take the series manager, so this order must stay.
			m_objGraphPlugIn = p_objGraphPlugIn;
			m_objGwComponentManager = p_objGwComponentManager;

			m_objGwSeriesManager = new GwSeriesManager();
			m_objGwSeriesManager.Initialize(ref m_objGwComponentManager);
			m_objGwProperties = new GwProperties();
			m_objGwProperties.Initialize(ref m_objGwSeriesManager);
			m_objGwMarksManager = new GwMarksManager();
			m_objGwMarksManager.Initialize();
			m_objGwHitFrequency = new GwHitFrequency();

			// The axis readout font, brush and pen take the properties' axis readout colour, so
			// they are made after GwProperties and passed by reference to the display area; the
			// form keeps no handle of its own to dispose them.
			Font objAxisReadoutFont = new Font("Microsoft Sans Serif", 7F);
			SolidBrush objAxisReadoutBrush = new SolidBrush(m_objGwProperties.AxisReadOutColor);
			Pen objAxisTickPen = new Pen(m_objGwProperties.AxisReadOutColor, 1);

			// The back-reference is set before the display area is initialised with the shared
			// managers.
			m_cDataDisplayArea.GraphWindowForm = this;
			m_cDataDisplayArea.Initialize(ref m_objGwComponentManager, ref m_objGwSeriesManager, ref m_objGwMarksManager,
				ref m_objGwProperties, ref m_objGwHitFrequency);
			m_cDataDisplayArea.InitializeFontBrushPen(ref objAxisReadoutFont, ref objAxisReadoutBrush, ref objAxisTickPen);
			m_cDataDisplayArea.InitializeArrayLists();
			// The graticule bitmap is drawn only after the font, brush, pen and lists have been
			// handed over.
			m_cDataDisplayArea.DrawGraticuleBitmap();
			// The tooltip becomes a child of the picture box, so it shows over the plot rather
			// than over the form.
			m_cDataDisplayArea.DisplayAreaPictureBox.Controls.Add(m_cToolTipCtrl);

			// Registration happens once the window is fully built; the Closed handler undoes it.
			m_objGwComponentManager.RegisterGraphWindow(this);
			// With no data yet, these leave most data, zoom and edit items disabled.
			EnableMenuItems();
			EnableZoomMenuItems();
			DisableCutCopyDeleteSTBMenuItem();
		}

		/// <summary>
		/// Builds the menus through NewMenuItem with their shortcuts, a flat text-only toolbar
		/// whose clicks all go to one handler, a 160 px auto-scrolling legend docked right, and a
		/// status bar with a springing readout panel and a 220 px progress panel. The display area
		/// is added first with Fill, so WinForms docks it last into whatever space the toolbar,
		/// legend and status bar leave. Resizing is hooked to the picture box's SizeChanged, not
		/// the form's.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cDataDisplayArea = new DataDisplayArea();
			this.m_cToolTipCtrl = new ToolTipCtrl();
			this.m_cLegendPnl = new Panel();
			this.m_cStatusBar = new StatusBar();
			this.m_cXYStatusBarPanel = new StatusBarPanel();
			this.m_cProgressStatusBarPanel = new StatusBarPanel();
			this.m_cGwToolBar = new ToolBar();
			this.m_cZoom1To1ToolBarBtn = new ToolBarButton();
			this.m_cZoomAllToolBarBtn = new ToolBarButton();
			this.m_cZoomPreviousToolBarBtn = new ToolBarButton();
			this.m_cZoomToSelectionToolBarBtn = new ToolBarButton();
			this.m_cCopyToolBarBtn = new ToolBarButton();
			this.m_cAddSeriesToolBarBtn = new ToolBarButton();
			this.m_cPropertiesToolBarBtn = new ToolBarButton();
			this.m_cMainMenu = new MainMenu();
			this.SuspendLayout();
			// 
			// menus
			// 
			this.m_cUndoMenuItem = NewMenuItem("&Undo", Shortcut.CtrlZ, new EventHandler(m_cUndoMenuItem_Click));
			this.m_cCutMenuItem = NewMenuItem("Cu&t", Shortcut.CtrlX, new EventHandler(m_cCutMenuItem_Click));
			this.m_cCopyMenuItem = NewMenuItem("&Copy", Shortcut.CtrlC, new EventHandler(m_cCopyMenuItem_Click));
			this.m_cPasteMenuItem = NewMenuItem("&Paste", Shortcut.CtrlV, new EventHandler(m_cPasteMenuItem_Click));
			this.m_cDeleteMenuItem = NewMenuItem("&Delete", Shortcut.Del, new EventHandler(m_cDeleteMenuItem_Click));
			this.m_cAddMarkMenuItem = NewMenuItem("Add &Mark", Shortcut.CtrlK, new EventHandler(m_cAddMarkMenuItem_Click));
			this.m_cDelAllMarksMenuItem = NewMenuItem("Delete &All Marks", Shortcut.None, new EventHandler(m_cDelAllMarksMenuItem_Click));
			this.m_cSendToBackMenuItem = NewMenuItem("Send to &Back", Shortcut.None, new EventHandler(m_cSendToBackMenuItem_Click));
			this.m_cCopyBitmapMenuItem = NewMenuItem("Copy &Bitmap", Shortcut.None, new EventHandler(m_cCopyBitmapMenuItem_Click));
			this.m_cEditMenu = new MenuItem("&Edit", new MenuItem[] {
				m_cUndoMenuItem, new MenuItem("-"), m_cCutMenuItem, m_cCopyMenuItem, m_cPasteMenuItem, m_cDeleteMenuItem,
				new MenuItem("-"), m_cAddMarkMenuItem, m_cDelAllMarksMenuItem, m_cSendToBackMenuItem,
				new MenuItem("-"), m_cCopyBitmapMenuItem });

			this.m_cZoom1To1MenuItem = NewMenuItem("Zoom &1:1", Shortcut.None, new EventHandler(m_cZoom1To1MenuItem_Click));
			this.m_cZoomAllMenuItem = NewMenuItem("Zoom &All", Shortcut.None, new EventHandler(m_cZoomAllMenuItem_Click));
			this.m_cZoomPreviousMenuItem = NewMenuItem("Zoom &Previous", Shortcut.None, new EventHandler(m_cZoomPreviousMenuItem_Click));
			this.m_cZoomToSelectionMenuItem = NewMenuItem("Zoom to &Selection", Shortcut.None, new EventHandler(m_cZoomToSelectionMenuItem_Click));
			this.m_cHorZoomInMenuItem = NewMenuItem("Horizontal Zoom &In", Shortcut.None, new EventHandler(m_cHorZoomInMenuItem_Click));
			this.m_cHorZoomOutMenuItem = NewMenuItem("Horizontal Zoom &Out", Shortcut.None, new EventHandler(m_cHorZoomOutMenuItem_Click));
			this.m_cHorZoomPrevMenuItem = NewMenuItem("Horizontal Zoom Pre&vious", Shortcut.None, new EventHandler(m_cHorZoomPrevMenuItem_Click));
			this.m_cVerZoomInMenuItem = NewMenuItem("Vertical Zoom I&n", Shortcut.None, new EventHandler(m_cVerZoomInMenuItem_Click));
			this.m_cVerZoomOutMenuItem = NewMenuItem("Vertical Zoom O&ut", Shortcut.None, new EventHandler(m_cVerZoomOutMenuItem_Click));
			this.m_cVerZoomPrevMenuItem = NewMenuItem("Vertical Zoom Previou&s", Shortcut.None, new EventHandler(m_cVerZoomPrevMenuItem_Click));
			this.m_cGraphToolbarMenuItem = NewMenuItem("&Graph Toolbar", Shortcut.None, new EventHandler(m_cGraphToolbarMenuItem_Click));
			this.m_cGraphToolbarMenuItem.Checked = true;
			this.m_cCursorToolbarMenuItem = NewMenuItem("&Cursor Toolbar", Shortcut.None, new EventHandler(m_cCursorToolbarMenuItem_Click));
			this.m_cCursorToolbarMenuItem.Checked = true;
			this.m_cGoToMenuItem = NewMenuItem("&Go To...", Shortcut.CtrlG, new EventHandler(m_cGoToMenuItem_Click));
			this.m_cPropertiesMenuItem = NewMenuItem("P&roperties...", Shortcut.None, new EventHandler(m_cPropertiesMenuItem_Click));
			this.m_cViewMenu = new MenuItem("&View", new MenuItem[] {
				m_cZoom1To1MenuItem, m_cZoomAllMenuItem, m_cZoomPreviousMenuItem, m_cZoomToSelectionMenuItem,
				new MenuItem("-"), m_cHorZoomInMenuItem, m_cHorZoomOutMenuItem, m_cHorZoomPrevMenuItem,
				m_cVerZoomInMenuItem, m_cVerZoomOutMenuItem, m_cVerZoomPrevMenuItem,
				new MenuItem("-"), m_cGraphToolbarMenuItem, m_cCursorToolbarMenuItem,
				new MenuItem("-"), m_cGoToMenuItem, m_cPropertiesMenuItem });

			this.m_cAddSeriesMenuItem = NewMenuItem("&Add Series...", Shortcut.CtrlA, new EventHandler(m_cAddSeriesMenuItem_Click));
			this.m_cRemoveSeriesMenuItem = NewMenuItem("&Remove Series", Shortcut.None, new EventHandler(m_cRemoveSeriesMenuItem_Click));
			this.m_cClearAllSeriesMenuItem = NewMenuItem("&Clear All", Shortcut.None, new EventHandler(m_cClearAllSeriesMenuItem_Click));
			this.m_cHitFreqMenuItem = NewMenuItem("&Hit Frequency", Shortcut.None, new EventHandler(m_cHitFreqMenuItem_Click));
			this.m_cPersistenceMenuItem = NewMenuItem("&Persistence", Shortcut.None, new EventHandler(m_cPersistenceMenuItem_Click));
			this.m_cDataMenu = new MenuItem("&Data", new MenuItem[] {
				m_cAddSeriesMenuItem, m_cRemoveSeriesMenuItem, m_cClearAllSeriesMenuItem,
				new MenuItem("-"), m_cHitFreqMenuItem, m_cPersistenceMenuItem });

			this.m_cHelpMenuItem = NewMenuItem("&Graph Window Help", Shortcut.F1, new EventHandler(m_cHelpMenuItem_Click));
			this.m_cHelpMenu = new MenuItem("&Help", new MenuItem[] { m_cHelpMenuItem });
			this.m_cMainMenu.MenuItems.AddRange(new MenuItem[] { m_cEditMenu, m_cViewMenu, m_cDataMenu, m_cHelpMenu });
			// 
			// m_cGwToolBar
			// 
			this.m_cZoom1To1ToolBarBtn.Text = "1:1";
			this.m_cZoomAllToolBarBtn.Text = "All";
			this.m_cZoomPreviousToolBarBtn.Text = "Previous";
			this.m_cZoomToSelectionToolBarBtn.Text = "Selection";
			this.m_cCopyToolBarBtn.Text = "Copy";
			this.m_cAddSeriesToolBarBtn.Text = "Add Series";
			this.m_cPropertiesToolBarBtn.Text = "Properties";
			this.m_cGwToolBar.Buttons.AddRange(new ToolBarButton[] {
				m_cZoom1To1ToolBarBtn, m_cZoomAllToolBarBtn, m_cZoomPreviousToolBarBtn, m_cZoomToSelectionToolBarBtn,
				m_cCopyToolBarBtn, m_cAddSeriesToolBarBtn, m_cPropertiesToolBarBtn });
			this.m_cGwToolBar.Appearance = ToolBarAppearance.Flat;
			this.m_cGwToolBar.ButtonSize = new Size(64, 22);
			this.m_cGwToolBar.Dock = DockStyle.Top;
			this.m_cGwToolBar.Name = "m_cGwToolBar";
			this.m_cGwToolBar.TextAlign = ToolBarTextAlign.Right;
			this.m_cGwToolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.m_cGwToolBar_ButtonClick);
			// 
			// m_cLegendPnl
			// 
			this.m_cLegendPnl.AutoScroll = true;
			this.m_cLegendPnl.BorderStyle = BorderStyle.FixedSingle;
			this.m_cLegendPnl.Dock = DockStyle.Right;
			this.m_cLegendPnl.Name = "m_cLegendPnl";
			this.m_cLegendPnl.Width = 160;
			// 
			// m_cStatusBar
			// 
			this.m_cXYStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
			this.m_cProgressStatusBarPanel.Width = 220;
			this.m_cStatusBar.Panels.AddRange(new StatusBarPanel[] { m_cXYStatusBarPanel, m_cProgressStatusBarPanel });
			this.m_cStatusBar.ShowPanels = true;
			this.m_cStatusBar.Name = "m_cStatusBar";
			// 
			// m_cDataDisplayArea
			// 
			this.m_cDataDisplayArea.Dock = DockStyle.Fill;
			this.m_cDataDisplayArea.Name = "m_cDataDisplayArea";
			// 
			// m_cToolTipCtrl
			// 
			this.m_cToolTipCtrl.Name = "m_cToolTipCtrl";
			this.m_cToolTipCtrl.Visible = false;
			// 
			// GwGraphWindowForm
			// 
			this.ClientSize = new Size(1000, 480);
			this.Controls.Add(this.m_cDataDisplayArea);
			this.Controls.Add(this.m_cLegendPnl);
			this.Controls.Add(this.m_cGwToolBar);
			this.Controls.Add(this.m_cStatusBar);
			this.Menu = this.m_cMainMenu;
			this.Name = "GwGraphWindowForm";
			this.ShowInTaskbar = false;
			this.Text = "Graph";
			this.HelpID = (int)HelpId.OVR_Graph_window;
			this.Closed += new EventHandler(this.GwGraphWindowForm_Closed);
			this.m_cDataDisplayArea.DisplayAreaPictureBox.SizeChanged += new EventHandler(this.GwGraphWindowForm_Resize);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Wraps the MenuItem constructor, which takes text, click handler and shortcut in that
		/// order, while the build code passes the shortcut before the handler.
		/// </summary>
		private static MenuItem NewMenuItem(string p_sText, Shortcut p_eShortcut, EventHandler p_objClick)
		{
			MenuItem objMenuItem = new MenuItem(p_sText, p_objClick, p_eShortcut);
			return objMenuItem;
		}

		#endregion

		#region Accessors

		/// <summary>
		/// This and the next three accessors return the instances Initialize created, so callers
		/// share state with the display area; all are null before Initialize.
		/// </summary>
		public GwSeriesManager GetGwSeriesManager()
		{
			return m_objGwSeriesManager;
		}

		public GwProperties GetGwPropertiesReference()
		{
			return m_objGwProperties;
		}

		public GwMarksManager GetGwMarksManagerReference()
		{
			return m_objGwMarksManager;
		}

		public GwHitFrequency GetGwHitFrequencyReference()
		{
			return m_objGwHitFrequency;
		}

		#endregion

		#region Acquisition

		/// <summary>
		/// A new acquisition: the live series drop their data (kept on screen with persistence)
		/// and are read and plotted again.
		/// </summary>
		public void ProcessAcquisition()
		{
			// The Persistence check is passed to the series manager when the old data is reset.
			// ProcessTLAData then re-reads the data, and the legend is rebuilt last so greyed
			// lines follow IsDataAvailable.
			m_objGwSeriesManager.ResetAcquisitionData(EnablePersistenceMenuItem);
			m_cDataDisplayArea.ProcessTLAData();
			UpdateLegendPanel();
		}

		#endregion

		#region Menu state

		/// <summary>
		/// Enables the items that need data in a series, and Add Series when a data source exists.
		/// </summary>
		public void EnableMenuItems()
		{
			// One series with data is enough to enable Add Mark, Go To, Hit Frequency, Persistence
			// and Paste; every test guards a null series manager, so this can run before
			// Initialize.
			bool bData = m_objGwSeriesManager != null && m_objGwSeriesManager.IsDataAvailableInSingleSeries();
			m_cAddMarkMenuItem.Enabled = bData;
			m_cGoToMenuItem.Enabled = bData;
			m_cHitFreqMenuItem.Enabled = bData;
			m_cPersistenceMenuItem.Enabled = bData;
			// Remove Series needs a selected series and Clear All needs at least one series,
			// whether or not they hold data.
			m_cRemoveSeriesMenuItem.Enabled = m_objGwSeriesManager != null && m_objGwSeriesManager.GetSelectedSeries() != null;
			m_cClearAllSeriesMenuItem.Enabled = m_objGwSeriesManager != null && m_objGwSeriesManager.GetSeriesCount() > 0;
			m_cPasteMenuItem.Enabled = bData;
			// Delete All Marks follows whether any user mark exists.
			if (m_objGwMarksManager != null)
				m_cDelAllMarksMenuItem.Enabled = m_objGwMarksManager.IsUserDefinedMarkPresent();
		}

		public void EnableZoomMenuItems()
		{
			// Zoom 1:1 needs both data and CanZoom1To1, which short-circuiting skips when there is
			// no data; Zoom All needs only data, and the toolbar buttons copy the menu states.
			bool bData = m_objGwSeriesManager != null && m_objGwSeriesManager.IsDataAvailableInSingleSeries();
			m_cZoom1To1MenuItem.Enabled = bData && m_objGwProperties.CanZoom1To1();
			m_cZoomAllMenuItem.Enabled = bData;
			m_cZoom1To1ToolBarBtn.Enabled = m_cZoom1To1MenuItem.Enabled;
			m_cZoomAllToolBarBtn.Enabled = bData;
			// These two call the series manager and properties without null checks, so
			// EnableZoomMenuItems must only run after Initialize.
			EnableDisableHorizontalZoomControls();
			EnableDisableVerticalZoomControls();
		}

		public void EnableDisableHorizontalZoomControls()
		{
			bool bData = m_objGwSeriesManager.IsDataAvailableInSingleSeries();
			// Each direction is enabled only with data and while the properties still allow
			// zooming that way; the display area's context menu items are set from the same
			// results.
			m_cHorZoomInMenuItem.Enabled = bData && m_objGwProperties.CanXZoomIn();
			m_cHorZoomOutMenuItem.Enabled = bData && m_objGwProperties.CanXZoomOut();
			m_cDataDisplayArea.EnableHorZoomInHereCxtMenuItem = m_cHorZoomInMenuItem.Enabled;
			m_cDataDisplayArea.EnableHoZoomOutHereCxtMenuItem = m_cHorZoomOutMenuItem.Enabled;
		}

		public void EnableDisableVerticalZoomControls()
		{
			bool bData = m_objGwSeriesManager.IsDataAvailableInSingleSeries();
			m_cVerZoomInMenuItem.Enabled = bData && m_objGwProperties.CanYZoomIn();
			m_cVerZoomOutMenuItem.Enabled = bData && m_objGwProperties.CanYZoomOut();
			m_cDataDisplayArea.EnableVerZoomInCxtMenuItem = m_cVerZoomInMenuItem.Enabled;
			m_cDataDisplayArea.EnableVerZoomOutHereMenuItem = m_cVerZoomOutMenuItem.Enabled;
		}

		public void DisableZoomToSelectionBtns()
		{
			// Called from the Zoom to Selection and Copy Bitmap handlers, so each of them leaves
			// both selection controls and Copy Bitmap disabled.
			m_cZoomToSelectionToolBarBtn.Enabled = false;
			m_cZoomToSelectionMenuItem.Enabled = false;
			m_cCopyBitmapMenuItem.Enabled = false;
		}

		/// <summary>
		/// Cut, Copy and Delete follow the selection of the display area: a user mark or a series.
		/// </summary>
		public void EnableDisableEditMenuItems()
		{
			// Copy stays enabled for any selection, while Cut, Delete and Remove Series need a
			// selected series, so a mark selection disables them here.
			SelectionType eSelection = m_cDataDisplayArea.SelectionTypeStatus;
			bool bSeries = eSelection == SelectionType.Series;
			m_cCutMenuItem.Enabled = bSeries;
			m_cCopyMenuItem.Enabled = true;
			m_cDeleteMenuItem.Enabled = bSeries;
			m_cRemoveSeriesMenuItem.Enabled = bSeries;
		}

		public void EnableCutCopyDeleteSTBMenuItem()
		{
			m_cCutMenuItem.Enabled = true;
			m_cCopyMenuItem.Enabled = true;
			m_cDeleteMenuItem.Enabled = true;
			m_cSendToBackMenuItem.Enabled = true;
		}

		public void DisableCutCopyDeleteSTBMenuItem()
		{
			// Copy is left unchanged, so it keeps the state the last selection gave it.
			m_cCutMenuItem.Enabled = false;
			m_cDeleteMenuItem.Enabled = false;
			m_cSendToBackMenuItem.Enabled = false;
		}

		public void EnableCutCopyRemoveSeries(bool p_bEnable)
		{
			// Keeps the Edit menu, the Data menu and the display area's series context menu in
			// step with a legend selection.
			m_cCutMenuItem.Enabled = p_bEnable;
			m_cDeleteMenuItem.Enabled = p_bEnable;
			m_cRemoveSeriesMenuItem.Enabled = p_bEnable;
			m_cDataDisplayArea.EnableCutSeriesCxtMenu = p_bEnable;
			m_cDataDisplayArea.EnableCopySeriesCxtMenuItem = p_bEnable;
			m_cDataDisplayArea.EnableRemoveSeriesCxtMenuItem = p_bEnable;
		}

		/// <summary>
		/// Only user marks can be cut, copied and deleted; any mark can be sent to back.
		/// </summary>
		public void EnableMarkCxtMenuItem(int p_nMarkID)
		{
			// An unknown id yields a null mark, which disables every item here; a known mark that
			// is not user-defined can still be sent to back.
			GwMark objGwMark = m_objGwMarksManager.GetMarkById(p_nMarkID);
			bool bUserMark = objGwMark != null && objGwMark.UserDefined;
			m_cDataDisplayArea.EnableDelCutCopyMark = bUserMark;
			m_cDataDisplayArea.EnableSendToBackCxtMenuItem = objGwMark != null;
			m_cCutMenuItem.Enabled = bUserMark;
			m_cDeleteMenuItem.Enabled = bUserMark;
		}

		public void AddMarkCxtMenu()
		{
			// Adding a mark means at least one user mark exists, so Delete All Marks becomes
			// available and Undo is enabled.
			m_cDelAllMarksMenuItem.Enabled = true;
			EnableUndoMenuItem();
		}

		public void EnablePasteMark()
		{
			// The Paste menu item is shared by marks and series, while the context menu has
			// separate paste items for each.
			m_cPasteMenuItem.Enabled = true;
			m_cDataDisplayArea.EnablePasteMarkCxtMenuItem = true;
		}

		public void EnablePasteSeries()
		{
			m_cPasteMenuItem.Enabled = true;
			m_cDataDisplayArea.EnablePasteSeriesCxtMenu = true;
		}

		public void EnableUndoMenuItem()
		{
			m_cUndoMenuItem.Enabled = true;
		}

		/// <summary>
		/// Turns Persistence on or off; zooms and scrolls turn it off, since the old picture would
		/// no longer match the view.
		/// </summary>
		public void EnablePersistenceOperation(bool p_bEnable)
		{
			// Only the check mark changes; the next ProcessAcquisition reads it through
			// EnablePersistenceMenuItem.
			m_cPersistenceMenuItem.Checked = p_bEnable;
		}

		public void InitializeCursorReadouts()
		{
			m_cDataDisplayArea.InitializeCursorReadouts();
		}

		public void ResetDomainCtrls()
		{
			m_cDataDisplayArea.ResetDomainCtrls();
		}

		#endregion

		#region Legend

		/// <summary>
		/// One line per series in its line colour: its title and its X and Y columns.
		/// </summary>
		public void UpdateLegendPanel()
		{
			// Legend updates can come from other threads. BeginInvoke queues the rebuild on the
			// form's thread and returns at once, so the caller cannot rely on the new legend being
			// in place on return.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(UpdateLegendPanel));
				return;
			}
			// Old labels go first, so the panel holds exactly one label per current series.
			ClearSeriesUserCtrlList();
			// Walking from the last series down to series 0 with Dock Top puts series 0 at the
			// top. It also makes the label of series i the control at index Count - 1 - i: with 3
			// series, series 2 is added first at index 0 and series 0 last at index 2.
			for (int nIndex = m_objGwSeriesManager.GetSeriesCount() - 1; nIndex >= 0; nIndex--)
			{
				GwSeries objGwSeries = m_objGwSeriesManager.GetSeries(nIndex);
				GwSeriesFormat objGwSeriesFormat = null;
				// The format comes back through the ref argument, and its line colour becomes the
				// label's text colour.
				objGwSeries.GetSeriesFormat(ref objGwSeriesFormat);
				Label cLabel = new Label();
				cLabel.Dock = DockStyle.Top;
				cLabel.Height = 60;
				cLabel.ForeColor = objGwSeriesFormat.SeriesLineColor;
				cLabel.BackColor = Color.Black;
				cLabel.Text = objGwSeries.SeriesData.SeriesTitle + "\nX: " + objGwSeries.XAxisGroupName + "\nY: " + objGwSeries.YAxisGroupName;
				// A series without data shows a disabled, greyed legend line.
				cLabel.Enabled = objGwSeries.IsDataAvailable;
				m_cLegendPnl.Controls.Add(cLabel);
			}
		}

		public void ClearSeriesUserCtrlList()
		{
			// Labels are disposed as well as removed, and the final Clear leaves the panel empty
			// before it is refilled.
			foreach (Control cControl in m_cLegendPnl.Controls)
				cControl.Dispose();
			m_cLegendPnl.Controls.Clear();
		}

		/// <summary>
		/// Shows the legend line of the series as selected.
		/// </summary>
		public void SelectSeriesControl(int p_nIndex)
		{
			DeSelectAllSeriesControls();
			// Turns a series index into a control index using the reverse order from
			// UpdateLegendPanel. An index out of range only clears the selection, but Cut, Copy
			// and Remove are still enabled.
			int nControlIndex = m_cLegendPnl.Controls.Count - 1 - p_nIndex;
			if (nControlIndex >= 0 && nControlIndex < m_cLegendPnl.Controls.Count)
				((Label)m_cLegendPnl.Controls[nControlIndex]).BorderStyle = BorderStyle.FixedSingle;
			EnableCutCopyRemoveSeries(true);
		}

		public void DeSelectAllSeriesControls()
		{
			// Casts every control to Label, which holds because the panel only ever receives
			// Labels.
			foreach (Label cLabel in m_cLegendPnl.Controls)
				cLabel.BorderStyle = BorderStyle.None;
		}

		/// <summary>
		/// After a series was cut or removed no legend line stays selected.
		/// </summary>
		public void DisableSeriesControls()
		{
			DeSelectAllSeriesControls();
			EnableCutCopyRemoveSeries(false);
		}

		#endregion

		#region Status bar and progress

		/// <summary>
		/// Shows the X and Y values under the mouse, or clears them outside the plot.
		/// </summary>
		public void UpdateXYValues(int p_nX, int p_nY, bool p_bClear)
		{
			// When clearing is asked for, or no series has data, the readout is emptied instead of
			// showing values from an empty scale.
			if (p_bClear || !m_objGwSeriesManager.IsDataAvailableInSingleSeries())
			{
				m_cXYStatusBarPanel.Text = "";
				return;
			}
			// Converts a pixel to a value: the pixels past the graticule offset, divided by pixels
			// per division, times value per division, plus the axis minimum. With minimum 0,
			// offset 10, 50 px and 2 units per division, X 110 gives 0 + 100 * 2 / 50 = 4.
			double dX = m_objGwProperties.XaxisMinValue + (p_nX - DisplayLayout.GraticuleOffset) * m_objGwProperties.XaxisValuePerDiv / m_cDataDisplayArea.XPixelPerDiv;
			// Screen Y grows downward, so the picture box height minus the mouse Y, plus the Y
			// offset, turns it into a distance from the bottom before the same scaling is applied.
			double dY = m_objGwProperties.YaxisMinValue + (m_cDataDisplayArea.DisplayAreaPictureBoxHeight - p_nY + DisplayLayout.YGraticuleOffset) * m_objGwProperties.YaxisValuePerDiv / m_cDataDisplayArea.YPixelPerDiv;
			// The properties format each value for the current axis type rather than printing the
			// double as it is.
			m_cXYStatusBarPanel.Text = "X: " + m_objGwProperties.GetLogicalStringFromOrigValue(dX, GraphAxisType.XAXIS, m_objGwProperties.XAxisType)
				+ "   Y: " + m_objGwProperties.GetLogicalStringFromOrigValue(dY, GraphAxisType.YAXIS, m_objGwProperties.YAxisType);
		}

		public void SetProgressTitle(string p_sTitle)
		{
			m_sProgressTitle = p_sTitle;
			// A new title restarts the readout at 0 percent.
			ShowProgressText(0);
		}

		public void SetProgressMax(int p_nMax)
		{
			// A maximum of zero or less falls back to 100, so SetProgressValue never divides by
			// zero.
			m_nProgressMax = p_nMax > 0 ? p_nMax : 100;
		}

		public void SetProgressValue(int p_nValue)
		{
			// Integer scaling to percent: value 150 with maximum 400 gives 15000 / 400 = 37.
			ShowProgressText(p_nValue * 100 / m_nProgressMax);
		}

		public void SetProgressPercent(ulong p_nPercent)
		{
			ShowProgressText((int)p_nPercent);
		}

		public void ShowProgress()
		{
			ShowProgressText(0);
		}

		/// <summary>
		/// The progress is written from the worker threads, so it goes through the form's thread.
		/// </summary>
		private void ShowProgressText(int p_nPercent)
		{
			// The percentage is clamped to 0–100 and the text is built before any thread switch,
			// so the queued delegate only assigns a ready string.
			string sText = m_sProgressTitle + " " + Math.Min(100, Math.Max(0, p_nPercent)) + "%";
			if (InvokeRequired)
			{
				// BeginInvoke needs a window handle; without one, an update from another thread is
				// dropped.
				if (IsHandleCreated)
					BeginInvoke(new MethodInvoker(delegate
					{
						m_cProgressStatusBarPanel.Text = sText;
					}));
				return;
			}
			m_cProgressStatusBarPanel.Text = sText;
		}

		#endregion

		#region Operations

		/// <summary>
		/// Adds and removes series; OK re-reads the data, and Undo restores the series as they were.
		/// </summary>
		public void InvokeAddSeriesDlg()
		{
			// A fresh list replaces the previous backup each time the dialog opens, even when the
			// dialog is then cancelled.
			m_aBeforeAddSeriesList = new ArrayList();
			for (int nIndex = 0; nIndex < m_objGwSeriesManager.GetSeriesCount(); nIndex++)
			{
				GwSeries objGwSeries = m_objGwSeriesManager.GetSeries(nIndex);
				// Each backup is a new GwSeries initialised with the live series' title and then
				// filled through Copy from that series.
				GwSeries objBackUp = new GwSeries();
				objBackUp.Initialize(objGwSeries.SeriesData.SeriesTitle, 1);
				objBackUp.Copy(ref objGwSeries);
				m_aBeforeAddSeriesList.Add(objBackUp);
			}

			GwAddSeriesDlg objGwAddSeriesDlg = new GwAddSeriesDlg();
			objGwAddSeriesDlg.Initialize(ref m_objGwSeriesManager);
			if (objGwAddSeriesDlg.ShowDialog(this) == DialogResult.OK)
			{
				// On OK the selection becomes a series and a creation is recorded as the previous
				// operation before Undo is enabled; the data is then re-read, the legend rebuilt
				// and the menus recomputed. Cancel leaves everything but the backup as it was.
				m_cDataDisplayArea.SelectionTypeStatus = SelectionType.Series;
				m_cDataDisplayArea.PreviousOperation = (int)EnumAbstractOperation.OP_CREATE;
				EnableUndoMenuItem();
				m_cDataDisplayArea.ProcessTLAData();
				UpdateLegendPanel();
				EnableMenuItems();
			}
			// Disposed on both paths, since a form shown with ShowDialog is not disposed when it
			// closes.
			objGwAddSeriesDlg.Dispose();
		}

		/// <summary>
		/// The properties of the window; OK (and Apply) replot with the new settings.
		/// </summary>
		public void InvokePropertiesDlg()
		{
			GwPropertiesDlg objGwPropertiesDlg = new GwPropertiesDlg();
			int nMarkID = -1;
			objGwPropertiesDlg.SetGwGraphWindowForm(this);
			objGwPropertiesDlg.SetRightClickMarkId(ref nMarkID);
			objGwPropertiesDlg.Initialize(ref m_objGwSeriesManager, ref m_objGwProperties, ref m_objGwMarksManager, ref m_objGwHitFrequency);
			// The dialog's own title gets the window title appended after a dash.
			objGwPropertiesDlg.Text = objGwPropertiesDlg.Text + " - " + Text;
			if (objGwPropertiesDlg.ShowDialog(this) == DialogResult.OK)
			{
				// Both flags are true here: the settings are treated as modified and as set by the
				// user.
				ApplyPropertiesDlgSettings(true, true);
			}
			objGwPropertiesDlg.Dispose();
		}

		public void ApplyPropertiesDlgSettings(bool p_bModified, bool p_bUserSettings)
		{
			// The display area applies the settings and replots first, and then the legend is
			// rebuilt for any new colours or titles.
			m_cDataDisplayArea.ApplyPropertiesDlgSettings(p_bModified, p_bUserSettings);
			UpdateLegendPanel();
		}

		public void PerformZoomOperation()
		{
			m_cDataDisplayArea.PerformZoomOperation();
		}

		public void InvokeZoomToSelectionOperation()
		{
			m_cDataDisplayArea.InvokeZoomToSelectionOperation();
		}

		/// <summary>
		/// Tells the windows locked to this one that a cursor or the display centre moved.
		/// </summary>
		public void TriggerCursorChanged(LockType p_eLockType, int p_nMarkID)
		{
			// Before Initialize there is no plug-in to notify.
			if (m_objGraphPlugIn == null)
				return;
			// A display-centre lock reports Center; otherwise the moved mark is matched against
			// the two cursors, with Cursor1 reporting Start and Cursor2 End, and any other mark
			// reports nothing.
			if (p_eLockType == LockType.DisplayCentre)
				m_objGraphPlugIn.OnItemChanged(LockingWindowItem.Center);
			else if (p_nMarkID == m_objGwMarksManager.Cursor1)
				m_objGraphPlugIn.OnItemChanged(LockingWindowItem.Start);
			else if (p_nMarkID == m_objGwMarksManager.Cursor2)
				m_objGraphPlugIn.OnItemChanged(LockingWindowItem.End);
		}

		#endregion

		#region System changes

		public void UpdateFilterData(GwInstrument p_objGwInstrument, IFilter p_objFilter)
		{
			// The series manager takes the new filter first, so the following ProcessTLAData
			// re-reads with it.
			m_objGwSeriesManager.UpdateFilterData(p_objGwInstrument, p_objFilter);
			m_cDataDisplayArea.ProcessTLAData();
		}

		public void FilterListChanged(ref GwInstrument p_objGwInstrument)
		{
			// Every series is told about the new filter list, and then one replot covers all of
			// them.
			for (int nIndex = 0; nIndex < m_objGwSeriesManager.GetSeriesCount(); nIndex++)
			{
				m_objGwSeriesManager.GetSeries(nIndex).FilterListChanged(ref p_objGwInstrument);
			}
			m_cDataDisplayArea.ProcessTLAData();
		}

		public void UpdateFilterNames(string p_sPreviousFilterName, string p_sCurrentFilterName)
		{
			// A rename changes only names, so the legend is rebuilt without re-reading data.
			m_objGwSeriesManager.UpdateFilterNames(p_sPreviousFilterName, p_sCurrentFilterName);
			UpdateLegendPanel();
		}

		public void InvokeModuleLoadedEvent()
		{
			// All series are flagged as modified before ProcessTLAData runs, so the newly loaded
			// module is read for every series.
			m_objGwSeriesManager.SetModifiedForAllSeries();
			m_cDataDisplayArea.ProcessTLAData();
		}

		public void UpdateModuleNameChanged(ref string p_sOldModuleName, ref string p_sNewModuleName)
		{
			// Names only, so the legend is rebuilt without reprocessing.
			m_objGwSeriesManager.SetModuleNameChanged(ref p_sOldModuleName, ref p_sNewModuleName);
			UpdateLegendPanel();
		}

		/// <summary>
		/// A channel group of a module changed its channels: its series read it again.
		/// </summary>
		public void ClearChannelGroupData(IDataSource p_iDataSource, CmChannelGroup p_objCmChannelGroup)
		{
			for (int nIndex = 0; nIndex < m_objGwSeriesManager.GetSeriesCount(); nIndex++)
			{
				// Each series clears its temporary buffer for that source and group, and one
				// ProcessTLAData follows for all of them.
				m_objGwSeriesManager.GetSeries(nIndex).ClearTempDataBuffer(p_iDataSource, p_objCmChannelGroup);
			}
			m_cDataDisplayArea.ProcessTLAData();
		}

		public void DeleteMergedModule(string p_sModuleName)
		{
			// Removing a merged module can change both series data and legend text, so the plot
			// and the legend are both refreshed.
			m_objGwSeriesManager.DeleteMergedModule(p_sModuleName);
			m_cDataDisplayArea.ProcessTLAData();
			UpdateLegendPanel();
		}

		public void SetChannelGroupNameChanged(ref string p_sOldGroupName, ref string p_sChannelGroupName)
		{
			m_objGwSeriesManager.SetChannelGroupNameChanged(ref p_sOldGroupName, ref p_sChannelGroupName);
			UpdateLegendPanel();
		}

		public void SetChannelGroupListChanged(ref string p_sLAModuleName, ref ArrayList p_aGroupList)
		{
			// A changed group list can affect data and names, so both the replot and the legend
			// rebuild follow.
			m_objGwSeriesManager.SetChannelGroupListChanged(ref p_sLAModuleName, ref p_aGroupList);
			m_cDataDisplayArea.ProcessTLAData();
			UpdateLegendPanel();
		}

		#endregion

		#region Event Handlers

		private void m_cUndoMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeUndoRedoOperation();
		}

		private void m_cCutMenuItem_Click(object sender, EventArgs e)
		{
			// Cut can remove a series, so the legend is rebuilt afterwards; Paste and Delete below
			// do the same.
			m_cDataDisplayArea.Cut();
			UpdateLegendPanel();
		}

		private void m_cCopyMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.Copy();
		}

		private void m_cPasteMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.Paste();
			UpdateLegendPanel();
		}

		private void m_cDeleteMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.Delete();
			UpdateLegendPanel();
		}

		private void m_cAddMarkMenuItem_Click(object sender, EventArgs e)
		{
			// The mark is placed at the display centre, then the selection type is set to Mark and
			// OP_CREATE is stored as the previous operation before Undo is enabled.
			m_cDataDisplayArea.AddMarkAtCenter();
			m_cDataDisplayArea.SelectionTypeStatus = SelectionType.Mark;
			m_cDataDisplayArea.PreviousOperation = (int)EnumAbstractOperation.OP_CREATE;
			AddMarkCxtMenu();
		}

		private void m_cDelAllMarksMenuItem_Click(object sender, EventArgs e)
		{
			// The user marks are backed up before they are deleted, and OP_RESTORE_ALL is then
			// stored as the previous operation; invalidating the picture box repaints the plot
			// without the deleted marks.
			m_objGwMarksManager.BackUpAllDeletedMarks();
			m_cDataDisplayArea.DeleteTopLeftMarks();
			m_objGwMarksManager.DeleteAllUserMarks();
			m_cDataDisplayArea.SelectionTypeStatus = SelectionType.Mark;
			m_cDataDisplayArea.PreviousOperation = (int)EnumAbstractOperation.OP_RESTORE_ALL;
			m_cDataDisplayArea.DisplayAreaPictureBox.Invalidate();
			m_cDelAllMarksMenuItem.Enabled = false;
			EnableUndoMenuItem();
		}

		private void m_cSendToBackMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.SendMarkToBack();
		}

		private void m_cCopyBitmapMenuItem_Click(object sender, EventArgs e)
		{
			// After the copy, the selection controls and Copy Bitmap are disabled.
			m_cDataDisplayArea.InvokeCopyBitmapOperation();
			DisableZoomToSelectionBtns();
		}

		private void m_cZoom1To1MenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeZoom1To1Operation();
		}

		private void m_cZoomAllMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeZoomAllOperation(false);
		}

		private void m_cZoomPreviousMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.ZoomToPreviousState();
		}

		private void m_cZoomToSelectionMenuItem_Click(object sender, EventArgs e)
		{
			InvokeZoomToSelectionOperation();
			DisableZoomToSelectionBtns();
		}

		private void m_cHorZoomInMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeHorizontalZoomInOperation();
		}

		private void m_cHorZoomOutMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeHorizontalZoomOutOperation();
		}

		private void m_cHorZoomPrevMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeHorizontalPreviousZoomOperation();
		}

		private void m_cVerZoomInMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeVerticalZoomInOperation();
		}

		private void m_cVerZoomOutMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeVerticalZoomOutOperation();
		}

		private void m_cVerZoomPrevMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeVerticalPreviousZoomOperation();
		}

		private void m_cGraphToolbarMenuItem_Click(object sender, EventArgs e)
		{
			// The check is flipped first and then decides whether the display area shows or hides
			// the graph toolbar; InvokeGraphToolBarOperation runs in both cases.
			m_cGraphToolbarMenuItem.Checked = !m_cGraphToolbarMenuItem.Checked;
			if (m_cGraphToolbarMenuItem.Checked)
				m_cDataDisplayArea.ShowGraphToolbar();
			else
				m_cDataDisplayArea.HideGraphToolbar();
			m_cDataDisplayArea.InvokeGraphToolBarOperation();
		}

		private void m_cCursorToolbarMenuItem_Click(object sender, EventArgs e)
		{
			// The same toggle for the cursor toolbar, with no follow-up operation.
			m_cCursorToolbarMenuItem.Checked = !m_cCursorToolbarMenuItem.Checked;
			if (m_cCursorToolbarMenuItem.Checked)
				m_cDataDisplayArea.ShowCursorToolbar();
			else
				m_cDataDisplayArea.HideCursorToolbar();
		}

		private void m_cGoToMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.InvokeGotoDlg();
		}

		private void m_cPropertiesMenuItem_Click(object sender, EventArgs e)
		{
			InvokePropertiesDlg();
		}

		private void m_cAddSeriesMenuItem_Click(object sender, EventArgs e)
		{
			InvokeAddSeriesDlg();
		}

		private void m_cRemoveSeriesMenuItem_Click(object sender, EventArgs e)
		{
			m_cDataDisplayArea.RemoveSelectedSeries();
			UpdateLegendPanel();
		}

		private void m_cClearAllSeriesMenuItem_Click(object sender, EventArgs e)
		{
			// After all series are cleared there is no data, so the legend empties and
			// EnableMenuItems turns the data items off.
			m_cDataDisplayArea.DeleteAllSeries();
			UpdateLegendPanel();
			EnableMenuItems();
		}

		private void m_cHitFreqMenuItem_Click(object sender, EventArgs e)
		{
			// The check is flipped before the operation, so EnableHitFreqMenuItem already returns
			// the new state.
			m_cHitFreqMenuItem.Checked = !m_cHitFreqMenuItem.Checked;
			m_cDataDisplayArea.InvokeHitFrequencyOperation();
		}

		private void m_cPersistenceMenuItem_Click(object sender, EventArgs e)
		{
			// Only toggles the check; it is read at the next acquisition.
			m_cPersistenceMenuItem.Checked = !m_cPersistenceMenuItem.Checked;
		}

		private void m_cHelpMenuItem_Click(object sender, EventArgs e)
		{
			HelpTopic.ShowHelpTopic(HelpId.OVR_Graph_window);
		}

		private void m_cGwToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by reference. Zoom to Selection goes through the menu handler so
			// it also disables the selection controls afterwards, and Copy does the same as Edit >
			// Copy.
			if (e.Button == m_cZoom1To1ToolBarBtn)
				m_cDataDisplayArea.InvokeZoom1To1Operation();
			else if (e.Button == m_cZoomAllToolBarBtn)
				m_cDataDisplayArea.InvokeZoomAllOperation(false);
			else if (e.Button == m_cZoomPreviousToolBarBtn)
				m_cDataDisplayArea.ZoomToPreviousState();
			else if (e.Button == m_cZoomToSelectionToolBarBtn)
				m_cZoomToSelectionMenuItem_Click(sender, e);
			else if (e.Button == m_cCopyToolBarBtn)
				m_cDataDisplayArea.Copy();
			else if (e.Button == m_cAddSeriesToolBarBtn)
				InvokeAddSeriesDlg();
			else if (e.Button == m_cPropertiesToolBarBtn)
				InvokePropertiesDlg();
		}

		/// <summary>
		/// A new size of the plot area needs a new graticule and new bitmaps; they are made once the
		/// layout is done, when the mark bars have their new size too.
		/// </summary>
		private void GwGraphWindowForm_Resize(object sender, EventArgs e)
		{
			// Nothing is done before Initialize or while the window is minimised.
			if (m_objGwSeriesManager == null || WindowState == FormWindowState.Minimized)
				return;
			// BeginInvoke delays the work until the current layout pass is done; without a handle
			// it runs at once.
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(FollowPlotSize));
			else
				FollowPlotSize();
		}

		private void FollowPlotSize()
		{
			// The queued call can run after the window was disposed, or before setup, hence both
			// checks.
			if (m_objGwSeriesManager == null || IsDisposed)
				return;
			m_cDataDisplayArea.DrawGraticuleBitmap();
			if (m_objGwSeriesManager.IsDataAvailableInSingleSeries() && m_cDataDisplayArea.CanUnblockRun())
			{
				// A full replot covers the new size, so nothing else is needed in this case.
				m_cDataDisplayArea.ReDrawPlot();
				return;
			}
			// While the data is processed the plot follows later; the visible range and the mark
			// bars follow the new size now.
			m_cDataDisplayArea.UpdateDisplayAreaXScroll(m_cDataDisplayArea.HScrollValue, true);
			m_cDataDisplayArea.UpdateDisplayAreaYScroll(m_cDataDisplayArea.VScrollValue, true);
			m_cDataDisplayArea.SetMarkRanges();
		}

		private void GwGraphWindowForm_Closed(object sender, EventArgs e)
		{
			// Unregisters once; setting the field to null makes a second Closed event do nothing.
			if (m_objGwComponentManager != null)
			{
				m_objGwComponentManager.UnRegisterGraphWindow(this);
				m_objGwComponentManager = null;
			}
		}

		#endregion
	}
}
