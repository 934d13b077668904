/*
 * A modal dialog that lets the user choose how analysis results are applied: either sample point
 * settings with a clocking mode and an optional second edge delay choice, or setup/hold violation
 * settings. Both constructors build the controls, then run Initialize, which fills the clocking
 * mode list from the instrument and restores the earlier selections. The radio and combo handlers
 * keep each pair of choices exclusive, enable or disable the controls that depend on them, and
 * record the result in ClockMode, SecondEdgeFlag and Analysis for the caller to read once the
 * dialog closes. Only the "External 4X" clocking mode enables the delay group.
 */
using System;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.TpiNet;
using CommLib.Dialogs;
using BusDeskew.Model;
using BusDeskew.Enums;
using BusDeskew.Forms;
using CommLib;

namespace BusDeskew.Dialogs
{
    /// <summary>
    /// This dialog allows user to choose an option of BusDeskew analysis
    /// </summary>
    /// 
    public class BdApplyResultsDlg : CmImpalaDialog
    {
        private System.Windows.Forms.RadioButton DVWRadio;
        private System.Windows.Forms.Label ClkModeLabel;
        private System.Windows.Forms.ComboBox ClkModeCombo;
        private System.Windows.Forms.GroupBox DelayGroup;
        private System.Windows.Forms.RadioButton SetupHoldRadio;
        private System.Windows.Forms.RadioButton SecondEdgeRadio;
        private System.Windows.Forms.RadioButton SHVARadio;
        private System.Windows.Forms.Label SHVALable;
        private Button OKbtn;
        private Button Cancelbtn;
        private Button Helpbtn;
     
        /// <summary>
        /// Starts as DVW, but Initialize replaces it with the main window's AnalysisMode.
        /// </summary>
        private AnalysisType m_nAnalysisType = AnalysisType.DVW;
        /// <summary>
        /// True when the second edge radio is checked and false when the setup/hold radio is
        /// checked.
        /// </summary>
        private bool m_bSecondEdge = false;
        /// <summary>
        /// Keeps STATE_EXT until a combo selection maps a name to a clock mode through the
        /// instrument.
        /// </summary>
        private ClockModeValue m_objClockMode = ClockModeValue.STATE_EXT;
        /// <summary>
        /// Supplies the clock mode names and values; it stays null when a constructor returns
        /// before Initialize.
        /// </summary>
        private BdInstrument m_objInstrument = null;
        private BdBusDeskewSetup m_objBdSetup = null;
        private System.ComponentModel.Container components = null;

        public BdApplyResultsDlg(BdBusDeskewSetup p_objBdSetup)
        {
            InitializeComponent();

            m_objBdSetup = p_objBdSetup;

            // With a null setup, Initialize is skipped, so the combo stays empty and no selections
            // are restored.
            if (m_objBdSetup == null)
            {
                return;
            }

            m_objInstrument = m_objBdSetup.CurrentInstrument;

            Initialize();
        }


