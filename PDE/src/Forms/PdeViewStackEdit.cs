/*
 * Hosts an ActiveX stack editor control under a title bar that shows the current stack name,
 * read-only state and an unsaved-changes marker. Public methods pass straight to the control and
 * return its long status, where S_OK (0) means success. New, open, save, save-as and import store
 * the name the control returns and redraw the title, but only when the call succeeds. Control
 * events are re-raised as .NET events carrying PdeStackProtocolEventArgs, or update the title. The
 * main form's menus are refreshed only after SetMainFormObject has supplied a form.
 */
using System;
using System.Drawing;
using System.Collections;

// To support resource manager.
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;

using PDE.Model;
using PDE.ErrorCodes;

namespace PDE.Forms
{
	/// <summary>
	/// Summary description for PdeViewStackEdit.
	/// </summary>
	public class PdeViewStackEdit : System.Windows.Forms.UserControl
	{
		#region Events

		/// <summary>
		/// Raised only when a handler is attached; the sender passed on is the ActiveX control, not
		/// this user control.
		/// </summary>
		public event EventHandler OnProtocolSelectedEvent = null;
		/// <summary>
		/// After the handlers run, the main form's protocol menu state is refreshed, but only if a
		/// main form has been set.
		/// </summary>
		public event EventHandler OnProtocolDblClkEvent   = null;
		#endregion

		#region Member variables

		private System.Windows.Forms.Label PdeStackEditorTitle;

		private const string STR_STACK_DEFINITION = "Stack Definition";

		/// <summary>
		/// The long value each call returns is handed back unchanged as this control's status.
		/// </summary>
		private AxSTACKEDITLib.AxStackEdit m_cPdeStackEditCtrl;
		private System.ComponentModel.Container components = null;

		// Members to update stack menu items
		private PdeMainForm m_objPdeMainForm = null;

		// Members keep track of whether the window
		// is active or not
		bool m_bActive	= true;

		// Members keep track of file name and modified state
		private string m_strFileName;
		/// <summary>
		/// Changed only by the control's modified event; the file operations below redraw the title
		/// without the marker and leave this flag as it is.
		/// </summary>
		private bool m_bModified  = false;
		#endregion

		public PdeViewStackEdit()
		{
			InitializeComponent();
		}

		#region External Interfaces to Stack Editor Control

		/// <summary>
		/// The control fills the name through the ref argument; on failure the stored name and the
		/// title stay as they were.
		/// </summary>
		public long NewStack()
		{
			long lStatus = (long)ErrorCode.S_OK;
			string p_strStackName = "";

			lStatus = m_cPdeStackEditCtrl.NewStack(ref p_strStackName);
			if((long)ErrorCode.S_OK == lStatus)
			{
				m_strFileName = p_strStackName;
				SetStackTitle(p_strStackName, false);
			}
			
			return lStatus;
		}

		public long OpenStack()
		{
			long lStatus = (long)ErrorCode.S_OK;
			string p_strStackName = "";
      
			lStatus = m_cPdeStackEditCtrl.OpenStack(ref p_strStackName);
			if((long)ErrorCode.S_OK == lStatus)
			{
				m_strFileName = p_strStackName;
				SetStackTitle(p_strStackName, false);
			}
			
			return lStatus;
		}

		/// <summary>
		/// On success the title falls back to the bare heading, plus " (Read Only)" if the control
		/// reports the stack as not writable.
		/// </summary>
		public long CloseStk()
		{
			long lStatus = (long)ErrorCode.S_OK;

			lStatus = m_cPdeStackEditCtrl.CloseStack();
			if((long)ErrorCode.S_OK == lStatus)
			{
				m_strFileName = "";
				SetStackTitle("", false);
			}
						
			return lStatus;
		}

		/// <summary>
		/// These pass-throughs return the control's status and leave the stored name and the title
		/// untouched.
		/// </summary>
		public long AddNewProtcl()
		{		
			return m_cPdeStackEditCtrl.AddNewProtocol();
		}

		public long DeleteProtcl()
		{		
			return m_cPdeStackEditCtrl.RemoveProtocol();
		}

		public long ProtoclSetup()
		{
			return m_cPdeStackEditCtrl.ProtocolSetup();
		}

