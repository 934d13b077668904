/*
 * Holds the state and control references for a Windows Forms window that draws per-channel rows on
 * a scale and offers analysis and zoom choices through a toolbar, a main menu and a context menu.
 * The fields fall into groups: drawing geometry, drag tracking, zoom limits, analysis settings and
 * results, display toggles, and per-row control arrays. Most fields start null or at a fixed
 * default and are changed by other members of the partial class. The constructor runs designer
 * setup first, then turns on buffered user painting, and only then calls Initialize, so Initialize
 * runs after the designer controls exist. Dispose releases the designer container and then hands
 * off to the base form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.CompilerServices;

using BusDeskew.Enums;
using BusDeskew.Model;
using CommLib;
using CommLib.Dialogs;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Forms
{
    /// <summary>
    /// Summary description for BdBusDeskewWindow.
    /// </summary>
    public partial class BdBusDeskewWindow : TlaForm
    {    
        /// <summary>
        /// Null until assigned, so any code that reads it first must allow for null.
        /// </summary>
        private IChannelGrouping m_objChannelGrouping = null;   

        // Drawing information
        private Point m_objSamplePoint;
        /// <summary>
        /// Point and Rectangle are value types, so these geometry fields hold zero coordinates and
        /// zero-size rectangles until assigned, and copying one out gives an independent value.
        /// </summary>
        private Point m_objNewSamplePoint;
        private Point m_objArrowPointLeft;
        private Point m_objArrowPointRight;
        private Point m_objInvalidRight;
        private Point m_objInvalidLeft;
        private Point m_objDragArrowPoint;
        private int m_nTotalSteps;
        private int m_nSuggestedSHWStart;
        private int m_nSuggestedSHWEnd;
        private int m_nSHVWStart;
        private Point m_objLineStartPoint;
        private Point m_objLineEndPoint;
        private Rectangle m_objScale;
        private Rectangle m_objSuggestedSHW;
        private Rectangle m_objSHVW;
        private Rectangle m_objInvalidRegion;
        private Rectangle m_objDragRectangle;
        /// <summary>
        /// The brush fields have no initializer, so they stay null until created.
        /// </summary>
        private Brush m_objDVWBrush;
        private Brush m_objSSHWBrush;
        private Brush m_objCSHWBrush;
        private Brush m_objSHVWBrush;
        private Brush m_objInvalidRegionBrush;
        private Brush m_objGraticuleBrush;
        private string m_sCurrentClockingName;
        /// <summary>
        /// A delegate field with no initializer, so it stays null until a handler is stored.
        /// </summary>
        private AnalysisStoppedHandler m_hAnalysisStoped;

        /// <summary>
        /// Analysis start and stop both begin at 0.
        /// </summary>
        private int m_nAnalysisStart = 0;   
        /// <summary>
        /// Starts true, so the save warning stays enabled until something clears it.
        /// </summary>
        private bool m_bShowSaveWarningMessage = true;
        private bool m_bIsAnalysisDoneOnce = false;
        private bool m_bGroupNameChanged = false;
        /// <summary>
        /// ArrayList holds object elements, so each read needs a cast back to the stored type; the
        /// group list, its copy and the channel-count list all start null.
        /// </summary>
        private ArrayList m_aGroupList = null;
        private ArrayList m_aGroupListCopy = null;
        private ArrayList m_aGroupChanCount=null;
        private bool m_bUpdateSHVCombo = true;
        private TimeRange m_objCustomSHVARange = null;
        /// <summary>
        /// Range start and end both begin at 8000, so the span between them is zero until one of
        /// them changes.
        /// </summary>
        private int m_nAnalysisRangeStart = 8000;
        private int m_nAnalysisRangeEnd = 8000;
        private int m_nAnalysisStop = 0;
        private int m_nSHIncrement = 125;        
        private int m_nAnalysisRange = 0;   
      

        /// <summary>
        /// The drag flags begin false.
        /// </summary>
        private bool m_bIsDragged = false;
        private bool m_bIsDefaultSetupLoaded = false;

        // Drag information,
        private int m_nPrevDragPos = 0;
        private string m_sDVWAProgressText = "";
        private int m_nSHWSize = 5;
        private int m_nBinsFromSHWEdgeToSamplePoint = 0;
        private int m_nUIToMagniVuOffset = 2;
        private int m_nDragStart = 0;
        private int m_nDragEnd = 0;
        private int m_nCurDragPos = 0;
        private bool m_bSSHWDragged = false;
        private bool m_bSHVWDragged = false;
        /// <summary>
        /// Unlike the other drag flags, this one starts true.
        /// </summary>
        private bool m_bViolSetupEndDrag = true;
        private int m_nAdditionalSamplesToShowOnScale = 2;

        // Zoom related
        private ArrayList m_aPrevZoomFactorList;
        /// <summary>
        /// The zoom history lists have no initializer, so they stay null and must be created before
        /// anything is added to them.
        /// </summary>
        private ArrayList m_aPrevZoomStartSample;

        // Custom setup related
        private CustomSetup m_objCustomSetup=null;

        private bool m_bIsAnalysisError = false;

        private int m_nRowHeight=26;
        
        // UI values
        private int m_nChannelAreaWidth = 75;
        /// <summary>
        /// The combo-area width for SHVA is 130, twice the 65 used for DVWA.
        /// </summary>
        private int m_nComboAreaWidthForSHVA = 130;
        private int m_nComboAreaWidthForDVWA = 65;
        private int m_nSamplePointMovedChannel = 0;
        private int m_nPixelsMoved = 0;
        private int m_nClockArrowOffset = 0;
        private bool m_bIsEdgeDragged = false;

        // Formatting information
        private string m_sClockDetString=" |";

        private int m_nViolProgressValue = 0;
        private int m_nFirstSampleOnScale=0;

        /// <summary>
        /// The instrument manager and service references start null until assigned.
        /// </summary>
        private BdInstrumentManager m_objInstrumentManager = null;
        private IBusDeskewService m_objBdS = null;
 
        private bool m_bSecondEdgeDelay = false;   
        private ArrayList m_aChannels = null;
        /// <summary>
        /// Both fields hold AnalysisType values despite the b prefix, and both start at DVW, so
        /// type and mode agree until one of them is changed.
        /// </summary>
        private AnalysisType  m_bAnalysisType =  AnalysisType.DVW; 
        private AnalysisType  m_bAnalysisMode =  AnalysisType.DVW; 
        private bool m_bChannelSelectedForAnalysis = false;

        private ArrayList m_aDVWList = null;
        private bool m_bDVWDone = false;
        private bool m_bSHVDone = false;

        /// <summary>
        /// These are held as long, as are the violation counters, so counts above the int limit of
        /// about 2.1 billion still fit.
        /// </summary>
        private long m_nCustomSamples=0;

        /// <summary>
        /// The quality defaults are STANDARD mode here, with LOW_QUALITY level and the USER_STP
        /// stop condition further down.
        /// </summary>
        private DVWAQualityMode m_nQualMode = DVWAQualityMode.STANDARD;

        private IChannelBit [] m_aChannelsForAnalysis = null;

        private bool m_bExceptionOccured = false;
        private DVWData [] m_aPrevDVWList = null;

        private int m_nSHVWDragCursorOffset = 0;
        /// <summary>
        /// The previous instrument and previous setup start null, so any comparison with a current
        /// instrument or setup has to treat null as none yet.
        /// </summary>
        private BdInstrument m_objPrevInstrument = null;
        private BdBusDeskewSetup m_objPrevBdSetup = null;

        //Zoomall
        private int m_nZoolAllRange = 0;

        // SamplePoint moved: Use an Array of Points to store the sample point
        // position on Grid.
        private Point[] m_aSamplePoints = null;

        private bool m_bImmediateNextDVW = false;
        private bool m_bImmediatePrevDVW = false;
        private int m_nDragPixelVisibilityOffset = 2; //pixels (2 new sample pts)
        private int m_nStartSampleVisible = 0;
        private int m_nEndSampleVisible = 0;

        private int m_nNumberOfStepsActuallyMoved = 0;

        private int m_nStep = 1;
        
        /// <summary>
        /// The initial analysis window runs from sample 0 to sample 15, a difference of 15.
        /// </summary>
        private int m_nStartAnalysisSample = 0;
        private int m_nStopAnalysisSample = 15;
        private int m_nMiddleSampleVisible = 0;
        private int m_nPixelsPerStep = 20;

        // Zoom related
        private int m_nZoomFactor = 0; // Zoom Steps
        private int m_nTotalPixelsVisible = 0;
        /// <summary>
        /// The initial zoom factor of 10 lies inside the limits below, which bound zoom to -17
        /// through 17, that is 35 distinct zoom steps.
        /// </summary>
        private int m_nInitialZoomFactor = 10;
        private int m_nInitPixelsPerStep = 2;
        private int m_nMaxZoom = 17;
        private int m_nMinZoom = -17;
        /// <summary>
        /// Field initializers run before the constructor body, so this tooltip exists before
        /// InitializeComponent and Initialize are called.
        /// </summary>
        private ToolTip m_objToolTip = new ToolTip();
        private int m_nZoomFactorCorrection = 0; 
        
        /// <summary>
        /// Color is a value type, so this copies the graticule color once, at construction; later
        /// changes to Utilities.GraticuleColor do not reach this field.
        /// </summary>
        private Color m_objGratColor = Utilities.GraticuleColor;    
        
        //Clocking
        private ClockModeValue m_objCurrentClockingMode = ClockModeValue.STATE_EXT;

        // Sampling Mode:
        private ClockModeValue m_objClockMode = ClockModeValue.STATE_EXT;

        // Shared variables
        private int m_nPrevHScrollPos = 0;
        /// <summary>
        /// The previous horizontal and vertical scroll positions both start at 0.
        /// </summary>
        private int m_nPrevVScrollPos = 0;
        private bool m_bUpdateViolCombos = false;

        // Display Options
        private bool m_bShowDVW = true;
        /// <summary>
        /// Of the display toggles, DVW, SSHW, CSHW and the invalid region start visible, while SHVW
        /// and the graticule start hidden.
        /// </summary>
        private bool m_bShowSSHW = true;
        private bool m_bShowSHVW = false;
        private bool m_bShowGraticule = false;
        private bool m_bShowCSHW = true;
        private bool m_bShowInvalidRegion = true;

        private int m_nMaxChannelsToShow = 25;
        private int m_nFirstChanIndex = 0;
        private int m_nLastChanIndex = 0;
        private int m_nStartChanIndex = 0;
        private bool m_bIsDisplayAreaCreated = false;
        private int m_nInitialScaleOffset = 0; // to draw grid

        //Timer
        private System.Timers.Timer m_objTimer = null;
        /// <summary>
        /// The interval is in milliseconds, half a second here. The timer field above is written as
        /// System.Timers.Timer because System.Threading, System.Timers and System.Windows.Forms are
        /// all imported and each declares a Timer type, which would make the short name ambiguous.
        /// </summary>
        private int m_nTimerInterval = 500; //ms

        private BdComponentManager m_objComponentManager = null;
        private BdBusDeskewSetup m_objBdSetup = null;

        // Arrays
        private TimeRange[] m_aSuggestedSHW = null;
        /// <summary>
        /// The array fields in this group start null and have to be allocated before any index is
        /// used.
        /// </summary>
        private TimeRange[] m_aCurrentSHW = null;
        private string[] m_aChannelNames = null;
        private string[] m_aChannelNamesDup = null;
        private String[] m_aChannelHardwareNames = null;
        private TimeRange[] m_aSHVW = null;
        private string[] m_aSHStringList = null;
        private string[] m_aSamplePointStringList = null;
        private string[] m_aViolSetupStringList = null;
        private Rectangle[] m_aSSHWRect = null;
        private Rectangle[] m_aSHVWRect = null;
        private string[] m_aViolHoldStringList = null;

        private IChannelBit[] m_aCustomChannelsForAnalysis = null;
        private bool m_bIsInfiniteRun = false;
        private int m_nAnalysisProgress = 0;
        private long m_nViolationsFound = 0;
        private CmProgressDlg m_objProgressDlg = null;
        private bool m_bIsCustomMode = false;

        private SHVStopCondition m_nSHVStopCondition=SHVStopCondition.USER_STP;  
        private DVWAQualityLevel m_nDVWAQuality = DVWAQualityLevel.LOW_QUALITY;

        private long m_nViolations = 0;

        /// <summary>
        /// The per-row label, panel and combo arrays below also start null and must be allocated
        /// before indexing.
        /// </summary>
        private Label[] m_aChannelLabels = null;
        private BdPaintPanel[] m_aWavePanels = null;
        private Panel[] m_aViolSetupPanels = null;
        private Panel[] m_aViolHoldPanels = null;
        private Panel[] m_aSHWComboPanels = null;
        private Panel[] m_aRowPanels = null;
        private ComboBox[] m_aSHWCombos = null;
        private Panel[] m_aViolComboPanels = null;
        private ComboBox[] m_aViolSetupCombos = null;
        private ComboBox[] m_aViolHoldCombos = null;

        /// <summary>
        /// The Ctrl key flag begins false.
        /// </summary>
        private bool m_bCtrlKeyPressed = false;

        // Constructor
        public BdBusDeskewWindow()
        {
            // Required for Designer support
            InitializeComponent();  
            
            // Styles are needed for back buffering
            // Respond to Paint event, Ignore Erase event
            SetStyle(ControlStyles.DoubleBuffer ,true);
		    // WinForms applies DoubleBuffer only when UserPaint and AllPaintingInWmPaint are also
		    // set, so these two lines complete the buffering set just above.
		    SetStyle(ControlStyles.UserPaint, true);
		    SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		    SetStyle(ControlStyles.ContainerControl, true);
		    // ResizeRedraw invalidates the whole client area on every resize, so the drawing is
		    // redone in full rather than only the newly exposed strips.
		    SetStyle(ControlStyles.ResizeRedraw, true);
            
            // Do one-time initialization
            Initialize();
        }    

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose call; on the finalizer path managed
            // objects may already be collected, so only the base call runs there.
            if( disposing )
            {
                // components can be null when the designer added nothing that needs the container.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs on both paths so the form's own resources are released.
            base.Dispose( disposing );
        }  

        #region Controls
        /// <summary>
        /// The designer container that Dispose releases when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label ViolSetupHeaderLabel;
        private System.Windows.Forms.ToolBar BdToolFrame;
        private System.Windows.Forms.Button Applybtn;
        private System.Windows.Forms.Button Analyzebtn;
        private System.Windows.Forms.ToolBarButton m_cBdSetup;
        private System.Windows.Forms.ToolBarButton m_cSeperator0;
        private System.Windows.Forms.ToolBarButton m_cDefault;
        private System.Windows.Forms.ToolBarButton m_cClear;
        private System.Windows.Forms.ToolBarButton m_cSeperator4;
        private System.Windows.Forms.ToolBarButton m_cBdProperties;
        private System.Windows.Forms.ToolBarButton m_cSeparator1;
        private System.Windows.Forms.ToolBarButton m_cBdSetups;
        private System.Windows.Forms.ToolBarButton m_cSeparator2;
        private System.Windows.Forms.ToolBarButton m_cAnalysisType;
        private System.Windows.Forms.ToolBarButton m_cSeperator5;
    
        private System.Windows.Forms.ImageList m_cImageList;
        private System.Windows.Forms.ContextMenu AnalysisMenu;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuEdit;
        private System.Windows.Forms.MenuItem menuUndo;
        private System.Windows.Forms.MenuItem menuCut;
        private System.Windows.Forms.MenuItem menuCopy;
        private System.Windows.Forms.MenuItem menuPaste;
        private System.Windows.Forms.MenuItem menuBDSetup;
        private System.Windows.Forms.MenuItem menuView;
        private System.Windows.Forms.MenuItem menuBdLegendbar;
        private System.Windows.Forms.MenuItem menuBdProperties;
        private System.Windows.Forms.MenuItem menuData;
        private System.Windows.Forms.MenuItem menuAnalysisType;
        private System.Windows.Forms.MenuItem menuDVW;
        private System.Windows.Forms.MenuItem menuSHVW;
        private System.Windows.Forms.MenuItem menuAnalyze;
        private System.Windows.Forms.MenuItem menuApply;
        private System.Windows.Forms.MenuItem menuClear;
        private System.Windows.Forms.MenuItem menuDefault;
        private System.Windows.Forms.MenuItem menuDVWAnalysis;
        private System.Windows.Forms.MenuItem menuSHVWAnalysis;

        // UI area Panels        
        private Panel ChannelArea;
        private Panel WaveArea;
        private Panel ComboArea;
        
        //Row Headers
        private Panel HeaderPanel;
		private Panel HaderPanelRight;

		//Scale panel
        private BdPaintPanel ScalePanel;
        
        // Row Wavepanel types
        private Panel SHWPanel;
        private Panel SHVHoldPanel;
        private Panel SHVSetupPanel;

        //ChannelArea panels
        private Panel ChannelHeaderPanel;
        private Panel ScrollPanelRight;
        private HScrollBar hScrollBar;
       
        private Panel BasePanelRight;
        private Panel BasePanel;
        private Panel MainArea;
        private Label ChannelHaederLabel;
        private Label ComboHeaderLabel;
        private Panel LegendBarPanel;
        private Panel ScrollPanel;
        private Label InvalidRegion;
        private Label colorDVW;
        private Label colorSSHW;
        private Label colorInvalid;
        private Label colorSHVW;
        private Label DVW;
        private Label SHVW;
        private Label SSHW;
        private VScrollBar vScrollBar;
        private Label colorCSHW;
        private Label CSHW;
        private Label AnalysisModeLabel;
		/// <summary>
		/// Zoom appears in three groups of fields: these toolbar buttons, the contextZoom items and
		/// the menuZoom items.
		/// </summary>
		private ToolBarButton m_cZoomIn;
		private ToolBarButton m_cZoomOut;
        private MenuItem menuSetups;
        private MenuItem contextSetup;
        private MenuItem contextAnalysisOption;
        private MenuItem contextDVW;
        private MenuItem contextSHVW;
        private MenuItem contextAnalyze;
        private MenuItem contextApply;
        private MenuItem contextSetups;
        private MenuItem contextClear;
        private MenuItem contextDefault;
        private MenuItem contextProperties;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuItem5;
        private MenuItem menuItem6;
        private MenuItem menuItem7;
        private MenuItem menuItem8;
        private MenuItem menuItem9;
        private MenuItem contextZoom;
        private MenuItem contextZoomIn;
        private MenuItem contextZoomOut;       
        private MenuItem contextZoomPrev;   
        private MenuItem contextZoomAll;
        private MenuItem menuItem10;
        private MenuItem contextSample;
        private MenuItem menuItem11;
        private MenuItem contextGotoClock;
        private MenuItem menuItem12;
        private MenuItem menuItem14;
        private MenuItem menuItem13;
        private MenuItem menuItem15;
        private MenuItem menuGotoClock;
        private MenuItem menuBdToolbar;
        private MenuItem menuItem16;
        

        private MenuItem menuZoom;
        private MenuItem menuZoomIn;
        private MenuItem menuZoomOut;       
        private MenuItem menuZoomPrev;   
        private MenuItem menuZoomAll;
        private ContextMenu conMenu;
        private Label ViolHoldHeaderLabel;

        #endregion

    }
}
