/*
 * Lists every instrument known to the instrument manager, plus one entry per data filter of its
 * module, and records each entry's instrument and filter name in PwInstrumentName so later lookups
 * can start from the displayed text. Choosing an entry sets the data manager's current instrument
 * position and checks Define Bus when the instrument's support package has no framer. The two
 * radio buttons enable or disable the list, the add button and the checkbox, and Next is enabled
 * under Data from only while an entry is selected. The constructor only builds the controls, so
 * the list stays empty until SetDataManager is called.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CommLib;
using CommLib.Model;
using CommLib.Dialogs;
using Zalrotor.LogicAnalyzer.TpiNet;
using ProtocolWindow.Model;

namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// First page of the new protocol window wizard: the data source (a module, or a module seen
	/// through one of its data filters) or no data, and whether a bus is defined for the generic
	/// framer.
	/// </summary>
	public class PwDataSourcePage : CmWizardPage
	{
		private System.Windows.Forms.ListBox m_cDataSourceListBox;
		private System.Windows.Forms.Button m_cAddDataSrcBtn;
		private System.Windows.Forms.Label m_cDisplayMsgLbl;
		public System.Windows.Forms.RadioButton m_cNoDataRdBtn;
		private System.Windows.Forms.RadioButton m_cDataFromRdBtn;
		private System.Windows.Forms.CheckBox m_cDefineBusChkBox;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Told whether Next may be enabled, and asked to go Next on a double click.
		/// </summary>
		private PwNewProtocolWindowWizard m_objWizard = null;
		private PwDataManager m_objPwDataManager = null;
		/// <summary>
		/// Restored when Data from is checked again while the list has no selection.
		/// </summary>
		private int m_nPrevSelectedDataSourceIndex = 0;

		public PwDataSourcePage(PwNewProtocolWindowWizard p_objWizard)
		{
			InitializeComponent();
			m_objWizard = p_objWizard;
		}

		/// <summary>
		/// The data manager of the new window; the list is filled once it is known, since choosing
		/// a source sets the window's instrument in it.
		/// </summary>
		public void SetDataManager(ref PwDataManager p_objPwDataManager)
		{
			m_objPwDataManager = p_objPwDataManager;
			// Filling the list selects entry 0, which raises SelectedIndexChanged and writes to
			// the data manager, so the manager must be stored first.
			UpdateDataSources();
		}

		/// <summary>
		/// Checked when the data is to be framed by a bus definition (the generic framer)
		/// </summary>
		public CheckBox DefineBusCheckBox
		{
			get { return m_cDefineBusChkBox; }
		}

		public ListBox GetDataSourceListBox()
		{
			return m_cDataSourceListBox;
		}

		/// <summary>
		/// The data filter of a list entry; null for a module shown without filter.
		/// </summary>
		public string GetFilterName(string p_sListItem)
		{
			return PwInstrumentName.GetPwInstrumentName().GetFilterName(p_sListItem);
		}

		/// <summary>
		/// The instrument of a list entry, made the window's instrument.
		/// </summary>
		public CmInstrument GetSelectedInstrument(string p_sListItem)
		{
			PwInstrumentManager objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
			// Filter entries map to the same instrument name as their module entry, so both kinds
			// resolve to one position.
			string sInstrumentName = PwInstrumentName.GetPwInstrumentName().GetInstrumentName(p_sListItem);
			int nPosition = objPwInstrumentManager.GetInstrumentPosition(sInstrumentName);
			if (m_objPwDataManager != null)
			{
				// The position is stored even when negative, before the null return below.
				m_objPwDataManager.CurrentInstrumentPos = nPosition;
			}
			if (nPosition < 0)
			{
				return null;
			}
			return objPwInstrumentManager.GetInstrument(nPosition);
		}

		/// <summary>
		/// Looks for the framer of the instrument's support package. Without one the data can be
		/// framed only by a bus definition, so Define Bus is checked.
		/// </summary>
		public void CheckForFramer(CmInstrument p_objInstrument)
		{
			if (p_objInstrument == null || m_objPwDataManager == null)
			{
				return;
			}
			PwFramer objPwFramer = m_objPwDataManager.Framer;
			objPwFramer.CheckFramer(p_objInstrument.SuportPackageName);
			// CheckFramer sets FramerPresent for the package, so Define Bus ends up checked
			// exactly when no framer was found.
			m_cDefineBusChkBox.Checked = !objPwFramer.FramerPresent;
		}

		/// <summary>
		/// Lists each instrument and each of its data filters.
		/// </summary>
		private void UpdateDataSources()
		{
			PwInstrumentManager objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
			PwInstrumentName objPwInstrumentName = PwInstrumentName.GetPwInstrumentName();
			string sItem = null;

			m_cDataSourceListBox.Items.Clear();
			for (int nIndex = 0; nIndex < objPwInstrumentManager.InstrumentCount; nIndex++)
			{
				CmInstrument objInstrument = objPwInstrumentManager.GetInstrument(nIndex);
				// A read-only instrument is shown with its file name first, so an instrument M
				// from file F appears as "F: M", and its filter X as "F: M: X".
				sItem = objInstrument.ReadOnly ? objInstrument.FileName + ": " + objInstrument.InstrumentName : objInstrument.InstrumentName;
				m_cDataSourceListBox.Items.Add(sItem);
				// The display text is the key that GetSelectedInstrument and GetFilterName later
				// use to look up the entry.
				objPwInstrumentName.AddName(sItem, objInstrument.InstrumentName);

				ILAModule iModule = objInstrument.ModuleInterface;
				ArrayList aFilters = iModule.GetFiltersObject().List;
				for (int nFilter = 0; nFilter < aFilters.Count; nFilter++)
				{
					IFilter iFilter = (IFilter)aFilters[nFilter];
					string sFilterItem = sItem + ": " + iFilter.Name;
					m_cDataSourceListBox.Items.Add(sFilterItem);
					objPwInstrumentName.AddName(sFilterItem, objInstrument.InstrumentName);
					objPwInstrumentName.AddFilterName(sFilterItem, iFilter.Name);
				}
			}
			if (m_cDataSourceListBox.Items.Count > 0)
			{
				// After Clear nothing is selected, so this selection raises SelectedIndexChanged
				// and runs CheckForFramer for the first entry.
				m_cDataSourceListBox.SelectedIndex = 0;
				m_nPrevSelectedDataSourceIndex = 0;
			}
			else
			{
				// With no module there is nothing to frame.
				m_cNoDataRdBtn.Checked = true;
			}
		}

		/// <summary>
		/// Only Next is offered on this first page.
		/// </summary>
		protected override bool OnSetActive()
		{
			if (!base.OnSetActive())
			{
				return false;
			}
			Wizard.SetWizardButtons(WizardButton.Next);
			EnableDisableNextButton();
			return true;
		}

		private void EnableDisableNextButton()
		{
			if (m_cDataFromRdBtn.Checked)
			{
				m_cDataSourceListBox.Enabled = true;
				m_cAddDataSrcBtn.Enabled = true;
				m_cDefineBusChkBox.Enabled = true;
				// A list that has entries but no selection gets back the last entry the user
				// chose.
				if (m_cDataSourceListBox.Items.Count > 0 && m_cDataSourceListBox.SelectedIndex < 0)
				{
					m_cDataSourceListBox.SelectedIndex = m_nPrevSelectedDataSourceIndex;
				}
				m_objWizard.EnableNextButton(m_cDataSourceListBox.SelectedItem != null);
			}
			else
			{
				m_cDataSourceListBox.Enabled = false;
				m_cAddDataSrcBtn.Enabled = false;
				m_cDefineBusChkBox.Enabled = false;
				// With No data there is no source to choose, so the Next state does not depend on
				// the list.
				m_objWizard.EnableNextButton();
			}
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PwDataSourcePage));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_cDisplayMsgLbl = new System.Windows.Forms.Label();
			this.m_cDataFromRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cDataSourceListBox = new System.Windows.Forms.ListBox();
			this.m_cAddDataSrcBtn = new System.Windows.Forms.Button();
			this.m_cNoDataRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cDefineBusChkBox = new System.Windows.Forms.CheckBox();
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
			this.m_cDisplayMsgLbl.TabIndex = 0;
			this.m_cDisplayMsgLbl.Text = "What data would you like to display in the new Protocol window?";
			// 
			// m_cDataFromRdBtn
			// 
			this.m_cDataFromRdBtn.Checked = true;
			this.m_cDataFromRdBtn.Location = new System.Drawing.Point(179, 45);
			this.m_cDataFromRdBtn.Name = "m_cDataFromRdBtn";
			this.m_cDataFromRdBtn.TabIndex = 1;
			this.m_cDataFromRdBtn.TabStop = true;
			this.m_cDataFromRdBtn.Text = "Data from:";
			this.m_cDataFromRdBtn.CheckedChanged += new System.EventHandler(this.m_cDataFromRdBtn_CheckedChanged);
			// 
			// m_cDataSourceListBox
			// 
			this.m_cDataSourceListBox.HorizontalScrollbar = true;
			this.m_cDataSourceListBox.Location = new System.Drawing.Point(195, 70);
			this.m_cDataSourceListBox.Name = "m_cDataSourceListBox";
			this.m_cDataSourceListBox.Size = new System.Drawing.Size(184, 121);
			this.m_cDataSourceListBox.TabIndex = 2;
			this.m_cDataSourceListBox.DoubleClick += new System.EventHandler(this.m_cDataSourceListBox_DoubleClick);
			this.m_cDataSourceListBox.SelectedIndexChanged += new System.EventHandler(this.m_cDataSourceListBox_SelectedIndexChanged);
			// 
			// m_cAddDataSrcBtn
			// 
			this.m_cAddDataSrcBtn.Location = new System.Drawing.Point(195, 198);
			this.m_cAddDataSrcBtn.Name = "m_cAddDataSrcBtn";
			this.m_cAddDataSrcBtn.Size = new System.Drawing.Size(144, 24);
			this.m_cAddDataSrcBtn.TabIndex = 3;
			this.m_cAddDataSrcBtn.Text = "Add Data Source...";
			this.m_cAddDataSrcBtn.Click += new System.EventHandler(this.m_cAddDataSrcBtn_Click);
			// 
			// m_cDefineBusChkBox
			// 
			this.m_cDefineBusChkBox.Location = new System.Drawing.Point(195, 228);
			this.m_cDefineBusChkBox.Name = "m_cDefineBusChkBox";
			this.m_cDefineBusChkBox.Size = new System.Drawing.Size(200, 24);
			this.m_cDefineBusChkBox.TabIndex = 4;
			this.m_cDefineBusChkBox.Text = "Define Bus (Generic Framer)";
			// 
			// m_cNoDataRdBtn
			// 
			this.m_cNoDataRdBtn.Location = new System.Drawing.Point(179, 262);
			this.m_cNoDataRdBtn.Name = "m_cNoDataRdBtn";
			this.m_cNoDataRdBtn.TabIndex = 5;
			this.m_cNoDataRdBtn.Text = "No data";
			this.m_cNoDataRdBtn.CheckedChanged += new System.EventHandler(this.m_cNoDataRdBtn_CheckedChanged);
			// 
			// PwDataSourcePage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cNoDataRdBtn,
																		  this.m_cDefineBusChkBox,
																		  this.m_cAddDataSrcBtn,
																		  this.m_cDataSourceListBox,
																		  this.m_cDataFromRdBtn,
																		  this.m_cDisplayMsgLbl,
																		  this.pictureBox1});
			this.Name = "PwDataSourcePage";
			this.Size = new System.Drawing.Size(500, 315);
			this.ResumeLayout(false);
		}
		#endregion

		#region Event handlers
		private void m_cDataFromRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisableNextButton();
		}

		private void m_cNoDataRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisableNextButton();
		}

		private void m_cDataSourceListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the list also raises this event with no selection; it is ignored so the
			// data manager keeps its position.
			if (m_cDataSourceListBox.SelectedItem == null)
			{
				return;
			}
			m_nPrevSelectedDataSourceIndex = m_cDataSourceListBox.SelectedIndex;
			CheckForFramer(GetSelectedInstrument(m_cDataSourceListBox.SelectedItem.ToString()));
		}

		/// <summary>
		/// A double click acts as Next.
		/// </summary>
		private void m_cDataSourceListBox_DoubleClick(object sender, System.EventArgs e)
		{
			if (m_cDataSourceListBox.SelectedItem != null)
			{
				m_objWizard.OnWizardNextButton();
			}
		}

		/// <summary>
		/// The host adds modules of another acquisition as references; the list is rebuilt and the
		/// first new entry selected.
		/// </summary>
		private void m_cAddDataSrcBtn_Click(object sender, System.EventArgs e)
		{
			// Because the rebuilt list keeps its old order, the first new entry lands at this old
			// count.
			int nOldCount = m_cDataSourceListBox.Items.Count;
			PwHelpTopic.PluginSupport.ShowAddDataSourceDialog();
			UpdateDataSources();
			if (nOldCount < m_cDataSourceListBox.Items.Count)
			{
				// With three entries before and one added module with one filter, the list grows
				// to five and index 3, the new module, is selected.
				m_cDataSourceListBox.SelectedIndex = nOldCount;
			}
			// The dialog may have added the first entries to an empty list, so the controls and
			// Next are updated again.
			EnableDisableNextButton();
		}
		#endregion
	}
}
