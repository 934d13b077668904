using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using ProtocolWindow;


namespace ProtocolWindow.Forms
{
	/// <summary>
	/// Summary description for PwProtocolControl.
	/// </summary>
	public class PwProtocolControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The designer call loads the background image from this control's embedded resources, so
		/// the resource file must stay alongside the type.
		/// </summary>
		public PwProtocolControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, never from the
			// finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always reached, so the base control frees its window handle even when disposing is
			// false.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PwProtocolControl));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Name = "PwProtocolControl";
			this.Size = new System.Drawing.Size(58, 43);
		}
		#endregion
	}
}
