/*
 * Shows and edits the deskew view's display settings: six overlay colours, whether each overlay is
 * shown, and which clocking mode is displayed. The constructor either binds a setup object or
 * loads built-in defaults. A caller then runs Initialize, which fills the controls from the
 * setup's properties or, for a custom drawing, from flags already set on the dialog, the
 * instrument's clock modes and colours held statically on the main window. Checkbox, colour and
 * combo handlers keep the Show flags, picker enablement and ClockMode in step with the controls,
 * and they enable Apply. OK and Apply copy five colours and the clock mode back into a bound
 * setup, and Apply also hands the dialog to the main window's ApplyProperties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.TpiNet;
using ColorControl;

using BusDeskew.Model;
using CommLib.Dialogs;

namespace BusDeskew.Dialogs
{
	/// <summary>
	/// Properties dialog for the deskew display.
	/// </summary>
	public class BdPropertiesDlg : CmImpalaDialog
	{
		#region common member data

		/// <summary>
		/// Backing flags for the Show properties. The shared checkbox handler rewrites them
		/// whenever a box changes, and both initialisers read them to set the boxes, so a caller
		/// must set them before Initialize for them to take effect.
		/// </summary>
		private bool m_bDVWEnabled;
		private bool m_bSSHWEnabled;
		private bool m_bSHVWEnabled;
		private bool m_bShowGraticuleEnabled;
		private bool m_bCSHWEnabled;
		private bool m_bInvalidRegionEnabled;
		private System.Windows.Forms.GroupBox GraticuleGroup;
		private System.Windows.Forms.GroupBox WinOptionsGroup;
		private System.Windows.Forms.CheckBox ShowGraticuleCheck;
		private System.Windows.Forms.CheckBox InvalidRegionCheck;
		private System.Windows.Forms.CheckBox SSHWCheck;
		private System.Windows.Forms.CheckBox CSHWCheck;
		private System.Windows.Forms.CheckBox DVWCheck;
		private System.Windows.Forms.CheckBox SHVWCheck;
		private System.Windows.Forms.GroupBox ClkModeGroup;
		private System.Windows.Forms.Label ClkModeLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button OKbtn;
		private System.Windows.Forms.Button Cancelbtn;
		private System.Windows.Forms.Button Applybtn;
		private System.Windows.Forms.Button Defaultbtn;
		private System.Windows.Forms.Button Helpbtn;
		private System.Windows.Forms.ComboBox comboClockingMode;
		private ColorControl.ColorPickCtrl colorShowGraticule;
		private ColorControl.ColorPickCtrl colorInvalidRegion;
		private ColorControl.ColorPickCtrl colorDVW;
		private ColorControl.ColorPickCtrl colorSuggestedSHW;
		private ColorControl.ColorPickCtrl colorSHVW;
		private ColorControl.ColorPickCtrl colorCurrentSHW;

		#endregion

		#region autodeskew_specific member data

		/// <summary>
		/// The colour properties hold no state of their own: each reads and writes its picker's
		/// InnerRectColor. Assigning one is the same as the user picking that colour, and a later
		/// InitDefaultSettings or InitCustomColors call overwrites it.
		/// </summary>
		public System.Drawing.Color GraticuleColor
		{
			get { return colorShowGraticule.InnerRectColor; }
			set { colorShowGraticule.InnerRectColor = value; }
		}
		public System.Drawing.Color DVWColor
		{
			get { return colorDVW.InnerRectColor; }
			set { colorDVW.InnerRectColor = value; }
		}
		public System.Drawing.Color SSHWColor
		{
			get { return colorSuggestedSHW.InnerRectColor; }
			set { colorSuggestedSHW.InnerRectColor = value; }
		}
		public System.Drawing.Color SHVWColor
		{
			get { return colorSHVW.InnerRectColor; }
			set { colorSHVW.InnerRectColor = value; }
		}
		public System.Drawing.Color InvalidColor
		{
			get { return colorInvalidRegion.InnerRectColor; }
			set { colorInvalidRegion.InnerRectColor = value; }
		}
		public System.Drawing.Color CSHWColor
		{
			get { return colorCurrentSHW.InnerRectColor; }
			set { colorCurrentSHW.InnerRectColor = value; }
		}
		public	string							ClockModeString
		{
			get { return m_sClockModeString; }
			set { m_sClockModeString = value; }
		}

		/// <summary>
		/// Starts as STATE_EXT and changes only through the setter. Initialize copies the setup's
		/// mode into it, and the combo handler replaces it when an instrument is known.
		/// </summary>
		private ClockModeValue m_objClockMode = ClockModeValue.STATE_EXT;
        public ClockModeValue ClockMode
		{
			get { return m_objClockMode; }
			set { m_objClockMode = value; }
		}
		private string m_sClockModeString = "";

		public bool ShowDVW
		{
			get { return m_bDVWEnabled; }
			set { m_bDVWEnabled = value; }
		}
		public bool ShowSHVW
		{
			get { return m_bSHVWEnabled; }
			set { m_bSHVWEnabled = value; }
		}
		public bool ShowCSHW
		{
			get { return m_bCSHWEnabled; }
			set { m_bCSHWEnabled = value; }
		}
		public bool ShowSSHW
		{
			get { return m_bSSHWEnabled; }
			set { m_bSSHWEnabled = value; }
		}
		public bool ShowInvalidRegion
		{
			get { return m_bInvalidRegionEnabled; }
			set { m_bInvalidRegionEnabled = value; }
		}
		public bool ShowGraticule
		{
			get { return m_bShowGraticuleEnabled; }
			set { m_bShowGraticuleEnabled = value; }
		}

		/// <summary>
		/// Both stay null for a custom drawing until Initialize supplies the instrument. OK and
		/// Apply skip writing the setup while m_objBdSetup is null.
		/// </summary>
		private BdInstrument			m_objInstrument = null;
		private BdBusDeskewSetup		m_objBdSetup = null;
		private System.ComponentModel.Container components = null;
		#endregion

		#region constructors
		// The designer uses this constructor
		public BdPropertiesDlg(
			BdBusDeskewSetup p_objBdSetup,
			bool p_bIsCustom
			)
		{
			// The controls must exist before either branch runs, because InitDefaultSettings
			// writes straight into the pickers and checkboxes. A custom drawing never keeps the
			// setup, so OK writes nothing to a setup and Apply only reaches the main window.
			InitializeComponent();

			// If this is a customized drawing, we won't load the settings
			// from the properties object.  Custom settings are loaded
			// through the Initialize method.
			if (p_bIsCustom != true)
			{
				m_objBdSetup = p_objBdSetup;
				if(m_objBdSetup == null)
					InitDefaultSettings();
			}
			else
				InitDefaultSettings();
		}
		#endregion

		#region public_methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null))
				components.Dispose();

			base.Dispose( disposing );
		}
		#endregion

		#region methods

		/// <summary>
		/// Builds the control tree. Every picker starts as Aqua until real colours are loaded, and
		/// all six checkboxes share colorCheckbox_CheckedChanged. OK and Cancel are the form's
		/// Accept and Cancel buttons, so Enter and Escape trigger them.
		/// </summary>
		void InitializeComponent()
		{
			this.GraticuleGroup = new System.Windows.Forms.GroupBox();
			this.colorShowGraticule = new ColorControl.ColorPickCtrl();
			this.ShowGraticuleCheck = new System.Windows.Forms.CheckBox();
			this.WinOptionsGroup = new System.Windows.Forms.GroupBox();
			this.colorCurrentSHW = new ColorControl.ColorPickCtrl();
			this.colorSHVW = new ColorControl.ColorPickCtrl();
			this.colorSuggestedSHW = new ColorControl.ColorPickCtrl();
			this.colorDVW = new ColorControl.ColorPickCtrl();
			this.colorInvalidRegion = new ColorControl.ColorPickCtrl();
			this.ClkModeGroup = new System.Windows.Forms.GroupBox();
			this.comboClockingMode = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ClkModeLabel = new System.Windows.Forms.Label();
			this.InvalidRegionCheck = new System.Windows.Forms.CheckBox();
			this.SSHWCheck = new System.Windows.Forms.CheckBox();
			this.CSHWCheck = new System.Windows.Forms.CheckBox();
			this.DVWCheck = new System.Windows.Forms.CheckBox();
			this.SHVWCheck = new System.Windows.Forms.CheckBox();
			this.OKbtn = new System.Windows.Forms.Button();
			this.Cancelbtn = new System.Windows.Forms.Button();
			this.Applybtn = new System.Windows.Forms.Button();
			this.Defaultbtn = new System.Windows.Forms.Button();
			this.Helpbtn = new System.Windows.Forms.Button();
			this.GraticuleGroup.SuspendLayout();
			this.WinOptionsGroup.SuspendLayout();
			this.ClkModeGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// GraticuleGroup
			// 
			this.GraticuleGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.colorShowGraticule,
																		  this.ShowGraticuleCheck});
			this.GraticuleGroup.Location = new System.Drawing.Point(16, 8);
			this.GraticuleGroup.Name = "GraticuleGroup";
			this.GraticuleGroup.Size = new System.Drawing.Size(424, 48);
			this.GraticuleGroup.TabIndex = 0;
			this.GraticuleGroup.TabStop = false;
			this.GraticuleGroup.Text = "Graticule";
			// 
			// colorShowGraticule
			// 
			this.colorShowGraticule.BackColor = System.Drawing.SystemColors.Control;
			this.colorShowGraticule.InnerRectColor = System.Drawing.Color.Aqua;
			this.colorShowGraticule.Location = new System.Drawing.Point(216, 18);
			this.colorShowGraticule.Name = "colorShowGraticule";
			this.colorShowGraticule.Readonly = false;
			this.colorShowGraticule.Size = new System.Drawing.Size(152, 21);
			this.colorShowGraticule.TabIndex = 2;
			this.colorShowGraticule.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.color_Changed);
			// 
			// ShowGraticuleCheck
			// 
			this.ShowGraticuleCheck.Location = new System.Drawing.Point(16, 16);
			this.ShowGraticuleCheck.Name = "ShowGraticuleCheck";
			this.ShowGraticuleCheck.TabIndex = 1;
			this.ShowGraticuleCheck.Text = "Show Graticule";
			this.ShowGraticuleCheck.CheckedChanged += new System.EventHandler(this.colorCheckbox_CheckedChanged);
			// 
			// WinOptionsGroup
			// 
			this.WinOptionsGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.colorCurrentSHW,
																		   this.colorSHVW,
																		   this.colorSuggestedSHW,
																		   this.colorDVW,
																		   this.colorInvalidRegion,
																		   this.ClkModeGroup,
																		   this.InvalidRegionCheck,
																		   this.SSHWCheck,
																		   this.CSHWCheck,
																		   this.DVWCheck,
																		   this.SHVWCheck});
			this.WinOptionsGroup.Location = new System.Drawing.Point(16, 64);
			this.WinOptionsGroup.Name = "WinOptionsGroup";
			this.WinOptionsGroup.Size = new System.Drawing.Size(424, 280);
			this.WinOptionsGroup.TabIndex = 1;
			this.WinOptionsGroup.TabStop = false;
			this.WinOptionsGroup.Text = "Window Options";
			// 
			// colorCurrentSHW
			// 
			this.colorCurrentSHW.BackColor = System.Drawing.SystemColors.Control;
			this.colorCurrentSHW.InnerRectColor = System.Drawing.Color.Aqua;
			this.colorCurrentSHW.Location = new System.Drawing.Point(216, 144);
			this.colorCurrentSHW.Name = "colorCurrentSHW";
			this.colorCurrentSHW.Readonly = false;
			this.colorCurrentSHW.Size = new System.Drawing.Size(152, 21);
			this.colorCurrentSHW.TabIndex = 16;
			this.colorCurrentSHW.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.color_Changed);
			// 
			// colorSHVW
			// 
			this.colorSHVW.BackColor = System.Drawing.SystemColors.Control;
			this.colorSHVW.InnerRectColor = System.Drawing.Color.Aqua;
			this.colorSHVW.Location = new System.Drawing.Point(216, 112);
			this.colorSHVW.Name = "colorSHVW";
			this.colorSHVW.Readonly = false;
			this.colorSHVW.Size = new System.Drawing.Size(152, 21);
			this.colorSHVW.TabIndex = 15;
			this.colorSHVW.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.color_Changed);
			// 
			// colorSuggestedSHW
			// 
			this.colorSuggestedSHW.BackColor = System.Drawing.SystemColors.Control;
			this.colorSuggestedSHW.InnerRectColor = System.Drawing.Color.Aqua;
			this.colorSuggestedSHW.Location = new System.Drawing.Point(216, 80);
			this.colorSuggestedSHW.Name = "colorSuggestedSHW";
			this.colorSuggestedSHW.Readonly = false;
			this.colorSuggestedSHW.Size = new System.Drawing.Size(152, 21);
			this.colorSuggestedSHW.TabIndex = 14;
			this.colorSuggestedSHW.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.color_Changed);
			// 
			// colorDVW
			// 
			this.colorDVW.BackColor = System.Drawing.SystemColors.Control;
			this.colorDVW.InnerRectColor = System.Drawing.Color.Aqua;
			this.colorDVW.Location = new System.Drawing.Point(216, 48);
			this.colorDVW.Name = "colorDVW";
			this.colorDVW.Readonly = false;
			this.colorDVW.Size = new System.Drawing.Size(152, 21);
			this.colorDVW.TabIndex = 13;
			this.colorDVW.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.color_Changed);
			// 
			// colorInvalidRegion
			// 
			this.colorInvalidRegion.BackColor = System.Drawing.SystemColors.Control;
			this.colorInvalidRegion.InnerRectColor = System.Drawing.Color.Aqua;
			this.colorInvalidRegion.Location = new System.Drawing.Point(216, 16);
			this.colorInvalidRegion.Name = "colorInvalidRegion";
			this.colorInvalidRegion.Readonly = false;
			this.colorInvalidRegion.Size = new System.Drawing.Size(152, 21);
			this.colorInvalidRegion.TabIndex = 12;
			this.colorInvalidRegion.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.color_Changed);
			// 
			// ClkModeGroup
			// 
			this.ClkModeGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.comboClockingMode,
																		this.label1,
																		this.ClkModeLabel});
			this.ClkModeGroup.Location = new System.Drawing.Point(32, 175);
			this.ClkModeGroup.Name = "ClkModeGroup";
			this.ClkModeGroup.Size = new System.Drawing.Size(344, 96);
			this.ClkModeGroup.TabIndex = 3;
			this.ClkModeGroup.TabStop = false;
			this.ClkModeGroup.Text = "Clocking Mode";
			// 
			// comboClockingMode
			// 
			this.comboClockingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboClockingMode.Location = new System.Drawing.Point(184, 16);
			this.comboClockingMode.Name = "comboClockingMode";
			this.comboClockingMode.Size = new System.Drawing.Size(152, 21);
			this.comboClockingMode.TabIndex = 13;
			this.comboClockingMode.SelectedIndexChanged += new System.EventHandler(this.comboClockingMode_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(304, 42);
			this.label1.TabIndex = 2;
			this.label1.Text = "Note: The Displayed Clocking Mode selection controls the display of current sample points of channels in the module currently being analyzed by AutoDeskew.";
			// 
			// ClkModeLabel
			// 
			this.ClkModeLabel.Location = new System.Drawing.Point(24, 16);
			this.ClkModeLabel.Name = "ClkModeLabel";
			this.ClkModeLabel.Size = new System.Drawing.Size(136, 24);
			this.ClkModeLabel.TabIndex = 0;
			this.ClkModeLabel.Text = "Displayed Clocking Mode:";
			this.ClkModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// InvalidRegionCheck
			// 
			this.InvalidRegionCheck.Location = new System.Drawing.Point(16, 16);
			this.InvalidRegionCheck.Name = "InvalidRegionCheck";
			this.InvalidRegionCheck.Size = new System.Drawing.Size(128, 24);
			this.InvalidRegionCheck.TabIndex = 3;
			this.InvalidRegionCheck.Text = "Invalid Data Region";
			this.InvalidRegionCheck.CheckedChanged += new System.EventHandler(this.colorCheckbox_CheckedChanged);
			// 
			// SSHWCheck
			// 
			this.SSHWCheck.Location = new System.Drawing.Point(16, 80);
			this.SSHWCheck.Name = "SSHWCheck";
			this.SSHWCheck.Size = new System.Drawing.Size(184, 24);
			this.SSHWCheck.TabIndex = 7;
			this.SSHWCheck.Text = "Suggested Sample Point";
			this.SSHWCheck.CheckedChanged += new System.EventHandler(this.colorCheckbox_CheckedChanged);
			// 
			// CSHWCheck
			// 
			this.CSHWCheck.Location = new System.Drawing.Point(16, 144);
			this.CSHWCheck.Name = "CSHWCheck";
			this.CSHWCheck.Size = new System.Drawing.Size(168, 24);
			this.CSHWCheck.TabIndex = 11;
			this.CSHWCheck.Text = "Current Sample Point";
			this.CSHWCheck.CheckedChanged += new System.EventHandler(this.colorCheckbox_CheckedChanged);
			// 
			// DVWCheck
			// 
			this.DVWCheck.Location = new System.Drawing.Point(16, 48);
			this.DVWCheck.Name = "DVWCheck";
			this.DVWCheck.Size = new System.Drawing.Size(120, 24);
			this.DVWCheck.TabIndex = 5;
			this.DVWCheck.Text = "Data Valid Window";
			this.DVWCheck.CheckedChanged += new System.EventHandler(this.colorCheckbox_CheckedChanged);
			// 
			// SHVWCheck
			// 
			this.SHVWCheck.Location = new System.Drawing.Point(16, 112);
			this.SHVWCheck.Name = "SHVWCheck";
			this.SHVWCheck.Size = new System.Drawing.Size(176, 24);
			this.SHVWCheck.TabIndex = 9;
			this.SHVWCheck.Text = "Setup/Hold Violation Window";
			this.SHVWCheck.CheckedChanged += new System.EventHandler(this.colorCheckbox_CheckedChanged);
			// 
			// OKbtn
			// 
			this.OKbtn.Location = new System.Drawing.Point(16, 360);
			this.OKbtn.Name = "OKbtn";
			this.OKbtn.Size = new System.Drawing.Size(72, 24);
			this.OKbtn.TabIndex = 14;
			this.OKbtn.Text = "OK";
			this.OKbtn.Click += new System.EventHandler(this.OKbtn_Click);
			// 
			// Cancelbtn
			// 
			this.Cancelbtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancelbtn.Location = new System.Drawing.Point(104, 360);
			this.Cancelbtn.Name = "Cancelbtn";
			this.Cancelbtn.Size = new System.Drawing.Size(72, 24);
			this.Cancelbtn.TabIndex = 15;
			this.Cancelbtn.Text = "Cancel";
			this.Cancelbtn.Click += new System.EventHandler(this.Cancelbtn_Click);
			// 
			// Applybtn
			// 
			this.Applybtn.Location = new System.Drawing.Point(192, 360);
			this.Applybtn.Name = "Applybtn";
			this.Applybtn.Size = new System.Drawing.Size(72, 24);
			this.Applybtn.TabIndex = 16;
			this.Applybtn.Text = "Apply";
			this.Applybtn.Click += new System.EventHandler(this.Applybtn_Click);
			// 
			// Defaultbtn
			// 
			this.Defaultbtn.Location = new System.Drawing.Point(280, 360);
			this.Defaultbtn.Name = "Defaultbtn";
			this.Defaultbtn.Size = new System.Drawing.Size(72, 24);
			this.Defaultbtn.TabIndex = 17;
			this.Defaultbtn.Text = "Default";
			this.Defaultbtn.Click += new System.EventHandler(this.Defaultbtn_Click);
			// 
			// Helpbtn
			// 
			this.Helpbtn.Location = new System.Drawing.Point(368, 360);
			this.Helpbtn.Name = "Helpbtn";
			this.Helpbtn.Size = new System.Drawing.Size(72, 24);
			this.Helpbtn.TabIndex = 18;
			this.Helpbtn.Text = "Help";
			this.Helpbtn.Click += new System.EventHandler(this.Helpbtn_Click);
			// 
			// BdPropertiesDlg
			// 
			this.AcceptButton = this.OKbtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Cancelbtn;
			this.ClientSize = new System.Drawing.Size(450, 399);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.OKbtn,
																		  this.WinOptionsGroup,
																		  this.GraticuleGroup,
																		  this.Cancelbtn,
																		  this.Applybtn,
																		  this.Defaultbtn,
																		  this.Helpbtn});
			this.Name = "BdPropertiesDlg";
			this.Text = "AutoDeskew -  Properties";
			this.Load += new System.EventHandler(this.BdPropertiesDlg_Load);
			this.GraticuleGroup.ResumeLayout(false);
			this.WinOptionsGroup.ResumeLayout(false);
			this.ClkModeGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Must run after construction to load values. The custom branch delegates to
		/// InitCustomSettings, while the other branch reads colours and clock mode names from the
		/// setup given to the constructor and the Show flags already set on the dialog.
		/// </summary>
		public void Initialize(
			bool p_bIsCustom,
			BdInstrument p_objInstrument
			)		
		{
			int			nIndexSelected = 0;
			int			nCount = 0;
			string [] sClockModeNames = null;
			string			sClockName = "";

			m_objInstrument = p_objInstrument;

			// If this is a customized drawing, we'll get
			// our values from member settings
			if (p_bIsCustom == true)
			{
				InitCustomSettings(p_objInstrument);
			}

			// Otherwise, proceed as normal, getting values
			// from the properties object
			else
			{
				colorDVW.InnerRectColor = m_objBdSetup.Properties.DVWColor;
				colorCurrentSHW.InnerRectColor = m_objBdSetup.Properties.CSHWColor;
				colorInvalidRegion.InnerRectColor = m_objBdSetup.Properties.InvalidRegionColor;
				colorSHVW.InnerRectColor = m_objBdSetup.Properties.SHVWColor;
				colorSuggestedSHW.InnerRectColor = m_objBdSetup.Properties.SSHWColor;

				// Pickers are enabled from the flags first. Setting Checked below raises the
				// shared handler only for boxes whose state changes, and that handler re-applies
				// the same flags.
				colorShowGraticule.Enabled = ShowGraticule;
				colorCurrentSHW.Enabled = ShowCSHW;
				colorSHVW.Enabled = ShowSHVW;
				colorSuggestedSHW.Enabled = ShowSSHW;
				colorDVW.Enabled = ShowDVW;
				colorInvalidRegion.Enabled = ShowInvalidRegion;

				SHVWCheck.Checked = ShowSHVW;
				DVWCheck.Checked = ShowDVW;
				InvalidRegionCheck.Checked = ShowInvalidRegion;
				CSHWCheck.Checked = ShowCSHW;
				ShowGraticuleCheck.Checked = ShowGraticule;
				SSHWCheck.Checked = ShowSSHW;

				sClockModeNames = m_objBdSetup.Properties.ClockModeNames;
				nCount = sClockModeNames.Length;

				comboClockingMode.Items.Clear();

				// Skips the three Internal names by exact, case-sensitive comparison. For names
				// {External, Internal, Internal 2X}, the combo ends up holding only External.
				for (int ii = 0; ii < nCount; ii++)
				{
					sClockName = sClockModeNames[ii];

					// Don't bother displaying the AutoSense clocking modes for
					// dual-funnel or liberty
					if (string.CompareOrdinal(sClockName, "Internal") == 0 || string.CompareOrdinal(sClockName, "Internal 2X") == 0 || string.CompareOrdinal(sClockName, "Internal 4X") == 0)
						continue;

					comboClockingMode.Items.Add(sClockName);
				}

				// Select the current clocking mode as a default
				sClockName = BusDeskew.Forms.BdBusDeskewWindow.m_sPropClockMode;
            if (string.CompareOrdinal(sClockName, "") == 0)
                sClockName = "External";
				for (int ii = 0; ii < comboClockingMode.Items.Count; ii++)
				{
					if (string.CompareOrdinal(sClockName, comboClockingMode.Items[ii].ToString()) == 0)
					{
						nIndexSelected = ii;
						break;
					}
				}
				// Without an instrument the selection keeps the setup's current mode.
				ClockMode = m_objBdSetup.Properties.CurrentClockingMode;

				// This raises comboClockingMode_SelectedIndexChanged, which updates
				// ClockMode and enables Apply.
				comboClockingMode.SelectedIndex = nIndexSelected;

				// Must follow the SelectedIndex assignment, because the handler that assignment
				// raises enables Apply. This way the dialog opens with nothing pending.
				Applybtn.Enabled = false;
			}
		}


		/// <summary>
		/// Resets the colours to the Utilities defaults and the boxes to a fixed pattern. Setting
		/// Checked raises the shared handler for each box that changes, and that handler updates
		/// the Show flags and picker enablement. Nothing is written to the setup here.
		/// </summary>
		public void InitDefaultSettings()
		{
			colorDVW.InnerRectColor = Utilities.DVWColor;
			colorSHVW.InnerRectColor = Utilities.SHVWColor;
			colorCurrentSHW.InnerRectColor = Utilities.CSHWColor;
			colorInvalidRegion.InnerRectColor = Utilities.InvalidRegionColor;
			colorSuggestedSHW.InnerRectColor = Utilities.SSHWColor;
			colorShowGraticule.InnerRectColor = Utilities.GraticuleColor;

			// Turn off show setup and hold by default
			// The deskew runs more reliably this way
			// If the user turns this on, and the deskew
			// *does* run all right, then the setup and
			// hold violation window will turn some nifty
			// colors
			SHVWCheck.Checked = false;
			DVWCheck.Checked = true;
			InvalidRegionCheck.Checked = true;
			CSHWCheck.Checked = true;
			ShowGraticuleCheck.Checked = false;
			SSHWCheck.Checked = true;
		}

		/// <summary>
		/// Routes the static custom colours on the main window through the colour properties into
		/// the pickers. InitCustomSettings calls this last, so these colours replace any set
		/// earlier.
		/// </summary>
		public void InitCustomColors()
		{
			DVWColor = BusDeskew.Forms.BdBusDeskewWindow.m_objCustomDVWColor;
			SHVWColor = BusDeskew.Forms.BdBusDeskewWindow.m_objCustomSHVWColor;
			CSHWColor = BusDeskew.Forms.BdBusDeskewWindow.m_objCustomCSHWColor;
			InvalidColor = BusDeskew.Forms.BdBusDeskewWindow.m_objCustomInvalidRegionColor;
			SSHWColor = BusDeskew.Forms.BdBusDeskewWindow.m_objCustomSSHWColor;
			GraticuleColor = BusDeskew.Forms.BdBusDeskewWindow.m_objCustomGratColor;
		}

		/// <summary>
		/// Loads the controls the same way as Initialize's non-custom branch, but clock mode names
		/// come from the instrument and colours from InitCustomColors. The instrument is stored
		/// before the selection is made, so the combo handler can map the chosen name to a
		/// ClockModeValue.
		/// </summary>
		public void InitCustomSettings(BdInstrument p_objInstrument)
		{
			int			nIndexSelected = 0;
			int			nCount = 0;
			string [] sClockModeNames = null;
			string			sClockName = "";

			colorShowGraticule.Enabled = ShowGraticule;
			colorCurrentSHW.Enabled = ShowCSHW;
			colorSHVW.Enabled = ShowSHVW;
			colorSuggestedSHW.Enabled = ShowSSHW;
			colorDVW.Enabled = ShowDVW;
			colorInvalidRegion.Enabled = ShowInvalidRegion;

			SHVWCheck.Checked = ShowSHVW;
			DVWCheck.Checked = ShowDVW;
			InvalidRegionCheck.Checked = ShowInvalidRegion;
			CSHWCheck.Checked = ShowCSHW;
			ShowGraticuleCheck.Checked = ShowGraticule;
			SSHWCheck.Checked = ShowSSHW;

			m_objInstrument = p_objInstrument;

			sClockModeNames = p_objInstrument.ClockModeNames;
			nCount = sClockModeNames.Length;

			comboClockingMode.Items.Clear();

			for (int ii = 0; ii < nCount; ii++)
			{
				sClockName = sClockModeNames[ii];

				// Don't bother displaying the AutoSense clocking modes for
				// dual-funnel or liberty
                if (string.CompareOrdinal(sClockName, "Internal") == 0 || string.CompareOrdinal(sClockName, "Internal 2X") == 0 || string.CompareOrdinal(sClockName, "Internal 4X") == 0)
					continue;

				comboClockingMode.Items.Add(sClockName);
			}

			// Select the current clocking mode as a default
			IClockMode sModuleClockMode				=	p_objInstrument.ModuleClockMode;
            // Without a module clock mode, the stored name is ignored and the first listed mode is
            // selected.
            if (sModuleClockMode != null)
            {
                sClockName = BusDeskew.Forms.BdBusDeskewWindow.m_sPropClockMode;

                if (string.CompareOrdinal(sClockName, "") == 0)
                {
                    sClockName = "External";
                }
                for (int ii = 0; ii < comboClockingMode.Items.Count; ii++)
                {
                    if (string.CompareOrdinal(sClockName, comboClockingMode.Items[ii].ToString()) == 0)
                    {
                        nIndexSelected = ii;
                        break;
                    }
                }
            }
            else
            nIndexSelected = 0;

			comboClockingMode.SelectedIndex = nIndexSelected;

			// Cleared after the selection, so the Apply enabling done by the combo handler does
			// not leave a change pending.
			Applybtn.Enabled = false;

			InitCustomColors();
		}
		#endregion

		#region event_handler_methods
		private void BdPropertiesDlg_Load(object sender, System.EventArgs e)
		{
	
		}

		/// <summary>
		/// Only the five colours and the clock mode are copied into the setup here; ApplyProperties
		/// is not called.
		/// </summary>
		private void OKbtn_Click(object sender, System.EventArgs e)
		{
			if (m_objBdSetup != null)
			{
				m_objBdSetup.Properties.DVWColor = colorDVW.InnerRectColor;
				m_objBdSetup.Properties.CSHWColor = colorCurrentSHW.InnerRectColor;
				m_objBdSetup.Properties.InvalidRegionColor = colorInvalidRegion.InnerRectColor;
				m_objBdSetup.Properties.SHVWColor = colorSHVW.InnerRectColor;
				m_objBdSetup.Properties.SSHWColor = colorSuggestedSHW.InnerRectColor;
				m_objBdSetup.Properties.CurrentClockingMode = ClockMode;
			}

			// Setting DialogResult before Close lets a ShowDialog caller see OK. Cancel instead
			// relies on the button's DialogResult.Cancel set in InitializeComponent.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void Cancelbtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	
		/// <summary>
		/// Changing the selection updates ClockMode; the setup is written on OK or Apply.
		/// </summary>
		private void comboClockingMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int				nIndex = 0;
			string				sClockMode = "";
			
			// SelectedItem is null after Items.Clear or when the list is empty, and nothing
			// changes then.
			if(comboClockingMode.SelectedItem == null)
				return;

			// The string is kept even without an instrument. ClockMode then keeps its previous
			// value, which starts as STATE_EXT.
			sClockMode = comboClockingMode.SelectedItem.ToString();			ClockModeString = sClockMode;

			if (m_objInstrument != null)
			{
				// The instrument maps the name to a position, that position indexes
				// PossibleClockModes, and the entry is cast to ClockModeValue.
				nIndex = m_objInstrument.GetClockIndex(sClockMode);
			    ClockMode = (ClockModeValue)m_objInstrument.PossibleClockModes[nIndex];
			}

			// Enabled on every selection change, including the one made during initialisation,
			// which is why both initialisers disable Apply afterwards.
			Applybtn.Enabled = true;
		}

		private void Helpbtn_Click(object sender, System.EventArgs e)
		{
            BusDeskewPlugIn.ComponentManager.PlugInSupport.ShowHelpTopic(316, "");	// Properties Dialog
		}

		private void Applybtn_Click(object sender, System.EventArgs e)
		{
			if (m_objBdSetup != null)
			{
				m_objBdSetup.Properties.DVWColor = colorDVW.InnerRectColor;
				m_objBdSetup.Properties.CSHWColor = colorCurrentSHW.InnerRectColor;
				m_objBdSetup.Properties.InvalidRegionColor = colorInvalidRegion.InnerRectColor;
				m_objBdSetup.Properties.SHVWColor = colorSHVW.InnerRectColor;
				m_objBdSetup.Properties.SSHWColor = colorSuggestedSHW.InnerRectColor;
				m_objBdSetup.Properties.CurrentClockingMode = ClockMode;
			}

			// Runs whether or not a setup is bound. It passes the dialog itself, whose public
			// colour, Show and clock properties reflect the current controls.
			BusDeskewPlugIn.MainWindow.ApplyProperties(this);

			// Stays disabled until a checkbox, colour, combo or Default change enables it again.
			Applybtn.Enabled = false;
		}

		/// <summary>
		/// A picker change only marks a pending change. The colour itself is read from the picker
		/// when OK or Apply runs.
		/// </summary>
		private void color_Changed(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
		{
			Applybtn.Enabled = true;
		}

		/// <summary>
		/// One handler serves all six checkboxes and tells them apart by sender. Each branch
		/// mirrors Checked into its picker's Enabled state and its Show flag, so unchecking
		/// DVWCheck greys out colorDVW and sets ShowDVW to false.
		/// </summary>
		private void colorCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender == SHVWCheck)
			{
				if (SHVWCheck.Checked)
				{
					colorSHVW.Enabled = true;
					ShowSHVW = true;
				}
				else
				{
					colorSHVW.Enabled = false;
					ShowSHVW = false;
				}
			}
			else if (sender == DVWCheck)
			{
				if (DVWCheck.Checked)
				{
					colorDVW.Enabled = true;
					ShowDVW = true;
				}
				else
				{
					colorDVW.Enabled = false;
					ShowDVW = false;
				}
			}
			else if (sender == ShowGraticuleCheck)
			{
				if (ShowGraticuleCheck.Checked)
				{
					colorShowGraticule.Enabled = true;
					ShowGraticule = true;
				}
				else
				{
					colorShowGraticule.Enabled = false;
					ShowGraticule = false;
				}
			}
			else if (sender == SSHWCheck)
			{
				if (SSHWCheck.Checked)
				{
					colorSuggestedSHW.Enabled = true;
					ShowSSHW = true;
				}
				else
				{
					colorSuggestedSHW.Enabled = false;
					ShowSSHW = false;
				}
			}
			else if (sender == CSHWCheck)
			{
				if (CSHWCheck.Checked)
				{
					colorCurrentSHW.Enabled = true;
					ShowCSHW = true;
				}
				else
				{
					colorCurrentSHW.Enabled = false;
					ShowCSHW = false;
				}
			}
			else if (sender == InvalidRegionCheck)
			{
				if (InvalidRegionCheck.Checked)
				{
					colorInvalidRegion.Enabled = true;
					ShowInvalidRegion = true;
				}
				else
				{
					colorInvalidRegion.Enabled = false;
					ShowInvalidRegion = false;
				}
			}


			// Runs for any sender, including changes made by InitDefaultSettings and the
			// initialisers.
			Applybtn.Enabled = true;

		}

		/// <summary>
		/// Defaults replace the controls only. The setup is untouched until OK or Apply, and Cancel
		/// closes without writing them.
		/// </summary>
		private void Defaultbtn_Click(object sender, System.EventArgs e)
		{
			InitDefaultSettings();
			Applybtn.Enabled = true;
		}
		#endregion
	}
}
