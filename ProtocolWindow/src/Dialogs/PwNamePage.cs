/*
 * Wizard page that asks for the name of a new data window, pre-filled with "Protocol " and the
 * current window counter. The owning wizard reads the text box directly to check the name on
 * Finish, then stores the accepted text in ProtocolTitle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using CommLib.Dialogs;
using ProtocolWindow.Forms;


namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// Summary description for PwNamePage.
	/// </summary>
	public class PwNamePage : CmWizardPage
	{
		private System.Windows.Forms.TextBox m_cProtocolNameTxtBx;
		private System.Windows.Forms.Label m_cProtocolNameLbl;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Stays null until the wizard's Finish handler copies the accepted text box value into it.
		/// </summary>
		public string m_sProtocolTitle = null;

		public PwNamePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Replaces the designer default "Protocol" with a numbered name; for example, a
            // counter of 3 gives "Protocol 3".
            this.m_cProtocolNameTxtBx.Text = "Protocol " + PwDefaultHandler.m_nProtWndCounter;
		}

		public string ProtocolTitle
		{
			set
			{
				m_sProtocolTitle = value;
			}
			get
			{
				return m_sProtocolTitle;
			}
			
		}

		#region GetProtocolTitleTextBox		
		public System.Windows.Forms.TextBox GetProtocolTitleTextBox()
		{
			return m_cProtocolNameTxtBx;
		}

		#endregion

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

		#region OnSetActive
		/// <summary>
		/// Shows only Back and Finish because this is the last step. If the base page refuses
		/// activation, the buttons are left unchanged and false is returned.
		/// </summary>
		protected override bool OnSetActive()
		{
			bool b_RetVal = true;
			if (!base.OnSetActive())
			{
				b_RetVal = false;
			}
			else
			{
				Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
			}
			return b_RetVal;
		}

		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PwNamePage));
            this.m_cProtocolNameLbl = new System.Windows.Forms.Label();
            this.m_cProtocolNameTxtBx = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // m_cProtocolNameLbl
            // 
            this.m_cProtocolNameLbl.Location = new System.Drawing.Point(152, 12);
            this.m_cProtocolNameLbl.Name = "m_cProtocolNameLbl";
            this.m_cProtocolNameLbl.Size = new System.Drawing.Size(225, 24);
            this.m_cProtocolNameLbl.TabIndex = 11;
            this.m_cProtocolNameLbl.Text = "Enter a name for the new data window:";
            // 
            // m_cProtocolNameTxtBx
            // 
            this.m_cProtocolNameTxtBx.Location = new System.Drawing.Point(154, 38);
            this.m_cProtocolNameTxtBx.MaxLength = 12;
            this.m_cProtocolNameTxtBx.Name = "m_cProtocolNameTxtBx";
            this.m_cProtocolNameTxtBx.Size = new System.Drawing.Size(216, 20);
            this.m_cProtocolNameTxtBx.TabIndex = 12;
            this.m_cProtocolNameTxtBx.Text = "Protocol";
            this.m_cProtocolNameTxtBx.TextChanged += new System.EventHandler(this.m_cProtocolNameTxtBx_TextChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(23, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 296);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // PwNamePage
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.pictureBox1,
                                                                          this.m_cProtocolNameTxtBx,
                                                                          this.m_cProtocolNameLbl});
            this.Name = "PwNamePage";
            this.ResumeLayout(false);

		}
		#endregion

		private void m_cProtocolNameTxtBx_TextChanged(object sender, System.EventArgs e)
		{
		}
	}
}
