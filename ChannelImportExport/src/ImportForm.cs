/*
 * A Windows Forms dialog that collects an import file path and import options, then passes them to
 * a logic analyzer module's ImportChannelSetup. The host must call BindToSupport before Browse, or
 * Help with a HelpID set, is used, and must call SetLAModule before Import does anything. The
 * radio buttons and check boxes form an enable chain: Custom Options enables the channel-info and
 * group checks, and channel info enables the four per-channel checks. Import reads only checks
 * that are both enabled and checked, then reports the module's numeric result in a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace ChannelImportExport
{
	public class ImportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button Help;
		private System.Windows.Forms.TextBox FilePathText;
		private System.Windows.Forms.Button BrowseButton;
		private System.Windows.Forms.Button ImportButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.RadioButton AutoDetectRadio;
		private System.Windows.Forms.RadioButton CustomOptionsRadio;
		private System.Windows.Forms.CheckBox GroupInfoCheck;
		private System.Windows.Forms.CheckBox UserNameCheck;
		private System.Windows.Forms.CheckBox CompareCheck;
		private System.Windows.Forms.CheckBox PolarityCheck;
		private System.Windows.Forms.CheckBox ChannelInfoCheck;
		private System.Windows.Forms.CheckBox ThresholdCheck;
		private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// -1, set by the constructor, makes the Help button do nothing; any other value is passed
        /// to ShowHelpTopic.
        /// </summary>
        public int HelpID;

        /// <summary>
        /// Set only through BindToSupport, and used by Browse_Click and Help_Click.
        /// </summary>
        ITlaPlugInSupport PiSupport;
        /// <summary>
        /// Set only through SetLAModule; Import_Click returns without any message while this is
        /// null.
        /// </summary>
        ILAModule PiModule;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ImportForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            HelpID = -1;
		}

		/// <summary>
		/// Clean up any resources being used.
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
        public void BindToSupport(ITlaPlugInSupport support)
        {
            PiSupport = support;
        }
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
            System.Resources.ResourceManager resources =
                new System.Resources.ResourceManager(typeof(ImportForm));
            this.FilePathText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.ImportButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.Help = new System.Windows.Forms.Button();
            this.AutoDetectRadio = new System.Windows.Forms.RadioButton();
            this.CustomOptionsRadio = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.GroupInfoCheck = new System.Windows.Forms.CheckBox();
            this.UserNameCheck = new System.Windows.Forms.CheckBox();
            this.CompareCheck = new System.Windows.Forms.CheckBox();
            this.PolarityCheck = new System.Windows.Forms.CheckBox();
            this.ChannelInfoCheck = new System.Windows.Forms.CheckBox();
            this.ThresholdCheck = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // FilePathText
            // 
            this.FilePathText.Location = new System.Drawing.Point(120, 32);
            this.FilePathText.Name = "FilePathText";
            this.FilePathText.Size = new System.Drawing.Size(352, 22);
            this.FilePathText.TabIndex = 1;
            this.FilePathText.Text = "C:\\My Documents\\ChannelSetup1.txt";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(40, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Import Path";
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(496, 32);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(98, 27);
            this.BrowseButton.TabIndex = 3;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.Click += new System.EventHandler(this.Browse_Click);
            // 
            // ImportButton
            // 
            this.ImportButton.Location = new System.Drawing.Point(496, 112);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Size = new System.Drawing.Size(98, 27);
            this.ImportButton.TabIndex = 4;
            this.ImportButton.Text = "Import";
            this.ImportButton.Click += new System.EventHandler(this.Import_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(496, 160);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(98, 27);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "Close";
            // 
            // Help
            // 
            this.Help.Location = new System.Drawing.Point(496, 208);
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(98, 27);
            this.Help.TabIndex = 6;
            this.Help.Text = "Help";
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // AutoDetectRadio
            // 
            this.AutoDetectRadio.Checked = true;
            this.AutoDetectRadio.Location = new System.Drawing.Point(40, 32);
            this.AutoDetectRadio.Name = "AutoDetectRadio";
            this.AutoDetectRadio.Size = new System.Drawing.Size(200, 24);
            this.AutoDetectRadio.TabIndex = 0;
            this.AutoDetectRadio.TabStop = true;
            this.AutoDetectRadio.Text = "Automatically detect from file";
            this.AutoDetectRadio.Click += new System.EventHandler(this.AutoDetect_Click);
            // 
            // CustomOptionsRadio
            // 
            this.CustomOptionsRadio.Location = new System.Drawing.Point(40, 56);
            this.CustomOptionsRadio.Name = "CustomOptionsRadio";
            this.CustomOptionsRadio.Size = new System.Drawing.Size(136, 24);
            this.CustomOptionsRadio.TabIndex = 1;
            this.CustomOptionsRadio.Text = "Custom Options";
            this.CustomOptionsRadio.Click += new System.EventHandler(this.CustomOptions_Click);
            this.CustomOptionsRadio.CheckedChanged += new System.EventHandler(this.CustomOptions_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                    this.AutoDetectRadio,
                    this.CustomOptionsRadio,
                    this.GroupInfoCheck,
                    this.UserNameCheck,
                    this.CompareCheck,
                    this.PolarityCheck,
                    this.ChannelInfoCheck,
                    this.ThresholdCheck});
            this.groupBox1.Location = new System.Drawing.Point(40, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(368, 280);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import Options";
            // 
            // GroupInfoCheck
            // 
            this.GroupInfoCheck.Enabled = false;
            this.GroupInfoCheck.Location = new System.Drawing.Point(88, 232);
            this.GroupInfoCheck.Name = "GroupInfoCheck";
            this.GroupInfoCheck.Size = new System.Drawing.Size(216, 24);
            this.GroupInfoCheck.TabIndex = 7;
            this.GroupInfoCheck.Text = "Import Group Information";
            // 
            // UserNameCheck
            // 
            this.UserNameCheck.Enabled = false;
            this.UserNameCheck.Location = new System.Drawing.Point(136, 120);
            this.UserNameCheck.Name = "UserNameCheck";
            this.UserNameCheck.Size = new System.Drawing.Size(184, 24);
            this.UserNameCheck.TabIndex = 3;
            this.UserNameCheck.Text = "User-defined Name";
            // 
            // CompareCheck
            // 
            this.CompareCheck.Enabled = false;
            this.CompareCheck.Location = new System.Drawing.Point(136, 192);
            this.CompareCheck.Name = "CompareCheck";
            this.CompareCheck.Size = new System.Drawing.Size(184, 24);
            this.CompareCheck.TabIndex = 6;
            this.CompareCheck.Text = "Compare Enable/Disable";
            // 
            // PolarityCheck
            // 
            this.PolarityCheck.Enabled = false;
            this.PolarityCheck.Location = new System.Drawing.Point(136, 144);
            this.PolarityCheck.Name = "PolarityCheck";
            this.PolarityCheck.Size = new System.Drawing.Size(184, 24);
            this.PolarityCheck.TabIndex = 4;
            this.PolarityCheck.Text = "Polarity";
            // 
            // ChannelInfoCheck
            // 
            this.ChannelInfoCheck.Enabled = false;
            this.ChannelInfoCheck.Location = new System.Drawing.Point(96, 88);
            this.ChannelInfoCheck.Name = "ChannelInfoCheck";
            this.ChannelInfoCheck.Size = new System.Drawing.Size(216, 24);
            this.ChannelInfoCheck.TabIndex = 2;
            this.ChannelInfoCheck.Text = "Import Channel Information";
            this.ChannelInfoCheck.CheckedChanged += new System.EventHandler(this.ChannelInfo_CheckedChanged);
            // 
            // ThresholdCheck
            // 
            this.ThresholdCheck.Enabled = false;
            this.ThresholdCheck.Location = new System.Drawing.Point(136, 168);
            this.ThresholdCheck.Name = "ThresholdCheck";
            this.ThresholdCheck.Size = new System.Drawing.Size(184, 24);
            this.ThresholdCheck.TabIndex = 5;
            this.ThresholdCheck.Text = "Threshold Voltage";
            // 
            // ImportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(634, 370);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                    this.Help,
                    this.CloseButton,
                    this.ImportButton,
                    this.BrowseButton,
                    this.label1,
                    this.FilePathText,
                    this.groupBox1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Channel Import Options";
            this.Load += new System.EventHandler(this.ImportForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Shows the topic only after a caller has assigned HelpID, and passes a null path
        /// alongside it.
        /// </summary>
        private void Help_Click(object sender, System.EventArgs e)
        {
            if (HelpID != -1)
            {
                string path = null;
                PiSupport.ShowHelpTopic(HelpID, path);
            }
        }

        private void ImportForm_Load(object sender, System.EventArgs e)
        {

        }

        private void Browse_Click(object sender, System.EventArgs e)
        {
            string fileName = FilePathText.Text;
            // The current text is the starting name; the ref argument returns the chosen name,
            // which is then written back to the box. The filter is made of pipe-separated pairs of
            // a description and a pattern.
            PiSupport.ShowOpenDialog("Import Channel Setup", "Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|All Files(*.*)|*.*||",
                ref fileName);
            FilePathText.Text = fileName;
        }

        private void Import_Click(object sender, System.EventArgs e)
        {
            if (PiModule == null)
                return;

            // Only an empty string is rejected here; text of spaces alone still goes on to the
            // module.
            if (FilePathText.Text == "")
            {
                MessageBox.Show("You must enter the import file name.");
                return;
            }

            // The delimiter is always the zero value of FieldDelimiter, because the form has no
            // control for it.
            FieldDelimiter delimiter = (FieldDelimiter)0;

            bool autoDetect = AutoDetectRadio.Checked;
            // Testing Enabled makes a disabled box count as false even if it is still ticked. For
            // example, ticking Polarity under custom options and then returning to auto detect
            // gives polarity = false.
            bool userName = UserNameCheck.Enabled && UserNameCheck.Checked;
            bool polarity = PolarityCheck.Enabled && PolarityCheck.Checked;
            bool threshold = ThresholdCheck.Enabled && ThresholdCheck.Checked;
            bool compare = CompareCheck.Enabled && CompareCheck.Checked;
            bool group = GroupInfoCheck.Enabled && GroupInfoCheck.Checked;

            // ChannelInfoCheck is not passed itself; it acts only by enabling the four per-channel
            // checks.
            ChannelImportExportOptions options = new
                ChannelImportExportOptions(delimiter, userName, polarity,
                    threshold, compare, group, autoDetect);

            // ImportChannelSetup fills this by ref, and the warning and failure messages include
            // it.
            string logFileName = null;

            int result = PiModule.ImportChannelSetup(FilePathText.Text, options,
                ref logFileName);

            // 0 means success and 1 means success with warnings; -1 and every other value fall
            // through to failure.
            switch (result)
            {
                case 0:
                    MessageBox.Show("The file was imported successfully.");
                    break;
                case 1:
                    MessageBox.Show("The file was imported with warning. The warning messages were saved in " +
                        logFileName + ".");
                    break;
                case -1:
                default:
                    MessageBox.Show("Failed to import the file. The error messages were saved in " +
                        logFileName + ".");
                    break ;
            }
        }

        /// <summary>
        /// Both radios are set explicitly, and the CheckedChanged handler on CustomOptionsRadio
        /// then updates which boxes are enabled.
        /// </summary>
        private void AutoDetect_Click(object sender, System.EventArgs e)
        {
            AutoDetectRadio.Checked = true;
            CustomOptionsRadio.Checked = false;
        }

        private void CustomOptions_Click(object sender, System.EventArgs e)
        {
            AutoDetectRadio.Checked = false;
            CustomOptionsRadio.Checked = true;
        }

        /// <summary>
        /// When custom is chosen, the per-channel checks follow the current state of
        /// ChannelInfoCheck. For example, if channel info is unchecked, those four stay disabled
        /// while group info becomes enabled.
        /// </summary>
        private void CustomOptions_CheckedChanged(object sender, System.EventArgs e)
        {
            if (CustomOptionsRadio.Checked)
            {
                ChannelInfoCheck.Enabled = true;
                UserNameCheck.Enabled = ChannelInfoCheck.Checked;
                PolarityCheck.Enabled = ChannelInfoCheck.Checked;
                ThresholdCheck.Enabled = ChannelInfoCheck.Checked;
                CompareCheck.Enabled = ChannelInfoCheck.Checked;
                GroupInfoCheck.Enabled = true;
            }
            else
            {
                ChannelInfoCheck.Enabled = false;
                UserNameCheck.Enabled = false;
                PolarityCheck.Enabled = false;
                ThresholdCheck.Enabled = false;
                CompareCheck.Enabled = false;
                GroupInfoCheck.Enabled = false;
            }
        }

        /// <summary>
        /// Does not look at the radios. It keeps the four per-channel checks enabled only while
        /// channel info is ticked.
        /// </summary>
        private void ChannelInfo_CheckedChanged(object sender, System.EventArgs e)
        {
            UserNameCheck.Enabled = ChannelInfoCheck.Checked;
            PolarityCheck.Enabled = ChannelInfoCheck.Checked;
            ThresholdCheck.Enabled = ChannelInfoCheck.Checked;
            CompareCheck.Enabled = ChannelInfoCheck.Checked;
        }

        private void groupBox2_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Until this is called, Import_Click returns at once.
        /// </summary>
        public void SetLAModule(ILAModule module)
        {
            PiModule = module;
        }

	}

}
