/*
 * Lists the bus definitions stored as XML files in the bus definitions folder, showing each by its
 * BusName value, and lets the user pick one for the wizard or create, edit or delete one. Load
 * fills the list through DisplayFiles and selects the first entry. The SelectedIndexChanged
 * handler then records the choice in SelectedBusName and sets the Next, Edit and Delete buttons.
 * LookSelectedBusForGroups reads the Group values of the selected definition and checks them
 * against the channel groups of the instrument named by InstrumentName. Most methods re-read the
 * folder path into m_strFilePath before they build a file path from it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using CommLib;
using CommLib.Model;
using ProtocolWindow.Model;
using Microsoft.Win32;
using CommLib.Dialogs;

namespace ProtocolWindow.Dialogs
{
	public class PwSelectBusPage : CmWizardPage
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_cDisplayMsgLbl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button m_cPwSelectBusDeleteButton;
		private System.Windows.Forms.Button m_cPwSelectBusEditButton;
		private System.Windows.Forms.Button m_cPwSelectBusNewButton;
		public System.Windows.Forms.ListBox m_cPwSelectBusListBox;
		/// <summary>
		/// Folder path from CmFolderManager. File paths are built as this value + bus name + ".xml"
		/// with no separator inserted, and GetTheGroupList relies on an earlier call having set it.
		/// </summary>
		private string m_strFilePath=null;
		/// <summary>
		/// Used to look up the instrument in PwInstrumentManager and handed to every PwDefineBusDlg
		/// this page opens, so it is set before New or Edit is used.
		/// </summary>
		private string m_sInstrumentName="";
		/// <summary>
		/// Full path of the file DisplayFiles is reading; after the scan it holds the last file
		/// listed by GetFiles.
		/// </summary>
		private string m_xmlFileNameFromList="";
		/// <summary>
		/// Set by SelectedIndexChanged to the selected item's text, or to "" when the selection is
		/// not a single item; Edit passes it to the dialog as BusName.
		/// </summary>
		private string m_strSelectedBus="";
		/// <summary>
		/// Count and paths from the latest DisplayFiles scan; m_asFileList is released in Dispose.
		/// </summary>
		private int m_nFileCount=0;
		private string[] m_asFileList=null;
		/// <summary>
		/// Created on first use by whichever method needs the folder path first.
		/// </summary>
		private CmFolderManager m_objFolderManager=null;
		/// <summary>
		/// True only after InitializeContentsFromFile finds a BusName node and then a
		/// BusDescription node; a missing file clears it. Edit opens the dialog only when it is
		/// true.
		/// </summary>
		private bool m_bFileReadSuccess=false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public string InstrumentName
		{
			get { return m_sInstrumentName; }
			set	{	m_sInstrumentName = value;	}
		}
		public string SelectedBusName
		{
			get { return m_strSelectedBus; }
			set	{ m_strSelectedBus = value;	}
		}

		public PwSelectBusPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			m_asFileList=null;
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// With an empty list, Next is disabled but Back is enabled on the parent wizard; otherwise
		/// Back and Next are both enabled. Only a refusal by the base class returns false, and
		/// exceptions are swallowed, so the page still activates.
		/// </summary>
		protected	override bool OnSetActive()
		{
			try
			{
				if(false == base.OnSetActive())
				{
					return false;
				}
				if(0>=m_cPwSelectBusListBox.Items.Count)
				{
					this.DisableNextButton();
					PwNewProtocolWindowWizard l_cWizard=(PwNewProtocolWindowWizard)base.Parent;
					if(null != l_cWizard)
					{
						l_cWizard.EnableBackButton();
					}
				}
				else
					base.Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
			}
			catch{}
			return true;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PwSelectBusPage));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_cDisplayMsgLbl = new System.Windows.Forms.Label();
			this.m_cPwSelectBusListBox = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_cPwSelectBusDeleteButton = new System.Windows.Forms.Button();
			this.m_cPwSelectBusEditButton = new System.Windows.Forms.Button();
			this.m_cPwSelectBusNewButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(23, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(120, 296);
			this.pictureBox1.TabIndex = 13;
			this.pictureBox1.TabStop = false;
			// 
			// m_cDisplayMsgLbl
			// 
			this.m_cDisplayMsgLbl.Location = new System.Drawing.Point(179, 13);
			this.m_cDisplayMsgLbl.Name = "m_cDisplayMsgLbl";
			this.m_cDisplayMsgLbl.Size = new System.Drawing.Size(289, 32);
			this.m_cDisplayMsgLbl.TabIndex = 14;
			this.m_cDisplayMsgLbl.Text = "What bus would you like to select to be used  in the new Protocol window?";
			// 
			// m_cPwSelectBusListBox
			// 
			this.m_cPwSelectBusListBox.HorizontalScrollbar = true;
			this.m_cPwSelectBusListBox.Location = new System.Drawing.Point(179, 69);
			this.m_cPwSelectBusListBox.Name = "m_cPwSelectBusListBox";
			this.m_cPwSelectBusListBox.Size = new System.Drawing.Size(189, 121);
			this.m_cPwSelectBusListBox.TabIndex = 15;
			this.m_cPwSelectBusListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cPwSelectBusListBox_KeyDown);
			this.m_cPwSelectBusListBox.DoubleClick += new System.EventHandler(this.m_cPwSelectBusListBox_DoubleClick);
			this.m_cPwSelectBusListBox.SelectedIndexChanged += new System.EventHandler(this.m_cPwSelectBusListBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(179, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 19);
			this.label1.TabIndex = 16;
			this.label1.Text = "Available Bus Definitions:";
			// 
			// m_cPwSelectBusDeleteButton
			// 
			this.m_cPwSelectBusDeleteButton.Location = new System.Drawing.Point(384, 151);
			this.m_cPwSelectBusDeleteButton.Name = "m_cPwSelectBusDeleteButton";
			this.m_cPwSelectBusDeleteButton.TabIndex = 19;
			this.m_cPwSelectBusDeleteButton.Text = "Delete";
			this.m_cPwSelectBusDeleteButton.Click += new System.EventHandler(this.m_cPwSelectBusDeleteButton_Click);
			// 
			// m_cPwSelectBusEditButton
			// 
			this.m_cPwSelectBusEditButton.Location = new System.Drawing.Point(384, 114);
			this.m_cPwSelectBusEditButton.Name = "m_cPwSelectBusEditButton";
			this.m_cPwSelectBusEditButton.TabIndex = 18;
			this.m_cPwSelectBusEditButton.Text = "Edit...";
			this.m_cPwSelectBusEditButton.Click += new System.EventHandler(this.m_cPwSelectBusEditButton_Click);
			// 
			// m_cPwSelectBusNewButton
			// 
			this.m_cPwSelectBusNewButton.Location = new System.Drawing.Point(384, 76);
			this.m_cPwSelectBusNewButton.Name = "m_cPwSelectBusNewButton";
			this.m_cPwSelectBusNewButton.TabIndex = 17;
			this.m_cPwSelectBusNewButton.Text = "New...";
			this.m_cPwSelectBusNewButton.Click += new System.EventHandler(this.m_cPwSelectBusNewButton_Click);
			// 
			// PwSelectBusPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cPwSelectBusDeleteButton,
																		  this.m_cPwSelectBusEditButton,
																		  this.m_cPwSelectBusNewButton,
																		  this.label1,
																		  this.m_cPwSelectBusListBox,
																		  this.m_cDisplayMsgLbl,
																		  this.pictureBox1});
			this.Name = "PwSelectBusPage";
			this.Size = new System.Drawing.Size(500, 315);
			this.Load += new System.EventHandler(this.PwSelectBusPage_Load);
			this.ResumeLayout(false);

		}
		#endregion
		#region Private methods
		
		/// <summary>
		/// Both helpers forward to the parent wizard and do nothing when there is no parent.
		/// </summary>
		private void EnableNextButton()
		{
			PwNewProtocolWindowWizard l_cWizard=(PwNewProtocolWindowWizard)base.Parent;
			if(null != l_cWizard)
			{
				l_cWizard.EnableNextButton();
			}
		}

		private void DisableNextButton()
		{
			PwNewProtocolWindowWizard l_cWizard=(PwNewProtocolWindowWizard)base.Parent;
			if(null != l_cWizard)
			{
				l_cWizard.DisableNextButton();
			}
		}


		/// <summary>
		/// Checks whether the given bus name is already shown in the list box.
		/// </summary>
		public long LookTheExistingBusList(string p_sxmlBusName,ref bool p_bBusNameExists)
		{
			// Returns 0 whether or not the name is found, and -1 only on an exception. A match is
			// reported only by setting the ref flag to true, never false, so the caller
			// initialises it. Matching is exact and case-sensitive, and a null name never matches.
			int i=0;
			try
			{
				for(i=0;i<m_cPwSelectBusListBox.Items.Count;i++)
				{
					if(null!=p_sxmlBusName)
					{
						if(p_sxmlBusName==m_cPwSelectBusListBox.Items[i].ToString())
						{
							p_bBusNameExists=true;
							return(0);
						}
					}
				}
				return(0);
			}
			catch
			{
				return(-1);
			}
		}


		/// <summary>
		/// This function verifies the groups existince betw=ween the instrument and bus.
		/// </summary>
		public long LookSelectedBusForGroups(string p_sxmlBusName)
		{
			// The argument is overwritten with the list selection, so the passed value is not
			// used. The result is -1 when nothing is selected, the file is missing, the file
			// cannot be parsed, or any group is not found; otherwise it is 0.
			ArrayList l_astrGroup=new ArrayList();
			long l_lReturn=-1;
			try
			{
				p_sxmlBusName=m_cPwSelectBusListBox.SelectedItem.ToString();
				// The file must exist before it is parsed; this call also shows the missing-file
				// message.
				l_lReturn = ToCheckFileNameAndFilePathExists(ref p_sxmlBusName);
				if(-1 != l_lReturn)
				{
					GetTheGroupList(p_sxmlBusName,ref l_astrGroup);
					l_lReturn = CheckGroupsExistInInstrument(ref l_astrGroup);
				}
			}
			catch
			{
				l_lReturn=-1;
			}
			return l_lReturn;
		}

		/// <summary>
		/// Collects the text of every Group element that sits inside a Field element. Inside a
		/// Field, the children are read in the fixed order Name, Group, Operation, Value, Radix,
		/// PacketLength, with one Read between them to pass the node separating them. A child that
		/// is out of this order fails its name check and is skipped. For example, &lt;Field&gt;
		/// &lt;Name&gt;a&lt;/Name&gt; &lt;Group&gt;G1&lt;/Group&gt; ... adds "G1". The result is
		/// always 0; parse errors propagate to the caller.
		/// </summary>
		private long GetTheGroupList(string p_sxmlBusName,ref ArrayList p_astrGroup)
		{
			XmlTextReader l_Reader=null;
			string l_sGroup=null;
			
			l_Reader = new XmlTextReader(m_strFilePath + p_sxmlBusName + ".xml");
			l_Reader.XmlResolver=null;
			while(l_Reader.Read())
			{
				if(0 == String.CompareOrdinal(l_Reader.Name,"BusName"))
				{
					l_Reader.ReadElementString();
				}
				if(0 == String.CompareOrdinal(l_Reader.Name,"BusDescription"))
				{
					l_Reader.ReadElementString();
				}
				if(XmlNodeType.Element == l_Reader.NodeType && 0 == String.CompareOrdinal(l_Reader.Name,"Field"))
				{
					// The two reads step past the node that follows the Field start tag to reach
					// its first child.
					l_Reader.Read();
					l_Reader.Read();
					if(0 == String.CompareOrdinal(l_Reader.Name,"Name"))
					{
						l_Reader.ReadElementString();
					}
					l_Reader.Read();
					if(0 == String.CompareOrdinal(l_Reader.Name,"Group"))
					{
						l_sGroup=l_Reader.ReadElementString();
						p_astrGroup.Add(l_sGroup);
					}
					l_Reader.Read();
					if(0 == String.CompareOrdinal(l_Reader.Name,"Operation"))
					{
						l_Reader.ReadElementString();
					}
					l_Reader.Read();
					if(0 == String.CompareOrdinal(l_Reader.Name,"Value"))
					{
						l_Reader.ReadElementString();
					}
					l_Reader.Read();
					if(0 == String.CompareOrdinal(l_Reader.Name,"Radix"))
					{
						l_Reader.ReadElementString();
					}
					l_Reader.Read();
					if(0 == String.CompareOrdinal("PacketLength",l_Reader.Name))
					{
						l_Reader.ReadElementString();
					}
				}
			}
			l_Reader.Close();
			return 0;
		}


		/// <summary>
		/// Compares the bus groups with the group names of the instrument's channel groups using
		/// case-sensitive ordinal comparison. If the instrument is not found, null name and path
		/// are passed to GetGroupList. A null group list returns -1, and an exception inside the
		/// try ends in a return of 0.
		/// </summary>
		private long CheckGroupsExistInInstrument(ref ArrayList p_astrGroup)
		{
			int i=0,j=0;
			string l_sInstrumentName=null;
			string l_sFilePath=null;
			ArrayList l_astrGroupList=new ArrayList();
			PwInstrument l_cPwInstrument=(PwInstrument)PwInstrumentManager.GetPwInstrumentManager().GetInstrument(m_sInstrumentName);
			try
			{
				if(null != l_cPwInstrument)
				{
					l_sInstrumentName= l_cPwInstrument.InstrumentName;
					l_sFilePath= l_cPwInstrument.FilePath;
				}
				l_astrGroupList = PwInstrumentManager.GetPwInstrumentManager().GetGroupList(l_sInstrumentName,l_sFilePath);
				if(null==l_astrGroupList)
				{
					return -1;
				}
				bool found=false;
				// Stops at the first group with no match; found is reset on every mismatch so it
				// reflects only the current group.
				for(i=0;i<p_astrGroup.Count;i++)
				{
					for(j=0;j<l_astrGroupList.Count;j++)
					{
						if(0 == String.CompareOrdinal((string)p_astrGroup[i],((PwChannelGroup)(l_astrGroupList[j])).GroupName))
						{
							found=true;
							break;
						}
						found=false;
					}
					if(!found)
					{
						break;
					}
				}
				// found starts false, so an empty bus group list or an empty instrument group list
				// also returns -1. For example, with bus groups {A, B} and instrument groups {A,
				// C}, A sets found, then B fails against both A and C, and -1 is returned.
				if(!found)
				{
					return -1;
				}
			}
			catch{}
			return 0;
		}

		/// <summary>
		/// Produces a default bus name ("Bus1", "Bus2", ...) that is not yet
		/// present in the list box.
		/// </summary>
		public long LookTheExistingBusListForUniqueName(ref string p_sxmlBusName)
		{
			// The input is only checked for null; its value is replaced. After each collision the
			// whole list is rescanned with the next number. With the list {Bus1, Bus3, Bus2}, Bus1
			// collides and becomes Bus2, Bus2 collides at the third item and becomes Bus3, Bus3
			// collides and becomes Bus4, and the next scan finds no match, so Bus4 is returned
			// with result 0.
			int i=0,iDefaultIndex=1;
			bool bLoopOver=false;
			bool bRepeatFlag=true;
			try
			{
				if(null!=p_sxmlBusName)
				{
					p_sxmlBusName="Bus1";
					while(!bLoopOver)
					{
						bRepeatFlag=false;
						for(i=0;i<m_cPwSelectBusListBox.Items.Count;i++)
						{
							if(p_sxmlBusName == m_cPwSelectBusListBox.Items[i].ToString())
							{
								bRepeatFlag=true;
								iDefaultIndex++;
								p_sxmlBusName="Bus";
								p_sxmlBusName+=iDefaultIndex.ToString();
								break;
							}
						}
						if(!bRepeatFlag)
							bLoopOver=true;
					}
					return(0);
				}
				else
					return -1;
			}
			catch
			{
				return(-1);
			}
		}

		private void m_cPwSelectBusNewButton_Click(object sender, System.EventArgs e)
		{
			int m_iOldItemCount=0;
			try
			{
				// The count is taken before the dialog runs, so the cancel branch reacts to the
				// list as it was before.
				m_iOldItemCount=m_cPwSelectBusListBox.Items.Count;
				PwDefineBusDlg l_cDefineBusDlg=new PwDefineBusDlg();
				l_cDefineBusDlg.InstrumentName=this.InstrumentName;
				// The dialog receives this page, so it can call back into it, for example to check
				// names against the list.
				l_cDefineBusDlg.SelectBusPageRef=this;
				l_cDefineBusDlg.ShowDialog();
				// On cancel the first bus is reselected when one exists; with none, Edit, Delete
				// and Next stay disabled.
				if(l_cDefineBusDlg.CancelButtonClicked)
				{
					if(0 < m_iOldItemCount)
					{
						m_cPwSelectBusListBox.SelectedIndex=0;
					}
					else
					{
						m_cPwSelectBusEditButton.Enabled=false;
						m_cPwSelectBusDeleteButton.Enabled=false;
						DisableNextButton();
					}
				}
				else
				{
					string l_strBusCreated=l_cDefineBusDlg.BusName;
					// After a save the list is rebuilt from disk and the new bus is selected by
					// the name the dialog reports.
					m_cPwSelectBusListBox.Items.Clear();
					// The folder is prepared first because Directory.GetFiles throws on a missing
					// directory, which would leave the list empty after it was cleared.
					ToCheckFilePathExists();
					DisplayFiles();
					ToSelectTheCurrentBus(l_strBusCreated);
				}
			}
			catch{}
		}

		/// <summary>
		/// Setting SelectedIndex raises SelectedIndexChanged, which enables the buttons and records
		/// the name. A name not in the list selects nothing and leaves the buttons as DisplayFiles
		/// set them.
		/// </summary>
		private void ToSelectTheCurrentBus(string p_sBusName)
		{
			int i=0;
			int l_iItemCount=0;
			l_iItemCount=m_cPwSelectBusListBox.Items.Count;
			if(0 < l_iItemCount)
			{
				for(i=0;i<l_iItemCount;i++)
				{
					if(p_sBusName==m_cPwSelectBusListBox.Items[i].ToString())
					{
						m_cPwSelectBusListBox.SelectedIndex=i;
						break;
					}
				}
			}
			else
			{
				m_cPwSelectBusEditButton.Enabled=false;
				m_cPwSelectBusDeleteButton.Enabled=false;
				DisableNextButton();
			}
		}

		/// <summary>
		/// Refreshes m_strFilePath. When that folder does not exist, it creates a "BusDefinitions"
		/// subdirectory under it. Failures are ignored.
		/// </summary>
		private void ToCheckFilePathExists()
		{
			try
			{
				if(null==m_objFolderManager)
				{
					m_objFolderManager=new CmFolderManager();
				}
				m_strFilePath=m_objFolderManager.GetBusDefinitionsPath();
				System.IO.DirectoryInfo l_objDir=new System.IO.DirectoryInfo(m_strFilePath);
				if(l_objDir.Exists==false)
				{
					l_objDir.CreateSubdirectory("BusDefinitions");
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Appends one entry per readable .xml file without clearing the list first, so callers
		/// clear it before reloading. The entry is the BusName text, not the file name. Edit,
		/// Delete and LookSelectedBusForGroups rebuild the path as folder + entry + ".xml", so they
		/// find a file only when its name matches its BusName. A bad file is skipped; -1 means the
		/// folder could not be listed.
		/// </summary>
		private long DisplayFiles()
		{
			ListViewItem l_cBusDetails=null;
			XmlTextReader l_cReader=null;
			int i=0;

			try
			{
				if(null==m_objFolderManager)
				{
					m_objFolderManager=new CmFolderManager();
				}
				m_strFilePath=m_objFolderManager.GetBusDefinitionsPath();
				m_asFileList=System.IO.Directory.GetFiles(m_strFilePath,"*.xml");
				m_nFileCount=m_asFileList.Length;
				// The buttons stay disabled until a selection is made through
				// SelectedIndexChanged.
				m_cPwSelectBusEditButton.Enabled=false;
				m_cPwSelectBusDeleteButton.Enabled=false;
				if(0!=m_nFileCount)
				{
					for(i=0;i<m_nFileCount;i++)
					{
						m_xmlFileNameFromList=m_asFileList[i];
						l_cBusDetails=null;
						l_cReader=new XmlTextReader(m_xmlFileNameFromList);
						l_cReader.XmlResolver=null;
						try
						{
							// If a file holds several BusName elements, the last one is the one
							// listed.
							while(l_cReader.Read())
							{
								if("BusName"==l_cReader.Name)
								{
									string l_sBusName = l_cReader.ReadElementString();
									l_cBusDetails=new ListViewItem(l_sBusName);
								}
							}
							// A file without BusName leaves l_cBusDetails null. The resulting
							// exception is caught and that file is left out of the list.
							m_cPwSelectBusListBox.Items.Add(l_cBusDetails.Text);
							l_cReader.Close();
						}
						catch
						{
							l_cReader.Close();
						}
					}
				}
				return(0);
			}
			catch
			{
				return(-1);
			}
		}

		/// <summary>
		/// Returns 0 only when both the folder and folder + name + ".xml" exist. A missing folder
		/// returns -1 without a message, and a missing file shows a message naming the bus and
		/// returns -1. For example, bus "CAN" is checked as folder + "CAN.xml". The ref argument is
		/// not changed.
		/// </summary>
		private long ToCheckFileNameAndFilePathExists(ref string p_xmlFileName)
		{
			System.IO.FileInfo l_cFileInfo=null;
			System.IO.DirectoryInfo l_cDirInfo=null;
			string l_strFilePath=null;
			string strErrorMessage=null;
			
			try
			{
				if(null==m_objFolderManager)
				{
					m_objFolderManager=new CmFolderManager();
				}
				m_strFilePath=m_objFolderManager.GetBusDefinitionsPath();
				l_cDirInfo=new System.IO.DirectoryInfo(m_strFilePath);
				if(true==l_cDirInfo.Exists)
				{
					l_strFilePath=m_strFilePath+p_xmlFileName+".xml";
					l_cFileInfo=new System.IO.FileInfo(l_strFilePath);
					if(true==l_cFileInfo.Exists)
					{
						return(0);
					}
					else
					{
						strErrorMessage=p_xmlFileName+ ": ";
						strErrorMessage+=CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_BUS_DEFINITION_READ);
						// The flag is cleared so that a following Edit does not open a dialog for
						// a missing file.
						m_bFileReadSuccess=false;
						CmErrorManager.Show(strErrorMessage,
							CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
							MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
						return -1;
					}
				}
				else
				{
					return -1;
				}
			}
			catch
			{
				return(-1);
			}
		}
		
		/// <summary>
		/// With no selection, SelectedItem is null and the exception is swallowed, so nothing
		/// happens. Otherwise three checks run in order: the file exists, this page's
		/// InitializeContentsFromFile finds BusName then BusDescription, and the dialog loads the
		/// file in update mode. Only a dialog result of 0 shows the dialog.
		/// </summary>
		private void m_cPwSelectBusEditButton_Click(object sender, System.EventArgs e)
		{
			long l_lReturn=-1;
			string l_strBusName=null;
			bool l_bNeedToUpdate=false;
			try
			{
				l_strBusName=m_cPwSelectBusListBox.SelectedItem.ToString();
				l_lReturn = this.ToCheckFileNameAndFilePathExists(ref l_strBusName);
				if(-1 != l_lReturn)
				{
					this.InitializeContentsFromFile(l_strBusName);
					if(m_bFileReadSuccess)
					{
						PwDefineBusDlg l_cPwDefineBusDlg = new PwDefineBusDlg();
						l_cPwDefineBusDlg.InstrumentName=this.InstrumentName;
						l_bNeedToUpdate=true;
						l_lReturn=l_cPwDefineBusDlg.InitializeContentsFromFile(l_strBusName,l_bNeedToUpdate);
						if(0 == l_lReturn)
						{
							l_cPwDefineBusDlg.m_bEditSelectedFlag=true;
							l_cPwDefineBusDlg.InstrumentName=this.InstrumentName;
							l_cPwDefineBusDlg.BusName=m_strSelectedBus;
							l_cPwDefineBusDlg.ShowDialog();
						}
						else
						{
							CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BUS_DEFINITION_READ,
								CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
								MessageBoxButtons.OK, MessageBoxIcon.Information,
								MessageBoxDefaultButton.Button1);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns 0 even when the file is missing or lacks the expected nodes, so callers check
		/// m_bFileReadSuccess rather than the result. The first loop stops at BusName, and the
		/// second continues from there to BusDescription. A file with BusDescription before BusName
		/// leaves the flag false. Only a parse error shows a message and returns -1.
		/// </summary>
		private long InitializeContentsFromFile(string p_xmlFileName)
		{
			long lReturn=-1;
			XmlTextReader l_Reader=null;
			try
			{
				ToCheckFilePathExists();
				lReturn = this.ToCheckFileNameAndFilePathExists(ref p_xmlFileName);
				if(-1 != lReturn)
				{
					l_Reader=new XmlTextReader(m_strFilePath+p_xmlFileName+".xml");
					l_Reader.XmlResolver=null;
					while(l_Reader.Read())
					{
						if("BusName"==l_Reader.Name)
						{
							m_bFileReadSuccess=true;
							break;
						}
						else
							m_bFileReadSuccess = false;
					}
					if(m_bFileReadSuccess)
					{
						while(l_Reader.Read())
						{
							if("BusDescription"==l_Reader.Name)
							{
								m_bFileReadSuccess=true;
								break;
							}
							else
								m_bFileReadSuccess = false;
						}
					}
					l_Reader.Close();
				}
			}
			catch
			{
				l_Reader.Close();
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BUS_DEFINITION_READ,
					CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
					MessageBoxButtons.OK, MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button1);
				return(-1);
			}
			return(0);
		}



		#endregion Private methods

		/// <summary>
		/// Selecting index 0 raises SelectedIndexChanged, which enables Next, Edit and Delete. The
		/// state of Next for an empty list is left to OnSetActive.
		/// </summary>
		private void PwSelectBusPage_Load(object sender, System.EventArgs e)
		{
			try
			{
				DisplayFiles();
				if(m_cPwSelectBusListBox.Items.Count>0)
				{
					m_cPwSelectBusListBox.SelectedIndex=0;
				}
				else
				{
					m_cPwSelectBusEditButton.Enabled=false;
					m_cPwSelectBusDeleteButton.Enabled=false;
				}
			}
			catch{}
		}

		/// <summary>
		/// Next and both buttons are enabled first. When the selection is not exactly one item,
		/// Edit and Next are turned off again and the name is cleared, while Delete stays enabled.
		/// </summary>
		private void m_cPwSelectBusListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableNextButton();
				m_cPwSelectBusEditButton.Enabled=true;
				m_cPwSelectBusDeleteButton.Enabled=true;
				if(1==m_cPwSelectBusListBox.SelectedItems.Count)
				{
					m_cPwSelectBusEditButton.Enabled=true;
					m_strSelectedBus=m_cPwSelectBusListBox.SelectedItem.ToString();
				}
				else
				{
					m_cPwSelectBusEditButton.Enabled=false;
					m_strSelectedBus="";
					DisableNextButton();
				}
			}
			catch{}
		}

		private void m_cPwSelectBusDeleteButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.DeleteAction();
			}
			catch{}
		}

		/// <summary>
		/// Does nothing without a selection; otherwise it moves the wizard to page index 2 and runs
		/// its Next handling, as if Next had been pressed.
		/// </summary>
		private void m_cPwSelectBusListBox_DoubleClick(object sender, System.EventArgs e)
		{
			PwNewProtocolWindowWizard l_cWizard=(PwNewProtocolWindowWizard)this.Parent;
			try
			{
				if(null != m_cPwSelectBusListBox.SelectedItem)
				{
					l_cWizard.ActivatePage(2);
					l_cWizard.OnWizardNextButton();
				}
			}
			catch{}
		}

		/// <summary>
		/// The Delete key runs the same removal as the Delete button.
		/// </summary>
		private void m_cPwSelectBusListBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Focus is kept on the list so that Delete acts on its current selection.
				this.m_cPwSelectBusListBox.Focus();
				if(e.KeyCode == System.Windows.Forms.Keys.Delete)
				{
					this.DeleteAction();
				}
			}
			catch{}
		}

		/// <summary>
		/// No confirmation is asked before the file is deleted. An exception, such as one from
		/// having no selection, is swallowed and leaves the list unchanged.
		/// </summary>
		private void DeleteAction()
		{
			// The old index is kept so a neighbouring item can be selected after removal. Deleting
			// the last of three items (index 2) selects index 1; deleting any other item selects
			// the one that moved into its place.
			int iIndex=0;
			string l_sFilePathToVerify=null;

			try
			{
				if(null==m_objFolderManager)
				{
					m_objFolderManager=new CmFolderManager();
				}
				m_strFilePath=m_objFolderManager.GetBusDefinitionsPath();
				iIndex=m_cPwSelectBusListBox.SelectedIndex;
				l_sFilePathToVerify=m_strFilePath+m_cPwSelectBusListBox.SelectedItem.ToString()+".xml";
				// The list item is removed even when no matching file exists on disk.
				if (System.IO.File.Exists(l_sFilePathToVerify))
				{
					System.IO.File.Delete(l_sFilePathToVerify);
				}
				// Remove is given the item's text, so when two entries share a name, the first of
				// them is removed.
				m_cPwSelectBusListBox.Items.Remove(m_cPwSelectBusListBox.SelectedItem.ToString());
				// An empty list disables only Delete. Setting SelectedIndex raises
				// SelectedIndexChanged, which updates SelectedBusName and the buttons for the
				// neighbouring item.
				if(0==m_cPwSelectBusListBox.Items.Count)
				{
					this.m_cPwSelectBusDeleteButton.Enabled=false;
				}
				else if(iIndex >= m_cPwSelectBusListBox.Items.Count)
				{
					m_cPwSelectBusListBox.SelectedIndex=iIndex-1;
				}
				else
				{
					m_cPwSelectBusListBox.SelectedIndex=iIndex;
				}
			}
			catch{}
		}

	}
}
