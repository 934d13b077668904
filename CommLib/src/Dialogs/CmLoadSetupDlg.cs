using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using CommLib.Model;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace CommLib.Dialogs
{
	/// <summary>
	/// Controls for CmLoadSetupDlg
	/// </summary>
	public class CmLoadSetupDlg : CmImpalaDialog
	{
		/// <summary>
		/// Declaration of Enum - SetupSelectionType
		/// </summary>
		public enum SetupSelectionType
		{
			/// <summary>
			/// SINGLE maps to SelectionMode.One and also asks for confirmation on Load; MULTIPLE
			/// maps to MultiExtended and loads without asking.
			/// </summary>
			SINGLE = 0,
			MULTIPLE = 1
		}

		// Controls
		private System.Windows.Forms.Label ModulesandtheirSetups_label;
		private System.Windows.Forms.Label FileName_Label;
		private System.Windows.Forms.Label Description_Label;
		private System.Windows.Forms.TextBox m_cFileNameTxtBx;
		private System.Windows.Forms.ListBox m_cModulesandSetupsLstBx;
		private System.Windows.Forms.Button m_cBrowseBtn;
		private System.Windows.Forms.TextBox m_cDescriptionTxtBx;
		private System.Windows.Forms.Button m_cLoadBtn;
		private System.Windows.Forms.Button m_cCancelBtn;
		private System.Windows.Forms.Button m_cHelpBtn;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private CmComponentManager m_objComponentManager = null;
		/// <summary>
		/// Replaced on every Load click that has a selection, even when the compatibility check
		/// then fails.
		/// </summary>
		private	ArrayList m_aSetupSelected = null;
		private SetupSelectionType m_nSetupSelection = SetupSelectionType.SINGLE;
		private int m_nHelpID = 0;
		/// <summary>
		/// Parallel to the list box items: entry i describes item i, which UpdateSetupDescription
		/// relies on when it indexes by list position.
		/// </summary>
		private ArrayList m_aSetupDescriptions = new ArrayList();
		/// <summary>
		/// The index found here is what IsCompatible receives as the instrument position.
		/// </summary>
		private ArrayList m_aInstrumentNames = new ArrayList();
		private CmInstrument m_objInstrument = null;
		private String m_sFileName = "";
		/// <summary>
		/// Stays null unless Initialize gets a non-null component manager.
		/// </summary>
		private CmInstrumentManager m_objInstrumentManager = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public CmLoadSetupDlg()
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
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Instrument which updates the intrument module
		/// </summary>
		public CmInstrument Instrument
		{
			// Must be set before Load is clicked if a selected setup's instrument appears in the
			// file, since its InstrumentName is read then.
			set { m_objInstrument = value; }
		}
		
		/// <summary>
		/// FileName set for the browser
		/// </summary>
		public String FileName
		{
			get	{ return m_sFileName; }
		}

		/// <summary>
		/// Enum that declares single and multiple selection setup
		/// </summary>
		public SetupSelectionType SetupSelectionMode
		{
			// Applied when the form loads, so set it before showing the dialog or call
			// SelectionMode() again.
			set { m_nSetupSelection = value; }
		}

		/// <summary>
		/// Setups selected in the list box
		/// </summary>
		public ArrayList SetupsSelected
		{
			// Null until the first Load click with a selection.
			get	{ return m_aSetupSelected; }
			set { m_aSetupSelected = value; }
		}

		/// <summary>
		/// Help ID for invoking the loadsetup help
		/// </summary>
		public int HelpID
		{
			set { m_nHelpID = value; }
		}

		/// <summary>
		/// Applies selection mode to the List box
		/// </summary>
		public void SelectionMode()
		{
			// A value outside the enum leaves the designer default, MultiExtended.
			switch (m_nSetupSelection)
			{
				case SetupSelectionType.SINGLE:
				{
						//Selection mode -Single
					m_cModulesandSetupsLstBx.SelectionMode = System.Windows.Forms.SelectionMode.One;
					break;
				}

				case SetupSelectionType.MULTIPLE:
				{
						//Selection mode - Multiple
					m_cModulesandSetupsLstBx.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
					break;
				}
			}			
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.FileName_Label = new System.Windows.Forms.Label();
			this.m_cFileNameTxtBx = new System.Windows.Forms.TextBox();
			this.ModulesandtheirSetups_label = new System.Windows.Forms.Label();
			this.m_cModulesandSetupsLstBx = new System.Windows.Forms.ListBox();
			this.m_cBrowseBtn = new System.Windows.Forms.Button();
			this.Description_Label = new System.Windows.Forms.Label();
			this.m_cDescriptionTxtBx = new System.Windows.Forms.TextBox();
			this.m_cLoadBtn = new System.Windows.Forms.Button();
			this.m_cCancelBtn = new System.Windows.Forms.Button();
			this.m_cHelpBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// FileName_Label
			// 
			this.FileName_Label.Location = new System.Drawing.Point(24, 16);
			this.FileName_Label.Name = "FileName_Label";
			this.FileName_Label.Size = new System.Drawing.Size(64, 16);
			this.FileName_Label.TabIndex = 7;
			this.FileName_Label.Text = "File Name:";
			// 
			// m_cFileNameTxtBx
			// 
			this.m_cFileNameTxtBx.Location = new System.Drawing.Point(24, 32);
			this.m_cFileNameTxtBx.Name = "m_cFileNameTxtBx";
			this.m_cFileNameTxtBx.Size = new System.Drawing.Size(280, 20);
			this.m_cFileNameTxtBx.TabIndex = 1;
			this.m_cFileNameTxtBx.Text = "";
			// 
			// ModulesandtheirSetups_label
			// 
			this.ModulesandtheirSetups_label.Location = new System.Drawing.Point(24, 64);
			this.ModulesandtheirSetups_label.Name = "ModulesandtheirSetups_label";
			this.ModulesandtheirSetups_label.Size = new System.Drawing.Size(136, 16);
			this.ModulesandtheirSetups_label.TabIndex = 2;
			this.ModulesandtheirSetups_label.Text = "Modules and their Setups:";
			// 
			// m_cModulesandSetupsLstBx
			// 
			this.m_cModulesandSetupsLstBx.Location = new System.Drawing.Point(24, 80);
			this.m_cModulesandSetupsLstBx.Name = "m_cModulesandSetupsLstBx";
			this.m_cModulesandSetupsLstBx.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.m_cModulesandSetupsLstBx.Size = new System.Drawing.Size(152, 108);
			this.m_cModulesandSetupsLstBx.TabIndex = 3;
			this.m_cModulesandSetupsLstBx.SelectedIndexChanged += new System.EventHandler(this.ModulesandthierSetups_ListBox_SelectedIndexChanged);
			// 
			// m_cBrowseBtn
			// 
			this.m_cBrowseBtn.Location = new System.Drawing.Point(232, 80);
			this.m_cBrowseBtn.Name = "m_cBrowseBtn";
			this.m_cBrowseBtn.TabIndex = 4;
			this.m_cBrowseBtn.Text = "Browse";
			this.m_cBrowseBtn.Click += new System.EventHandler(this.Browse_Button_Click);
			// 
			// Description_Label
			// 
			this.Description_Label.Location = new System.Drawing.Point(24, 194);
			this.Description_Label.Name = "Description_Label";
			this.Description_Label.Size = new System.Drawing.Size(72, 16);
			this.Description_Label.TabIndex = 5;
			this.Description_Label.Text = "Description:";
			// 
			// m_cDescriptionTxtBx
			// 
			this.m_cDescriptionTxtBx.Location = new System.Drawing.Point(24, 216);
			this.m_cDescriptionTxtBx.Multiline = true;
			this.m_cDescriptionTxtBx.Name = "m_cDescriptionTxtBx";
			this.m_cDescriptionTxtBx.ReadOnly = true;
			this.m_cDescriptionTxtBx.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_cDescriptionTxtBx.Size = new System.Drawing.Size(280, 64);
			this.m_cDescriptionTxtBx.TabIndex = 6;
			this.m_cDescriptionTxtBx.Text = "";
			// 
			// m_cLoadBtn
			// 
			this.m_cLoadBtn.Location = new System.Drawing.Point(24, 291);
			this.m_cLoadBtn.Name = "m_cLoadBtn";
			this.m_cLoadBtn.TabIndex = 0;
			this.m_cLoadBtn.Text = "Load";
			this.m_cLoadBtn.Click += new System.EventHandler(this.m_cLoadBtn_Click);
			// 
			// m_cCancelBtn
			// 
			this.m_cCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cCancelBtn.Location = new System.Drawing.Point(128, 291);
			this.m_cCancelBtn.Name = "m_cCancelBtn";
			this.m_cCancelBtn.TabIndex = 8;
			this.m_cCancelBtn.Text = "Cancel";
			this.m_cCancelBtn.Click += new System.EventHandler(this.Cancel_Button_Click);
			// 
			// m_cHelpBtn
			// 
			this.m_cHelpBtn.Location = new System.Drawing.Point(232, 291);
			this.m_cHelpBtn.Name = "m_cHelpBtn";
			this.m_cHelpBtn.TabIndex = 9;
			this.m_cHelpBtn.Text = "Help";
			this.m_cHelpBtn.Click += new System.EventHandler(this.m_cHelpBtn_Click);
			// 
			// CmLoadSetupDlg
			// 
			this.AcceptButton = this.m_cLoadBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cCancelBtn;
			this.ClientSize = new System.Drawing.Size(328, 325);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cHelpBtn,
																		  this.m_cCancelBtn,
																		  this.m_cLoadBtn,
																		  this.m_cDescriptionTxtBx,
																		  this.Description_Label,
																		  this.m_cBrowseBtn,
																		  this.m_cModulesandSetupsLstBx,
																		  this.ModulesandtheirSetups_label,
																		  this.m_cFileNameTxtBx,
																		  this.FileName_Label});
			this.Name = "CmLoadSetupDlg";
			this.Text = "CmLoadSetupDlg";
			this.Load += new System.EventHandler(this.LoadSetupDialog_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Initialize this dialog
		/// </summary>
		/// <param name="p_objComponentManager">Component manager that manager hwconfig and other modules</param>
		public void Initialize( CmComponentManager p_objComponentManager )
		{
			//Create Instrument manager object
			m_objComponentManager = p_objComponentManager;
			// With a null manager, Help, Browse and Load still dereference m_objComponentManager,
			// so a real one must be passed before the dialog is shown.
			if (m_objComponentManager != null)
			{
				m_objInstrumentManager = m_objComponentManager.InstrumentManager;
			}
		}		

		/// <summary>
		/// List Setups to listbox
		/// </summary>
		private void ListSetups(String p_sFileName)
		{
			SerializationInfo objSerializationInfo = null;
			PlugInSavedInfo objPlugInSavedInfo = null;
			ArrayList aModuleNames = new ArrayList();
			ArrayList aSetupDescription = new ArrayList();
			ArrayList aInstrumentNames = new ArrayList();

			//Get Serialized Info from file
			m_objComponentManager.GetSerializationInfo(p_sFileName, ref objPlugInSavedInfo); 

			//Clear module, setups list box
			m_cModulesandSetupsLstBx.Items.Clear();

			//Null check
			if( objPlugInSavedInfo == null )
			{
				// The list stays empty while the descriptions and instrument names still hold the
				// previous file's values.
				return;
			}

			//Get serialized info from the saved plug-in info
#pragma warning disable 618
			objSerializationInfo = objPlugInSavedInfo.Info;	
#pragma warning restore 618
			
			//Null check
			if( objSerializationInfo == null )
			{
				return;
			}

			// The three lists come back parallel to the list items, so their positions must line
			// up with the list box indexes.
			m_objComponentManager.GetDataFromFile(objSerializationInfo, ref aModuleNames, ref aSetupDescription, ref aInstrumentNames);
			m_aSetupDescriptions = aSetupDescription;
			m_aInstrumentNames = aInstrumentNames;

			//Add all modules and setups to list box
			for (int nIndex = 0; nIndex < aModuleNames.Count ; nIndex++)
			{
				m_cModulesandSetupsLstBx.Items.Add(aModuleNames[nIndex].ToString());										
			}

			if(m_cModulesandSetupsLstBx.Items.Count != 0)
			{
				// Selecting the first entry raises SelectedIndexChanged, which fills the
				// description box.
				m_cModulesandSetupsLstBx.SelectedIndex = 0;
			}

			objSerializationInfo = null;
			// Disposed only after the names and descriptions have been copied into this dialog.
			objPlugInSavedInfo.Dispose();
		}

		/// <summary>
		/// Event: Load event for the dialog
		/// </summary>
		private void LoadSetupDialog_Load(object sender, System.EventArgs e)
		{
			// Done here rather than in the constructor so that a mode set after construction still
			// takes effect.
			SelectionMode();
		}

		/// <summary>
		/// Event: Click event for Cancel button
		/// </summary>
		private void Cancel_Button_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		/// <summary>
		/// Event: Click event for Help button
		/// </summary>
		private void m_cHelpBtn_Click(object sender, System.EventArgs e)
		{
			m_objComponentManager.PlugInSupport.ShowHelpTopic(m_nHelpID, "");
		}

		/// <summary>
		/// Event: Click event for browse button
		/// </summary>
		private void Browse_Button_Click(object sender, System.EventArgs e)
		{
			//File name strip
			String sTempFileName = "";
			//show browse dialog
			m_objComponentManager.PlugInSupport.ShowOpenDialog("Load " + m_objComponentManager.ComponentName + " Setup Browser Dialog", "TLA Files|*.tla|All Files|*.*", ref sTempFileName);
			
			//File browsed is related to different module set up, so need to clear list box
			m_cModulesandSetupsLstBx.Items.Clear();
			// Both are cleared before the file name is checked, so an empty name leaves the list
			// and the description blank.
			m_cDescriptionTxtBx.Clear();

			//Cancel W/O Selection
			if (m_cBrowseBtn.DialogResult != DialogResult.Cancel)
			{
				//assigning full path of selected file to m_cFileNameTxtBx.text
				m_cFileNameTxtBx.Text = sTempFileName;
			}
			if( m_cFileNameTxtBx.Text != "" )
			{
				//Assignment at Form
				m_sFileName = m_cFileNameTxtBx.Text;
				//Wait Cursor
				Cursor.Current = Cursors.WaitCursor;
				//List Setups for the current setup file
				ListSetups(sTempFileName);
				//Normal Cursor
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Event: Selected index changed event for list box
		/// </summary>
		private void ModulesandthierSetups_ListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int nSelectedItemsCount = 0;
			ArrayList aSelectedItems = new ArrayList();
			nSelectedItemsCount = m_cModulesandSetupsLstBx.SelectedIndices.Count;

			//Add selected module, setups in list box to string array
			for (int nIndex = 0; nIndex < nSelectedItemsCount; nIndex++ )
			{
				aSelectedItems.Add(m_cModulesandSetupsLstBx.Items[m_cModulesandSetupsLstBx.SelectedIndices[nIndex]]);													
			}						
			
			//enumerate arraylist
			IEnumerator myArrayLstEnumerator = aSelectedItems.GetEnumerator();

			while (myArrayLstEnumerator.MoveNext())
			{
				myArrayLstEnumerator.Current.ToString();
			}

			//Update description for the setup
			UpdateSetupDescription(nSelectedItemsCount);
		}

		/// <summary>
		/// Update setup description for the selected module and setup
		/// </summary>
		private void UpdateSetupDescription(int p_nSelectedSetupsCount)			
		{
			String sTempSetupDesc = "";
			int nSetupDescIndex = 0;
			int nSelectedItemIndex = 0;
			int nSelectedItemsCount = 0;

			// One selection shows its description alone. Zero or several join each description
			// between a line break and a dashed rule, so zero gives an empty box.
			if (p_nSelectedSetupsCount == 1)
			{
				for (nSetupDescIndex = 0; nSetupDescIndex < m_aSetupDescriptions.Count; nSetupDescIndex++)
				{
					// A selected index at or beyond the description count leaves the previous text
					// in place.
					if( m_cModulesandSetupsLstBx.SelectedIndex == nSetupDescIndex)
					{
						m_cDescriptionTxtBx.Text = m_aSetupDescriptions[nSetupDescIndex].ToString();
					}						
				}
			}
			else
			{
				nSelectedItemsCount = m_cModulesandSetupsLstBx.SelectedIndices.Count;
				for (int nIndex = 0; nIndex < nSelectedItemsCount; nIndex++ )
				{
					nSelectedItemIndex = m_cModulesandSetupsLstBx.SelectedIndices[nIndex];
					String sSetupDescription = m_aSetupDescriptions[nSelectedItemIndex].ToString();
					// For selected descriptions "A" and "B" the text is "\r\nA\r\n ----…\r\nB\r\n
					// ----…".
					sTempSetupDesc += "\r\n" + sSetupDescription+ "\r\n --------------------------------";
				}				
				m_cDescriptionTxtBx.Text = sTempSetupDesc;
			}

		}

		/// <summary>
		/// Event: Click event for Load button
		/// </summary>
		private void m_cLoadBtn_Click(object sender, System.EventArgs e)
		{
			//If selection is not made in the list box when the user clicks on the load button
			//show error message
			if (m_cModulesandSetupsLstBx.SelectedItem == null)
			{
				// With nothing selected, the dialog stays open and DialogResult is unchanged.
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SELECTION_NOT_MADE, m_objComponentManager.ComponentName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
			else
			{	
				//Get current instrument setups selected from the list box
				if (GetSetupsSelected(out m_aSetupSelected))
				{
					// A No answer leaves the dialog open. Setting DialogResult on the modal form
					// closes it with Yes.
					if (m_nSetupSelection == SetupSelectionType.SINGLE)
					{
						DialogResult objResult = CmErrorManager.Show(CmErrorManager.ErrorType.MSG_LOAD_NEW_SETUP, m_objComponentManager.ComponentName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); 

						if (objResult == DialogResult.Yes)
						{
							this.DialogResult = DialogResult.Yes;
						}
					}
					else
					{
						this.DialogResult = DialogResult.Yes;
					}
				}
			}
		}

		/// <summary>
		/// Get Current Hardware Setups selected in dialog
		/// </summary>
		private bool GetSetupsSelected(out ArrayList p_aSetupSelected)
		{
			//Initialize temp string 
			p_aSetupSelected = new ArrayList();
			int nSelectedItemsCount = 0;
			String sTemp = "";
			int nIndex = 0;
			String sInstrumentName = "";
			int nInstruments = 0;
			int [] aSelectedIndices = null;
			int nSelectedIndicesCount = 0;
			//Get a count of modules and setups selected
			nSelectedItemsCount = m_cModulesandSetupsLstBx.SelectedIndices.Count;
			//Setup the matching modules count array
			aSelectedIndices = new int[nSelectedItemsCount];

			//Get the modules and setups selected
			for (nIndex = 0; nIndex < nSelectedItemsCount; nIndex++ )
			{
				// The item text is read as "<instrument> - <setup>". For "Mod - Setup",
				// LastIndexOf gives 4, nCharLoc is 5, and Substring(0, 3) yields "Mod".
				sTemp = m_cModulesandSetupsLstBx.Items[m_cModulesandSetupsLstBx.SelectedIndices[nIndex]].ToString();
				//Find location of - in a string
				int nCharLoc = sTemp.LastIndexOf("-") + 1;
					
				//this is to get the model name
				sInstrumentName = sTemp.Substring(0,nCharLoc-2);
				
				//this is to get the setup name
				sTemp.Remove(0,nCharLoc+1);
					
				//Add to current setups selected
				p_aSetupSelected.Add(sTemp);

				// A negative result means the name is not in the file's list, and the setup is
				// accepted without a compatibility check.
				nInstruments = m_aInstrumentNames.IndexOf(sInstrumentName);
				//Check if the setups can be loaded based 

				if ( nInstruments >= 0 && !m_objInstrumentManager.IsCompatible(m_objInstrument.InstrumentName, nInstruments, m_sFileName))
				{
					// Only incompatible items are recorded. The array is sized for every
					// selection, so the count never exceeds its length.
					aSelectedIndices[nSelectedIndicesCount] = m_cModulesandSetupsLstBx.SelectedIndices[nIndex];
					nSelectedIndicesCount ++;
				}
			}

			String [] aInCompatibleInstruments = new String[nSelectedIndicesCount];

			String sInstrumentNameAppened = "";
			int nSelectedIndex = 0;
			String myString = "";
			for(int nIndexs = 0; nIndexs < nSelectedIndicesCount; nIndexs ++)
			{
				nSelectedIndex = aSelectedIndices[nIndexs];
				sInstrumentNameAppened = m_cModulesandSetupsLstBx.Items[nSelectedIndex].ToString();
				aInCompatibleInstruments[nIndexs] = sInstrumentNameAppened;
				myString += aInCompatibleInstruments[nIndexs] + "\r\n";
			}
				
			// One incompatible setup rejects the whole selection: the names are listed one per
			// line between the two message parts, and false keeps the dialog open.
			if(nSelectedIndicesCount != 0)
			{
				String sErrorMessage = CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_ERROR_LOADING_SETUP1) + myString +CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_ERROR_LOADING_SETUP2);
				CmErrorManager.Show(sErrorMessage, m_objComponentManager.ComponentName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return false;
			}

			return true;
		}
	}
}
