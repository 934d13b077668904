/*
 * Shows a component's instruments and their setups as a two-level tree. The user can create, load,
 * delete, rename, cut, copy and paste setups, and each action is passed to the CmInstrument
 * objects of the CmComponentManager given to Initialize. Initialize must run before the dialog is
 * shown, because it fills both the tree and the file-path list that most handlers index by the
 * position of a top-level node. Toolbar buttons and context-menu items call the same private
 * worker methods. Changes of selection or focus then set which controls are enabled, based on the
 * node kind and whether the instrument is read-only. Window size and position live in static
 * fields, so a later instance reopens where the last one closed.
 */
namespace CommLib.Dialogs
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.Serialization;
	using System.Collections;
	using System.ComponentModel;
	using Zalrotor.LogicAnalyzer.TpiNet;

	using CommLib.Model;

	/// <summary>
	/// Modal setups manager built on CmImpalaDialog. Top-level tree nodes are instruments and their
	/// children are setup names; there is no deeper level.
	/// </summary>
	public class CmSetupsDlg : CommLib.Dialogs.CmImpalaDialog
	{
		private System.Windows.Forms.ImageList m_cSetupsToolbarImages;
		private System.Windows.Forms.ToolBar m_cSetupsToolbar;
		private System.Windows.Forms.ToolBarButton m_cNewSetupToolBtn;
		private System.Windows.Forms.ToolBarButton m_cLoadSetupToolBtn;
		private System.Windows.Forms.ToolBarButton m_cSeperator;
		private System.Windows.Forms.ToolBarButton m_cDeleteSetupToolBtn;
		private System.Windows.Forms.ToolBarButton m_cCutSetupToolBtn;
		private System.Windows.Forms.ToolBarButton m_cCopySetupToolBtn;
		private System.Windows.Forms.ToolBarButton m_cPasteSetupButton;
		private System.Windows.Forms.Button m_cClose;
		private System.Windows.Forms.Button m_cHelp;
		private System.Windows.Forms.ContextMenu m_cSetupsContextMenu;
		private System.Windows.Forms.MenuItem NewSetupMenu;
		private System.Windows.Forms.MenuItem LoadSetupMenu;
		private System.Windows.Forms.MenuItem CutMenu;
		private System.Windows.Forms.MenuItem CopyMenu;
		private System.Windows.Forms.MenuItem PasteMenu;
		private System.Windows.Forms.MenuItem DeleteSetupMenu;
		private System.Windows.Forms.MenuItem RenameSetupMenu;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem m_cSeperator1;
		/// <summary>
		/// Top-level node N here corresponds to entry N of m_aFilePaths, because Initialize adds
		/// both in the same order.
		/// </summary>
		protected System.Windows.Forms.TreeView m_cModuleSetupsTree;
		/// <summary>
		/// Name of the setup last cut or copied. Once it is non-empty, the Real* menu-state methods
		/// enable Paste.
		/// </summary>
		private string m_sClipBoardSetupName = "";
		/// <summary>
		/// Instrument node the clipboard setup came from. PasteSetup uses it as the source, and
		/// CutSetup, CopySetup and CloseDlg_Click use it to finish a pending cut.
		/// </summary>
		private System.Windows.Forms.TreeNode m_cPreviousTreeNode = null;
		/// <summary>
		/// True only while a cut is pending: the node is gone from the tree, but the setup still
		/// exists in the source instrument until it is pasted back into that same instrument (which
		/// clears this flag) or finished by a later cut, copy or close.
		/// </summary>
		private bool m_bClipBoard = false;
		private int m_nHelpID = 0;
		private int m_nLoadHelpID = 0;
		private CmComponentManager m_objComponentManager = null;
		private System.Windows.Forms.ToolTip m_objToolTip = new ToolTip();
		/// <summary>
		/// File path of each instrument, kept parallel to the top-level tree nodes. Lookups pass it
		/// beside the node name, and MouseMove shows it as the tooltip.
		/// </summary>
		private System.Collections.ArrayList m_aFilePaths = new ArrayList();
		/// <summary>
		/// Static, so it is shared by every instance. CloseDlg_Click stores the size and location
		/// here, and CmSetupsDlg_Load restores them from the second opening onward.
		/// </summary>
		private static System.Drawing.Size m_objSize;
		private static System.Drawing.Point m_objLocation;
		/// <summary>
		/// Cleared by the first Load, so the first instance keeps its designer size and location.
		/// </summary>
		private static bool m_bFirstTime = true;

		public CmSetupsDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Help topic used by Help_Click for this dialog.
		/// </summary>
		public int HelpID
		{
			set
			{
				m_nHelpID = value;
			}
		}

		/// <summary>
		/// Help topic handed on to CmLoadSetupDlg in LoadSetup.
		/// </summary>
		public int LoadHelpID
		{
			set
			{
				m_nLoadHelpID = value;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CmSetupsDlg));
			this.m_cClose = new System.Windows.Forms.Button();
			this.m_cHelp = new System.Windows.Forms.Button();
			this.m_cSetupsContextMenu = new System.Windows.Forms.ContextMenu();
			this.NewSetupMenu = new System.Windows.Forms.MenuItem();
			this.LoadSetupMenu = new System.Windows.Forms.MenuItem();
			this.m_cSeperator1 = new System.Windows.Forms.MenuItem();
			this.CutMenu = new System.Windows.Forms.MenuItem();
			this.CopyMenu = new System.Windows.Forms.MenuItem();
			this.PasteMenu = new System.Windows.Forms.MenuItem();
			this.DeleteSetupMenu = new System.Windows.Forms.MenuItem();
			this.RenameSetupMenu = new System.Windows.Forms.MenuItem();
			this.m_cSetupsToolbarImages = new System.Windows.Forms.ImageList(this.components);
			this.m_cSetupsToolbar = new System.Windows.Forms.ToolBar();
			this.m_cNewSetupToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cLoadSetupToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cSeperator = new System.Windows.Forms.ToolBarButton();
			this.m_cDeleteSetupToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cCutSetupToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cCopySetupToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cPasteSetupButton = new System.Windows.Forms.ToolBarButton();
			this.m_cModuleSetupsTree = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// m_cClose
			// 
			this.m_cClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.m_cClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cClose.Location = new System.Drawing.Point(27, 214);
			this.m_cClose.Name = "m_cClose";
			this.m_cClose.TabIndex = 3;
			this.m_cClose.Text = "&Close";
			this.m_cClose.Click += new System.EventHandler(this.CloseDlg_Click);
			this.m_cClose.Enter += new System.EventHandler(this.Close_Enter);
			// 
			// m_cHelp
			// 
			this.m_cHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_cHelp.Location = new System.Drawing.Point(221, 214);
			this.m_cHelp.Name = "m_cHelp";
			this.m_cHelp.TabIndex = 4;
			this.m_cHelp.Text = "&Help";
			this.m_cHelp.Click += new System.EventHandler(this.Help_Click);
			this.m_cHelp.Enter += new System.EventHandler(this.Help_Enter);
			// 
			// m_cSetupsContextMenu
			// 
			this.m_cSetupsContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.NewSetupMenu,
																								 this.LoadSetupMenu,
																								 this.m_cSeperator1,
																								 this.CutMenu,
																								 this.CopyMenu,
																								 this.PasteMenu,
																								 this.DeleteSetupMenu,
																								 this.RenameSetupMenu});
			// 
			// NewSetupMenu
			// 
			this.NewSetupMenu.Index = 0;
			this.NewSetupMenu.Shortcut = System.Windows.Forms.Shortcut.Ins;
			this.NewSetupMenu.Text = "&New Setup...";
			this.NewSetupMenu.Click += new System.EventHandler(this.NewSetupMenu_Click);
			// 
			// LoadSetupMenu
			// 
			this.LoadSetupMenu.Index = 1;
			this.LoadSetupMenu.Text = "&Load Setup...";
			this.LoadSetupMenu.Click += new System.EventHandler(this.LoadSetupMenu_Click);
			// 
			// m_cSeperator1
			// 
			this.m_cSeperator1.Index = 2;
			this.m_cSeperator1.Text = "-";
			// 
			// CutMenu
			// 
			this.CutMenu.Index = 3;
			this.CutMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.CutMenu.Text = "Cut";
			this.CutMenu.Click += new System.EventHandler(this.CutMenu_Click);
			// 
			// CopyMenu
			// 
			this.CopyMenu.Index = 4;
			this.CopyMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.CopyMenu.Text = "Copy";
			this.CopyMenu.Click += new System.EventHandler(this.CopyMenu_Click);
			// 
			// PasteMenu
			// 
			this.PasteMenu.Index = 5;
			this.PasteMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.PasteMenu.Text = "Paste";
			this.PasteMenu.Click += new System.EventHandler(this.PasteMenu_Click);
			// 
			// DeleteSetupMenu
			// 
			this.DeleteSetupMenu.Index = 6;
			this.DeleteSetupMenu.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.DeleteSetupMenu.Text = "Delete";
			this.DeleteSetupMenu.Click += new System.EventHandler(this.DeleteSetupMenu_Click);
			// 
			// RenameSetupMenu
			// 
			this.RenameSetupMenu.Index = 7;
			this.RenameSetupMenu.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.RenameSetupMenu.Text = "Rename";
			this.RenameSetupMenu.Click += new System.EventHandler(this.RenameSetupMenu_Click);
			// 
			// m_cSetupsToolbarImages
			// 
			this.m_cSetupsToolbarImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_cSetupsToolbarImages.ImageSize = new System.Drawing.Size(16, 16);
			this.m_cSetupsToolbarImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cSetupsToolbarImages.ImageStream")));
			this.m_cSetupsToolbarImages.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(206)));
			// 
			// m_cSetupsToolbar
			// 
			this.m_cSetupsToolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								this.m_cNewSetupToolBtn,
																								this.m_cLoadSetupToolBtn,
																								this.m_cSeperator,
																								this.m_cDeleteSetupToolBtn,
																								this.m_cCutSetupToolBtn,
																								this.m_cCopySetupToolBtn,
																								this.m_cPasteSetupButton});
			this.m_cSetupsToolbar.DropDownArrows = true;
			this.m_cSetupsToolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_cSetupsToolbar.ImageList = this.m_cSetupsToolbarImages;
			this.m_cSetupsToolbar.Name = "m_cSetupsToolbar";
			this.m_cSetupsToolbar.ShowToolTips = true;
			this.m_cSetupsToolbar.Size = new System.Drawing.Size(322, 25);
			this.m_cSetupsToolbar.TabIndex = 1;
			this.m_cSetupsToolbar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.m_cSetupsToolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.SetupsToolbar_ButtonClick);
			// 
			// m_cNewSetupToolBtn
			// 
			this.m_cNewSetupToolBtn.ImageIndex = 0;
			this.m_cNewSetupToolBtn.Text = "New";
			this.m_cNewSetupToolBtn.ToolTipText = "New Setup";
			// 
			// m_cLoadSetupToolBtn
			// 
			this.m_cLoadSetupToolBtn.ImageIndex = 1;
			this.m_cLoadSetupToolBtn.Text = "Load";
			this.m_cLoadSetupToolBtn.ToolTipText = "Load Setup";
			// 
			// m_cSeperator
			// 
			this.m_cSeperator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_cDeleteSetupToolBtn
			// 
			this.m_cDeleteSetupToolBtn.ImageIndex = 2;
			this.m_cDeleteSetupToolBtn.ToolTipText = "Delete";
			// 
			// m_cCutSetupToolBtn
			// 
			this.m_cCutSetupToolBtn.ImageIndex = 3;
			this.m_cCutSetupToolBtn.ToolTipText = "Cut";
			// 
			// m_cCopySetupToolBtn
			// 
			this.m_cCopySetupToolBtn.ImageIndex = 4;
			this.m_cCopySetupToolBtn.ToolTipText = "Copy";
			// 
			// m_cPasteSetupButton
			// 
			this.m_cPasteSetupButton.ImageIndex = 5;
			this.m_cPasteSetupButton.ToolTipText = "Paste";
			// 
			// m_cModuleSetupsTree
			// 
			this.m_cModuleSetupsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_cModuleSetupsTree.ContextMenu = this.m_cSetupsContextMenu;
			this.m_cModuleSetupsTree.ImageIndex = -1;
			this.m_cModuleSetupsTree.LabelEdit = true;
			this.m_cModuleSetupsTree.Location = new System.Drawing.Point(12, 32);
			this.m_cModuleSetupsTree.Name = "m_cModuleSetupsTree";
			this.m_cModuleSetupsTree.SelectedImageIndex = -1;
			this.m_cModuleSetupsTree.Size = new System.Drawing.Size(298, 173);
			this.m_cModuleSetupsTree.TabIndex = 2;
			this.m_cModuleSetupsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_cModuleSetupsTree_AfterSelect);
			this.m_cModuleSetupsTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.ModuleSetupsTree_AfterLabelEdit);
			this.m_cModuleSetupsTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_cModuleSetupsTree_MouseMove);
			this.m_cModuleSetupsTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_cModuleSetupsTree_MouseDown);
			this.m_cModuleSetupsTree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.m_cModuleSetupsTree_BeforeLabelEdit);
			this.m_cModuleSetupsTree.Enter += new System.EventHandler(this.ModuleSetupsTree_Enter);
			// 
			// CmSetupsDlg
			// 
			this.AcceptButton = this.m_cClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cClose;
			this.ClientSize = new System.Drawing.Size(322, 244);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cModuleSetupsTree,
																		  this.m_cSetupsToolbar,
																		  this.m_cHelp,
																		  this.m_cClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(319, 244);
			this.Name = "CmSetupsDlg";
			this.Text = "CmComponentSetups";
			this.Load += new System.EventHandler(this.CmSetupsDlg_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CmSetupsDlg_Closing);
			this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Finishes a pending cut by deleting the setup from its source instrument, then saves the
		/// window geometry for the next instance. Clicking Close runs this handler and then
		/// CmSetupsDlg_Closing, which calls it again. Because the flag is cleared after the first
		/// delete, the second pass does not delete anything.
		/// </summary>
		private void CloseDlg_Click(object sender, System.EventArgs e)
		{
			if( null != m_cPreviousTreeNode )
			{
				CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( m_cPreviousTreeNode.Text );

				if( m_bClipBoard == true )
				{
					objInstrument.DeleteSetup(m_sClipBoardSetupName);
					m_bClipBoard = false;
				}
			}

			// ClientSize is stored, not Size, because Load assigns ClientSize back.
			m_objSize = ClientSize;
			m_objLocation = Location;
		}

		/// <summary>
		/// Closing by the title bar or Escape ends up here too, so a pending cut is finished
		/// however the dialog is closed.
		/// </summary>
		private void CmSetupsDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CloseDlg_Click(sender, e);
		}

		/// <summary>
		/// Matches the clicked button by reference. The separator button matches no branch and does
		/// nothing.
		/// </summary>
		private void SetupsToolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if( e.Button == m_cNewSetupToolBtn )
			{
				NewSetup();
			}
			else if( e.Button == m_cLoadSetupToolBtn )
			{
				LoadSetup();
			}
			else if( e.Button == m_cDeleteSetupToolBtn )
			{
				DeleteSetup();
			}
			else if( e.Button == m_cCutSetupToolBtn )
			{
				CutSetup();
			}
			else if( e.Button == m_cCopySetupToolBtn )
			{
				CopySetup();
			}
			else if( e.Button == m_cPasteSetupButton )
			{
				PasteSetup();
			}
		}

		private void NewSetupMenu_Click(object sender, System.EventArgs e)
		{
			NewSetup();
		}

		private void LoadSetupMenu_Click(object sender, System.EventArgs e)
		{
			LoadSetup();
		}

		private void CutMenu_Click(object sender, System.EventArgs e)
		{
			CutSetup();
		}

		private void CopyMenu_Click(object sender, System.EventArgs e)
		{
			CopySetup();
		}

		private void PasteMenu_Click(object sender, System.EventArgs e)
		{
			PasteSetup();
		}

		private void DeleteSetupMenu_Click(object sender, System.EventArgs e)
		{
			DeleteSetup();
		}

		/// <summary>
		/// Starts an in-place edit. BeforeLabelEdit and AfterLabelEdit then handle validation and
		/// the actual rename.
		/// </summary>
		private void RenameSetupMenu_Click(object sender, System.EventArgs e)
		{
			m_cModuleSetupsTree.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// Builds the tree and m_aFilePaths from the instrument manager in index order. This must
		/// be called once, before the dialog is shown; a second call would append duplicate nodes
		/// and paths.
		/// </summary>
		public void Initialize(CmComponentManager p_objComponentManager)
		{
			m_objComponentManager = p_objComponentManager;

			// get the information from the module manager
			CmInstrumentManager objInstrumentManager = m_objComponentManager.InstrumentManager;
			
			CmInstrument objInstrument;
			int nInstrumentCount = objInstrumentManager.InstrumentCount;
			for (int i=0; i < nInstrumentCount; i++)
			{
				objInstrument = objInstrumentManager.GetInstrument(i);
				m_aFilePaths.Add(objInstrument.FilePath);

				string sInstrument;

				// Read-only instruments are labelled "FileName: InstrumentName".
				// GetInstrumentNameFromNode removes that prefix again wherever an instrument is
				// looked up by name.
				if (objInstrument.ReadOnly)
				{
					sInstrument = objInstrument.FileName + ": " + objInstrument.InstrumentName;
				}
				else
				{
					sInstrument = objInstrument.InstrumentName;
				}
				TreeNode objInstrumentNode = new TreeNode(sInstrument);
				m_cModuleSetupsTree.Nodes.Add(objInstrumentNode);

				ArrayList aInstrumentSetupList;
				objInstrument.GetSetupList(out aInstrumentSetupList);

				int nSetupCount = aInstrumentSetupList.Count;
				for (int j=0; j < nSetupCount; j++)
				{
					objInstrumentNode.Nodes.Add((string)aInstrumentSetupList[j]);
				}
				
				// Runs on every pass of the loop but always expands only the first instrument
				// node.
				m_cModuleSetupsTree.Nodes[0].Expand();
			}
		}

		/// <summary>
		/// Opens CmNewSetupDlg with the selected instrument (or the parent of the selected setup)
		/// preselected. On OK, the new setup is added to whichever instrument the user finally
		/// chose in that dialog. The node is then added under the top-level node whose text equals
		/// that instrument name exactly, and selected.
		/// </summary>
		private void NewSetup()
		{
			TreeNode objSetupNode = null;
			TreeNode objInstrumentNode = null;

			CmNewSetupDlg objNewSetupDlg = new CmNewSetupDlg(m_objComponentManager.ComponentName, m_objComponentManager.InstrumentManager);
			if (m_cModuleSetupsTree.SelectedNode.Parent == null)
			{
				objInstrumentNode = m_cModuleSetupsTree.SelectedNode;
			}
			else
			{
				objInstrumentNode = m_cModuleSetupsTree.SelectedNode.Parent;
			}

			CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( objInstrumentNode.Text );
			objNewSetupDlg.SelectInstrument(objInstrument.InstrumentName);

			if (objNewSetupDlg.ShowDialog() == DialogResult.OK)
			{
				// Repaints the area the closed modal dialog uncovered before the instrument work
				// starts.
				Update();
	
				objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( objNewSetupDlg.Instrument );
				objInstrument.AddNewSetup( objNewSetupDlg.SetupName, objNewSetupDlg.SetupDescription );

				string sName = objNewSetupDlg.SetupName;
					
				objSetupNode = new TreeNode(sName);

				for (int i=0; i < m_cModuleSetupsTree.Nodes.Count; i++)
				{
					if (m_cModuleSetupsTree.Nodes[i].Text == objNewSetupDlg.Instrument)
					{
						objInstrumentNode = m_cModuleSetupsTree.Nodes[i];
						objInstrumentNode.Nodes.Add(objSetupNode);

						m_cModuleSetupsTree.SelectedNode = objSetupNode;
						break;
					}
				}
			}
		}

        /// <summary>
        /// Asks the component manager to read the saved-info object for the chosen file. The caller
        /// treats null as "nothing to load".
        /// </summary>
        private void GetSavedInfoObject(string p_sFileName, ref PlugInSavedInfo p_objSavedInfo)
        {
            m_objComponentManager.GetSerializationInfo(p_sFileName, ref p_objSavedInfo);
        }

		/// <summary>
		/// Removes everything up to the last dash plus the one character after it. For example,
		/// "Scope - Setup1" has its last dash at index 6, so index becomes 7 and Remove(0, 8)
		/// leaves "Setup1". The entry is therefore expected in "instrument - setup" form with a
		/// single space after the dash.
		/// </summary>
		private string GetSetupName(string p_sInstrumentAndSetupName)
		{
            string setupName = "";
            int index = 0;
            string bareSetupName = "";

            setupName = p_sInstrumentAndSetupName;

            index = setupName.LastIndexOf("-") + 1;
            bareSetupName = setupName.Remove(0, index + 1);

            return bareSetupName;
		}

		/// <summary>
		/// Loads setups from a file through CmLoadSetupDlg. If an instrument node is selected, the
		/// dialog runs in MULTIPLE mode and every chosen setup is added under a unique name. If a
		/// setup node is selected, it runs in SINGLE mode and the chosen setup replaces the
		/// selected one. The load dialog reports success as DialogResult.Yes, not OK.
		/// </summary>
		private void LoadSetup()
		{
		
			TreeNode objInstrumentNode = null;
			TreeNode objSetupNode = m_cModuleSetupsTree.SelectedNode;

			if (objSetupNode == null)
				return;


			CmLoadSetupDlg objLoadSetupDlg = new CmLoadSetupDlg();	
			objLoadSetupDlg.Initialize(m_objComponentManager);
			objLoadSetupDlg.HelpID = m_nLoadHelpID;

			if (m_cModuleSetupsTree.SelectedNode.Parent == null)
			{
				objInstrumentNode = m_cModuleSetupsTree.SelectedNode;
			}
			else
			{
				objInstrumentNode = m_cModuleSetupsTree.SelectedNode.Parent;
			}

			CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( objInstrumentNode.Text );

			// A top-level node means the user is loading into the instrument as a whole, so
			// several setups may be picked.
			if (objSetupNode.Parent == null)
			{
				objLoadSetupDlg.Text = "Load " + m_objComponentManager.ComponentName + " Setup - " + objSetupNode.Text;

				objLoadSetupDlg.SetupSelectionMode = CmLoadSetupDlg.SetupSelectionType.MULTIPLE;	// choose multiple instr setups
				objLoadSetupDlg.Instrument = objInstrument;
			}
			else
			{
				objLoadSetupDlg.Text = "Load " + m_objComponentManager.ComponentName + " Setup - " + objSetupNode.Parent.Text + " - " + objSetupNode.Text;

				objLoadSetupDlg.SetupSelectionMode = CmLoadSetupDlg.SetupSelectionType.SINGLE;
				objLoadSetupDlg.Instrument = objInstrument;
			}

			if (objLoadSetupDlg.ShowDialog() == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;
				Update();

				TreeNode objInstrNode = null;
				TreeNode objNewSetupNode = null;
				TreeNode objSetNode = null;
				ArrayList aInstrumentSetups = null;
				string sInstrumentAndSetupName = "";
				string sBareSetupName = "";
				string sNewName = "";
				int nCount = 0;
				string sSetupName = "";
			    PlugInSavedInfo objPlugInSavedInfo = null;
				SerializationInfo objInfo = null;
				string sIndex = "";

				objInstrNode = objSetupNode.Parent;
				GetSavedInfoObject(objLoadSetupDlg.FileName, ref objPlugInSavedInfo);
				if(objPlugInSavedInfo == null)
					return;

				objInfo = objPlugInSavedInfo.Info;
				if(objInfo == null)
					return;


				// With no parent, the selected node is the instrument itself, which is the
				// MULTIPLE case set up above.
				if ( objInstrNode == null ) // load from the top heading (multiple setups load)
				{
					aInstrumentSetups = objLoadSetupDlg.SetupsSelected;

					// data management
					int nNumberOfSetupsSelected = aInstrumentSetups.Count;
					for (int i=0; i < nNumberOfSetupsSelected; i++)
					{
						sInstrumentAndSetupName = aInstrumentSetups[i].ToString();
						sBareSetupName = GetSetupName( sInstrumentAndSetupName );

						sSetupName = sBareSetupName;
						nCount = 0;
						// Appends 1, 2, ... until the name is free. For example, if "Default" and
						// "Default1" exist, the loop gives "Default2". nCount is reset for each
						// entry so every name starts its own numbering.
						while (objInstrument.IsSetupPresent(sSetupName)==true)
						{
							nCount ++;
							sSetupName = sBareSetupName + nCount.ToString();
						}

						// get the index from the file information to make sure the Setup is from the same component...
						m_objComponentManager.GetInstrumentSetupIndex(objInfo, sInstrumentAndSetupName, ref sIndex);

					   // the Info object is being passed in here, however the index from the GetInstrumentSetupIndex call may be "", if
						// this is a locked LAM file.  This serial number doesn't matter however...
						objSetupNode.Nodes.Add(sSetupName);
						// Adds the setup from the file's serialization info under the unique name.
						// The tree node was already added just above.
						objInstrument.AddSetup(objInfo, sIndex, sSetupName);					

					}
					objInfo = null;

					objPlugInSavedInfo.Dispose();
				}
				else
				{
					aInstrumentSetups = objLoadSetupDlg.SetupsSelected;

					// data management
					int nNumberOfSetupsSelected = aInstrumentSetups.Count;
					for (int i=0; i < nNumberOfSetupsSelected; i++)
					{
						sInstrumentAndSetupName = aInstrumentSetups[i].ToString();
						sBareSetupName = GetSetupName( sInstrumentAndSetupName );

						sNewName = sBareSetupName;
						while (objInstrument.IsSetupPresent(sNewName)==true)
						{
							nCount ++;
							sNewName = sBareSetupName + nCount.ToString();
						}

						// get the index from the file information to make sure the Setup is from the same component...
						m_objComponentManager.GetInstrumentSetupIndex(objInfo, sInstrumentAndSetupName, ref sIndex);

						// Loading a setup with the same name as the one being replaced keeps that
						// name, even though the uniqueness loop above found it taken, because the
						// old setup is being overwritten.
						if (sBareSetupName == m_cModuleSetupsTree.SelectedNode.Text)	// replacing selected setup with setup of same name from file
						{
							sNewName = sBareSetupName;
						}

						// the Info object is being passed in here, however the index from the GetInstrumentSetupIndex call may be "", if
						// this is a locked LAM file.  This serial number doesn't matter however...
						objInstrument.ReplaceSetup(objInfo, sIndex, m_cModuleSetupsTree.SelectedNode.Text, sNewName); // SetupsSelected[i] is where the file is loaded from
						// Relabels the replaced node so the tree matches the instrument's new
						// setup name.
						m_cModuleSetupsTree.SelectedNode.Text = sNewName;

						objInfo = null;
						objPlugInSavedInfo.Dispose();
					}
				}
				Cursor.Current = Cursors.Default;
			}
		}

		// If Rename is done only to the setup, then this function is used
		private void RenameSetup(string p_sInstrument, string p_sOldSetup, string p_sNewSetup)
		{
			string sInstrument = "";
			string sOldName = "";
			string sNewName = "";

			sInstrument = p_sInstrument;
			sNewName	= p_sNewSetup;
			sOldName = p_sOldSetup;

			CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( sInstrument );
			if (objInstrument == null)
				return;

			if(sNewName == null)
				return;

			objInstrument.RenameSetup( sOldName, sNewName );
		}

		/// <summary>
		/// Deletes the selected setup after a Yes/No confirmation. The guard comparing the setup
		/// text to the instrument text keeps the method from acting when an instrument name is
		/// passed through as a setup name.
		/// </summary>
		private void DeleteSetup()
		{
			// Just remove it
			string sInstrument = "";
			string sSetup = "";

			sInstrument = m_cModuleSetupsTree.SelectedNode.Parent.Text;

			if (sInstrument == null)
				return;

			CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( sInstrument );
			if (objInstrument == null)
				return;

			sSetup = m_cModuleSetupsTree.SelectedNode.Text;

			if (sSetup == sInstrument)
				return;

			if (CmErrorManager.Show( CmErrorManager.ErrorType.MSG_DELETE_SETUP, m_objComponentManager.ComponentName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 ) == DialogResult.Yes)
			{
				objInstrument.DeleteSetup(sSetup);
		
				m_cModuleSetupsTree.SelectedNode.Remove();
			}
			// Checked on whatever node is selected after the removal. If it is now its
			// instrument's only setup, Delete and Cut are disabled so every instrument keeps at
			// least one setup.
			if (IsLastSetup() == true)
			{
				m_cDeleteSetupToolBtn.Enabled = false;
				DeleteSetupMenu.Enabled = false;
				m_cCutSetupToolBtn.Enabled = false;
				CutMenu.Enabled = false;
			}
		}

		/// <summary>
		/// Cuts the selected setup: the tree node is removed at once, but the instrument keeps the
		/// setup until the cut is finished elsewhere. A previous pending cut is finished first,
		/// because the clipboard holds only one name.
		/// </summary>
		private void CutSetup()
		{
			string sInstrument = "";

			sInstrument = m_cModuleSetupsTree.SelectedNode.Parent.Text;

			if (sInstrument == null)
				return;

			CmInstrument objInst;

			if (m_cPreviousTreeNode != null)
			{
				objInst = m_objComponentManager.InstrumentManager.GetInstrument( m_cPreviousTreeNode.Text );
				if (m_bClipBoard == true)
				{
					objInst.DeleteSetup(m_sClipBoardSetupName);
				}
			}

			CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( sInstrument );

			m_sClipBoardSetupName = m_cModuleSetupsTree.SelectedNode.Text;
			m_bClipBoard = true;

			
			// Paste is enabled according to whether the source instrument is read-only.
			if (objInstrument.ReadOnly)
			{
				m_cPasteSetupButton.Enabled = false;
				PasteMenu.Enabled = false;
			}
			else
			{
				m_cPasteSetupButton.Enabled = true;
				PasteMenu.Enabled = true;				
			}


			// The parent must be saved before Remove, because a removed node has no parent.
			m_cPreviousTreeNode = m_cModuleSetupsTree.SelectedNode.Parent;
			m_cModuleSetupsTree.SelectedNode.Remove();

			if (IsLastSetup() == true)
			{
				m_cDeleteSetupToolBtn.Enabled = false;
				DeleteSetupMenu.Enabled = false;
				m_cCutSetupToolBtn.Enabled = false;
				CutMenu.Enabled = false;
			}
		}

		/// <summary>
		/// Removes the "FileName: " prefix that Initialize adds to read-only instrument labels. For
		/// example, in "a.xyz: Scope" the ":" is at 5, nIndex becomes 7, and "Scope" is returned.
		/// Labels without ":" are returned unchanged.
		/// </summary>
		private string GetInstrumentNameFromNode(string p_sInstrumentName)
		{
			string sInst;
			int nIndex = 0;

			sInst = p_sInstrumentName;
			nIndex = sInst.IndexOf( ":" );
			if (nIndex == -1)
				return sInst;

			nIndex += 2;

			sInst = sInst.Remove( 0, nIndex);

			return sInst;
		}

		/// <summary>
		/// Copies the selected setup to the clipboard. A previous pending cut is finished first.
		/// m_bClipBoard is set to false, so a later paste duplicates the setup instead of moving
		/// it.
		/// </summary>
		private void CopySetup()
		{
			string sInstrument = "";

			sInstrument = m_cModuleSetupsTree.SelectedNode.Parent.Text;

			if (sInstrument == null)
				return;

			CmInstrument objInst;

			if (m_cPreviousTreeNode != null)
			{
				// The instrument is looked up by its unprefixed name plus the file path stored at
				// the node's position, which tells apart instruments with the same name from
				// different files.
				objInst = m_objComponentManager.InstrumentManager.GetInstrument( GetInstrumentNameFromNode( m_cPreviousTreeNode.Text ), m_aFilePaths[m_cPreviousTreeNode.Index].ToString() );

				if (m_bClipBoard == true)
				{
					objInst.DeleteSetup(m_sClipBoardSetupName);
				}
			}

			CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( GetInstrumentNameFromNode( sInstrument ), m_aFilePaths[m_cModuleSetupsTree.SelectedNode.Parent.Index].ToString());

			m_sClipBoardSetupName = m_cModuleSetupsTree.SelectedNode.Text;
			m_bClipBoard = false;

			
			if (objInstrument.ReadOnly)
			{
				m_cPasteSetupButton.Enabled = false;
				PasteMenu.Enabled = false;
			}
			else
			{
				m_cPasteSetupButton.Enabled = true;
				PasteMenu.Enabled = true;				
			}

			
			m_cPreviousTreeNode = m_cModuleSetupsTree.SelectedNode.Parent;
		}

		/// <summary>
		/// Pastes the clipboard setup into the selected instrument (or the selected setup's
		/// instrument). Pasting a cut back into its own instrument only restores the tree node.
		/// Otherwise the instruments must be compatible, and the setup is copied under a unique
		/// name. A cut pasted elsewhere stays flagged, so its source copy is deleted on a later cut
		/// or copy or on close, which completes the move.
		/// </summary>
		private void PasteSetup()
		{
			int nValue = 0;
			string sSetup;
			string sInstrument;
			TreeNode objInstrumentNode;
			TreeNode objSetupNode = null;
			int nLength = 0;
			int nIndex;


			CmInstrumentManager objInstMgr = m_objComponentManager.InstrumentManager;

			objSetupNode = m_cModuleSetupsTree.SelectedNode;
			if (objSetupNode == null)
				return;

			if (objSetupNode.Parent == null)
			{
				objInstrumentNode = m_cModuleSetupsTree.SelectedNode;
			}
			else
			{
				objInstrumentNode = m_cModuleSetupsTree.SelectedNode.Parent;
			}

			CmInstrument objNewInstrument = m_objComponentManager.InstrumentManager.GetInstrument( objInstrumentNode.Text );

			nLength = m_cPreviousTreeNode.Text.Length;
			nIndex = m_cPreviousTreeNode.Text.IndexOf( ":" );
			if (nIndex == -1)
			{
				sInstrument = m_cPreviousTreeNode.Text;
			}
			else
			{
				// Skips ": " after the file-name prefix, the same rule GetInstrumentNameFromNode
				// uses.
				sInstrument = m_cPreviousTreeNode.Text.Substring( nIndex + 2 ); 
			}

			CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( sInstrument, m_aFilePaths [m_cPreviousTreeNode.Index].ToString()); 


			// This case determines if we are pasting a cut setup back into the same instrument
			if ((objInstrumentNode.Text == m_cPreviousTreeNode.Text) && (m_bClipBoard == true))
			{
				m_bClipBoard = false;
				objInstrumentNode.Expand();
				if (m_cModuleSetupsTree.SelectedNode.Parent == null)
				{
					m_cModuleSetupsTree.SelectedNode.Nodes.Add(m_sClipBoardSetupName);
				}
				else
				{
					m_cModuleSetupsTree.SelectedNode.Parent.Nodes.Add(m_sClipBoardSetupName);
				}

				return;
			}
				

			// The target instrument must be compatible with the source instrument
				
            if (!objInstMgr.IsIdentical(m_cPreviousTreeNode.Text, m_aFilePaths[m_cPreviousTreeNode.Index].ToString(), m_cPreviousTreeNode.Index, objInstrumentNode.Text))
            {
				objInstrumentNode.Expand();

				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_MODULE_INCOMPATIBLE, m_objComponentManager.ComponentName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return;

            }

			Cursor.Current = Cursors.WaitCursor;
			sSetup = m_sClipBoardSetupName;
			// Same suffix rule as LoadSetup: "Default" becomes "Default1", then "Default2", until
			// the name is free in the target.
			while (objNewInstrument.IsSetupPresent(sSetup) == true)
			{
				nValue++;
				sSetup = m_sClipBoardSetupName + nValue.ToString();
			}
			objInstrumentNode.Expand();

			// The clipboard name is still the setup's name in the source instrument, and sSetup is
			// the name it takes in the target.
			objNewInstrument.CopySetup( objInstrument, m_sClipBoardSetupName, sSetup);

			TreeNode objNode = null;

			objNode = new TreeNode( sSetup );
			objInstrumentNode.Nodes.Add(objNode);
			m_cModuleSetupsTree.SelectedNode = objNode;

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Restores the geometry from the previous instance, then selects the tree and its first
		/// setup. This selection raises AfterSelect, which sets the initial enabled state of the
		/// toolbar and menu.
		/// </summary>
		private void CmSetupsDlg_Load(object sender, System.EventArgs e)
		{
			if (m_bFirstTime == false)
			{
				ClientSize = m_objSize;
				Location = m_objLocation;
			}
			m_bFirstTime = false;

			Text = m_objComponentManager.ComponentName + " Setups";

			m_cModuleSetupsTree.Select();

			// An empty tree has no node to expand or select, so the method stops here.
			if(m_cModuleSetupsTree.Nodes.Count == 0)
				return;

			m_cModuleSetupsTree.Nodes[0].Expand();		

			m_cModuleSetupsTree.SelectedNode = m_cModuleSetupsTree.Nodes[0].Nodes[0];
		}

		private void Help_Click(object sender, System.EventArgs e)
		{
			m_objComponentManager.PlugInSupport.ShowHelpTopic( m_nHelpID, "");
		}

		/// <summary>
		/// Validates an in-place rename and applies it. Any edit of an instrument node, a name the
		/// instrument already has, or an empty or blank label is cancelled and the old text is
		/// kept.
		/// </summary>
		private void ModuleSetupsTree_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			TreeNode objParentNode = null;
			TreeNode objSetupNode = null;

			objParentNode = m_cModuleSetupsTree.SelectedNode.Parent;
			// Restores the Del shortcut that BeforeLabelEdit removed, so Del again deletes setups
			// once editing ends.
			DeleteSetupMenu.Shortcut = System.Windows.Forms.Shortcut.Del;

			if (objParentNode == null)
			{
				e.CancelEdit = true;
				return;
			}
			objSetupNode = m_cModuleSetupsTree.SelectedNode;

			CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( objSetupNode.Parent.Text );

			// e.Label is null when the user ends the edit without changing the text. IsValidString
			// accepts null, and RenameSetup then returns without renaming.
			if (objInstrument.IsSetupPresent(e.Label) == true)
			{
				e.CancelEdit = true;
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_RENAME_SETUP, m_objComponentManager.ComponentName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}

			if (IsValidString(e.Label) == false)
			{
				e.CancelEdit = true;
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_TYPE_A_NAME, m_objComponentManager.ComponentName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}

			e.CancelEdit = false;
			RenameSetup(objSetupNode.Parent.Text, e.Node.Text, e.Label);			
		}
        /// <summary>
        /// Returns false only for an empty string or one made of whitespace. Null returns true.
        /// </summary>
        public bool IsValidString(string p_sString)
        {
            if (null == p_sString)
                return true;

            string sTemp = p_sString.Trim();

            if (p_sString == "")
                return false;

            if (sTemp == "")
                return false;

            return true;
        }

		/// <summary>
		/// Sets the tree's label editing and the toolbar and menu state for the new selection,
		/// using three node kinds (instrument, only setup, other setup), each split by whether the
		/// instrument is read-only.
		/// </summary>
		private void m_cModuleSetupsTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		
			TreeNode objParentNode = null;
			TreeNode objSetupNode = null;
			CmInstrument objInstrument = null;
			
			objParentNode = m_cModuleSetupsTree.SelectedNode.Parent;

			CmInstrumentManager objInstrumentManager = m_objComponentManager.InstrumentManager;

			if (objParentNode == null)
			{
				
				objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( GetInstrumentNameFromNode( m_cModuleSetupsTree.SelectedNode.Text), m_aFilePaths[m_cModuleSetupsTree.SelectedNode.Index].ToString() );
				
				if (objInstrument.ReadOnly == true)
				{
					VirtualInstrumentContextMenu();
				}
				else
				{
					RealInstrumentContextMenu();
				}

				return;
			}

			objSetupNode = m_cModuleSetupsTree.SelectedNode;
			objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( GetInstrumentNameFromNode(objSetupNode.Parent.Text), m_aFilePaths[objSetupNode.Parent.Index].ToString() );

			if (IsLastSetup() == true)
			{
				if (objInstrument.ReadOnly == true)
				{
					VirtualLastSetupContextMenu();
				}
				else
				{
					RealLastSetupContextMenu();
				}
				
				return;
			}

			if (objInstrument.ReadOnly == true)
			{
				VirtualSetupContextMenu();
			}
			else 
			{
				RealSetupContextMenu();
			}
		}

		/// <summary>
		/// Writable instrument node: New and Load are allowed, Cut, Copy, Delete and Rename are
		/// not, and Paste depends on the clipboard.
		/// </summary>
		private void RealInstrumentContextMenu()
		{
			m_cModuleSetupsTree.LabelEdit = false;
			m_cNewSetupToolBtn.Enabled = true;
			m_cLoadSetupToolBtn.Enabled = true;
			m_cCopySetupToolBtn.Enabled = false;
			m_cCutSetupToolBtn.Enabled = false;
			m_cDeleteSetupToolBtn.Enabled = false;

			NewSetupMenu.Enabled = true;
			LoadSetupMenu.Enabled = true;
			CutMenu.Enabled = false;
			CopyMenu.Enabled = false;

			if (m_sClipBoardSetupName != "")
			{
				PasteMenu.Enabled = true;
				m_cPasteSetupButton.Enabled = true;
			}
			else if (m_sClipBoardSetupName != "")
			{
				PasteMenu.Enabled = true;
				m_cPasteSetupButton.Enabled = true;
			}
			else
			{
				PasteMenu.Enabled = false;
				m_cPasteSetupButton.Enabled = false;
			}

			DeleteSetupMenu.Enabled = false;
			RenameSetupMenu.Enabled = false;
		}

		/// <summary>
		/// Read-only instrument node: every action is disabled.
		/// </summary>
		private void VirtualInstrumentContextMenu()
		{
			m_cModuleSetupsTree.LabelEdit = false;
			m_cNewSetupToolBtn.Enabled = false;
			m_cLoadSetupToolBtn.Enabled = false;
			m_cCopySetupToolBtn.Enabled = false;
			m_cCutSetupToolBtn.Enabled = false;
			m_cPasteSetupButton.Enabled = false;
			m_cDeleteSetupToolBtn.Enabled = false;

			NewSetupMenu.Enabled = false;
			LoadSetupMenu.Enabled = false;
			CutMenu.Enabled = false;
			CopyMenu.Enabled = false;
			PasteMenu.Enabled=false;
			DeleteSetupMenu.Enabled = false;
			RenameSetupMenu.Enabled = false;
		}

		/// <summary>
		/// Only setup of a writable instrument: Cut and Delete are disabled so the instrument is
		/// never left with no setups, while Copy and Rename stay available.
		/// </summary>
		private void RealLastSetupContextMenu()
		{
			m_cModuleSetupsTree.LabelEdit = true;
			m_cNewSetupToolBtn.Enabled = true;
			m_cLoadSetupToolBtn.Enabled = true;
			m_cCopySetupToolBtn.Enabled = true;
			m_cCutSetupToolBtn.Enabled = false;
			m_cDeleteSetupToolBtn.Enabled = false;

			NewSetupMenu.Enabled = true;
			LoadSetupMenu.Enabled = true;
			CutMenu.Enabled = false;
			CopyMenu.Enabled = true;

			if (m_sClipBoardSetupName != "")
			{
				PasteMenu.Enabled = true;
				m_cPasteSetupButton.Enabled = true;
			}
			else if (m_sClipBoardSetupName != "")
			{
				PasteMenu.Enabled = true;
				m_cPasteSetupButton.Enabled = true;
			}
			else
			{
				PasteMenu.Enabled = false;
				m_cPasteSetupButton.Enabled = false;
			}

			DeleteSetupMenu.Enabled = false;
			RenameSetupMenu.Enabled = true;
		}

		/// <summary>
		/// Only setup of a read-only instrument: only Copy is allowed. This gives the same state as
		/// VirtualSetupContextMenu.
		/// </summary>
		private void VirtualLastSetupContextMenu()
		{
			m_cModuleSetupsTree.LabelEdit = false;
			m_cNewSetupToolBtn.Enabled = false;
			m_cLoadSetupToolBtn.Enabled = false;
			m_cCopySetupToolBtn.Enabled = true;
			m_cCutSetupToolBtn.Enabled = false;
			m_cPasteSetupButton.Enabled = false;
			m_cDeleteSetupToolBtn.Enabled = false;

			NewSetupMenu.Enabled = false;
			LoadSetupMenu.Enabled = false;
			CutMenu.Enabled = false;
			CopyMenu.Enabled = true;
			PasteMenu.Enabled = false;

			DeleteSetupMenu.Enabled = false;
			RenameSetupMenu.Enabled = false;
		}

		/// <summary>
		/// Ordinary setup of a writable instrument: every action is enabled except Paste, which
		/// depends on the clipboard.
		/// </summary>
		private void RealSetupContextMenu()
		{
			m_cModuleSetupsTree.LabelEdit = true;
			m_cNewSetupToolBtn.Enabled = true;
			m_cLoadSetupToolBtn.Enabled = true;
			m_cCopySetupToolBtn.Enabled = true;
			m_cCutSetupToolBtn.Enabled = true;
			m_cDeleteSetupToolBtn.Enabled = true;

			NewSetupMenu.Enabled = true;
			LoadSetupMenu.Enabled = true;
			CutMenu.Enabled = true;
			CopyMenu.Enabled = true;
			if (m_sClipBoardSetupName != "")
			{
				PasteMenu.Enabled = true;
				m_cPasteSetupButton.Enabled = true;
			}
			else if (m_sClipBoardSetupName != "")
			{
				PasteMenu.Enabled = true;
				m_cPasteSetupButton.Enabled = true;
			}
			else
			{
				PasteMenu.Enabled = false;
				m_cPasteSetupButton.Enabled = false;
			}
			DeleteSetupMenu.Enabled = true;
			RenameSetupMenu.Enabled = true;
		}

		/// <summary>
		/// Setup of a read-only instrument: only Copy is allowed, so setups can be taken out of a
		/// read-only instrument but not changed inside it.
		/// </summary>
		private void VirtualSetupContextMenu()
		{
			m_cModuleSetupsTree.LabelEdit = false;
			m_cNewSetupToolBtn.Enabled = false;
			m_cLoadSetupToolBtn.Enabled = false;
			m_cCopySetupToolBtn.Enabled = true;
			m_cCutSetupToolBtn.Enabled = false;
			m_cPasteSetupButton.Enabled = false;
			m_cDeleteSetupToolBtn.Enabled = false;


			NewSetupMenu.Enabled = false;
			LoadSetupMenu.Enabled = false;
			CutMenu.Enabled = false;
			CopyMenu.Enabled = true;
			PasteMenu.Enabled = false;

			DeleteSetupMenu.Enabled = false;
			RenameSetupMenu.Enabled = false;
		}

		/// <summary>
		/// True only when a setup node is selected and it is its parent's single child. An
		/// instrument node always gives false.
		/// </summary>
		private bool IsLastSetup()
		{
			TreeNode objParentNode = null;
			TreeNode objCurrentNode = null;
			int nSetupCount = 0;
			
			objParentNode = m_cModuleSetupsTree.SelectedNode.Parent;
			
			if (objParentNode != null)
			{
				objCurrentNode = m_cModuleSetupsTree.SelectedNode;

				nSetupCount = objParentNode.Nodes.Count;
				if (nSetupCount == 1)
				{
					return true;
				}
				
				return false;
			}
			
			return false;
		}

		/// <summary>
		/// The argument is assigned straight to Enabled, so false disables every action and true
		/// enables every action.
		/// </summary>
		private void DisableAllControls(bool p_bDisable)
		{
			m_cNewSetupToolBtn.Enabled = p_bDisable;
			m_cLoadSetupToolBtn.Enabled = p_bDisable;
			m_cDeleteSetupToolBtn.Enabled = p_bDisable;
			m_cCutSetupToolBtn.Enabled = p_bDisable;
			m_cCopySetupToolBtn.Enabled = p_bDisable;
			m_cPasteSetupButton.Enabled = p_bDisable;

			NewSetupMenu.Enabled = p_bDisable;
			LoadSetupMenu.Enabled = p_bDisable;
			CutMenu.Enabled = p_bDisable;
			CopyMenu.Enabled = p_bDisable;
			PasteMenu.Enabled = p_bDisable;
			RenameSetupMenu.Enabled = p_bDisable;
			DeleteSetupMenu.Enabled = p_bDisable;
		}

		/// <summary>
		/// A right-click selects the node under the pointer, so the context menu acts on it. A
		/// click on empty space selects nothing and disables all actions.
		/// </summary>
		private void m_cModuleSetupsTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				m_cModuleSetupsTree.SelectedNode = m_cModuleSetupsTree.GetNodeAt(new Point(e.X, e.Y));
				TreeNode objNodeAt = m_cModuleSetupsTree.SelectedNode;
				if (objNodeAt == null)
					DisableAllControls(false);
			}
		}

		/// <summary>
		/// When focus moves to Close or Help, the tree-based actions are disabled.
		/// </summary>
		private void Close_Enter(object sender, System.EventArgs e)
		{
			DisableAllControls(false);
		}

		private void Help_Enter(object sender, System.EventArgs e)
		{
			DisableAllControls(false);
		}

		/// <summary>
		/// Recomputes the enabled state when the tree gets focus again, undoing the disabling done
		/// by Close_Enter, Help_Enter or an empty right-click. The rules match AfterSelect.
		/// </summary>
		private void ModuleSetupsTree_Enter(object sender, System.EventArgs e)
		{
			CmInstrument objInstrument = null;

			if (m_cModuleSetupsTree.Nodes.Count == 0)
			{
				DisableAllControls(false);
			}
			else
			{
				DisableAllControls(true);
			}

			TreeNode objSelectedNode = m_cModuleSetupsTree.SelectedNode;
			CmInstrumentManager objInstrumentManager = m_objComponentManager.InstrumentManager;


			if (objSelectedNode != null)
			{
				TreeNode objParentNode = objSelectedNode.Parent;
				if (objParentNode == null)
				{
					objInstrument = m_objComponentManager.InstrumentManager.GetInstrument(GetInstrumentNameFromNode( objSelectedNode.Text), m_aFilePaths[objSelectedNode.Index].ToString());
					
					if (objInstrument.ReadOnly == true)
					{
						VirtualInstrumentContextMenu();
					}
					else
					{
						RealInstrumentContextMenu();
					}
					return;
				}

			
				objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( GetInstrumentNameFromNode(objSelectedNode.Parent.Text), m_aFilePaths[objSelectedNode.Parent.Index].ToString() );

				if (IsLastSetup() == true)
				{
					if (objInstrument.ReadOnly == true)
					{
						VirtualSetupContextMenu();
					}
					else
					{
						RealLastSetupContextMenu();
					}
					return;
				}

				if (objInstrument.ReadOnly == true)
				{
					VirtualSetupContextMenu();
				}
				else 
				{
					RealSetupContextMenu();
				}
			}
		}

		/// <summary>
		/// The tooltip shows the instrument's file path while the pointer is over an instrument
		/// node, and is cleared over setup nodes.
		/// </summary>
		private void m_cModuleSetupsTree_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_cModuleSetupsTree.GetNodeAt(new Point(e.X, e.Y)) == null)
				return;

			int nIndex = m_cModuleSetupsTree.GetNodeAt( new Point( e.X, e.Y ) ).Index;

			m_objToolTip.ShowAlways = false;

			if( null == m_cModuleSetupsTree.GetNodeAt( new Point( e.X, e.Y ) ).Parent )
			{
				CmInstrument objInstrument = m_objComponentManager.InstrumentManager.GetInstrument( m_cModuleSetupsTree.GetNodeAt( new Point( e.X, e.Y ) ).Text );

				string sPath = m_aFilePaths[ nIndex ].ToString();
				
				m_objToolTip.SetToolTip( m_cModuleSetupsTree, sPath );
			}
			else
			{
				string sPath = "";
				m_objToolTip.SetToolTip( m_cModuleSetupsTree, sPath );
			}
		}

		/// <summary>
		/// Removes the Del shortcut during label editing so Del edits the text instead of
		/// triggering the Delete menu item. AfterLabelEdit puts it back.
		/// </summary>
		private void m_cModuleSetupsTree_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			DeleteSetupMenu.Shortcut = System.Windows.Forms.Shortcut.None;
		}
	}
}
