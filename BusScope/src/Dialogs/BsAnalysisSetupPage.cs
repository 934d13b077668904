using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using BusScope.Enums;
using BusScope.Forms;
using BusScope.Model;

using CommLib.Model;
using CommLib.Utils;

using Zalrotor.LogicAnalyzer.TpiNet;
 
namespace BusScope.Dialogs
{
    /// <summary>
    /// Implementation of the analysis setup tab
    /// page used in the setup dialog box
    /// </summary>
    public class BsAnalysisSetupPage : TabPage
    {
        #region Control Variables

        /// <summary>
        /// Group boxes only frame the controls visually; every input control ends up parented to
        /// the page itself (see CreateHorzSetupGrpBox).
        /// </summary>
        private GroupBox m_cHorzSetGrpBx;
        private GroupBox m_cVertSetGrpBx;
        private GroupBox m_cTimeSetGrpBx;

        private Label m_cMinHorzLbl;
        private Label m_cMaxHorzLbl;
        private Label m_cMinutesLbl;

        /// <summary>
        /// Bounds given to the horizontal BsTextBox controls in Initialize. Values shown in them
        /// carry an "s" suffix.
        /// </summary>
        private const Decimal HORIZONTAL_RANGE_MINIMUM = -40000000000000;
        private const Decimal HORIZONTAL_RANGE_MAXIMUM = 40000000000000;
        private const Decimal HORIZONTAL_MIN_DEFAULT = -10000;
        private const Decimal HORIZONTAL_MAX_DEFAULT = 10000;

        /// <summary>
        /// Bounds given to the vertical BsTextBox controls in Initialize. Values shown in them
        /// carry a "V" suffix.
        /// </summary>
        private const Decimal VERTICAL_RANGE_MINIMUM = -2500000000000;
        private const Decimal VERTICAL_RANGE_MAXIMUM = 5000000000000;
        private const Decimal VERTICAL_MIN_DEFAULT = -1000000000000;
        private const Decimal VERTICAL_MAX_DEFAULT = +4000000000000;

        //Declare Numeric up down control
        public BsTextBox m_cHorzMinDmUpDwn;
        public BsTextBox m_cHorzMaxDmUpDwn;
        public BsTextBox m_cVertMinDmUpDwn;
        public BsTextBox m_cVertMaxDmUpDwn;
        public NumericUpDown m_cTimeAfterDmUpDwn;

        //Declare resolution labels
        private Label m_cResolutionLbl;
        public TextBox m_cResolutionTxtBx;

        //Declare vertical labels
        private Label m_cMinVertLbl;
        private Label m_cMaxVertLbl;
        private Label m_cRangeLbl;

        //Declare Combobox
        public ComboBox m_cRangeCmbBx;

        //Declare after time label
        private Label m_cAfterLbl;

        private BsInstrument m_objSelectedInstrument = null;

        private BsSetup m_objSelectedSetup = null;

        private GroupBox m_cSetScopeModeGrpBx;
        public CheckBox m_cSetScopeChkBx;
        private Label m_cNoScopeLbl;

        //Declaring analysis setup
        private BsAnalysisSetup m_objAnalysisSetup = null;

        /// <summary>
        /// Bounds for the stop-after control, in minutes. For example, 9999 minutes is stored as
        /// 599940 seconds.
        /// </summary>
        private const int MINIMUM_ANALYSIS_TIME = 1;
        private const int MAXIMUM_ANALYSIS_TIME = 9999;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls only. Initialize must be called after SelectedInstrument and
        /// SelectedSetup are set, before the page is used.
        /// </summary>
        public BsAnalysisSetupPage()
        {
            //Method call to initialize components
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property to specify the selected instrument
        /// </summary>
        public BsInstrument SelectedInstrument
        {
            set
            {
                m_objSelectedInstrument = value;
            }
        }

        /// <summary>
        /// Property to specify the selected setup
        /// </summary>
        public BsSetup SelectedSetup
        {
            set
            {
                m_objSelectedSetup = value;
            }
        }

        /// <summary>
        /// get the analysis time in seconds.
        /// </summary>
        public long AnalysisTimeEntered
        {
            //To get the selected time in minutes
            get { return (long)(m_cTimeAfterDmUpDwn.Value * 60); }
        } //END of AnalysisTimeEntered


        #endregion

        #region Methods

        /// <summary>
        /// Method to initialize,
        /// do all rigth checks to get the data
        /// </summary>
        public void Initialize()
        {
            //Get Hold of analysis setup
            m_objAnalysisSetup = m_objSelectedSetup.AnalysisSetup;

            // Set the range as defined in the TLA
            m_cVertMinDmUpDwn.Maximum = VERTICAL_RANGE_MAXIMUM;
            m_cVertMinDmUpDwn.Minimum = VERTICAL_RANGE_MINIMUM;
            m_cVertMaxDmUpDwn.Maximum = VERTICAL_RANGE_MAXIMUM;
            m_cVertMaxDmUpDwn.Minimum = VERTICAL_RANGE_MINIMUM;

            m_cHorzMinDmUpDwn.Maximum = HORIZONTAL_RANGE_MAXIMUM;
            m_cHorzMinDmUpDwn.Minimum = HORIZONTAL_RANGE_MINIMUM;
            m_cHorzMaxDmUpDwn.Maximum = HORIZONTAL_RANGE_MAXIMUM;
            m_cHorzMaxDmUpDwn.Minimum = HORIZONTAL_RANGE_MINIMUM;

            // setting to true for checking if the value is in range.
            m_cHorzMinDmUpDwn.ValidationRequired = true;
            m_cHorzMaxDmUpDwn.ValidationRequired = true;
            m_cVertMinDmUpDwn.ValidationRequired = true;
            m_cVertMaxDmUpDwn.ValidationRequired = true;

            //Set the check nearest as false
            m_cHorzMinDmUpDwn.CheckNearest = false;
            m_cHorzMaxDmUpDwn.CheckNearest = false;
            m_cVertMinDmUpDwn.CheckNearest = false;
            m_cVertMaxDmUpDwn.CheckNearest = false;

            // Only the vertical fields get the intermediate check. The horizontal fields do not.
            m_cHorzMinDmUpDwn.IntermediateCheck = false;
            m_cHorzMaxDmUpDwn.IntermediateCheck = false;
            m_cVertMinDmUpDwn.IntermediateCheck = true;
            m_cVertMaxDmUpDwn.IntermediateCheck = true;

            //To load saved values for horizontal settings
            GetHorizontalSettingsData();

            //To load saved values for vertical settings
            GetVerticalSettingsData();

            //To get the analysis time in minutes
            GetAnalysisTime();

            // store the data for the previous data variable
            m_cHorzMinDmUpDwn.PreviousData = m_cHorzMinDmUpDwn.Text;
            m_cHorzMaxDmUpDwn.PreviousData = m_cHorzMaxDmUpDwn.Text;
            m_cVertMinDmUpDwn.PreviousData = m_cVertMinDmUpDwn.Text;
            m_cVertMaxDmUpDwn.PreviousData = m_cVertMaxDmUpDwn.Text;

            //To display the horizontal settings
            m_cHorzMinDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.HorizontalMin) + "s";
            m_cHorzMaxDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.HorizontalMax) + "s";
            m_cResolutionTxtBx.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.HorzResolution) + "s";

