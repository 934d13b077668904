using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommLib.Dialogs
{
	/// <summary>
	/// CommSW dialog class that acts as a base class for all other dialogs
	/// </summary>
	public class CmImpalaDialog : Form
	{
		// Variables
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public CmImpalaDialog()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Code for determining whether to invoke a dispose or not
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer;
			// the base call runs on both paths so the form itself is always released.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CmImpalaDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CmImpalaDialog";

		}
	}
}