        /// <summary>
        /// Takes the instrument directly; a null instrument leaves the dialog in the same
        /// uninitialized state as a null setup.
        /// </summary>
        public BdApplyResultsDlg(BdInstrument p_objInstrument)
        {
            InitializeComponent();

            if (p_objInstrument == null)
            {
                return;
            }

            m_objInstrument = p_objInstrument;

            Initialize();

        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DVWRadio = new System.Windows.Forms.RadioButton();
            this.ClkModeLabel = new System.Windows.Forms.Label();
            this.ClkModeCombo = new System.Windows.Forms.ComboBox();
            this.DelayGroup = new System.Windows.Forms.GroupBox();
            this.SecondEdgeRadio = new System.Windows.Forms.RadioButton();
            this.SetupHoldRadio = new System.Windows.Forms.RadioButton();
            this.SHVARadio = new System.Windows.Forms.RadioButton();
            this.SHVALable = new System.Windows.Forms.Label();
            this.OKbtn = new System.Windows.Forms.Button();
            this.Cancelbtn = new System.Windows.Forms.Button();
            this.Helpbtn = new System.Windows.Forms.Button();
            this.DelayGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // DVWRadio
            // 
            this.DVWRadio.Location = new System.Drawing.Point(24, 16);
            this.DVWRadio.Name = "DVWRadio";
            this.DVWRadio.Size = new System.Drawing.Size(264, 24);
            this.DVWRadio.TabIndex = 0;
            this.DVWRadio.Text = "Apply suggested sample point settings";
            this.DVWRadio.CheckedChanged += new System.EventHandler(this.DVWRadio_CheckedChanged);
            // 
            // ClkModeLabel
            // 
            this.ClkModeLabel.Location = new System.Drawing.Point(48, 50);
            this.ClkModeLabel.Name = "ClkModeLabel";
            this.ClkModeLabel.Size = new System.Drawing.Size(88, 16);
            this.ClkModeLabel.TabIndex = 1;
            this.ClkModeLabel.Text = "Clocking Mode:";
            // 
            // ClkModeCombo
            // 
            this.ClkModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ClkModeCombo.Location = new System.Drawing.Point(152, 48);
            this.ClkModeCombo.Name = "ClkModeCombo";
            this.ClkModeCombo.Size = new System.Drawing.Size(144, 21);
            this.ClkModeCombo.TabIndex = 1;
            this.ClkModeCombo.SelectedIndexChanged += new System.EventHandler(this.ClkModeCombo_SelectedIndexChanged);
            // 
            // DelayGroup
            // 
            this.DelayGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.SecondEdgeRadio,
                                                                                     this.SetupHoldRadio});
            this.DelayGroup.Enabled = false;
            this.DelayGroup.Location = new System.Drawing.Point(48, 72);
            this.DelayGroup.Name = "DelayGroup";
            this.DelayGroup.Size = new System.Drawing.Size(248, 72);
            this.DelayGroup.TabIndex = 3;
            this.DelayGroup.TabStop = false;
            this.DelayGroup.Text = "Second Edge Delay";
            // 
            // SecondEdgeRadio
            // 
            this.SecondEdgeRadio.Location = new System.Drawing.Point(24, 48);
            this.SecondEdgeRadio.Name = "SecondEdgeRadio";
            this.SecondEdgeRadio.Size = new System.Drawing.Size(176, 16);
            this.SecondEdgeRadio.TabIndex = 3;
            this.SecondEdgeRadio.Text = "Set External 4X Second Edge Values";
            this.SecondEdgeRadio.CheckedChanged += new System.EventHandler(this.SecondEdgeRadio_CheckedChanged);
            // 
            // SetupHoldRadio
            // 
            this.SetupHoldRadio.Location = new System.Drawing.Point(24, 24);
            this.SetupHoldRadio.Name = "SetupHoldRadio";
            this.SetupHoldRadio.Size = new System.Drawing.Size(208, 16);
            this.SetupHoldRadio.TabIndex = 2;
            this.SetupHoldRadio.Text = "Set External 4X Setup/Hold Values";
            this.SetupHoldRadio.CheckedChanged += new System.EventHandler(this.SetupHoldRadio_CheckedChanged);
            // 
            // SHVARadio
            // 
            this.SHVARadio.Location = new System.Drawing.Point(24, 152);
            this.SHVARadio.Name = "SHVARadio";
            this.SHVARadio.Size = new System.Drawing.Size(200, 24);
            this.SHVARadio.TabIndex = 4;
            this.SHVARadio.Text = "Apply Setup/Hold Violation settings";
            this.SHVARadio.CheckedChanged += new System.EventHandler(this.SHVARadio_CheckedChanged);
            // 
            // SHVALable
            // 
            this.SHVALable.Location = new System.Drawing.Point(48, 184);
            this.SHVALable.Name = "SHVALable";
            this.SHVALable.Size = new System.Drawing.Size(240, 32);
            this.SHVALable.TabIndex = 5;
            this.SHVALable.Text = "This will update the Setup/Hold Storage Violation and Setup/Hold Event Violation";
            // 
            // OKbtn
            // 
            this.OKbtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKbtn.Location = new System.Drawing.Point(32, 232);
            this.OKbtn.Name = "OKbtn";
            this.OKbtn.Size = new System.Drawing.Size(80, 24);
            this.OKbtn.TabIndex = 5;
            this.OKbtn.Text = "OK";
            this.OKbtn.Click += new System.EventHandler(this.OKbtn_Click);
            // 
            // Cancelbtn
            // 
            this.Cancelbtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbtn.Location = new System.Drawing.Point(128, 232);
            this.Cancelbtn.Name = "Cancelbtn";
            this.Cancelbtn.Size = new System.Drawing.Size(80, 24);
            this.Cancelbtn.TabIndex = 6;
            this.Cancelbtn.Text = "Cancel";
            this.Cancelbtn.Click += new System.EventHandler(this.Cancelbtn_Click);
            // 
            // Helpbtn
            // 
            this.Helpbtn.Location = new System.Drawing.Point(224, 232);
            this.Helpbtn.Name = "Helpbtn";
            this.Helpbtn.Size = new System.Drawing.Size(80, 24);
            this.Helpbtn.TabIndex = 7;
            this.Helpbtn.Text = "Help";
            this.Helpbtn.Click += new System.EventHandler(this.Helpbtn_Click);
            // 
            // BdApplyResultsDlg
            // 
            this.AcceptButton = this.OKbtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.Cancelbtn;
            this.ClientSize = new System.Drawing.Size(330, 271);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.Cancelbtn,
                                                                          this.OKbtn,
                                                                          this.SHVALable,
                                                                          this.SHVARadio,
                                                                          this.DelayGroup,
                                                                          this.ClkModeCombo,
                                                                          this.ClkModeLabel,
                                                                          this.DVWRadio,
                                                                          this.Helpbtn});
            this.Name = "BdApplyResultsDlg";
            this.Text = "Apply AutoDeskew Analysis Results";
            this.Load += new System.EventHandler(this.BdApplyResultsDlg_Load);
            this.DelayGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public ClockModeValue ClockMode
        {
            get 
            {
                return m_objClockMode;
            }
            set 
            {
                m_objClockMode = value;
            }
        }

        public bool SecondEdgeFlag
        {
            get
            {
                return m_bSecondEdge;
            }
            set
            {
                m_bSecondEdge = value;
            }
        }

        public AnalysisType Analysis
        {
            get
            {
                return m_nAnalysisType;
            }
            set
            {
                m_nAnalysisType = value;
            }
        }




        /// <summary>
        /// Requires a non-null m_objInstrument whose names include at least one non-internal mode;
        /// otherwise setting SelectedIndex to 0 throws ArgumentOutOfRangeException.
        /// </summary>
        public void Initialize()
        {
            int nPossibleCount = 0;
            int n = 0;
            string[] sClkModeNames = null;
            string sTemp = "";
            IClockMode objClockMode = null;

            sClkModeNames = m_objInstrument.ClockModeNames;
            nPossibleCount = sClkModeNames.Length;

            ClkModeCombo.Items.Clear();

            // Only the three internal modes are filtered out, so indexes in the combo differ from
            // indexes in the instrument's list. For example, {"Internal", "External", "External
            // 4X"} gives a combo of {"External", "External 4X"}.
            for (int i = 0; i < nPossibleCount; i++)
            {
                sTemp = sClkModeNames[i];
                if ((string.CompareOrdinal(sTemp, "Internal") != 0)
                    && (string.CompareOrdinal(sTemp, "Internal 2X") != 0)
                    && (string.CompareOrdinal(sTemp, "Internal 4X") != 0))

                {
                    ClkModeCombo.Items.Add(sTemp);
                }
            }

            objClockMode = m_objInstrument.ModuleClockMode;

            // When the instrument reports a module clock mode, the stored mode name is looked up
            // in the combo. With the list above and "External 4X" stored, n becomes 1. If there is
            // no match, n stays 0.
            if (objClockMode != null)
            {
                sTemp = BdBusDeskewWindow.m_sPropClockMode;

                for (int i = 0; i < ClkModeCombo.Items.Count; i++)
                {
                    if (string.CompareOrdinal(sTemp, ClkModeCombo.Items[i].ToString()) == 0)
                    {
                        n = i;
                        break;
                    }
                }
            }
            else
            {
                n = 0;
            }

            // Clear reset the selection to -1, so this assignment raises SelectedIndexChanged, and
            // ClockMode is set from the restored entry.
            ClkModeCombo.SelectedIndex = n;

            if (string.CompareOrdinal(ClkModeCombo.SelectedItem.ToString(), "External 4X") == 0)
            {
                DelayGroup.Enabled = true;
            }
            else
            {
                DelayGroup.Enabled = false;
            }


            m_bSecondEdge = false;
            // Checking it raises its CheckedChanged handler, which unchecks the second edge radio
            // and clears the flag.
            SetupHoldRadio.Checked = true;
           
            m_nAnalysisType = AnalysisType.DVW;
            // Checking DVW first runs its handler, which enables the clock controls. The stored
            // mode below may then switch to SHVA, whose handler disables them again.
            DVWRadio.Checked = true;
            m_nAnalysisType = BusDeskewPlugIn.MainWindow.AnalysisMode;

            if (m_nAnalysisType == AnalysisType.DVW)
            {
                DVWRadio.Checked = true;
            }
            else
            {
                SHVARadio.Checked = true;
            }
        }


        private void BdApplyResultsDlg_Load(object sender, System.EventArgs e)
        {

        }


        private void OKbtn_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK ;
            Close();
        }


        private void Cancelbtn_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel ;
            Close();
        }

        /// <summary>
        /// Setting Checked to the value it already has raises no CheckedChanged event, so the cross
        /// updates between the paired handlers settle after one round instead of looping.
        /// </summary>
        private void SetupHoldRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SetupHoldRadio.Checked)
            {
                SetupHoldRadio.Checked = true;
                SecondEdgeRadio.Checked = false;
                SecondEdgeFlag = false;
            }
            else
            {
                SetupHoldRadio.Checked = false;
                SecondEdgeRadio.Checked = true;
                SecondEdgeFlag = true;
            }
        }

        private void SecondEdgeRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SecondEdgeRadio.Checked)
            {
                SetupHoldRadio.Checked = false;
                SecondEdgeRadio.Checked = true;
                SecondEdgeFlag = true;
            }
            else
            {
                SetupHoldRadio.Checked = true;
                SecondEdgeRadio.Checked = false;
                SecondEdgeFlag = false;
            }
        }

        /// <summary>
        /// Keeps the analysis type and the enabled state of the dependent controls in step: DVW
        /// enables the clock controls, and the delay group also needs "External 4X".
        /// </summary>
        private void DVWRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (DVWRadio.Checked)
            {
                SHVARadio.Checked = false;
                DVWRadio.Checked = true;
                Analysis = AnalysisType.DVW;

                ClkModeCombo.Enabled = true;
                ClkModeLabel.Enabled = true;

                // Needs a selected item; SelectedItem is null while the combo is empty.
                if (string.CompareOrdinal(ClkModeCombo.SelectedItem.ToString(), "External 4X") == 0)
                {
                   DelayGroup.Enabled = true;

                }
                else
                {
                    DelayGroup.Enabled = false;

                }
            }
            else
            {
                SHVARadio.Checked = true;
                DVWRadio.Checked = false ;
                Analysis = AnalysisType.SHVW;

                ClkModeCombo.Enabled = false;
                ClkModeLabel.Enabled = false;

                DelayGroup.Enabled = false;

            }
        }

        /// <summary>
        /// Mirrors DVWRadio_CheckedChanged from the other side, so whichever radio raises the
        /// event, the same state results.
        /// </summary>
        private void SHVARadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SHVARadio.Checked)
            {
                SHVARadio.Checked = true;
                DVWRadio.Checked = false;
                Analysis = AnalysisType.SHVW;

                ClkModeCombo.Enabled = false;
                ClkModeLabel.Enabled = false;
                DelayGroup.Enabled = false;

            }
            else
            {
                SHVARadio.Checked = false;
                DVWRadio.Checked = true;
                Analysis = AnalysisType.DVW;
                ClkModeCombo.Enabled = true;
                ClkModeLabel.Enabled = true;

                if (ClkModeCombo.SelectedItem.ToString() == "External 4X")
                {
                   DelayGroup.Enabled = true;
                }
                else
                {
                    DelayGroup.Enabled = false;
                }
            }
        }

        /// <summary>
        /// GetClockIndex turns the displayed name back into an index in the instrument's full list,
        /// because the filtered combo index cannot be used for it. The entry found there is cast to
        /// ClockModeValue.
        /// </summary>
        private void ClkModeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int n = 0;
            string sTemp = "";
            sTemp = ClkModeCombo.SelectedItem.ToString();
            n = m_objInstrument.GetClockIndex(sTemp);
            ClockMode = (ClockModeValue)m_objInstrument.PossibleClockModes[n];
            // The delay group state follows every selection change, including the one raised while
            // Initialize runs.
            if (string.CompareOrdinal(ClkModeCombo.SelectedItem.ToString(), "External 4X") == 0)
            {
				  DelayGroup.Enabled = true;
            }
            else
            {
								DelayGroup.Enabled = false;
            }
        }
        private void Helpbtn_Click(object sender, System.EventArgs e)
        {
            // Opens help topic 320 through the plug-in support service.
            BusDeskewPlugIn.ComponentManager.PlugInSupport.ShowHelpTopic(320, "");
        }
    }
}
