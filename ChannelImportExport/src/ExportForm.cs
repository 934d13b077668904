/*
 * Collects an export path, a field delimiter and a set of channel fields, then hands them to the
 * bound module's ExportChannelSetup and reports its result in a message box. Two objects are
 * injected after construction: BindToSupport supplies the object used for help topics and the save
 * dialog, and SetLAModule supplies the module that does the export. Browse and Help call through
 * the support object, so BindToSupport has to run before either button is clicked. The
 * channel-information box enables or disables four sub-options, and Export reads both their
 * checked and enabled states.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace ChannelImportExport
{
	/// <summary>
	/// A modal dialog that gathers the path, delimiter and field choices and passes them to the
	/// bound module's ExportChannelSetup.
	/// </summary>
	public class ExportForm : System.Windows.Forms.Form
	{
		public ExportForm()
		{
			// The defaults come from InitializeComponent: Tab is the delimiter, and channel
			// information, user-defined name and group information start checked.
			InitializeComponent();

			// -1 means no help topic, so the Help button does nothing until the plug-in assigns an
			// ID.
			HelpID = -1;
        }

        #region Private Variables

		/// <summary>
		/// Set by BindToSupport and used by Help_Click and Browse_Click for the help topic and the
		/// save dialog.
		/// </summary>
		private ITlaPlugInSupport PiSupport;
        /// <summary>
        /// Set by SetLAModule and used only by Export_Click as the target of ExportChannelSetup.
        /// </summary>
        private ILAModule PiModule;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button BrowseButton;
		private System.Windows.Forms.Button ExportButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.TextBox FilePathText;
		private System.Windows.Forms.RadioButton TabRadio;
		private System.Windows.Forms.RadioButton SpaceRadio;
		private System.Windows.Forms.RadioButton CommaRadio;
		private System.Windows.Forms.RadioButton SemicolonRadio;
		private System.Windows.Forms.CheckBox GroupInfoCheck;
		private System.Windows.Forms.CheckBox ThresholdCheck;
		private System.Windows.Forms.CheckBox CompareCheck;
		private System.Windows.Forms.CheckBox PolarityCheck;
		private System.Windows.Forms.CheckBox UserNameCheck;
		private System.Windows.Forms.CheckBox ChannelInfoCheck;
		private System.Windows.Forms.Button Help;

		/// <summary>
		/// Public so the host can assign it after construction; any value other than -1 makes the
		/// Help button call ShowHelpTopic with this ID.
		/// </summary>
		public int HelpID;

		private System.ComponentModel.Container components = null;
        
        #endregion
                
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// In the standard Dispose pattern, disposing is true only on an explicit Dispose call,
			// so the container is not touched from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This must be called before Browse or Help is clicked, because both handlers call through
		/// PiSupport.
		/// </summary>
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExportForm));
			this.FilePathText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.BrowseButton = new System.Windows.Forms.Button();
			this.TabRadio = new System.Windows.Forms.RadioButton();
			this.SpaceRadio = new System.Windows.Forms.RadioButton();
			this.CommaRadio = new System.Windows.Forms.RadioButton();
			this.SemicolonRadio = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.GroupInfoCheck = new System.Windows.Forms.CheckBox();
			this.ThresholdCheck = new System.Windows.Forms.CheckBox();
			this.CompareCheck = new System.Windows.Forms.CheckBox();
			this.PolarityCheck = new System.Windows.Forms.CheckBox();
			this.UserNameCheck = new System.Windows.Forms.CheckBox();
			this.ChannelInfoCheck = new System.Windows.Forms.CheckBox();
			this.ExportButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.Help = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// FilePathText
			// 
			this.FilePathText.Location = new System.Drawing.Point(120, 32);
			this.FilePathText.Name = "FilePathText";
			this.FilePathText.Size = new System.Drawing.Size(368, 22);
			this.FilePathText.TabIndex = 1;
			this.FilePathText.Text = "C:\\My Documents\\ChannelSetup1.txt";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(40, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Export Path";
			// 
			// BrowseButton
			// 
			this.BrowseButton.Location = new System.Drawing.Point(512, 32);
			this.BrowseButton.Name = "BrowseButton";
			this.BrowseButton.Size = new System.Drawing.Size(98, 27);
			this.BrowseButton.TabIndex = 4;
			this.BrowseButton.Text = "Browse...";
			this.BrowseButton.Click += new System.EventHandler(this.Browse_Click);
			// 
			// TabRadio
			// 
			this.TabRadio.Checked = true;
			this.TabRadio.Location = new System.Drawing.Point(32, 24);
			this.TabRadio.Name = "TabRadio";
			this.TabRadio.Size = new System.Drawing.Size(80, 24);
			this.TabRadio.TabIndex = 0;
			this.TabRadio.TabStop = true;
			this.TabRadio.Text = "Tab";
			this.TabRadio.Click += new System.EventHandler(this.TabRadio_Click);
			// 
			// SpaceRadio
			// 
			this.SpaceRadio.Location = new System.Drawing.Point(32, 96);
			this.SpaceRadio.Name = "SpaceRadio";
			this.SpaceRadio.Size = new System.Drawing.Size(88, 24);
			this.SpaceRadio.TabIndex = 3;
			this.SpaceRadio.Text = "Space";
			this.SpaceRadio.Click += new System.EventHandler(this.SpaceRadio_Click);
			// 
			// CommaRadio
			// 
			this.CommaRadio.Location = new System.Drawing.Point(32, 48);
			this.CommaRadio.Name = "CommaRadio";
			this.CommaRadio.Size = new System.Drawing.Size(80, 24);
			this.CommaRadio.TabIndex = 1;
			this.CommaRadio.Text = "Comma";
			this.CommaRadio.Click += new System.EventHandler(this.CommaRadio_Click);
			// 
			// SemicolonRadio
			// 
			this.SemicolonRadio.Location = new System.Drawing.Point(32, 72);
			this.SemicolonRadio.Name = "SemicolonRadio";
			this.SemicolonRadio.Size = new System.Drawing.Size(88, 24);
			this.SemicolonRadio.TabIndex = 2;
			this.SemicolonRadio.Text = "Semicolon";
			this.SemicolonRadio.Click += new System.EventHandler(this.SemicolonRadio_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.TabRadio);
			this.groupBox1.Controls.Add(this.CommaRadio);
			this.groupBox1.Controls.Add(this.SemicolonRadio);
			this.groupBox1.Controls.Add(this.SpaceRadio);
			this.groupBox1.Location = new System.Drawing.Point(352, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(136, 136);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Field Delimiter";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.GroupInfoCheck);
			this.groupBox2.Controls.Add(this.ThresholdCheck);
			this.groupBox2.Controls.Add(this.CompareCheck);
			this.groupBox2.Controls.Add(this.PolarityCheck);
			this.groupBox2.Controls.Add(this.UserNameCheck);
			this.groupBox2.Controls.Add(this.ChannelInfoCheck);
			this.groupBox2.Location = new System.Drawing.Point(40, 80);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(296, 216);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Export Selections";
			// 
			// GroupInfoCheck
			// 
			this.GroupInfoCheck.Checked = true;
			this.GroupInfoCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.GroupInfoCheck.Location = new System.Drawing.Point(32, 176);
			this.GroupInfoCheck.Name = "GroupInfoCheck";
			this.GroupInfoCheck.Size = new System.Drawing.Size(216, 24);
			this.GroupInfoCheck.TabIndex = 5;
			this.GroupInfoCheck.Text = "Export Group Information";
			this.GroupInfoCheck.CheckedChanged += new System.EventHandler(this.GroupInfo_CheckedChanged);
			// 
			// ThresholdCheck
			// 
			this.ThresholdCheck.Location = new System.Drawing.Point(72, 112);
			this.ThresholdCheck.Name = "ThresholdCheck";
			this.ThresholdCheck.Size = new System.Drawing.Size(184, 24);
			this.ThresholdCheck.TabIndex = 3;
			this.ThresholdCheck.Text = "Threshold Voltage";
			// 
			// CompareCheck
			// 
			this.CompareCheck.Location = new System.Drawing.Point(72, 136);
			this.CompareCheck.Name = "CompareCheck";
			this.CompareCheck.Size = new System.Drawing.Size(184, 24);
			this.CompareCheck.TabIndex = 4;
			this.CompareCheck.Text = "Compare Enable/Disable";
			// 
			// PolarityCheck
			// 
			this.PolarityCheck.Location = new System.Drawing.Point(72, 88);
			this.PolarityCheck.Name = "PolarityCheck";
			this.PolarityCheck.Size = new System.Drawing.Size(184, 24);
			this.PolarityCheck.TabIndex = 2;
			this.PolarityCheck.Text = "Polarity";
			// 
			// UserNameCheck
			// 
			this.UserNameCheck.Checked = true;
			this.UserNameCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.UserNameCheck.Location = new System.Drawing.Point(72, 64);
			this.UserNameCheck.Name = "UserNameCheck";
			this.UserNameCheck.Size = new System.Drawing.Size(184, 24);
			this.UserNameCheck.TabIndex = 1;
			this.UserNameCheck.Text = "User-defined Name";
			// 
			// ChannelInfoCheck
			// 
			this.ChannelInfoCheck.Checked = true;
			this.ChannelInfoCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChannelInfoCheck.Location = new System.Drawing.Point(32, 32);
			this.ChannelInfoCheck.Name = "ChannelInfoCheck";
			this.ChannelInfoCheck.Size = new System.Drawing.Size(216, 24);
			this.ChannelInfoCheck.TabIndex = 0;
			this.ChannelInfoCheck.Text = "Export Channel Information";
			this.ChannelInfoCheck.CheckedChanged += new System.EventHandler(this.ChannelInfo_CheckedChanged);
			// 
			// ExportButton
			// 
			this.ExportButton.Location = new System.Drawing.Point(512, 88);
			this.ExportButton.Name = "ExportButton";
			this.ExportButton.Size = new System.Drawing.Size(98, 27);
			this.ExportButton.TabIndex = 5;
			this.ExportButton.Text = "Export";
			this.ExportButton.Click += new System.EventHandler(this.Export_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(512, 136);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(98, 27);
			this.CloseButton.TabIndex = 6;
			this.CloseButton.Text = "Close";
			// 
			// Help
			// 
			this.Help.Location = new System.Drawing.Point(512, 184);
			this.Help.Name = "Help";
			this.Help.Size = new System.Drawing.Size(98, 27);
			this.Help.TabIndex = 7;
			this.Help.Text = "Help";
			this.Help.Click += new System.EventHandler(this.Help_Click);
			// 
			// ExportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(650, 322);
			this.Controls.Add(this.Help);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ExportButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.BrowseButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.FilePathText);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Channel Export Options";
			this.Load += new System.EventHandler(this.ExportForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The topic is chosen by ID alone, and the string argument is passed as null.
		/// </summary>
		private void Help_Click(object sender, System.EventArgs e)
		{
			if(HelpID != -1)
			{
				String str = null;
				PiSupport.ShowHelpTopic( HelpID, str );
            }
        }

		private void Browse_Click(object sender, System.EventArgs e)
		{
			string path = this.FilePathText.Text;
			
			// The current box text goes in as the starting path through ref. Whatever comes back
			// is written to the box unchecked.
			PiSupport.ShowSaveDialog( "Export Channel Setup", "Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|All Files(*.*)|*.*||", ref path );

			this.FilePathText.Text = path;
		}

		/// <summary>
		/// Export does not set DialogResult, so the dialog stays open for further exports until
		/// Close, the form's CancelButton, ends it with DialogResult.Cancel.
		/// </summary>
		private void Export_Click(object sender, System.EventArgs e)
		{
            // A null module means no module matched the instrument name, so the export is skipped
            // without a message.
            if (PiModule == null)
                return;

			// Only an empty path is rejected; a path of spaces still reaches the export call.
			if ( this.FilePathText.Text == "" )
			{
				// Returning after the message leaves the dialog open so the path can be corrected.
				MessageBox.Show("You must enter the export file name.");
				return;
			}

            // Tab is the fallback if no radio button is checked.
            FieldDelimiter delimiter = FieldDelimiter.Tab;
            // Tab is tested first, so it would win if several radios were ever checked at once.
            if (TabRadio.Checked)
                delimiter = FieldDelimiter.Tab;
            else if (CommaRadio.Checked)
                delimiter = FieldDelimiter.Comma;
            else if (SpaceRadio.Checked)
                delimiter = FieldDelimiter.Space;
            else if (SemicolonRadio.Checked)
                delimiter = FieldDelimiter.Semicolon;

			// This dialog never asks for append.
			bool isAppend = false;
			// Enabled is tested too, because unchecking channel information only disables these
			// four boxes. A box that is disabled but still checked therefore exports as false.
			bool userDefinedName = UserNameCheck.Enabled && UserNameCheck.Checked;
			bool polarity        = PolarityCheck.Enabled && PolarityCheck.Checked;
			bool threshold       = ThresholdCheck.Enabled && ThresholdCheck.Checked;
			bool compare         = CompareCheck.Enabled && CompareCheck.Checked;
			// Group information is never disabled by this form, so only its checked state counts.
			bool groupInfo       = GroupInfoCheck.Enabled && GroupInfoCheck.Checked;

            // The arguments are positional, so their order here must follow the constructor's
            // parameter list; swapping two booleans would not cause a compile error.
            ChannelImportExportOptions options = new ChannelImportExportOptions(delimiter, userDefinedName, polarity, threshold, compare, groupInfo, isAppend);

			String errorPath = null;
			// The path is read from the box at click time and passed exactly as typed, with no
			// trimming or extension added.
			int result = PiModule.ExportChannelSetup( this.FilePathText.Text, options, ref errorPath );

			// 0 means success and 1 means warnings; any other value is a failure. errorPath is
			// filled in by the export call.
			switch (result)
			{
				case 0:
					MessageBox.Show( "The channel setup was exported successfully.");
					break;
				case 1:
					MessageBox.Show( "The channel setup was exported with warning. The warning messages were saved in " + errorPath + "." );
					break;
				default:
					MessageBox.Show( "Failed to export the channel setup. The error messages were saved in " + errorPath + ".");
					break;
			}
		}
		
		private void ExportForm_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Only Enabled changes here, so re-checking channel information restores the earlier
		/// sub-choices.
		/// </summary>
		private void ChannelInfo_CheckedChanged(object sender, System.EventArgs e)
		{
			// For example, if Polarity is checked and channel information is then unchecked,
			// Polarity stays checked but disabled and Export sends false for it. Checking channel
			// information again re-enables it, and Export sends true once more.
			if ( ChannelInfoCheck.Checked )
			{
				UserNameCheck.Enabled = true;
				PolarityCheck.Enabled = true;
				ThresholdCheck.Enabled = true;
				CompareCheck.Enabled = true;
			}
			else
			{
				UserNameCheck.Enabled = false;
				PolarityCheck.Enabled = false;
				ThresholdCheck.Enabled = false;
				CompareCheck.Enabled = false;
			}
		}

		private void GroupInfo_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// This handler and the three below clear the other delimiters so that exactly one stays
		/// checked.
		/// </summary>
		private void TabRadio_Click(object sender, System.EventArgs e)
		{
			if ( this.TabRadio.Checked )
			{
				this.CommaRadio.Checked     = false;
				this.SpaceRadio.Checked     = false;
				this.SemicolonRadio.Checked = false;
			}
		}

		private void CommaRadio_Click(object sender, System.EventArgs e)
		{
			if ( this.CommaRadio.Checked )
			{
				this.TabRadio.Checked       = false;
				this.SpaceRadio.Checked     = false;
				this.SemicolonRadio.Checked = false;
			}
		}

		private void SpaceRadio_Click(object sender, System.EventArgs e)
		{
			if ( this.SpaceRadio.Checked )
			{
				this.CommaRadio.Checked     = false;
				this.TabRadio.Checked       = false;
				this.SemicolonRadio.Checked = false;
			}
		}

		private void SemicolonRadio_Click(object sender, System.EventArgs e)
		{
			if ( this.SemicolonRadio.Checked )
			{
				this.TabRadio.Checked   = false;
				this.CommaRadio.Checked = false;
				this.SpaceRadio.Checked = false;
			}
		}


		/// <summary>
		/// Null is allowed here and turns Export into a no-op.
		/// </summary>
		public void SetLAModule(ILAModule module)
		{
            PiModule = module;
		}
	}
}
