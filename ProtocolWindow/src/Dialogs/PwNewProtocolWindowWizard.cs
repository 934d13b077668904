/*
 * Wizard that sets up a new protocol data window in steps: data source, optional bus definition,
 * stack, and name. The 1-based step counter m_cSelectedPage drives the Next, Back and Help
 * handlers, while ActivatePage takes a zero-based index one lower than the step.
 * SetInstrumentManager must run before Next is pressed, because the step handlers use the data
 * manager and the framer and data cached from it. Finish checks the name and closes with OK, and
 * the caller then reads GetProtocolTitle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using CommLib.Dialogs;
using CommLib.Model;
using CommLib.Enums;

using ProtocolWindow.Model;

namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// Summary description for PwNewProtocolWindowWizard.
	/// </summary>
	public class PwNewProtocolWindowWizard : CmWizardForm
	{
		/// <summary>
		/// ValidateBus sets this to true once a generic framer exists for the chosen bus.
		/// </summary>
		public bool UseGenericFramer
		{
			get
			{
				return m_bUseGenericFramer;
			}
			set
			{
				m_bUseGenericFramer = value;
			}
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private PwComponentManager m_objPwComponentManager = null;
		private PwInstrumentManager m_objPwInstrumentManager = null;
		private PwDataSourcePage m_objPwDataSourcePage = null;
		private PwNamePage m_objPwNamePage = null;
		private PwSelectBusPage m_objPwSelectBusPage = null;
		private PwSelectStackPage m_objPwSelectStackPage = null;
		/// <summary>
		/// Read from the No Data radio button when step 1 is left, and used by Back to return
		/// straight to step 1.
		/// </summary>
		private bool m_bNoData = false;
		private PwInstrument m_objPwInstrument = null;
		private PwFramer m_objPwFramer = null;
		private PwDataManager m_objPwDataManager = null;

		/// <summary>
		/// Step 1 is the data source, 2 the bus, 3 the stack and 4 the name; a successful Finish
		/// moves it to 5.
		/// </summary>
		short m_cSelectedPage = 1;
		private bool m_bUseGenericFramer = false;

		// Private contructs
		private PwData m_objPwData = null;
		private int m_nCurrentPageIndex = 0;

		// private Instrument Object
		private CmInstrument m_objInstrument = null;

		#region Constructor

		public PwNewProtocolWindowWizard(PwComponentManager p_objPwComponentManager)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_objPwComponentManager = p_objPwComponentManager;
			m_objPwDataSourcePage = new PwDataSourcePage(this);
			m_objPwSelectBusPage = new PwSelectBusPage();
			m_objPwNamePage = new PwNamePage();
			m_objPwSelectStackPage = new PwSelectStackPage();
			Controls.AddRange(new System.Windows.Forms.Control[] {m_objPwDataSourcePage, m_objPwSelectBusPage, m_objPwSelectStackPage, m_objPwNamePage});
		}
		#endregion

		#region Dispose Method
		/// <summary>
		/// Disposes only the bus selection page; clearing the field makes a second call do nothing.
		/// </summary>
		public void Dispose()
		{
			if (m_objPwSelectBusPage != null)
			{
				m_objPwSelectBusPage.Dispose();
				m_objPwSelectBusPage = null;
			}
		}
		#endregion

		#region Clean up any resources reserved


		/// <summary>
		/// Needs m_objPwDataManager assigned first, which SetInstrumentManager does before calling
		/// it.
		/// </summary>
		private void InitializeData()
		{
			m_objPwData = m_objPwDataManager.Data;
			m_objPwFramer = m_objPwDataManager.Framer;
		}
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
		#endregion

		#region SetInstrumentManager
		/// <summary>
		/// Passes the data manager on to the data source and stack pages, then caches its data and
		/// framer through InitializeData.
		/// </summary>
		public void SetInstrumentManager(ref PwInstrumentManager p_objPwInstrumentManager, ref PwDataManager p_objPwDataManager)
		{
			m_objPwInstrumentManager = p_objPwInstrumentManager;
			m_objPwDataManager = p_objPwDataManager;
			m_objPwDataSourcePage.SetDataManager(ref m_objPwDataManager);
			m_objPwSelectStackPage.SetDataManager(ref m_objPwDataManager);
			InitializeData();
		}
		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// m_cFinishButton
			// 
			this.m_cFinishButton.Click += new System.EventHandler(this.m_cFinishButton_Click);
			// 
			// m_cHelpButton
			// 
			this.m_cHelpButton.Visible = true;
			this.m_cHelpButton.Click += new System.EventHandler(this.m_cHelpButton_Click);
			// 
			// m_cBackButton
			// 
			this.m_cBackButton.Visible = true;
			this.m_cBackButton.Click += new System.EventHandler(this.m_cBackButton_Click);
			// 
			// m_cNextButton
			// 
			this.m_cNextButton.Visible = true;
			this.m_cNextButton.Click += new System.EventHandler(this.m_cNextButton_Click);
			// 
			// m_cCancelButton
			// 
			this.m_cCancelButton.Visible = true;
			// 
			// PwNewProtocolWindowWizard
			// 
			this.AcceptButton = this.m_cNextButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cCancelButton;
			this.ClientSize = new System.Drawing.Size(500, 365);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cHelpButton,
																		  this.m_cBackButton,
																		  this.m_cNextButton,
																		  this.m_cCancelButton,
																		  this.m_cFinishButton});
			this.Name = "PwNewProtocolWindowWizard";
			this.Text = "New Protocol Window";
			this.ResumeLayout(false);
		}
		#endregion
	
		#region Event Handlers
		#region m_cFinishButton_Click
		/// <summary>
		/// A name that is blank or only whitespace, or one that matches an existing data window,
		/// shows a message and keeps the wizard open. Only the blank check trims, so " Bus" is
		/// checked and stored with its leading space.
		/// </summary>
		private void m_cFinishButton_Click(object sender, System.EventArgs e)
		{
			if (string.CompareOrdinal (m_objPwNamePage.GetProtocolTitleTextBox().Text.Trim(), string.Empty) == 0)
			{
				// Show Error Message to the User.
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_TYPE_A_NAME, TlaPlugInType.PROTOCOL_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				// None cancels the close so the user can correct the name.
				DialogResult = DialogResult.None;
				return;
			}
            // Check for entered title of the protocol is same or not?
			if (m_objPwComponentManager.IsDataWindowPresent(m_objPwNamePage.GetProtocolTitleTextBox().Text))
			{
				// Show Error Message to the User.
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DUPLICATE_DATA_WINDOW_NAME, TlaPlugInType.PROTOCOL_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				return;
			}
			m_objPwNamePage.ProtocolTitle = m_objPwNamePage.GetProtocolTitleTextBox().Text;
			m_cSelectedPage++;
			DialogResult = DialogResult.OK;
		}
		#endregion
		
		#region m_cNextButton_Click
		private void m_cNextButton_Click(object sender, System.EventArgs e)
		{
			OnWizardNextButton();	
		}
		#endregion

		#region EnableBackButton
		public void EnableBackButton()
		{
			m_cBackButton.Enabled = true;
		}
		#endregion

		#region EnableBackButton(bool)
		public void EnableBackButton(bool p_bEnable)
		{
			m_cBackButton.Enabled = p_bEnable;
		}
		#endregion

		#region EnableNextButton(bool)
		public void EnableNextButton(bool p_bEnable)
		{
			m_cNextButton.Enabled = p_bEnable;
		}
		#endregion 

		#region EnableNextButton
		public void EnableNextButton()
		{
			m_cNextButton.Enabled = true;
		}
		#endregion 

		#region DisableNextButton
		public void DisableNextButton()
		{
			m_cNextButton.Enabled = false;
		}
		#endregion 
		
		#region GetFilterObject
		/// <summary>
		/// Does nothing when the selected data source has no filter name. Otherwise it fetches the
		/// filter from m_objInstrument, which CallDataSourcePage sets just before, subscribes to it
		/// and stores it on the data object with the flag set. A data source must be selected,
		/// since SelectedItem.ToString() is called on it.
		/// </summary>
		private void GetFilterObject()
		{
			string sFilterName = null;
			// Get Selected data source.
			sFilterName = m_objPwDataSourcePage.GetFilterName(m_objPwDataSourcePage.GetDataSourceListBox().SelectedItem.ToString());
			if (sFilterName != null)
			{

				Zalrotor.LogicAnalyzer.TpiNet.IFilter objFilter = null;

				// Get Filter Object from Other Plug-In
				objFilter = m_objInstrument.GetFilterObject(sFilterName); // For eg. FilterName = Serial_I2C
				m_objPwInstrumentManager.SubscribeToFilters(ref objFilter);
				m_objPwData.FilterFlag = true;
				m_objPwData.FIlter = objFilter;
				// Setting Filter Name at the Procotol Window Side
				m_objPwDataManager.FilterName = sFilterName;   // Filter Name
			}
		}
		#endregion
		
		#region ValidateBus
		/// <summary>
		/// Returns -1 with no message when no bus is selected, and -1 with the invalid bus message
		/// when the lookup rejects the bus. For a valid bus it builds the generic framer and sets
		/// UseGenericFramer if the framer is present.
		/// </summary>
		private long ValidateBus()
		{
			// Returns Bus ID
			long lBusId = -1;
			// Validate File Input for the selected bus.
			if ( string.CompareOrdinal(m_objPwSelectBusPage.SelectedBusName, string.Empty) != 0)
			{
				lBusId = m_objPwSelectBusPage.LookSelectedBusForGroups(m_objPwSelectBusPage.SelectedBusName);
				if ( -1 == lBusId)
				{
					//Error Bus is Data Bus.
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_INVALID_BUS_DEFINITION_SELECTED, TlaPlugInType.PROTOCOL_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
				else
				{
					// Build and set Framer Information.
					m_objPwFramer.BuildGenericFramerDllWithBusName(m_objPwSelectBusPage.SelectedBusName);
					if (m_objPwFramer.FramerPresent)
					{
						m_bUseGenericFramer = true;
					}
				}
			}
			return lBusId;
		}
		#endregion
		
		#region SetAllPropertiesOfCurrentInstrument
		/// <summary>
		/// Acts only when a framer is present: it marks the data valid, casts the instrument to
		/// PwInstrument, clears GetDataSel and records the bus on the framer. Without a framer,
		/// DataValid keeps its earlier value.
		/// </summary>
		private void SetAllPropertiesOfCurrentInstrument()
		{
			if (m_objPwFramer.FramerPresent)
			{
				m_objPwDataManager.DataValid = true;
				m_objPwInstrument = (PwInstrument)m_objInstrument;
				m_objPwInstrument.GetDataSel = false;
				// Add Code to Keep Information of the Selected bus at the Framer.
				m_objPwFramer.SetBusName(m_objPwSelectBusPage.SelectedBusName);
			}
		}
		#endregion

		#region CallDataSourcePage
		/// <summary>
		/// With No Data checked, it jumps to the name page as step 4 and marks the data invalid.
		/// Otherwise it loads the selected instrument and its filter, then shows the bus page as
		/// step 2 if Define Bus is checked, or skips to the stack page as step 3.
		/// </summary>
		private void CallDataSourcePage()
		{
			m_bNoData = m_objPwDataSourcePage.m_cNoDataRdBtn.Checked;
			if (m_bNoData)
			{
				ActivatePage(3);
				m_cSelectedPage = 4;

				if ( null != m_objPwInstrument)
				{
					m_objPwInstrument.GetDataSel = true;
				}
				m_objPwDataManager.DataValid = false;

				return;
			}

			// Add Selected Instrument at the Instrument Manager.
			m_objInstrument = m_objPwDataSourcePage.GetSelectedInstrument(m_objPwDataSourcePage.GetDataSourceListBox().SelectedItem.ToString());

			// Added for the Filter handling
			GetFilterObject();

			// If Define Bus is Checked.
			if (m_objPwDataSourcePage.DefineBusCheckBox.Checked)
			{
				SendSelectedInstrumentToDefineBuspage();
				ActivatePage(1);
				m_cSelectedPage++;
			}
			else
			{
				ActivatePage(2);
				m_cSelectedPage = 3;
			}
		}
		#endregion

		#region SendSelectedInstrumentToDefineBuspage
		private void SendSelectedInstrumentToDefineBuspage()
		{
			m_objPwSelectBusPage.InstrumentName = m_objInstrument.InstrumentName;
		}
		#endregion

		#region CallSelectBusPage
		/// <summary>
		/// An invalid or missing bus keeps the user on the bus page; a valid one moves to the stack
		/// page as step 3.
		/// </summary>
		private void CallSelectBusPage()
		{
			// Check for the Bus selection.
			long lBusId = ValidateBus();
			if (-1 == lBusId)
			{
				// Stay on the Same page
				ActivatePage(1);
			}
			else
			{
				ActivatePage(2);
				m_cSelectedPage++;
			}
		}
		#endregion

		#region CallSelectStackPage
		/// <summary>
		/// Applies the framer settings, has the stack page fetch its stack name, then moves to the
		/// name page as step 4.
		/// </summary>
		private void CallSelectStackPage()
		{
			SetAllPropertiesOfCurrentInstrument();
			m_objPwSelectStackPage.GetStackName();	
			ActivatePage(3);
			m_cSelectedPage++;
		}
		#endregion
		
		#region OnWizardNextButton
		/// <summary>
		/// Steps 4 and above do nothing here, since the name page offers only Back and Finish.
		/// </summary>
		public void OnWizardNextButton()
		{
			if (m_cSelectedPage == 1)
			{
				CallDataSourcePage();
				return;
			}

			if (m_cSelectedPage == 2)
			{
				ActivatePage(1);
				CallSelectBusPage();
				return;
			}

			if (m_cSelectedPage == 3)
			{
				CallSelectStackPage();
				return;
			}
		}
		#endregion
		
		#region m_cHelpButton_Click
		private void m_cHelpButton_Click(object sender, System.EventArgs e)
		{
			// After Finish, at step 5, no topic is shown.
			if (m_cSelectedPage == 1)
				PwHelpTopic.PluginSupport.ShowHelpTopic(463, "");
			else if (m_cSelectedPage == 2)
				PwHelpTopic.PluginSupport.ShowHelpTopic(464, "");
			else if (m_cSelectedPage == 3)
				PwHelpTopic.PluginSupport.ShowHelpTopic(466, "");
			else if (m_cSelectedPage == 4)
				PwHelpTopic.PluginSupport.ShowHelpTopic(178, "");
		}
		#endregion

		#region m_cBackButton_Click
		/// <summary>
		/// Back returns straight to step 1 when No Data was chosen, or from the stack page when
		/// Define Bus is unchecked, because the bus page was skipped. Otherwise it steps back one;
		/// for example, from step 4 with a bus defined it goes to step 3 and index 2.
		/// </summary>
		private void m_cBackButton_Click(object sender, System.EventArgs e)
		{
			if (m_bNoData)
			{
				ActivatePage(0);
				m_cSelectedPage = 1;
				return;
			}

			if ((m_cSelectedPage == 3) && (!m_objPwDataSourcePage.DefineBusCheckBox.Checked))
			{
				ActivatePage(0);
				m_cSelectedPage = 1;
			}
			else 
			{
				m_cSelectedPage--;
				ActivatePage(m_cSelectedPage - 1);
			}

			// Do some Operation here for the Define Bus Page
			CheckIfActivePageIsDataSourcePage();
		}
		#endregion
		
		#region CheckIfActivePageIsDataSourcePage
		/// <summary>
		/// Back at step 1, the selected instrument is read again and the data source page checks it
		/// for a framer; this needs an item selected in the list.
		/// </summary>
		private void CheckIfActivePageIsDataSourcePage()
		{
			if (m_cSelectedPage == 1)
			{
				m_objInstrument = m_objPwDataSourcePage.GetSelectedInstrument(m_objPwDataSourcePage.GetDataSourceListBox().SelectedItem.ToString());
				m_objPwDataSourcePage.CheckForFramer(m_objInstrument);
			}			
		}
		#endregion
		
		#region GetProtocolTitle
		/// <summary>
		/// Null until Finish accepts a name.
		/// </summary>
		public string GetProtocolTitle()
		{
			string sProtocolTitle = m_objPwNamePage.ProtocolTitle;
			return sProtocolTitle;
		}
		#endregion
		#endregion
	}
}
