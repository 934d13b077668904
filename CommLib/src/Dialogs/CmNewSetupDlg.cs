/*
 * A modal form that collects a data source, a setup name and a description for a new setup.
 * Construction fills the drop-down with the instrument manager's instruments that are not
 * read-only and proposes an unused name for the first one; choosing another data source proposes a
 * new name. OK checks the typed name against the chosen instrument's existing setups and rejects
 * blank input, and only then closes with OK. The caller reads Instrument, SetupName and
 * SetupDescription after that. Several methods overwrite m_objInstrument in turn, so it holds
 * whichever instrument was looked up last.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CommLib.Model;

namespace CommLib.Dialogs {
	public class CmNewSetupDlg : CmImpalaDialog{
		private System.Windows.Forms.Button OKbtn;
		private System.Windows.Forms.Button Cancelbtn;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox DataSourceComboBox;
		private System.Windows.Forms.Label DataSourceLabel;
		private System.Windows.Forms.TextBox DescriptionTextBox;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.TextBox SetupNameTextBox;
		private System.Windows.Forms.Label SetupNameLabel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Used at once by InitDialog in both constructors, so it must be non-null when the dialog
		/// is built.
		/// </summary>
		private CmInstrumentManager		m_objInstrumentManager = null;
		/// <summary>
		/// Shared scratch reference: the InitDialog loop, SetDefaultNameAndDescription and
		/// OKbtn_Click each reassign it before use.
		/// </summary>
		private CmInstrument			m_objInstrument = null;
		private string					m_sInstrument = "";
		private string					m_sSetup = "";
		private string					m_sDescription = "";
		private string					m_sComponentName = "";
		/// <summary>
		/// The last name SetDefaultNameAndDescription generated; OKbtn_Click puts it back into the
		/// text box after rejecting a name.
		/// </summary>
		private string                  m_sPresentName = "";
		public CmNewSetupDlg(CmInstrumentManager p_objInstrumentManager)
		{
			m_objInstrumentManager = p_objInstrumentManager;
			InitializeComponent();
			InitDialog();
		}
		/// <summary>
		/// m_sComponentName is set only after InitDialog has run, so it only affects later error
		/// messages and the title, e.g. "Pump" gives "New Pump Setup".
		/// </summary>
		public CmNewSetupDlg(string p_sComponentName,CmInstrumentManager p_objInstrumentManager)
		{
			m_objInstrumentManager = p_objInstrumentManager;
			InitializeComponent();
			InitDialog();
			m_sComponentName = p_sComponentName;
			this.Text = "New " + p_sComponentName +" Setup";
		}

		/// <summary>
		/// Components are released only on an explicit Dispose, not from the finalizer path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.OKbtn = new System.Windows.Forms.Button();
			this.Cancelbtn = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.DataSourceComboBox = new System.Windows.Forms.ComboBox();
			this.DataSourceLabel = new System.Windows.Forms.Label();
			this.DescriptionTextBox = new System.Windows.Forms.TextBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.SetupNameTextBox = new System.Windows.Forms.TextBox();
			this.SetupNameLabel = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// OKbtn
			// 
			this.OKbtn.Location = new System.Drawing.Point(89, 160);
			this.OKbtn.Name = "OKbtn";
			this.OKbtn.Size = new System.Drawing.Size(80, 24);
			this.OKbtn.TabIndex = 3;
			this.OKbtn.Text = "OK";
			this.OKbtn.Click += new System.EventHandler(this.OKbtn_Click);
			// 
			// Cancelbtn
			// 
			this.Cancelbtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancelbtn.Location = new System.Drawing.Point(193, 160);
			this.Cancelbtn.Name = "Cancelbtn";
			this.Cancelbtn.Size = new System.Drawing.Size(80, 24);
			this.Cancelbtn.TabIndex = 4;
			this.Cancelbtn.Text = "Cancel";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.DataSourceComboBox,
                                                                                    this.DataSourceLabel,
                                                                                    this.DescriptionTextBox,
                                                                                    this.DescriptionLabel,
                                                                                    this.SetupNameTextBox,
                                                                                    this.SetupNameLabel});
			this.groupBox1.Location = new System.Drawing.Point(15, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(334, 138);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// DataSourceComboBox
			// 
			this.DataSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DataSourceComboBox.Location = new System.Drawing.Point(90, 19);
			this.DataSourceComboBox.Name = "DataSourceComboBox";
			this.DataSourceComboBox.Size = new System.Drawing.Size(222, 21);
			this.DataSourceComboBox.TabIndex = 5;
			this.DataSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.DataSourceComboBox_SelectedIndexChanged);
			// 
			// DataSourceLabel
			// 
			this.DataSourceLabel.Location = new System.Drawing.Point(16, 21);
			this.DataSourceLabel.Name = "DataSourceLabel";
			this.DataSourceLabel.Size = new System.Drawing.Size(72, 16);
			this.DataSourceLabel.TabIndex = 26;
			this.DataSourceLabel.Text = "Data Source:";
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Location = new System.Drawing.Point(90, 102);
			this.DescriptionTextBox.Multiline = true;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(222, 20);
			this.DescriptionTextBox.TabIndex = 2;
			this.DescriptionTextBox.Text = "";
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(16, 104);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(64, 16);
			this.DescriptionLabel.TabIndex = 23;
			this.DescriptionLabel.Text = "Description:";
			// 
			// SetupNameTextBox
			// 
			this.SetupNameTextBox.Location = new System.Drawing.Point(90, 59);
			this.SetupNameTextBox.MaxLength = 259;
			this.SetupNameTextBox.Name = "SetupNameTextBox";
			this.SetupNameTextBox.Size = new System.Drawing.Size(222, 20);
			this.SetupNameTextBox.TabIndex = 1;
			this.SetupNameTextBox.Text = "";
			// 
			// SetupNameLabel
			// 
			this.SetupNameLabel.Location = new System.Drawing.Point(16, 61);
			this.SetupNameLabel.Name = "SetupNameLabel";
			this.SetupNameLabel.Size = new System.Drawing.Size(72, 16);
			this.SetupNameLabel.TabIndex = 21;
			this.SetupNameLabel.Text = "Setup Name:";
			// 
			// CmNewSetupDlg
			// 
			this.AcceptButton = this.OKbtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Cancelbtn;
			this.ClientSize = new System.Drawing.Size(363, 198);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox1,
                                                                          this.Cancelbtn,
                                                                          this.OKbtn});
			this.Name = "CmNewSetupDlg";
			this.Text = "New Setup";
			this.Load += new System.EventHandler(this.CmNewSetupDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void CmNewSetupDlg_Load(object sender, System.EventArgs e)
		{
		}

		protected void OKbtn_Click(object sender, System.EventArgs e)
		{
			// Assumes the combo box holds at least one item; with no writable data source,
			// SelectedItem is null and this throws.
			m_sInstrument = DataSourceComboBox.SelectedItem.ToString();
			m_sSetup = SetupNameTextBox.Text;
			m_sDescription = DescriptionTextBox.Text;
			// Resolves the instrument by its displayed name, so the duplicate check applies to the
			// data source chosen at the moment OK is clicked.
			m_objInstrument = m_objInstrumentManager.GetInstrument(m_sInstrument);
			// The duplicate check runs before the blank check, so a duplicate name reports the
			// duplicate error even if other rules would also fail.
			if(m_objInstrument.IsSetupPresent(m_sSetup))
			{
                // With the single-argument constructor m_sComponentName is empty, so the message
                // gets an empty component name.
                CmErrorManager.Show(
                    CmErrorManager.ErrorType.MSG_DUPLICATE_SETUP,m_sComponentName);
				return;
			}

			if(IsValidString(m_sSetup) == false)
			{
				CmErrorManager.Show(
					CmErrorManager.ErrorType.MSG_INVALID_SETUP_NAME,m_sComponentName);
				// After an invalid name, the text box is reset to the last generated default for
				// the current data source.
				SetupNameTextBox.Text = m_sPresentName ;
				return;
			}
			// Only this path sets OK; the caller reads Instrument, SetupName and SetupDescription
			// only after a successful return.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void Cancelbtn_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		/// <summary>
		/// The setter only stores the string; it does not change the drop-down, which
		/// SelectInstrument does.
		/// </summary>
		public string Instrument
		{
			get
			{
				return m_sInstrument;
			}
			set
			{
				m_sInstrument = value;
			}
		}
		public string SetupName
		{
			get
			{
				return m_sSetup;
			}

		}
		public string SetupDescription
		{
			get
			{
				return m_sDescription;
			}
		}
		/// <summary>
		/// Lists only data sources that are not read-only, selects the first one and fills in a
		/// default name for it.
		/// </summary>
		private void InitDialog()
		{
			int l_iMax = 0;
			int l_iCount = 0;
			string l_Str = "";
			// Instruments are visited by index from 0 to InstrumentCount - 1, and the drop-down
			// keeps their order minus the read-only ones.
			l_iMax = m_objInstrumentManager.InstrumentCount;
			for (l_iCount = 0; l_iCount < l_iMax; l_iCount++)
			{
				m_objInstrument = m_objInstrumentManager.GetInstrument(l_iCount);
				if (m_objInstrument.ReadOnly == true)
				{
					continue;
				}
				l_Str = m_objInstrument.InstrumentName;
				DataSourceComboBox.Items.Add(l_Str);
			}
			if (DataSourceComboBox.Items.Count != 0)
			{
				// Setting SelectedIndex raises SelectedIndexChanged, which already sets the
				// defaults once before the explicit call below.
				DataSourceComboBox.SelectedIndex = 0;
			}
			SetDefaultNameAndDescription();
		}
		/// <summary>
		/// Picks the lowest free name "SetupN", so with Setup0 and Setup1 taken it offers Setup2.
		/// The description always resets to empty.
		/// </summary>
		private void SetDefaultNameAndDescription()
		{
			string l_sDescription = "";
			string l_sSetup = "Setup";
			int l_iCount = 0;
			// The instrument is looked up by the drop-down text, so the generated name is unique
			// only for the selected data source.
			m_objInstrument = m_objInstrumentManager.GetInstrument(DataSourceComboBox.Text);
			// The loop normally exits through break at the first free name; its condition stops it
			// only if DialogResult has become Cancel.
			do
			{
				l_sSetup = "Setup" + l_iCount.ToString();
				if (m_objInstrument.IsSetupPresent(l_sSetup) == false)
				{
					break;
				}
				l_iCount ++;
			}while (this.DialogResult != DialogResult.Cancel);

			SetupNameTextBox.Text = l_sSetup;
			DescriptionTextBox.Text = l_sDescription;
			m_sPresentName = l_sSetup ;
		}

		/// <summary>
		/// Any change of data source discards the user's typed name and description in favour of
		/// fresh defaults.
		/// </summary>
		private void DataSourceComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDefaultNameAndDescription();
		}
		/// <summary>
		/// If no item matches, the first data source is selected instead.
		/// </summary>
		public void SelectInstrument(string p_sInstrumentName)
		{
			int l_iMax = 0;
			string l_sInstrumentName = "";
			int l_iSelectedInstrument = 0;

			l_iMax = DataSourceComboBox.Items.Count;
			for (int l_iCount = 0; l_iCount < l_iMax; l_iCount ++)
			{
				l_sInstrumentName = DataSourceComboBox.Items[l_iCount].ToString();
				// Matching is an exact, case-sensitive string comparison against the displayed
				// item text.
				if (l_sInstrumentName == p_sInstrumentName)
				{
					l_iSelectedInstrument = l_iCount;
					break;
				}
			}
			if (DataSourceComboBox.Items.Count != 0)
			{
				// Changing the index this way also regenerates the default name and description
				// through SelectedIndexChanged.
				DataSourceComboBox.SelectedIndex = l_iSelectedInstrument;
			}
		}
		/// <summary>
		/// Returns false for empty or whitespace-only names, so "  " is rejected. A null argument
		/// throws.
		/// </summary>
		public bool IsValidString(string p_sString )
		{
			// Trim runs before any check, so the later tests catch both "" and whitespace-only
			// input such as "  ".
			string   l_sValidChars = p_sString.Trim();
			if  (p_sString == "" )
				return false;
			if( l_sValidChars == "")
				return false;
			return true;
		}



	}
}
