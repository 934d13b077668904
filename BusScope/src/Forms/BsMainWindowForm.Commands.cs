/*
 * Drives the eye-diagram window for the current setup that BsComponentManager holds. Initialize
 * connects the child controls once. Analyze runs an analysis behind a modal progress dialog.
 * ShowAcquistionData then rebuilds the display: the channel lists, the histograms, the layout, the
 * toolbars, the scroll bars, the image, the panes and the menus. Scroll positions are kept as
 * fractions so they survive any change of range. Zoom conditions reported by the range toolbars
 * decide which zoom commands UpdateMenus enables. After any change of range the same order
 * follows: EyeAreaSetup, SetScrollBarRanges, ReDrawImage, InitializeMeasurements, then the panes
 * and histograms.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using BusScope.Dialogs;
using BusScope.Enums;
using BusScope.Events;
using BusScope.Model;
using CommLib.Dialogs;
using CommLib.Enums;
using CommLib.Utils;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusScope.Forms
{
	public partial class BsMainWindowForm : TlaForm
	{
		#region Variables

		/// <summary>
		/// Initialize runs once from the first instrument and again when the window is shown;
		/// the child controls are joined and the handlers attached only the first time.
		/// </summary>
		private bool m_bInitialized = false;
		/// <summary>
		/// Set when an analysis starts: the first data it brings resets the display ranges and
		/// places the measurements not yet placed.
		/// </summary>
		private bool m_bNewAnalysisData = false;
		/// <summary>
		/// Set while the range toolbars are refilled, whose per-division report is then no zoom
		/// by the user.
		/// </summary>
		private bool m_bInitializingToolBars = false;
		/// <summary>
		/// Last zoom condition that the time toolbar reported with a per-division change;
		/// UpdateMenus reads it. It starts at DISABLE_ZOOM_OUT, so time zoom-out stays off until
		/// the toolbar reports otherwise.
		/// </summary>
		private ZoomDisableCondition m_eTimeZoomCondition = ZoomDisableCondition.DISABLE_ZOOM_OUT;
		/// <summary>
		/// Same as m_eTimeZoomCondition, for the voltage toolbar and the voltage zoom commands.
		/// </summary>
		private ZoomDisableCondition m_eVoltZoomCondition = ZoomDisableCondition.DISABLE_ZOOM_OUT;

		#endregion

		#region Initialization

		/// <summary>
		/// Joins the eye diagram, histograms, panes, range toolbars and scroll bars, then shows the
		/// current instrument's current setup.
		/// </summary>
		public void Initialize()
		{
			try
			{
				if (!m_bInitialized)
				{
					// The flag is set before any wiring, so if a step below throws, the next call
					// does not attach the handlers a second time.
					m_bInitialized = true;

					// The eye diagram gets this same ArrayList instance. Whatever later fills
					// m_aAnalysedShowList is seen by the eye diagram without assigning it again,
					// and AddMeasurementPane and UpdateHighlightList iterate the same list.
					m_aAnalysedShowList = new ArrayList();
					m_cEyeDiagram.AnalysedShowList = m_aAnalysedShowList;
					// The histograms and the pane tab control work from the eye diagram, so they
					// are connected before anything draws them.
					m_cHorzHistogram.EyeDiagram = m_cEyeDiagram;
					m_cVertHistogram.EyeDiagram = m_cEyeDiagram;
					m_cMeasurementInfoTabCtrl.EyeDiagram = m_cEyeDiagram;
					m_cEyeDiagram.Initialize();

					m_cTimeSettingsTlBr.Initialize();
					m_cVoltSettingsTlBr.Initialize();
					// Both toolbars share one handler, which tells them apart by comparing the
					// sender with m_cTimeSettingsTlBr.
					m_cTimeSettingsTlBr.ControlValueChanged += new EventHandler(EyeSettingsToolBar_ControlValueChanged);
					m_cVoltSettingsTlBr.ControlValueChanged += new EventHandler(EyeSettingsToolBar_ControlValueChanged);

					m_cHorzScrollBar.Scroll += new ScrollEventHandler(HorzScrollBar_Scroll);
					m_cVertScrollBar.Scroll += new ScrollEventHandler(VertScrollBar_Scroll);
					m_cHighlightCombo.SelectedIndexChanged += new EventHandler(HighlightCombo_SelectedIndexChanged);
					this.Resize += new System.EventHandler(this.MainWindow_Resize);
					// the form sees Ctrl before the eye diagram for the Ctrl + wheel scroll
					KeyPreview = true;
				}
				// This runs on every call, the first one included, so a second Initialize only
				// refreshes the display.
				UpdateMainWindow();
			}
			catch (Exception oException)
			{
				// Exceptions are only traced; the window keeps whatever it showed before the
				// failure.
				Trace.WriteLine("BsMainWindowForm - Initialize " + oException.Message);
			}
		}

		/// <summary>
		/// Shows the current instrument's current setup: title, panes, histograms and eye.
		/// </summary>
		public void UpdateMainWindow()
		{
			try
			{
				UpdateWindowTitle();
				m_cEyeDiagram.SetCurrentInfo();
				m_cMeasurementInfoTabCtrl.Initialize();
				// False marks the data as final rather than interim.
				ShowAcquistionData(false);
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - UpdateMainWindow " + oException.Message);
			}
		}

		#endregion

		#region Analysis

		/// <summary>
		/// The analysis progress in percent; 100 closes the progress dialog.
		/// </summary>
		public int AnalysisProgress
		{
			set
			{
				// Progress that arrives when no dialog is open is dropped; Analyze sets the field
				// to null once its dialog is gone.
				if (m_objProgressDlg == null)
				{
					return;
				}
				m_objProgressDlg.ProgressValue = value;
				// Only a value of exactly 100 closes the dialog, which ends the ShowDialog call
				// that Analyze is waiting on.
				if (value == 100)
				{
					m_objProgressDlg.Close();
				}
			}
		}

		/// <summary>
		/// The analysis stopped with an error: the progress dialog closes without asking the
		/// service to stop.
		/// </summary>
		public void SetAnalysisError()
		{
			// Analyze reads this flag after its ShowDialog returns. The flag stops an Abort result
			// that follows an error from calling StopAnalysis.
			m_bAnalysisError = true;
			if (m_objProgressDlg != null)
			{
				m_objProgressDlg.Close();
			}
		}

		/// <summary>
		/// Starts the analysis of the current setup and shows its progress until it completes, or
		/// stops it when the user aborts.
		/// </summary>
		private void Analyze()
		{
			try
			{
				m_bAnalysisError = false;
				// This is set before StartAnalysis, so the first ShowAcquistionData that finds
				// data resets the display ranges, even if that call happens while the analysis is
				// still running.
				m_bNewAnalysisData = true;
				if (!BsComponentManager.GetBsComponentManager.StartAnalysis())
				{
					// The analysis did not start, so the flag is cleared; otherwise a later
					// redisplay would reset the user's zoom and scroll.
					m_bNewAnalysisData = false;
					return;
				}
				// The dialog is kept in a field so that AnalysisProgress and SetAnalysisError can
				// reach it while ShowDialog blocks this method.
				m_objProgressDlg = new CmProgressDlg();
				m_objProgressDlg.Text = BsComponentManager.BsComponentName + ": " + m_objProgressDlg.Text;
				m_objProgressDlg.ProgressValue = 0;
				// ShowDialog returns when progress hits 100, when SetAnalysisError closes it, or
				// when the user closes it. StopAnalysis is called only for an Abort result with no
				// error recorded.
				if (m_objProgressDlg.ShowDialog(this) == DialogResult.Abort && !m_bAnalysisError)
				{
					BsComponentManager.GetBsComponentManager.StopAnalysis();
				}
				m_objProgressDlg.Dispose();
				// The field is nulled after Dispose so that late AnalysisProgress calls fall into
				// the setter's null check.
				m_objProgressDlg = null;
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - Analyze " + oException.Message);
			}
		}

		/// <summary>
		/// Shows the current eye data, p_bInterim while an analysis still adds to it.
		/// </summary>
		public void ShowAcquistionData(bool p_bInterim)
		{
			try
			{
				BsEyeData objEyeData = BsComponentManager.CurrentEyeData;
				// Null eye data and eye data without HasData are treated alike.
				bool bHasData = objEyeData != null && objEyeData.HasData;

				// This runs once per analysis, on its first data. The ranges are set from the
				// data, the measurements are initialized, and both scroll bars are centred at
				// 0.50. If no data has arrived yet, the flag stays set for a later call, and later
				// interim updates keep the user's zoom.
				if (m_bNewAnalysisData && bHasData)
				{
					BsComponentManager.CurrentEyeProperties.UpdateDisplayProperties();
					BsComponentManager.CurrentMeasurementProperties.InitializeMeasurements();
					m_nHorzScrollPercent = 0.50;
					m_nVertScrollPercent = 0.50;
					m_bNewAnalysisData = false;
				}
				UpdateAnalysedShowList();
				UpdateHighlightList();

				// Each histogram control follows the Visible flag of its measurement, and is
				// hidden when there are no measurement properties.
				m_cHorzHistogram.Visible = BsComponentManager.CurrentMeasurementProperties != null &&
					BsComponentManager.CurrentMeasurementProperties.HorzHistogramMeasurement.Visible;
				m_cVertHistogram.Visible = BsComponentManager.CurrentMeasurementProperties != null &&
					BsComponentManager.CurrentMeasurementProperties.VertHistogramMeasurement.Visible;
				// LayoutEyeArea reads the histograms' Visible flags, so it runs after they are
				// set.
				LayoutEyeArea();

				m_cEyeDiagram.SetCurrentInfo();
				// Enabling or disabling the toolbars may report a per-division change. While the
				// flag is set, EyeSettingsToolBar_ControlValueChanged leaves Zoom Previous as it
				// was and returns before redrawing, so the redraw happens only once, in the steps
				// below.
				m_bInitializingToolBars = true;
				m_cTimeSettingsTlBr.IsEnabled = bHasData;
				m_cVoltSettingsTlBr.IsEnabled = bHasData;
				m_bInitializingToolBars = false;
				m_cEyeDiagram.EyeAreaSetup(p_bInterim);
				// SetScrollBarRanges reads the eye diagram's X/Y extents and dots per point, so it
				// follows the area setup.
				SetScrollBarRanges();
				if (bHasData)
				{
					// The image is redrawn only when there is data; the steps after this still run
					// on empty data.
					m_cEyeDiagram.ReDrawImage();
				}
				m_cEyeDiagram.InitializeMeasurements();
				m_cEyeDiagram.Invalidate();

				UpdateMeasurementPanes();
				DrawHorzHistogram();
				DrawVertHistogram();
				UpdateMenus();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ShowAcquistionData " + oException.Message);
			}
		}

		#endregion

		#region Measurement panes

		/// <summary>
		/// Writes the panes: the general pane with the cursor readout, and a pane for each
		/// measurement shown, its values and a row per analysed and shown channel, in the line
		/// layout the Alter...Pane methods edit.
		/// </summary>
		public void UpdateMeasurementPanes()
		{
			try
			{
				// The properties may be null. The general pane and the cursor readout are still
				// written, and only the measurement panes are skipped.
				BsMeasurementProperties objMeasProp = BsComponentManager.CurrentMeasurementProperties;

				UpdateAnalysedShowList();
				// Every pane is cleared and written again from scratch, so the Alter...Pane calls
				// always edit a freshly built layout.
				m_cMeasurementInfoTabCtrl.ClearAllPanes();
				// The general pane has a null description, so it gets only its title and three
				// value lines for the cursor readout.
				AddMeasurementPane(MeasurementOptionType.GENERAL, "Cursor Position", 3, null, null, 0);
				UpdateCursorPosition();
				if (objMeasProp == null)
				{
					return;
				}
				if (objMeasProp.FourPointMeasurement.Visible)
				{
					// Gives a title, 2 value lines, a blank line, the description, no result
					// lines, then a channel table headed "Hits" for Alter4PointPane to fill.
					AddMeasurementPane(MeasurementOptionType.FOUR_POINT, "4 Point Mask", 2,
						"Hits inside the mask:", "Hits", 0);
					Alter4PointPane(0);
				}
				if (objMeasProp.SixPointMeasurement.Visible)
				{
					AddMeasurementPane(MeasurementOptionType.SIX_POINT, "6 Point Mask", 3,
						"Hits inside the mask:", "Hits", 0);
					Alter6PointPane(0);
				}
				if (objMeasProp.ELCursorMeasurement.Visible)
				{
					// A null hits header means no channel table: title, one value line, blank,
					// description and two result lines.
					AddMeasurementPane(MeasurementOptionType.EYE_LIMIT_CURSOR, "Eye Limit Cursor", 1,
						"Eye opening at the cursor:", null, 2);
					AlterELCursorPane();
				}
				if (objMeasProp.ULMaskMeasurement.Visible)
				{
					// There are three hit columns in one header. "Between Masks" is padded to 40
					// characters and "Above Upper Mask" to 20, so the header is 76 characters long
					// and the rule under it is 40 + 76 = 116 dashes.
					AddMeasurementPane(MeasurementOptionType.UPPER_LOWER_MASK, "Upper/Lower Mask", 2,
						"Hits between the masks, above the upper mask and below the lower mask:",
						"Between Masks".PadRight(40, ' ') + "Above Upper Mask".PadRight(20, ' ') + "Below Lower Mask", 0);
					// AlterULMaskPane is called for index 0 and for index 1.
					AlterULMaskPane(0);
					AlterULMaskPane(1);
				}
				if (objMeasProp.SlopeMeasurement.Visible)
				{
					AddMeasurementPane(MeasurementOptionType.SLOPE, "Slope", 2,
						"Slope from point 1 to point 2:", null, 1);
					AlterSlopePane(0);
				}
				if (objMeasProp.HorzHistogramMeasurement.Visible)
				{
					AddMeasurementPane(MeasurementOptionType.HORIZONTAL_HISTOGRAM, "Horizontal Histogram", 1,
						"Hits along the cursor voltage:", "Hits", 0);
					AlterHorzHistPane();
				}
				if (objMeasProp.VertHistogramMeasurement.Visible)
				{
					AddMeasurementPane(MeasurementOptionType.VERTICAL_HISTOGRAM, "Vertical Histogram", 1,
						"Hits along the cursor time:", "Hits", 0);
					AlterVertHistPane();
				}
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - UpdateMeasurementPanes " + oException.Message);
			}
		}

		/// <summary>
		/// A title line, p_nValueLines lines for the values, a blank line and the description,
		/// then either the channel table (header, rule and a line per channel) or
		/// p_nResultLines lines for the results.
		/// </summary>
		private void AddMeasurementPane(MeasurementOptionType p_eType, string p_sTitle, int p_nValueLines,
			string p_sDescription, string p_sHitsHeader, int p_nResultLines)
		{
			int nIndex;

			// The last argument is true only for the title line and the channel table header.
			m_cMeasurementInfoTabCtrl.AppendTextToPane(p_eType, p_sTitle, true);
			for (nIndex = 0; nIndex < p_nValueLines; nIndex++)
			{
				m_cMeasurementInfoTabCtrl.AppendTextToPane(p_eType, "", false);
			}
			// A null description, as in the general pane, ends the pane after its value lines.
			if (p_sDescription == null)
			{
				return;
			}
			m_cMeasurementInfoTabCtrl.AppendTextToPane(p_eType, "", false);
			m_cMeasurementInfoTabCtrl.AppendTextToPane(p_eType, p_sDescription, false);
			for (nIndex = 0; nIndex < p_nResultLines; nIndex++)
			{
				m_cMeasurementInfoTabCtrl.AppendTextToPane(p_eType, "", false);
			}
			// A null hits header, as for the eye limit cursor and slope, ends the pane after its
			// result lines, without a channel table.
			if (p_sHitsHeader == null)
			{
				return;
			}
			// Example: with the header "Hits", the line is "Probe" padded to 20, "Name" padded to
			// 20 and "Hits", 44 characters in all; the rule below is 40 + 4 = 44 dashes.
			m_cMeasurementInfoTabCtrl.AppendTextToPane(p_eType, "Probe".PadRight(20, ' ') + "Name".PadRight(20, ' ') + p_sHitsHeader, true);
			m_cMeasurementInfoTabCtrl.AppendTextToPane(p_eType, new string('-', 40 + p_sHitsHeader.Length), false);
			foreach (IChannelBit iBit in m_aAnalysedShowList)
			{
				// Each row holds only the probe and name columns; the hit values are left for the
				// Alter...Pane methods. PadRight only pads, so a name of 20 or more characters is
				// kept whole and pushes the next column right.
				m_cMeasurementInfoTabCtrl.AppendTextToPane(p_eType, iBit.HardwareName.PadRight(20, ' ') + iBit.Name.PadRight(20, ' '), false);
			}
		}

		#endregion

		#region Measurements

		public void Toggle4Point()
		{
			ToggleMeasurement(MeasurementOptionType.FOUR_POINT);
		}

		public void Toggle6Point()
		{
			ToggleMeasurement(MeasurementOptionType.SIX_POINT);
		}

		public void ToggleEyeLimitCursor()
		{
			ToggleMeasurement(MeasurementOptionType.EYE_LIMIT_CURSOR);
		}

		public void ToggleUpperLowerMask()
		{
			ToggleMeasurement(MeasurementOptionType.UPPER_LOWER_MASK);
		}

		public void ToggleSlope()
		{
			ToggleMeasurement(MeasurementOptionType.SLOPE);
		}

		public void ToggleHorzHist()
		{
			ToggleMeasurement(MeasurementOptionType.HORIZONTAL_HISTOGRAM);
		}

		public void ToggleVertHist()
		{
			ToggleMeasurement(MeasurementOptionType.VERTICAL_HISTOGRAM);
		}

		/// <summary>
		/// Shows a hidden measurement or hides a shown one. A measurement shown takes its start
		/// values, is placed on the eye and evaluated; one hidden while selected is no longer
		/// selected. A histogram's picture, the panes, the tabs and the menus follow.
		/// </summary>
		private void ToggleMeasurement(MeasurementOptionType p_eType)
		{
			try
			{
				BsMeasurement objMeasurement = GetMeasurement(p_eType);
				// The new visibility is the opposite of the current one, and it is stored before
				// anything else looks at it.
				bool bVisible = !objMeasurement.Visible;

				objMeasurement.Visible = bVisible;
				if (bVisible)
				{
					// PlaceMeasurement runs only after Visible is true, so its start values and
					// results belong to a measurement that is shown.
					PlaceMeasurement(p_eType);
				}
				else if (m_cEyeDiagram.SelectedMeasurement == p_eType)
				{
					m_cEyeDiagram.ResetRedraw();
				}
				// Showing or hiding a histogram changes the space left for the eye diagram, so the
				// layout is computed again at once.
				if (p_eType == MeasurementOptionType.HORIZONTAL_HISTOGRAM)
				{
					m_cHorzHistogram.Visible = bVisible;
					LayoutEyeArea();
				}
				else if (p_eType == MeasurementOptionType.VERTICAL_HISTOGRAM)
				{
					m_cVertHistogram.Visible = bVisible;
					LayoutEyeArea();
				}
				// The panes are rebuilt before the tab control is initialized again, and a newly
				// shown measurement's tab is selected afterwards.
				UpdateMeasurementPanes();
				// the tabs are built again from the measurements shown
				m_cMeasurementInfoTabCtrl.Initialize();
				if (bVisible)
				{
					m_cMeasurementInfoTabCtrl.SelectTab(p_eType);
				}
				// The histogram is drawn after LayoutEyeArea has given it its new bounds.
				if (p_eType == MeasurementOptionType.HORIZONTAL_HISTOGRAM)
				{
					DrawHorzHistogram();
				}
				else if (p_eType == MeasurementOptionType.VERTICAL_HISTOGRAM)
				{
					DrawVertHistogram();
				}
				UpdateMenus();
				m_cEyeDiagram.Invalidate();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ToggleMeasurement " + oException.Message);
			}
		}

		/// <summary>
		/// The current setup's measurement of a type.
		/// </summary>
		private BsMeasurement GetMeasurement(MeasurementOptionType p_eType)
		{
			// The properties are not checked for null. With no current setup, the property access
			// throws, and the caller's catch traces it. GENERAL and unknown types give null.
			BsMeasurementProperties objMeasProp = BsComponentManager.CurrentMeasurementProperties;

			switch (p_eType)
			{
				case MeasurementOptionType.FOUR_POINT:
					return objMeasProp.FourPointMeasurement;
				case MeasurementOptionType.SIX_POINT:
					return objMeasProp.SixPointMeasurement;
				case MeasurementOptionType.EYE_LIMIT_CURSOR:
					return objMeasProp.ELCursorMeasurement;
				case MeasurementOptionType.UPPER_LOWER_MASK:
					return objMeasProp.ULMaskMeasurement;
				case MeasurementOptionType.SLOPE:
					return objMeasProp.SlopeMeasurement;
				case MeasurementOptionType.HORIZONTAL_HISTOGRAM:
					return objMeasProp.HorzHistogramMeasurement;
				case MeasurementOptionType.VERTICAL_HISTOGRAM:
					return objMeasProp.VertHistogramMeasurement;
				default:
					return null;
			}
		}

		/// <summary>
		/// A measurement just shown: its start values, its place on the eye and its results.
		/// </summary>
		private void PlaceMeasurement(MeasurementOptionType p_eType)
		{
			BsMeasurementProperties objMeasProp = BsComponentManager.CurrentMeasurementProperties;

			// Every case follows the same order: the model takes its start values, the eye diagram
			// places the measurement, and then it calculates the results. The upper/lower mask
			// only calculates index 0 here. GENERAL does nothing.
			switch (p_eType)
			{
				case MeasurementOptionType.FOUR_POINT:
					objMeasProp.FourPointMeasurement.InitializeValues();
					m_cEyeDiagram.Initialize4Point();
					m_cEyeDiagram.Calculate4PointResults();
					break;
				case MeasurementOptionType.SIX_POINT:
					objMeasProp.SixPointMeasurement.InitializeValues();
					m_cEyeDiagram.Initialize6Point();
					m_cEyeDiagram.Calculate6PointResults();
					break;
				case MeasurementOptionType.EYE_LIMIT_CURSOR:
					objMeasProp.ELCursorMeasurement.InitializeValues();
					m_cEyeDiagram.InitializeELCursor();
					m_cEyeDiagram.CalculateELCursorResults();
					break;
				case MeasurementOptionType.UPPER_LOWER_MASK:
					objMeasProp.ULMaskMeasurement.InitializeValues();
					m_cEyeDiagram.InitializeULMask();
					m_cEyeDiagram.CalculateULMaskResults(0);
					break;
				case MeasurementOptionType.SLOPE:
					objMeasProp.SlopeMeasurement.InitializeValues();
					m_cEyeDiagram.InitializeSlope();
					m_cEyeDiagram.CalculateSlopeResults();
					break;
				case MeasurementOptionType.HORIZONTAL_HISTOGRAM:
					objMeasProp.HorzHistogramMeasurement.InitializeValues();
					m_cEyeDiagram.InitializeHorzHist();
					m_cEyeDiagram.CalculateHorzHistResults();
					break;
				case MeasurementOptionType.VERTICAL_HISTOGRAM:
					objMeasProp.VertHistogramMeasurement.InitializeValues();
					m_cEyeDiagram.InitializeVertHist();
					m_cEyeDiagram.CalculateVertHistResults();
					break;
			}
		}

		/// <summary>
		/// Hides the selected measurement.
		/// </summary>
		private void HideSelectedMeasurement()
		{
			// GENERAL has no measurement behind it (GetMeasurement returns null for it), so
			// nothing is toggled while it is the selection.
			if (m_cEyeDiagram.SelectedMeasurement != MeasurementOptionType.GENERAL)
			{
				ToggleMeasurement(m_cEyeDiagram.SelectedMeasurement);
			}
		}

		/// <summary>
		/// The measurement toolbar pop-up was closed; the eye diagram takes the focus again.
		/// </summary>
		public void MeasurementOptionsToolBarClosed()
		{
			// This clears the flag that ShowMeasurementToolbar sets before it shows the pop-up.
			m_cEyeDiagram.MeasurementToolBarShown = false;
		}

		private void ShowMeasurementToolbar(ToolBarButton p_cButton)
		{
			BsMeasurementToolbarDlg objDlg = new BsMeasurementToolbarDlg();

			objDlg.MainWindwForm = this;
			// The button rectangle is in toolbar coordinates. Its bottom-left corner is converted
			// to screen coordinates, so the pop-up opens just under the clicked button.
			objDlg.ToolBarLocation = m_cBsStandardToolBar.PointToScreen(new Point(p_cButton.Rectangle.Left, p_cButton.Rectangle.Bottom));
			objDlg.Initialize();
			m_cEyeDiagram.MeasurementToolBarShown = true;
			// Show, unlike ShowDialog, returns at once; the pop-up stays owned by this form, and
			// the flag set above stays set until MeasurementOptionsToolBarClosed is called.
			objDlg.Show(this);
		}

		public void DrawHorzHistogram()
		{
			m_cHorzHistogram.DrawHistogram();
		}

		public void DrawVertHistogram()
		{
			m_cVertHistogram.DrawHistogram();
		}

		/// <summary>
		/// What the statistical analysis can show of the eye data: the scope and acquisition
		/// time, and per analysed channel the waveforms laid over and the highest and lowest
		/// voltage hit. It is added to the general pane.
		/// </summary>
		private void ShowStatisticalAnalysis()
		{
			try
			{
				BsEyeData objEyeData = BsComponentManager.CurrentEyeData;
				MeasurementOptionType eGeneral = MeasurementOptionType.GENERAL;

				// With no data, the panes are left untouched and no tab is selected.
				if (objEyeData == null || !objEyeData.HasData)
				{
					return;
				}
				// The panes are rebuilt first, so the general pane holds only the cursor readout
				// before the statistics are appended. Running this twice gives one statistics
				// block, and any later pane rebuild removes it.
				UpdateMeasurementPanes();
				m_cMeasurementInfoTabCtrl.AppendTextToPane(eGeneral, "", false);
				m_cMeasurementInfoTabCtrl.AppendTextToPane(eGeneral, "Statistical Analysis", true);
				m_cMeasurementInfoTabCtrl.AppendTextToPane(eGeneral, "Scope = " + objEyeData.ExternalScopeName + " (" +
					objEyeData.ExternalScopeType + "),   Acquired = " + objEyeData.AcquisitionTime.ToString(), false);
				m_cMeasurementInfoTabCtrl.AppendTextToPane(eGeneral, "Probe".PadRight(20, ' ') + "Name".PadRight(20, ' ') +
					"Waveforms".PadRight(20, ' ') + "Top Peak".PadRight(20, ' ') + "Bottom Peak".PadRight(20, ' ') + "Peak to Peak", true);
				foreach (IChannelBit iBit in objEyeData.AnalyzedChannels)
				{
					decimal nTop;
					decimal nBottom;
					// GetPeakToPeak returns the highest and lowest voltage hit. The last column is
					// their difference: a top of 0.8 and a bottom of -0.2 give 1.0, each value
					// followed by "V".
					objEyeData.GetPeakToPeak(iBit, out nTop, out nBottom);
					m_cMeasurementInfoTabCtrl.AppendTextToPane(eGeneral, iBit.HardwareName.PadRight(20, ' ') + iBit.Name.PadRight(20, ' ') +
						objEyeData.ChannelWaveformCount(iBit).ToString().PadRight(20, ' ') +
						(HelperFunctions.ConvertToDisplayString(nTop) + "V").PadRight(20, ' ') +
						(HelperFunctions.ConvertToDisplayString(nBottom) + "V").PadRight(20, ' ') +
						HelperFunctions.ConvertToDisplayString(nTop - nBottom) + "V", false);
				}
				// The general tab is selected so that the block just appended is on view.
				m_cMeasurementInfoTabCtrl.SelectTab(eGeneral);
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ShowStatisticalAnalysis " + oException.Message);
			}
		}

		#endregion

		#region Highlight

		/// <summary>
		/// The hardware name of the highlighted channel, or "None".
		/// </summary>
		public string HighlightChannel
		{
			get
			{
				if (BsComponentManager.CurrentEyeProperties == null)
				{
					// With no eye properties, the highlight reads as the same "None" text that the
					// combo lists first.
					return m_sHighlightNone;
				}
				return BsComponentManager.CurrentEyeProperties.HighlightedChannel;
			}
		}

		/// <summary>
		/// Lists "None" and the analysed and shown channels in the highlight combo and the
		/// context menu; a highlighted channel no longer shown is highlighted no more.
		/// </summary>
		private void UpdateHighlightList()
		{
			bool bFound = false;

			// The handler is taken off while the combo is refilled and its selection set. These
			// changes made in code then do not call SetHighlightChannel and redraw.
			m_cHighlightCombo.SelectedIndexChanged -= new EventHandler(HighlightCombo_SelectedIndexChanged);
			m_cHighlightCombo.Items.Clear();
			m_cHighlightCombo.Items.Add(m_sHighlightNone);
			// The first context menu item is kept; only the channel items after it are removed and
			// added again.
			while (m_cHighlightContextMenuItem.MenuItems.Count > 1)
			{
				m_cHighlightContextMenuItem.MenuItems.RemoveAt(1);
			}
			foreach (IChannelBit iBit in m_aAnalysedShowList)
			{
				m_cHighlightCombo.Items.Add(iBit.HardwareName);
				m_cHighlightContextMenuItem.MenuItems.Add(new MenuItem(iBit.HardwareName, new EventHandler(HighlightChannelMenuMenuItem_Click)));
				// This checks whether the current highlight is still among the analysed and shown
				// channels. If it is not, the highlight goes back to "None" below.
				bFound = bFound || iBit.HardwareName == HighlightChannel;
			}
			if (!bFound && BsComponentManager.CurrentEyeProperties != null)
			{
				BsComponentManager.CurrentEyeProperties.HighlightedChannel = m_sHighlightNone;
			}
			// The combo now holds exactly "None" and the listed channels, so this selects the
			// highlight that was just checked.
			m_cHighlightCombo.SelectedItem = HighlightChannel;
			m_cHighlightCombo.SelectedIndexChanged += new EventHandler(HighlightCombo_SelectedIndexChanged);
			UpdateHighlightChecks();
		}

		private void UpdateHighlightChecks()
		{
			foreach (MenuItem cItem in m_cHighlightContextMenuItem.MenuItems)
			{
				// Only the item whose text equals the highlighted hardware name is checked; with
				// no highlight, that is the item with the "None" text, if there is one.
				cItem.Checked = (cItem.Text == HighlightChannel);
			}
			// Hiding a channel needs a highlighted channel, so both Hide Channel items are off
			// while the highlight is "None".
			m_cHideChannelMenuItem.Enabled = (HighlightChannel != m_sHighlightNone);
			m_cHideChannelContextMenuItem.Enabled = (HighlightChannel != m_sHighlightNone);
		}

		private void SetHighlightChannel(string p_sHardwareName)
		{
			if (BsComponentManager.CurrentEyeProperties == null)
			{
				return;
			}
			BsComponentManager.CurrentEyeProperties.HighlightedChannel = p_sHardwareName;
			// The handler is taken off, because when this method is reached from the context menu,
			// setting SelectedItem would raise the event and run this method a second time.
			m_cHighlightCombo.SelectedIndexChanged -= new EventHandler(HighlightCombo_SelectedIndexChanged);
			m_cHighlightCombo.SelectedItem = p_sHardwareName;
			m_cHighlightCombo.SelectedIndexChanged += new EventHandler(HighlightCombo_SelectedIndexChanged);
			UpdateHighlightChecks();
			// The highlight changes how the image is drawn, so it is redrawn here without
			// rebuilding the panes.
			m_cEyeDiagram.ReDrawImage();
		}

		/// <summary>
		/// Stops showing the highlighted channel; it stays analysed.
		/// </summary>
		private void HideHighlightedChannel()
		{
			try
			{
				string sHardwareName = HighlightChannel;

				if (sHardwareName == m_sHighlightNone)
				{
					return;
				}
				// The channel is hidden in the channel setup, and the eye data then works out its
				// shown results again from that setup. MaxHit then follows the hits of the
				// channels still shown.
				BsComponentManager.CurrentSetup.ChannelSetup.HideChannel(sHardwareName);
				BsComponentManager.CurrentEyeData.UpdateShowResults(BsComponentManager.CurrentSetup.ChannelSetup);
				BsComponentManager.CurrentEyeProperties.MaxHit = BsComponentManager.CurrentEyeData.MaxHits;
				// The hidden channel leaves the highlight list, so the highlight is reset before
				// ShowAcquistionData rebuilds the lists.
				BsComponentManager.CurrentEyeProperties.HighlightedChannel = m_sHighlightNone;
				ShowAcquistionData(false);
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - HideHighlightedChannel " + oException.Message);
			}
		}

		#endregion

		#region Zoom and scroll

		private void ZoomTime(bool p_bIn)
		{
			// Zooming in steps the per-division value down (IncrementPerDiv(false)), and zooming
			// out steps it up. Nothing is redrawn here, so the display follows only through the
			// toolbar's ControlValueChanged handling.
			m_cTimeSettingsTlBr.IncrementPerDiv(!p_bIn);
		}

		private void ZoomVolt(bool p_bIn)
		{
			m_cVoltSettingsTlBr.IncrementPerDiv(!p_bIn);
		}

		/// <summary>
		/// Shows the whole eye data again.
		/// </summary>
		private void ZoomAll()
		{
			try
			{
				// The display ranges are set from the whole data again and both scroll bars are
				// recentred before the display is rebuilt.
				BsComponentManager.CurrentEyeProperties.UpdateDisplayProperties();
				m_nHorzScrollPercent = 0.50;
				m_nVertScrollPercent = 0.50;
				ShowAcquistionData(false);
				// ShowAcquistionData refills the toolbars while m_bInitializingToolBars is set,
				// which leaves Zoom Previous as it was. These lines run after it, so Zoom Previous
				// ends up off.
				m_cZoomPreviousTimeMenuItem.Enabled = false;
				m_cZoomPreviousTimeContextMenuItem.Enabled = false;
				m_cZoomPreviousVoltageMenuItem.Enabled = false;
				m_cZoomPreviousVoltageContextMenuItem.Enabled = false;
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ZoomAll " + oException.Message);
			}
		}

		/// <summary>
		/// Shows the time and voltage range of the selection rectangle, at the finest per-division
		/// step that still fits it into the eye area.
		/// </summary>
		public void ZoomToSelection()
		{
			try
			{
				decimal nStartTime, nTopVolt, nEndTime, nBottomVolt;
				bool bDragPositive;
				BsEyeProperties objEyeProp = BsComponentManager.CurrentEyeProperties;
				BsEyeData objEyeData = BsComponentManager.CurrentEyeData;

				m_cEyeDiagram.GetZoomBoundary(out nStartTime, out nTopVolt, out nEndTime, out nBottomVolt, out bDragPositive);
				// An empty or inverted rectangle is ignored. For example, an end time equal to the
				// start time, or a top voltage at or below the bottom voltage, changes nothing.
				if (nEndTime <= nStartTime || nTopVolt <= nBottomVolt)
				{
					return;
				}
				// The display range becomes exactly the rectangle: time from its start to its end,
				// voltage from its bottom to its top.
				objEyeProp.TimeSettings.SettingsMin = nStartTime;
				objEyeProp.TimeSettings.SettingsMax = nEndTime;
				objEyeProp.VoltSettings.SettingsMin = nBottomVolt;
				objEyeProp.VoltSettings.SettingsMax = nTopVolt;
				// Each axis gets its own pixel budget: the width minus the axis strip for time,
				// and the height minus the grid and clock strips for voltage.
				m_cTimeSettingsTlBr.PerDivIndex = GetZoomIndex(nEndTime - nStartTime, objEyeData.HorzResolution,
					m_cEyeDiagram.Width - BsEyeDiagram.AXIS_SIZE);
				m_cVoltSettingsTlBr.PerDivIndex = GetZoomIndex(nTopVolt - nBottomVolt, objEyeData.VertResolution,
					m_cEyeDiagram.Height - BsEyeDiagram.GRID_SIZE - BsEyeDiagram.CLOCK_SIZE);
				m_cTimeSettingsTlBr.SetDataForControls();
				m_cVoltSettingsTlBr.SetDataForControls();

				// Both fractions are set to 0, so SetScrollBarRanges puts both bars at their
				// start. For the vertical bar that is the top, which maps to the highest voltages.
				m_nHorzScrollPercent = 0;
				m_nVertScrollPercent = 0;
				m_cEyeDiagram.SetRectVisisble(false);
				ContextMenuForZoom(false);
				// This is the same order of redraw steps used after every change of range.
				m_cEyeDiagram.EyeAreaSetup(false);
				SetScrollBarRanges();
				m_cEyeDiagram.ReDrawImage();
				m_cEyeDiagram.InitializeMeasurements();
				UpdateMeasurementPanes();
				DrawHorzHistogram();
				DrawVertHistogram();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ZoomToSelection " + oException.Message);
			}
		}

		/// <summary>
		/// The per-division index (2 to the index dots a data point) that shows p_nSpan in at most
		/// p_nPixels.
		/// </summary>
		private int GetZoomIndex(decimal p_nSpan, decimal p_nResolution, int p_nPixels)
		{
			int nIndex = 0;
			// The span divided by the resolution gives the number of data points, and index n
			// draws each point 2^n dots wide. The index rises while the next doubling still fits,
			// up to 3. Example: 100 points and 500 pixels: 200 ≤ 500 gives 1, 400 ≤ 500 gives 2,
			// 800 > 500 stops at 2.
			while (nIndex < 3 && (p_nSpan / p_nResolution) * (1 << (nIndex + 1)) <= p_nPixels)
			{
				nIndex++;
			}
			// If even index 0 does not fit, as with 1000 points in 500 pixels, the result is 0,
			// one dot per point; the part that does not fit is reached by scrolling.
			return nIndex;
		}

		/// <summary>
		/// The scroll bars span the pixels of the display range; what does not fit the eye area
		/// can be scrolled to.
		/// </summary>
		private void SetScrollBarRanges()
		{
			// Pixels = data points in the display range × dots per point; for example, XMax - XMin
			// = 200 at 2 dots gives 400.
			int nHorzPixels = (m_cEyeDiagram.XMax - m_cEyeDiagram.XMin) * m_cEyeDiagram.XDotsPerPoint;
			int nVertPixels = (m_cEyeDiagram.YMax - m_cEyeDiagram.YMin) * m_cEyeDiagram.YDotsPerPoint;

			// A WinForms scroll bar can only reach Maximum - LargeChange + 1. Example: 400 pixels
			// with a LargeChange of 300 gives Maximum 399 and positions 0 to 100. When the content
			// is no wider than LargeChange, the range is 0.
			m_cHorzScrollBar.Maximum = Math.Max(nHorzPixels, m_cHorzScrollBar.LargeChange) - 1;
			m_cVertScrollBar.Maximum = Math.Max(nVertPixels, m_cVertScrollBar.LargeChange) - 1;
			// The remembered fraction is turned back into a position: 0.50 of a range of 100 gives
			// 50.
			SetHorzScrollBarPos((int)((m_cHorzScrollBar.Maximum - m_cHorzScrollBar.LargeChange + 1) * m_nHorzScrollPercent));
			SetVertScrollBarPos((int)((m_cVertScrollBar.Maximum - m_cVertScrollBar.LargeChange + 1) * m_nVertScrollPercent));
		}

		/// <summary>
		/// Moves the horizontal scroll bar (pixels from the start of the display range); true
		/// when the eye diagram shows other data points now.
		/// </summary>
		public bool SetHorzScrollBarPos(int p_nPos)
		{
			try
			{
				// This is the highest reachable position. Math.Max keeps it at 0 or more, and the
				// position is clamped into 0 to nRange.
				int nRange = Math.Max(m_cHorzScrollBar.Maximum - m_cHorzScrollBar.LargeChange + 1, 0);

				p_nPos = Math.Max(0, Math.Min(p_nPos, nRange));
				m_cHorzScrollBar.Value = p_nPos;
				// The fraction is stored so that a later change of range keeps the same relative
				// place; a position of 75 of 100 gives 0.75. With no scrollable range the fraction
				// stays 0.50.
				m_nHorzScrollPercent = (nRange > 0) ? (double)p_nPos / nRange : 0.50;
				// The eye diagram and the horizontal histogram get the same pixel offset, so they
				// stay aligned. Only the eye diagram's answer decides whether a redraw is needed.
				bool bChanged = m_cEyeDiagram.SetHorzScrollPos(p_nPos);
				m_cHorzHistogram.SetHorzScrollPos(p_nPos);
				return bChanged;
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - SetHorzScrollBarPos " + oException.Message);
				return false;
			}
		}

		/// <summary>
		/// Moves the vertical scroll bar; the top of the bar shows the highest voltages, and the
		/// eye diagram counts its position from the lowest. True when it shows other data points.
		/// </summary>
		public bool SetVertScrollBarPos(int p_nPos)
		{
			try
			{
				int nRange = Math.Max(m_cVertScrollBar.Maximum - m_cVertScrollBar.LargeChange + 1, 0);

				p_nPos = Math.Max(0, Math.Min(p_nPos, nRange));
				m_cVertScrollBar.Value = p_nPos;
				m_nVertScrollPercent = (nRange > 0) ? (double)p_nPos / nRange : 0.50;
				// The position is inverted for both the eye and the histogram. With a range of
				// 100, the bar at 0 (the top) gives 100 to the eye, and the bar at 100 gives 0.
				bool bChanged = m_cEyeDiagram.SetVertScrollPos(nRange - p_nPos);
				m_cVertHistogram.SetVertScrollPos(nRange - p_nPos);
				return bChanged;
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - SetVertScrollBarPos " + oException.Message);
				return false;
			}
		}

		/// <summary>
		/// Places the eye diagram beside the histograms that are shown.
		/// </summary>
		private void LayoutEyeArea()
		{
			// The eye's left edge sits 4 pixels right of the vertical histogram when it is shown,
			// and otherwise takes the histogram's left edge. Its top works the same way, using the
			// horizontal histogram.
			int nLeft = m_cVertHistogram.Visible ? m_cVertHistogram.Right + 4 : m_cVertHistogram.Left;
			int nTop = m_cHorzHistogram.Visible ? m_cHorzHistogram.Top + HIST_LOCATION - 2 : m_cHorzHistogram.Top;
			// The width and height run up to the scroll bars less fixed margins. They are held at
			// 0 or more, so a very small window does not give SetBounds a negative size.
			int nWidth = Math.Max(m_cVertScrollBar.Left - nLeft - 14, 0);
			int nHeight = Math.Max(m_cHorzScrollBar.Top - nTop - 13, 0);

			m_cEyeDiagram.SetBounds(nLeft, nTop, nWidth, nHeight);
			// Each histogram takes the eye's width or height along its own axis, so its bins line
			// up with the eye diagram.
			m_cHorzHistogram.SetBounds(nLeft, m_cHorzHistogram.Top, nWidth, m_cHorzHistogram.Height);
			m_cVertHistogram.SetBounds(m_cVertHistogram.Left, nTop, m_cVertHistogram.Width, nHeight);
			m_cTopLeftAdjustmentPanel.Visible = m_cHorzHistogram.Visible && m_cVertHistogram.Visible;
		}

		#endregion

		#region Menus

		/// <summary>
		/// Enables and checks the menu items and toolbar buttons for the current data.
		/// </summary>
		private void UpdateMenus()
		{
			BsMeasurementProperties objMeasProp = BsComponentManager.CurrentMeasurementProperties;
			bool bData = BsComponentManager.CurrentEyeData != null && BsComponentManager.CurrentEyeData.HasData;
			bool bEditable = BsComponentManager.CurrentInstrument != null && !BsComponentManager.CurrentInstrument.ReadOnly;
			// The zoom commands need data. A direction is off only when the matching toolbar last
			// reported that direction as disabled.
			bool bTimeIn = bData && m_eTimeZoomCondition != ZoomDisableCondition.DISABLE_ZOOM_IN;
			bool bTimeOut = bData && m_eTimeZoomCondition != ZoomDisableCondition.DISABLE_ZOOM_OUT;
			bool bVoltIn = bData && m_eVoltZoomCondition != ZoomDisableCondition.DISABLE_ZOOM_IN;
			bool bVoltOut = bData && m_eVoltZoomCondition != ZoomDisableCondition.DISABLE_ZOOM_OUT;

			// Clear needs both data and an instrument that is not read-only. Default needs only
			// the instrument that is not read-only.
			m_cClearMenuItem.Enabled = bData && bEditable;
			m_cClearContextMenuItem.Enabled = bData && bEditable;
			m_cClearBusScopeToolBtn.Enabled = bData && bEditable;
			m_cDefaultMenuItem.Enabled = bEditable;
			m_cDefaultContextMenuItem.Enabled = bEditable;
			m_cDefaultBusScopeToolBtn.Enabled = bEditable;

			m_cZoomAllMenuItem.Enabled = bData;
			m_cZoomAllContextMenuItem.Enabled = bData;
			m_cZoomInTimeMenuItem.Enabled = bTimeIn;
			m_cZoomInTimeContextMenuItem.Enabled = bTimeIn;
			m_cTimeZoomInToolBtn.Enabled = bTimeIn;
			m_cZoomOutTimeMenuItem.Enabled = bTimeOut;
			m_cZoomOutTimeContextMenuItem.Enabled = bTimeOut;
			m_cTimeZoomOutToolBtn.Enabled = bTimeOut;
			m_cZoomInVoltageMenuItem.Enabled = bVoltIn;
			m_cZoomInVoltageContextMenuItem.Enabled = bVoltIn;
			m_cVoltageZoomInToolBtn.Enabled = bVoltIn;
			m_cZoomOutVoltageMenuItem.Enabled = bVoltOut;
			m_cZoomOutVoltageContextMenuItem.Enabled = bVoltOut;
			m_cVoltageZoomOutToolBtn.Enabled = bVoltOut;

			// With no measurement properties, the measurement items keep their current state.
			if (objMeasProp == null)
			{
				return;
			}
			SetMeasurementMenus(objMeasProp.FourPointMeasurement.Visible, bData, m_cFourPointMenuItem, m_c4PointContextMenuItem,
				m_cSel4PointMaskMenuItem, m_cSel4PointContextMenuItem);
			SetMeasurementMenus(objMeasProp.SixPointMeasurement.Visible, bData, m_cSixPointMenuItem, m_c6PointContextMenuItem,
				m_cSel6PointMaskMenuItem, m_cSel6PointContextMenuItem);
			SetMeasurementMenus(objMeasProp.ELCursorMeasurement.Visible, bData, m_cEyeLimitCursorMenuItem, m_cELCursorContextMenuItem,
				m_cSelELCursorMenuItem, m_cSelELCursorContextMenuItem);
			SetMeasurementMenus(objMeasProp.ULMaskMeasurement.Visible, bData, m_cUpperLowerMaskMenuItem, m_cULMaskContextMenuItem,
				m_cSelULMaskMenuItem, m_cSelULMaskContextMenuItem);
			SetMeasurementMenus(objMeasProp.SlopeMeasurement.Visible, bData, m_cSlopeMenuItem, m_cSlopeContextMenuItem,
				m_cSelSlopeMenuItem, m_cSelSlopeContextMenuItem);
			SetMeasurementMenus(objMeasProp.HorzHistogramMeasurement.Visible, bData, m_cHorzHistMenuItem, m_cHorzHistContextMenuItem,
				m_cSelHorzHistMenuItem, m_cSelHorzHistContextMenuItem);
			SetMeasurementMenus(objMeasProp.VertHistogramMeasurement.Visible, bData, m_cVertHistMenuItem, m_cVertHistContextMenuItem,
				m_cSelVertHistMenuItem, m_cSelVertHistContextMenuItem);
			// This method only turns the Hide Measurement items off when there is no data; with
			// data, it leaves them as they are.
			if (!bData)
			{
				m_cHideMeasurementMenuItem.Enabled = false;
				m_cHideMeasurementContextMenuItem.Enabled = false;
			}
		}

		private void SetMeasurementMenus(bool p_bVisible, bool p_bData, MenuItem p_cShowItem, MenuItem p_cShowContextItem,
			MenuItem p_cSelectItem, MenuItem p_cSelectContextItem)
		{
			// Show items carry a check mark for visibility. Select items are usable only when the
			// measurement is shown and there is data.
			p_cShowItem.Checked = p_bVisible;
			p_cShowContextItem.Checked = p_bVisible;
			p_cSelectItem.Enabled = p_bVisible && p_bData;
			p_cSelectContextItem.Enabled = p_bVisible && p_bData;
		}

		#endregion

		#region Dialogs and commands

		private void ShowSetupDialog()
		{
			try
			{
				// No current instrument means there is nothing to set up, so only the information
				// message is shown.
				if (BsComponentManager.CurrentInstrument == null)
				{
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_IVERIFY_COMPATIBLE_MODULES, TlaPlugInType.IVERIFY,
						MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					return;
				}
				BsSetupDlg objDlg = new BsSetupDlg();
				objDlg.Initialize();
				// The main window is refreshed only when the dialog is confirmed with OK.
				if (objDlg.ShowDialog(this) == DialogResult.OK)
				{
					UpdateMainWindow();
				}
				objDlg.Dispose();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ShowSetupDialog " + oException.Message);
			}
		}

		public void ShowProperties()
		{
			try
			{
				// Without current data, the properties dialog does not open.
				if (BsComponentManager.CurrentData == null)
				{
					return;
				}
				BsPropertiesDlg objDlg = new BsPropertiesDlg();
				objDlg.Initialize(this);
				// The dialog opens on the options of the measurement selected on the eye.
				objDlg.OptionType = m_cEyeDiagram.SelectedMeasurement;
				objDlg.ShowDialog(this);
				objDlg.Dispose();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ShowProperties " + oException.Message);
			}
		}

		/// <summary>
		/// Shows what the properties dialog changed: colours, graticule and measurement
		/// positions.
		/// </summary>
		public void ApplyProperties()
		{
			try
			{
				// The new properties are applied first; the redraw then follows the usual order
				// after a change of range.
				m_cEyeDiagram.SetProperties();
				m_cEyeDiagram.EyeAreaSetup(false);
				SetScrollBarRanges();
				m_cEyeDiagram.ReDrawImage();
				m_cEyeDiagram.InitializeMeasurements();
				m_cEyeDiagram.Invalidate();
				UpdateMeasurementPanes();
				DrawHorzHistogram();
				DrawVertHistogram();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ApplyProperties " + oException.Message);
			}
		}

		private void ShowSetups()
		{
			try
			{
				// A missing instrument manager and an empty one are treated alike.
				if (BsInstrumentManager.GetInstrumentManager == null || BsInstrumentManager.GetInstrumentManager.InstrumentCount == 0)
				{
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_IVERIFY_COMPATIBLE_MODULES, TlaPlugInType.IVERIFY,
						MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					return;
				}
				CmSetupsDlg objDlg = new CmSetupsDlg();
				objDlg.Initialize(BsComponentManager.GetBsComponentManager);
				objDlg.HelpID = (int)HelpId.OVR_BusScope_setups_dialog_box;
				objDlg.LoadHelpID = (int)HelpId.OVR_Load_BusScope_setup_dialog_box;
				objDlg.ShowDialog(this);
				objDlg.Dispose();
				// The main window is refreshed whatever the dialog returned.
				UpdateMainWindow();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ShowSetups " + oException.Message);
			}
		}

		/// <summary>
		/// Clears the current setup's acquired data after the user agrees.
		/// </summary>
		private void ClearData()
		{
			try
			{
				// Any answer other than OK, including Cancel, leaves the data untouched.
				if (CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLEAR_IVERIFY_SETUP, TlaPlugInType.IVERIFY,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.OK)
				{
					return;
				}
				// Only the current eye data and the channel tooltips are cleared.
				// ShowAcquistionData then finds no data, disables the range toolbars and skips the
				// image redraw.
				BsComponentManager.CurrentEyeData.ClearData();
				BsComponentManager.CurrentSetup.ChannelSetup.ClearToolTip();
				ShowAcquistionData(false);
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - ClearData " + oException.Message);
			}
		}

		/// <summary>
		/// Defaults the current setup, its data and properties after the user agrees.
		/// </summary>
		private void DefaultSetup()
		{
			try
			{
				if (BsComponentManager.CurrentData == null)
				{
					return;
				}
				if (CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DEFAULT_IVERIFY_SETUP2, TlaPlugInType.IVERIFY,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.OK)
				{
					return;
				}
				// CurrentData.ClearData defaults the whole setup. The tabs are built again before
				// the window shows the defaulted setup.
				BsComponentManager.CurrentData.ClearData();
				m_cMeasurementInfoTabCtrl.Initialize();
				UpdateMainWindow();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - DefaultSetup " + oException.Message);
			}
		}

		#endregion

		#region Event handlers

		private void MainWindow_Resize(object sender, EventArgs e)
		{
			// No layout is done while the window is minimized; the resize when it is restored lays
			// it out again.
			if (WindowState != FormWindowState.Minimized)
			{
				LayoutEyeArea();
			}
		}

		private void BsMainWindowForm_KeyDown(object sender, KeyEventArgs e)
		{
			// With KeyPreview set in Initialize, the form records the Ctrl state on each key down
			// before the eye diagram gets the key.
			m_bCtrlKeyPressed = e.Control;
		}

		private void EyeSettingsToolBar_ControlValueChanged(object sender, EventArgs e)
		{
			try
			{
				// The cast expects both toolbars to raise EyeSettingsEventArgs. Any other argument
				// type throws, and the catch below traces it.
				EyeSettingsEventArgs objArgs = (EyeSettingsEventArgs)e;
				bool bTime = (sender == m_cTimeSettingsTlBr);

				switch (objArgs.ControlDefinition)
				{
					case ControlType.MIN:
						if (bTime)
						{
							m_cEyeDiagram.TimeMinChanged();
						}
						else
						{
							m_cEyeDiagram.VoltMinChanged();
						}
						break;
					case ControlType.MAX:
						if (bTime)
						{
							m_cEyeDiagram.TimeMaxChanged();
						}
						else
						{
							m_cEyeDiagram.VoltMaxChanged();
						}
						break;
					case ControlType.PERDIV:
						if (bTime)
						{
							// The reported condition is stored for UpdateMenus, which runs at the
							// end unless the toolbars are being refilled.
							m_eTimeZoomCondition = objArgs.ZoomCondition;
							m_cEyeDiagram.TimePerDivChanged();
							// Zoom Previous, once on, stays on (only ZoomAll turns it off). A
							// per-division change by the user turns it on: false || !false gives
							// true. A change during the refill keeps it as it was.
							m_cZoomPreviousTimeMenuItem.Enabled = m_cZoomPreviousTimeMenuItem.Enabled || !m_bInitializingToolBars;
							m_cZoomPreviousTimeContextMenuItem.Enabled = m_cZoomPreviousTimeMenuItem.Enabled;
						}
						else
						{
							m_eVoltZoomCondition = objArgs.ZoomCondition;
							m_cEyeDiagram.VoltPerDivChanged();
							m_cZoomPreviousVoltageMenuItem.Enabled = m_cZoomPreviousVoltageMenuItem.Enabled || !m_bInitializingToolBars;
							m_cZoomPreviousVoltageContextMenuItem.Enabled = m_cZoomPreviousVoltageMenuItem.Enabled;
						}
						break;
					case ControlType.OFFSET:
						if (bTime)
						{
							// The measurements are shifted by the offset in the model before the
							// eye diagram reacts. The panes are rebuilt because their positions
							// changed.
							BsComponentManager.CurrentMeasurementProperties.TimeOffsetChange(objArgs.OffsetChange);
							m_cEyeDiagram.TimeOffsetChanged();
						}
						else
						{
							BsComponentManager.CurrentMeasurementProperties.VoltOffsetChange(objArgs.OffsetChange);
							m_cEyeDiagram.VoltOffsetChanged();
						}
						UpdateMeasurementPanes();
						break;
				}
				// During a toolbar refill, ShowAcquistionData does the redraw itself, so this
				// handler stops before it.
				if (m_bInitializingToolBars)
				{
					return;
				}
				// This is the usual redraw order after a change of range, followed by the menus,
				// so that the new zoom conditions take effect.
				SetScrollBarRanges();
				m_cEyeDiagram.ReDrawImage();
				m_cEyeDiagram.InitializeMeasurements();
				DrawHorzHistogram();
				DrawVertHistogram();
				UpdateMenus();
			}
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - EyeSettingsToolBar_ControlValueChanged " + oException.Message);
			}
		}

		private void HorzScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			// The image is redrawn only when the scroll brought other data points into view; a
			// move within the same points needs no redraw.
			if (SetHorzScrollBarPos(e.NewValue))
			{
				m_cEyeDiagram.ReDrawImage();
			}
		}

		private void VertScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			if (SetVertScrollBarPos(e.NewValue))
			{
				m_cEyeDiagram.ReDrawImage();
			}
		}

		private void HighlightCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedItem is null when nothing is selected, and that case changes nothing.
			if (m_cHighlightCombo.SelectedItem != null)
			{
				SetHighlightChannel(m_cHighlightCombo.SelectedItem.ToString());
			}
		}

		private void HighlightChannelMenuMenuItem_Click(object sender, EventArgs e)
		{
			// The item text is the channel's hardware name, as UpdateHighlightList adds it, so it
			// can be used directly as the highlight.
			SetHighlightChannel(((MenuItem)sender).Text);
		}

		private void HideChannelMenuItem_Click(object sender, EventArgs e)
		{
			HideHighlightedChannel();
		}

		private void BsStandardToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// All toolbar buttons share this handler, which compares the clicked button with each
			// field in turn.
			if (e.Button == m_cBsSetupToolBtn)
			{
				ShowSetupDialog();
			}
			else if (e.Button == m_cDefaultBusScopeToolBtn)
			{
				DefaultSetup();
			}
			else if (e.Button == m_cClearBusScopeToolBtn)
			{
				ClearData();
			}
			else if (e.Button == m_cMeasurementsToolBtn)
			{
				// Both a plain click and the drop-down arrow open the same measurement pop-up.
				ShowMeasurementToolbar(e.Button);
			}
			else if (e.Button == m_cBsPropertiesToolBtn)
			{
				ShowProperties();
			}
			else if (e.Button == m_cStatisticalAnalysisToolBtn)
			{
				ShowStatisticalAnalysis();
			}
			else if (e.Button == m_cBsSetupsToolBtn)
			{
				ShowSetups();
			}
			else if (e.Button == m_cTimeZoomOutToolBtn)
			{
				ZoomTime(false);
			}
			else if (e.Button == m_cTimeZoomInToolBtn)
			{
				ZoomTime(true);
			}
			else if (e.Button == m_cVoltageZoomOutToolBtn)
			{
				ZoomVolt(false);
			}
			else if (e.Button == m_cVoltageZoomInToolBtn)
			{
				ZoomVolt(true);
			}
			else if (e.Button == m_cZoomToSelectionToolBtn)
			{
				ZoomToSelection();
			}
		}

		private void BsStandardToolBar_ButtonDropDown(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button == m_cMeasurementsToolBtn)
			{
				ShowMeasurementToolbar(e.Button);
			}
		}

		private void AnalyzeButton_Click(object sender, EventArgs e)
		{
			Analyze();
		}

		private void AnalyzeMenuItem_Click(object sender, EventArgs e)
		{
			Analyze();
		}

		private void AnalyzeContextMenuItem_Click(object sender, EventArgs e)
		{
			Analyze();
		}

		private void BusScopeSetup_Click(object sender, EventArgs e)
		{
			ShowSetupDialog();
		}

		private void SetupContextMenuItem_Click(object sender, EventArgs e)
		{
			ShowSetupDialog();
		}

		private void BsSetups_Click(object sender, EventArgs e)
		{
			ShowSetups();
		}

		private void SetupsContextMenuItem_Click(object sender, EventArgs e)
		{
			ShowSetups();
		}

		private void BsPropertiesMenuItem_Click(object sender, EventArgs e)
		{
			ShowProperties();
		}

		private void PropertiesContextMenuItem_Click(object sender, EventArgs e)
		{
			ShowProperties();
		}

		private void ClearMenuItem_Click(object sender, EventArgs e)
		{
			ClearData();
		}

		private void ClearContextMenuItem_Click(object sender, EventArgs e)
		{
			ClearData();
		}

		private void DefaultMenuItem_Click(object sender, EventArgs e)
		{
			DefaultSetup();
		}

		private void DefaultContextMenuItem_Click(object sender, EventArgs e)
		{
			DefaultSetup();
		}

		private void CopyBitmapMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.BitmapCopy();
		}

		private void CopyBitmapContextMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.BitmapCopy();
		}

		private void StatisticalAnalysisMenuItem_Click(object sender, EventArgs e)
		{
			ShowStatisticalAnalysis();
		}

		private void FourPointMenuItem_Click(object sender, EventArgs e)
		{
			Toggle4Point();
		}

		private void SixPointMenuItem_Click(object sender, EventArgs e)
		{
			Toggle6Point();
		}

		private void EyeLimitCursorMenuItem_Click(object sender, EventArgs e)
		{
			ToggleEyeLimitCursor();
		}

		private void UpperLowerMaskMenuItem_Click(object sender, EventArgs e)
		{
			ToggleUpperLowerMask();
		}

		private void SlopeMenuItem_Click(object sender, EventArgs e)
		{
			ToggleSlope();
		}

		private void HorzHistMenuItem_Click(object sender, EventArgs e)
		{
			ToggleHorzHist();
		}

		private void VertHistMenuItem_Click(object sender, EventArgs e)
		{
			ToggleVertHist();
		}

		private void Sel4PointMaskMenuItem_Click(object sender, EventArgs e)
		{
			// The opposite of the item's check mark is passed, so a checked item deselects the
			// measurement and an unchecked one selects it.
			m_cEyeDiagram.Select4Point(!m_cSel4PointMaskMenuItem.Checked);
		}

		private void Sel6PointMaskMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.Select6Point(!m_cSel6PointMaskMenuItem.Checked);
		}

		private void SelELCursorMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectELCursor(!m_cSelELCursorMenuItem.Checked);
		}

		private void SelULMaskMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectULMaskCursor(!m_cSelULMaskMenuItem.Checked);
		}

		private void SelSlopeMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectSlope(!m_cSelSlopeMenuItem.Checked);
		}

		private void SelHorzHistMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectHorzHist(!m_cSelHorzHistMenuItem.Checked);
		}

		private void SelVertHistMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectVertHist(!m_cSelVertHistMenuItem.Checked);
		}

		private void Sel4PointContextMenuItem_Click(object sender, EventArgs e)
		{
			// The context menu item works like the main menu item, using its own check mark.
			m_cEyeDiagram.Select4Point(!m_cSel4PointContextMenuItem.Checked);
		}

		private void Sel6PointContextMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.Select6Point(!m_cSel6PointContextMenuItem.Checked);
		}

		private void SelELCursorContextMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectELCursor(!m_cSelELCursorContextMenuItem.Checked);
		}

		private void SelULMaskContextMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectULMaskCursor(!m_cSelULMaskContextMenuItem.Checked);
		}

		private void SelSlopeContextMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectSlope(!m_cSelSlopeContextMenuItem.Checked);
		}

		private void SelHorzHistContextMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectHorzHist(!m_cSelHorzHistContextMenuItem.Checked);
		}

		private void SelVertHistContextMenuItem_Click(object sender, EventArgs e)
		{
			m_cEyeDiagram.SelectVertHist(!m_cSelVertHistContextMenuItem.Checked);
		}

		private void HideMeasurementMenuItem_Click(object sender, EventArgs e)
		{
			HideSelectedMeasurement();
		}

		private void HideMeasurementContextMenuItem_Click(object sender, EventArgs e)
		{
			HideSelectedMeasurement();
		}

		private void ZoomInTimeMenuItem_Click(object sender, EventArgs e)
		{
			ZoomTime(true);
		}

		private void ZoomOutTimeMenuItem_Click(object sender, EventArgs e)
		{
			ZoomTime(false);
		}

		private void ZoomPreviousTimeMenuItem_Click(object sender, EventArgs e)
		{
			ZoomPreviousTime();
		}

		private void ZoomInVoltageMenuItem_Click(object sender, EventArgs e)
		{
			ZoomVolt(true);
		}

		private void ZoomOutVoltageMenuItem_Click(object sender, EventArgs e)
		{
			ZoomVolt(false);
		}

		private void ZoomPreviousVoltageMenuItem_Click(object sender, EventArgs e)
		{
			ZoomPreviousVolt();
		}

		private void ZoomInTimeContextMenuItem_Click(object sender, EventArgs e)
		{
			ZoomTime(true);
		}

		private void ZoomOutTimeContextMenuItem_Click(object sender, EventArgs e)
		{
			ZoomTime(false);
		}

		private void ZoomPreviousTimeContextMenuItem_Click(object sender, EventArgs e)
		{
			ZoomPreviousTime();
		}

		private void ZoomInVoltageContextMenuItem_Click(object sender, EventArgs e)
		{
			ZoomVolt(true);
		}

		private void ZoomOutVoltageContextMenuItem_Click(object sender, EventArgs e)
		{
			ZoomVolt(false);
		}

		private void ZoomPreviousVoltageContextMenuItem_Click(object sender, EventArgs e)
		{
			ZoomPreviousVolt();
		}

		private void ZoomAllMenuItem_Click(object sender, EventArgs e)
		{
			ZoomAll();
		}

		private void ZoomAllContextMenuItem_Click(object sender, EventArgs e)
		{
			ZoomAll();
		}

		private void ZoomToSelectionMenuItem_Click(object sender, EventArgs e)
		{
			ZoomToSelection();
		}

		private void ZoomToSelectionContextMenuItem_Click(object sender, EventArgs e)
		{
			ZoomToSelection();
		}

		private void BsToolbarMenuItem_Click(object sender, EventArgs e)
		{
			// The check mark is toggled first, and the toolbar's visibility then copies it, so the
			// two cannot drift apart.
			m_cBsToolbarMenuItem.Checked = !m_cBsToolbarMenuItem.Checked;
			m_cBsStandardToolBar.Visible = m_cBsToolbarMenuItem.Checked;
		}

		private void TimeSetttingsToolBarMenuItem_Click(object sender, EventArgs e)
		{
			m_cTimeSetttingsToolBarMenuItem.Checked = !m_cTimeSetttingsToolBarMenuItem.Checked;
			m_cTimeSettingsTlBr.Visible = m_cTimeSetttingsToolBarMenuItem.Checked;
		}

		private void VoltSetttingsToolBarMenuItem_Click(object sender, EventArgs e)
		{
			m_cVoltSetttingsToolBarMenuItem.Checked = !m_cVoltSetttingsToolBarMenuItem.Checked;
			m_cVoltSettingsTlBr.Visible = m_cVoltSetttingsToolBarMenuItem.Checked;
		}

		#endregion
	}
}
