using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using CommLib.Dialogs;
using CommLib.Enums;
using CommLib.Model;
using Zalrotor.LogicAnalyzer.TpiNet;
using GraphWindow.Model;

namespace GraphWindow.Dialogs
{
	/// <summary>
	/// The wizard of a new Graph window: the data source (or no data), the X and Y axis types of
	/// the first series, and the window's name.
	/// </summary>
	public class GwNewGraphWindowWizard : CmWizardForm
	{
		/// <summary>
		/// Upper limit on the channel count of a group chosen for either axis.
		/// </summary>
		const int MAX_BITS_SUPPORT_FOR_GROUP = 32;

		#region Class Members

		private System.ComponentModel.IContainer components = null;
		private GwInstrumentManager m_objGwInstrumentManager = null;
		private GwDataSourcePage m_objGwDataSourcePage = null;
		private GwAxisTypePage m_objGwAxisTypePage = null;
		private GwNamePage m_objGwNamePage = null;

		/// <summary>
		/// One-based step counter: step 1 is page 0, step 2 page 1, step 3 page 2.
		/// </summary>
		short m_cSelectedPage = 1;
		private bool m_bNoData = false;
		private GwInstrument m_objGwInstrument = null;
		private string m_strReqFilterName = "";
		private string m_sXAxisGroupName = null;
		private string m_sYAxisGroupName = null;
		private AxisType m_sXAxisType;
		private AxisType m_sYAxisType;

		#endregion

		#region Constructor

