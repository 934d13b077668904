/*
 * Hosts the protocol window form, which shows the packet grid, the decode tree and the hex grid.
 * It wires these views to a set of model objects. The constructor builds the designer controls and
 * both grids and lays out the hex grid. The caller must then call Initialize with a shared data
 * manager, which creates the decode and packet managers and then the column, color, mark, export,
 * filter, search and property objects. Initialize then configures the two mark bars and takes
 * either a restore path (saved timestamps, stack name, stack dialog) or a plain path, depending on
 * m_bLoadSystemFlag. Dispose calls ClearAll, which releases each model object and nulls its field.
 * It then detaches the decode panel's resize handler before the designer components are disposed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GridViewControl;
using System.Threading;
using System.Runtime.InteropServices;
using Marks;
namespace ProtocolWindow.Forms
{
	/// <summary>
	/// PwMainWindowForm - Main window of the Protocol Window user interface.
	/// </summary>
	public partial class PwMainWindowForm : Zalrotor.LogicAnalyzer.TpiNet.TlaForm
	{

		#region Class Constants
		private const int ASCIICOLUMNINDEX = 17;
		private const int ASCIICOLUMNWIDTH = 25;

		private const int MINPACKETVIEWHEIGHT = 18;
		private const int MINDECODEVIEWHEIGHT = 18;
		private const int MINHEXVIEWHEIGHT = 18;
		private const int CURSOR1ID = 1;
		private const int CURSOR2ID = 2;
		private const int MIN_FONT_SIZE = 6;
		private const int MAX_FONT_SIZE = 20;
		private const int HEX_COLHDR_WIDTH = 8;
		private const int HEX_COLBYTE_WIDTH = 3;
		private const int HEX_COL_COUNT = 17;
		private const int HEX_RDX_COL_COUNT = 15;
		private const int BIN_RDX_COL_COUNT = 7;

		/// <summary>
		/// These four consecutive values, 0 to 3, identify the hex, ASCII, hex-plus-ASCII and
		/// binary display choices, so they can be compared against a single stored selection.
		/// </summary>
		private const int HEXMENU = 0;
		private const int ASCIIMENU = 1;
		private const int HEXASCIIMENU = 2;
		private const int BINMENU = 3;

		private int m_nMarkCount = 1;

		private const int PH_BYTE = 5;
		private const int VT_DEC_DOT = 12;
		private const int VT_IPV6 = 17;
		private const int MAC_ADDR = 90;
		private const int MAC_OLD_ADDR = 42;
		private Protocol m_objPlugin = null;
		
		//delta time precision digits
		private decimal m_nDeltatime = 0.0M;
		/// <summary>
		/// The managers and info objects below stay null until Initialize runs, and ClearAll sets
		/// them back to null. Code that runs outside that window has to allow for null.
		/// </summary>
		private ProtocolWindow.Model.PwInstrumentManager m_objPwInstrumentManager = null;
		public ProtocolWindow.Model.PwPacketManager m_objPwPacketManager = null;
		public ProtocolWindow.Model.PwColumnSetup m_objPwColumnSetup = null;
		private ProtocolWindow.Model.PwDecodeManager m_objPwDecodeManager = null;
		private ProtocolWindow.Model.PwExportManager m_objPwExportManager = null;
		private ProtocolWindow.Model.PwDataManager m_objPwDataManager = null;
		public ProtocolWindow.Model.PwMarkManager m_objPwMarkManager = null;
		public ProtocolWindow.Model.PwProtWndProperties m_objPwProtWndProperties = null;
		/// <summary>
		/// Several of these fields are public, so other classes can reach the form's managers and
		/// dialogs directly instead of through properties.
		/// </summary>
		public ProtocolWindow.Dialogs.PwPropertiesDlg m_objPwPropertiesDlg = null;
		private ProtocolWindow.Dialogs.PwSelectStack m_objPwSelectStack = null;
		public ProtocolWindow.Model.PwFilterInfo m_objPwFilterInfo = null;
		public ProtocolWindow.Model.PwFilterInfo m_objPwSearchInfo = null;
		private ProtocolWindow.Model.PwMark m_objSelectedMark = null;
		public ProtocolWindow.Model.PwColorSetup m_objPwColorSetup = null;
		/// <summary>
		/// The progress dialog is public, so code outside this form can show or close it while a
		/// filter operation runs.
		/// </summary>
		public CommLib.Dialogs.CmProgressDlg m_objFilterProgressDlg = null;

		/// <summary>
		/// This variable is used for indicating whether control key was pressed or not, while selecting user defined colors
		/// in color selection drops down menu.
		/// </summary>
		private bool m_bIsCtrlKeyPressed = false;
		private bool m_bColorLoaded = true;
		private float m_nLargeSize = 8;
		public string m_strStackName = null;
		private ArrayList m_aDecodedProtocolsList = null;
		public byte[] m_abPacket = null;
		public int m_nColumnCount = 0;
		private string m_strFileName = null;
		public ulong m_nPacketCnt = 0;
		public bool m_bLoadSystemFlag = false;
		private int m_nHexColHdr = 0;
		/// <summary>
		/// Starts at HEX_COL_COUNT. The constructor passes it by reference to CreateHexGrid, so
		/// after construction it holds whatever column count the hex grid was actually built with.
		/// </summary>
		private int m_nHexColCount = HEX_COL_COUNT;
		private bool m_bHexAsciiFlag = false;
		private string m_sFilterString = null;
		private string m_sGotoColumnName = null;
		private ulong m_nPrevSelectedIndex = 0;
		public ulong m_nHexByteColumnWidth = 4;
		private string m_sValidString = null;
		private int m_nPrevOperation = UNDO_NONE;
		
		private ulong m_nHex_ColHdr_Width = 4;
		private ulong m_nSelPacIndex = 0;
		private string m_sPreviousDeltaTime = null;
		private string m_sPreviousCursor1Value=null;
		private string m_sPreviousCursor2Value=null;
		private int  m_nCopyActiveViewText = 0;
		private ulong m_nIndexBeforeSearch = 0;
		private bool m_bSearchCondPass = false;
		private string m_sPreviousStack = null;
		private Color m_nProtocolColor = Color.Transparent;
		//Default columnwidths
		private int m_nFieldNameColWidth = 400;
		private int m_nValueNameColWidth = 200;
		private int m_nCommentColWidth = 500;
		/// <summary>
		/// The active cursor starts at cursor 2 while the last selected cursor starts at cursor 1,
		/// so the two fields begin out of step until a cursor is chosen.
		/// </summary>
		private int m_nActiveCursorID = CURSOR2ID;
		private string m_sCopiedMarkName = "";
		private Color m_nCopiedMarkColor = Color.Magenta;
		private int m_nCopiedmarkID = 0;
		private bool m_bCopiedMarkShowHairline = true;
		private ulong m_nCutMarkPosition = 0;
		private int m_nRedoCutMarkID = 0;		
		private int m_nLastSelectedCursorID = CURSOR1ID;
		private int m_nMarkCountForMenu = 0;
		private int m_nLastActivePropertyTabIndex = 1;
		private int m_nLastSelectedMarkInPropDlg = 0;

		private int m_nSelectedcolumn = 0;
		private bool m_bFirstPaste = false;
		private float m_nRowHeight = 0f;
		/// <summary>
		/// Is handed to the packet manager as its packet list when a saved system is loaded. Its
		/// Count is also checked before permanent marks are updated on that path.
		/// </summary>
		private ArrayList m_aPacketList = null;
		private long m_nLength = 0;
		private long m_nBytePosition = 0;
		private int m_nRowIndex = 0;
		private bool m_bSelectStackFlag = false;
		private int m_nProtocolRowIndex = 0;
		private bool m_bCopyMarkOrText = false;
		private bool m_bEnableMarkPasteCxtMenu = false;
		private bool m_bMaxDecodePane = false;
		private bool m_bMinPacketPanee = false;
		private bool m_bMinDecodePane = false;
		private bool m_bMinHexPane = false;
		private ArrayList m_aHexColumnNames = null;

		/// <summary>
		/// Caches the data manager's Data object when Initialize runs, so later code reads it
		/// without going through the manager.
		/// </summary>
		private ProtocolWindow.Model.PwData m_objPwData = null;
		public int m_nTriggerIndex = 0;
		private int m_nCUR1POSITION =0;
		private int m_nCUR2POSITION =0;
		private bool m_bLockDelta = false;
		/// <summary>
		/// The time and sample arrays are passed together to LoadTimeStampInfo on the load path.
		/// Timestamps are restored only when both arrays are non-null.
		/// </summary>
		private ulong[] m_aTimeArray = null;
		private ulong[] m_aSampleArray = null;
		public bool m_bExitFlag = false;
		/// <summary>
		/// Created with the form, but its Tick handler and 100 ms interval are attached only in
		/// Initialize. Nothing here starts it, so it stays idle until some other code enables it.
		/// </summary>
		public System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
		public bool m_bStart = false;
		/// <summary>
		/// Datatype
		/// </summary>
		private int m_nDatType = -1;
		/// <summary>
		/// Valuetype
		/// </summary>
		private int m_nValType = -1;
		private string STR_ACTIVE_CAPTION = "ActiveCaption";
		#endregion // Class Constants

		#region Form Controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar m_cPwToolBar;
		private System.Windows.Forms.ImageList PwMainWindowImageList;
		private System.Windows.Forms.ToolBarButton m_cSelectStackToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cSelectStackSeperatorToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cAddMarkSeperatorToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cFilterSetupToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperatorToolBarBtn2;
		private System.Windows.Forms.ToolBarButton m_cCutToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cCopyToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cPasteToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cPasteSeperatorToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cGoToToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cPropertiesToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperatorToolBarBtn4;
		private System.Windows.Forms.ToolBarButton m_cAddmarkToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cPropertiesSeperatorToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cSmallFntToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cLargeFontToolBarBtn;
		private System.Windows.Forms.ToolBar PwCursorToolBar;
		private System.Windows.Forms.Label m_cC1Label;
		private ProtocolWindow.Model.PwDomainControl PwDomainUpDown1;
		private System.Windows.Forms.Label m_cC2Label;
		private ProtocolWindow.Model.PwDomainControl PwDomainUpDown2;
		private System.Windows.Forms.Label m_cDeltaTimeLabel;
		private ProtocolWindow.Model.PwDomainControl PwDomainUpDown3;
		public System.Windows.Forms.CheckBox m_cLockDeltaTimeCheckBox;
		public System.Windows.Forms.Label m_cSampleRangesLabel;
		private System.Windows.Forms.Panel PwPacketViewPanel;
		private System.Windows.Forms.TextBox m_cPacketViewTextBox;
		private System.Windows.Forms.Splitter PwSplitter1;
		private System.Windows.Forms.Label m_cDecodeViewTitleLabel;
		private System.Windows.Forms.Label m_cPacketViewTitleLabel;
		private System.Windows.Forms.Label m_cHexViewTitleLabel;
		private System.Windows.Forms.Splitter PwSplitter2;
		private System.Windows.Forms.Panel PwHexViewPanel;
		private System.Windows.Forms.TextBox m_cHexViewTextBox;
		private System.Windows.Forms.Panel PwDecodeViewPanel;
		private Marks.MarkBar m_cPwLeftMarkBarCtrl;
		private Marks.MarkBar m_cPwRightMarkBarCtrl;
		private System.Windows.Forms.ContextMenu m_cPwPacketViewContextMenu;
		private System.Windows.Forms.ContextMenu m_cPwHexViewContextMenu;
		private System.Windows.Forms.ContextMenu m_cPwDecViewCxtMenu;
		private System.Windows.Forms.ContextMenu m_cPwGridColHdrCxtmenu;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem m_cPwExpPropSeperatormenuItem;
		private System.Windows.Forms.MenuItem m_cPwGoToCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwAddMarkCxtMenu;
		private System.Windows.Forms.MenuItem m_cpwMoveCur1CxtMenu;
		private System.Windows.Forms.MenuItem m_cpwMoveCur2CxtMenu;
		private System.Windows.Forms.MenuItem m_cPwMoveSelMarkCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwFilterSetupCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwSearchForCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwSearchBackCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwDefineSearchCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwSelStackCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwPropertiesCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwColSetupCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwHexCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwAsciiCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwHexAsciiCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwBinaryCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwBinarySeperatorMenuItem;
		private System.Windows.Forms.MenuItem m_cPwFilterHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwFilterSeperatorHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwSearchForHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwSearchBackHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwSearchHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwSearchSeperatorHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwSelectStackHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwSelectStackSeperatorHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwExportHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwExportSeperatorHexViewCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwPropertiesHexCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwDecViewGotoCxtMenu;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem m_cPwDecViewAddMarkCxtMenu;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem m_cPwDecViewMvCur1CxtMenu;
		private System.Windows.Forms.MenuItem m_cPwDecViewMvCur2CxtMenu;
		private System.Windows.Forms.MenuItem m_cPwDecViewMvSelMarkCxtMenu;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem m_cPwDecViewFilterSetupCxtMenu;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem m_cDecViewSearchForCxtMenu;
		private System.Windows.Forms.MenuItem m_cDecViewSearchBackCxtMenu;
		private System.Windows.Forms.MenuItem m_cDecViewSearchCxtMenu;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem m_cPwDecViewSelStkCxtMenu;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem m_cPwDecViewExportCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwDecViewExportSeperatorCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwDecViewPropCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwExportCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwGridDeleteColumnCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwGridSeperator1CxtMenuItem;
		private System.Windows.Forms.MenuItem m_cpwGridSearchFwdCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cpwGridSearchBackCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cpwGridSearchCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwGridSeperator2CxtMenuItem;
		private System.Windows.Forms.MenuItem m_cpwGridFilterCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwGridSeperator3CxtMenuItem;
		private System.Windows.Forms.MenuItem m_cpwGridSelectStackCxtMenuItem;
		private System.Windows.Forms.MenuItem m_cPwGridSeperator4CxtMenuItem;
		private System.Windows.Forms.MenuItem m_cpwGridPropertiesCxtMenuItem;
		private System.Windows.Forms.MainMenu PwEditMenu;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem29;
		private System.Windows.Forms.MenuItem menuItem32;
		private System.Windows.Forms.MenuItem menuItem34;
		private System.Windows.Forms.MenuItem menuItem36;
		private System.Windows.Forms.MenuItem menuItem40;
		private System.Windows.Forms.MenuItem menuItem44;
		private System.Windows.Forms.MenuItem menuItem46;
		private System.Windows.Forms.MenuItem PwCutMenu;
		private System.Windows.Forms.MenuItem PwCopyMenu;
		private System.Windows.Forms.MenuItem PwCopyTextMenu;
		private System.Windows.Forms.MenuItem PwPasteMenu;
		private System.Windows.Forms.MenuItem PwAddMarkMenu;
		private System.Windows.Forms.MenuItem PwDelMarksMenu;
		private System.Windows.Forms.MenuItem PwDelMarksSeperatorMenu;
		private System.Windows.Forms.MenuItem PwViewMenu;
		private System.Windows.Forms.MenuItem PwSmallFont;
		private System.Windows.Forms.MenuItem PwLargeFontMenu;
		private System.Windows.Forms.MenuItem PwProToolbarMenu;
		private System.Windows.Forms.MenuItem PwCursorBarMenu;
		private System.Windows.Forms.MenuItem PwLockWndMenu;
		private System.Windows.Forms.MenuItem PwPropMenu;
		private System.Windows.Forms.MenuItem PwDataMenu;
		private System.Windows.Forms.MenuItem PwGoToMenu;
		private System.Windows.Forms.MenuItem PwSearchForwardMenu;
		private System.Windows.Forms.MenuItem PwSearchBackMenu;
		private System.Windows.Forms.MenuItem PwSearchMenu;
		private System.Windows.Forms.MenuItem PwFilterSetupMenu;
		private System.Windows.Forms.MenuItem PwSelStkMenu;
		private System.Windows.Forms.MenuItem PwUndoMenu;
		private System.Windows.Forms.MenuItem PwSendToBackMenu;
		private System.Windows.Forms.MenuItem EditMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem m_cPwExportDataMenuItem;
		private System.Windows.Forms.ContextMenu m_cPwMarkCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwGotoMarkCxtMenu;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem m_cPwCutMarkCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwCopyMarkCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwPasteMarkCxtMenu;
		private System.Windows.Forms.MenuItem m_cPwDeleteMarkCxtMenu;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem m_cPwSendToBackCxtMenu;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem m_cPwPropMarkCxtMenu;
		private System.Windows.Forms.VScrollBar PwPacketViewVScrollBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.ToolBarButton m_cLargeFontSeperatorToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cSearchBackToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cDefineSearchToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cSearchFwdToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cFilterSeperatorToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cSearchSeperatorToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cMaxDecodeViewToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cMinPacketViewToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cMinDecodeViewToolBarBtn;
		private System.Windows.Forms.ToolBarButton m_cMinHexViewToolBarBtn;
		private GridViewControl.Grid gridHexView;
		public GridViewControl.Grid gridPacView;
		private AxMultiColTreeCtrlLib.AxMultiColTreeCtrl axMultiColTreeCtrl1;
		private System.Drawing.Color m_nCopiedLeftMarkColor;
		#endregion // Form Controls

		#region Class constructor
		/// <summary>
		/// PwMainWindowForm - Constructs the instance of PwMainWindowForm.
		/// </summary>
		public PwMainWindowForm()
		{
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Both grids are initialized before CreateHexGrid runs, so the hex grid already exists
			// when its columns are created.
			gridHexView.Initialize();
			gridPacView.Initialize();
			// Passed by reference so CreateHexGrid can write back the number of hex columns it
			// produced into m_nHexColCount.
			CreateHexGrid(ref m_nHexColCount);
		}
		#endregion // Class constructor
		#region Clear Memory
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// ClearAll runs whether or not disposing is true, so the model objects are released
			// even when Dispose is reached without managed disposal. Its null checks make it
			// harmless if ClearAll was already called earlier.
			ClearAll();
			// Only a managed dispose detaches handlers and disposes the component container. When
			// disposing is false, those managed objects are left alone.
			if( disposing )
			{
				// If we don't unhook the event handler for when the Decode
				// Panel Resizes the grid it will cause a crash when the grid tries to write to
				// memory that has already been freed.  This is the cause for the crash on exit.
				// Additionally, as the app was not really crashing on exit per se, but instead
				// when a timer tick when the grid tried to do some drawing or call a GridEvent,
				// this thread went into the debugger windows and the ontop of the window set to
				// buggered so it didn't know when a new window was being brought to the front.
				// This caused the app, or the test code to never regain the top of the window
				// again which can also be fixed by setting AlwaysOnTop back to true from the
				// test code.  In order for the ontop of the window to live on, this C# app
				// must process some sort of message.  Unfortanetly, the app is more or less
				// shutting down and unhooked from message processing so the right thing to
				// do is to unhook the event handler.
				PwDecodeViewPanel.SizeChanged -= new EventHandler(this.PwDecodeViewPanel_SizeChanged);

				// Components is null when the designer added no components, so the check avoids a
				// null reference during shutdown.
				if( components != null )
					components.Dispose();
			}
			// The base form is disposed last, after the model objects are released and the resize
			// handler is detached, so no handler can run against a half-disposed panel.
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// DisposeDataManager - Disposing Data Manager Object
		/// </summary>
		private void DisposeDataManager()
		{
			// The data manager is handed in by the caller of Initialize. This method only drops
			// the form's reference to it; it does not call Dispose, so the object stays usable by
			// its other holders.
			if( m_objPwDataManager != null )
			{
				m_objPwDataManager = null;
			}
		}
		
		/// <summary>
		/// DisposeDecodeManager - Disposing Decode Manager Object
		/// </summary>
		private void DisposeDecodeManager()
		{
			// Each Dispose helper checks for null and then nulls the field. Calling one twice, or
			// before Initialize has created the object, does nothing.
			if( m_objPwDecodeManager != null )
			{
				m_objPwDecodeManager.Dispose();
				m_objPwDecodeManager = null;
			}
		}
		
		/// <summary>
		/// DisposePacketManager - Disposing Packet Manager Object
		/// </summary>
		private void DisposePacketManager()
		{
			if( m_objPwPacketManager != null )
			{
				m_objPwPacketManager.Dispose();
				m_objPwPacketManager = null;
			}
		}
		
		/// <summary>
		/// DisposeColumnSetup - Disposing Column Setup Object
		/// </summary>
		private void DisposeColumnSetup()
		{
			if( m_objPwColumnSetup != null )
			{
				m_objPwColumnSetup.Dispose();
				m_objPwColumnSetup = null;
			}
		}
		
		/// <summary>
		/// DisposeColorSetup - Disposing Color Setup Object
		/// </summary>
		private void DisposeColorSetup()
		{
			if( m_objPwColorSetup != null )
			{
				m_objPwColorSetup.Dispose();
				m_objPwColorSetup = null;
			}
		}
		
		/// <summary>
		/// DisposeMarkManager - Disposing Mark Manager Object
		/// </summary>
		private void DisposeMarkManager()
		{
			if( m_objPwMarkManager != null )
			{
				m_objPwMarkManager.Dispose();
				m_objPwMarkManager = null;
			}
		}
		
		/// <summary>
		/// DisposeExportManager - Disposing Export Manager Object
		/// </summary>
		private void DisposeExportManager()
		{
			if( m_objPwExportManager != null )
			{
				m_objPwExportManager.Dispose();
				m_objPwExportManager = null;
			}
		}
		
		/// <summary>
		/// DisposeFilterInfo - Disposing Filter Info Object
		/// </summary>
		private void DisposeFilterInfo()
		{
			if( m_objPwFilterInfo != null )
			{
				m_objPwFilterInfo.Dispose();
				m_objPwFilterInfo = null;
			}
		}
		
		/// <summary>
		/// DisposeSearchInfo - Disposing Search Info Object
		/// </summary>
		private void DisposeSearchInfo()
		{
			if( m_objPwSearchInfo != null )
			{
				m_objPwSearchInfo.Dispose();
				m_objPwSearchInfo = null;
			}
		}
		
		/// <summary>
		/// DisposeProtWndProperties - Disposing ProtWnd Properties Object
		/// </summary>
		private void DisposeProtWndProperties()
		{
			if( m_objPwProtWndProperties != null )
			{
				m_objPwProtWndProperties.Dispose();
				m_objPwProtWndProperties = null;
			}
		}
		
		/// <summary>
		/// DisposeSelectStack - Disposing Select Stack Object
		/// </summary>
		private void DisposeSelectStack()
		{
			if( m_objPwSelectStack != null )
			{
				m_objPwSelectStack.Dispose();
				m_objPwSelectStack = null;
			}
		}
		
		/// <summary>
		/// ClearAll Object()
		/// </summary>
		public void ClearAll()
		{
			// The data manager reference is dropped first, then the decode manager is disposed
			// before the packet manager that was initialized with it. The remaining objects have
			// no shown dependency on each other. This is public, so it may run before Dispose,
			// which then calls it again harmlessly.
			DisposeDataManager();
			DisposeDecodeManager();
			DisposePacketManager();
			DisposeColumnSetup();
			DisposeColorSetup();
			DisposeMarkManager();
			DisposeExportManager();
			DisposeFilterInfo();
			DisposeSearchInfo();
			DisposeProtWndProperties();
			DisposeSelectStack();
		}
		#endregion Clear Memory

		#region Initialize
		
		/// <summary>
		/// Initialize - Initializing PW Window.
		/// </summary>
		public void Initialize( ref ProtocolWindow.Model.PwDataManager p_objPwDataManager)
		{
			// The handler is added on every call, so calling Initialize more than once would make
			// each tick run TimerEventProcessor once per call. The 100 ms interval means up to ten
			// ticks a second once the timer is enabled.
			myTimer.Tick += new EventHandler(TimerEventProcessor);
			myTimer.Interval = 100;
			//Instantiate Model & Controllers.
			m_objPwDataManager = p_objPwDataManager;
			// Gives the shared data manager a back-reference to this form, so model code can reach
			// the window it feeds.
			m_objPwDataManager.MainWindow = this;
			
			m_objPwData  = m_objPwDataManager.Data;
			
			// The decode manager is created and initialized before the packet manager, because the
			// packet manager's Initialize receives it by reference. Reversing these lines would
			// hand it a null decode manager.
			m_objPwDecodeManager = new ProtocolWindow.Model.PwDecodeManager();
			m_objPwDecodeManager.Initialize(this);
			m_objPwPacketManager = new ProtocolWindow.Model.PwPacketManager();
			m_objPwPacketManager.Initialize( ref m_objPwDataManager, ref m_objPwDecodeManager );

			// On the restore path, the packet list must be given to the packet manager before
			// LoadTimeStampInfo runs, so the restored times and samples have a list to attach to.
			if( m_bLoadSystemFlag )
			{
				// If either saved array is null, no timestamps are restored and the packet manager
				// keeps the list it was initialized with.
				if( m_aTimeArray != null && m_aSampleArray != null )
				{
					m_objPwPacketManager.PacketList = m_aPacketList;
					m_objPwPacketManager.LoadTimeStampInfo( ref m_aTimeArray, ref m_aSampleArray );
				}
			}
			
			// Each model object is constructed and then initialized in turn. The color setup is
			// the only one here that gets no Initialize call.
			m_objPwColumnSetup = new ProtocolWindow.Model.PwColumnSetup();
			m_objPwColumnSetup.Initialize();
			m_objPwColorSetup = new ProtocolWindow.Model.PwColorSetup();
			m_objPwMarkManager = new ProtocolWindow.Model.PwMarkManager();
			m_objPwMarkManager.Initialize();
			m_objPwExportManager = new ProtocolWindow.Model.PwExportManager();
			m_objPwExportManager.Initialize();
			m_objPwFilterInfo = new ProtocolWindow.Model.PwFilterInfo();
			m_objPwFilterInfo.Initialize();
			// Search reuses the PwFilterInfo type but as a separate instance, so search criteria
			// and filter criteria are stored independently.
			m_objPwSearchInfo = new ProtocolWindow.Model.PwFilterInfo();
			m_objPwSearchInfo.Initialize();
			m_objPwProtWndProperties = new ProtocolWindow.Model.PwProtWndProperties();
			m_objPwProtWndProperties.Initialize();
			// Links and sizes the mark bars from the packet grid's current metrics. These include
			// its row count, which is read before CreatePacketViewGrid runs further down.
			SetInitalMarkSettings();

			//Create the stream dialog
			if ( m_bLoadSystemFlag )
			{
				// On the load path the packet grid is built first, then the stack dialog is
				// created over the shared data manager.
				CreatePacketViewGrid();
				m_objPwSelectStack = new ProtocolWindow.Dialogs.PwSelectStack();
				m_objPwSelectStack.Initialize( ref m_objPwDataManager );
				//If the  Stack Name was saved in statefile 
				if( m_strStackName != null )
				{
					m_objPwDataManager.StackName = m_strStackName;
				}

				//$ It will popup stack dialog to set the current stack
				InvokeSelStackDialog();
				// Permanent marks are updated only when the restored packet list has entries. With
				// an empty list there are no rows to place them on.
				if( m_aPacketList.Count != 0 )
				{
					UpdatePermanentMarks();
				}
			}
			else
			{
				// Without a saved system, permanent marks are updated before the packet grid is
				// created. This is the reverse of the load path's order.
				UpdatePermanentMarks();
				CreatePacketViewGrid();
			}

			//Add HELP
			base.HelpID = 450;
			base.HelpFile = "";
		}
		#endregion Initialize
		
		#region Set Mark Setting
		
		/// <summary>
		/// SetInitalMarkSettings - Sets inital mark settings
		/// </summary>
		private void SetInitalMarkSettings()
		{
			// The bars are linked in both directions: the left bar gets the right bar as its
			// overview, and the right bar gets the left bar as its master. Each side needs its
			// partner so mark changes on one can be reflected on the other.
			m_cPwLeftMarkBarCtrl.SetOverviewBar( ref m_cPwRightMarkBarCtrl);
			m_cPwRightMarkBarCtrl.SetMasterBar( ref m_cPwLeftMarkBarCtrl );
			m_cPwLeftMarkBarCtrl.MarkPointerAlignment = MarkPointerAlign.Default;  
			m_cPwLeftMarkBarCtrl.HairlineAlignment = HairlineAlign.Top;
			m_cPwRightMarkBarCtrl.MarkPointerAlignment = MarkPointerAlign.Default;
			m_cPwRightMarkBarCtrl.HairlineAlignment = HairlineAlign.Top;
			// Offsetting the left bar's data area by the grid's column header height lines its
			// mark positions up with the first data row instead of the header.
			m_cPwLeftMarkBarCtrl.DataAreaOffset = (int)gridPacView.ColumnHeaderHeight; 
			// The skipped region adds header height, horizontal scroll bar height and the partial
			// last row size, plus 2. For example, a 20 pixel header, a 17 pixel scroll bar and a 5
			// pixel partial row give 20 + 17 + 5 + 2 = 44 pixels that carry no data.
			m_cPwLeftMarkBarCtrl.SkipRegionWidth = (int)gridPacView.ColumnHeaderHeight + (int)gridPacView.HScrollHeight + gridPacView.LastRowVisibleSize + 2;

			// The right, overview bar is offset only by the scroll bar height because it does not
			// sit beside the column header. Its skip region is three scroll bar heights minus 2,
			// so a 17 pixel scroll bar gives 17 * 3 - 2 = 49 pixels.
			m_cPwRightMarkBarCtrl.DataAreaOffset = (int)gridPacView.HScrollHeight;
			m_cPwRightMarkBarCtrl.SkipRegionWidth = (int)gridPacView.HScrollHeight * 3 - 2;

			// The left bar maps the whole grid row count. Its start and end cover rows 0 to
			// VisibleRowsCount, so it initially represents the rows shown on screen without
			// scrolling.
			m_cPwLeftMarkBarCtrl.DataRange = gridPacView.GetRowCount();
			m_cPwLeftMarkBarCtrl.DataStart = 0;
			m_cPwLeftMarkBarCtrl.DataEnd = gridPacView.VisibleRowsCount;
		}
		#endregion Set Mark Setting
	}
}
