/*
 * Holds the state of a graph display user control: margin and plot-limit constants, acquisition,
 * zoom, drag, mark and series fields, two context menus, cursor read-out controls and custom
 * scroll bars. The properties are thin pass-throughs. Most read or write one backing field, and
 * the rest forward straight to a scroll bar value, a menu item's Enabled flag or the picture box
 * size. The drawable width and height are the picture box size less fixed pixel margins. The
 * background bitmap takes the picture box's full size when created, so a bitmap made before a
 * resize keeps the old size until CreateBackGroundBitmap is called again. Disposal releases the
 * designer component container before handing off to the base control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CommLib;
using CommLib.Enums;
using CommLib.Model;
using GraphWindow.Controls;
using GraphWindow.Model;
using Marks;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.Common;
using Microsoft.Win32;

namespace GraphWindow.Forms {
    /// <summary>
    /// Summary description for DataDisplayArea.
    /// </summary>
    public partial class DataDisplayArea : UserControl {
        #region Recours Variables

        /// <summary>
        /// Virtual-key codes of the left, right and middle mouse buttons and
        /// the Ctrl key.
        /// </summary>
        private const int VK_LEFT_MOUSE_BUTTON = 0x01;
        private const int VK_RIGHT_MOUSE_BUTTON = 0x02;
        private const int VK_MIDDLE_MOUSE_BUTTON = 0x04;
        private const int VK_CONTROL_KEY = 0x11;

        #endregion

        #region Class Constants
        private const short m_nAdjustDataPtThickness = 2;
        private const short m_nAdjustDataPtThicknessForTri = 3;

        // For Data Display Area
        private const int TOP_SHIFT = 10; 
        /// <summary>
        /// Pixel margins around the plotting region inside the picture box. The horizontal pair (17
        /// + 10 = 27) and the vertical pair (10 + 17 = 27) are subtracted from the box size by
        /// DisplayAreaPictureBoxWidth and DisplayAreaPictureBoxHeight, so changing any of these
        /// changes both the drawable size and anything computed from it.
        /// </summary>
        private const int BOTTOM_SHIFT = 17; 
        private const int LEFT_SHIFT = 17; 
        private const int RIGHT_SHIFT = 10;

        /// <summary>
        /// Public float limits of minus and plus 10000, symmetric around zero. Being const, their
        /// values are copied into any assembly that reads them at compile time, so a change here
        /// only reaches such callers once they are rebuilt.
        /// </summary>
        public const float PLOT_MIN_VALF = -10000.0F;
        public const float PLOT_MAX_VALF = +10000.0F;
        #endregion

        #region Data Members

        // The following variable is true if Paste operation is performed just after Cut Mark.
        private bool m_bFirstPaste;

        // The following variable hold string of the Mark to be copied
        private string m_sCopiedMarkName;

        // The following variable hold color of the Mark to be copied
        private Color m_nCopiedMarkColor;
        
        // The following variable hold ID of the Mark to be copied
        private int m_nCopiedmarkID;
        
        // To hold the state of the hairline for which data has to be copied.
        private bool m_bCopiedMarkShowHairline;

        /// <summary>
        /// For X axis, at the time of plot,granularity is selected.
        /// At this point of time if selected from value for X and From Y are not same, no plot will show.
        /// whereas JUMP menu expects there should not be any exception thrown.
        /// So we save the previous From X and From Y 
        /// </summary>
        private double m_dXMin;

        /// <summary>
        /// For X axis, at the time of plot,granularity is selected.
        /// At this point of time if selected from value for X and From Y are not same, no plot will show.
        /// whereas JUMP menu expects there should not be any exception thrown.
        /// So we save the previous From X and From Y 
        /// </summary>
        private double m_dYMin;

        private string m_sValidString;

        // For checking whether the operations like Horizontal Zoom, Vertical Zoom or Show Zoom Rectangle are getting
        // carried out for the first time !!! Initialised to false in the constructor.
        private bool m_bNotInitialStage;
        private bool m_bWaitingForUpdateMinMax;
        //For storing selected mark bar kind
        private MarkBarStyles m_nSelectedMarkBar;
        private bool m_bIsUndoRedoOperationPerformed;
        /// <summary>
        /// List for storing the series name from the selected series to Series Counter-1, in case of redo operation.
        /// </summary>
        private ArrayList m_aRedoCutSeriesNameList;
        // Hold the Data Display Area Region
        private Region m_objDrawDataRegion;

        // variables that are set as new acquisition is loaded
        private double m_nAcqDepth = 0.0;
        /// <summary>
        /// Start and end timestamps for each axis, zero until set. As unsigned 64-bit values they
        /// cannot go negative, so an end minus start with a smaller end wraps around to a huge
        /// number instead of giving a negative one.
        /// </summary>
        private ulong m_ulXStartTimestamp = 0;
        private ulong m_ulXEndTimestamp = 0;
        private ulong m_ulYStartTimestamp = 0;
        private ulong m_ulYEndTimestamp = 0;

        private ulong m_nCutMarkXPosition;
        private ulong m_nCutMarkYPosition;
        private int m_nSelectedMarkID;
        /// <summary>
        /// A public field rather than a property, so outside code reads and writes it directly and
        /// no change notification or check runs on assignment.
        /// </summary>
        public int m_nSelectedCursorID;
        // For sending the ID of Mark being re-done.
        private int m_nRedoCutMarkID;
        
        /// <summary>
        /// variable to save the scroll type used last
        /// </summary>
        private ScrollType m_eLastScrollType = new ScrollType();

        //for graph loading
        private bool m_bFirstRun;

        private IRecordAccess m_iXRecordAccess;
        private IRecordAccess m_iYRecordAccess;

        private int m_nPreviousOperation;
        private SelectionType m_eSelectionType;

        /// <summary>
        /// Two worker thread references, one named for plotting and one for min/max work, kept
        /// alongside a ManualResetEvent.
        /// </summary>
        private Thread m_objPlotThread;
        private Thread m_objMinMaxThread;

        /// <summary>
        /// Has no access modifier, which in C# makes it private like its neighbours. A
        /// ManualResetEvent stays signalled once set until Reset is called, so every waiter passes
        /// while it is set, not just the first one.
        /// </summary>
        ManualResetEvent m_objOperationStoppedEvent;

        private GwSeriesManager m_objGwSeriesManager;
        private GwProperties m_objGwProperties;
        private GwHitFrequency m_objGwHitFrequency;
        private IAcquisitionData m_iAcquisitionData; //ref.
        private bool m_bKeyDownScroll;
        private int m_nVPrevScrollValue;
        private int m_nHPrevScrollValue;
        private double m_dXTotalPicAreaReq;
        private double m_dYTotalPicAreaReq;
        private int m_nSeriesNumber;
        private ulong m_nNumberOfPoints;
        private uint m_nMaxHitCount;
        private int m_nHitCount;
        private bool m_bCanRedrawPlot;
        private int m_nXPos;
        private int m_nYPos;
        private int m_nYRealPos;
        private ulong m_nFilteredSample;
        private int m_nXPixelPerDiv;
        private int m_nYPixelPerDiv;
        private int m_nNoOfBitsInXAxisGroup;
        private int m_nNoOfBitsInYAxisGroup;
        private double m_dXMinPlot;
        private double m_dXMaxPlot;
        private double m_dXMinDataRangePlot;
        private double m_dXMaxDataRangePlot;
        private double m_dXOffPlot;
        private double m_dYMinPlot;
        private double m_dYMaxPlot;
        private double m_dYMinDataRangePlot;
        private double m_dYMaxDataRangePlot;
        private double m_dYOffPlot;
        private bool m_bXAxisSignedDecimal;
        private bool m_bYAxisSignedDecimal;
        private GwSeries m_objCurrentSeries; //ref.
        private GwSeriesData m_objCurrentSeriesData; //ref.
        private GwSeriesFormat m_objCurrentSeriesFormat; //ref.
        private PointF[] m_nPlotArray;
        private int m_nDataPtThickness;
        private int m_nXDataPointValue;
        private int m_nYDataPointValue;
        private Color m_eDataPointColor;
        private Color m_eSeriesLineColor;
        private Brush m_objDataPointBrush;
        private Pen m_objDataPointPen;
        private Pen m_objLineStylePen;
        private Graphics m_objCurrSeriesBmpGraphics;
        private Bitmap m_objCurrSeriesBmp;
        private string m_sCopiedSeriesName;
        //Used for calculating Zoom Values
        private int m_nZoomX1;
        private int m_nZoomY1;
        private int m_nZoomX2;
        private int m_nZoomY2;
        private int m_nZoomMidX;
        private int m_nZoomMidY;
        private bool m_bLoadFlag;
        /// <summary>
        /// Designer component container. Dispose checks it for null, since it is null when nothing
        /// was ever added to it.
        /// </summary>
        private IContainer components;

        private OperationType m_eOperation;

        // Hold the Locked Delta Data of X axis in Numeric.
        private string m_strLockedXDelta;
        // Hold the Locked Delta Data of Y axis in Numeric.
        private string m_strLockedYDelta;

        //Used during drag operation 
        private bool m_bDragPositive;
        /// <summary>
        /// Eight numbered drag flags and one named for the whole rectangle. The explicit false
        /// initialisers equal the default value of a bool field, so they change nothing at
        /// construction.
        /// </summary>
        private bool m_bDragRect1 = false;
        private bool m_bDragRect2 = false;
        private bool m_bDragRect3 = false;
        private bool m_bDragRect4 = false;
        private bool m_bDragRect5 = false;
        private bool m_bDragRect6 = false;
        private bool m_bDragRect7 = false;
        private bool m_bDragRect8 = false;
        private bool m_bDragRectAll = false;
        private bool m_bRectVisible;
        private bool m_bIsDragging;
        private bool m_bIsCtrlKeyPressed;
        private bool m_bHitEnabled;
        private bool m_bIsDoubleClick;
        private int x1, y1, x2, y2;
        private bool m_bIsZoomAllOrZoom1To1;
        /// <summary>
        /// Bitmaps hold unmanaged GDI+ memory. The background one is disposed and replaced by
        /// CreateBackGroundBitmap each time it is called.
        /// </summary>
        private Bitmap m_objBackgroundBitmap;
        private Bitmap m_objZoomRectangleBitmap;
        private Bitmap m_objSeriesSelectionBitmap;
        private GwGraphWindowForm m_objGraphWindowForm;
        private CmChannelGroup m_objCmChannelGroup;
        private int[,] m_nHitFreqArray;
        private double m_dXRange;
        private double m_dYRange; 
        //used for drawing curve
        private float m_fCurveTension;
        private bool m_bPersistenceStatus;
        private bool m_bFirstPasteInSeries;
        private Font m_objAxisReadoutFont;
        private SolidBrush m_objAxisReadoutBrush;
        private Pen m_objAxisTickPen;
        private bool m_bOperationAbort;
        private bool m_bRefreshWhilePlot;
        private double m_dXScale;
        private double m_dYScale;        
        private GwMarksManager m_objGwMarksManager; //ref.
        private GwComponentManager m_objGwComponentManager;
        private bool m_bRunBlocked;
        #region Controls

        /// <summary>
        /// Two context menus, one for the graph and one for marks. The graph menu groups zoom,
        /// horizontal and vertical zoom, go-to, series cut, copy, paste, add and remove, cursor
        /// moves, bitmap copy and properties. The mark menu groups go-to, cut, copy, paste, delete,
        /// send-to-back and properties.
        /// </summary>
        private ContextMenu m_cGraphContextMenu;
        private MenuItem m_cZoomCxtMenuItem;
        private MenuItem m_cZoom1To1CxtmenuItem;
        private MenuItem m_cZoomAllCxtMenuItem;
        private MenuItem m_cZoomPreviousCxtMenu;
        private MenuItem m_cZoomToSelectionCxtMenu;
        private MenuItem m_cHorZoomContextMenu;
        private MenuItem m_cHorZoomInHereCxtMenuItem;
        private MenuItem m_cHoZoomOutHereCxtMenuItem;
        private MenuItem m_cHorZoomPrevCxtMenuItem;
        private MenuItem m_cVerZoomContextMenuItem;
        private MenuItem m_cVerZoomInCxtMenuItem;
        private MenuItem m_cVerZoomOutHereMenuItem;
        private MenuItem m_cVerZoomPrevCxtMenuItem;
        private MenuItem menuItem1;
        private MenuItem m_cGoToCxtMenuItem;
        private MenuItem menuItem54;
        private MenuItem m_cCutSeriesCxtMenu;
        private MenuItem m_cCopySeriesCxtMenu;
        private MenuItem m_cPasteSeriesCxtMenu;
        private MenuItem m_cAddSeriesCxtMenuItem;
        private MenuItem m_cAddMarkCxtMenuItem;
        private MenuItem m_cRemoveSeriesCxtMenuItem;
        private MenuItem menuItem55;
        private MenuItem m_cMoveHorCur1CxtMenuItem;
        private MenuItem m_cMoveHorCur2CxtMenuItem;
        private MenuItem m_cVerCur1CxtMenuItem;
        private MenuItem m_cVerCur2CxtMenuItem;
        private MenuItem m_cHorVerCur1CxtMenuItem;
        private MenuItem m_cHorVerCur2CxtMenuItem;
        private MenuItem m_cMoveSelectedMarkCxtMenuItem;
        private MenuItem menuItem56;
        private MenuItem m_cPropertiesCxtMenuItem;
        private MenuItem m_cZoomCxtMenu;
        private MenuItem m_cCopyBitmapCxtMenu;
        private MenuItem m_cMoveCursorsCxtMenu;
        private ContextMenu m_cMarkContextMenu;
        private MenuItem m_cGoToMarkCxtMenuItem;
        private MenuItem menuItem57;
        private MenuItem m_cCutMarkCxtMenuItem;
        private MenuItem m_cCopyMarkCxtMenuItem;
        private MenuItem m_cPasteMarkCxtMenuItem;
        private MenuItem m_cDeleteMarkCxtMenuItem;
        private MenuItem menuItem58;
        private MenuItem m_cSendToBackCxtMenuItem;
        private MenuItem menuItem2;
        private MenuItem m_cMarkPropertiesCxtmenuItem;
        /// <summary>
        /// Cursor read-out controls: up-down fields for X1, X2, Y1, Y2 and the X and Y deltas, each
        /// paired with a label, plus a toolbar and a check box.
        /// </summary>
        private System.Windows.Forms.ToolBar m_cGwCursorToolBar;
        private GwDomainUpDown m_cXDeltaDomainUpDown;
        private GwDomainUpDown m_cYDeltaDomainUpDown;
        private GwDomainUpDown m_cY1DomainUpDown;
        private GwDomainUpDown m_cY2DomainUpDown;
        private GwDomainUpDown m_cX1DomainUpDown;
        private GwDomainUpDown m_cX2DomainUpDown;
        private System.Windows.Forms.Label m_cY1Lbl;
        private System.Windows.Forms.Label m_cY2Lbl;
        private System.Windows.Forms.Label m_cX1Lbl;
        private System.Windows.Forms.Label m_cX2Lbl;
        private System.Windows.Forms.Label m_cXDeltaLbl;
        private System.Windows.Forms.Label m_cYDeltaLbl;
        private System.Windows.Forms.Label m_cVerticalCursorLbl;
        private System.Windows.Forms.Label m_cHorizontalCursorLbl;
        private CheckBox m_cLDValuesChkBox;
        /// <summary>
        /// The picture box is the drawing surface. Its full size sets the background bitmap size,
        /// and its size less the margins gives the drawable width and height.
        /// </summary>
        private Panel m_cDisplayPnl;
        private PictureBox m_cDisplayAreaPictureBox;
        /// <summary>
        /// One mark bar for each side of the display: right, bottom, left and top.
        /// </summary>
        private MarkBar m_cRightMarkBarCtrl;
        private MarkBar m_cBottomMarkBarCtrl;
        private MarkBar m_cLeftMarkBarCtrl;
        private MarkBar m_cTopMarkBarCtrl;
        private bool m_bIsSeriesSelected;
        private GwMark m_objSelectedMark;
        private bool m_bUpDownBtnClick;
        private double m_dXPreviousDelta;
        private double m_dYPreviousDelta;
        private double m_dX1PreDomainValue;
        private double m_dX2PreDomainValue;
        private double m_dY1PreDomainValue;
        private double m_dY2PreDomainValue;
        /// <summary>
        /// Custom scroll bars whose SmallChange, LargeChange, Value and Maximum accept double
        /// values, unlike the int-valued WinForms ScrollBar. The scroll properties below pass
        /// doubles to them unchanged.
        /// </summary>
        private HScrollBarEx m_cHorizontalScrollBar;
        private VScrollBarEx m_cVerticalScrollBar;

        #endregion Controls

        private bool m_bZoomAllState;
        private Point m_objPtLeftTop;
        private Point m_objPtLeftBT;
        private Point m_objPtRightTop;
        private Point m_objPtRightBT;
        private Point m_objPtVerTop;
        private Point m_objPtVertBT;
        private Point m_objPtHorLeft;
        private Point m_objPtHorRight;
        private Point[] m_objTrianglePts;
        private System.Drawing.Drawing2D.GraphicsPath m_objGraphicsPath;
        private GwData m_objData1;
        private GwData m_objData2;
        /// <summary>
        /// ArrayList stores plain objects, so entries must be cast when read, and an entry of the
        /// wrong type only fails at that cast, not when it is added.
        /// </summary>
        private ArrayList m_objTempGwSeriesList;
        private ArrayList m_cPreviousZoomList;

        #endregion

        #region Properties

        /// <summary>
        /// These flag properties only store or return the field. Assigning one has no side effect
        /// beyond the stored value, so no repaint or check follows from it.
        /// </summary>
        public bool RectVisibleStatus {
            get { return m_bRectVisible; }
            set { m_bRectVisible = value; }
        }

        public bool IsZoomAllState {
            get { return m_bZoomAllState; }
            set { m_bZoomAllState = value; }
        }

        public int PreviousOperation {
            get { return m_nPreviousOperation; }
            set { m_nPreviousOperation = value; }
        }

        //Get the value of the selected Mark ID
		public int SelectedMakIDValue
		{
			// Read-only from outside, so the selected mark ID can only change inside the control.
			get{ return m_nSelectedMarkID; }
		}
        
        public bool IsSeriesSelected {
            get { return m_bIsSeriesSelected; }
            set { m_bIsSeriesSelected = value; }
        }

        /// <summary>
        /// The single-item enable properties keep no field of their own. They read and write the
        /// menu item's Enabled flag, so the getter reports whatever the item currently holds,
        /// including changes made through the group setters below.
        /// </summary>
        public bool EnableCopySeriesCxtMenuItem {
            get { return m_cCopySeriesCxtMenu.Enabled; }
            set { m_cCopySeriesCxtMenu.Enabled = value; }
        }

        public bool EnableCutSeriesCxtMenu {
            get { return m_cCutSeriesCxtMenu.Enabled; }
            set { m_cCutSeriesCxtMenu.Enabled = value; }
        }

        public bool EnableMoveSelectedMarkCxtMenuItem {
            get { return m_cMoveSelectedMarkCxtMenuItem.Enabled; }
            set { m_cMoveSelectedMarkCxtMenuItem.Enabled = value; }
        }

        public bool EnableRemoveSeriesCxtMenuItem {
            get { return m_cRemoveSeriesCxtMenuItem.Enabled; }
            set { m_cRemoveSeriesCxtMenuItem.Enabled = value; }
        }

        /// <summary>
        /// Each scroll property forwards one member of a scroll bar. Nothing here clamps Value to
        /// Maximum or orders the assignments, so setting Value before Maximum sees whatever Maximum
        /// the bar has at that moment.
        /// </summary>
        public double VScrollSmallChange {
            get { return m_cVerticalScrollBar.SmallChange; }
            set { m_cVerticalScrollBar.SmallChange = value; }
        }

        public double HScrollSmallChange {
            get { return m_cHorizontalScrollBar.SmallChange; }
            set { m_cHorizontalScrollBar.SmallChange = value; }
        }

        public double VScrollLargeChange {
            get { return m_cVerticalScrollBar.LargeChange; }
            set { m_cVerticalScrollBar.LargeChange = value; }
        }

        public double HScrollLargeChange {
            get { return m_cHorizontalScrollBar.LargeChange; }
            set { m_cHorizontalScrollBar.LargeChange = value; }
        }

        public double VScrollValue {
            get { return m_cVerticalScrollBar.Value; }
            set { m_cVerticalScrollBar.Value = value; }
        }

        public double HScrollValue {
            get { return m_cHorizontalScrollBar.Value; }
            set { m_cHorizontalScrollBar.Value = value; }
        }

        public double VScrollMax {
            get { return m_cVerticalScrollBar.Maximum; }
            set { m_cVerticalScrollBar.Maximum = value; }
        }

        public double HScrollMax {
            get { return m_cHorizontalScrollBar.Maximum; }
            set { m_cHorizontalScrollBar.Maximum = value; }
        }

        /// <summary>
        /// The vertical bar exposes a Y-named picture-area member and the horizontal bar an X-named
        /// one, matching their axes.
        /// </summary>
        public double VScrollPictureAreaReq {
            get { return m_cVerticalScrollBar.YPictureAreaRequired; }
            set { m_cVerticalScrollBar.YPictureAreaRequired = value; }
        }

        public double HScrollPictureAreaReq {
            get { return m_cHorizontalScrollBar.XPictureAreaRequired; }
            set { m_cHorizontalScrollBar.XPictureAreaRequired = value; }
        }

        public bool CtrlKeyPressed {
            get { return m_bIsCtrlKeyPressed; }
            set { m_bIsCtrlKeyPressed = value; }
        }

        /// <summary>
        /// Only a stored flag. Setting it does not by itself stop either worker thread or signal
        /// the event.
        /// </summary>
        public bool IsOperationAborted {
            get { return m_bOperationAbort; }
            set { m_bOperationAbort = value; }
        }

        /// <summary>
        /// Drawable width is the box width minus 27 margin pixels. For example, a 400-pixel-wide
        /// box gives 373. A box narrower than 27 pixels yields a negative value, which is returned
        /// as-is.
        /// </summary>
        public int DisplayAreaPictureBoxWidth {
            get { return m_cDisplayAreaPictureBox.Width - (LEFT_SHIFT + RIGHT_SHIFT); }
        }

        /// <summary>
        /// Drawable height is the box height minus 27 margin pixels. For example, a 300-pixel-high
        /// box gives 273, and a box shorter than 27 pixels yields a negative value.
        /// </summary>
        public int DisplayAreaPictureBoxHeight {
            get { return m_cDisplayAreaPictureBox.Height - (TOP_SHIFT + BOTTOM_SHIFT); }
        }

        /// <summary>
        /// Getter for Display area picture box.
        /// </summary>
        public PictureBox DisplayAreaPictureBox {
            get { return m_cDisplayAreaPictureBox; }
        }

        /// <summary>
        /// Write-only. Toggles delete, cut and copy together and leaves paste, go-to, send-to-back
        /// and properties as they were.
        /// </summary>
        public bool EnableDelCutCopyMark {
            set {
                m_cDeleteMarkCxtMenuItem.Enabled = value;
                m_cCutMarkCxtMenuItem.Enabled = value;
                m_cCopyMarkCxtMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// Write-only. Sets three series items at once and overlaps the single-item cut, copy and
        /// remove properties above, so whichever is assigned last decides the shared items.
        /// </summary>
        public bool EnableRemoveCutCopySeries {
            set {
                m_cCutSeriesCxtMenu.Enabled = value;
                m_cCopySeriesCxtMenu.Enabled = value;
                m_cRemoveSeriesCxtMenuItem.Enabled = value;
            }
        }

        public OperationType Operation {
            get { return m_eOperation; }
            set { m_eOperation = value; }
        }

        public GwGraphWindowForm GraphWindowForm {
            get{ return m_objGraphWindowForm; }
            set{ m_objGraphWindowForm = value; }
        }

        public SelectionType SelectionTypeStatus {
            get { return m_eSelectionType; }
            set { m_eSelectionType = value; }
        }

        public int XPixelPerDiv {
            get { return m_nXPixelPerDiv; }
        }

        public int YPixelPerDiv {
            get { return m_nYPixelPerDiv; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the old bitmap before dropping it, so its GDI+ memory is freed now rather than
        /// at finalisation. The field is nulled first so that, when the box has no area, it stays
        /// null instead of pointing at a disposed bitmap, and any user of it must handle null. For
        /// example, a 400 by 300 box gives a 400 by 300 bitmap that includes the margins.
        /// </summary>
        public void CreateBackGroundBitmap() {
            if (m_objBackgroundBitmap != null) {

                m_objBackgroundBitmap.Dispose();
                m_objBackgroundBitmap = null;
            }
            // The Bitmap constructor throws ArgumentException for a zero or negative width or
            // height, and this check skips creation in that case.
            if (m_cDisplayAreaPictureBox.Width > 0 && m_cDisplayAreaPictureBox.Height > 0)
                m_objBackgroundBitmap = new Bitmap(m_cDisplayAreaPictureBox.Width,
                    m_cDisplayAreaPictureBox.Height);
        }
        #endregion

        #region IDisposable implementation
        /// <summary>
        /// Managed components are released only when disposing is true, which happens through an
        /// explicit Dispose call and not from the finalizer. The base Dispose runs in both cases,
        /// and it runs last so the control's own parts are released first.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
