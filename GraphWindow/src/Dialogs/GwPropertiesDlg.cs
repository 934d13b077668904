using System;
using System.Windows.Forms;

using CommLib.Enums;
using CommLib.Dialogs;
using GraphWindow.Model;
using GraphWindow.Forms;

namespace GraphWindow.Dialogs
{
	/// <summary>
	/// Tabbed properties dialog of a graph window: About Data, Series Format, Marks and Hit
	/// Frequency. OK and Apply save every page into the window's managers.
	/// </summary>
	public class GwPropertiesDlg : CmImpalaDialog
	{
		public TabControl m_cPropertiesTbCtrl;
		private Button m_cPropertiesDlgHelpBtn;
		private Button m_cPropertiesDlgApplyBtn;
		private Button m_cPropertiesDlgCancelBtn;
		private Button m_cPropertiesDlgOKBtn;

		#region Class's variables

		public GwAboutDataPage m_objAboutDataPage = null;
		public GwSeriesFormatPage m_objSeriesFormatPage = null;
		public GwMarkPage m_objMarkPage = null;
		public GwHitFrequencyPage m_objHitFrequencyPage = null;

		private GwGraphWindowForm m_objGwGraphWindowForm = null;
		private GwSeriesManager m_objGwSeriesManager = null;
		private GwProperties m_objGwProperties = null;
		private GwMarksManager m_objGwMarksManager = null;
		private GwHitFrequency m_objGwHitFrequency = null;
		/// <summary>
		/// Set by Apply and cleared by OK, so an OK that follows an Apply does not save twice.
		/// </summary>
		private bool m_bApply = false;
		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// The pages are built before InitializeComponent, so they exist when the tab control takes
		/// them; ActiveTabPage finds a page by its TabIndex (4 = Marks).
		/// </summary>
		public GwPropertiesDlg()
		{
			m_objAboutDataPage = new GwAboutDataPage();
			m_objSeriesFormatPage = new GwSeriesFormatPage();
			m_objMarkPage = new GwMarkPage();
			m_objHitFrequencyPage = new GwHitFrequencyPage();

			InitializeComponent();
			SetApplyButton(false);
			this.m_cPropertiesTbCtrl.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.m_objAboutDataPage,
				this.m_objSeriesFormatPage,
				this.m_objMarkPage,
				this.m_objHitFrequencyPage});
		}

		#region Properties and methods

		public void SetApplyButton(Boolean state)
		{
			m_cPropertiesDlgApplyBtn.Enabled = state;
		}

		/// <summary>
		/// Selects the page whose TabIndex is the value: 3 Series Format, 4 Marks, 5 Hit Frequency,
		/// any other About Data.
		/// </summary>
		public int ActiveTabPage
		{
			set
			{
				m_cPropertiesTbCtrl.SelectedIndex = 0;
				for (int nIndex = 0; nIndex < m_cPropertiesTbCtrl.TabPages.Count; nIndex++)
				{
					if (m_cPropertiesTbCtrl.TabPages[nIndex].TabIndex == value)
						m_cPropertiesTbCtrl.SelectedIndex = nIndex;
				}
			}
		}

		/// <summary>
		/// The window that Apply refreshes; without one the caller applies the settings after OK.
		/// </summary>
		public void SetGwGraphWindowForm(GwGraphWindowForm p_objGwGraphWindowForm)
		{
			m_objGwGraphWindowForm = p_objGwGraphWindowForm;
		}

		/// <summary>
		/// Sets the mark the Marks page preselects; call it before Initialize.
		/// </summary>
		public void SetRightClickMarkId(ref int p_nMarkId)
		{
			m_objMarkPage.SetRightClickMarkId(ref p_nMarkId);
		}

		/// <summary>
		/// Fills every page from the window's managers.
		/// </summary>
		public void Initialize(ref GwSeriesManager p_objGwSeriesManager, ref GwProperties p_objGwProperties,
			ref GwMarksManager p_objGwMarksManager, ref GwHitFrequency p_objGwHitFrequency)
		{
			m_objGwSeriesManager = p_objGwSeriesManager;
			m_objGwProperties = p_objGwProperties;
			m_objGwMarksManager = p_objGwMarksManager;
			m_objGwHitFrequency = p_objGwHitFrequency;

			m_objAboutDataPage.Initialize(ref m_objGwSeriesManager);
			m_objSeriesFormatPage.Initialize(ref m_objGwSeriesManager);
			m_objMarkPage.Initialize(ref m_objGwMarksManager, ref m_objGwSeriesManager);
			m_objHitFrequencyPage.Initialize(ref m_objGwHitFrequency, ref m_objGwSeriesManager);
			SetApplyButton(false);
		}

		/// <summary>
		/// Saves Series Format, Marks and Hit Frequency into the managers; true when a series
		/// format or hit-frequency colour changed.
		/// </summary>
		private bool SaveAllPages()
		{
			bool bModified = m_objSeriesFormatPage.SaveSeriesFormat();
			m_objMarkPage.SaveMarkPage();
			bModified |= m_objHitFrequencyPage.SaveSettings();
			return bModified;
		}

		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.m_cPropertiesDlgHelpBtn = new System.Windows.Forms.Button();
			this.m_cPropertiesDlgApplyBtn = new System.Windows.Forms.Button();
			this.m_cPropertiesDlgCancelBtn = new System.Windows.Forms.Button();
			this.m_cPropertiesDlgOKBtn = new System.Windows.Forms.Button();
			this.m_cPropertiesTbCtrl = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// m_cPropertiesDlgHelpBtn
			// 
			this.m_cPropertiesDlgHelpBtn.Location = new System.Drawing.Point(425, 418);
			this.m_cPropertiesDlgHelpBtn.Name = "m_cPropertiesDlgHelpBtn";
			this.m_cPropertiesDlgHelpBtn.TabIndex = 12;
			this.m_cPropertiesDlgHelpBtn.Text = "&Help";
			this.m_cPropertiesDlgHelpBtn.Click += new System.EventHandler(this.m_cPropertiesDlgHelpBtn_Click);
			// 
			// m_cPropertiesDlgApplyBtn
			// 
			this.m_cPropertiesDlgApplyBtn.Enabled = false;
			this.m_cPropertiesDlgApplyBtn.Location = new System.Drawing.Point(337, 418);
			this.m_cPropertiesDlgApplyBtn.Name = "m_cPropertiesDlgApplyBtn";
			this.m_cPropertiesDlgApplyBtn.TabIndex = 11;
			this.m_cPropertiesDlgApplyBtn.Text = "Apply";
			this.m_cPropertiesDlgApplyBtn.Click += new System.EventHandler(this.m_cPropertiesDlgApplyBtn_Click);
			// 
			// m_cPropertiesDlgCancelBtn
			// 
			this.m_cPropertiesDlgCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cPropertiesDlgCancelBtn.Location = new System.Drawing.Point(249, 418);
			this.m_cPropertiesDlgCancelBtn.Name = "m_cPropertiesDlgCancelBtn";
			this.m_cPropertiesDlgCancelBtn.TabIndex = 10;
			this.m_cPropertiesDlgCancelBtn.Text = "&Cancel";
			// 
			// m_cPropertiesDlgOKBtn
			// 
			this.m_cPropertiesDlgOKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_cPropertiesDlgOKBtn.Location = new System.Drawing.Point(161, 418);
			this.m_cPropertiesDlgOKBtn.Name = "m_cPropertiesDlgOKBtn";
			this.m_cPropertiesDlgOKBtn.TabIndex = 9;
			this.m_cPropertiesDlgOKBtn.Text = "OK";
			this.m_cPropertiesDlgOKBtn.Click += new System.EventHandler(this.m_cPropertiesDlgOKBtn_Click);
			// 
			// m_cPropertiesTbCtrl
			// 
			this.m_cPropertiesTbCtrl.Location = new System.Drawing.Point(11, 8);
			this.m_cPropertiesTbCtrl.Name = "m_cPropertiesTbCtrl";
			this.m_cPropertiesTbCtrl.SelectedIndex = 0;
			this.m_cPropertiesTbCtrl.Size = new System.Drawing.Size(496, 400);
			this.m_cPropertiesTbCtrl.TabIndex = 13;
			// 
			// GwPropertiesDlg
			// 
			this.AcceptButton = this.m_cPropertiesDlgOKBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cPropertiesDlgCancelBtn;
			this.ClientSize = new System.Drawing.Size(518, 450);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.m_cPropertiesTbCtrl,
				this.m_cPropertiesDlgHelpBtn,
				this.m_cPropertiesDlgApplyBtn,
				this.m_cPropertiesDlgCancelBtn,
				this.m_cPropertiesDlgOKBtn});
			this.Name = "GwPropertiesDlg";
			this.Text = "Properties";
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Saves the pages unless Apply has just done so; the DialogResult closes the dialog.
		/// </summary>
		private void m_cPropertiesDlgOKBtn_Click(object sender, EventArgs e)
		{
			if (!m_bApply || m_cPropertiesDlgApplyBtn.Enabled)
				SaveAllPages();
			m_bApply = false;
		}

		/// <summary>
		/// Saves the pages and refreshes the window at once.
		/// </summary>
		private void m_cPropertiesDlgApplyBtn_Click(object sender, EventArgs e)
		{
			bool bModified = SaveAllPages();
			m_bApply = true;
			SetApplyButton(false);
			if (m_objGwGraphWindowForm != null)
				m_objGwGraphWindowForm.ApplyPropertiesDlgSettings(bModified, true);
		}

		private void m_cPropertiesDlgHelpBtn_Click(object sender, EventArgs e)
		{
			TabPage objPage = m_cPropertiesTbCtrl.SelectedTab;
			if (objPage == m_objSeriesFormatPage)
				HelpTopic.ShowHelpTopic(HelpId.OVR_Series_Format_properties);
			else if (objPage == m_objMarkPage)
				HelpTopic.ShowHelpTopic(HelpId.OVR_Graph_Marks_properties);
			else if (objPage == m_objHitFrequencyPage)
				HelpTopic.ShowHelpTopic(HelpId.OVR_Graph_Hit_Frequency_properties);
			else
				HelpTopic.ShowHelpTopic(HelpId.OVR_About_Data_Graph_Window_Properties);
		}

		#endregion
	}
}