		public GwNewGraphWindowWizard()
		{
			InitializeComponent();
			m_objGwDataSourcePage = new GwDataSourcePage();
			m_objGwAxisTypePage = new GwAxisTypePage();
			m_objGwNamePage = new GwNamePage();
			// Add the wizard pages
			Controls.AddRange(new Control[] { m_objGwDataSourcePage, m_objGwAxisTypePage, m_objGwNamePage });
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when "No data" was chosen: the window is created without a series.
		/// </summary>
		public bool NoData
		{
			get { return m_bNoData; }
		}

		public GwDataSourcePage DataSourcePage
		{
			get { return m_objGwDataSourcePage; }
		}

		public GwAxisTypePage AxisTypePage
		{
			get { return m_objGwAxisTypePage; }
		}

		public GwNamePage NamePage
		{
			get { return m_objGwNamePage; }
		}

		#endregion

		#region Methods

		public void SetInstrumentManager(ref GwInstrumentManager p_objGwInstrumentManager)
		{
			m_objGwInstrumentManager = p_objGwInstrumentManager;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.m_cFinishButton.Click += new EventHandler(this.m_cFinishButton_Click);
			this.m_cHelpButton.Visible = true;
			this.m_cHelpButton.Click += new EventHandler(this.m_cHelpButton_Click);
			this.m_cBackButton.Visible = true;
			this.m_cBackButton.Click += new EventHandler(this.m_cBackButton_Click);
			this.m_cNextButton.Visible = true;
			this.m_cNextButton.Click += new EventHandler(this.m_cNextButton_Click);
			this.m_cCancelButton.Visible = true;
			this.AcceptButton = this.m_cNextButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cCancelButton;
			this.ClientSize = new System.Drawing.Size(500, 365);
			this.Name = "GwNewGraphWindowWizard";
			this.Text = "New Graph Window";
			// The inherited buttons follow the new size only when the layout is performed here.
			this.ResumeLayout(true);
		}

		public void EnableNextButton()
		{
			m_cNextButton.Enabled = true;
		}

		public void DisableNextButton()
		{
			m_cNextButton.Enabled = false;
		}

		/// <summary>
		/// The Finish button is offered on the name page only.
		/// </summary>
		private void EnableFinishButton(bool p_bEnable)
		{
			m_cFinishButton.Enabled = p_bEnable;
		}

		/// <summary>
		/// Completes the active page and moves on: from the data source page to the axis page (to
		/// the name page for "No data"), from the axis page to the name page.
		/// </summary>
		public void InvokeNextButtonEvent()
		{
			try
			{
				if (m_cSelectedPage == 1)
				{
					m_bNoData = m_objGwDataSourcePage.GetNoDataRadioBtn().Checked;
					if (m_bNoData)
					{
						ActivatePage(2);
						m_cSelectedPage = 3;
						EnableFinishButton(true);
						return;
					}
					CallDataSourcePage();
					ActivatePage(1);
					m_cSelectedPage = 2;
				}
				else if (m_cSelectedPage == 2)
				{
					ActivatePage(2);
					m_cSelectedPage = 3;
					EnableFinishButton(true);
				}
			}
			catch
			{
				Trace.WriteLine("Error in Next Button Click of New Graph Window Wizard");
			}
		}

		/// <summary>
		/// Finds the instrument (and filter) of the selected list entry, built the same way the
		/// data source page builds it, and fills the axis page with its groups.
		/// </summary>
		private void CallDataSourcePage()
		{
			string l_sSelectedDataSource = m_objGwDataSourcePage.GetDataSourceListBox().SelectedItem.ToString();
			bool l_bIsFilter = false;
			bool l_bFound = false;
			m_objGwInstrument = null;
			m_strReqFilterName = "";

			for (int l_nInstIndex = 0; l_nInstIndex < m_objGwInstrumentManager.InstrumentCount && !l_bFound; l_nInstIndex++)
			{
				CmInstrument l_objInstrument = m_objGwInstrumentManager.GetInstrument(l_nInstIndex);
				string l_sItemInListbox = l_objInstrument.ReadOnly ? l_objInstrument.FileName + ": " + l_objInstrument.InstrumentName : l_objInstrument.InstrumentName;
				if (String.CompareOrdinal(l_sSelectedDataSource, l_sItemInListbox) == 0)
				{
					m_objGwInstrument = (GwInstrument)l_objInstrument;
					l_bFound = true;
					break;
				}

				ArrayList l_objFilterList = l_objInstrument.ModuleInterface.GetFiltersObject().List;
				for (int j = 0; j < l_objFilterList.Count; j++)
				{
					IFilter l_objFilter = (IFilter)l_objFilterList[j];
					if (String.CompareOrdinal(l_sItemInListbox + ": " + l_objFilter.Name, l_sSelectedDataSource) == 0)
					{
						m_objGwInstrument = (GwInstrument)l_objInstrument;
						m_strReqFilterName = l_objFilter.Name;
						l_bIsFilter = true;
						l_bFound = true;
						break;
					}
				}
			}

			m_objGwDataSourcePage.SelectedDataSource = m_objGwInstrument.InstrumentName;
			m_objGwAxisTypePage.SelectedDataSource = m_objGwInstrument.InstrumentName;
			if (l_bIsFilter == false)
			{
				m_objGwAxisTypePage.UpdateGroupsInCombo(m_objGwInstrument.FilePath);
			}
			else
			{
				m_objGwAxisTypePage.UpdateFilterGroupsInCombo(m_strReqFilterName, m_objGwInstrument.FilePath);
			}
			m_objGwAxisTypePage.GetDisplayLabelValue = l_sSelectedDataSource;
			m_objGwAxisTypePage.GetAxisLabel().Text = l_sSelectedDataSource;
		}

		/// <summary>
		/// The axis kind and the name stored with the series for the choice on the axis page.
		/// </summary>
		private void GetAxisChoice(RadioButton p_cSampleNum, RadioButton p_cRowLine, RadioButton p_cTimeStamp,
			string p_sSampleNumber, string p_sTimeStamp, string p_sGroup, out AxisType p_eAxisType, out string p_sGroupName)
		{
			if (p_cSampleNum.Checked)
			{
				if (String.CompareOrdinal(p_sSampleNumber, "Begin") == 0)
					p_eAxisType = AxisType.SampleNumberBegin;
				else if (String.CompareOrdinal(p_sSampleNumber, "Trigger") == 0)
					p_eAxisType = AxisType.SampleNumberTrigger;
				else
					p_eAxisType = AxisType.SampleNumberEnd;
				p_sGroupName = "Sample Number - " + p_sSampleNumber;
			}
			else if (p_cRowLine.Checked)
			{
				p_eAxisType = AxisType.RowLineNumber;
				p_sGroupName = "Row Number";
			}
			else if (p_cTimeStamp.Checked)
			{
				p_eAxisType = String.CompareOrdinal(p_sTimeStamp, "Previous") == 0 ? AxisType.TimeStampPrevious : AxisType.TimeStampAbsolute;
				p_sGroupName = "Timestamp - " + p_sTimeStamp;
			}
			else
			{
				p_eAxisType = AxisType.Groups;
				p_sGroupName = p_sGroup;
			}
		}

		/// <summary>
		/// True when the group chosen on an axis is wider than the window can plot.
		/// </summary>
		private bool IsGroupTooWide(RadioButton p_cValueOfGroup, string p_sGroup)
		{
			if (!p_cValueOfGroup.Checked)
				return false;
			ArrayList l_aGroupList = m_objGwInstrumentManager.GetGroupList(m_objGwInstrument.InstrumentName, m_objGwInstrument.FilePath);
			if (l_aGroupList != null)
			{
				foreach (CmChannelGroup channelGroup in l_aGroupList)
				{
					if (String.CompareOrdinal(channelGroup.GroupName, p_sGroup) == 0 && channelGroup.GetChannelCount() > MAX_BITS_SUPPORT_FOR_GROUP)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The title entered on the name page
		/// </summary>
		public string GetGraphTitle()
		{
			return m_objGwNamePage.GraphTitle;
		}

		/// <summary>
		/// Creates the window's first series from the wizard's choice and adds it to the window's
		/// series manager; "No data" adds none.
		/// </summary>
		public void CreateSeries(ref GwSeriesManager p_objGwSeriesManager)
		{
			if (m_bNoData || m_objGwInstrument == null)
				return;

			GwSeries objGwSeries = null;
			string sInstrumentName = m_objGwInstrument.InstrumentName;
			p_objGwSeriesManager.CreateSeries(sInstrumentName, m_sXAxisGroupName, m_sXAxisType,
				sInstrumentName, m_sYAxisGroupName, m_sYAxisType,
				m_strReqFilterName, m_strReqFilterName, m_objGwInstrument.FileName, m_objGwInstrument.FileName,
				m_objGwInstrument.FilePath, m_objGwInstrument.FilePath, ref objGwSeries);
			p_objGwSeriesManager.AddSeries(ref objGwSeries);
			p_objGwSeriesManager.XpreviousType = m_sXAxisType;
			p_objGwSeriesManager.YpreviousType = m_sYAxisType;
		}

		#endregion

		#region Event Handlers

		private void m_cNextButton_Click(object sender, System.EventArgs e)
		{
			InvokeNextButtonEvent();
		}

		private void m_cBackButton_Click(object sender, System.EventArgs e)
		{
			// In no-data mode Back returns to the source page, since the axis page was skipped.
			if (m_bNoData || m_cSelectedPage <= 2)
			{
				ActivatePage(0);
				m_cSelectedPage = 1;
			}
			else
			{
				ActivatePage(1);
				m_cSelectedPage = 2;
			}
			EnableFinishButton(false);
		}

		private void m_cHelpButton_Click(object sender, System.EventArgs e)
		{
			if (m_cSelectedPage == 1)
				HelpTopic.ShowHelpTopic(HelpId.OVR_New_Graph_Data_Window);
			else if (m_cSelectedPage == 2)
				HelpTopic.ShowHelpTopic(HelpId.OVR_New_Graph_window_select_series);
			else
				HelpTopic.ShowHelpTopic(HelpId.OVR_wiz_graph_window_name);
		}

		/// <summary>
		/// Checks the name (not blank, no other data window of that name) and the groups (32 bits
		/// at most), then keeps the choice; DialogResult None keeps the wizard open.
		/// </summary>
		private void m_cFinishButton_Click(object sender, System.EventArgs e)
		{
			string sTitle = m_objGwNamePage.GetGraphTitleTextBox().Text;
			if (sTitle.Trim() == string.Empty)
			{
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_INVALID_DATA_WINDOW_NAME, TlaPlugInType.GRAPH_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				return;
			}
			foreach (object objDataWindow in HelpTopic.PluginSupport.System.DataWindows)
			{
				if (String.CompareOrdinal(((Zalrotor.LogicAnalyzer.Common.IDataWindow)objDataWindow).UserName, sTitle) == 0)
				{
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DUPLICATE_DATA_WINDOW_NAME, TlaPlugInType.GRAPH_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					DialogResult = DialogResult.None;
					return;
				}
			}

			if (!m_bNoData)
			{
				if (IsGroupTooWide(m_objGwAxisTypePage.GetXAxisValueOfGrpRdButton(), m_objGwAxisTypePage.SelectedXAxisGroup)
					|| IsGroupTooWide(m_objGwAxisTypePage.GetYAxisValueOfGrpRdButton(), m_objGwAxisTypePage.SelectedYAxisGroup))
				{
					ActivatePage(1);
					m_cSelectedPage = 2;
					EnableFinishButton(false);
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_GW_SUPPORT, TlaPlugInType.GRAPH_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					DialogResult = DialogResult.None;
					return;
				}
				GetAxisChoice(m_objGwAxisTypePage.GetXAxisSampleNumRdButton(), m_objGwAxisTypePage.GetXAxisRowLineRdButton(),
					m_objGwAxisTypePage.GetXAxisTimeStampRdButton(), m_objGwAxisTypePage.SelectedXAxisSampleNumber,
					m_objGwAxisTypePage.SelectedXAxisTimeStamp, m_objGwAxisTypePage.SelectedXAxisGroup, out m_sXAxisType, out m_sXAxisGroupName);
				GetAxisChoice(m_objGwAxisTypePage.GetYAxisSampleNumRdButton(), m_objGwAxisTypePage.GetYAxisRowLineRdButton(),
					m_objGwAxisTypePage.GetYAxisTimeStampRdButton(), m_objGwAxisTypePage.SelectedYAxisSampleNumber,
					m_objGwAxisTypePage.SelectedYAxisTimeStamp, m_objGwAxisTypePage.SelectedYAxisGroup, out m_sYAxisType, out m_sYAxisGroupName);
			}
			m_objGwNamePage.GraphTitle = sTitle;
			DialogResult = DialogResult.OK;
		}

		#endregion
	}
}
