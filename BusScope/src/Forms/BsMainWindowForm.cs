/*
 * Declares the fields and lifetime code of a main window form derived from TlaForm. The fields
 * hold the main menu, the eye-area context menu, two settings toolbars, a standard toolbar, an eye
 * diagram with horizontal and vertical histograms and scroll bars, a highlight combo box, an
 * analyze button and a tab control of measurement info pages. The constructor only runs
 * InitializeComponent. Dispose releases the analysed show list, disposes the component container
 * when called with disposing true, detaches the Resize handler, and then calls the base class.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CommLib.Dialogs;
using Zalrotor.LogicAnalyzer.TpiNet;
using CommLib;

namespace BusScope.Forms
{
	public partial class BsMainWindowForm : TlaForm
	{
	    #region Constant fields

	    private const int HIST_LOCATION = 65;

	    #endregion

	    #region Controls

	    /// <summary>
	    /// Container for components that need disposing; Dispose releases it only when disposing is
	    /// true and it is not null.
	    /// </summary>
	    private System.ComponentModel.IContainer components;

		#endregion

		#region Designer variables

        /// <summary>
        /// Image list, toolbar menu items and setup menu item, grouped as designer variables.
        /// </summary>
        private System.Windows.Forms.ImageList m_cStanderdToolImages;
		private System.Windows.Forms.MenuItem m_cBsToolbarMenuItem;
		private System.Windows.Forms.MenuItem m_cTimeSetttingsToolBarMenuItem;
		private System.Windows.Forms.MenuItem m_cVoltSetttingsToolBarMenuItem;
		private System.Windows.Forms.MenuItem m_cHideChannelMenuItem;
		private System.Windows.Forms.MenuItem m_cBusScopeSetupMenuItem;

        #endregion
		/// <summary>
		/// Edit and View menus with time and voltage zoom commands (in, out, previous), zoom all
		/// and zoom to selection, followed by the analysis, setup and measurement type items and
		/// their separators.
		/// </summary>
		private System.Windows.Forms.MenuItem m_cEditMenuItem;
		private System.Windows.Forms.MenuItem m_cViewMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomTimeMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomInTimeMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomOutTimeMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomPreviousTimeMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomVoltageMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomInVoltageMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomOutVoltageMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomPreviousVoltageMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomAllMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomToSelectionMenuItem;
		private System.Windows.Forms.MenuItem m_cBsPropertiesMenuItem;
		private System.Windows.Forms.MenuItem m_cStatisticalAnalysisMenuItem;
		private System.Windows.Forms.MenuItem m_cAnalyzeMenuItem;
		private System.Windows.Forms.MenuItem m_cBsSetupsMenuItem;
		private System.Windows.Forms.MenuItem m_cMeasurementMenuItem;
		private System.Windows.Forms.MenuItem m_cFourPointMenuItem;
		private System.Windows.Forms.MenuItem m_cClearMenuItem;
		private System.Windows.Forms.MenuItem m_cDefaultMenuItem;
		private System.Windows.Forms.MenuItem m_cSixPointMenuItem;
		private System.Windows.Forms.MenuItem m_cEyeLimitCursorMenuItem;
		private System.Windows.Forms.MenuItem m_cUpperLowerMaskMenuItem;
		private System.Windows.Forms.MenuItem m_cSlopeMenuItem;
		private System.Windows.Forms.MenuItem m_cHorzHistMenuItem;
		private System.Windows.Forms.MenuItem m_cVertHistMenuItem;
		private System.Windows.Forms.MenuItem m_cSeperator3MenuItem;
		private System.Windows.Forms.MenuItem m_cSeperator4MenuItem;
		private System.Windows.Forms.MenuItem m_cSeperator5MenuItem;
		private System.Windows.Forms.MenuItem m_cSeperator6MenuItem;
		private System.Windows.Forms.MenuItem m_cSeperator7MenuItem;
		/// <summary>
		/// The same BsEyeSettingsToolBar type serves as both the voltage settings and the time
		/// settings toolbar.
		/// </summary>
		private BsEyeSettingsToolBar m_cVoltSettingsTlBr;
		private BsEyeSettingsToolBar m_cTimeSettingsTlBr;
		
		/// <summary>
		/// Tab control for the measurement info pages; the six BsMeasurementInfoPage fields
		/// declared below are its pages.
		/// </summary>
		private BsMeasurementInfoTabControl m_cMeasurementInfoTabCtrl;

		#region Designer variables

		/// <summary>
		/// Splitter, Data menu, the public main menu and the "select measurement" submenu, with one
		/// entry per measurement type.
		/// </summary>
		private System.Windows.Forms.Splitter m_cMainSplitter;
		private System.Windows.Forms.MenuItem m_cDataMenuItem;
		private System.Windows.Forms.MenuItem m_cSeperator2MenuItem;
		public System.Windows.Forms.MainMenu m_cBsMainMenu;
		private System.Windows.Forms.MenuItem m_cSelectMeasurementMenuItem;
		private System.Windows.Forms.MenuItem m_cSel4PointMaskMenuItem;
		private System.Windows.Forms.MenuItem m_cSel6PointMaskMenuItem;
		private System.Windows.Forms.MenuItem m_cSelELCursorMenuItem;
		private System.Windows.Forms.MenuItem m_cSelULMaskMenuItem;
		private System.Windows.Forms.MenuItem m_cSelSlopeMenuItem;
		private System.Windows.Forms.MenuItem m_cSelHorzHistMenuItem;
		private System.Windows.Forms.MenuItem m_cSelVertHistMenuItem;
		private System.Windows.Forms.MenuItem menuItem1;
		
		/// <summary>
		/// Context menu for the eye area, with highlight, hide, zoom, copy bitmap, setup and
		/// measurement entries parallel to the main menu; each needs its own MenuItem field because
		/// a MenuItem instance belongs to one parent menu.
		/// </summary>
		private System.Windows.Forms.ContextMenu m_cEyeAreaContextMenu;
		private System.Windows.Forms.MenuItem m_cHighlightContextMenuItem;
		private System.Windows.Forms.MenuItem m_cHideChannelContextMenuItem;
		private System.Windows.Forms.MenuItem m_cHideMeasurementContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomTimeContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomInTimeContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomOutTimeContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomPreviousTimeContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomVoltageContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomInVoltageContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomOutVoltageContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomPreviousVoltageContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomAllContextMenuItem;
		private System.Windows.Forms.MenuItem m_cZoomToSelectionContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSeperator2ContextMenuItem;
		private System.Windows.Forms.MenuItem m_cPropertiesContextMenuItem;
		private System.Windows.Forms.MenuItem m_nHighlightNoneContextMenu;
		private System.Windows.Forms.MenuItem m_cHideMeasurementMenuItem;
		private System.Windows.Forms.MenuItem m_cSelMeasurementContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSel4PointContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSel6PointContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSelELCursorContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSelULMaskContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSelSlopeContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSelHorzHistContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSelVertHistContextMenuItem;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem m_cCopyBitmapContextMenuItem;
		private System.Windows.Forms.MenuItem m_cCopyBitmapMenuItem;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem m_cSetupContextMenuItem;
		private System.Windows.Forms.MenuItem m_cAnalyzeContextMenuItem;
		private System.Windows.Forms.MenuItem m_cClearContextMenuItem;
		private System.Windows.Forms.MenuItem m_cDefaultContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSetupsContextMenuItem;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem m_cMeasurementsContextMenuItem;
		private System.Windows.Forms.MenuItem m_c4PointContextMenuItem;
		private System.Windows.Forms.MenuItem m_c6PointContextMenuItem;
		private System.Windows.Forms.MenuItem m_cELCursorContextMenuItem;
		private System.Windows.Forms.MenuItem m_cULMaskContextMenuItem;
		private System.Windows.Forms.MenuItem m_cSlopeContextMenuItem;
		private System.Windows.Forms.MenuItem m_cHorzHistContextMenuItem;

		#endregion

		private System.Windows.Forms.MenuItem m_cVertHistContextMenuItem;
		private BsMeasurementInfoPage bsMeasurementInfoPage1;
		/// <summary>
		/// Standard toolbar whose buttons cover setup, default, clear, measurements, properties,
		/// statistical analysis, setups, and time and voltage zoom, with separator buttons between
		/// the groups.
		/// </summary>
		private System.Windows.Forms.ToolBar m_cBsStandardToolBar;
		private System.Windows.Forms.ToolBarButton m_cBsSetupToolBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperator1ToolBtn;
		private System.Windows.Forms.ToolBarButton m_cDefaultBusScopeToolBtn;
		private System.Windows.Forms.ToolBarButton m_cClearBusScopeToolBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperator2ToolBtn;
		private System.Windows.Forms.ToolBarButton m_cMeasurementsToolBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperator3ToolBtn;
		private System.Windows.Forms.ToolBarButton m_cBsPropertiesToolBtn;
		private System.Windows.Forms.ToolBarButton m_cStatisticalAnalysisToolBtn;
		private System.Windows.Forms.ToolBarButton m_cBsSetupsToolBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperator4ToolBtn;
		private System.Windows.Forms.ToolBarButton m_cTimeZoomOutToolBtn;
		private System.Windows.Forms.ToolBarButton m_cTimeZoomInToolBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperator5ToolBtn;
		private System.Windows.Forms.ToolBarButton m_cVoltageZoomOutToolBtn;
		private System.Windows.Forms.ToolBarButton m_cVoltageZoomInToolBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperator6ToolBtn;
		private System.Windows.Forms.ToolBarButton m_cZoomToSelectionToolBtn;
		/// <summary>
		/// Eye area panel, the eye diagram, its scroll bars and the two histogram pictures.
		/// </summary>
		private System.Windows.Forms.Panel m_cBsEyeArea;
		private System.Windows.Forms.Panel m_cTopLeftAdjustmentPanel;
		private BsEyeDiagram m_cEyeDiagram;
		private System.Windows.Forms.VScrollBar m_cVertScrollBar;
		private System.Windows.Forms.HScrollBar m_cHorzScrollBar;
		private BsHorzHistPic m_cHorzHistogram;
		private BsVertHistPic m_cVertHistogram;
		private BsMeasurementInfoPage bsMeasurementInfoPage2;
		/// <summary>
		/// Highlight combo box, its label and the analyze button.
		/// </summary>
		private System.Windows.Forms.ComboBox m_cHighlightCombo;
		private System.Windows.Forms.Button m_cAnalyzeButton;
		private System.Windows.Forms.Label m_cHighlightLabel;
		private BsMeasurementInfoPage bsMeasurementInfoPage3;
		private BsMeasurementInfoPage bsMeasurementInfoPage4;
		private BsMeasurementInfoPage bsMeasurementInfoPage5;
		private BsMeasurementInfoPage bsMeasurementInfoPage6;
		#region Variables

		//Progress bar Dialog object
		private CmProgressDlg	m_objProgressDlg	= null;
		//Is there a BusScope analysis error. Used to deal with the Aborting of a Bus Scope analysis
		private bool			m_bAnalysisError = false;
		/// <summary>
		/// Both scroll fractions start at 0.50; neither the constructor nor Dispose changes them.
		/// </summary>
		private double			m_nHorzScrollPercent = 0.50;
		private double			m_nVertScrollPercent = 0.50;
		/// <summary>
		/// Stays null until something assigns it. Dispose clears and nulls it, and it tolerates a
		/// null value.
		/// </summary>
		private ArrayList		m_aAnalysedShowList = null;
		/// <summary>
		/// Starts false; neither the constructor nor Dispose reads or changes it.
		/// </summary>
		private bool			m_bCtrlKeyPressed = false;
		/// <summary>
		/// A const field, so it is implicitly static and shared by every instance of the form.
		/// </summary>
		private const string	m_sHighlightNone = "None";

		#endregion

		#region Constructor, destructor and other initialization and destruction methods

		/// <summary>
		/// The constructor does nothing except call InitializeComponent, so the control and menu
		/// fields are usable only after that call returns.
		/// </summary>
		public BsMainWindowForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Runs in a fixed order: release the show list, dispose the components, unhook Resize,
		/// then call base.Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// A single try block covers every step, so an exception stops all later steps. For
			// example, if components.Dispose throws, the Resize handler stays attached and
			// base.Dispose is never called. The exception is then only traced and not rethrown.
			try
			{
				// This check sits outside the disposing test, so the list is released on both the
				// Dispose path and the finalizer path. The null check makes a second Dispose call
				// harmless here.
				if(m_aAnalysedShowList != null)
				{
					// Clear empties the list before the reference is dropped; any other code
					// holding the same ArrayList therefore also sees it empty.
					m_aAnalysedShowList.Clear();
					m_aAnalysedShowList = null;
				}
				// Disposing is true on an explicit Dispose call. The container is touched only in
				// that case, because during finalization other managed objects may already be
				// finalized.
				if( disposing )
				{
					if(components != null)
						components.Dispose();
				}

				// Delegate removal matches by target and method, so a newly created EventHandler
				// removes the one that was added. If no matching handler is attached, the removal
				// does nothing.
				this.Resize -= new System.EventHandler(this.MainWindow_Resize);

				// Called last so the base form tears down only after this class has released its
				// own fields.
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				// Only the exception message is written to Trace; the stack trace and exception
				// type are dropped.
				System.Diagnostics.Trace.WriteLine("BsMainWindowForm - Dispose " + ex.Message);
			}

		}

		#endregion
	}
}
