/*
 * Hosts an ActiveX protocol editor beneath a clickable title bar and exposes its file, edit,
 * search and compile commands as thin wrappers that return the control's result codes. The Is…
 * queries read a flag back through a ref argument and report false whenever the control's result
 * code is nonzero. Focus changes drive m_bActive and the title colour, and the two explicit
 * Activate and Deactivate methods set both the same way. Control events are routed outward: file
 * close is re-raised as OnProtocolClose, help requests go to PdeHelpTopicManager, and right-button
 * presses ask the main form to refresh its protocol menu.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PDE.Model;

namespace PDE.Forms
{
	public class PdeViewProtocolEdit : UserControl
	{
		private AxPROTOCOLEDITLib.AxProtocolEdit m_cAxProtocolEditCtrl;
		private System.Windows.Forms.Label m_cPdeProtocolEditorTitle;

		/// <summary>
		/// Raised with the hosted control's own sender and args when it reports a file close.
		/// </summary>
		public event System.EventHandler OnProtocolClose = null;		
		/// <summary>
		/// Remains null until SetMainFormObject is called, and until then the right-button event
		/// does nothing.
		/// </summary>
		private PdeMainForm m_objPdeMainForm = null;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by Enter and ActivateProtocolEditorPane, and cleared by Leave and
		/// DeactivateProtocolEditPane.
		/// </summary>
		private bool m_bActive = false;


		//constructor		
		public PdeViewProtocolEdit()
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

		protected override bool ProcessDialogKey(Keys keyData) 
		{		
			return PdeGlobals.ProcessEditorKey(keyData);
		}

		#region Designer Methods
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PdeViewProtocolEdit));
			this.m_cPdeProtocolEditorTitle = new System.Windows.Forms.Label();
			this.m_cAxProtocolEditCtrl = new AxPROTOCOLEDITLib.AxProtocolEdit();
			((System.ComponentModel.ISupportInitialize)(this.m_cAxProtocolEditCtrl)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cPdeProtocolEditorTitle
			// 
			this.m_cPdeProtocolEditorTitle.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.m_cPdeProtocolEditorTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_cPdeProtocolEditorTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_cPdeProtocolEditorTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_cPdeProtocolEditorTitle.Name = "m_cPdeProtocolEditorTitle";
			this.m_cPdeProtocolEditorTitle.Size = new System.Drawing.Size(312, 16);
			this.m_cPdeProtocolEditorTitle.TabIndex = 3;
			this.m_cPdeProtocolEditorTitle.Text = "Protocol Editor";
			this.m_cPdeProtocolEditorTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cPdeProtocolEditorTitle.Click += new System.EventHandler(this.m_cPdeProtocolEditorTitle_Click);
			// 
			// m_cAxProtocolEditCtrl
			// 
			this.m_cAxProtocolEditCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cAxProtocolEditCtrl.Enabled = true;
			this.m_cAxProtocolEditCtrl.Location = new System.Drawing.Point(0, 16);
			this.m_cAxProtocolEditCtrl.Name = "m_cAxProtocolEditCtrl";
			this.m_cAxProtocolEditCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_cAxProtocolEditCtrl.OcxState")));
			this.m_cAxProtocolEditCtrl.Size = new System.Drawing.Size(312, 248);
			this.m_cAxProtocolEditCtrl.TabIndex = 0;
			this.m_cAxProtocolEditCtrl.TabStop = false;
			this.m_cAxProtocolEditCtrl.OnShowHelp += new AxPROTOCOLEDITLib._DProtocolEditEvents_OnShowHelpEventHandler(this.m_cAxProtocolEditCtrl_OnShowHelp);
			this.m_cAxProtocolEditCtrl.OnPEditRDown += new System.EventHandler(this.m_cAxProtocolEditCtrl_OnPEditRDown);
			this.m_cAxProtocolEditCtrl.OnFileClose += new System.EventHandler(this.m_cAxProtocolEditCtrl_OnFileClose);
			// 
			// PdeViewProtocolEdit
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cAxProtocolEditCtrl,
																		  this.m_cPdeProtocolEditorTitle});
			this.Name = "PdeViewProtocolEdit";
			this.Size = new System.Drawing.Size(312, 264);
			this.Enter += new System.EventHandler(this.PdeViewProtocolEdit_Enter);
			this.Leave += new System.EventHandler(this.PdeViewProtocolEdit_Leave);
			((System.ComponentModel.ISupportInitialize)(this.m_cAxProtocolEditCtrl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		#region Events
		private void PdeViewProtocolEdit_Enter(object sender, System.EventArgs e)
		{
			m_cPdeProtocolEditorTitle.BackColor = System.Drawing.Color.FromName("ActiveCaption");
			m_bActive = true;
		}

		private void PdeViewProtocolEdit_Leave(object sender, System.EventArgs e)
		{
			m_cPdeProtocolEditorTitle.BackColor = System.Drawing.Color.FromName("InactiveCaption");		
			m_bActive = false;
		}

		/// <summary>
		/// Unlike the other panes' title handlers, this one leaves m_bActive unchanged, so the flag
		/// depends on the Enter event that focusing raises.
		/// </summary>
		private void m_cPdeProtocolEditorTitle_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.Select();	
		}

		private void m_cAxProtocolEditCtrl_OnFileClose(object sender, System.EventArgs e)
		{
			if(OnProtocolClose != null)
				OnProtocolClose(sender, e);
		}
		#endregion


		#region Interface Methods
		//NewProtocol
		public long NewProtocol()
		{
			return m_cAxProtocolEditCtrl.NewProtocol();
		}

		//OpenProtocol
		public long OpenProtocol()
		{
			return m_cAxProtocolEditCtrl.OpenProtocol();
		}

		//SaveProtocol
		public long SaveProtocol()
		{
			return m_cAxProtocolEditCtrl.SaveProtocol();
		}

		//SaveProtocolAs
		public long SaveProtocolAs()
		{
			return m_cAxProtocolEditCtrl.SaveProtocolAs();
		}

		//CloseProtocol
		public long CloseProtocol()
		{
			return m_cAxProtocolEditCtrl.CloseProtocol();
		}

		//Cut
		public long Cut()
		{
			return m_cAxProtocolEditCtrl.Cut();
		}

		//Copy
		public long Copy()
		{
			return m_cAxProtocolEditCtrl.Copy();
		}

		//Paste
		public long Paste()
		{
			return m_cAxProtocolEditCtrl.Paste();
		}

		//SelectAll
		public long SelectAll()
		{
			return m_cAxProtocolEditCtrl.SelectAll();
		}

		//DeselectAll
		public long DeselectAll()
		{
			return m_cAxProtocolEditCtrl.DeselectAll();
		}

		//SetFont
		public long SetFont()
		{
			return m_cAxProtocolEditCtrl.SetFont();
		}

		//Find
		public long Find()
		{
			return m_cAxProtocolEditCtrl.Find();
		}

		//FindNext
		public long FindNext()
		{
			return m_cAxProtocolEditCtrl.FindNext();
		}

		//Replace
		public long Replace()
		{
			return m_cAxProtocolEditCtrl.Replace();
		}

		//OpenProtocol
		public long OpenProtocol(string p_sProtocolFile)
		{
			// The path goes to the control by ref, but since the parameter is a local copy, any
			// change the control makes never reaches the caller.
			return m_cAxProtocolEditCtrl.OpenFile(ref p_sProtocolFile);
		}

		//Undo
		public long Undo()
		{
			return m_cAxProtocolEditCtrl.Undo();
		}

		//Clear
		public long Clear()
		{
			return m_cAxProtocolEditCtrl.Clear();
		}

		//GetActiveProtocol
		public string GetActiveProtocol()
		{
			// The control fills this by ref; its result code is discarded, so the string is
			// whatever the control leaves there.
			string sProtocol = "";
			m_cAxProtocolEditCtrl.GetActiveFile(ref sProtocol);
			return sProtocol;
		}

		//Compile
		public long Compile()
		{
			return m_cAxProtocolEditCtrl.Compile();
		}

		//ErrorSelect
		public long ErrorSelect(string p_sFile, long p_nLineNo)
		{
			// The control takes an int line number, so the long is cast down.
			return m_cAxProtocolEditCtrl.SelectLine(p_sFile, (int)p_nLineNo);
		}
		
		//DeleteProtocol
		public long DeleteProtocol()
		{
			return m_cAxProtocolEditCtrl.DeleteProtocol();			
		}
		#endregion


		#region Interface Properties
		//IsFileOpen
		public bool IsFileOpen()
		{
			long lResult = 0;
			bool bFileOpen = false;
			// A failing call overrides the flag: if the control returns 1 but sets bFileOpen true,
			// the method still returns false.
			lResult = m_cAxProtocolEditCtrl.IsFileOpen(ref bFileOpen);
			if( lResult != 0 )
				bFileOpen = false;
			return bFileOpen;
		}
		
		//IsActive
		public bool IsActive
		{
			get{ return m_bActive; }
		}

		//IsFileEmpty
		public bool IsFileEmpty()
		{
			long lResult = 0;
			bool bFileEmpty = false;
			// Same rule as IsFileOpen: any nonzero result code makes the answer false.
			lResult = m_cAxProtocolEditCtrl.IsFileEmpty(ref bFileEmpty);
			if(lResult != 0)
				bFileEmpty = false;
			return bFileEmpty;
		}

		//IsTxtSelected
		public bool IsTxtSelected()
		{
			long lResult = 0;
			bool bSelected = false;
			// Any nonzero result code yields false, whatever the selection flag holds.
			lResult = m_cAxProtocolEditCtrl.IsTxtSelected(ref bSelected);
			if(lResult != 0)
				bSelected = false;
			return bSelected;
		}

		//CanUndo_Text
		public bool CanUndo_Text()
		{
			long lResult = 0;
			bool bCanUndo = false;
			// Any nonzero result code yields false, so a failed query reports that nothing can be
			// undone.
			lResult = m_cAxProtocolEditCtrl.CanUndo_Text(ref bCanUndo);
			if(lResult!=0)
				bCanUndo = false;
			return bCanUndo;
		}
		#endregion
		
		#region Private Methods
		//DeactivateProtocolEditPane
		public void DeactivateProtocolEditPane()
		{
			m_cPdeProtocolEditorTitle.BackColor = System.Drawing.Color.FromName("InactiveCaption");
			m_bActive = false;
		}

		//ActivateProtocolEditorPane
		public void ActivateProtocolEditorPane()
		{
			m_cPdeProtocolEditorTitle.BackColor = System.Drawing.Color.FromName("ActiveCaption");
			m_bActive = true;

			// Moves keyboard focus into the hosted editor after the pane is marked active.
			m_cAxProtocolEditCtrl.Focus();
		}
		#endregion
		
		//SetMainFormObject
		public void SetMainFormObject(PdeMainForm p_objPdeMainForm)
		{
			m_objPdeMainForm = p_objPdeMainForm;
		}

		#region Events
		private void m_cAxProtocolEditCtrl_OnShowHelp(object sender, AxPROTOCOLEDITLib._DProtocolEditEvents_OnShowHelpEvent e)
		{
			// The help manager is fetched through its static accessor and passed the control's
			// help ID.
			PdeHelpTopicManager helpTopicManager = PdeHelpTopicManager.GetHelpTopicManager();
			helpTopicManager.ShowHelpTopic(e.p_nHelpID);
		}

		private void m_cAxProtocolEditCtrl_OnPEditRDown(object sender, System.EventArgs e)
		{
			if (m_objPdeMainForm != null)
			{
				// Lets the main form recompute which protocol menu items are enabled before the
				// right-button action.
				m_objPdeMainForm.EnableDisableProtocolMenu();
			}
		}
		#endregion
	}
}
