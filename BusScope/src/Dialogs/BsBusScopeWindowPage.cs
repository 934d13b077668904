/*
 * Edits the eye display colours and seven measurement overlays on one tab page, and writes them
 * back into the shared model when asked. The constructor builds every control with fixed starting
 * values. Initialize then loads colours and values from BsComponentManager.CurrentData and gives
 * each value box its range, step and checks from the current eye data. The option combo shows one
 * of seven panels stacked inside the measurement group. Control events only ask the parent dialog
 * to enable Apply, and ApplyChanges parses the boxes into the same model objects that Initialize
 * read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommLib.Utils;

using BusScope.Model;
using BusScope.Enums;

namespace BusScope.Dialogs
{
    /// <summary>
    /// Summary description for BsBusScopeWindowPage.
    /// </summary>
    public class BsBusScopeWindowPage:TabPage
    {
        #region Member Variables
        // controls for graticule
        private CheckBox m_cShowGraticuleCheck;
        /// <summary>
        /// Enabled only while the Show Graticule box is checked. ApplyGeneralEyeProperties stores
        /// its colour into GraticuleColor whether or not the graticule is shown, so a colour picked
        /// while disabled is still saved.
        /// </summary>
        private ColorControl.ColorPickCtrl m_cGraticuleColorCombo;

        // controls for background
        private Label              m_cBackgroundLabel;
        /// <summary>
        /// Holds the eye background colour. It starts Black when the page is built, is loaded from
        /// BkColor in Initialize and is written back to BkColor by ApplyGeneralEyeProperties.
        /// </summary>
        private ColorControl.ColorPickCtrl m_cBackgroundColorCombo;

        // contorls for clock
        private Label              m_cClockLabel;
        /// <summary>
        /// Holds the clock colour. It starts Orange, the same value the Default button restores,
        /// and maps to ClockColor in the eye properties both ways.
        /// </summary>
        private ColorControl.ColorPickCtrl m_cClockColorCombo;


		// controls for highlight color
		private Label m_cHighlightColorLabel;
		/// <summary>
		/// Maps to HighlightColor in the eye properties. It is loaded and stored the same way as
		/// the other three display colours, but its construction colour and its Default colour
		/// differ.
		/// </summary>
		private ColorControl.ColorPickCtrl m_cHighlightColorCombo;


        // controls for measurement
        private GroupBox m_cMeasurementGroup;

        /// <summary>
        /// Label and combo sit inside the measurement group, not on the page itself, so their
        /// positions are relative to the group.
        /// </summary>
        private Label m_cOptionLabel;
        /// <summary>
        /// Being public, this combo can be read or set from outside the page. Its SelectedIndex is
        /// cast to MeasurementOptionType to choose the visible panel, so the value set from outside
        /// also decides what is shown.
        /// </summary>
        public  ComboBox m_cMeasurementOptionCombo;

        // controls for 4-point panel
        private Panel m_c4PointPanel;
        /// <summary>
        /// Corner labels of the 4-point mask. They take no input and have no handlers; only their
        /// position tells the user which pair of boxes belongs to which corner.
        /// </summary>
        private Label m_c4ULLabel;
        private Label m_c4URLabel;
        private Label m_c4LRLabel;
        private Label m_c4LLLabel;
        /// <summary>
        /// Boxes whose names end in T get ControlType TIME, a horizontal step and the time range.
        /// Boxes ending in V get VOLT, a vertical step and the voltage range. Each corner of the
        /// 4-point mask is one such pair, and all are public fields.
        /// </summary>
        public Forms.BsTextBox m_c4ULTUpDown;
        public Forms.BsTextBox m_c4ULVUpDown;
        public Forms.BsTextBox m_c4URTUpDown;
        public Forms.BsTextBox m_c4URVUpDown;
        public Forms.BsTextBox m_c4LRTUpDown;
        public Forms.BsTextBox m_c4LRVUpDown;
        public Forms.BsTextBox m_c4LLTUpDown;
        public Forms.BsTextBox m_c4LLVUpDown;
        private Label m_c4LineColorLabel;
        /// <summary>
        /// Line colour of the 4-point mask. It starts Yellow, the same colour both Default paths
        /// set, and maps to FourPointMeasurement.MeasurementColor on load and on apply.
        /// </summary>
        private ColorControl.ColorPickCtrl m_c4LineColorCombo;


        // controls for 6-point panel
        private Panel m_c6PointPanel;
        /// <summary>
        /// Six labels mark the left and right ends of the upper, middle and lower rows of the
        /// 6-point panel.
        /// </summary>
        private Label m_c6ULLabel;
        private Label m_c6URLabel;
        private Label m_c6MLLabel;
        private Label m_c6MRLabel;
        private Label m_c6LLLabel;
        private Label m_c6LRLabel;
        /// <summary>
        /// Six time and voltage pairs in upper, middle and lower rows, each row split into left and
        /// right. They follow the same TIME and VOLT pattern as the 4-point boxes and map one to
        /// one onto SixPointMeasurement fields.
        /// </summary>
        public Forms.BsTextBox m_c6ULTUpDown;
        public Forms.BsTextBox m_c6ULVUpDown;
        public Forms.BsTextBox m_c6URTUpDown;
        public Forms.BsTextBox m_c6URVUpDown;
        public Forms.BsTextBox m_c6MLTUpDown;
        public Forms.BsTextBox m_c6MLVUpDown;
        public Forms.BsTextBox m_c6MRTUpDown;
        public Forms.BsTextBox m_c6MRVUpDown;
        public Forms.BsTextBox m_c6LRTUpDown;
        public Forms.BsTextBox m_c6LRVUpDown;
        public Forms.BsTextBox m_c6LLTUpDown;
        public Forms.BsTextBox m_c6LLVUpDown;
        private Label m_c6LineColorLabel;
        /// <summary>
        /// Line colour of the 6-point mask. It starts Aqua, while the Default paths set Cyan, which
        /// shows the same RGB colour under another name.
        /// </summary>
        private ColorControl.ColorPickCtrl m_c6LineColorCombo;


        // controls for eye limit cursor panel
        private Panel m_cELCursorPanel;
        /// <summary>
        /// The eye limit cursor panel has a single time and a single voltage rather than corner
        /// pairs.
        /// </summary>
        private Label m_cELCTimeLabel;
        /// <summary>
        /// Maps to ELCursorMeasurement.Time. It gets the time range and horizontal step in
        /// Initialize like every other TIME box.
        /// </summary>
        public Forms.BsTextBox m_cELCTimeUpDown;
        private Label m_cELCVoltageLabel;
        public Forms.BsTextBox m_cELCVoltageUpDown;
        private Label m_cELCLineColorLabel;
        /// <summary>
        /// Starts Aqua and is set to Blue by the Default paths. It maps to
        /// ELCursorMeasurement.MeasurementColor.
        /// </summary>
        private ColorControl.ColorPickCtrl m_cELCLineColorCombo;

        // controls for upper/lower mask panel
        private Panel m_cULMaskPanel;
        /// <summary>
        /// Both positions on this panel are voltages, and neither has a time partner.
        /// </summary>
        private Label m_cUMPosLabel;
        /// <summary>
        /// Both mask boxes are VOLT boxes with the voltage range and vertical step. The upper one
        /// maps to UpperMaskPos and the lower one to LowerMaskPos in ULMaskMeasurement.
        /// </summary>
        public Forms.BsTextBox m_cUMPosUpDown;
        private Label m_cLMPosLabel;
        public Forms.BsTextBox m_cLMPosUpDown;
        private Label m_cULMLineColorLabel;
        /// <summary>
        /// Starts Aqua when built and becomes LightGreen through the Default paths.
        /// ULMaskMeasurement.MeasurementColor receives it on apply.
        /// </summary>
        private ColorControl.ColorPickCtrl m_cULMLineColorCombo;

        // controls for slope panel
        private Panel m_cSlopePanel;
        /// <summary>
        /// Two labels, one per slope point, on rows at y=16 and y=60 of the panel.
        /// </summary>
        private Label m_cSlopePoint1Label;
        private Label m_cSlopePoint2Label;
        /// <summary>
        /// Two points, each a time box and a voltage box, stored as Point1Time, Point1Volt,
        /// Point2Time and Point2Volt of SlopeMeasurement.
        /// </summary>
        public Forms.BsTextBox m_cSlopePt1TimeUpDown;
        public Forms.BsTextBox m_cSlopePt1VoltUpDown;
        public Forms.BsTextBox m_cSlopePt2TimeUpDown;
        public Forms.BsTextBox m_cSlopePt2VoltUpDown;
        private Label m_cSlopeLineColorLabel;
        /// <summary>
        /// Starts Aqua and becomes Turquoise through the Default paths. It maps to
        /// SlopeMeasurement.MeasurementColor.
        /// </summary>
        private ColorControl.ColorPickCtrl m_cSlopeLineColorCombo;

        // controls for horz histogram panel
        private Panel m_cHorzHistPanel;
        /// <summary>
        /// The horizontal histogram panel holds a scale list, one voltage level and a colour.
        /// </summary>
        private Label m_cHorzScaleLabel;
        /// <summary>
        /// A fixed two-item drop-down list. SetHorizontalHistData, the two horizontal Default
        /// methods and ApplyHorzHistoValues are its only links to HorzHistogramMeasurement.Scale.
        /// </summary>
        private ComboBox m_cHorzScaleCombo;
        private Label m_cHorzVoltageLabel;
        /// <summary>
        /// The horizontal histogram level is a voltage, so Initialize gives it the voltage range
        /// and the vertical step.
        /// </summary>
        public Forms.BsTextBox m_cHorzVoltageUpDown;
        private Label m_cHorzColorLabel;
        private ColorControl.ColorPickCtrl m_cHorzLineColorCombo;

        // controls for vert histogram panel
        private Panel m_cVertHistPanel;
        /// <summary>
        /// The vertical histogram panel mirrors the horizontal one, with a time level in place of
        /// the voltage level.
        /// </summary>
        private Label m_cVertScaleLabel;
        /// <summary>
        /// Holds the same two items as the horizontal scale list, but is tied to
        /// VertHistogramMeasurement.Scale.
        /// </summary>
        private ComboBox m_cVertScaleCombo;
        private Label m_cVertTimeLabel;
        /// <summary>
        /// The vertical histogram level is a time, so Initialize gives it the time range and the
        /// horizontal step.
        /// </summary>
        public Forms.BsTextBox m_cVertTimeUpDown;
        private Label m_cVertColorLabel;
        private ColorControl.ColorPickCtrl m_cVertLineColorCombo;

		/// <summary>
		/// Read only by the option handler, which calls Hide on it before choosing the next panel.
		/// It is never null after construction, because CreateMeasurementGroup assigns it the
		/// 4-point panel before the constructor returns.
		/// </summary>
		private Panel m_cActivePanel;

        /// <summary>
        /// Refills every control with fixed colours and with values taken from the data range. It
        /// does not write to the model itself.
        /// </summary>
        private Button m_cDefaultBtn;

        // data related members
        private BsEyeProperties  m_objEyeProp;
        /// <summary>
        /// Both model references stay null until Initialize runs. m_objMeasurementProp is read only
        /// when eye properties exist, and the Leave handlers and all apply methods go through it.
        /// </summary>
        private BsMeasurementProperties m_objMeasurementProp;
        #endregion

        #region ctor
        /// <summary>
        /// Builds the controls but loads no model data. A page that is never initialized therefore
        /// shows the construction values, and ApplyChanges writes nothing for it.
        /// </summary>
        public BsBusScopeWindowPage()
        {
            // All controls are built here, once; the model values are loaded later by Initialize,
            // so the fields keep the defaults set in the Create* methods until then.
            InitializeComponent();
        }
        #endregion
        #region public func

        // should be called from parent window whenever
        public void Initialize()
        {
            // retrieve evtl.
            m_objEyeProp = BsComponentManager.CurrentData.EyeProperties;
            // With no eye properties the method stops here. The measurement model is then never
            // read, the text boxes keep their construction-time text, and ApplyChanges would find
            // both model references unset.
            if (m_objEyeProp == null)
            {

                // Selecting index 0 raises SelectedIndexChanged, which hides the active panel and
                // shows the 4-point panel. This call is what makes the combo and the visible panel
                // agree.
                m_cMeasurementOptionCombo.SelectedIndex = 0 ;
                
                return;
            }
            // When the model has the graticule hidden, this assignment reaches EnableApply through
            // CheckedChanged. Initialize therefore has to run after the page sits in its
            // TabControl inside a BsPropertiesDlg, and the dialog's Apply may already be enabled
            // right after loading.
            m_cShowGraticuleCheck.Checked   = m_objEyeProp.ShowGraticule;
            m_cBackgroundColorCombo.InnerRectColor = m_objEyeProp.BkColor;
            m_cClockColorCombo.InnerRectColor      = m_objEyeProp.ClockColor;
            m_cGraticuleColorCombo.InnerRectColor  = m_objEyeProp.GraticuleColor;
			// Only the four colours and the graticule flag come from the eye properties.
			// Everything after this point comes from the measurement properties and from the
			// current eye data.
			m_cHighlightColorCombo.InnerRectColor = m_objEyeProp.HighlightColor;

            // Each measurement object below is read through the shared model. ApplyChanges later
            // writes into these same objects rather than into new ones.
            m_objMeasurementProp = BsComponentManager.CurrentData.MeasurementProperties;
            // Only the line colours are copied at this point. The numeric values follow later
            // through the Set*Data calls, after each box has its range and validation settings.
            Bs4Point new4Pt = m_objMeasurementProp.FourPointMeasurement;
            m_c4LineColorCombo.InnerRectColor = new4Pt.MeasurementColor;

            Bs6Point new6Pt = m_objMeasurementProp.SixPointMeasurement;
            m_c6LineColorCombo.InnerRectColor = new6Pt.MeasurementColor;

            BsELCursor newELC = m_objMeasurementProp.ELCursorMeasurement;
            m_cELCLineColorCombo.InnerRectColor = newELC.MeasurementColor;

            BsULMask newULM = m_objMeasurementProp.ULMaskMeasurement;
            m_cULMLineColorCombo.InnerRectColor = newULM.MeasurementColor;

            BsSlope slope = m_objMeasurementProp.SlopeMeasurement;
            m_cSlopeLineColorCombo.InnerRectColor = slope.MeasurementColor;

            BsHorzHistogram horzHistogram = m_objMeasurementProp.HorzHistogramMeasurement;
            m_cHorzLineColorCombo.InnerRectColor = horzHistogram.MeasurementColor;

            BsVertHistogram vertHistogram = m_objMeasurementProp.VertHistogramMeasurement;
            m_cVertLineColorCombo.InnerRectColor = vertHistogram.MeasurementColor;

            // This is the same reset to the 4-point option as in the early return above, so a
            // reopened page always starts on the first option.
            m_cMeasurementOptionCombo.SelectedIndex = 0 ;

			// From here on CurrentEyeData must be set. Its HasData flag, its time and voltage
			// limits and both resolutions drive every one of the thirty value boxes below.
			BsEyeData eyeData = BsComponentManager.CurrentEyeData;
			
			// Validation is only requested when there is captured data, because the limits set
			// below come from that data's range.
			m_c4LLTUpDown.ValidationRequired = eyeData.HasData;
			// With HasData false, none of the boxes asks for validation, although the limits set
			// below are still computed from the same eye data.
			m_c4LLVUpDown.ValidationRequired = eyeData.HasData;
			m_c4LRTUpDown.ValidationRequired = eyeData.HasData;
			m_c4LRVUpDown.ValidationRequired = eyeData.HasData;
			m_c4ULTUpDown.ValidationRequired = eyeData.HasData;
			m_c4ULVUpDown.ValidationRequired = eyeData.HasData;
			m_c4URTUpDown.ValidationRequired = eyeData.HasData;
			m_c4URVUpDown.ValidationRequired = eyeData.HasData;
			m_c6LLTUpDown.ValidationRequired = eyeData.HasData;
			m_c6LLVUpDown.ValidationRequired = eyeData.HasData;
			m_c6LRTUpDown.ValidationRequired = eyeData.HasData;
			m_c6LRVUpDown.ValidationRequired = eyeData.HasData;
			m_c6MLTUpDown.ValidationRequired = eyeData.HasData;
			m_c6MLVUpDown.ValidationRequired = eyeData.HasData;
			m_c6MRTUpDown.ValidationRequired = eyeData.HasData;
			m_c6MRVUpDown.ValidationRequired = eyeData.HasData;
			m_c6ULTUpDown.ValidationRequired = eyeData.HasData;
			m_c6ULVUpDown.ValidationRequired = eyeData.HasData;
			m_c6URTUpDown.ValidationRequired = eyeData.HasData;
			m_c6URVUpDown.ValidationRequired = eyeData.HasData;
			m_cELCTimeUpDown.ValidationRequired = eyeData.HasData;
			m_cELCVoltageUpDown.ValidationRequired = eyeData.HasData;
			m_cHorzVoltageUpDown.ValidationRequired = eyeData.HasData;
			m_cVertTimeUpDown.ValidationRequired = eyeData.HasData;
			m_cSlopePt1TimeUpDown.ValidationRequired = eyeData.HasData;
			m_cSlopePt1VoltUpDown.ValidationRequired = eyeData.HasData;
			m_cSlopePt2TimeUpDown.ValidationRequired = eyeData.HasData;
			m_cSlopePt2VoltUpDown.ValidationRequired = eyeData.HasData;
			m_cUMPosUpDown.ValidationRequired = eyeData.HasData;
			m_cLMPosUpDown.ValidationRequired = eyeData.HasData;

			// All value boxes get the same four settings in separate blocks. A new box must be
			// added to each block, including ValidationRequired above and Resolution below, or it
			// will behave differently from the rest.
			m_c4LLTUpDown.IntermediateCheck = false;
			// IntermediateCheck is switched off for all thirty value boxes, while CheckNearest is
			// switched on for the same thirty further down.
			m_c4LLVUpDown.IntermediateCheck = false;
			m_c4LRTUpDown.IntermediateCheck = false;
			m_c4LRVUpDown.IntermediateCheck = false;
			m_c4ULTUpDown.IntermediateCheck = false;
			m_c4ULVUpDown.IntermediateCheck = false;
			m_c4URTUpDown.IntermediateCheck = false;
			m_c4URVUpDown.IntermediateCheck = false;
			m_c6LLTUpDown.IntermediateCheck = false;
			m_c6LLVUpDown.IntermediateCheck = false;
			m_c6LRTUpDown.IntermediateCheck = false;
			m_c6LRVUpDown.IntermediateCheck = false;
			m_c6MLTUpDown.IntermediateCheck = false;
			m_c6MLVUpDown.IntermediateCheck = false;
			m_c6MRTUpDown.IntermediateCheck = false;
			m_c6MRVUpDown.IntermediateCheck = false;
			m_c6ULTUpDown.IntermediateCheck = false;
			m_c6ULVUpDown.IntermediateCheck = false;
			m_c6URTUpDown.IntermediateCheck = false;
			m_c6URVUpDown.IntermediateCheck = false;
			m_cELCTimeUpDown.IntermediateCheck = false;
			m_cELCVoltageUpDown.IntermediateCheck = false;
			m_cHorzVoltageUpDown.IntermediateCheck = false;
			m_cVertTimeUpDown.IntermediateCheck = false;
			m_cSlopePt1TimeUpDown.IntermediateCheck = false;
			m_cSlopePt1VoltUpDown.IntermediateCheck = false;
			m_cSlopePt2TimeUpDown.IntermediateCheck = false;
			m_cSlopePt2VoltUpDown.IntermediateCheck = false;
			m_cUMPosUpDown.IntermediateCheck = false;
			m_cLMPosUpDown.IntermediateCheck = false;

			// Time fields range from MinTime up to one horizontal step below MaxTime. Voltage
			// fields range from one vertical step above MinVolt up to MaxVolt. For example, with
			// time 0 to 10 ns and a 0.1 ns step, a time field accepts 0 to 9.9 ns.
			m_c4LLTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c4LLTUpDown.Minimum = eyeData.MinTime;
			m_c4LLVUpDown.Maximum = eyeData.MaxVolt;
			// A voltage example: with -1 V to 1 V and a 0.01 V step, a voltage field accepts -0.99
			// V up to 1 V. The lowest level of the data range is left out, while the highest is
			// kept.
			m_c4LLVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c4LRTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c4LRTUpDown.Minimum = eyeData.MinTime;
			m_c4LRVUpDown.Maximum = eyeData.MaxVolt;
			m_c4LRVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c4ULTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c4ULTUpDown.Minimum = eyeData.MinTime;
			m_c4ULVUpDown.Maximum = eyeData.MaxVolt;
			m_c4ULVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c4URTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c4URTUpDown.Minimum = eyeData.MinTime;
			m_c4URVUpDown.Maximum = eyeData.MaxVolt;
			m_c4URVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c6LLTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c6LLTUpDown.Minimum = eyeData.MinTime;
			m_c6LLVUpDown.Maximum = eyeData.MaxVolt;
			m_c6LLVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c6LRTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c6LRTUpDown.Minimum = eyeData.MinTime;
			m_c6LRVUpDown.Maximum = eyeData.MaxVolt;
			m_c6LRVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c6MLTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c6MLTUpDown.Minimum = eyeData.MinTime;
			m_c6MLVUpDown.Maximum = eyeData.MaxVolt;
			m_c6MLVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c6MRTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c6MRTUpDown.Minimum = eyeData.MinTime;
			m_c6MRVUpDown.Maximum = eyeData.MaxVolt;
			m_c6MRVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c6ULTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c6ULTUpDown.Minimum = eyeData.MinTime;
			m_c6ULVUpDown.Maximum = eyeData.MaxVolt;
			m_c6ULVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_c6URTUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_c6URTUpDown.Minimum = eyeData.MinTime;
			m_c6URVUpDown.Maximum = eyeData.MaxVolt;
			m_c6URVUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_cELCTimeUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_cELCTimeUpDown.Minimum = eyeData.MinTime;
			m_cELCVoltageUpDown.Maximum = eyeData.MaxVolt;
			m_cELCVoltageUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			// The histogram level, mask positions and slope voltages use the voltage range. The
			// vertical histogram level uses the time range.
			m_cHorzVoltageUpDown.Maximum = eyeData.MaxVolt;
			// The horizontal histogram level spans the voltage range. With -1 V to 1 V and a 0.01
			// V step, it accepts -0.99 V to 1 V.
			m_cHorzVoltageUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_cVertTimeUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			// The vertical histogram level takes the time range. With 0 to 10 ns and a 0.1 ns
			// step, its maximum is 9.9 ns.
			m_cVertTimeUpDown.Minimum = eyeData.MinTime;
			m_cSlopePt1TimeUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_cSlopePt1TimeUpDown.Minimum = eyeData.MinTime;
			m_cSlopePt1VoltUpDown.Maximum = eyeData.MaxVolt;
			m_cSlopePt1VoltUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_cSlopePt2TimeUpDown.Maximum = eyeData.MaxTime - eyeData.HorzResolution;
			m_cSlopePt2TimeUpDown.Minimum = eyeData.MinTime;
			m_cSlopePt2VoltUpDown.Maximum = eyeData.MaxVolt;
			m_cSlopePt2VoltUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_cUMPosUpDown.Maximum = eyeData.MaxVolt;
			// The upper and lower mask positions share one voltage range. Nothing in these
			// settings keeps the upper position above the lower one.
			m_cUMPosUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;
			m_cLMPosUpDown.Maximum = eyeData.MaxVolt;
			m_cLMPosUpDown.Minimum = eyeData.MinVolt + eyeData.VertResolution;

            // Each Set*Data call writes only its own panel's boxes, so their order among
            // themselves does not matter. The two histogram calls also select a scale index. That
            // raises a scale handler, and so EnableApply, whenever the index changes, as it does
            // from -1 on the first call.
            Set4PointData();
            Set6PointData();
            SetEyeLimitData();
            SetUpperLowerMaskData();
            SetSlopeData();
            SetHorizontalHistData();
            SetVerticalHistData();
			// PreviousData is taken from the model values just written, so a refused entry gives
			// back the value that stood there.
			m_c4LLTUpDown.PreviousData = m_c4LLTUpDown.Text;
			// These lines pair one to one with the boxes filled above. A box missing here would
			// keep whatever PreviousData it had before.
			m_c4LLVUpDown.PreviousData = m_c4LLVUpDown.Text;
			m_c4LRTUpDown.PreviousData = m_c4LRTUpDown.Text;
			m_c4LRVUpDown.PreviousData = m_c4LRVUpDown.Text;
			m_c4ULTUpDown.PreviousData = m_c4ULTUpDown.Text;
			m_c4ULVUpDown.PreviousData = m_c4ULVUpDown.Text;
			m_c4URTUpDown.PreviousData = m_c4URTUpDown.Text;
			m_c4URVUpDown.PreviousData = m_c4URVUpDown.Text;
			m_c6LLTUpDown.PreviousData = m_c6LLTUpDown.Text;
			m_c6LLVUpDown.PreviousData = m_c6LLVUpDown.Text;
			m_c6LRTUpDown.PreviousData = m_c6LRTUpDown.Text;
			m_c6LRVUpDown.PreviousData = m_c6LRVUpDown.Text;
			m_c6MLTUpDown.PreviousData = m_c6MLTUpDown.Text;
			m_c6MLVUpDown.PreviousData = m_c6MLVUpDown.Text;
			m_c6MRTUpDown.PreviousData = m_c6MRTUpDown.Text;
			m_c6MRVUpDown.PreviousData = m_c6MRVUpDown.Text;
			m_c6ULTUpDown.PreviousData = m_c6ULTUpDown.Text;
			m_c6ULVUpDown.PreviousData = m_c6ULVUpDown.Text;
			m_c6URTUpDown.PreviousData = m_c6URTUpDown.Text;
			m_c6URVUpDown.PreviousData = m_c6URVUpDown.Text;
			m_cELCTimeUpDown.PreviousData = m_cELCTimeUpDown.Text;
			m_cELCVoltageUpDown.PreviousData = m_cELCVoltageUpDown.Text;
			m_cHorzVoltageUpDown.PreviousData = m_cHorzVoltageUpDown.Text;
			m_cVertTimeUpDown.PreviousData = m_cVertTimeUpDown.Text;
			m_cSlopePt1TimeUpDown.PreviousData = m_cSlopePt1TimeUpDown.Text;
			m_cSlopePt1VoltUpDown.PreviousData = m_cSlopePt1VoltUpDown.Text;
			m_cSlopePt2TimeUpDown.PreviousData = m_cSlopePt2TimeUpDown.Text;
			m_cSlopePt2VoltUpDown.PreviousData = m_cSlopePt2VoltUpDown.Text;
			m_cUMPosUpDown.PreviousData = m_cUMPosUpDown.Text;
			m_cLMPosUpDown.PreviousData = m_cLMPosUpDown.Text;
			
			// Every field here works with CheckNearest, using the data resolution set in the next
			// block as its step.
			m_c4LLTUpDown.CheckNearest = true;
			// The order of the settings blocks matters only when a box reacts to one setting based
			// on another. Here, the text and PreviousData are both in place before CheckNearest
			// and Resolution are set.
			m_c4LLVUpDown.CheckNearest = true;
			m_c4LRTUpDown.CheckNearest = true;
			m_c4LRVUpDown.CheckNearest = true;
			m_c4ULTUpDown.CheckNearest = true;
			m_c4ULVUpDown.CheckNearest = true;
			m_c4URTUpDown.CheckNearest = true;
			m_c4URVUpDown.CheckNearest = true;
			m_c6LLTUpDown.CheckNearest = true;
			m_c6LLVUpDown.CheckNearest = true;
			m_c6LRTUpDown.CheckNearest = true;
			m_c6LRVUpDown.CheckNearest = true;
			m_c6MLTUpDown.CheckNearest = true;
			m_c6MLVUpDown.CheckNearest = true;
			m_c6MRTUpDown.CheckNearest = true;
			m_c6MRVUpDown.CheckNearest = true;
			m_c6ULTUpDown.CheckNearest = true;
			m_c6ULVUpDown.CheckNearest = true;
			m_c6URTUpDown.CheckNearest = true;
			m_c6URVUpDown.CheckNearest = true;
			m_cELCTimeUpDown.CheckNearest = true;
			m_cELCVoltageUpDown.CheckNearest = true;
			m_cHorzVoltageUpDown.CheckNearest = true;
			m_cVertTimeUpDown.CheckNearest = true;
			m_cSlopePt1TimeUpDown.CheckNearest = true;
			m_cSlopePt1VoltUpDown.CheckNearest = true;
			m_cSlopePt2TimeUpDown.CheckNearest = true;
			m_cSlopePt2VoltUpDown.CheckNearest = true;
			m_cUMPosUpDown.CheckNearest = true;
			m_cLMPosUpDown.CheckNearest = true;

			// Time fields step by HorzResolution and voltage fields step by VertResolution. The
			// pairing matches the Minimum/Maximum offsets above.
			m_c4LLTUpDown.Resolution = eyeData.HorzResolution;
			// Each T box is paired with HorzResolution and each V box with VertResolution. The
			// mask positions and the horizontal histogram level count as V, and the vertical
			// histogram level counts as T.
			m_c4LLVUpDown.Resolution = eyeData.VertResolution;
			m_c4LRTUpDown.Resolution = eyeData.HorzResolution;
			m_c4LRVUpDown.Resolution = eyeData.VertResolution;
			m_c4ULTUpDown.Resolution = eyeData.HorzResolution;
			m_c4ULVUpDown.Resolution = eyeData.VertResolution;
			m_c4URTUpDown.Resolution = eyeData.HorzResolution;
			m_c4URVUpDown.Resolution = eyeData.VertResolution;
			m_c6LLTUpDown.Resolution = eyeData.HorzResolution;
			m_c6LLVUpDown.Resolution = eyeData.VertResolution;
			m_c6LRTUpDown.Resolution = eyeData.HorzResolution;
			m_c6LRVUpDown.Resolution = eyeData.VertResolution;
			m_c6MLTUpDown.Resolution = eyeData.HorzResolution;
			m_c6MLVUpDown.Resolution = eyeData.VertResolution;
			m_c6MRTUpDown.Resolution = eyeData.HorzResolution;
			m_c6MRVUpDown.Resolution = eyeData.VertResolution;
			m_c6ULTUpDown.Resolution = eyeData.HorzResolution;
			m_c6ULVUpDown.Resolution = eyeData.VertResolution;
			m_c6URTUpDown.Resolution = eyeData.HorzResolution;
			m_c6URVUpDown.Resolution = eyeData.VertResolution;
			m_cELCTimeUpDown.Resolution = eyeData.HorzResolution;
			m_cELCVoltageUpDown.Resolution = eyeData.VertResolution;
			m_cHorzVoltageUpDown.Resolution = eyeData.VertResolution;
			m_cVertTimeUpDown.Resolution = eyeData.HorzResolution;
			m_cSlopePt1TimeUpDown.Resolution = eyeData.HorzResolution;
			m_cSlopePt1VoltUpDown.Resolution = eyeData.VertResolution;
			m_cSlopePt2TimeUpDown.Resolution = eyeData.HorzResolution;
			m_cSlopePt2VoltUpDown.Resolution = eyeData.VertResolution;
			m_cUMPosUpDown.Resolution = eyeData.VertResolution;
			m_cLMPosUpDown.Resolution = eyeData.VertResolution;
        }

        // should be called from parent window when pressing ok
        public void ApplyChanges()
        {
            // The guard checks only m_objEyeProp. When it is set, the same Initialize call has
            // also read m_objMeasurementProp, so the apply methods below can use it.
            if( null == m_objEyeProp ) return;
            // Writes go into the same model instances read in Initialize. There is no copy, so a
            // failure partway through leaves the model partly updated.
            ApplyGeneralEyeProperties();
            // Each apply step reads only its own controls and writes only its own model object, so
            // the steps do not depend on one another. If one throws, the steps after it do not
            // run.
            Apply4PointValues();
            Apply6PointValues();
            ApplyELCursorValues();
            ApplyULMaskValues();
            ApplySlopeValues();
            ApplyHorzHistoValues();
            // After a completed apply, all seven measurement objects have IsInitialized set,
            // whichever option panel is showing, because each Apply*Values method sets it
            // unconditionally.
            ApplyVertHistoValues();
        }
        #endregion
        #region non-public func

        #region initialization

        /// <summary>
        /// Builds the fixed layout. The general controls come first and the measurement group last,
        /// because the group's panels are placed inside it.
        /// </summary>
        private void InitializeComponent()
        {
            Text = BsComponentManager.BsComponentName + " Window";
            Size = new System.Drawing.Size(333, 351);

            CreateDefaultBtn();
            CreateGraticule();
            CreateBackGround();
            CreateClock();
			CreateHighlightColor();
            CreateMeasurementGroup();
        }

        /// <summary>
        /// Adds the button straight to the page, not to the measurement group, so it stays visible
        /// whichever option panel is shown.
        /// </summary>
        private void CreateDefaultBtn()
        {
            // The default button sits at x=312, to the right of the colour pickers, which end at
            // x=250.
            m_cDefaultBtn = new System.Windows.Forms.Button();
            m_cDefaultBtn.Location = new System.Drawing.Point(312, 16);
            m_cDefaultBtn.Name = "m_cDefaultBtn";
            m_cDefaultBtn.TabIndex = 9;
            m_cDefaultBtn.Text = "&Default";
            // Clicking runs DefaultBtn_Click, which only resets the controls. The model changes
            // only when the dialog later calls ApplyChanges.
            m_cDefaultBtn.Click += new System.EventHandler(this.DefaultBtn_Click);
            Controls.Add(m_cDefaultBtn);
        }

        private void CreateGraticule()
        {
            // Tab order of the general section runs: check box 0, graticule picker 1, then the
            // label and picker pairs 2-3, 4-5 and 6-7, the measurement group 8 and the Default
            // button 9.
            m_cShowGraticuleCheck = new System.Windows.Forms.CheckBox();
            // Rows of the general section sit 32 pixels apart at y=16, 48, 80 and 112. The check
            // box or a label is at the left, and each colour picker is at x=120 with width 130.
            m_cShowGraticuleCheck.Location = new System.Drawing.Point(8, 16);
            m_cShowGraticuleCheck.Name = "m_cShowGraticuleCheck";
            m_cShowGraticuleCheck.Size = new System.Drawing.Size(112, 21);
            m_cShowGraticuleCheck.TabIndex = 0;
            // The box starts checked, so the first assignment in Initialize only raises
            // CheckedChanged when the model says the graticule is hidden.
            m_cShowGraticuleCheck.Checked = true;
            m_cShowGraticuleCheck.Text = "&Show Graticule:";
            // The handler is attached after Checked is set to true. Building the page therefore
            // raises no CheckedChanged and never calls EnableApply before the page has a parent.
            m_cShowGraticuleCheck.CheckedChanged += new System.EventHandler(this.ShowGraticuleCheck_CheckedChanged);
            Controls.Add(m_cShowGraticuleCheck);

            
            // The graticule picker is created enabled, matching the box's starting checked state,
            // so CheckedChanged does not need to run for the two to agree at first.
            m_cGraticuleColorCombo = new ColorControl.ColorPickCtrl();
            // This is the same RGB value as Color.Olive, which the Default button uses. A default
            // match through Equals may still differ, because one colour is named and the other is
            // not.
            m_cGraticuleColorCombo.InnerRectColor = Color.FromArgb(128, 128, 0);
            m_cGraticuleColorCombo.Location = new System.Drawing.Point(120, 16);
            m_cGraticuleColorCombo.Name = "m_cGraticuleColorCombo";
            m_cGraticuleColorCombo.Size = new System.Drawing.Size(130, 21);
            m_cGraticuleColorCombo.TabIndex = 1;
            m_cGraticuleColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler (this.GraticuleColorCombo_ColorChange);
            Controls.Add(m_cGraticuleColorCombo);
        }

        private void CreateBackGround()
        {
            // Background label and picker form the second row. The label is indented to x=24,
            // under the check box text, so the labels line up below Show Graticule.
            m_cBackgroundLabel = new System.Windows.Forms.Label();
            m_cBackgroundLabel.Location = new System.Drawing.Point(24, 48);
            m_cBackgroundLabel.Name = "m_cBackgroundLabel";
            m_cBackgroundLabel.Size = new System.Drawing.Size(88, 24);
            m_cBackgroundLabel.TabIndex = 2;
            m_cBackgroundLabel.Text = "Background:";
            Controls.Add(m_cBackgroundLabel);

            m_cBackgroundColorCombo = new ColorControl.ColorPickCtrl();
            // Black is also the background the Default button restores, so a freshly built page
            // and a defaulted page agree here.
            m_cBackgroundColorCombo.InnerRectColor = Color.Black;
            m_cBackgroundColorCombo.Location = new System.Drawing.Point(120, 48);
            m_cBackgroundColorCombo.Name = "m_cBackgroundColorCombo";
            m_cBackgroundColorCombo.Size = new System.Drawing.Size(130, 21);
            m_cBackgroundColorCombo.TabIndex = 3;
            m_cBackgroundColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler (this.BackgroundColorCombo_ColorChange);
            Controls.Add(m_cBackgroundColorCombo);
        }

        private void CreateClock()
        {
            // The clock row is built like the background row: a label at x=24 and a picker at
            // x=120, 32 pixels lower.
            m_cClockLabel = new System.Windows.Forms.Label();
            m_cClockLabel.Location = new System.Drawing.Point(24, 80);
            m_cClockLabel.Name = "m_cClockLabel";
            m_cClockLabel.Size = new System.Drawing.Size(88, 24);
            m_cClockLabel.TabIndex = 4;
            m_cClockLabel.Text = "Clock Edge:";
            Controls.Add(m_cClockLabel);


            m_cClockColorCombo = new ColorControl.ColorPickCtrl();
            // Orange is also what DefaultBtn_Click sets, so this picker shows the same colour
            // after construction and after Default.
            m_cClockColorCombo.InnerRectColor = Color.Orange;
            m_cClockColorCombo.Location = new System.Drawing.Point(120, 80);
            m_cClockColorCombo.Name = "m_cClockColorCombo";
            m_cClockColorCombo.Size = new System.Drawing.Size(130, 21);
            m_cClockColorCombo.TabIndex = 5;
            m_cClockColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler (this.ClockColorCombo_ColorChange);
            Controls.Add(m_cClockColorCombo);
        }

		private void CreateHighlightColor()
		{
			// The highlight row is the last general row. The measurement group placed below it
			// starts one 32-pixel step further down.
			m_cHighlightColorLabel = new System.Windows.Forms.Label();
			m_cHighlightColorLabel.Location = new System.Drawing.Point(24, 112);
			m_cHighlightColorLabel.Name = "m_cHighlightColorLabel";
			m_cHighlightColorLabel.Size = new System.Drawing.Size(88, 24);
			m_cHighlightColorLabel.TabIndex = 6;
			m_cHighlightColorLabel.Text = "Highlight Color:";
			Controls.Add(m_cHighlightColorLabel);


			m_cHighlightColorCombo = new ColorControl.ColorPickCtrl();
			// The construction default is Green, while the Default button sets White.
			m_cHighlightColorCombo.InnerRectColor = Color.Green;
			m_cHighlightColorCombo.Location = new System.Drawing.Point(120, 112);
			m_cHighlightColorCombo.Name = "m_cHighlightColorCombo";
			m_cHighlightColorCombo.Size = new System.Drawing.Size(130, 21);
			m_cHighlightColorCombo.TabIndex = 7;
			m_cHighlightColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler
			(this.HighlightColorCombo_ColorChange);
			Controls.Add(m_cHighlightColorCombo);
		}


        /// <summary>
        /// All seven option panels share location (8,56) and size 384x130 inside this group. Only
        /// one is shown at a time, and m_cActivePanel tracks which one.
        /// </summary>
        private void CreateMeasurementGroup()
        {
            // The group is created before its contents. The Create* calls that follow add the
            // option controls and every panel to its Controls collection.
            m_cMeasurementGroup = new System.Windows.Forms.GroupBox();
            // At this point the panels and the option combo have not been created yet. They are
            // added to the group again by the Create* calls below.
            m_cMeasurementGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.m_c4PointPanel,
                                                                                          this.m_cMeasurementOptionCombo,
                                                                                          this.m_cOptionLabel,
                                                                                          this.m_c6PointPanel});
            // The group sits at y=144, which is 112 plus one 32-pixel row step, so its top edge
            // continues the spacing of the general rows.
            m_cMeasurementGroup.Location = new System.Drawing.Point(10, 144);
            m_cMeasurementGroup.Name = "m_cMeasurementGroup";
            m_cMeasurementGroup.Size = new System.Drawing.Size(400, 195);
            m_cMeasurementGroup.TabIndex = 8;
            m_cMeasurementGroup.TabStop = false;
            m_cMeasurementGroup.Text = "Measurement";
            Controls.Add(m_cMeasurementGroup);

            // Each of these calls adds its controls to m_cMeasurementGroup.Controls, which is why
            // the group is created first. CreateOption puts the option row at y=24, above the
            // panel area at y=56.
            CreateOption();
            Create4PointPanel();
            Create6PointPanel();
            CreateEyeLimitCursorPanel();
            CreateUpperLowerMaskPanel();
            CreateSlopePanel();
            CreateHorizontalHistogramPanel();
            CreateVerticalHistogramPanel();

            // Only the 4-point panel starts visible. This matches the index 0 that Initialize
            // selects, and m_cActivePanel must point at the visible panel so the option handler
            // hides the right one.
            m_c4PointPanel.Show();
            // Panels are created visible, so every panel except the 4-point one must be hidden
            // here. Otherwise several would overlap in the same rectangle.
            m_c6PointPanel.Hide();
            m_cELCursorPanel.Hide();
            m_cULMaskPanel.Hide();
            m_cSlopePanel.Hide();
            m_cHorzHistPanel.Hide();
            m_cVertHistPanel.Hide();

            // Without this assignment the field would be null, and the first option change would
            // fail when the handler calls Hide on it.
            m_cActivePanel = m_c4PointPanel;
        }

        private void CreateOption()
        {
            // The option label and combo share the group with the panels but sit above the panel
            // area, so they stay visible whichever panel is showing.
            m_cOptionLabel = new System.Windows.Forms.Label();
            m_cOptionLabel.Location = new System.Drawing.Point(14, 24);
            m_cOptionLabel.Name = "m_cOptionLabel";
            m_cOptionLabel.Size = new System.Drawing.Size(64, 23);
            m_cOptionLabel.TabIndex = 8;
            m_cOptionLabel.Text = "Option:";
            m_cMeasurementGroup.Controls.Add(m_cOptionLabel);

            // DropDownList prevents free text, so SelectedIndex is always -1 or a valid item
            // index.
            m_cMeasurementOptionCombo = new System.Windows.Forms.ComboBox();
            m_cMeasurementOptionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The item order must match MeasurementOptionType, because the selection handler casts
            // the index straight to that enum.
            m_cMeasurementOptionCombo.Items.AddRange(new object[] {
                                                                      "4 Point Mask",
                                                                      "6 Point Mask",
                                                                      "Eye Limit Cursor",
                                                                      "Upper/Lower Mask",
                                                                      "Slope",
                                                                      "Horizontal Histogram",
                                                                      "Vertical Histogram"});
            m_cMeasurementOptionCombo.Location = new System.Drawing.Point(110, 24);
            m_cMeasurementOptionCombo.Name = "m_cMeasurementOptionCombo";
            m_cMeasurementOptionCombo.Size = new System.Drawing.Size(130, 21);
            m_cMeasurementOptionCombo.TabIndex = 9;
            // The handler is attached after the items and before any index is set. The first
            // selection comes from Initialize, which moves the index from -1 to 0, hides the
            // 4-point panel and shows it again.
            m_cMeasurementOptionCombo.SelectedIndexChanged += new System.EventHandler(this.MeasurementOptionCombo_SelectedIndexChanged);

            m_cMeasurementGroup.Controls.Add(m_cMeasurementOptionCombo);
        }

        /// <summary>
        /// Builds the 4-point mask panel: a time box and a voltage box per corner, in two rows of
        /// two, plus a line colour picker.
        /// </summary>
        private void Create4PointPanel()
        {
            // Every child control is created before any property is set. All of them are then
            // added to the panel with one AddRange at the end.
            m_c4PointPanel = new System.Windows.Forms.Panel();
            m_c4ULLabel = new System.Windows.Forms.Label();
            m_c4URLabel = new System.Windows.Forms.Label();
            m_c4LRLabel = new System.Windows.Forms.Label();
            m_c4LLLabel = new System.Windows.Forms.Label();
            m_c4ULTUpDown = new Forms.BsTextBox();
            m_c4ULVUpDown = new Forms.BsTextBox();
            m_c4URTUpDown = new Forms.BsTextBox();
            m_c4URVUpDown = new Forms.BsTextBox();
            m_c4LLTUpDown = new Forms.BsTextBox();
            m_c4LLVUpDown = new Forms.BsTextBox();
            m_c4LRTUpDown = new Forms.BsTextBox();
            m_c4LRVUpDown = new Forms.BsTextBox();
            m_c4LineColorLabel = new System.Windows.Forms.Label();
            m_c4LineColorCombo = new ColorControl.ColorPickCtrl();

            // A new option panel must reuse this location and size and be hidden in
            // CreateMeasurementGroup. Otherwise two panels would be visible at once inside the
            // group.
            m_c4PointPanel.Location = new System.Drawing.Point(8, 56);
            m_c4PointPanel.Name = "m_c4PointPanel";
            m_c4PointPanel.Size = new System.Drawing.Size(384, 130);
            m_c4PointPanel.TabIndex = 10;

            // Corner labels are 35 by 30 pixels, narrow and two lines tall, placed at x=6 for the
            // left corners and x=200 for the right ones.
            m_c4ULLabel.Location = new System.Drawing.Point(6, 8);
            m_c4ULLabel.Name = "m_c4ULLabel";
            m_c4ULLabel.Size = new System.Drawing.Size(35, 30);
			m_c4ULLabel.Text = "Upper Left";

            m_c4URLabel.Location = new System.Drawing.Point(200, 8);
            m_c4URLabel.Name = "m_c4URLabel";
            m_c4URLabel.Size = new System.Drawing.Size(35, 30);
			m_c4URLabel.Text = "Upper Right";

            m_c4LLLabel.Location = new System.Drawing.Point(6, 56);
            m_c4LLLabel.Name = "m_c4LLLabel";
            m_c4LLLabel.Size = new System.Drawing.Size(35, 30);
			m_c4LLLabel.Text = "Lower Left";


            m_c4LRLabel.Location = new System.Drawing.Point(200, 56);
            m_c4LRLabel.Name = "m_c4LRLabel";
            m_c4LRLabel.Size = new System.Drawing.Size(35, 30);
			m_c4LRLabel.Text = "Lower Right";

            // Grid for the four corners: the left pairs are at x=46 and 118, the right pairs at
            // x=240 and 312, the upper row at y=8 and the lower row at y=56. The time box comes
            // before the voltage box in each pair.
            m_c4ULTUpDown.Location = new System.Drawing.Point(46, 8);
            m_c4ULTUpDown.Name = "m_c4ULTUpDown";
            m_c4ULTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c4ULTUpDown.TabIndex = 1;
            // The unit suffix "s" or "V" is part of the text. ConvertStringToDecimal in the apply
            // methods reads that text back.
            m_c4ULTUpDown.Text = "0s";
            m_c4ULTUpDown.TextAlign = HorizontalAlignment.Left;
            // ControlType must agree with the resolution and range Initialize assigns to the same
            // box: TIME boxes get the horizontal values and VOLT boxes the vertical values.
            m_c4ULTUpDown.ControlType = ToolBarType.TIME;
            // Each box has its own Leave handler that compares against one named model field. A
            // copied block must also point its handler at the right field.
            m_c4ULTUpDown.Leave += new System.EventHandler(m_c4ULTUpDown_Leave);
            m_c4ULTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c4ULTUpDown_KeyDown);
            // The voltage box of each pair sits 72 pixels to the right of its time box, 64 pixels
            // wide plus an 8-pixel gap.
            m_c4ULVUpDown.Location = new System.Drawing.Point(118, 8);
            m_c4ULVUpDown.Name = "m_c4ULVUpDown";
            m_c4ULVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c4ULVUpDown.TabIndex = 2;
            m_c4ULVUpDown.Text = "0V";
            m_c4ULVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c4ULVUpDown.ControlType = ToolBarType.VOLT;
            m_c4ULVUpDown.Leave += new System.EventHandler(m_c4ULVUpDown_Leave);
            m_c4ULVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c4ULVUpDown_KeyDown);
            m_c4URTUpDown.Location = new System.Drawing.Point(240, 8);
            m_c4URTUpDown.Name = "m_c4URTUpDown";
            m_c4URTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c4URTUpDown.TabIndex = 3;
            m_c4URTUpDown.Text = "0s";
            m_c4URTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c4URTUpDown.ControlType = ToolBarType.TIME;
            m_c4URTUpDown.Leave += new System.EventHandler(m_c4URTUpDown_Leave);
            m_c4URTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c4URTUpDown_KeyDown);
            m_c4URVUpDown.Location = new System.Drawing.Point(312, 8);
            m_c4URVUpDown.Name = "m_c4URVUpDown";
            m_c4URVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c4URVUpDown.TabIndex = 4;
            m_c4URVUpDown.Text = "0V";
            m_c4URVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c4URVUpDown.ControlType = ToolBarType.VOLT;
            m_c4URVUpDown.Leave += new System.EventHandler(m_c4URVUpDown_Leave);
            m_c4URVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c4URVUpDown_KeyDown);
            m_c4LLTUpDown.Location = new System.Drawing.Point(46, 56);
            m_c4LLTUpDown.Name = "m_c4LLTUpDown";
            m_c4LLTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c4LLTUpDown.TabIndex = 5;
            m_c4LLTUpDown.Text = "0s";
            m_c4LLTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c4LLTUpDown.ControlType = ToolBarType.TIME;
            m_c4LLTUpDown.Leave += new System.EventHandler(m_c4LLTUpDown_Leave);
            m_c4LLTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c4LLTUpDown_KeyDown);
            m_c4LLVUpDown.Location = new System.Drawing.Point(118, 56);
            m_c4LLVUpDown.Name = "m_c4LLVUpDown";
            m_c4LLVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c4LLVUpDown.TabIndex = 6;
            m_c4LLVUpDown.Text = "0V";
            m_c4LLVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c4LLVUpDown.ControlType = ToolBarType.VOLT;
            m_c4LLVUpDown.Leave += new System.EventHandler(m_c4LLVUpDown_Leave);
            m_c4LLVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c4LLVUpDown_KeyDown);
            m_c4LRTUpDown.Location = new System.Drawing.Point(240, 56);
            m_c4LRTUpDown.Name = "m_c4LRTUpDown";
            m_c4LRTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c4LRTUpDown.TabIndex = 7;
            m_c4LRTUpDown.Text = "0s";
            m_c4LRTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c4LRTUpDown.ControlType = ToolBarType.TIME;
            m_c4LRTUpDown.Leave += new System.EventHandler(m_c4LRTUpDown_Leave);
            m_c4LRTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c4LRTUpDown_KeyDown);
            m_c4LRVUpDown.Location = new System.Drawing.Point(312, 56);
            m_c4LRVUpDown.Name = "m_c4LRVUpDown";
            m_c4LRVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c4LRVUpDown.TabIndex = 8;
            m_c4LRVUpDown.Text = "0V";
            m_c4LRVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c4LRVUpDown.ControlType = ToolBarType.VOLT;
            m_c4LRVUpDown.Leave += new System.EventHandler(m_c4LRVUpDown_Leave);
            m_c4LRVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c4LRVUpDown_KeyDown);
            m_c4LineColorLabel.Location = new System.Drawing.Point(6, 104);
            m_c4LineColorLabel.Name = "m_c4LineColorLabel";
            m_c4LineColorLabel.Size = new System.Drawing.Size(72, 23);
            m_c4LineColorLabel.Text = "Line Color:";
            // Yellow is also the value both Default paths set, so this picker shows the same
            // colour after construction and after Default.
            m_c4LineColorCombo.InnerRectColor = Color.Yellow;
            m_c4LineColorCombo.Location = new System.Drawing.Point(102, 104);
            m_c4LineColorCombo.Name = "m_c4LineColorCombo";
            m_c4LineColorCombo.Size = new System.Drawing.Size(130, 21);
            m_c4LineColorCombo.TabIndex = 9;
            // Changing this picker only enables Apply. FourPointMeasurement.MeasurementColor is
            // updated by Apply4PointValues.
            m_c4LineColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(FourLineColorCombo_ColorChange);

            // The boxes carry TabIndex 1 to 8 in corner order (upper-left, upper-right,
            // lower-left, lower-right, time before voltage), and the picker has 9.
            m_c4PointPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                               this.m_c4ULLabel,
                                                                               this.m_c4URLabel,
                                                                               this.m_c4LLLabel,
                                                                               this.m_c4LRLabel,
                                                                               this.m_c4ULTUpDown,
                                                                               this.m_c4ULVUpDown,
                                                                               this.m_c4URTUpDown,
                                                                               this.m_c4URVUpDown,
                                                                               this.m_c4LLTUpDown,
                                                                               this.m_c4LLVUpDown,
                                                                               this.m_c4LRTUpDown,
                                                                               this.m_c4LRVUpDown,
                                                                               this.m_c4LineColorLabel,
                                                                               this.m_c4LineColorCombo});
            // Adding the panel to the group makes it a sibling of the option combo and of the
            // other six panels. The option handler switches among these siblings.
            m_cMeasurementGroup.Controls.Add(m_c4PointPanel);
        }

        /// <summary>
        /// Builds the 6-point mask panel: upper, middle and lower rows, each with left and right
        /// time/voltage pairs, plus a line colour picker.
        /// </summary>
        private void Create6PointPanel()
        {
            // Built in the same order as the 4-point panel: create all controls, set their
            // properties, then add them to the panel and add the panel to the group.
            m_c6PointPanel = new System.Windows.Forms.Panel();
            m_c6ULLabel = new System.Windows.Forms.Label();
            m_c6URLabel = new System.Windows.Forms.Label();
            m_c6MRLabel = new System.Windows.Forms.Label();
            m_c6MLLabel = new System.Windows.Forms.Label();
            m_c6LRLabel = new System.Windows.Forms.Label();
            m_c6LLLabel = new System.Windows.Forms.Label();
            m_c6ULTUpDown = new Forms.BsTextBox();
            m_c6ULVUpDown = new Forms.BsTextBox();
            m_c6URTUpDown = new Forms.BsTextBox();
            m_c6URVUpDown = new Forms.BsTextBox();
            m_c6MLTUpDown = new Forms.BsTextBox();
            m_c6MLVUpDown = new Forms.BsTextBox();
            m_c6MRTUpDown = new Forms.BsTextBox();
            m_c6MRVUpDown = new Forms.BsTextBox();
            m_c6LLTUpDown = new Forms.BsTextBox();
            m_c6LLVUpDown = new Forms.BsTextBox();
            m_c6LRTUpDown = new Forms.BsTextBox();
            m_c6LRVUpDown = new Forms.BsTextBox();
            m_c6LineColorLabel = new System.Windows.Forms.Label();
            m_c6LineColorCombo = new ColorControl.ColorPickCtrl();

            // Same rectangle as the 4-point panel. The two panels overlap exactly, and only the
            // option handler decides which one is visible.
            m_c6PointPanel.Location = new System.Drawing.Point(8, 56);
            m_c6PointPanel.Name = "m_c6PointPanel";
            m_c6PointPanel.Size = new System.Drawing.Size(384, 130);
            m_c6PointPanel.TabIndex = 11;

            // Three rows at y=8, 40 and 72, 32 pixels apart. In each row the left label is at x=6
            // and the right label at x=200.
            m_c6ULLabel.Location = new System.Drawing.Point(6, 8);
            m_c6ULLabel.Name = "m_c6ULLabel";
            m_c6ULLabel.Size = new System.Drawing.Size(35, 30);
            m_c6ULLabel.Text = "Upper Left";

            m_c6URLabel.Location = new System.Drawing.Point(200, 8);
            m_c6URLabel.Name = "m_c6URLabel";
            m_c6URLabel.Size = new System.Drawing.Size(35, 30);
            m_c6URLabel.Text = "Upper Right";

            m_c6MLLabel.Location = new System.Drawing.Point(6, 40);
            m_c6MLLabel.Name = "m_c6MLLabel";
            m_c6MLLabel.Size = new System.Drawing.Size(35, 30);
            m_c6MLLabel.Text = "Mid Left";

            m_c6MRLabel.Location = new System.Drawing.Point(200, 40);
            m_c6MRLabel.Name = "m_c6MRLabel";
            m_c6MRLabel.Size = new System.Drawing.Size(35, 30);
            m_c6MRLabel.Text = "Mid Right";

            m_c6LLLabel.Location = new System.Drawing.Point(6, 72);
            m_c6LLLabel.Name = "m_c6LLLabel";
            m_c6LLLabel.Size = new System.Drawing.Size(35, 30);
            m_c6LLLabel.Text = "Lower Left";

            m_c6LRLabel.Location = new System.Drawing.Point(200, 72);
            m_c6LRLabel.Name = "m_c6LRLabel";
            m_c6LRLabel.Size = new System.Drawing.Size(35, 30);
            m_c6LRLabel.Text = "Lower Right";

            // The boxes use the same x positions as the 4-point panel. TabIndex runs 1 to 12 row
            // by row (upper, middle, lower), with the left pair before the right pair in each row.
            m_c6ULTUpDown.Location = new System.Drawing.Point(46, 8);
            m_c6ULTUpDown.Name = "m_c6ULTUpDown";
            m_c6ULTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6ULTUpDown.TabIndex = 1;
            m_c6ULTUpDown.Text = "0s";
            m_c6ULTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6ULTUpDown.ControlType = ToolBarType.TIME;
            m_c6ULTUpDown.Leave += new System.EventHandler(m_c6ULTUpDown_Leave);
            m_c6ULTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6ULTUpDown_KeyDown);
            m_c6ULVUpDown.Location = new System.Drawing.Point(118, 8);
            m_c6ULVUpDown.Name = "m_c6ULVUpDown";
            m_c6ULVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6ULVUpDown.TabIndex = 2;
            m_c6ULVUpDown.Text = "0V";
            m_c6ULVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6ULVUpDown.ControlType = ToolBarType.VOLT;
            m_c6ULVUpDown.Leave += new System.EventHandler(m_c6ULVUpDown_Leave);
            m_c6ULVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6ULVUpDown_KeyDown);
            m_c6URTUpDown.Location = new System.Drawing.Point(240, 8);
            m_c6URTUpDown.Name = "m_c6URTUpDown";
            m_c6URTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6URTUpDown.TabIndex = 3;
            m_c6URTUpDown.Text = "0s";
            m_c6URTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6URTUpDown.ControlType = ToolBarType.TIME;
            m_c6URTUpDown.Leave += new System.EventHandler(m_c6URTUpDown_Leave);
            m_c6URTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6URTUpDown_KeyDown);
            m_c6URVUpDown.Location = new System.Drawing.Point(312, 8);
            m_c6URVUpDown.Name = "m_c6URVUpDown";
            m_c6URVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6URVUpDown.TabIndex = 4;
            m_c6URVUpDown.Text = "0V";
            m_c6URVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6URVUpDown.ControlType = ToolBarType.VOLT;
            m_c6URVUpDown.Leave += new System.EventHandler(m_c6URVUpDown_Leave);
            m_c6URVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6URVUpDown_KeyDown);
            m_c6MLTUpDown.Location = new System.Drawing.Point(46, 40);
            m_c6MLTUpDown.Name = "m_c6MLTUpDown";
            m_c6MLTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6MLTUpDown.TabIndex = 5;
            m_c6MLTUpDown.Text = "0s";
            m_c6MLTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6MLTUpDown.ControlType = ToolBarType.TIME;
            m_c6MLTUpDown.Leave += new System.EventHandler(m_c6MLTUpDown_Leave);
            m_c6MLTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6MLTUpDown_KeyDown);
            m_c6MLVUpDown.Location = new System.Drawing.Point(118, 40);
            m_c6MLVUpDown.Name = "m_c6MLVUpDown";
            m_c6MLVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6MLVUpDown.TabIndex = 6;
            m_c6MLVUpDown.Text = "0V";
            m_c6MLVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6MLVUpDown.ControlType = ToolBarType.VOLT;
            m_c6MLVUpDown.Leave += new System.EventHandler(m_c6MLVUpDown_Leave);
            m_c6MLVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6MLVUpDown_KeyDown);
            m_c6MRTUpDown.Location = new System.Drawing.Point(240, 40);
            m_c6MRTUpDown.Name = "m_c6MRTUpDown";
            m_c6MRTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6MRTUpDown.TabIndex = 7;
            m_c6MRTUpDown.Text = "0s";
            m_c6MRTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6MRTUpDown.ControlType = ToolBarType.TIME;
            m_c6MRTUpDown.Leave += new System.EventHandler(m_c6MRTUpDown_Leave);
            m_c6MRTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6MRTUpDown_KeyDown);
            m_c6MRVUpDown.Location = new System.Drawing.Point(312, 40);
            m_c6MRVUpDown.Name = "m_c6MRVUpDown";
            m_c6MRVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6MRVUpDown.TabIndex = 8;
            m_c6MRVUpDown.Text = "0V";
            m_c6MRVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6MRVUpDown.ControlType = ToolBarType.VOLT;
            m_c6MRVUpDown.Leave += new System.EventHandler(m_c6MRVUpDown_Leave);
            m_c6MRVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6MRVUpDown_KeyDown);
            m_c6LLTUpDown.Location = new System.Drawing.Point(46, 72);
            m_c6LLTUpDown.Name = "m_c6LLTUpDown";
            m_c6LLTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6LLTUpDown.TabIndex = 9;
            m_c6LLTUpDown.Text = "0s";
            m_c6LLTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6LLTUpDown.ControlType = ToolBarType.TIME;
            m_c6LLTUpDown.Leave += new System.EventHandler(m_c6LLTUpDown_Leave);
            m_c6LLTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6LLTUpDown_KeyDown);
            m_c6LLVUpDown.Location = new System.Drawing.Point(118, 72);
            m_c6LLVUpDown.Name = "m_c6LLVUpDown";
            m_c6LLVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6LLVUpDown.TabIndex = 10;
            m_c6LLVUpDown.Text = "0V";
            m_c6LLVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6LLVUpDown.ControlType = ToolBarType.VOLT;
            m_c6LLVUpDown.Leave += new System.EventHandler(m_c6LLVUpDown_Leave);
            m_c6LLVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6LLVUpDown_KeyDown);
            m_c6LRTUpDown.Location = new System.Drawing.Point(240, 72);
            m_c6LRTUpDown.Name = "m_c6LRTUpDown";
            m_c6LRTUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6LRTUpDown.TabIndex = 11;
            m_c6LRTUpDown.Text = "0s";
            m_c6LRTUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6LRTUpDown.ControlType = ToolBarType.TIME;
            m_c6LRTUpDown.Leave += new System.EventHandler(m_c6LRTUpDown_Leave);
            m_c6LRTUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6LRTUpDown_KeyDown);
            m_c6LRVUpDown.Location = new System.Drawing.Point(312, 72);
            m_c6LRVUpDown.Name = "m_c6LRVUpDown";
            m_c6LRVUpDown.Size = new System.Drawing.Size(64, 20);
            m_c6LRVUpDown.TabIndex = 12;
            m_c6LRVUpDown.Text = "0V";
            m_c6LRVUpDown.TextAlign = HorizontalAlignment.Left;
            m_c6LRVUpDown.ControlType = ToolBarType.VOLT;
            m_c6LRVUpDown.Leave += new System.EventHandler(m_c6LRVUpDown_Leave);
            m_c6LRVUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_c6LRVUpDown_KeyDown);
            m_c6LineColorLabel.Location = new System.Drawing.Point(6, 104);
            m_c6LineColorLabel.Name = "m_c6LineColorLabel";
            m_c6LineColorLabel.Size = new System.Drawing.Size(72, 23);
            m_c6LineColorLabel.Text = "Line Color:";
            // Aqua and Cyan carry the same RGB value, so the Default button's Cyan looks
            // unchanged. Color.Equals can still treat the two as different, because they are
            // different named colours.
            m_c6LineColorCombo.InnerRectColor = Color.Aqua;
            m_c6LineColorCombo.Location = new System.Drawing.Point(102, 104);
            m_c6LineColorCombo.Name = "m_c6LineColorCombo";
            m_c6LineColorCombo.Size = new System.Drawing.Size(130, 21);
            m_c6LineColorCombo.TabIndex = 13;
            m_c6LineColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(SixLineColorCombo_ColorChange);

            // The picker's TabIndex is 13, after the twelve value boxes, so tabbing reaches the
            // colour last.
            m_c6PointPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.m_c6ULLabel,
                                                                                   this.m_c6URLabel,
                                                                                   this.m_c6MLLabel,
                                                                                   this.m_c6MRLabel,
                                                                                   this.m_c6LLLabel,
                                                                                   this.m_c6LRLabel,
                                                                                   this.m_c6ULTUpDown,
                                                                                   this.m_c6ULVUpDown,
                                                                                   this.m_c6URTUpDown,
                                                                                   this.m_c6URVUpDown,
                                                                                   this.m_c6MLTUpDown,
                                                                                   this.m_c6MLVUpDown,
                                                                                   this.m_c6MRTUpDown,
                                                                                   this.m_c6MRVUpDown,
                                                                                   this.m_c6LLTUpDown,
                                                                                   this.m_c6LLVUpDown,
                                                                                   this.m_c6LRTUpDown,
                                                                                   this.m_c6LRVUpDown,
                                                                                   this.m_c6LineColorLabel,
                                                                                   this.m_c6LineColorCombo});
            m_cMeasurementGroup.Controls.Add(m_c6PointPanel);
        }

        /// <summary>
        /// Builds the eye limit cursor panel: one time, one voltage and a line colour.
        /// </summary>
        private void CreateEyeLimitCursorPanel()
        {
            // Only six controls here: one time box, one voltage box, their two labels, a colour
            // label and the picker.
            m_cELCursorPanel = new System.Windows.Forms.Panel();
            m_cELCTimeLabel = new System.Windows.Forms.Label();
            m_cELCTimeUpDown = new Forms.BsTextBox();
            m_cELCVoltageLabel = new System.Windows.Forms.Label();
            m_cELCVoltageUpDown = new Forms.BsTextBox();
            m_cELCLineColorLabel = new System.Windows.Forms.Label();
            m_cELCLineColorCombo = new ColorControl.ColorPickCtrl();
            // This layout suspension is not resumed in this method.
            m_cELCursorPanel.SuspendLayout();
            SuspendLayout();

            // Unlike the 4-point and 6-point panels, the children are added before their
            // properties are set. Positions are absolute, so the finished panel looks the same
            // either way.
            m_cELCursorPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                m_cELCTimeLabel,
                m_cELCTimeUpDown,
                m_cELCVoltageLabel,
                m_cELCVoltageUpDown,
                m_cELCLineColorLabel,
                m_cELCLineColorCombo});
            // The panel shares the standard panel rectangle and takes TabIndex 12, after the
            // 4-point panel's 10 and the 6-point panel's 11.
            m_cELCursorPanel.Location = new System.Drawing.Point(8, 56);
            m_cELCursorPanel.Name = "m_cELCursorPanel";
            m_cELCursorPanel.Size = new System.Drawing.Size(384, 130);
            m_cELCursorPanel.TabIndex = 12;

            m_cELCTimeLabel.Location = new System.Drawing.Point(6, 8);
            m_cELCTimeLabel.Name = "m_cELCTimeLabel";
            m_cELCTimeLabel.RightToLeft = RightToLeft.No;
            m_cELCTimeLabel.Size = new System.Drawing.Size(58, 23);
            m_cELCTimeLabel.TabIndex = 0;
            m_cELCTimeLabel.Text = "Time: ";

            // The single-value panels use one wide 130-pixel box at x=102 instead of the 64-pixel
            // pairs of the mask panels.
            m_cELCTimeUpDown.Location = new System.Drawing.Point(102, 8);
            m_cELCTimeUpDown.Name = "m_cELCTimeUpDown";
            m_cELCTimeUpDown.Size = new System.Drawing.Size(130, 20);
            m_cELCTimeUpDown.TabIndex = 1;
            m_cELCTimeUpDown.Text = "0s";
            m_cELCTimeUpDown.ControlType = ToolBarType.TIME;
            m_cELCTimeUpDown.TextAlign = HorizontalAlignment.Left;
            m_cELCTimeUpDown.Leave += new System.EventHandler(m_cELCTimeUpDown_Leave);
            m_cELCTimeUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cELCTimeUpDown_KeyDown);

            m_cELCVoltageLabel.Location = new System.Drawing.Point(6, 56);
            m_cELCVoltageLabel.Name = "m_cELCVoltageLabel";
            m_cELCVoltageLabel.Size = new System.Drawing.Size(48, 23);
            m_cELCVoltageLabel.TabIndex = 2;
            m_cELCVoltageLabel.Text = "Voltage:";

            m_cELCVoltageUpDown.Location = new System.Drawing.Point(102, 56);
            m_cELCVoltageUpDown.Name = "m_cELCVoltageUpDown";
            m_cELCVoltageUpDown.Size = new System.Drawing.Size(130, 20);
            m_cELCVoltageUpDown.TabIndex = 3;
            m_cELCVoltageUpDown.Text = "0V";
            m_cELCVoltageUpDown.ControlType = ToolBarType.VOLT;
            m_cELCVoltageUpDown.TextAlign = HorizontalAlignment.Left;
            m_cELCVoltageUpDown.Leave += new System.EventHandler(m_cELCVoltageUpDown_Leave);
            m_cELCVoltageUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cELCVoltageUpDown_KeyDown);

            m_cELCLineColorLabel.Location = new System.Drawing.Point(6, 104);
            m_cELCLineColorLabel.Name = "m_cELCLineColorLabel";
            m_cELCLineColorLabel.Size = new System.Drawing.Size(72, 23);
            m_cELCLineColorLabel.TabIndex = 4;
            m_cELCLineColorLabel.Text = "Line Color:";

            // Starts Aqua. The Default button and both eye limit Default methods set Blue instead.
            m_cELCLineColorCombo.InnerRectColor = Color.Aqua;
            m_cELCLineColorCombo.Location = new System.Drawing.Point(102, 104);
            // This picker carries the same Name as the 6-point picker. A lookup of controls by
            // name would not tell the two apart.
            m_cELCLineColorCombo.Name = "m_c6LineColorCombo";
            m_cELCLineColorCombo.Size = new System.Drawing.Size(130, 21);
            m_cELCLineColorCombo.TabIndex = 13;
            m_cELCLineColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler (ELCLineColorCombo_ColorChange);

            // The panel joins the group and is hidden a moment later in CreateMeasurementGroup,
            // together with the other non-default panels.
            m_cMeasurementGroup.Controls.Add(m_cELCursorPanel);
        }

        /// <summary>
        /// Builds the upper/lower mask panel: two voltage positions and a line colour.
        /// </summary>
        private void CreateUpperLowerMaskPanel()
        {
            // This panel holds two voltage boxes and a colour picker, each with its label on the
            // left.
            m_cULMaskPanel = new System.Windows.Forms.Panel();
            m_cUMPosLabel = new System.Windows.Forms.Label();
            m_cUMPosUpDown = new Forms.BsTextBox();
            m_cLMPosLabel = new System.Windows.Forms.Label();
            m_cLMPosUpDown = new Forms.BsTextBox();
            m_cULMLineColorLabel = new System.Windows.Forms.Label();
            m_cULMLineColorCombo = new ColorControl.ColorPickCtrl();
            // Here suspend and resume are paired within the method: the panel resumes before it is
            // added to the group, and the page resumes at the end, neither one forcing a layout
            // pass.
            m_cULMaskPanel.SuspendLayout();
            SuspendLayout();

            m_cULMaskPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                m_cUMPosLabel,
                m_cUMPosUpDown,
                m_cLMPosLabel,
                m_cLMPosUpDown,
                m_cULMLineColorLabel,
                m_cULMLineColorCombo});
            m_cULMaskPanel.Location = new System.Drawing.Point(8, 56);
            m_cULMaskPanel.Name = "m_cULMaskPanel";
            m_cULMaskPanel.Size = new System.Drawing.Size(384, 130);
            m_cULMaskPanel.TabIndex = 13;

            // The labels are 70 by 30 pixels, tall enough for two lines.
            m_cUMPosLabel.Location = new System.Drawing.Point(6, 12);
            m_cUMPosLabel.Name = "m_cUMPosLabel";
            m_cUMPosLabel.Size = new System.Drawing.Size(70, 30);
            m_cUMPosLabel.TabIndex = 0;
            m_cUMPosLabel.Text = "Upper Mask Position";

            // The box sits at y=16 while its label starts at y=12, so the 30-pixel label straddles
            // the 20-pixel box.
            m_cUMPosUpDown.Location = new System.Drawing.Point(102, 16);
            m_cUMPosUpDown.Name = "m_cUMPosUpDown";
            m_cUMPosUpDown.Size = new System.Drawing.Size(130, 20);
            m_cUMPosUpDown.TabIndex = 1;
            // This VOLT box starts with the text "0s". Set4PointData-style loading in Initialize
            // replaces it with a "V" value.
            m_cUMPosUpDown.Text = "0s";
            m_cUMPosUpDown.ControlType = ToolBarType.VOLT;
            m_cUMPosUpDown.TextAlign = HorizontalAlignment.Left;
            m_cUMPosUpDown.Leave += new System.EventHandler(m_cUMPosUpDown_Leave);
            m_cUMPosUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cUMPosUpDown_KeyDown);

            m_cLMPosLabel.Location = new System.Drawing.Point(6, 60);
            m_cLMPosLabel.Name = "m_cLMPosLabel";
            m_cLMPosLabel.Size = new System.Drawing.Size(70, 30);
            m_cLMPosLabel.TabIndex = 2;
            m_cLMPosLabel.Text = "Lower Mask Position";

            m_cLMPosUpDown.Location = new System.Drawing.Point(102, 64);
            m_cLMPosUpDown.Name = "m_cLMPosUpDown";
            m_cLMPosUpDown.Size = new System.Drawing.Size(130, 20);
            m_cLMPosUpDown.TabIndex = 3;
            // Starts at 0V, the same text DefaultULMaskWhenNoData writes.
            m_cLMPosUpDown.Text = "0V";
            m_cLMPosUpDown.ControlType = ToolBarType.VOLT;
            m_cLMPosUpDown.TextAlign = HorizontalAlignment.Left;
            m_cLMPosUpDown.Leave += new System.EventHandler(m_cLMPosUpDown_Leave);
            m_cLMPosUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cLMPosUpDown_KeyDown);

            m_cULMLineColorLabel.Location = new System.Drawing.Point(6, 104);
            m_cULMLineColorLabel.Name = "m_cULMLineColorLabel";
            m_cULMLineColorLabel.Size = new System.Drawing.Size(72, 23);
            m_cULMLineColorLabel.TabIndex = 4;
            m_cULMLineColorLabel.Text = "Line Color:";

            m_cULMLineColorCombo.BackColor = System.Drawing.SystemColors.Control;
            // Starts Aqua and becomes LightGreen through the Default paths.
            m_cULMLineColorCombo.InnerRectColor = Color.Aqua;
            m_cULMLineColorCombo.Location = new System.Drawing.Point(102, 104);
            m_cULMLineColorCombo.Name = "m_cULMLineColorCombo";
            // Readonly false is set explicitly on this picker and on the slope and both histogram
            // pickers. The 4-point, 6-point and eye limit pickers leave it at the control's own
            // default.
            m_cULMLineColorCombo.Readonly = false;
            m_cULMLineColorCombo.Size = new System.Drawing.Size(130, 21);
            m_cULMLineColorCombo.TabIndex = 5;
            m_cULMLineColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(ULMLineColorCombo_ColorChange);

            m_cULMaskPanel.ResumeLayout(false);
            m_cMeasurementGroup.Controls.Add(m_cULMaskPanel);
            
            ResumeLayout(false);
        }

        /// <summary>
        /// Builds the slope panel: two time/voltage points and a line colour.
        /// </summary>
        private void CreateSlopePanel()
        {
            // Point 1 is on the row at y=16 and point 2 on the row at y=60. Each point has its
            // time box at x=102 and its voltage box at x=168.
            m_cSlopePanel = new System.Windows.Forms.Panel();
            m_cSlopePoint1Label = new System.Windows.Forms.Label();
            m_cSlopePoint2Label = new System.Windows.Forms.Label();
            m_cSlopePt1TimeUpDown = new Forms.BsTextBox();
            m_cSlopePt1VoltUpDown = new Forms.BsTextBox();
            m_cSlopePt2TimeUpDown = new Forms.BsTextBox();
            m_cSlopePt2VoltUpDown = new Forms.BsTextBox();
            m_cSlopeLineColorLabel = new System.Windows.Forms.Label();
            m_cSlopeLineColorCombo = new ColorControl.ColorPickCtrl();
            m_cSlopePanel.SuspendLayout();
            SuspendLayout();

            m_cSlopePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                m_cSlopePoint1Label,
                m_cSlopePoint2Label,
                m_cSlopePt1TimeUpDown,
                m_cSlopePt1VoltUpDown,
                m_cSlopePt2TimeUpDown,
                m_cSlopePt2VoltUpDown,
                m_cSlopeLineColorLabel,
                m_cSlopeLineColorCombo});
            // The slope panel takes TabIndex 14 within the group and the same rectangle as the
            // other panels.
            m_cSlopePanel.Location = new System.Drawing.Point(8, 56);
            m_cSlopePanel.Name = "m_cSlopePanel";
            m_cSlopePanel.Size = new System.Drawing.Size(384, 130);
            m_cSlopePanel.TabIndex = 14;

            m_cSlopePoint1Label.Location = new System.Drawing.Point(16, 16);
            m_cSlopePoint1Label.Name = "m_cSlopePoint1Label";
            m_cSlopePoint1Label.Size = new System.Drawing.Size(80, 20);
            m_cSlopePoint1Label.TabIndex = 0;
            m_cSlopePoint1Label.Text = "Point 1:";
            m_cSlopePoint1Label.TextAlign = ContentAlignment.MiddleLeft;

            m_cSlopePoint2Label.Location = new System.Drawing.Point(16, 60);
            m_cSlopePoint2Label.Name = "m_cSlopePoint2Label";
            m_cSlopePoint2Label.Size = new System.Drawing.Size(80, 20);
            m_cSlopePoint2Label.TabIndex = 2;
            m_cSlopePoint2Label.Text = "Point 2:";
            m_cSlopePoint2Label.TextAlign = ContentAlignment.MiddleLeft;


            // Each point's time box is 64 pixels wide, leaving a 2-pixel gap before its voltage
            // box at x=168.
            m_cSlopePt1TimeUpDown.Location = new System.Drawing.Point(102, 16);
            m_cSlopePt1TimeUpDown.Name = "m_cSlopePt1TimeUpDown";
            m_cSlopePt1TimeUpDown.Size = new System.Drawing.Size(64, 20);
            m_cSlopePt1TimeUpDown.TabIndex = 3;
            m_cSlopePt1TimeUpDown.Text = "0s";
            m_cSlopePt1TimeUpDown.ControlType = ToolBarType.TIME;
            m_cSlopePt1TimeUpDown.TextAlign = HorizontalAlignment.Left;
            m_cSlopePt1TimeUpDown.Leave += new System.EventHandler(m_cSlopePt1TimeUpDown_Leave);
            m_cSlopePt1TimeUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cSlopePt1TimeUpDown_KeyDown);

            m_cSlopePt1VoltUpDown.Location = new System.Drawing.Point(168, 16);
            m_cSlopePt1VoltUpDown.Name = "m_cSlopePt1VoltUpDown";
            m_cSlopePt1VoltUpDown.Size = new System.Drawing.Size(64, 20);
            // All four slope boxes share TabIndex 3, so tab order among them falls back to the
            // order in which they were added to the panel.
            m_cSlopePt1VoltUpDown.TabIndex = 3;
            m_cSlopePt1VoltUpDown.Text = "0V";
            m_cSlopePt1VoltUpDown.ControlType = ToolBarType.VOLT;
            m_cSlopePt1VoltUpDown.TextAlign = HorizontalAlignment.Left;
            m_cSlopePt1VoltUpDown.Leave += new System.EventHandler(m_cSlopePt1VoltUpDown_Leave);
            m_cSlopePt1VoltUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cSlopePt1VoltUpDown_KeyDown);

            m_cSlopePt2TimeUpDown.Location = new System.Drawing.Point(102, 60);
            m_cSlopePt2TimeUpDown.Name = "m_cSlopePt2TimeUpDown";
            m_cSlopePt2TimeUpDown.Size = new System.Drawing.Size(64, 20);
            m_cSlopePt2TimeUpDown.TabIndex = 3;
            m_cSlopePt2TimeUpDown.Text = "0s";
            m_cSlopePt2TimeUpDown.ControlType = ToolBarType.TIME;
            m_cSlopePt2TimeUpDown.TextAlign = HorizontalAlignment.Left;
            m_cSlopePt2TimeUpDown.Leave += new System.EventHandler(m_cSlopePt2TimeUpDown_Leave);
            m_cSlopePt2TimeUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cSlopePt2TimeUpDown_KeyDown);

            m_cSlopePt2VoltUpDown.Location = new System.Drawing.Point(168, 60);
            m_cSlopePt2VoltUpDown.Name = "m_cSlopePt2VoltUpDown";
            m_cSlopePt2VoltUpDown.Size = new System.Drawing.Size(64, 20);
            m_cSlopePt2VoltUpDown.TabIndex = 3;
            m_cSlopePt2VoltUpDown.Text = "0V";
            m_cSlopePt2VoltUpDown.ControlType = ToolBarType.VOLT;
            m_cSlopePt2VoltUpDown.TextAlign = HorizontalAlignment.Left;
            m_cSlopePt2VoltUpDown.Leave += new System.EventHandler(m_cSlopePt2VoltUpDown_Leave);
            m_cSlopePt2VoltUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cSlopePt2VoltUpDown_KeyDown);


            m_cSlopeLineColorLabel.Location = new System.Drawing.Point(16, 104);
            m_cSlopeLineColorLabel.Name = "m_cSlopeLineColorLabel";
            m_cSlopeLineColorLabel.Size = new System.Drawing.Size(80, 21);
            m_cSlopeLineColorLabel.TabIndex = 4;
            m_cSlopeLineColorLabel.Text = "Line Color:";
            m_cSlopeLineColorLabel.TextAlign = ContentAlignment.MiddleLeft;

            m_cSlopeLineColorCombo.BackColor = SystemColors.Control;
            // Starts Aqua and becomes Turquoise through the Default paths.
            m_cSlopeLineColorCombo.InnerRectColor = Color.Aqua;
            m_cSlopeLineColorCombo.Location = new System.Drawing.Point(102, 104);
            m_cSlopeLineColorCombo.Name = "m_cSlopeLineColorCombo";
            m_cSlopeLineColorCombo.Readonly = false;
            m_cSlopeLineColorCombo.Size = new System.Drawing.Size(130, 21);
            m_cSlopeLineColorCombo.TabIndex = 5;
            m_cSlopeLineColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(SlopeLineColorCombo_ColorChange);

            // AddRange with a single panel has the same effect as the Add calls used for the other
            // panels.
            m_cMeasurementGroup.Controls.AddRange(new System.Windows.Forms.Control[] {m_cSlopePanel});
            
            m_cSlopePanel.ResumeLayout(false);
            ResumeLayout(false);        
        }

        /// <summary>
        /// Builds the horizontal histogram panel: a Linear/Log scale, a voltage level and a line
        /// colour.
        /// </summary>
        private void CreateHorizontalHistogramPanel()
        {
            // This panel holds a Linear/Log scale list at y=16, a voltage level box at y=60 and a
            // colour picker at y=103, each with a label at x=6.
            m_cHorzHistPanel = new System.Windows.Forms.Panel();
            m_cHorzColorLabel = new System.Windows.Forms.Label();
            m_cHorzLineColorCombo = new ColorControl.ColorPickCtrl();
            m_cHorzVoltageUpDown = new Forms.BsTextBox();
            m_cHorzVoltageLabel = new System.Windows.Forms.Label();
            m_cHorzScaleCombo = new System.Windows.Forms.ComboBox();
            m_cHorzScaleLabel = new System.Windows.Forms.Label();
            m_cHorzHistPanel.SuspendLayout();
            SuspendLayout();

            m_cHorzHistPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                m_cHorzColorLabel,
                m_cHorzLineColorCombo,
                m_cHorzVoltageUpDown,
                m_cHorzVoltageLabel,
                m_cHorzScaleCombo,
                m_cHorzScaleLabel});
            m_cHorzHistPanel.Location = new System.Drawing.Point(8, 56);
            m_cHorzHistPanel.Name = "m_cHorzHistPanel";
            m_cHorzHistPanel.Size = new System.Drawing.Size(384, 130);
            m_cHorzHistPanel.TabIndex = 15;

            m_cHorzColorLabel.Location = new System.Drawing.Point(6, 103);
            m_cHorzColorLabel.Name = "m_cHorzColorLabel";
            m_cHorzColorLabel.Size = new System.Drawing.Size(72, 21);
            m_cHorzColorLabel.TabIndex = 4;
            m_cHorzColorLabel.Text = "Line Color:";
            m_cHorzColorLabel.TextAlign = ContentAlignment.MiddleLeft;


            m_cHorzLineColorCombo.BackColor = System.Drawing.SystemColors.Control;
            m_cHorzLineColorCombo.InnerRectColor = Color.Aqua;
            m_cHorzLineColorCombo.Location = new System.Drawing.Point(102, 103);
            m_cHorzLineColorCombo.Name = "m_cHorzLineColorCombo";
            m_cHorzLineColorCombo.Readonly = false;
            // This picker is 121 pixels wide, while the matching picker on the vertical histogram
            // panel is 130.
            m_cHorzLineColorCombo.Size = new System.Drawing.Size(121, 21);
            m_cHorzLineColorCombo.TabIndex = 5;
            m_cHorzLineColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(HorzLineColorCombo_ColorChange);

            // No TextAlign is set on this box or on the vertical time box, so both keep the
            // TextBox default.
            m_cHorzVoltageUpDown.Location = new System.Drawing.Point(102, 60);
            m_cHorzVoltageUpDown.Name = "m_cHorzVoltageUpDown";
            m_cHorzVoltageUpDown.Size = new System.Drawing.Size(130, 20);
            m_cHorzVoltageUpDown.TabIndex = 3;
            m_cHorzVoltageUpDown.Text = "0V";
            m_cHorzVoltageUpDown.ControlType = ToolBarType.VOLT;
            m_cHorzVoltageUpDown.Leave += new System.EventHandler(m_cHorzVoltageUpDown_Leave);
            m_cHorzVoltageUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cHorzVoltageUpDown_KeyDown);

            m_cHorzVoltageLabel.Location = new System.Drawing.Point(6, 60);
            m_cHorzVoltageLabel.Name = "m_cHorzVoltageLabel";
            m_cHorzVoltageLabel.Size = new System.Drawing.Size(80, 20);
            m_cHorzVoltageLabel.TabIndex = 2;
            m_cHorzVoltageLabel.Text = "Voltage Level";
            m_cHorzVoltageLabel.TextAlign = ContentAlignment.MiddleLeft;

            m_cHorzScaleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index 0 means Linear and index 1 means Log. SetHorizontalHistData and
            // ApplyHorzHistoValues both depend on this order.
            m_cHorzScaleCombo.Items.AddRange(new object[] {
                "Linear",
                "Log"});
            m_cHorzScaleCombo.Location = new System.Drawing.Point(102, 16);
            m_cHorzScaleCombo.Name = "m_cHorzScaleCombo";
            m_cHorzScaleCombo.Size = new System.Drawing.Size(130, 21);
            m_cHorzScaleCombo.TabIndex = 1;
            // Attached after the items are added. The index stays -1 until SetHorizontalHistData
            // or a Default method selects one, and each change from then on enables Apply.
            m_cHorzScaleCombo.SelectedIndexChanged += new System.EventHandler(this.HorzScaleCombo_SelectedIndexChanged);

            m_cHorzScaleLabel.Location = new System.Drawing.Point(6, 16);
            m_cHorzScaleLabel.Name = "m_cHorzScaleLabel";
            m_cHorzScaleLabel.Size = new System.Drawing.Size(56, 21);
            m_cHorzScaleLabel.TabIndex = 0;
            m_cHorzScaleLabel.Text = "Scale:";
            m_cHorzScaleLabel.TextAlign = ContentAlignment.MiddleLeft;

            // This panel is added to the group while its layout is still suspended and resumes
            // right after, the same order as the slope panel.
            m_cMeasurementGroup.Controls.Add(m_cHorzHistPanel);

            m_cHorzHistPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Builds the vertical histogram panel: a Linear/Log scale, a time level and a line colour.
        /// </summary>
        private void CreateVerticalHistogramPanel()
        {
            // Built the same way as the horizontal histogram panel, with a time level box in place
            // of the voltage level box.
            m_cVertHistPanel = new System.Windows.Forms.Panel();
            m_cVertColorLabel = new System.Windows.Forms.Label();
            m_cVertLineColorCombo = new ColorControl.ColorPickCtrl();
            m_cVertTimeUpDown = new Forms.BsTextBox();
            m_cVertTimeLabel = new System.Windows.Forms.Label();
            m_cVertScaleCombo = new System.Windows.Forms.ComboBox();
            m_cVertScaleLabel = new System.Windows.Forms.Label();
            m_cVertHistPanel.SuspendLayout();
            SuspendLayout();

            m_cVertHistPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                m_cVertColorLabel,
                m_cVertLineColorCombo,
                m_cVertTimeUpDown,
                m_cVertTimeLabel,
                m_cVertScaleCombo,
                m_cVertScaleLabel});
            m_cVertHistPanel.Location = new System.Drawing.Point(8, 56);
            m_cVertHistPanel.Name = "m_cVertHistPanel";
            m_cVertHistPanel.Size = new System.Drawing.Size(384, 130);
            // This panel shares TabIndex 15 with the horizontal histogram panel. Only one of the
            // two is ever visible.
            m_cVertHistPanel.TabIndex = 15;

            m_cVertColorLabel.Location = new System.Drawing.Point(6, 103);
            m_cVertColorLabel.Name = "m_cVertColorLabel";
            m_cVertColorLabel.Size = new System.Drawing.Size(72, 21);
            m_cVertColorLabel.TabIndex = 4;
            m_cVertColorLabel.Text = "Line Color:";
            m_cVertColorLabel.TextAlign = ContentAlignment.MiddleLeft;

            m_cVertLineColorCombo.BackColor = System.Drawing.SystemColors.Control;
            m_cVertLineColorCombo.InnerRectColor = Color.Aqua;
            m_cVertLineColorCombo.Location = new System.Drawing.Point(102, 103);
            m_cVertLineColorCombo.Name = "m_cVertLineColorCombo";
            m_cVertLineColorCombo.Readonly = false;
            m_cVertLineColorCombo.Size = new System.Drawing.Size(130, 21);
            m_cVertLineColorCombo.TabIndex = 5;
            m_cVertLineColorCombo.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(VertLineColorCombo_ColorChange);

            // The time level box is a TIME box, so Initialize gives it the time range and
            // horizontal step rather than the voltage values its horizontal counterpart gets.
            m_cVertTimeUpDown.Location = new System.Drawing.Point(102, 60);
            m_cVertTimeUpDown.Name = "m_cVertTimeUpDown";
            m_cVertTimeUpDown.Size = new System.Drawing.Size(130, 20);
            m_cVertTimeUpDown.TabIndex = 3;
            m_cVertTimeUpDown.Text = "0s";
            m_cVertTimeUpDown.ControlType = ToolBarType.TIME;
            m_cVertTimeUpDown.Leave += new System.EventHandler(m_cVertTimeUpDown_Leave);
            m_cVertTimeUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cVertTimeUpDown_KeyDown);

            m_cVertTimeLabel.Location = new System.Drawing.Point(6, 60);
            m_cVertTimeLabel.Name = "m_cVertTimeLabel";
            m_cVertTimeLabel.Size = new System.Drawing.Size(80, 20);
            m_cVertTimeLabel.TabIndex = 2;
            m_cVertTimeLabel.Text = "Time Level";
            m_cVertTimeLabel.TextAlign = ContentAlignment.MiddleLeft;

            // The items must stay Linear then Log. SetVerticalHistData and ApplyVertHistoValues
            // treat index 0 as LINEAR and any other index as LOG.
            m_cVertScaleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cVertScaleCombo.Items.AddRange(new object[] {
                "Linear",
                "Log"});
            m_cVertScaleCombo.Location = new System.Drawing.Point(102, 16);
            m_cVertScaleCombo.Name = "m_cVertScaleCombo";
            m_cVertScaleCombo.Size = new System.Drawing.Size(130, 21);
            m_cVertScaleCombo.TabIndex = 1;
            m_cVertScaleCombo.SelectedIndexChanged += new System.EventHandler(this.VertScaleCombo_SelectedIndexChanged);

            m_cVertScaleLabel.Location = new System.Drawing.Point(6, 16);
            m_cVertScaleLabel.Name = "m_cVertScaleLabel";
            m_cVertScaleLabel.Size = new System.Drawing.Size(56, 21);
            m_cVertScaleLabel.TabIndex = 0;
            m_cVertScaleLabel.Text = "Scale:";
            m_cVertScaleLabel.TextAlign = ContentAlignment.MiddleLeft;

            // Added to the group last, so it is the seventh panel the option handler can show.
            m_cMeasurementGroup.Controls.Add(m_cVertHistPanel);
            
            m_cVertHistPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
        #region data setup and reset functions

        #region normal data setup functions
        /// <summary>
        /// Writes the model's 4-point values into the boxes as display strings with a unit suffix.
        /// </summary>
        private void Set4PointData()
        {
            // Note this function is only called upon when form is first initialized.
            if( null == m_objMeasurementProp ) return;

            // Each value is formatted by ConvertToDisplayString and followed by its unit letter.
            // ApplyChanges reads the same text back through ConvertStringToDecimal, so an
            // untouched box stores the loaded value again only if that round trip gives the same
            // number.
            m_c4LLTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.FourPointMeasurement.LowerLeftTime) + "s" ;
            m_c4LLVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.FourPointMeasurement.LowerLeftVolt) + "V";
            m_c4LRTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.FourPointMeasurement.LowerRightTime) + "s";
            m_c4LRVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.FourPointMeasurement.LowerRightVolt) + "V";
            m_c4ULTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.FourPointMeasurement.UpperLeftTime) + "s";
            m_c4ULVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.FourPointMeasurement.UpperLeftVolt) + "V";
            m_c4URTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.FourPointMeasurement.UpperRightTime) + "s";
            m_c4URVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.FourPointMeasurement.UpperRightVolt) + "V";
        }
        /// <summary>
        /// Called only from Initialize, after m_objMeasurementProp has been read. It fills the
        /// twelve six-point boxes in the same text form as Set4PointData.
        /// </summary>
        private void Set6PointData()
        {
            // Time boxes get an s suffix and voltage boxes a V suffix, matching the TIME or VOLT
            // ControlType of each box.
            m_c6LLTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.LowerLeftTime) +"s";
            m_c6LLVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.LowerLeftVolt) + "V";
            m_c6LRTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.LowerRightTime) + "s";
            m_c6LRVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.LowerRightVolt) + "V";
            m_c6MLTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.MiddleLeftTime) + "s" ;
            m_c6MLVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.MiddleLeftVolt) + "V";
            m_c6MRTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.MiddleRightTime) + "s";
            m_c6MRVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.MiddleRightVolt) + "V";
            m_c6ULTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.UpperLeftTime) + "s";
            m_c6ULVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.UpperLeftVolt) + "V";
            m_c6URTUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.UpperRightTime) + "s";
            m_c6URVUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SixPointMeasurement.UpperRightVolt) + "V";
        }

        /// <summary>
        /// Writes the cursor's time with an s suffix and its voltage with a V suffix. The line
        /// colour was already loaded in Initialize.
        /// </summary>
        private void SetEyeLimitData()
        {
            m_cELCTimeUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.ELCursorMeasurement.Time) + "s";
            m_cELCVoltageUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.ELCursorMeasurement.Volt) + "V";
        }

        /// <summary>
        /// Fills the two slope points. As in the other setters, the colour is handled separately in
        /// Initialize.
        /// </summary>
        private void SetSlopeData()
        {
            m_cSlopePt1TimeUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SlopeMeasurement.Point1Time)+ "s" ;
            m_cSlopePt1VoltUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SlopeMeasurement.Point1Volt) + "V";
            m_cSlopePt2TimeUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SlopeMeasurement.Point2Time) + "s";
            m_cSlopePt2VoltUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.SlopeMeasurement.Point2Volt) + "V";
        }

        /// <summary>
        /// Both positions are voltages, so both are written with a V suffix.
        /// </summary>
        private void SetUpperLowerMaskData()
        {
            m_cUMPosUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.ULMaskMeasurement.UpperMaskPos) + "V"; 
            m_cLMPosUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.ULMaskMeasurement.LowerMaskPos) + "V";        
        }

        private void SetHorizontalHistData()
        {
            m_cHorzVoltageUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.HorzHistogramMeasurement.VoltageLevel) + "V";

            // Any scale other than LINEAR is shown as Log, index 1.
            if (m_objMeasurementProp.HorzHistogramMeasurement.Scale == ScaleType.LINEAR)
            {
                // An index change here raises HorzScaleCombo_SelectedIndexChanged, so loading can
                // enable Apply.
                m_cHorzScaleCombo.SelectedIndex = 0;
            }
            else
            {
                // A model value of LOG lands here and selects the second item.
                m_cHorzScaleCombo.SelectedIndex = 1;
            }
               
        }

        private void SetVerticalHistData()
        {
            // The time level gets an s suffix, matching its TIME box.
            m_cVertTimeUpDown.Text = HelperFunctions.ConvertToDisplayString(m_objMeasurementProp.VertHistogramMeasurement.TimeLevel) + "s";

            // Any scale other than LINEAR is shown as Log, index 1.
            if (m_objMeasurementProp.VertHistogramMeasurement.Scale == ScaleType.LINEAR)
            {
                m_cVertScaleCombo.SelectedIndex = 0;
            }
            else
            {
                // The result is the same as in the horizontal case: a change of index enables
                // Apply during loading.
                m_cVertScaleCombo.SelectedIndex = 1;
            }
        }	
        #endregion

        #endregion

        #region data change functions
        // color change.
        private void GraticuleColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            // Every colour change only enables the dialog's Apply. Nothing reaches the model until
            // ApplyChanges runs.
            EnableApply();
        }
        /// <summary>
        /// The sender and event arguments are not used. All eleven picker handlers have this
        /// one-line form, so a new picker only needs another handler that calls EnableApply.
        /// </summary>
        private void BackgroundColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        /// <summary>
        /// The clock colour reaches ClockColor only through ApplyGeneralEyeProperties when the
        /// dialog applies.
        /// </summary>
        private void ClockColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        /// <summary>
        /// The highlight colour is stored into HighlightColor by the same apply step as the other
        /// display colours.
        /// </summary>
        private void HighlightColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        private void VertLineColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        private void ULMLineColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        private void SlopeLineColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        private void SixLineColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        private void HorzLineColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        private void FourLineColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }
        private void ELCLineColorCombo_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            EnableApply();
        }

        // show graticule
        private void ShowGraticuleCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Enable/Disable color combo.
            m_cGraticuleColorCombo.Enabled = m_cShowGraticuleCheck.Checked;
            // Disabling the picker while the graticule is hidden does not clear its colour, so
            // turning the graticule back on restores the previous choice.
            EnableApply();
        }

        // vertical scale change
        private void VertScaleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Apply if necessary.
            EnableApply();
        }

        // horizontal scale change
        private void HorzScaleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Apply if necessary.
            EnableApply();
        }

        // measurement options
        private void MeasurementOptionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// Hide the current active panel
			m_cActivePanel.Hide();

			// Show the new appropriate active panel
			switch ((MeasurementOptionType)m_cMeasurementOptionCombo.SelectedIndex)
			{
				// An index of -1 matches no case. The old panel is then hidden and nothing is
				// shown, leaving m_cActivePanel pointing at a hidden panel.
				case MeasurementOptionType.FOUR_POINT		 :

                    // Each case shows its panel and then records it, so the next selection change
                    // hides the panel that is visible now.
                    m_c4PointPanel.Show();  
                    m_cActivePanel = m_c4PointPanel;
                    break; 
				    
				case MeasurementOptionType.SIX_POINT	   :
                    
					m_c6PointPanel.Show();
                    m_cActivePanel = m_c6PointPanel;
                    break; 

				case MeasurementOptionType.EYE_LIMIT_CURSOR		 :

                    m_cELCursorPanel.Show();
                    m_cActivePanel = m_cELCursorPanel;
                    break; 

				case MeasurementOptionType.UPPER_LOWER_MASK	 :

                    m_cULMaskPanel.Show();
                    m_cActivePanel = m_cULMaskPanel;
                    break; 
				    
				case MeasurementOptionType.SLOPE	   :
                
					m_cSlopePanel.Show();
                    m_cActivePanel = m_cSlopePanel;
                    break; 

				// The two histogram cases work like the others. The scale lists inside these
				// panels keep their own selection when the panel is hidden.
				case MeasurementOptionType.HORIZONTAL_HISTOGRAM :

                    m_cHorzHistPanel.Show();
                    m_cActivePanel = m_cHorzHistPanel;
                    break; 
				    
				case MeasurementOptionType.VERTICAL_HISTOGRAM	   :
                
					m_cVertHistPanel.Show();
                    m_cActivePanel = m_cVertHistPanel;
                    break; 
			}
        }
        private void FourPointInitialized()
        {
        }
        #endregion

        /// <summary>
        /// Parent is the TabControl and Parent.Parent is assumed to be a BsPropertiesDlg. Elsewhere
        /// the cast throws, and an unparented page gives a null dereference.
        /// </summary>
        private void EnableApply()
        {
            ((BsPropertiesDlg)Parent.Parent).EnableApply();
        }

        /// <summary>
        /// Resets all display colours first, then the measurement values. The colours are reset
        /// even when there is no eye data, because the null check comes after them.
        /// </summary>
        private void DefaultBtn_Click(object sender, System.EventArgs e)
        {
            // If the box was unchecked, this raises CheckedChanged, which re-enables the graticule
            // picker and calls EnableApply.
            m_cShowGraticuleCheck.Checked = true;
            m_cGraticuleColorCombo.InnerRectColor  = Color.Olive;
            m_cBackgroundColorCombo.InnerRectColor = Color.Black;
            m_cClockColorCombo.InnerRectColor      = Color.Orange;
			m_cHighlightColorCombo.InnerRectColor = Color.White;
            // The seven line colours set here are set again, to the same values, by the Default
            // method each branch below calls. They stay as set here when those methods return
            // early for missing eye data.
            m_c4LineColorCombo.InnerRectColor      = Color.Yellow;
            m_c6LineColorCombo.InnerRectColor      = Color.Cyan;
            m_cELCLineColorCombo.InnerRectColor    = Color.Blue;
            m_cULMLineColorCombo.InnerRectColor    = Color.LightGreen;
            m_cSlopeLineColorCombo.InnerRectColor  = Color.Turquoise;
            m_cHorzLineColorCombo.InnerRectColor   = Color.Red;
            m_cVertLineColorCombo.InnerRectColor   = Color.Red;
            // CurrentEyeData decides which branch runs, while six of the seven WhenThereisData
            // methods read CurrentData.EyeData. When those two differ, the ranges used for most
            // values come from CurrentData.EyeData.
            BsEyeData eyeData = BsComponentManager.CurrentEyeData;
            if (null == eyeData )
            {
                return;
            }

            // With no captured data every field goes to zero. With data, the fields are placed at
            // fixed fractions of the data range.
            if( ! eyeData.HasData )
            {
                // With no data, every box goes back to zero text and both scale lists go back to
                // index 0, Linear.
                Default4PointWhenNoData();
                Default6PointWhenNoData();
                DefaultELCursorWhenNoData();
                DefaultULMaskWhenNoData();
                DefaultSlopeWhenNoData();
                DefaultHorzHistoWhenNoData();
                DefaultVertHistoWhenNoData();
            }
            else
            {
                // With data, each value is computed from the range of the eye data. None of these
                // results is rounded to the data resolution here.
                Default4PointWhenThereisData();
                Default6PointWhenThereisData();
                DefaultELCursorWhenThereisData();
                DefaultULMaskWhenThereisData();
                DefaultSlopeWhenThereisData();
                DefaultHorzHistoWhenThereisData();
                DefaultVertHistoWhenThereisData();
            }

            // This is reached only when eye data exists. With none, the colours above change
            // without Apply being enabled by this method, apart from any colour change events the
            // pickers raise.
            EnableApply();
        }

        /// <summary>
        /// Zero defaults for the no-data case. The colour is the same Yellow that DefaultBtn_Click
        /// has just set.
        /// </summary>
        private void Default4PointWhenNoData()
        {
            // Writes the same 0s and 0V text the 4-point boxes get at construction.
            m_c4ULTUpDown.Text = "0s";
            m_c4ULVUpDown.Text = "0V";
            m_c4URTUpDown.Text = "0s";
            m_c4URVUpDown.Text = "0V";
            m_c4LLTUpDown.Text = "0s";
            m_c4LLVUpDown.Text = "0V";
            m_c4LRTUpDown.Text = "0s";
            m_c4LRVUpDown.Text = "0V";
            m_c4LineColorCombo.InnerRectColor = Color.Yellow;
        }

        /// <summary>
        /// Zeroes all twelve six-point boxes in the same text form as the 4-point ones.
        /// </summary>
        private void Default6PointWhenNoData()
        {
            m_c6LLTUpDown.Text = "0s";
            m_c6LLVUpDown.Text = "0V";
            m_c6LRTUpDown.Text = "0s";
            m_c6LRVUpDown.Text = "0V";
            m_c6MLTUpDown.Text = "0s";
            m_c6MLVUpDown.Text = "0V";
            m_c6MRTUpDown.Text = "0s";
            m_c6MRVUpDown.Text = "0V";
            m_c6ULTUpDown.Text = "0s";
            m_c6ULVUpDown.Text = "0V";
            m_c6URTUpDown.Text = "0s";
            m_c6URVUpDown.Text = "0V";
            m_c6LineColorCombo.InnerRectColor = Color.Cyan;
        }

        /// <summary>
        /// Puts the cursor at zero time and zero volts and sets its Blue colour again.
        /// </summary>
        private void DefaultELCursorWhenNoData()
        {
            m_cELCTimeUpDown.Text = "0s";
            m_cELCVoltageUpDown.Text = "0V";
            m_cELCLineColorCombo.InnerRectColor = Color.Blue;
        }
        
        /// <summary>
        /// Both mask positions become 0V, so with no data the upper and lower masks coincide.
        /// </summary>
        private void DefaultULMaskWhenNoData()
        {
            m_cUMPosUpDown.Text = "0V";
            m_cLMPosUpDown.Text = "0V";
            m_cULMLineColorCombo.InnerRectColor = Color.LightGreen;
        }

        /// <summary>
        /// Both slope points become the origin, so with no data the two points coincide.
        /// </summary>
        private void DefaultSlopeWhenNoData()
        {
            m_cSlopePt1TimeUpDown.Text = "0s";
            m_cSlopePt1VoltUpDown.Text = "0V";
            m_cSlopePt2TimeUpDown.Text = "0s";
            m_cSlopePt2VoltUpDown.Text = "0V";
            m_cSlopeLineColorCombo.InnerRectColor = Color.Turquoise;
        }

        private void DefaultHorzHistoWhenNoData()
        {
            // Index 0 is Linear. The assignment raises the scale handler only when the index was
            // something else.
            m_cHorzScaleCombo.SelectedIndex = 0;
            m_cHorzVoltageUpDown.Text = "0V";
            m_cHorzLineColorCombo.InnerRectColor = Color.Red;
        }

        private void DefaultVertHistoWhenNoData()
        {
            // Selecting Linear here also raises VertScaleCombo_SelectedIndexChanged if the list
            // was on Log.
            m_cVertScaleCombo.SelectedIndex = 0;
            m_cVertTimeUpDown.Text = "0s";
            m_cVertLineColorCombo.InnerRectColor = Color.Red;
        }

        /// <summary>
        /// Places the 4-point mask inside the eye at 40% from each edge of the data range. With
        /// time 0 to 10 and voltage -1 to 1, the corners are at times 4 and 6 and voltages 0.2 and
        /// -0.2.
        /// </summary>
        private void Default4PointWhenThereisData()
        {
            // This method reads BsComponentManager.CurrentEyeData, while the other defaults read
            // CurrentData.EyeData.
            BsEyeData eyeData = BsComponentManager.CurrentEyeData;
            // DefaultBtn_Click checks the same CurrentEyeData before calling this method, so this
            // early return matters only if the method gets another caller.
            if( null == eyeData )
            {
                return ;
            }

            // The width and height are always non-negative as long as the maxima are at or above
            // the minima. If the range is reversed, the corners flip.
            decimal fWidth = eyeData.MaxTime - eyeData.MinTime;
            decimal fHeight = eyeData.MaxVolt - eyeData.MinVolt;

            // (decimal)0.4 converts a double constant, and the conversion keeps at most fifteen
            // significant digits. It yields exactly 0.4, so for a width of 10 the product is
            // exactly 4.
            m_c4ULTUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MinTime + fWidth * (decimal)0.4 ) + "s";
            // The upper corners count down from MaxVolt and the lower ones count up from MinVolt.
            // With 0 V to 3.3 V, the offset is 1.32 V, so the upper corners land at 1.98 V and the
            // lower ones at 1.32 V.
            m_c4ULVUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MaxVolt - fHeight * (decimal)0.4 ) + "V";
            // The right corners mirror the left ones about the centre of the time range. MinTime +
            // 0.4w and MaxTime - 0.4w sum to MinTime + MaxTime, so with 2 to 12 they are 6 and 8.
            m_c4URTUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MaxTime - fWidth * (decimal)0.4 ) + "s";
            m_c4URVUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MaxVolt - fHeight * (decimal)0.4 ) + "V";
            m_c4LLTUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MinTime + fWidth * (decimal)0.4 ) + "s";
            // Lower-left and lower-right share one voltage, as the upper pair does, so the 4-point
            // mask is an axis-aligned rectangle whenever the range is not reversed.
            m_c4LLVUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MinVolt + fHeight * (decimal)0.4 ) + "V";
            m_c4LRTUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MaxTime - fWidth * (decimal)0.4 ) + "s";
            m_c4LRVUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MinVolt + fHeight * (decimal)0.4 ) + "V";
            m_c4LineColorCombo.InnerRectColor = Color.Yellow;
        }
            
        /// <summary>
        /// Six-point defaults: the upper and lower rows sit 40% in from each time edge and 30% in
        /// from each voltage edge, while the middle row sits 30% in and at mid voltage. With time 0
        /// to 10 and voltage -1 to 1, the points are UL (4, 0.4), ML (3, 0), LL (4, -0.4), and
        /// mirrored at 6 and 7 on the right.
        /// </summary>
        private void Default6PointWhenThereisData()
        {
            // get eyeData
            BsEyeData eyeData = BsComponentManager.CurrentData.EyeData;
            if( null == eyeData ) 
            {
                return ;
            }

            // Width and height are computed once and used by every point, so all twelve values
            // scale with the same data range.
            decimal fWidth = eyeData.MaxTime - eyeData.MinTime;
            decimal fHeight = eyeData.MaxVolt - eyeData.MinVolt;
            // The lower row sits 30% above MinVolt. With 0 V to 3.3 V that is 0.99 V, and the
            // upper row's MaxVolt - 0.3 x 3.3 gives 2.31 V.
            m_c6LLTUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MinTime + fWidth * (decimal).4) + "s";
            m_c6LLVUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MinVolt + fHeight * (decimal).3) + "V";
            m_c6LRTUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MaxTime - fWidth * (decimal).4) + "s";
            m_c6LRVUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MinVolt + fHeight * (decimal).3) + "V";
            // The middle row is only 30% in from each time edge instead of 40%. With 0 to 10, the
            // middle points at 3 and 7 lie outside the upper and lower points at 4 and 6, so the
            // mask is widest at mid voltage.
            m_c6MLTUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MinTime + fWidth * (decimal).3) + "s";
            // Half the height above MinVolt is the exact midpoint, the same value as the (MaxVolt
            // + MinVolt) / 2 used by the cursor default.
            m_c6MLVUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MinVolt + fHeight * (decimal).5) + "V";
            m_c6MRTUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MaxTime - fWidth * (decimal).3) + "s";
            m_c6MRVUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MinVolt + fHeight * (decimal).5) + "V";
            m_c6ULTUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MinTime + fWidth * (decimal)0.4) + "s";
            m_c6ULVUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MaxVolt - fHeight * (decimal).3) + "V";
            m_c6URTUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MaxTime - fWidth * (decimal)0.4) + "s";
            m_c6URVUpDown.Text = HelperFunctions.ConvertToDisplayString(eyeData.MaxVolt - fHeight * (decimal).3) + "V";
            m_c6LineColorCombo.InnerRectColor = Color.Cyan;
        }

        /// <summary>
        /// The cursor goes to the centre of the data range. With time 0 to 10 and voltage -1 to 1,
        /// it sits at 5 and 0.
        /// </summary>
        private void DefaultELCursorWhenThereisData()
        {
            BsEyeData eyeData = BsComponentManager.CurrentData.EyeData;
            if( null == eyeData ) 
            {
                return ;
            }

            // Dividing by 2 on decimal keeps the exact midpoint. For example, (3 + 0) / 2 gives
            // 1.5 with no truncation.
            decimal fTime = (eyeData.MaxTime + eyeData.MinTime) / 2;
            // With time 2 to 12 and voltage 0 to 3.3 V, the cursor lands at 7 and 1.65 V.
            decimal fVolt = (eyeData.MaxVolt + eyeData.MinVolt) / 2;
            m_cELCTimeUpDown.Text = HelperFunctions.ConvertToDisplayString(fTime) + "s";
            m_cELCVoltageUpDown.Text = HelperFunctions.ConvertToDisplayString(fVolt) + "V";
            m_cELCLineColorCombo.InnerRectColor = Color.Blue;
        }

        /// <summary>
        /// The upper mask sits 20% below the maximum and the lower mask 10% above the minimum. With
        /// voltage -1 to 1, that gives 0.6 and -0.8.
        /// </summary>
        private void DefaultULMaskWhenThereisData()
        {
            // get eyeData
            BsEyeData eyeData = BsComponentManager.CurrentData.EyeData;
            // When CurrentData.EyeData is null, the boxes keep their old text and only the
            // LightGreen set in DefaultBtn_Click changes.
            if( null == eyeData )
            {
                return ;
            }
            decimal fHeight = eyeData.MaxVolt - eyeData.MinVolt;
            // The upper mask is 20% of the height below MaxVolt. With 0 V to 3.3 V, that is 3.3 -
            // 0.66 = 2.64 V.
            m_cUMPosUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MaxVolt - fHeight * (decimal)0.2)  + "V";
            // The lower mask is only 10% above MinVolt, 0.33 V in the same example, so the two
            // masks are not placed symmetrically.
            m_cLMPosUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MinVolt + fHeight * (decimal)0.1)  + "V";
            m_cULMLineColorCombo.InnerRectColor = Color.LightGreen;
        }
        /// <summary>
        /// The first slope point is the 4-point mask's upper-left corner and the second is its
        /// lower-right corner. With time 0 to 10 and voltage -1 to 1, that is (4, 0.2) to (6,
        /// -0.2).
        /// </summary>
        private void DefaultSlopeWhenThereisData()
        {
            BsEyeData eyeData = BsComponentManager.CurrentData.EyeData;
            if( null == eyeData )
            {
                return ;
            }
            decimal fWidth = eyeData.MaxTime - eyeData.MinTime;
            decimal fHeight = eyeData.MaxVolt - eyeData.MinVolt;
            // These expressions repeat the 4-point defaults rather than calling them. Changing one
            // set of fractions leaves the other unchanged.
            m_cSlopePt1TimeUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MinTime + fWidth * (decimal)0.4 ) + "s";
            m_cSlopePt1VoltUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MaxVolt - fHeight * (decimal)0.4 ) + "V";
            m_cSlopePt2TimeUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MaxTime - fWidth * (decimal)0.4 ) + "s";
            m_cSlopePt2VoltUpDown.Text = HelperFunctions.ConvertToDisplayString( eyeData.MinVolt + fHeight * (decimal)0.4 ) + "V";
            m_cSlopeLineColorCombo.InnerRectColor = Color.Turquoise;
        }

        /// <summary>
        /// The voltage level is the midpoint of the voltage range, despite the variable name
        /// fHeight. With -1 to 1 it is 0.
        /// </summary>
        private void DefaultHorzHistoWhenThereisData()
        {
            // get eyeData
            BsEyeData eyeData = BsComponentManager.CurrentData.EyeData;
            // Returns without changing the scale or the level when CurrentData.EyeData is null.
            // The Red colour set in DefaultBtn_Click then stays.
            if( null == eyeData )
            {
                return; 
            }
            decimal fHeight = (eyeData.MaxVolt + eyeData.MinVolt)/2;
            // Setting SelectedIndex raises the scale handler, which enables Apply as well.
            m_cHorzScaleCombo.SelectedIndex = 0;
            // The midpoint is shown with a V suffix. With 0 V to 3.3 V it is 1.65 V.
            m_cHorzVoltageUpDown.Text = HelperFunctions.ConvertToDisplayString(fHeight) + "V";
            m_cHorzLineColorCombo.InnerRectColor = Color.Red;
        }

        /// <summary>
        /// The time level is the midpoint of the time range, despite the variable name fWidth. With
        /// 0 to 10 it is 5.
        /// </summary>
        private void DefaultVertHistoWhenThereisData()
        {
            // get eyeData
            BsEyeData eyeData = BsComponentManager.CurrentData.EyeData;
            if( null == eyeData )
            {
                return;
            }
            // With time 2 to 12, the level is (12 + 2) / 2 = 7.
            decimal fWidth = ( eyeData.MaxTime + eyeData.MinTime)/2;
            // Index 0 selects Linear. When the index changes, this raises
            // VertScaleCombo_SelectedIndexChanged and so EnableApply, which DefaultBtn_Click calls
            // again anyway.
            m_cVertScaleCombo.SelectedIndex = 0;
            m_cVertTimeUpDown.Text = HelperFunctions.ConvertToDisplayString(fWidth) + "s" ;
            m_cVertLineColorCombo.InnerRectColor = Color.Red;
        }

        /// <summary>
        /// Writes the graticule flag and the four display colours into the eye properties loaded by
        /// Initialize.
        /// </summary>
        private void ApplyGeneralEyeProperties()
        {
            // Update graticule settings.
            m_objEyeProp.ShowGraticule  = m_cShowGraticuleCheck.Checked;
            m_objEyeProp.BkColor        = m_cBackgroundColorCombo.InnerRectColor;
            m_objEyeProp.ClockColor     = m_cClockColorCombo.InnerRectColor;
            m_objEyeProp.GraticuleColor = m_cGraticuleColorCombo.InnerRectColor;
            // GraticuleColor is written even while Show Graticule is unchecked, because the
            // disabled picker still holds a colour.
            m_objEyeProp.HighlightColor = m_cHighlightColorCombo.InnerRectColor;
        }

        /// <summary>
        /// Values are parsed from each box's Text, not from DecimalActualValue, so what is stored
        /// is whatever text the box holds when OK is pressed.
        /// </summary>
        private void Apply4PointValues()
        {
            // The local is the model's existing 4-point object. Every property set below changes
            // that object in place, which is why a later Leave comparison sees these applied
            // values.
            Bs4Point new4Pt = m_objMeasurementProp.FourPointMeasurement;
            new4Pt.MeasurementColor  = m_c4LineColorCombo.InnerRectColor;
            new4Pt.UpperLeftTime     = HelperFunctions.ConvertStringToDecimal(m_c4ULTUpDown.Text);
            new4Pt.UpperLeftVolt     = HelperFunctions.ConvertStringToDecimal(m_c4ULVUpDown.Text);
            new4Pt.UpperRightTime    = HelperFunctions.ConvertStringToDecimal(m_c4URTUpDown.Text);
            new4Pt.UpperRightVolt    = HelperFunctions.ConvertStringToDecimal(m_c4URVUpDown.Text);
            new4Pt.LowerLeftTime     = HelperFunctions.ConvertStringToDecimal(m_c4LLTUpDown.Text);
            new4Pt.LowerLeftVolt     = HelperFunctions.ConvertStringToDecimal(m_c4LLVUpDown.Text);
            new4Pt.LowerRightTime    = HelperFunctions.ConvertStringToDecimal(m_c4LRTUpDown.Text);
            new4Pt.LowerRightVolt    = HelperFunctions.ConvertStringToDecimal(m_c4LRVUpDown.Text);
			// IsInitialized is set on every apply, even when the 4-point option was never selected
			// or edited.
			new4Pt.IsInitialized     = true;
        }

        private void Apply6PointValues()
        {
            // Same in-place update for the six-point object: twelve values parsed from their
            // boxes, plus the line colour.
            Bs6Point new6Pt = m_objMeasurementProp.SixPointMeasurement;
            new6Pt.MeasurementColor = m_c6LineColorCombo.InnerRectColor;
            new6Pt.LowerLeftTime    = HelperFunctions.ConvertStringToDecimal(m_c6LLTUpDown.Text);
            new6Pt.LowerLeftVolt    = HelperFunctions.ConvertStringToDecimal(m_c6LLVUpDown.Text);
            new6Pt.LowerRightTime   = HelperFunctions.ConvertStringToDecimal(m_c6LRTUpDown.Text);
            new6Pt.LowerRightVolt   = HelperFunctions.ConvertStringToDecimal(m_c6LRVUpDown.Text);
            new6Pt.MiddleLeftTime   = HelperFunctions.ConvertStringToDecimal(m_c6MLTUpDown.Text);
            new6Pt.MiddleLeftVolt   = HelperFunctions.ConvertStringToDecimal(m_c6MLVUpDown.Text);
            new6Pt.MiddleRightTime  = HelperFunctions.ConvertStringToDecimal(m_c6MRTUpDown.Text);
            new6Pt.MiddleRightVolt  = HelperFunctions.ConvertStringToDecimal(m_c6MRVUpDown.Text);
            new6Pt.UpperLeftTime    = HelperFunctions.ConvertStringToDecimal(m_c6ULTUpDown.Text);
            new6Pt.UpperLeftVolt    = HelperFunctions.ConvertStringToDecimal(m_c6ULVUpDown.Text);
            new6Pt.UpperRightTime   = HelperFunctions.ConvertStringToDecimal(m_c6URTUpDown.Text);
            new6Pt.UpperRightVolt   = HelperFunctions.ConvertStringToDecimal(m_c6URVUpDown.Text);
			new6Pt.IsInitialized    = true;
        }

        /// <summary>
        /// Stores the cursor's colour, time and voltage, all read from the eye limit panel's
        /// controls.
        /// </summary>
        private void ApplyELCursorValues()
        {
            BsELCursor newELC = m_objMeasurementProp.ELCursorMeasurement;
            newELC.MeasurementColor = m_cELCLineColorCombo.InnerRectColor;
            newELC.Time             = HelperFunctions.ConvertStringToDecimal(m_cELCTimeUpDown.Text);
            newELC.Volt             = HelperFunctions.ConvertStringToDecimal(m_cELCVoltageUpDown.Text);
			newELC.IsInitialized    = true;
        }

        private void ApplyULMaskValues()
        {
            BsULMask newULM = m_objMeasurementProp.ULMaskMeasurement;
            newULM.MeasurementColor  = m_cULMLineColorCombo.InnerRectColor;
            // No order between UpperMaskPos and LowerMaskPos is enforced here. Each is stored
            // exactly as parsed.
            newULM.UpperMaskPos      = HelperFunctions.ConvertStringToDecimal(m_cUMPosUpDown.Text);
            newULM.LowerMaskPos      = HelperFunctions.ConvertStringToDecimal(m_cLMPosUpDown.Text);
            
			newULM.IsInitialized     = true;
        }

        private void ApplySlopeValues()
        {
            BsSlope slope = m_objMeasurementProp.SlopeMeasurement;
            slope.MeasurementColor = m_cSlopeLineColorCombo.InnerRectColor;
            // Both points are stored as parsed. Equal or swapped times are not rejected here.
            slope.Point1Time       = HelperFunctions.ConvertStringToDecimal(m_cSlopePt1TimeUpDown.Text);
            slope.Point1Volt       = HelperFunctions.ConvertStringToDecimal(m_cSlopePt1VoltUpDown.Text);
            slope.Point2Time       = HelperFunctions.ConvertStringToDecimal(m_cSlopePt2TimeUpDown.Text);
            slope.Point2Volt       = HelperFunctions.ConvertStringToDecimal(m_cSlopePt2VoltUpDown.Text);
			slope.IsInitialized    = true;
        }

        /// <summary>
        /// Stores the voltage level and scale of the horizontal histogram. The scale comes from the
        /// list index, not from its item text.
        /// </summary>
        private void ApplyHorzHistoValues()
        {
            BsHorzHistogram horzHistogram = m_objMeasurementProp.HorzHistogramMeasurement;
            horzHistogram.MeasurementColor = m_cHorzLineColorCombo.InnerRectColor;
            horzHistogram.VoltageLevel     = HelperFunctions.ConvertStringToDecimal(m_cHorzVoltageUpDown.Text);
         	// Any index other than 0, including -1, is stored as LOG.
         	if(m_cHorzScaleCombo.SelectedIndex == 0)
			{
				horzHistogram.Scale = BusScope.Enums.ScaleType.LINEAR;
			}
			else
			{
				horzHistogram.Scale = BusScope.Enums.ScaleType.LOG;
			}
			horzHistogram.IsInitialized    = true;
        }

        /// <summary>
        /// Same structure as the horizontal case, with the time level in place of the voltage
        /// level.
        /// </summary>
        private void ApplyVertHistoValues()
        {
            BsVertHistogram vertHistogram = m_objMeasurementProp.VertHistogramMeasurement;
            vertHistogram.MeasurementColor = m_cVertLineColorCombo.InnerRectColor;
            vertHistogram.TimeLevel        = HelperFunctions.ConvertStringToDecimal(m_cVertTimeUpDown.Text);
            // Any index other than 0, including -1, is stored as LOG.
            if(m_cVertScaleCombo.SelectedIndex == 0)
			{
				vertHistogram.Scale = BusScope.Enums.ScaleType.LINEAR;
			}
			else
			{
				vertHistogram.Scale = BusScope.Enums.ScaleType.LOG;
			}
			vertHistogram.IsInitialized    = true;
        }

		/// <summary>
		/// On leaving a box, Apply is enabled only if its parsed value differs from the model
		/// value.
		/// </summary>
		private void m_c4LLTUpDown_Leave(object sender, System.EventArgs e)
		{
			// Returns when Initialize has not loaded the measurement properties, so leaving this
			// box on an unloaded page does nothing.
			if( null == m_objMeasurementProp ) return;
			// Worked case: with a stored lower-left time of 4 and a box now reading 4.5, the
			// values differ and Apply is enabled. A box still reading 4 leaves Apply as it was.
			// After an Apply, the comparison is against the value just stored.
			if(m_objMeasurementProp.FourPointMeasurement.LowerLeftTime != m_c4LLTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		/// <summary>
		/// Any key press enables Apply, including navigation keys that change nothing. The Leave
		/// check is the narrower of the two.
		/// </summary>
		private void m_c4LLTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c4LLVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.FourPointMeasurement.LowerLeftVolt != m_c4LLVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c4LLVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c4LRVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.FourPointMeasurement.LowerRightVolt != m_c4LRVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c4LRVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c4LRTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.FourPointMeasurement.LowerRightTime != m_c4LRTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c4LRTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c4ULTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.FourPointMeasurement.UpperLeftTime != m_c4ULTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c4ULTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c4ULVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.FourPointMeasurement.UpperLeftVolt != m_c4ULVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c4ULVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c4URTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.FourPointMeasurement.UpperRightTime != m_c4URTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c4URTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c4URVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.FourPointMeasurement.UpperRightVolt != m_c4URVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c4URVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		/// <summary>
		/// The six-point handlers repeat the 4-point pattern against SixPointMeasurement. A new
		/// six-point value needs a box, a Leave and KeyDown pair here, a line in Set6PointData and
		/// a line in Apply6PointValues.
		/// </summary>
		private void m_c6LLTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.LowerLeftTime != m_c6LLTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6LLTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6LLVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.LowerLeftVolt != m_c6LLVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6LLVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6LRTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.LowerRightTime != m_c6LRTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6LRTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6LRVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.LowerRightVolt != m_c6LRVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6LRVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6MLTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.MiddleLeftTime != m_c6MLTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6MLTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6MLVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.MiddleLeftVolt != m_c6MLVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6MLVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6MRTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.MiddleRightTime != m_c6MRTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6MRTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6MRVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.MiddleRightVolt != m_c6MRVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6MRVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6ULTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.UpperLeftTime != m_c6ULTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6ULTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6ULVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.UpperLeftVolt != m_c6ULVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6ULVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6URTUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.UpperRightTime != m_c6URTUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6URTUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_c6URVUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SixPointMeasurement.UpperRightVolt != m_c6URVUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_c6URVUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		/// <summary>
		/// The eye limit cursor handlers compare against ELCursorMeasurement, which
		/// ApplyELCursorValues updates in place.
		/// </summary>
		private void m_cELCTimeUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.ELCursorMeasurement.Time != m_cELCTimeUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cELCTimeUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_cELCVoltageUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.ELCursorMeasurement.Volt != m_cELCVoltageUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cELCVoltageUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		/// <summary>
		/// Only the voltage level is compared on Leave. A Linear/Log change enables Apply through
		/// HorzScaleCombo_SelectedIndexChanged instead.
		/// </summary>
		private void m_cHorzVoltageUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.HorzHistogramMeasurement.VoltageLevel != m_cHorzVoltageUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cHorzVoltageUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		/// <summary>
		/// The four slope handlers compare each box with the matching point field of
		/// SlopeMeasurement.
		/// </summary>
		private void m_cSlopePt1TimeUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SlopeMeasurement.Point1Time != m_cSlopePt1TimeUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cSlopePt1TimeUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_cSlopePt1VoltUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SlopeMeasurement.Point1Volt != m_cSlopePt1VoltUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cSlopePt1VoltUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_cSlopePt2TimeUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SlopeMeasurement.Point2Time != m_cSlopePt2TimeUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cSlopePt2TimeUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_cSlopePt2VoltUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.SlopeMeasurement.Point2Volt != m_cSlopePt2VoltUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cSlopePt2VoltUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		/// <summary>
		/// The mask position handlers compare each box with ULMaskMeasurement. The order in which
		/// the handlers are declared has no effect.
		/// </summary>
		private void m_cLMPosUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.ULMaskMeasurement.LowerMaskPos != m_cLMPosUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cLMPosUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		private void m_cUMPosUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.ULMaskMeasurement.UpperMaskPos != m_cUMPosUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		private void m_cUMPosUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
		/// <summary>
		/// As with the horizontal histogram, the scale has its own handler, and only the time level
		/// is compared here.
		/// </summary>
		private void m_cVertTimeUpDown_Leave(object sender, System.EventArgs e)
		{
			if(m_objMeasurementProp.VertHistogramMeasurement.TimeLevel != m_cVertTimeUpDown.DecimalActualValue) 
			{  
				EnableApply(); 
			}
		}
		/// <summary>
		/// Like every KeyDown handler here, it ignores which key was pressed and does not mark the
		/// event handled, so the key still reaches the box.
		/// </summary>
		private void m_cVertTimeUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EnableApply();
		}
        #endregion
    }
}
