using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CommLib.Dialogs
{
	/// <summary>
	/// Wizard dialog: shows one of its CmWizardPage children at a time above the Help, Back, Next,
	/// Finish and Cancel buttons. The derived wizard moves between the pages with ActivatePage, and
	/// its Finish handler ends the wizard with DialogResult OK once it accepts the choices.
	/// </summary>
	public class CmWizardForm : CmImpalaDialog
	{
		protected Button m_cHelpButton;
		protected Button m_cBackButton;
		protected Button m_cNextButton;
		protected Button m_cFinishButton;
		protected Button m_cCancelButton;

		public CmWizardForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the page at p_nIndex among the wizard's pages, in the order they were added
		/// </summary>
		public void ActivatePage(int p_nIndex)
		{
			ArrayList aPages = new ArrayList();
			foreach (Control objControl in Controls)
			{
				if (objControl is CmWizardPage)
					aPages.Add(objControl);
			}
			for (int nIndex = 0; nIndex < aPages.Count; nIndex++)
			{
				CmWizardPage objPage = (CmWizardPage)aPages[nIndex];
				if (nIndex == p_nIndex)
				{
					objPage.Bounds = new Rectangle(0, 0, ClientSize.Width, m_cNextButton.Top - 8);
					objPage.Visible = true;
					objPage.SetActive();
				}
				else
				{
					objPage.Visible = false;
				}
			}
		}

		/// <summary>
		/// Enables the Back, Next and Finish buttons named in the flags and disables the others
		/// </summary>
		public void SetWizardButtons(WizardButton p_nButtons)
		{
			m_cBackButton.Enabled = (p_nButtons & WizardButton.Back) != 0;
			m_cNextButton.Enabled = (p_nButtons & WizardButton.Next) != 0;
			m_cFinishButton.Enabled = (p_nButtons & WizardButton.Finish) != 0;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The buttons go along the bottom edge of the size the derived wizard gave, right to left
			int nX = ClientSize.Width;
			foreach (Button cButton in new Button[] { m_cCancelButton, m_cFinishButton, m_cNextButton, m_cBackButton, m_cHelpButton })
			{
				nX -= cButton.Width + 10;
				cButton.Location = new Point(nX, ClientSize.Height - cButton.Height - 10);
			}
			ActivatePage(0);
		}

		private void InitializeComponent()
		{
			this.m_cHelpButton = new Button();
			this.m_cBackButton = new Button();
			this.m_cNextButton = new Button();
			this.m_cFinishButton = new Button();
			this.m_cCancelButton = new Button();
			this.SuspendLayout();
			// 
			// the buttons, right to left at the bottom of the wizard (placed again when it loads)
			// 
			Button[] acButtons = { m_cCancelButton, m_cFinishButton, m_cNextButton, m_cBackButton, m_cHelpButton };
			string[] asTexts = { "Cancel", "Finish", "Next >", "< Back", "Help" };
			for (int nIndex = 0; nIndex < acButtons.Length; nIndex++)
			{
				acButtons[nIndex].Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				acButtons[nIndex].Size = new Size(75, 23);
				acButtons[nIndex].Location = new Point(this.ClientSize.Width - 85 * (nIndex + 1), this.ClientSize.Height - 33);
				acButtons[nIndex].Text = asTexts[nIndex];
				acButtons[nIndex].Name = "m_c" + asTexts[nIndex].Trim('<', '>', ' ') + "Button";
			}
			this.m_cCancelButton.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(acButtons);
			this.Name = "CmWizardForm";
			this.ResumeLayout(false);
		}
	}
}
