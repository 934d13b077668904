/*
 * Shows read-only protocol information from a hosted ActiveX control beneath a clickable title
 * bar. Callers push new text through UpdateProtocolInfo and use the forwarded copy, select and
 * find commands. As in the other panes, Enter, Leave and title clicks keep m_bActive and the title
 * colour in step, and dialog keys are handed to PdeGlobals.ProcessEditorKey.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using PDE.Model;

namespace PDE.Forms
{
	public class PdeViewProtocolInfo : UserControl
	{
		private AxPROTOCOLINFOLib.AxProtocolInfo m_cAxProtocolInfo;
		private System.Windows.Forms.Label m_cPdeProtocolInfoTitle;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set by Enter and a title click, and cleared only by Leave.
		/// </summary>
		private bool m_bActive = false;


		//constructor 		
		public PdeViewProtocolInfo()
		{
			InitializeComponent();
		}

		//Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Designer Methods
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PdeViewProtocolInfo));
			this.m_cPdeProtocolInfoTitle = new System.Windows.Forms.Label();
			this.m_cAxProtocolInfo = new AxPROTOCOLINFOLib.AxProtocolInfo();
			((System.ComponentModel.ISupportInitialize)(this.m_cAxProtocolInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cPdeProtocolInfoTitle
			// 
			this.m_cPdeProtocolInfoTitle.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.m_cPdeProtocolInfoTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_cPdeProtocolInfoTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_cPdeProtocolInfoTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_cPdeProtocolInfoTitle.Name = "m_cPdeProtocolInfoTitle";
			this.m_cPdeProtocolInfoTitle.Size = new System.Drawing.Size(384, 16);
			this.m_cPdeProtocolInfoTitle.TabIndex = 2;
			this.m_cPdeProtocolInfoTitle.Text = "Stack Protocol Information";
			this.m_cPdeProtocolInfoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cPdeProtocolInfoTitle.Click += new System.EventHandler(this.m_cPdeProtocolInfoTitle_Click);
			// 
			// m_cAxProtocolInfo
			// 
			this.m_cAxProtocolInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cAxProtocolInfo.Enabled = true;
			this.m_cAxProtocolInfo.Location = new System.Drawing.Point(0, 16);
			this.m_cAxProtocolInfo.Name = "m_cAxProtocolInfo";
			this.m_cAxProtocolInfo.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_cAxProtocolInfo.OcxState")));
			this.m_cAxProtocolInfo.Size = new System.Drawing.Size(384, 128);
			this.m_cAxProtocolInfo.TabIndex = 0;
			this.m_cAxProtocolInfo.TabStop = false;
			// 
			// PdeViewProtocolInfo
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cAxProtocolInfo,
																		  this.m_cPdeProtocolInfoTitle});
			this.Name = "PdeViewProtocolInfo";
			this.Size = new System.Drawing.Size(384, 144);
			this.Enter += new System.EventHandler(this.PdeViewProtocolInfo_Enter);
			this.Leave += new System.EventHandler(this.PdeViewProtocolInfo_Leave);
			((System.ComponentModel.ISupportInitialize)(this.m_cAxProtocolInfo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Interface Methods
		//UpdateProtocolInfo
		public long UpdateProtocolInfo(string p_sProtocolInfo) 
		{
			// The control's own outcome is ignored, so 0 is returned whether or not the update
			// worked.
			m_cAxProtocolInfo.UpdateProtocolInfo(p_sProtocolInfo);
			return (long)0;
		}
		
		//Copy
		public long Copy()
		{
			return m_cAxProtocolInfo.CopyText();
		}

		//SelectAll
		public long SelectAll()
		{
			return m_cAxProtocolInfo.SelectAll();
		}

		//DeselectAll
		public long DeselectAll()
		{
			return m_cAxProtocolInfo.DeselectAll();
		}

		//Find
		public long Find()
		{
			return m_cAxProtocolInfo.Find();
		}

		//FindNext
		public long FindNext()
		{
			return m_cAxProtocolInfo.FindNext();
		}
		#endregion
		
		#region Interface Properties
		//IsActive
		public bool IsActive
		{
			get{ return m_bActive; }
		}

		//IsEmpty
		public bool IsEmpty()
		{
			int nEmpty = m_cAxProtocolInfo.IsEmpty();
			// Unlike the output pane, any nonzero code counts as empty, not only 1.
			if(nEmpty != 0)
				return true;
			return false;
		}
		#endregion
		
		#region Private Methods
		//DeactivateProtocolInfoPane
		public void DeactivateProtocolInfoPane()
		{
			// Only the title colour changes; m_bActive keeps its value until Leave fires.
			m_cPdeProtocolInfoTitle.BackColor = System.Drawing.Color.FromName("InactiveCaption");
		}
		#endregion
		
		#region Events
		private void PdeViewProtocolInfo_Enter(object sender, System.EventArgs e)
		{
			m_cPdeProtocolInfoTitle.BackColor = System.Drawing.Color.FromName("ActiveCaption");
			m_bActive = true;
		}

		private void PdeViewProtocolInfo_Leave(object sender, System.EventArgs e)
		{
			m_cPdeProtocolInfoTitle.BackColor = System.Drawing.Color.FromName("InactiveCaption");
			m_bActive = false;
		}

		protected override bool ProcessDialogKey(Keys keyData) 
		{		
			// Returning the editor's answer skips the base handling, so dialog keys behave as
			// PdeGlobals.ProcessEditorKey decides.
			return PdeGlobals.ProcessEditorKey(keyData);
		}

		private void m_cPdeProtocolInfoTitle_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.Select();
			// Set here as well as by Enter, so IsActive is true right after a title click.
			m_bActive = true;
		}
		#endregion
	}
}
