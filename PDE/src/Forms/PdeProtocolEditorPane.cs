/*
 * Hosts a protocol text editor above a compilation-results pane, split by a bottom-docked
 * splitter, and presents them to the main form as one control. Edit commands from the main form go
 * to the editor or to the results pane, depending on which one was entered last; two flags set in
 * the Enter handlers track this. Compile shows the results pane and compiles through the editor.
 * It then gives the active protocol to the results pane and deletes a log file from the protocols
 * folder read from the registry. Selecting an error in the results pane moves the editor to that
 * file and line.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Microsoft.Win32;
using PDE.Model;

namespace PDE.Forms
{
	/// <summary>
	/// Summary description for PdeProtocolEditorPane.
	/// </summary>
	public class PdeProtocolEditorPane : System.Windows.Forms.UserControl
	{
		// Member variables.
		private System.Windows.Forms.Splitter m_cPdeProtocolsplitter = null;
		private PdeViewOutput m_cPdeProtocolEditorOutput = null;
		private PdeViewProtocolEdit m_cPdeViewProtocolEdit;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Log file name, joined to the registry protocols path in Compile and deleted at the end
		/// of each compile.
		/// </summary>
		private const string PSDLC_OUTPUT_FILE = "~psdlc~Output.log";
		/// <summary>
		/// Set only by the two Enter handlers, which make exactly one of these flags true. Until
		/// either child has been entered both are false, so every routed edit command below returns
		/// 0.
		/// </summary>
		private bool m_bProtocolEditorActive = false;
		private bool m_bOutputInfoActive = false;
		/// <summary>
		/// Splitter top edge remembered when last set; ShowHideOutputInfo sizes the results pane as
		/// Height minus this. With the designer values it starts at 348, so in a 488-high pane the
		/// results pane gets 488 - 348 = 140; at Load it is read again where docking placed it.
		/// </summary>
		private int m_nSplitterY = -1;

		//Delegate	
		public event EventHandler OnProtocolEditorActivate;
		public event EventHandler OnOutputInfoActivate;
		
		public event EventHandler OnProtocolInfoViewResizeShow;



		public PdeProtocolEditorPane()
		{
			InitializeComponent();
			// This reads the designer location (348) before docking has laid anything out; the
			// Load handler reads it again.
			m_nSplitterY = m_cPdeProtocolsplitter.Location.Y;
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
		/// <summary>
		/// Docking is laid out from the end of the Controls array backwards. The results pane takes
		/// the bottom, the splitter sits just above it, and the Fill-docked editor gets what is
		/// left, so reordering the AddRange array changes the stacking.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cPdeProtocolEditorOutput = new PDE.Forms.PdeViewOutput();
			this.m_cPdeProtocolsplitter = new System.Windows.Forms.Splitter();
			this.m_cPdeViewProtocolEdit = new PdeViewProtocolEdit();
			this.SuspendLayout();
			// 
			// m_cPdeProtocolEditorOutput
			// 
			this.m_cPdeProtocolEditorOutput.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_cPdeProtocolEditorOutput.Location = new System.Drawing.Point(0, 352);
			this.m_cPdeProtocolEditorOutput.Name = "m_cPdeProtocolEditorOutput";
			this.m_cPdeProtocolEditorOutput.Size = new System.Drawing.Size(480, 136);
			this.m_cPdeProtocolEditorOutput.TabIndex = 1;
			this.m_cPdeProtocolEditorOutput.Enter += new System.EventHandler(this.m_cPdeProtocolEditorOutput_Enter);
			this.m_cPdeProtocolEditorOutput.OnErrorSelect += new System.EventHandler(this.m_cPdeProtocolEditorOutput_OnErrorSelect);
			// 
			// m_cPdeProtocolsplitter
			// 
			this.m_cPdeProtocolsplitter.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.m_cPdeProtocolsplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_cPdeProtocolsplitter.Location = new System.Drawing.Point(0, 348);
			this.m_cPdeProtocolsplitter.Name = "m_cPdeProtocolsplitter";
			this.m_cPdeProtocolsplitter.Size = new System.Drawing.Size(480, 4);
			this.m_cPdeProtocolsplitter.TabIndex = 5;
			this.m_cPdeProtocolsplitter.TabStop = false;
			this.m_cPdeProtocolsplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.m_cPdeProtocolsplitter_SplitterMoved);
			// 
			// m_cPdeViewProtocolEdit
			// 
			this.m_cPdeViewProtocolEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cPdeViewProtocolEdit.Name = "m_cPdeViewProtocolEdit";
			this.m_cPdeViewProtocolEdit.Size = new System.Drawing.Size(480, 348);
			this.m_cPdeViewProtocolEdit.TabIndex = 6;
			this.m_cPdeViewProtocolEdit.Enter += new System.EventHandler(this.m_cPdeViewProtocolEdit_Enter);
			m_cPdeViewProtocolEdit.OnProtocolClose += new System.EventHandler(this.m_cPdeViewProtocolEdit_OnProtocolClose);
			//
			// PdeProtocolEditorPane
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cPdeViewProtocolEdit,
																		  this.m_cPdeProtocolsplitter,
																		  this.m_cPdeProtocolEditorOutput});
			this.Name = "PdeProtocolEditorPane";
			this.Size = new System.Drawing.Size(480, 488);
			this.Load += new System.EventHandler(this.PdeProtocolEditorPane_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The order matters: the pane is shown and listeners told to resize before the compile,
		/// and the results are read from the editor only after it has compiled.
		/// </summary>
		public void Compile()
		{
			string l_sActiveProtocol = null;
			// If the registry path is null, string concatenation yields just the file name, so the
			// delete then targets the current directory. File.Delete does not fail when the file
			// is absent.
			string l_sPsdlcOutputFile = GetProtocolsPath() + PSDLC_OUTPUT_FILE;

			ShowHideOutputInfo(true);
			// Raised with empty EventArgs here, while the splitter handler passes the splitter's
			// own event data.
			if (OnProtocolInfoViewResizeShow != null)
			{
				OnProtocolInfoViewResizeShow(this, new EventArgs());
			}


			// Compile protocol
			m_cPdeViewProtocolEdit.Compile();


			// Update bottom pane with 'Compilation results'
			l_sActiveProtocol = m_cPdeViewProtocolEdit.GetActiveProtocol();
			m_cPdeProtocolEditorOutput.UpdateCompilationResult(l_sActiveProtocol);

			// Clean up
			File.Delete(l_sPsdlcOutputFile);
		}

		/// <summary>
		/// Opens a fixed key under HKEY_LOCAL_MACHINE and returns the string of its value named
		/// exactly "ProtocolsPath" (case-sensitive), or null when the key or that value is missing.
		/// </summary>
		public string GetProtocolsPath()
		{
			// Get path for compiled protocol binary.
			RegistryKey l_RegBeltaraKey;
			string[] l_RegSubKeyValues = null;
			string l_sProtocolsPath = null;
			ArrayList l_arrLSubRegValues = null;

			string l_RegBeltaraKeyValue = "SOFTWARE\\Zalrotor\\TLA700";

			l_RegBeltaraKey = Registry.LocalMachine.OpenSubKey(l_RegBeltaraKeyValue);
			// OpenSubKey returns null when the key does not exist, so that case returns null
			// here.
			if (l_RegBeltaraKey == null)
				return null;
			l_RegSubKeyValues = l_RegBeltaraKey.GetValueNames();

			l_arrLSubRegValues = new ArrayList();

			
			// Value data is collected in the same order as the names, so index i in both arrays
			// refers to the same registry value.
			foreach(string s in l_RegSubKeyValues)
				l_arrLSubRegValues.Add(l_RegBeltaraKey.GetValue(s, ""));

			for(int i=0; i < l_arrLSubRegValues.Count; i++)
			{
				if(l_RegSubKeyValues[i].ToString().Equals("ProtocolsPath"))
					l_sProtocolsPath = l_arrLSubRegValues[i].ToString();
			}

			return l_sProtocolsPath;
		}

		public long NewProtocol()
		{

			return m_cPdeViewProtocolEdit.NewProtocol();
		
		}

		public long OpenProtocol()
		{
			return m_cPdeViewProtocolEdit.OpenProtocol();
		}
		public long SaveProtocol()
		{
			return m_cPdeViewProtocolEdit.SaveProtocol();
		}
		public long SaveProtocolAs()
		{
			return m_cPdeViewProtocolEdit.SaveProtocolAs();
		}
		public long CloseProtocol()
		{
			return m_cPdeViewProtocolEdit.CloseProtocol();
		}
		/// <summary>
		/// Returns 0 without acting unless the editor was entered last. Cut, Paste, SetFont,
		/// Replace, Undo and Clear apply only to the editor. Copy, SelectAll, DeselectAll, Find and
		/// FindNext fall through to the results pane when that was entered last.
		/// </summary>
		public long Cut()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.Cut();
			}
			return 0;
		}
		public long Copy()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.Copy();
			}				
			else if(m_bOutputInfoActive)
			{
				return m_cPdeProtocolEditorOutput.Copy();
			}
			return 0;
		}
		public long Paste()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.Paste();
			}
			return 0;
		}
		public long SelectAll()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.SelectAll();
			}				
			else if(m_bOutputInfoActive)
			{
				return m_cPdeProtocolEditorOutput.SelectAll();
			}
			return 0;
		}
		public long DeselectAll()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.DeselectAll();
			}				
			else if(m_bOutputInfoActive)
			{
				return m_cPdeProtocolEditorOutput.DeselectAll();
			}
			return 0;
		}
		public long SetFont()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.SetFont();
			}
			return 0;
		}
		public long Find()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.Find();
			}				
			else if(m_bOutputInfoActive)
			{
				return m_cPdeProtocolEditorOutput.Find();
			}
			return 0;
		}
		public long FindNext()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.FindNext();
			}				
			else if(m_bOutputInfoActive)
			{
				return m_cPdeProtocolEditorOutput.FindNext();
			}
			return 0;
		}
		public long Replace()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.Replace();
			}
			return 0;
		}
		public long Undo()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.Undo();
			}
			return 0;
		}
		public long Clear()
		{
			if(m_bProtocolEditorActive)
			{
				return m_cPdeViewProtocolEdit.Clear();
			}
			return 0;
		}
		public long OpenProtocol(string p_sProtocolFile)
		{
			return m_cPdeViewProtocolEdit.OpenProtocol(p_sProtocolFile);
		}
		/// <summary>
		/// Hiding shrinks the results pane to 1 pixel high. Showing sizes it from the remembered
		/// splitter position, so a splitter dragged to 300 in a 488-high pane gives 488 - 300 =
		/// 188. In both cases the editor is sized to the splitter's current top edge.
		/// </summary>
		public void ShowHideOutputInfo(bool l_bShow)
		{
			if(!l_bShow)
			{
				m_cPdeProtocolEditorOutput.Size = new System.Drawing.Size(this.Width, 1);
				m_cPdeViewProtocolEdit.Size		= new System.Drawing.Size(this.Width, m_cPdeProtocolsplitter.Location.Y);
			}
			else
			{
				m_cPdeProtocolEditorOutput.Size = new System.Drawing.Size(this.Width, this.Height - m_nSplitterY);
				m_cPdeViewProtocolEdit.Size		= new System.Drawing.Size(this.Width, m_cPdeProtocolsplitter.Location.Y);			
			}
		}
		public long DeleteProtocol()
		{
			return m_cPdeViewProtocolEdit.DeleteProtocol();
		}
		public bool IsFileOpen()
		{
			return m_cPdeViewProtocolEdit.IsFileOpen();			
		}
		public bool IsFileEmpty()
		{
			return m_cPdeViewProtocolEdit.IsFileEmpty();
		}
		public bool IsTxtSelected()
		{
			return m_cPdeViewProtocolEdit.IsTxtSelected();
		}
		public bool CanUndo_Text()
		{
			return m_cPdeViewProtocolEdit.CanUndo_Text();
		}
		/// <summary>
		/// Asks the child control directly, so this can differ from the flag that routes the edit
		/// commands.
		/// </summary>
		public bool IsProtocolEditorActive
		{
			get
			{
				return m_cPdeViewProtocolEdit.IsActive;
			}
		}
		public bool IsOutputPaneActive
		{
			get
			{
				return m_cPdeProtocolEditorOutput.IsActive;
			}
		}
		public bool IsOutputInfoPaneEmpty
		{
			get
			{
				return m_cPdeProtocolEditorOutput.IsEmpty();
			}
		}
		public void ActivateProtocolEditorPane()
		{
			m_cPdeViewProtocolEdit.ActivateProtocolEditorPane();
		}
		public void DeactivateProtocolEditPane()
		{
			m_cPdeViewProtocolEdit.DeactivateProtocolEditPane();
		}
		public void DeactivateOutputPane()
		{
			m_cPdeProtocolEditorOutput.DeactivateOutputPane();
		}
		public void SetMainFormObject(PdeMainForm p_pPdeMainForm)
		{
			m_cPdeViewProtocolEdit.SetMainFormObject(p_pPdeMainForm);
		}
		#region Event Handlers
		/// <summary>
		/// Runs after docking has positioned the splitter, so this replaces the constructor's
		/// designer value.
		/// </summary>
		private void PdeProtocolEditorPane_Load(object p_objSender, System.EventArgs p_objE)
		{
			m_nSplitterY = m_cPdeProtocolsplitter.Location.Y;
		}

		/// <summary>
		/// Stores the new edge so a later ShowHideOutputInfo(true) restores the size the user
		/// chose, then forwards the splitter's own sender and event args.
		/// </summary>
		private void m_cPdeProtocolsplitter_SplitterMoved(object p_objSender, System.Windows.Forms.SplitterEventArgs p_objE)
		{
			m_nSplitterY = m_cPdeProtocolsplitter.Location.Y;

			if (OnProtocolInfoViewResizeShow != null)
			{
				OnProtocolInfoViewResizeShow(p_objSender, p_objE);
			}
		}

		private void m_cPdeProtocolEditorOutput_OnErrorSelect(object p_objSender, System.EventArgs p_objEArg)
		{
			// The direct cast throws InvalidCastException if OnErrorSelect is raised with any
			// other EventArgs type.
			PdeCompileErrorEventArgs l_objE = (PdeCompileErrorEventArgs) p_objEArg;
			m_cPdeViewProtocolEdit.ErrorSelect(l_objE.ErrorFile, l_objE.LineNo);
		}

		private void m_cPdeViewProtocolEdit_Enter(object p_objSender, System.EventArgs p_objE)
		{
			// Entering either child clears the other flag, so the editor and the results pane are
			// never both routed to.
			m_bProtocolEditorActive	= true;
			m_bOutputInfoActive = false;

			if(OnProtocolEditorActivate != null)
			{
				OnProtocolEditorActivate(p_objSender, p_objE);
			}						
		}
		private void m_cPdeProtocolEditorOutput_Enter(object p_objSender, System.EventArgs p_objE)
		{
			m_bProtocolEditorActive	= false;
			m_bOutputInfoActive = true;

			if(OnOutputInfoActivate != null)
			{
				OnOutputInfoActivate(p_objSender, p_objE);
			}						
		}

		#endregion 

		#region Methods
		/// <summary>
		/// Relays the editor's close notification, keeping the original sender, so the main form
		/// needs to subscribe only to this pane.
		/// </summary>
		private void m_cPdeViewProtocolEdit_OnProtocolClose(object sender, EventArgs e)
		{
			if (OnProtocolClose != null)
			{
				OnProtocolClose(sender, e);
			}
		}
		#endregion

		#region Event Handling For Clipboard.
		/// <summary>
		/// All dialog-key handling goes to the shared editor-key routine, and the base
		/// implementation is not called; the return value tells WinForms whether the key was
		/// consumed.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			return PdeGlobals.ProcessEditorKey(keyData);
		}
		#endregion

		public event EventHandler OnProtocolClose;
	}
}
