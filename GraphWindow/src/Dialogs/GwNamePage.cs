/*
 * A wizard page that asks for the name of a new data window. Its 12-character text box is
 * prefilled with a default title, and GraphTitle starts as that same text. This code doesn't
 * update GraphTitle from the box; callers can read the box through GetGraphTitleTextBox.
 * Activating the page offers only the Next button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommLib.Dialogs;
using ColorControl;
using CommLib;
using GraphWindow.Forms;


namespace GraphWindow.Dialogs
{
	public class GwNamePage : CmWizardPage
	{
		#region variables

		private TextBox m_cGraphTitleTxtBx	= null;
		private Label m_cGraphNameLbl		= null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.PictureBox pictureBox1;

		private string m_sGraphTitle = null;
		public string GraphTitle
		{
			get{ return m_sGraphTitle; }
			set{ m_sGraphTitle = value; }
		}

		#endregion variables
		
		#region constructors and overrides

		public GwNamePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The default title comes from a shared counter; for example, a counter of 3 gives
			// "Graph 3".
			this.m_cGraphTitleTxtBx.Text = "Graph " + DefaultEventHandler.m_nCounter;

			m_sGraphTitle = m_cGraphTitleTxtBx.Text;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion constructors and overrides

		#region public methods

		public TextBox GetGraphTitleTextBox()
		{
			return this.m_cGraphTitleTxtBx;
		}

		protected override bool OnSetActive()
		{
			// If the base class refuses activation, the wizard buttons are left unchanged.
			if (!base.OnSetActive())
			{
				return false;
			}

			Wizard.SetWizardButtons(WizardButton.Next);

			return true;
		}
		
		#endregion  public methods
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GwNamePage));
			this.m_cGraphTitleTxtBx = new System.Windows.Forms.TextBox();
			this.m_cGraphNameLbl = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// m_cGraphTitleTxtBx
			// 
			this.m_cGraphTitleTxtBx.Location = new System.Drawing.Point(152, 59);
			this.m_cGraphTitleTxtBx.MaxLength = 12;
			this.m_cGraphTitleTxtBx.Name = "m_cGraphTitleTxtBx";
			this.m_cGraphTitleTxtBx.Size = new System.Drawing.Size(216, 20);
			this.m_cGraphTitleTxtBx.TabIndex = 11;
			this.m_cGraphTitleTxtBx.Text = "";
			// 
			// m_cGraphNameLbl
			// 
			this.m_cGraphNameLbl.Location = new System.Drawing.Point(152, 19);
			this.m_cGraphNameLbl.Name = "m_cGraphNameLbl";
			this.m_cGraphNameLbl.Size = new System.Drawing.Size(216, 24);
			this.m_cGraphNameLbl.TabIndex = 10;
			this.m_cGraphNameLbl.Text = "Enter a name for the new data window :";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(128, 290);
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			// 
			// GwNamePage
			// 
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.m_cGraphTitleTxtBx);
			this.Controls.Add(this.m_cGraphNameLbl);
			this.Name = "GwNamePage";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