            //To display the Range
            string l_sRange = m_objAnalysisSetup.RangeSelection;
            int l_iIndex = m_cRangeCmbBx.FindString(l_sRange);
            m_cRangeCmbBx.SelectedIndex = l_iIndex;

            //To display the Minimum and maximum of the Vertical axis
            m_cVertMinDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.VerticalMin) + "V";
            m_cVertMaxDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.VerticalMax) + "V";

            //Convert the After Time to minutes
            m_cTimeAfterDmUpDwn.Value = (Decimal)(m_objAnalysisSetup.StopAfterTime / 60);

            //Uptade the controls in the page based on the instrument state
            InstrumentState(!m_objSelectedInstrument.ReadOnly);

            //To get the Data when user chooses a different Range
            GetDataForRange();

            //To get the current scope acquisition modes
            GetScopeAcqModes();

            //To set the stored acquisition mode
            m_cSetScopeChkBx.Checked = m_objAnalysisSetup.FastAcq;

        } //END of Initialize

        /// <summary>
        /// To get thresholds
        /// </summary>
        private void GetThresholds()
        {
            //Declare variables to store min and max
            string p_sVertMin = "";
            string p_sVertMax = "";

            object l_objMinMaxPresets = null;
            // The system option access is created on every call, including the User Defined case
            // that does not use it.
            ISystemOptionAccess l_objSysOptAccess = CmComponentManager.TlaSystem.CreateSystemOptionAccess();

            //Get the selected index from the range
            int l_iIndex = m_cRangeCmbBx.SelectedIndex;

            //Call get min and max
            switch (l_iIndex)
            {
                case 0:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "TTL");
                    m_objAnalysisSetup.RangeSelection = "TTL";
                    break;

                case 1:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "CMOS");
                    m_objAnalysisSetup.RangeSelection = "CMOS";
                    break;

                case 2:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "ECL");
                    m_objAnalysisSetup.RangeSelection = "ECL";
                    break;

                case 3:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "PECL");
                    m_objAnalysisSetup.RangeSelection = "PECL";
                    break;

                case 4:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "LVPECL");
                    m_objAnalysisSetup.RangeSelection = "LVPECL";
                    break;

                case 5:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "LVCMOS 1.5V");
                    m_objAnalysisSetup.RangeSelection = "LVCMOS 1.5V";
                    break;

                case 6:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "LVCMOS 1.8V");
                    m_objAnalysisSetup.RangeSelection = "LVCMOS 1.8V";
                    break;

                case 7:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "LVCMOS 2.5V");
                    m_objAnalysisSetup.RangeSelection = "LVCMOS 2.5V";
                    break;

                case 8:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "LVCMOS 3.3V");
                    m_objAnalysisSetup.RangeSelection = "LVCMOS 3.3V";
                    break;

                case 9:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "LVDS");
                    m_objAnalysisSetup.RangeSelection = "LVDS";
                    break;

                case 10:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "User 1");
                    m_objAnalysisSetup.RangeSelection = "User 1";
                    break;

                case 11:
                    l_objMinMaxPresets = l_objSysOptAccess.GetOption("Presets", "User 2");
                    m_objAnalysisSetup.RangeSelection = "User 2";
                    break;

                // Returns early so the preset parsing and the locking below are skipped.
                case 12:
                    m_cVertMinDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.VerticalMin) + "V";
                    m_cVertMaxDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.VerticalMax) + "V";
                    if (!m_objSelectedInstrument.ReadOnly)
                    {
                        m_cVertMinDmUpDwn.Enabled = true;
                        m_cVertMaxDmUpDwn.Enabled = true;
                    }
                    else
                    {
                        m_cVertMinDmUpDwn.Enabled = false;
                        m_cVertMaxDmUpDwn.Enabled = false;
                    }
                    m_objAnalysisSetup.RangeSelection = "User Defined";
                    return;

            } //END of switch

            //Parse the min and max values fr
            GetMinAndMax(l_objMinMaxPresets.ToString(), ref p_sVertMin, ref p_sVertMax);

            //Add min and max values to vertical min and max textbox
            m_cVertMinDmUpDwn.Text = p_sVertMin;
            m_cVertMaxDmUpDwn.Text = p_sVertMax;

            //Disable the vertical min,max numeric updown controls 
            //since user cannot edit the vertical min,max for the presets values.
            m_cVertMinDmUpDwn.Enabled = false;
            m_cVertMaxDmUpDwn.Enabled = false;

        }//END of GetThresholds()


        /// <summary>
        /// To get min and max voltages from the preset value
        /// </summary>
        /// <param name="p_sOffsetAndThreshold">string [input] which holds the offset and threshold</param>
        /// <param name="p_sMin">string[output] to hold the min value</param>
        /// <param name="p_sMax">string[output] to hold the max value</param>
        private void GetMinAndMax(string p_sOffsetAndThreshold, ref string p_sMin, ref string p_sMax)
        {
            //Declare variable to store the offset and threshold
            decimal l_dc_Offet = 0;
            decimal l_dc_Threshold = 0;
            int l_iFirstIndex = 0;
            int l_iSecondIndex = 0;
            int l_iThirdIndex = 0;
            int l_iCount = 0;
            string p_sOffsetAndThresholds = p_sOffsetAndThreshold;
            int l_iStartingIndex = 0;
            decimal l_dc_ThresoldPlusOffset = 0;
            decimal l_dc_ThresoldMinusOffset = 0;
            decimal l_dc_Min = 0;
            decimal l_dc_Max = 0;

            //To get the first index
            for (int l_iLoop = 0; l_iLoop < p_sOffsetAndThreshold.Length; l_iLoop++)
            {
                l_iFirstIndex = p_sOffsetAndThresholds.IndexOf(',', l_iStartingIndex);
                l_iStartingIndex = l_iFirstIndex + 1;
                l_iCount++;
                if (l_iCount == 3)
                {
                    break;
                }
            }

            //To get the second index
            l_iCount = 0;
            p_sOffsetAndThresholds = p_sOffsetAndThreshold;
            l_iStartingIndex = 0;
            for (int l_iLoop = 0; l_iLoop < p_sOffsetAndThreshold.Length; l_iLoop++)
            {
                l_iSecondIndex = p_sOffsetAndThresholds.IndexOf(',', l_iStartingIndex);
                l_iStartingIndex = l_iSecondIndex + 1;
                l_iCount++;
                if (l_iCount == 4)
                {
                    break;
                }
            }

            //To get the Third index
            l_iCount = 0;
            p_sOffsetAndThresholds = p_sOffsetAndThreshold;
            l_iStartingIndex = 0;
            for (int l_iLoop = 0; l_iLoop < p_sOffsetAndThreshold.Length; l_iLoop++)
            {
                l_iThirdIndex = p_sOffsetAndThresholds.IndexOf(',', l_iStartingIndex);
                l_iStartingIndex = l_iThirdIndex + 1;
                l_iCount++;
                if (l_iCount == 5)
                {
                    break;
                }
            }

            //Get the offset and threshold by using the first and second index respectively
            l_dc_Offet = HelperFunctions.ConvertStringToDecimal(p_sOffsetAndThreshold.Substring((l_iFirstIndex + 1), ((l_iSecondIndex - (l_iFirstIndex + 1)))).ToString());
            l_dc_Threshold = HelperFunctions.ConvertStringToDecimal(p_sOffsetAndThreshold.Substring((l_iSecondIndex + 1), ((l_iThirdIndex - (l_iSecondIndex + 1)))).ToString());

            //Calculations to get the min and max
            l_dc_ThresoldPlusOffset = l_dc_Offet - (l_dc_Offet / 2);
            l_dc_ThresoldMinusOffset = -1 * l_dc_Offet + (l_dc_Offet / 2);
            l_dc_Max = l_dc_ThresoldPlusOffset + l_dc_Threshold;
            l_dc_Min = l_dc_ThresoldMinusOffset + l_dc_Threshold;

            //To convert the max and min to string format
            p_sMin = HelperFunctions.ConvertToDisplayString(l_dc_Min) + "V";
            p_sMax = HelperFunctions.ConvertToDisplayString(l_dc_Max) + "V";

        }//END of GetMinAndMax()

        /// <summary>
        /// To update all the controls in this page
        /// </summary>
        /// <param name="p_bInstrumentState">bool [input] to hold the state</param>
        private void InstrumentState(bool p_bInstrumentState)
        {
            //Horizontal Group box
            m_cHorzMinDmUpDwn.Enabled = p_bInstrumentState;
            m_cHorzMaxDmUpDwn.Enabled = p_bInstrumentState;
            m_cResolutionTxtBx.Enabled = p_bInstrumentState;

            //Vertical Group box
            m_cRangeCmbBx.Enabled = p_bInstrumentState;
            m_cVertMinDmUpDwn.Enabled = p_bInstrumentState;
            m_cVertMaxDmUpDwn.Enabled = p_bInstrumentState;

            //When are read only then we cannot to modify anything
            m_cSetScopeChkBx.Enabled = p_bInstrumentState;

            // The stop-after time follows the instrument state only. It is not affected by the
            // range or scope mode.
            m_cTimeAfterDmUpDwn.Enabled = p_bInstrumentState;

        }//END of InstrumentState()

        ///<summary>
        /// Method to initialize the controls
        /// </summary>
        private void InitializeComponent()
        {
            //Set the page text
            Text = "Analysis Configuration";
            Size = new Size(456, 302);

            //To create horizontal setup group box
            CreateHorzSetupGrpBox();

            //To create vertical setup group box
            CreateVertSetupGrpBox();

            //To create time setup group box
            CreateTimeSetupGrpBox();

            //To create scope mode group box
            CreateScopeModeGrpBox();

        }//END of InitializeComponent()

        /// <summary>
        /// To Create Horizontal Setup Group box
        /// </summary>
        private void CreateHorzSetupGrpBox()
        {
            m_cHorzSetGrpBx = new GroupBox();
            m_cHorzMaxDmUpDwn = new BsTextBox();
            m_cHorzMinDmUpDwn = new BsTextBox();
            m_cResolutionLbl = new Label();
            m_cResolutionTxtBx = new TextBox();
            m_cMaxHorzLbl = new Label();
            m_cMinHorzLbl = new Label();
            m_cMinutesLbl = new Label();
            m_cTimeSetGrpBx = new GroupBox();
            m_cTimeAfterDmUpDwn = new NumericUpDown();
            m_cAfterLbl = new Label();
            m_cVertSetGrpBx = new GroupBox();
            m_cVertMaxDmUpDwn = new BsTextBox();
            m_cVertMinDmUpDwn = new BsTextBox();
            m_cRangeCmbBx = new ComboBox();
            m_cRangeLbl = new Label();
            m_cMinVertLbl = new Label();
            m_cMaxVertLbl = new Label();
            m_cSetScopeModeGrpBx = new GroupBox();
            m_cSetScopeChkBx = new CheckBox();
            m_cNoScopeLbl = new Label();

            // Resumed at the end of CreateScopeModeGrpBox, not in this method.
            m_cVertSetGrpBx.SuspendLayout();
            m_cHorzSetGrpBx.SuspendLayout();
            m_cTimeSetGrpBx.SuspendLayout();
            m_cSetScopeModeGrpBx.SuspendLayout();

            ///
            ///m_cHorzSetGrpBx
            ///
            m_cHorzSetGrpBx.Controls.AddRange(new Control[] 
                                                    {
                                                        m_cHorzMaxDmUpDwn,
                                                        m_cHorzMinDmUpDwn,
                                                        m_cResolutionLbl,
                                                        m_cMaxHorzLbl,
                                                        m_cMinHorzLbl,
                                                        m_cResolutionTxtBx                                                        
                                                    }
                                              );
            m_cHorzSetGrpBx.Location = new Point(16, 8);
            m_cHorzSetGrpBx.Name = "m_cHorzSetGrpBx";
            m_cHorzSetGrpBx.Size = new Size(424, 58);
            m_cHorzSetGrpBx.TabStop = false;
            m_cHorzSetGrpBx.Text = "Horizontal Range - Relative to Clock";

            ///
            ///m_cHorzMaxDmUpDwn
            ///
            m_cHorzMaxDmUpDwn.Location = new Point(222, 28);
            m_cHorzMaxDmUpDwn.Name = "m_cHorzMaxDmUpDwn";
            m_cHorzMaxDmUpDwn.Size = new Size(60, 21);
            m_cHorzMaxDmUpDwn.TabIndex = 2;
            m_cHorzMaxDmUpDwn.Leave += new EventHandler(HorzMaxDmUpDwn_Leave);
            m_cHorzMaxDmUpDwn.ControlType = BusScope.Enums.ToolBarType.TIME;

            ///
            ///m_cHorzMinDmUpDwn
            ///
            m_cHorzMinDmUpDwn.Location = new Point(90, 28);
            m_cHorzMinDmUpDwn.Name = "m_cHorzMinDmUpDwn";
            m_cHorzMinDmUpDwn.Size = new Size(60, 21);
            m_cHorzMinDmUpDwn.TabIndex = 1;
            m_cHorzMinDmUpDwn.Leave += new EventHandler(HorzMinDmUpDwn_Leave);
            m_cHorzMinDmUpDwn.ControlType = BusScope.Enums.ToolBarType.TIME;

            ///
            ///m_cResolutionLbl
            /// 
            m_cResolutionLbl.Location = new Point(298, 30);
            m_cResolutionLbl.Name = "m_cResolutionLbl";
            m_cResolutionLbl.Size = new Size(64, 23);
            m_cResolutionLbl.Text = "Resolution:";

            ///
            ///m_cMaxHorzLbl
            /// 
            m_cMaxHorzLbl.Location = new Point(178, 30);
            m_cMaxHorzLbl.Name = "m_cMaxHorzLbl";
            m_cMaxHorzLbl.Size = new Size(32, 16);
            m_cMaxHorzLbl.Text = "Max:";

            ///
            ///m_cMinHorzLbl
            /// 
            m_cMinHorzLbl.Location = new Point(36, 30);
            m_cMinHorzLbl.Name = "m_cMinHorzLbl";
            m_cMinHorzLbl.Size = new Size(32, 16);
            m_cMinHorzLbl.Text = "Min:";

            ///
            ///m_cResolutionTxtBx
            /// 
            m_cResolutionTxtBx.Location = new Point(364, 28);
            m_cResolutionTxtBx.Name = "m_cResolutionTxtBx";
            m_cResolutionTxtBx.ReadOnly = true;
            m_cResolutionTxtBx.Size = new Size(60, 21);
            m_cResolutionTxtBx.TabIndex = 3;
            m_cResolutionTxtBx.Text = "";

            //To Add the controls to the page
            Controls.Add(m_cMinHorzLbl);
            Controls.Add(m_cMaxHorzLbl);
            Controls.Add(m_cResolutionTxtBx);
            Controls.Add(m_cResolutionLbl);
            Controls.Add(m_cHorzMinDmUpDwn);
            Controls.Add(m_cHorzMaxDmUpDwn);
            // Added last so that, in WinForms z-order, the box sits behind the controls added
            // before it.
            Controls.Add(m_cHorzSetGrpBx);

        }//END of CreateHorzSetupGrpBox

        /// <summary>
        /// To Create Vertical setup group box
        /// </summary>
        private void CreateVertSetupGrpBox()
        {
            ///
            ///m_cVertSetGrpBx
            ///
            m_cVertSetGrpBx.Controls.AddRange(new Control[] 
                                                    {
                                                        m_cVertMaxDmUpDwn,
                                                        m_cVertMinDmUpDwn,
                                                        m_cRangeCmbBx,
                                                        m_cRangeLbl,
                                                        m_cMaxVertLbl,
                                                        m_cMinVertLbl
                                                    }
                                              );
            m_cVertSetGrpBx.Location = new Point(16, 76);
            m_cVertSetGrpBx.Name = "m_cVertSetGrpBx";
            m_cVertSetGrpBx.Size = new Size(424, 100);
            m_cVertSetGrpBx.TabIndex = 1;
            m_cVertSetGrpBx.TabStop = false;
            m_cVertSetGrpBx.Text = "Vertical Range";

            ///
            ///m_cVertMaxDmUpDwn
            ///
            m_cVertMaxDmUpDwn.Location = new Point(222, 138);
            m_cVertMaxDmUpDwn.Name = "m_cVertMaxDmUpDwn";
            m_cVertMaxDmUpDwn.Size = new Size(60, 21);
            m_cVertMaxDmUpDwn.TabIndex = 6;
            m_cVertMaxDmUpDwn.ControlType = BusScope.Enums.ToolBarType.VOLT;

            ///
            ///m_cVertMinDmUpDwn
            ///
            m_cVertMinDmUpDwn.Location = new Point(86, 138);
            m_cVertMinDmUpDwn.Name = "m_cVertMinDmUpDwn";
            m_cVertMinDmUpDwn.Size = new Size(60, 21);
            m_cVertMinDmUpDwn.TabIndex = 5;
            m_cVertMinDmUpDwn.ControlType = BusScope.Enums.ToolBarType.VOLT;

            ///
            ///m_cRangeCmbBx
            ///
            m_cRangeCmbBx.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cRangeCmbBx.Location = new Point(86, 98);
            m_cRangeCmbBx.Name = "m_cRangeCmbBx";
            m_cRangeCmbBx.Size = new Size(200, 21);
            m_cRangeCmbBx.TabIndex = 4;
            m_cRangeCmbBx.SelectedIndexChanged += new EventHandler(RangeCmbBx_SelectedIndexChanged);

            ///
            ///m_cRangeLbl
            /// 
            m_cRangeLbl.Location = new Point(36, 102);
            m_cRangeLbl.Name = "m_cRangeLbl";
            m_cRangeLbl.Size = new Size(48, 16);
            m_cRangeLbl.Text = "Range:";

            ///
            ///m_cMaxVertLbl
            /// 
            m_cMaxVertLbl.Location = new Point(178, 141);
            m_cMaxVertLbl.Name = "m_cMaxVertLbl";
            m_cMaxVertLbl.Size = new Size(32, 16);
            m_cMaxVertLbl.Text = "Max:";

            ///
            ///m_cMinVertLbl
            /// 
            m_cMinVertLbl.Location = new Point(36, 141);
            m_cMinVertLbl.Name = "m_cMinVertLbl";
            m_cMinVertLbl.Size = new Size(32, 16);
            m_cMinVertLbl.Text = "Min:";

            //To Add the controls to the page
            Controls.Add(m_cMaxVertLbl);
            Controls.Add(m_cMinVertLbl); 
            Controls.Add(m_cRangeLbl); 
            Controls.Add(m_cRangeCmbBx);
            Controls.Add(m_cVertMinDmUpDwn);
            Controls.Add(m_cVertMaxDmUpDwn);
            // Added last so it stays behind the vertical controls.
            Controls.Add(m_cVertSetGrpBx);

        }//END of CreateVertSetupGrpBox

        /// <summary>
        /// To Create Time Setup Group box
        /// </summary>
        private void CreateTimeSetupGrpBox()
        {
            ///
            ///m_cTimeSetGrpBx
            ///
            m_cTimeSetGrpBx.Controls.AddRange(new Control[] 
                                                    {
                                                        m_cTimeAfterDmUpDwn,
                                                        m_cAfterLbl,
                                                        m_cMinutesLbl
                                                    }
                                              );
            m_cTimeSetGrpBx.Location = new Point(16, 184);
            m_cTimeSetGrpBx.Name = "m_cTimeSetGrpBx";
            m_cTimeSetGrpBx.Size = new Size(424, 56);
            m_cTimeSetGrpBx.TabStop = false;
            m_cTimeSetGrpBx.Text = "Approximate Stop Condition";

            ///
            ///m_cTimeAfterDmUpDwn
            ///
            m_cTimeAfterDmUpDwn.Location = new Point(84, 204);
            m_cTimeAfterDmUpDwn.Name = "m_cTimeAfterDmUpDwn";
            m_cTimeAfterDmUpDwn.Size = new Size(60, 21);
            m_cTimeAfterDmUpDwn.TabIndex = 7;
            m_cTimeAfterDmUpDwn.TextAlign = HorizontalAlignment.Left;
            m_cTimeAfterDmUpDwn.Leave += new EventHandler(TimeAfterDmUpDwn_Leave);
            m_cTimeAfterDmUpDwn.KeyPress += new KeyPressEventHandler(TimeAfterDmUpDwn_KeyPress);

            ///
            ///m_cAfterLbl
            /// 
            m_cAfterLbl.Location = new Point(34, 208);
            m_cAfterLbl.Name = "m_cAfterLbl";
            m_cAfterLbl.Size = new Size(32, 16);
            m_cAfterLbl.Text = "After:";

            ///
            ///m_cMinutesLbl
            /// 
            m_cMinutesLbl.Location = new Point(150, 208);
            m_cMinutesLbl.Name = "m_cMinutesLbl";
            m_cMinutesLbl.Size = new Size(50, 16);
            m_cMinutesLbl.Text = "minutes";

            //To Add the controls to the page
            Controls.Add(m_cAfterLbl);
            Controls.Add(m_cTimeAfterDmUpDwn);
            Controls.Add(m_cMinutesLbl);
            // Added last so it stays behind the time controls.
            Controls.Add(m_cTimeSetGrpBx);

        }//END of CreateTimeSetupGrpBox

        /// <summary>
        /// To Create Scope mode group box
        /// </summary>
        private void CreateScopeModeGrpBox()
        {
            ///
            /// m_cSetScopeModeGrpBx
            /// 
            m_cSetScopeModeGrpBx.Controls.AddRange(new Control[] 
                                                        {
                                                            m_cSetScopeChkBx
                                                        }
                                                   );
            m_cSetScopeModeGrpBx.Location = new Point(16, 248);
            m_cSetScopeModeGrpBx.Name = "m_cSetScopeModeGrpBx";
            m_cSetScopeModeGrpBx.Size = new Size(424, 56);
            m_cSetScopeModeGrpBx.TabStop = false;
            m_cSetScopeModeGrpBx.Text = "Oscilloscope Acquisition Mode";

            ///
            ///m_cSetScopeChkBx
            ///
            m_cSetScopeChkBx.Location = new Point(34, 268);
            m_cSetScopeChkBx.Size = new Size(200, 24);
            m_cSetScopeChkBx.Name = "m_cSetScopeChkBx";
            m_cSetScopeChkBx.TabIndex = 8;
            m_cSetScopeChkBx.Text = "Use FastAcq Acquisition Mode";
            // Initial state only. Initialize overwrites it from the saved FastAcq flag and from
            // GetScopeAcqModes.
            m_cSetScopeChkBx.Checked = true;
            m_cSetScopeChkBx.CheckedChanged += new EventHandler(SetScopeModeChkBx_CheckedChanged);

            //To initialize the no scope label
            m_cNoScopeLbl.Font = HelperFunctions.DefaultBoldFont;
            m_cNoScopeLbl.ForeColor = Color.Red;
            m_cNoScopeLbl.Location = new Point(84, 270);
            // Stays empty until GetScopeAcqModes puts a reason here for the no-scope case.
            m_cNoScopeLbl.Name = "";
            m_cNoScopeLbl.Size = new Size(280, 30);
            m_cNoScopeLbl.Text = "";

            //To Add the controls to the page
            Controls.Add(m_cSetScopeChkBx);
            Controls.Add(m_cNoScopeLbl);
            // Added last so it stays behind the check box and label.
            Controls.Add(m_cSetScopeModeGrpBx);

            // Matches the SuspendLayout calls made in CreateHorzSetupGrpBox.
            m_cVertSetGrpBx.ResumeLayout(false);
            m_cHorzSetGrpBx.ResumeLayout(false);
            m_cTimeSetGrpBx.ResumeLayout(false);
            m_cSetScopeModeGrpBx.ResumeLayout(false);

        }//END of CreateScopeModeGrpBox




        /// <summary>
        /// To get the analysis setup saved for the Horizontal page axis
        /// </summary>
        private void GetHorizontalSettingsData()
        {
            // Fixed defaults, not saved values. Initialize overwrites them with the saved
            // horizontal settings after capturing PreviousData.
            m_cHorzMinDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(HORIZONTAL_MIN_DEFAULT);
            m_cHorzMaxDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(HORIZONTAL_MAX_DEFAULT);

            //To calculate and displat resolution
            CalculateResolution();
        }//END of GetHorizontalSettingsData()

        /// <summary>
        /// To get the scope type and available acq mode
        /// </summary>
        private void GetScopeAcqModes()
        {
            //Declare variable to hold the signal mapped
            string l_sString = "";

            //declare variable to store the current scope acquisition mode
            ScopeAcquisitionMode l_eScopeAcqMode = ScopeAcquisitionMode.FASTACQ;

            //declare variable to get the scope acquisition modes supported
            BusScopeRunControl l_eScopeAcqMetModes = 0;

            try
            {
                // Assigning the module may throw, which is how a missing scope or required
                // firmware update is reported. Any other reason leaves the message empty.
                BsComponentManager.BsService.CurrentModule = m_objSelectedInstrument.ModuleInterface;

                if (BsComponentManager.BsService.CurrentScopeModule == null)
                {
                    Debug.Assert(BsComponentManager.BsService.CurrentScopeModule != null, "Bus Service <CurrentScopeModule> is null [BsModule]");
                }
            }
            catch (Exception p_objException)
            {
                //To check for the external scope connected and supported
                if (((BusServiceException)p_objException).Reason == BusServiceExceptionReason.USB_SCOPE_SERVICE_NONE)
                {
                    l_sString = "No external oscilloscope connected.";
                }
                else if (((BusServiceException)p_objException).Reason == BusServiceExceptionReason.FIRMWARE_UPDATION_REQUIRED)
                {
                    l_sString = "External oscilloscope firmware updation required.";
                }                
            }

            try
            {
                //To Get the scope acquisition modes
                if (BsComponentManager.BsService.CurrentScopeModule == null || BsComponentManager.BsService.CurrentModule == null)
                {
                    // no external scope connected.
                }
                else
                {
                    l_eScopeAcqMetModes = BsComponentManager.BsService.ScopeAcqModesSupported;
                }

            }
            catch (Exception p_objException)
            {
                //Message to user           
                MessageBox.Show(p_objException.Message);
                l_sString = "Problem in external oscilloscope.";
            }
            

            //To get the scope acquisition modes
            if (l_eScopeAcqMetModes == BusScopeRunControl.MODE_FAST)
            {
                l_eScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
            }
            else if (l_eScopeAcqMetModes == BusScopeRunControl.MODE_NORMAL)
            {
                l_eScopeAcqMode = ScopeAcquisitionMode.WFMDB;
            }
            else if (l_eScopeAcqMetModes == BusScopeRunControl.MODE_FAST_AND_NORMAL)
            {
                l_eScopeAcqMode = ScopeAcquisitionMode.FASTACQ_WFMDB;
            }

            // setting the scope module to null happens in disposebsservice.
            if (BsComponentManager.BsService.CurrentScopeModule == null && BsComponentManager.BsService.CurrentModule == null)
            {
                l_eScopeAcqMode = ScopeAcquisitionMode.NO_SCOPE;
            }

            switch (l_eScopeAcqMode)
            {
                case ScopeAcquisitionMode.FASTACQ:
                    //To Select the fastacq mode
                    m_cSetScopeChkBx.Checked = true;
                    m_cSetScopeChkBx.Enabled = false;
                    m_objAnalysisSetup.ScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
                    m_objAnalysisSetup.FastAcq = true;
                    m_cNoScopeLbl.Hide();
                    break;

                case ScopeAcquisitionMode.WFMDB:
                    //To select the waveform db mode
                    m_cSetScopeChkBx.Checked = false;
                    m_cSetScopeChkBx.Enabled = false;
                    m_objAnalysisSetup.ScopeAcqMode = ScopeAcquisitionMode.WFMDB;
                    m_objAnalysisSetup.FastAcq = false;
                    m_cNoScopeLbl.Hide();
                    break;

                case ScopeAcquisitionMode.FASTACQ_WFMDB:
                    //To get the saved mode
                    m_cSetScopeChkBx.Checked = m_objAnalysisSetup.FastAcq;

                    //To enable or disable based on the instrument mode
                    if (m_objSelectedInstrument.ReadOnly)
                    {
                        m_cSetScopeChkBx.Enabled = false;
                    }
                    else
                    {
                        m_cSetScopeChkBx.Enabled = true;
                    }

                    //Check whether the fast acq is true
                    if (m_cSetScopeChkBx.Checked)
                    {
                        m_objAnalysisSetup.ScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
                    }
                    //else waveform db mode is selected
                    else
                    {
                        m_objAnalysisSetup.ScopeAcqMode = ScopeAcquisitionMode.WFMDB;
                    }
                    m_cNoScopeLbl.Hide();
                    break;

                default    :
                    m_cSetScopeChkBx.Hide();
                    m_objAnalysisSetup.ScopeAcqMode = ScopeAcquisitionMode.NO_SCOPE;
                    m_objAnalysisSetup.FastAcq = false;

                    //To display message to the user mentioning no external scope connected
                    m_cNoScopeLbl.Text = l_sString;
                    m_cNoScopeLbl.Show();
                    break;
            } //END of switch

        }//END of GetScopeAcqModes()

        /// <summary>
        /// To calculate the resolution
        /// </summary>
        public void CalculateResolution()
        {
            //Declare min,max and resolution variable
            decimal l_dMin = 0;
            decimal l_dMax = 0;
            decimal l_dResolution = 0;

            l_dMax = HelperFunctions.ConvertStringToDecimal(m_cHorzMaxDmUpDwn.Text);

            l_dMin = HelperFunctions.ConvertStringToDecimal(m_cHorzMinDmUpDwn.Text);

            //To Get the resolution
            l_dResolution = (l_dMax - l_dMin) / 10;

            //To calculate resolution
            l_dResolution = (10 * l_dResolution) / 500;

            //To display the resolution
            m_cResolutionTxtBx.Text = HelperFunctions.ConvertToDisplayString(l_dResolution) + "s";

        }//END of CalculateResolution()

        /// <summary>
        /// To get the analysis setup saved for the vertical range axis
        /// </summary>
        private void GetVerticalSettingsData()
        {
            //To clear the range comboBox
            m_cRangeCmbBx.Items.Clear();

            //To Add the Ranges
            m_cRangeCmbBx.Items.Add("TTL");
            m_cRangeCmbBx.Items.Add("CMOS");
            m_cRangeCmbBx.Items.Add("ECL");
            m_cRangeCmbBx.Items.Add("PECL");
            m_cRangeCmbBx.Items.Add("LVPECL");
            m_cRangeCmbBx.Items.Add("LVCMOS 1.5V");
            m_cRangeCmbBx.Items.Add("LVCMOS 1.8V");
            m_cRangeCmbBx.Items.Add("LVCMOS 2.5V");
            m_cRangeCmbBx.Items.Add("LVCMOS 3.3V");
            m_cRangeCmbBx.Items.Add("LVDS");
            m_cRangeCmbBx.Items.Add("User 1");
            m_cRangeCmbBx.Items.Add("User 2");
            m_cRangeCmbBx.Items.Add("User Defined");

            //Set the vertical min and max
            m_cVertMinDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.VerticalMin) + "V";
            m_cVertMaxDmUpDwn.Text = HelperFunctions.ConvertToDisplayString(m_objAnalysisSetup.VerticalMax) + "V";

        }//END of GetVerticalSettingsData()

        
        /// <summary>
        /// To get the data for the range selected
        /// </summary>
        private void GetDataForRange()
        {
            //Call get thresholds
            GetThresholds();

        }//END of GetDataForRange()
        
        /// <summary>
        /// To get the analysis time
        /// </summary>
        private void GetAnalysisTime()
        {
            
            //Set the maximum and minimum
            m_cTimeAfterDmUpDwn.Maximum = MAXIMUM_ANALYSIS_TIME;
            m_cTimeAfterDmUpDwn.Minimum = MINIMUM_ANALYSIS_TIME;
            
        }//END of GetAnalysisTime
        
        /// <summary>
        /// To calculate the resolution for Horizontal Max leave
        /// </summary>
        /// <param name="sender">object [input] to hold the sender</param>
        /// <param name="e">EventArgs [input] to hold the Event Arguments</param>
        private void HorzMaxDmUpDwn_Leave(object sender, EventArgs e)
        {
            //To calulcate the resolution
            CalculateResolution();
            
        }//END of HorzMaxDmUpDwn_Leave

        /// <summary>
        /// To calculate the resolution for Horizontal Min Leave
        /// </summary>
        /// <param name="sender">object [input] to hold the sender</param>
        /// <param name="e">EventArgs [input] to hold the Event Arguments</param>
        private void HorzMinDmUpDwn_Leave(object sender, EventArgs e)
        {
            //To calulcate the resolution
            CalculateResolution();
            
        }//END of HorzMinDmUpDwn_Leave

        /// <summary>
        /// To store the stop after time in seconds
        /// </summary>
        /// <param name="sender">object [input] to hold the sender</param>
        /// <param name="e">EventArgs [input] to hold the Event Arguments</param>
        private void TimeAfterDmUpDwn_Leave(object sender, EventArgs e)
        {
            //Local variable to get the After Time
            long l_iTimeMinutes = 60;
            long l_iAfterTimeVal = 0;

            //To Get the time in minutes
            l_iAfterTimeVal = Convert.ToInt64(m_cTimeAfterDmUpDwn.Value) * l_iTimeMinutes;

            //Set it to analysis setup
            m_objAnalysisSetup.StopAfterTime = l_iAfterTimeVal;

        }//END of TimeAfterDmUpDwn_Leave

        /// <summary>
        /// To check whether the enter key is entered 
        /// and calculate the horizontal resolution for the max 
        /// when enter is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HorzMaxDmUpDwn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                //To recalculate the resolution
                CalculateResolution();
            }
        }

        /// <summary>
        /// To check whether the enter key is entered 
        /// and calculate the horizontal resolution for the min 
        /// when enter is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HorzMinDmUpDwn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                //To recalculate the resolution
                CalculateResolution();
            }
        }



        /// <summary>
        /// To check whether the key entered by the user is valid, rejecting "-", "." and ","
        /// For example if the user enters the "." for the timeAfter control, We should reject that key as valid key
        /// </summary>
        /// <param name="l_skeyPressed">char [input] hold the key entered by the user</param>
        /// <returns>true if the key entered is vaild to satisfy teh above condition else false</returns>
        private bool IsKeyEnteredValid(char l_skeyPressed)
        {
            //Declare and initialize array to hold the in valid chars
            char[] l_schInvalidChars = { '-', '.', ',' };

            //Declare and initialize valid flag as true
            bool l_bIsValid = true;

            //Check whether each char in the array matches with key pressed
            for (int l_iLoop = 0; l_iLoop < l_schInvalidChars.Length; l_iLoop++)
            {
                //Check whether any invalid char is encountered
                if (l_skeyPressed == l_schInvalidChars[l_iLoop])
                {
                    //declare isvalid to false
                    l_bIsValid = false;
                    break;
                }

            }//END of for loop

            //return result
            return l_bIsValid;

        }//END of isKeyEnteredValid()

        /// <summary>
        /// To check whether invalid charactes like . are entered have to ensure that user doesnt enter invalid characters
        /// </summary>
        /// <param name="sender">object [input] to hold the sender</param>
        /// <param name="e">EventArgs [input] to hold the event arguments</param>
        private void TimeAfterDmUpDwn_KeyPress(object sender, KeyPressEventArgs e)
        {
            //To reject the invalid characters
            if (!IsKeyEnteredValid(e.KeyChar))
            {
                // Marking the key handled stops the character from reaching the control's text.
                e.Handled = true;
            }

        }//END of TimeAfterDmUpDwn_KeyPress

        /// <summary>
        /// To get the range setting when range is changed
        /// </summary>
        /// <param name="sender">object [input] to hold the sender</param>
        /// <param name="e">EventArgs [input] to hold the Event Arguments</param>
        private void RangeCmbBx_SelectedIndexChanged(object sender, EventArgs e)
        {
            //To get the range settings for the selected range
            GetDataForRange();

        }//END of RangeCmbBx_SelectedIndexChanged

        /// <summary>
        /// To set the Scope mode chk box based on the checked flag
        /// </summary>
        /// <param name="sender">object [input] to hold the sender</param>
        /// <param name="e">EventArgs [input] to hold the Event Arguments</param>
        private void SetScopeModeChkBx_CheckedChanged(object sender, EventArgs e)
        {
            //To check whether the user has selected the check box or not
            if (m_cSetScopeChkBx.Checked)
            {
                m_objAnalysisSetup.ScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
                m_objAnalysisSetup.FastAcq = true;
            }
            else
            {
                m_objAnalysisSetup.ScopeAcqMode = ScopeAcquisitionMode.WFMDB;
                m_objAnalysisSetup.FastAcq = false;
            }

        }//END of SetScopeModeChkBx_CheckedChanged

        /// <summary>
        /// Method to check whether the entered data
        /// in min control is fine
        /// </summary>
        /// <returns>bool value true if everything is fine</returns>
        public bool IsDataInMinCtrlRight()
        {
            //To check whether the data entered is less than max control
            if (HelperFunctions.ConvertStringToDecimal(m_cHorzMinDmUpDwn.Text) > HelperFunctions.ConvertStringToDecimal(m_cHorzMaxDmUpDwn.Text))
            {
                return false;
            }

            //To check whether the data entered is less than max control
            if (HelperFunctions.ConvertStringToDecimal(m_cVertMinDmUpDwn.Text) > HelperFunctions.ConvertStringToDecimal(m_cVertMaxDmUpDwn.Text))
            {
                return false;
            }

            return true;

        } //END of IsDataInMinCtrlRight

        /// <summary>
        /// Method to check whether the entered data
        /// in max control is fine
        /// </summary>
        /// <returns>bool value true if everything is fine</returns>
        public bool IsDataInMaxCtrlRight()
        {
            //To check whether the data entered is greater than min control
            if (HelperFunctions.ConvertStringToDecimal(m_cHorzMaxDmUpDwn.Text) < HelperFunctions.ConvertStringToDecimal(m_cHorzMinDmUpDwn.Text))
            {
                return false;
            }

            //To check whether the data entered is greater than min control
            if (HelperFunctions.ConvertStringToDecimal(m_cVertMaxDmUpDwn.Text) < HelperFunctions.ConvertStringToDecimal(m_cVertMinDmUpDwn.Text))
            {
                return false;
            }

            return true;
        }



        #endregion
    }//END of Class BsAnalysisSetupPage
}//END of NameSpace BusScope.Dialogs
