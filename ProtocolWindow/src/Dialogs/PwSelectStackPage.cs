/*
 * This wizard page lists the stack files in the stack folder and records the chosen stack name in
 * the shared data manager. SetDataManager must be called first, because it stores the manager and
 * only then loads the list. Loading the list selects the first stack and records it. From then on,
 * every change of selection updates the data manager's StackName. Entering the page enables or
 * disables the wizard's Next button depending on whether any stacks exist, and a double-click
 * moves the wizard on.
 */
namespace ProtocolWindow.Dialogs
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
	using CommLib;
	/// <summary>
	/// Summary description for PwSelectStackPage.
	/// </summary>
	public class PwSelectStackPage : CommLib.Dialogs.CmWizardPage
	{
		public System.Windows.Forms.ListBox m_cPwSelectStackListBox;
		private System.Windows.Forms.Label m_cDisplayMsgLbl;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        private ProtocolWindow.Model.PwDataManager m_objPwDataManager = null;

		private CommLib.Model.CmFolderManager m_objFolderManager = null;
		private string m_sStacksPath = null;
		private string[] m_sStacks = null;

		public PwSelectStackPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Fills the list with the stack names: the folder prefix and the four-character ".stk"
		/// extension are cut from each path. This list is not sorted, so the names appear in the
		/// order the files were returned.
		/// </summary>
		private void GetStacks()
		{
			m_objFolderManager = new CommLib.Model.CmFolderManager();
			m_sStacksPath = m_objFolderManager.GetStacksPath();
			int position = m_sStacksPath.Length;
			string filPattem = "*.stk";
			m_sStacks = Directory.GetFiles(m_sStacksPath,filPattem);
			if(m_sStacks.Length != 0)
			{
				for(int i=0;i < m_sStacks.Length;i++)
				{
					m_sStacks[i] = m_sStacks[i].Remove(0, position);
					m_sStacks[i] = m_sStacks[i].Remove(m_sStacks[i].Length-4, 4);
				}
				m_cPwSelectStackListBox.Items.AddRange(m_sStacks);
				m_cPwSelectStackListBox.SelectedIndex = 0;
			}
			// The SelectedIndexChanged handler is attached only after the first item is selected
			// and recorded through GetStackName. StackChanged therefore runs only for later
			// changes, and it never runs while the list is empty.
			if(m_cPwSelectStackListBox.Items.Count != 0)
			{
				m_cPwSelectStackListBox.SelectedIndex = 0;
				this.GetStackName();
				m_cPwSelectStackListBox.SelectedIndexChanged +=new EventHandler(StackChanged);
			}
		}

        /// <summary>
        /// Must run before the page is used, because GetStacks and both name updates write to this
        /// manager.
        /// </summary>
        public void SetDataManager(ref ProtocolWindow.Model.PwDataManager p_objPwDataManager)
		{
			m_objPwDataManager = p_objPwDataManager;
			this.GetStacks();
		}

		public void GetStackName()
		{
			if(m_cPwSelectStackListBox.SelectedItem != null)
			{
				string name = m_cPwSelectStackListBox.SelectedItem.ToString();
				m_objPwDataManager.StackName = name;
			}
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

		/// <summary>
		/// Base activation may refuse the page; only when it succeeds are the Back and Next buttons
		/// offered.
		/// </summary>
		protected override bool OnSetActive()
		{
			if( ! base.OnSetActive() )
				return false;

			Wizard.SetWizardButtons( CommLib.Dialogs.WizardButton.Back | CommLib.Dialogs.WizardButton.Next );

			return true;
		}

		private void StackChanged(object sender,EventArgs e)
		{
			string name = m_cPwSelectStackListBox.SelectedItem.ToString();
			m_objPwDataManager.StackName = name;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PwSelectStackPage));
			this.m_cPwSelectStackListBox = new System.Windows.Forms.ListBox();
			this.m_cDisplayMsgLbl = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_cPwSelectStackListBox
			// 
			this.m_cPwSelectStackListBox.HorizontalScrollbar = true;
			this.m_cPwSelectStackListBox.Location = new System.Drawing.Point(181, 72);
			this.m_cPwSelectStackListBox.Name = "m_cPwSelectStackListBox";
			this.m_cPwSelectStackListBox.Size = new System.Drawing.Size(189, 121);
			this.m_cPwSelectStackListBox.TabIndex = 2;
			this.m_cPwSelectStackListBox.DoubleClick += new System.EventHandler(this.m_cPwSelectStackListBox_DoubleClick);
			// 
			// m_cDisplayMsgLbl
			// 
			this.m_cDisplayMsgLbl.Location = new System.Drawing.Point(179, 13);
			this.m_cDisplayMsgLbl.Name = "m_cDisplayMsgLbl";
			this.m_cDisplayMsgLbl.Size = new System.Drawing.Size(292, 32);
			this.m_cDisplayMsgLbl.TabIndex = 0;
			this.m_cDisplayMsgLbl.Text = "What stack would you like to select to be used  in the new Protocol window?";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(23, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(120, 296);
			this.pictureBox1.TabIndex = 16;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(179, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 19);
			this.label1.TabIndex = 1;
			this.label1.Text = "Available Stacks:";
			// 
			// PwSelectStackPage
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_cPwSelectStackListBox);
			this.Controls.Add(this.m_cDisplayMsgLbl);
			this.Controls.Add(this.pictureBox1);
			this.Name = "PwSelectStackPage";
			this.Size = new System.Drawing.Size(500, 315);
			this.Enter += new System.EventHandler(this.PwSelectStackPage_Enter);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// With a selection, activates page index 3 and then triggers the wizard's Next handling;
		/// the parent must be a PwNewProtocolWindowWizard or the cast throws.
		/// </summary>
		private void m_cPwSelectStackListBox_DoubleClick(object sender, System.EventArgs e)
		{
			PwNewProtocolWindowWizard wiz = (PwNewProtocolWindowWizard) Parent;

			if(m_cPwSelectStackListBox.SelectedItem != null)
			{
				wiz.ActivatePage( 3 );
				wiz.OnWizardNextButton();
			}
		}

		/// <summary>
		/// The parent cast is used to set Next: it is disabled when no stack files were found and
		/// enabled otherwise.
		/// </summary>
		private void PwSelectStackPage_Enter(object sender, System.EventArgs e)
		{
			PwNewProtocolWindowWizard wiz = (PwNewProtocolWindowWizard) Parent;

			if( wiz != null )
			{
				if(m_cPwSelectStackListBox.Items.Count == 0)
				{
					wiz.DisableNextButton();
				}
				else
				{
					wiz.EnableNextButton();
				}
			}
		}
	}
}
