/*
 * Shows a progress bar, a status label and an Abort button, and leaves the work to subclasses:
 * loading the form calls ProcessData, and Abort closes the form and then calls AbortClose. Callers
 * report progress through the ProgressValue and AnalysisChannel setters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CommLib.Utils;

namespace CommLib.Dialogs{
	public class CmProgressDlg : CmImpalaDialog{
		public CmProgressDlg()
		{
			InitializeComponent();
		}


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
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ProgressBar = new CommLib.Utils.SmoothProgressBar();
			this.ChannelName = new System.Windows.Forms.Label();
			this.Abortbtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ProgressBar
			// 
			this.ProgressBar.Location = new System.Drawing.Point(18, 36);
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(250, 16);
			this.ProgressBar.TabIndex = 0;
			// 
			// ChannelName
			// 
			this.ChannelName.Location = new System.Drawing.Point(18, 9);
			this.ChannelName.Name = "ChannelName";
			this.ChannelName.Size = new System.Drawing.Size(250, 13);
			this.ChannelName.TabIndex = 1;
			this.ChannelName.Text = "Analyzing. Please wait...";
			// 
			// Abortbtn
			// 
			this.Abortbtn.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.Abortbtn.Location = new System.Drawing.Point(105, 65);
			this.Abortbtn.Name = "Abortbtn";
			this.Abortbtn.TabIndex = 3;
			this.Abortbtn.Text = "Abort";
			this.Abortbtn.Click += new System.EventHandler(this.Abortbtn_Click);
			// 
			// CmProgressDlg
			// 
			this.AcceptButton = this.Abortbtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Abortbtn;
			this.ClientSize = new System.Drawing.Size(284, 100);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.Abortbtn,
                                                                          this.ChannelName,
                                                                          this.ProgressBar});
			this.Name = "CmProgressDlg";
			this.Text = "Analysis In Progress";
			this.Load += new System.EventHandler(this.CmProgressDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion
		public SmoothProgressBar ProgressBar;
		public Label ChannelName;
		public Button Abortbtn;
		private System.ComponentModel.Container components = null;


		private void CmProgressDlg_Load(object sender, System.EventArgs e)
		{
			// ProcessData runs inside Load, before the form is first shown, so long work here
			// holds up the display.
			ProcessData();
		}

		public void OnAnalysisProgress(){
		}
		private void Abortbtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
			// Close runs first, so AbortClose is called on a form that is already closing.
			AbortClose();
		}
		public int ProgressValue{
			set{
				ProgressBar.ProgressValue = (uint)value;
			}
		}
		public string AnalysisChannel{
			set{
				// For a value of "3" the label reads "Analyzing Channel 3", replacing the
				// designer's default text.
				this.ChannelName.Text = "Analyzing Channel "+ value;
			}
		}
		public virtual void ProcessData()
		{
		}
		public virtual void AbortClose()
		{
		}
	}
}
