using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PDE.Model;


namespace PDE.Forms
{
	public class PdeViewOutput : UserControl
	{
		private AxOUTPUTINFOLib.AxOutputInfo m_cAxOutputInfo;
		private System.Windows.Forms.Label m_cPdeOutputTitle;	
		private System.ComponentModel.Container components = null;
		

		public event System.EventHandler OnErrorSelect = null;	
		/// <summary>
		/// Enter and a title click set this flag, and Leave clears it; DeactivateOutputPane does
		/// not touch it.
		/// </summary>
		private bool m_bActive = false;
				
		//constructor 		
		public PdeViewOutput()
		{
			InitializeComponent();
		}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PdeViewOutput));
			this.m_cPdeOutputTitle = new System.Windows.Forms.Label();
			this.m_cAxOutputInfo = new AxOUTPUTINFOLib.AxOutputInfo();
			((System.ComponentModel.ISupportInitialize)(this.m_cAxOutputInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cPdeOutputTitle
			// 
			this.m_cPdeOutputTitle.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.m_cPdeOutputTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_cPdeOutputTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_cPdeOutputTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_cPdeOutputTitle.Name = "m_cPdeOutputTitle";
			this.m_cPdeOutputTitle.Size = new System.Drawing.Size(344, 16);
			this.m_cPdeOutputTitle.TabIndex = 2;
			this.m_cPdeOutputTitle.Text = "Compilation Result";
			this.m_cPdeOutputTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cPdeOutputTitle.Click += new System.EventHandler(this.m_cPdeOutputTitle_Click);
			// 
			// m_cAxOutputInfo
			// 
			this.m_cAxOutputInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cAxOutputInfo.Enabled = true;
			this.m_cAxOutputInfo.Location = new System.Drawing.Point(0, 16);
			this.m_cAxOutputInfo.Name = "m_cAxOutputInfo";
			this.m_cAxOutputInfo.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_cAxOutputInfo.OcxState")));
			this.m_cAxOutputInfo.Size = new System.Drawing.Size(344, 120);
			this.m_cAxOutputInfo.TabIndex = 0;
			this.m_cAxOutputInfo.TabStop = false;
			this.m_cAxOutputInfo.OnErrorSelect += new AxOUTPUTINFOLib._DOutputInfoEvents_OnErrorSelectEventHandler(this.m_cAxOutputInfo_OnErrorSelect);
			// 
			// PdeViewOutput
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cAxOutputInfo,
																		  this.m_cPdeOutputTitle});
			this.Name = "PdeViewOutput";
			this.Size = new System.Drawing.Size(344, 136);
			this.Enter += new System.EventHandler(this.PdeViewOutput_Enter);
			this.Leave += new System.EventHandler(this.PdeViewOutput_Leave);
			((System.ComponentModel.ISupportInitialize)(this.m_cAxOutputInfo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override bool ProcessDialogKey(Keys keyData) 
		{		
			// The base dialog-key handling is never called, so keys such as Tab are handled only
			// as PdeGlobals.ProcessEditorKey decides.
			return PdeGlobals.ProcessEditorKey(keyData);
		}

		//Copy
		public long Copy()
		{
			return m_cAxOutputInfo.CopyText();
		}

		//SelectAll
		public long SelectAll()
		{
			return m_cAxOutputInfo.SelectAll();
		}

		//DeselectAll
		public long DeselectAll()
		{
			return m_cAxOutputInfo.DeselectAll();
		}

		//Find
		public long Find()
		{
			return m_cAxOutputInfo.Find();
		}

		//FindNext
		public long FindNext()
		{
			return m_cAxOutputInfo.FindNext();
		}

		//UpdateCompilationResult
		public void UpdateCompilationResult(string p_sFilePathName)
		{
			m_cAxOutputInfo.UpdateCompilationResult(p_sFilePathName);
		}

		//IsActive
		public bool IsActive
		{
			get{ return m_bActive; }
		}
	
		//IsEmpty
		public bool IsEmpty()
		{
			// Only the value 1 counts as empty; 0 or any other code gives false.
			if(m_cAxOutputInfo.IsEmpty()==1)
				return true;
			return false;
		}

		//DeactivateOutputPane
		public void DeactivateOutputPane()
		{
			// Only recolours the title, so IsActive can still report true after this call.
			m_cPdeOutputTitle.BackColor = System.Drawing.Color.FromName("InactiveCaption");
		}

		#region Events
		private void PdeViewOutput_Enter(object sender, System.EventArgs e)
		{
			m_cPdeOutputTitle.BackColor = System.Drawing.Color.FromName("ActiveCaption");
			m_bActive = true;
		}

		private void PdeViewOutput_Leave(object sender, System.EventArgs e)
		{
			m_cPdeOutputTitle.BackColor = System.Drawing.Color.FromName("InactiveCaption");
			m_bActive = false;
		}

		private void m_cPdeOutputTitle_Click(object sender, System.EventArgs e)
		{
			// Focus and Select pull focus into the pane, which also fires Enter; the flag is then
			// set directly as well.
			this.Focus();
			this.Select();
			m_bActive = true;
		}

		private void m_cAxOutputInfo_OnErrorSelect(object p_objSender, AxOUTPUTINFOLib._DOutputInfoEvents_OnErrorSelectEvent p_objEventArg)
		{
			// With no subscribers the selection is dropped, and no event args are built.
			if(OnErrorSelect != null)
			{
				PdeCompileErrorEventArgs objEventArgs = new PdeCompileErrorEventArgs();
				objEventArgs.ErrorFile = p_objEventArg.p_strFile;
				objEventArgs.LineNo = p_objEventArg.p_nLineNo;
				
				// The sender passed on is the hosted control, not this pane.
				OnErrorSelect(p_objSender, objEventArgs);
			}
		}
		#endregion
	}
}
