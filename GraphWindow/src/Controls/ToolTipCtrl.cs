/*
 * User control filled by one bordered label in the system info colour, used as a tooltip-style
 * box; SetText and the ToolTipLabel property both reach that label.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CommLib;
using CommLib.Utils;
using CommLib.Model;
using GraphWindow.Forms;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.Common;


namespace GraphWindow.Controls
{
	/// <summary>
	/// Summary description for ToolTipCtrl.
	/// </summary>
	public class ToolTipCtrl : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Label m_cToolTipLabel;
        public System.Windows.Forms.Label ToolTipLabel
		{
			get
			{
				return m_cToolTipLabel;
			}
		}

		private System.ComponentModel.Container components = null;

		public ToolTipCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when it was created; the label goes with the base call,
			// which disposes child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
            this.m_cToolTipLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cToolTipLabel
            // 
            this.m_cToolTipLabel.BackColor = System.Drawing.SystemColors.Info;
            this.m_cToolTipLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_cToolTipLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cToolTipLabel.Name = "m_cToolTipLabel";
            this.m_cToolTipLabel.Size = new System.Drawing.Size(120, 144);
            this.m_cToolTipLabel.TabIndex = 0;
            this.m_cToolTipLabel.Text = "Test tooltip";
            // 
            // ToolTipCtrl
            // 
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.m_cToolTipLabel});
            this.Name = "ToolTipCtrl";
            this.Size = new System.Drawing.Size(120, 144);
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Replaces the label text; because the label is docked to fill, the text area follows the
		/// control's size.
		/// </summary>
		public void SetText(string p_sDisplayText)
		{
            this.m_cToolTipLabel.Text = p_sDisplayText;
		}
	}
}
