using System.Windows.Forms;

namespace CommLib.Dialogs
{
	/// <summary>
	/// One page of a CmWizardForm
	/// </summary>
	public class CmWizardPage : UserControl
	{
		public CmWizardPage()
		{
		}

		/// <summary>
		/// The wizard that shows this page
		/// </summary>
		protected CmWizardForm Wizard
		{
			get { return (CmWizardForm)Parent; }
		}

		/// <summary>
		/// Called when the page is shown; a page returns false when it cannot be shown
		/// </summary>
		protected virtual bool OnSetActive()
		{
			return Wizard != null;
		}

		internal bool SetActive()
		{
			return OnSetActive();
		}
	}
}
