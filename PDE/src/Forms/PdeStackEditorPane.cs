/*
 * Hosts a stack editor above a protocol-details pane, separated by a bottom-docked splitter, and
 * presents them to the main form as one control. Selecting a protocol in the stack editor pushes
 * its info into the details pane. Double-clicks, focus changes and splitter moves are re-raised as
 * this control's own events. Stack commands go straight to the stack editor, while copy, select
 * and find reach the details pane only when it was entered last. Closing a stack clears the
 * details pane.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using PDE.Model;

namespace PDE.Forms
{
	/// <summary>
	/// Summary description for PdeStackEditorPane.
	/// </summary>
	public class PdeStackEditorPane : System.Windows.Forms.UserControl
	{
		// Member variables.
        private System.Windows.Forms.Splitter m_cStackEditSplitter;
		/// <summary>
		/// Splitter top edge, set in Initialize (again at Load, once docking has placed it) and
		/// whenever the splitter moves; ShowHideProtocolInfo derives the details pane height from
		/// it, e.g. 488 - 348 = 140.
		/// </summary>
		private int m_nSplitterY = -1;
		/// <summary>
		/// True after the details pane is entered and false after the stack editor is entered. It
		/// starts false, so the routed commands below return -1 until the details pane has had
		/// focus.
		/// </summary>
		private bool m_bProtocolInfoActive = false;

		private PdeViewProtocolInfo m_cPdeViewProtocolInfo;
		
		private PdeViewStackEdit m_cPdeViewStackEdit;

		private System.ComponentModel.Container components = null;

		//Delegate	
		public event EventHandler OnProtocolDblClkEvent;
		public event EventHandler OnStackEditorActivate;
		public event EventHandler OnProtocolInfoActivate;

		//For Resizing Protocol Info View if Stack editor 
		//is resized.
		public event EventHandler OnProtocolInfoViewResizeShow;

		public PdeStackEditorPane()
		{
			InitializeComponent();
			Initialize();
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
		private void InitializeComponent()
		{
			this.m_cPdeViewProtocolInfo = new PDE.Forms.PdeViewProtocolInfo();
			this.m_cStackEditSplitter = new System.Windows.Forms.Splitter();
			this.m_cPdeViewStackEdit = new PDE.Forms.PdeViewStackEdit();
			this.SuspendLayout();
			// 
			// m_cPdeViewProtocolInfo
			// 
			this.m_cPdeViewProtocolInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_cPdeViewProtocolInfo.Location = new System.Drawing.Point(0, 352);
			this.m_cPdeViewProtocolInfo.Name = "m_cPdeViewProtocolInfo";
			this.m_cPdeViewProtocolInfo.Size = new System.Drawing.Size(424, 136);
			this.m_cPdeViewProtocolInfo.TabIndex = 1;
			this.m_cPdeViewProtocolInfo.Enter += new System.EventHandler(this.m_cPdeViewProtocolInfo_Enter);
			// 
			// m_cStackEditSplitter
			// 
			this.m_cStackEditSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_cStackEditSplitter.Location = new System.Drawing.Point(0, 348);
			this.m_cStackEditSplitter.Name = "m_cStackEditSplitter";
			this.m_cStackEditSplitter.Size = new System.Drawing.Size(424, 4);
			this.m_cStackEditSplitter.TabIndex = 0;
			this.m_cStackEditSplitter.TabStop = false;
			this.m_cStackEditSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.m_cStackEditSplitter_SplitterMoved);
			// 
			// m_cPdeViewStackEdit
			// 
            this.m_cPdeViewStackEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cPdeViewStackEdit.AutoScroll = true;
			this.m_cPdeViewStackEdit.Name = "m_cPdeViewStackEdit";
			this.m_cPdeViewStackEdit.Size = new System.Drawing.Size(424, 348);   
			this.m_cPdeViewStackEdit.TabIndex = 2;
			this.m_cPdeViewStackEdit.OnProtocolSelectedEvent	+= new System.EventHandler(this.m_cPdeViewStackEdit_OnProtocolSelectedEvent);
			this.m_cPdeViewStackEdit.Load						+= new System.EventHandler(this.m_cPdeViewStackEdit_Load);
			this.m_cPdeViewStackEdit.Enter						+= new System.EventHandler(this.m_cPdeViewStackEdit_Enter);
			this.m_cPdeViewStackEdit.OnProtocolDblClkEvent		+= new System.EventHandler(this.m_cPdeViewStackEdit_OnProtocolDblClkEvent);
			//
			// PdeStackEditorPane
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cPdeViewStackEdit,
																		  this.m_cStackEditSplitter,
																		  this.m_cPdeViewProtocolInfo});
			this.Name = "PdeStackEditorPane";
			this.Size = new System.Drawing.Size(424, 488);
			this.Load += new System.EventHandler(this.PdeStackEditorPane_Load);
			this.ResumeLayout(false);
		}

		#region Event Handlers
		private void m_cPdeViewStackEdit_Load(object sender, System.EventArgs e)
		{
		}
		private void PdeStackEditCtrl_Enter(object sender, System.EventArgs e)
		{
		}

		private void m_cpdeViewProtocolInfo_Load(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Called from the constructor, when docking has not yet run, and again from Load, so the
		/// value kept is the docked position.
		/// </summary>
		private long Initialize()
		{
			m_nSplitterY = m_cStackEditSplitter.Location.Y;
			return 0;
		}


		//Route Events From Stack Edit To Main Window.
		private void m_cPdeViewStackEdit_OnProtocolDblClkEvent(object p_objSender, System.EventArgs p_objEventArgs)
		{
			if(OnProtocolDblClkEvent != null)
			{
				OnProtocolDblClkEvent(p_objSender, p_objEventArgs);
			}
		}

		private void m_cPdeViewStackEdit_OnProtocolSelectedEvent(object p_objSender, System.EventArgs p_objEventArgs)
		{
			// The direct cast throws InvalidCastException if the selection event carries any other
			// EventArgs type.
			PdeStackProtocolEventArgs	l_objE = (PdeStackProtocolEventArgs) p_objEventArgs;
			m_cPdeViewProtocolInfo.UpdateProtocolInfo(l_objE.ProtocolInfo);
		}

		/// <summary>
		/// Keeps the remembered edge in step with user drags, then re-raises the event with the
		/// splitter's own arguments so the main form can resize.
		/// </summary>
		private void m_cStackEditSplitter_SplitterMoved(object p_objSender, System.Windows.Forms.SplitterEventArgs p_objE)
		{
			m_nSplitterY = m_cStackEditSplitter.Location.Y;

			if (OnProtocolInfoViewResizeShow != null)
			{
				OnProtocolInfoViewResizeShow(p_objSender, p_objE);
			}
		}

		private void m_cPdeViewStackEdit_Enter(object p_objSender, System.EventArgs p_objE)
		{
			m_bProtocolInfoActive	= false;

			if(OnStackEditorActivate != null)
			{
				OnStackEditorActivate(p_objSender, p_objE);
			}						
		}

		private void m_cPdeViewProtocolInfo_Enter(object p_objSender, System.EventArgs p_objE)
		{
			m_bProtocolInfoActive	= true;

			if(OnProtocolInfoActivate != null)
			{
				OnProtocolInfoActivate(p_objSender, p_objE);
			}						
		}
		#endregion 
		/// <summary>
		/// Gives the stack editor focus first, so keyboard input starts there, and then re-reads
		/// the splitter edge now that it is docked.
		/// </summary>
		private void PdeStackEditorPane_Load(object sender, System.EventArgs e)
		{
            m_cPdeViewStackEdit.Focus();
            m_cPdeViewStackEdit.Select();
            Initialize();
		}

		#region Methods

		public long NewStack()
		{
			return m_cPdeViewStackEdit.NewStack();
		}
		public long OpenStack()
		{
			return m_cPdeViewStackEdit.OpenStack();
		}
		/// <summary>
		/// The details pane is cleared only when the stack editor reports 0; any other result
		/// leaves the details shown.
		/// </summary>
		public long CloseStk()
		{
			long l_lRet = m_cPdeViewStackEdit.CloseStk();
			if (l_lRet == 0)
			{
				m_cPdeViewProtocolInfo.UpdateProtocolInfo("");
			}
			return l_lRet;
		}
		/// <summary>
		/// Adds a protocol only when a stack is open; otherwise nothing happens. It returns 0 in
		/// both cases.
		/// </summary>
		public long NewProtocol()
		{
			if (IsFileOpen())
				m_cPdeViewStackEdit.AddNewProtcl();
			return 0;
		}
		public long DeleteProtcl()
		{
			return m_cPdeViewStackEdit.DeleteProtcl();
		}
		public long ProtoclSetup()
		{
			return m_cPdeViewStackEdit.ProtoclSetup();
		}
		public long SaveStk()
		{
			return m_cPdeViewStackEdit.SaveStk();
		}
		public long SaveStkAs()
		{
			return m_cPdeViewStackEdit.SaveStkAs();
		}
		public long GotoProtocol()
		{
			return m_cPdeViewStackEdit.GotoProtocol();
		}
		public long ReplaceProtocol()
		{
			return m_cPdeViewStackEdit.ReplaceProtocol();
		}
		public long DefineRelations()
		{
			return m_cPdeViewStackEdit.DefineRelations(); 
		}
		/// <summary>
		/// Hiding shrinks the details pane to 1 pixel high. Showing restores it from the remembered
		/// splitter edge, so an edge at 300 in a 488-high pane gives 188. The stack editor is sized
		/// to the splitter's current top.
		/// </summary>
		public void ShowHideProtocolInfo(bool p_bshow)
		{
			if(!p_bshow)
			{
				m_cPdeViewProtocolInfo.Size = new System.Drawing.Size(this.Width, 1);
				m_cPdeViewStackEdit.Size	= new System.Drawing.Size(this.Width, m_cStackEditSplitter.Location.Y);
			}
			else
			{
				m_cPdeViewProtocolInfo.Size = new System.Drawing.Size(this.Width, this.Height - m_nSplitterY);
				m_cPdeViewStackEdit.Size	= new System.Drawing.Size(this.Width, m_cStackEditSplitter.Location.Y);
			}
		}
		/// <summary>
		/// Returns -1 without acting unless the details pane was entered last. SelectAll,
		/// DeselectAll, Find and FindNext follow the same rule.
		/// </summary>
		public long Copy()
		{
				if(m_bProtocolInfoActive)
				{
					return m_cPdeViewProtocolInfo.Copy();
				}
			return -1;
		}
		public long SelectAll()
		{
			if(m_bProtocolInfoActive)
			{
				return m_cPdeViewProtocolInfo.SelectAll();
			}
			return -1;
		}
		public long DeselectAll()
		{
			if(m_bProtocolInfoActive)
			{
				return m_cPdeViewProtocolInfo.DeselectAll();
			}
			return -1;
		}
		public long Find()
		{
			if(m_bProtocolInfoActive)
			{
				return m_cPdeViewProtocolInfo.Find();
			}
			return -1;
		}
		public long FindNext()
		{
			if(m_bProtocolInfoActive)
			{
				return m_cPdeViewProtocolInfo.FindNext();
			}
			return -1;
		}
		public long Import()
		{
			return m_cPdeViewStackEdit.Import();
		}
		public long Export()
		{
			return m_cPdeViewStackEdit.Export();
		}
		public long DeleteStack()
		{
			return m_cPdeViewStackEdit.DeleteStack();
		}
		public long DeleteProtocol()
		{
			return m_cPdeViewStackEdit.DeleteProtocol();
		}
		public bool IsFileOpen()
		{		
			return m_cPdeViewStackEdit.IsStackOpen();			
		}
		public bool IsStackEditorActive
		{
			get
			{
				return m_cPdeViewStackEdit.IsActive;
			}
		}
		public bool IsProtocolInfoActive
		{
			get
			{
				return m_cPdeViewProtocolInfo.IsActive;
			}
		}
		public bool IsProtocolInfoPaneEmpty
		{
			get
			{
				return m_cPdeViewProtocolInfo.IsEmpty();
			}
		}
		public void DeactivateProtocolInfoPane()
		{
			m_cPdeViewProtocolInfo.DeactivateProtocolInfoPane();
		}
		public void ActivateStackEditorPane()
		{
			m_cPdeViewStackEdit.ActivateStackEditorPane();			
		}
		public void DeactivateStackEditPane()
		{
			m_cPdeViewStackEdit.DeactivateStackEditPane();
		}
		public void DisplayProperties()
		{
			m_cPdeViewStackEdit.DisplayProperties();
		}
		public long CheckStackClose()
		{
			// The control's result is not passed on; this method always returns 0, and the open
			// state is checked afterwards.
			m_cPdeViewStackEdit.CheckStackClose();
			// A stack closed by the control leaves no protocol to show, as after CloseStk.
			if (!IsFileOpen())
			{
				m_cPdeViewProtocolInfo.UpdateProtocolInfo("");
			}
			return 0;			
		}
		public void SetMainFormObject(PdeMainForm p_pPdeMainForm)
		{
			m_cPdeViewStackEdit.SetMainFormObject(p_pPdeMainForm);
		}
		#endregion 

		#region Event Handling For Clipboard.
		/// <summary>
		/// Dialog keys go to the same shared editor-key routine as the protocol editor pane, and
		/// the base handler is not called.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			return PdeGlobals.ProcessEditorKey(keyData);
		}
		#endregion

		public bool IsStackWritable
		{
			get
			{
				return m_cPdeViewStackEdit.IsStackWritable;
			}
		}
		public bool IsStackModified()
		{
			return m_cPdeViewStackEdit.IsStackModified();
		}
	}
}