		/// <summary>
		/// The control supplies the saved name through the ref argument, so save-as can change the
		/// stored name and the title.
		/// </summary>
		public long SaveStk()
		{
			string p_strStackName = "";
			long lStatus = m_cPdeStackEditCtrl.SaveStack(ref p_strStackName);
			if(lStatus == (long)ErrorCode.S_OK)
			{
				m_strFileName = p_strStackName;
				SetStackTitle(p_strStackName, false);
			}

			return lStatus;

		}

		public long SaveStkAs()
		{
			string p_strStackName = "";
			long lStatus = m_cPdeStackEditCtrl.SaveStackAs(ref p_strStackName);
			if(lStatus == (long)ErrorCode.S_OK)
			{
				m_strFileName = p_strStackName;
				SetStackTitle(p_strStackName, false);
			}

			return lStatus;

		}


		public long GotoProtocol()
		{
			return m_cPdeStackEditCtrl.GotoProtocol();
		}

		public long ReplaceProtocol()
		{
			return m_cPdeStackEditCtrl.ReplaceProtocol();
		}

		public long DefineRelations()
		{
			return m_cPdeStackEditCtrl.DefineRelations();
		}

		public void DeactivateStackEditPane()
		{
			PdeStackEditorTitle.BackColor = Color.FromName("InactiveCaption");
			m_bActive					= false;
		}

		/// <summary>
		/// Does the same as the Enter handler and also moves focus into the editor control.
		/// </summary>
		public void ActivateStackEditorPane()
		{
			PdeStackEditorTitle.BackColor = Color.FromName("ActiveCaption");
			m_bActive					= true;
			// Ensure that the current window gets focus
			m_cPdeStackEditCtrl.Focus();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code
		
		/// <summary>
		/// The result comes from PdeGlobals.ProcessEditorKey, which returns false, and
		/// base.ProcessDialogKey is not called, so the key is not passed up to the parent.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			return PdeGlobals.ProcessEditorKey( keyData );
		}

		#region Designer generated code - 01

		/// <summary>
		/// The control is added before the title because WinForms docks the last control in the
		/// collection first, so the Top-docked title takes its strip and the Fill control gets the
		/// rest.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PdeViewStackEdit));
			PdeStackEditorTitle = new System.Windows.Forms.Label();
			m_cPdeStackEditCtrl = new AxSTACKEDITLib.AxStackEdit();
			((System.ComponentModel.ISupportInitialize)(m_cPdeStackEditCtrl)).BeginInit();
			this.SuspendLayout();

			this.PdeStackEditorTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.PdeStackEditorTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.PdeStackEditorTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PdeStackEditorTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.PdeStackEditorTitle.Name = "PdeStackEditorTitle";
			this.PdeStackEditorTitle.Size = new System.Drawing.Size(272, 16);
			this.PdeStackEditorTitle.TabIndex = 5;
			this.PdeStackEditorTitle.Text = STR_STACK_DEFINITION;
			this.PdeStackEditorTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.PdeStackEditorTitle.Click += new System.EventHandler(this.PdeStackEditorTitle_Click);
			m_cPdeStackEditCtrl.Dock = DockStyle.Fill;
			m_cPdeStackEditCtrl.Enabled = true;
			m_cPdeStackEditCtrl.Location = new System.Drawing.Point(0, 16);
			m_cPdeStackEditCtrl.Name = "m_cPdeStackEditCtrl";
			m_cPdeStackEditCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_cPdeStackEditCtrl.OcxState")));
			m_cPdeStackEditCtrl.Size = new System.Drawing.Size(272, 384);
			m_cPdeStackEditCtrl.TabIndex = 0;
			m_cPdeStackEditCtrl.OnStackEditRDown += new AxSTACKEDITLib._DStackEditEvents_OnStackEditRDownEventHandler(this.m_cPdeStackEditCtrl_OnStackEditRDown);
			m_cPdeStackEditCtrl.OnProtocolDblClk += new AxSTACKEDITLib._DStackEditEvents_OnProtocolDblClkEventHandler(this.m_cPdeStackEditCtrl_OnProtocolDblClk);
			m_cPdeStackEditCtrl.OnShowHelp += new AxSTACKEDITLib._DStackEditEvents_OnShowHelpEventHandler(this.m_cPdeStackEditCtrl_OnShowHelp);
			m_cPdeStackEditCtrl.OnStackModified += new AxSTACKEDITLib._DStackEditEvents_OnStackModifiedEventHandler(this.m_cPdeStackEditCtrl_OnStackModified);
			m_cPdeStackEditCtrl.OnProtocolSelect += new AxSTACKEDITLib._DStackEditEvents_OnProtocolSelectEventHandler(this.m_cPdeStackEditCtrl_OnProtocolSelect);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.m_cPdeStackEditCtrl, this.PdeStackEditorTitle});
			this.Name = "PdeViewStackEdit";
			this.Size = new System.Drawing.Size(272, 400);
			this.Load += new System.EventHandler(this.PdeViewStackEdit_Load);
			this.Enter += new System.EventHandler(this.PdeViewStackEdit_Enter);
			this.Leave += new System.EventHandler(this.PdeViewStackEdit_Leave);
			((System.ComponentModel.ISupportInitialize)(m_cPdeStackEditCtrl)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private void m_cPdeStackEditCtrl_OnProtocolDblClk(object p_objSender, 
			AxSTACKEDITLib._DStackEditEvents_OnProtocolDblClkEvent p_objEvent)
		{		
			PdeStackProtocolEventArgs cStackProtocol = null;
			// Show Protocol Editor
			if( null != OnProtocolDblClkEvent )
			{
				cStackProtocol = new PdeStackProtocolEventArgs();
				cStackProtocol.ProtocolInfo = p_objEvent.p_strProtocolFileName;
				OnProtocolDblClkEvent( p_objSender, cStackProtocol );
				if( null != m_objPdeMainForm )
				{
					m_objPdeMainForm.EnableDisableProtocolMenu();
				}
			}
				
		}

		/// <summary>
		/// Passes on the control's protocol info string unchanged; the main form is not notified
		/// here.
		/// </summary>
		private void m_cPdeStackEditCtrl_OnProtocolSelect(object p_objSender, 
			AxSTACKEDITLib._DStackEditEvents_OnProtocolSelectEvent p_objEvent)
		{		
			PdeStackProtocolEventArgs cStackProtocol = null;
			if( null != OnProtocolSelectedEvent )
			{
				cStackProtocol = new PdeStackProtocolEventArgs();
				cStackProtocol.ProtocolInfo = p_objEvent.p_bstrProtocolInfo;
				OnProtocolSelectedEvent( p_objSender, cStackProtocol );
			}
				
		}

		private void PdeViewStackEdit_Enter(object sender, System.EventArgs e)
		{
			PdeStackEditorTitle.BackColor = Color.FromName("ActiveCaption");
			m_bActive					= true;
		}

		private void PdeViewStackEdit_Leave(object sender, System.EventArgs e)
		{
			PdeStackEditorTitle.BackColor = Color.FromName("InactiveCaption");
			m_bActive					= false;
		}
		#endregion

		/// <summary>
		/// Puts focus into the editor as soon as the control loads, so it can take keys at once.
		/// </summary>
		private void PdeViewStackEdit_Load(object sender, System.EventArgs e)
		{
			m_cPdeStackEditCtrl.Focus();
			m_cPdeStackEditCtrl.Select();
		}

		private void PdeStackEditorTitle_Click(object sender, System.EventArgs e)
		{
			// Ensure that PdeViewStackEdit gets focus when clicked on PdeStackEditorTitle
			this.Focus();
			this.Select();
		}

		/// <summary>
		/// Relies on the singleton help manager already holding the plug-in support object that
		/// Pde.Initialize assigns.
		/// </summary>
		private void m_cPdeStackEditCtrl_OnShowHelp(object sender, AxSTACKEDITLib._DStackEditEvents_OnShowHelpEvent e)
		{
			PdeHelpTopicManager.GetHelpTopicManager().ShowHelpTopic(e.p_nHelpID);
		}

		/// <summary>
		/// The title is built in a fixed order, for example "a.stk", not writable and modified
		/// gives "Stack Definition - [a.stk] (Read Only) *"; an empty name gives the bare heading
		/// with the same suffixes.
		/// </summary>
		private void SetStackTitle(string p_strStackTitle, bool p_bModified)
		{
			if(p_strStackTitle.Equals(""))
			{
				PdeStackEditorTitle.Text = STR_STACK_DEFINITION;
			}
			else
			{
				PdeStackEditorTitle.Text = STR_STACK_DEFINITION + " - [" + p_strStackTitle + "]";
			}

			if(!IsStackWritable)
			{
				PdeStackEditorTitle.Text	+= " (Read Only)";
			}

			//show file modified notification for the same
			if(p_bModified)
				PdeStackEditorTitle.Text	+= " *";
		}

		/// <summary>
		/// Any nonzero flag counts as modified, and the stored file name is redrawn with or without
		/// " *".
		/// </summary>
		private void m_cPdeStackEditCtrl_OnStackModified(object sender, AxSTACKEDITLib._DStackEditEvents_OnStackModifiedEvent p_objEvent)
		{
			bool bModified;

			int modFlag = p_objEvent.p_bModifiedFlag;

			bModified = (modFlag == 0 ) ? false : true;
			m_bModified = bModified;

			SetStackTitle(m_strFileName, bModified);
		}

		public long Import()
		{
			long lStatus = (long)ErrorCode.S_OK;
			string strFileName = "";

			lStatus = m_cPdeStackEditCtrl.Import(ref strFileName);
			// As with the other file operations, the name and title are updated only when the
			// import succeeds.
			if((long)ErrorCode.S_OK == lStatus)
			{
				m_strFileName = strFileName;
				SetStackTitle(strFileName, false);
			}

			return lStatus;
		}

		/// <summary>
		/// Export leaves the stored name and the title as they are.
		/// </summary>
		public long Export()
		{
			long lStatus = (long)ErrorCode.S_OK;
			
			lStatus	= m_cPdeStackEditCtrl.Export();

			return lStatus;
		}

		public long DeleteStack()
		{
			long lStatus = (long)ErrorCode.S_OK;
			
			lStatus	= m_cPdeStackEditCtrl.DeleteStack();

			return lStatus;
		}

		public long DeleteProtocol()
		{
			long lStatus = (long)ErrorCode.S_OK;
			
			lStatus	= m_cPdeStackEditCtrl.DeleteProtocol();

			return lStatus;
		}

		/// <summary>
		/// Open state is read from the title, so only the exact bare heading, with no name or
		/// suffix, counts as closed.
		/// </summary>
		public bool IsStackOpen()
		{
			return !(PdeStackEditorTitle.Text.Equals(STR_STACK_DEFINITION));
		}

		public bool IsActive
		{
			get
			{
				return m_bActive;
			}
		}

		public long DisplayProperties()
		{
			long lStatus = (long)ErrorCode.S_OK;

			lStatus = m_cPdeStackEditCtrl.DisplayProperties();

			return lStatus;
		}

		/// <summary>
		/// When the control reports no open file (0), only the title is reset and m_strFileName
		/// keeps its value; S_OK is returned in every case.
		/// </summary>
		public long CheckStackClose()
		{
			if(0 == m_cPdeStackEditCtrl.IsFileOpen())
			{
				SetStackTitle("", false);
			}

			return (long)ErrorCode.S_OK;
		}

		public void SetMainFormObject(PdeMainForm p_objPdeMainForm)
		{
			m_objPdeMainForm = p_objPdeMainForm;
		}

		/// <summary>
		/// The string carried by the right-button event becomes the stored file name, and the title
		/// is redrawn without the modified marker.
		/// </summary>
		private void m_cPdeStackEditCtrl_OnStackEditRDown(object sender, AxSTACKEDITLib._DStackEditEvents_OnStackEditRDownEvent e)
		{
			m_strFileName = e.p_strOnStackEditRClick;
			SetStackTitle(m_strFileName, false);
			if( null != m_objPdeMainForm )
			{
				m_objPdeMainForm.EnableDisableStackMenu();
			}
		}

		/// <summary>
		/// Reads as false when the control field is null; otherwise any nonzero answer from the
		/// control means writable.
		/// </summary>
		public bool IsStackWritable 
		{
			get 
			{
				bool bIsStackWritable = false;
				if( null != m_cPdeStackEditCtrl )
				{
					bIsStackWritable = (0 == m_cPdeStackEditCtrl.IsStackWritable()) ? false : true;
				}
				return bIsStackWritable;
			}
		}

		public bool IsStackModified()
		{
			return m_bModified;
		}
	
	}

	#region PdeStackProtocolEventArgs

	/// <summary>
	/// Carries one string per event: a protocol file name on double-click, or the control's
	/// protocol info on select.
	/// </summary>
	public class PdeStackProtocolEventArgs : System.EventArgs

	{

		private string m_sProtocolInfo;

		public string ProtocolInfo
		{
			get
			{
				return m_sProtocolInfo;
			}
		
			set
			{
				m_sProtocolInfo = value;
			}
		}

	}

	#endregion
}
