using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zalrotor.LogicAnalyzer.Common;

using CommLib.Model;

using BusScope.Model;

namespace BusScope.Dialogs
{
	/// <summary>
	/// The channel tab page of the setup dialog: the instrument's channels listed by group, by
	/// probe or by name, each row with an Analyze and a Show check box. Checking a channel
	/// writes BsChannelSetup.SelectionList (Analysis, Show), the analysis and show counts and the
	/// physical modules in use (BsSetup.ModulesSelected) of the selected setup. A channel is shown
	/// only while it is analyzed. Columns of the three trees: 1 Analyze, 2 Show, 3 group, 4 and 5
	/// the hardware and user names (the name tree has the user name first).
	/// </summary>
	public class BsChannelSetupPage : TabPage
	{
		#region Constants

		private const int ANALYZE_COLUMN = 1;
		private const int SHOW_COLUMN = 2;
		private const int GROUP_COLUMN = 3;
		private const string ANALYZED_TOOL_TIP = "Analyzed";

		#endregion

		#region Controls

		public AxMultiColTreeCtrlLib.AxMultiColTreeCtrl m_cAxGroupMultiColTreeCtrl;
		public AxMultiColTreeCtrlLib.AxMultiColTreeCtrl m_cAxProbeMultiColTreeCtrl;
		public AxMultiColTreeCtrlLib.AxMultiColTreeCtrl m_cAxNameMultiColTreeCtrl;
		public GroupBox m_cGrpBx;
		/// <summary>
		/// The width the dialog gave the group box; the trees are laid out in it.
		/// </summary>
		public int m_nGrpBxWidth = 0;
		private RadioButton m_cByGroupRdBtn;
		private RadioButton m_cByProbeRdBtn;
		private RadioButton m_cByNameRdBtn;

		#endregion

		#region Members

		private BsInstrument m_objSelectedInstrument = null;
		private BsSetup m_objSelectedSetup = null;
		/// <summary>
		/// Row k + 1 of the group tree holds the hardware name at index k; "" for a group row.
		/// </summary>
		private ArrayList m_aGroupRowChannels = new ArrayList();

		#endregion

		#region Constructors

		public BsChannelSetupPage()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		public BsInstrument SelectedInstrument
		{
			set { m_objSelectedInstrument = value; }
		}

		public BsSetup SelectedSetup
		{
			set { m_objSelectedSetup = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Lists the selected instrument's channels in the three trees and shows the selected
		/// setup's choices in them.
		/// </summary>
		public void Initialize()
		{
			if (m_objSelectedInstrument == null || m_objSelectedSetup == null)
			{
				return;
			}
			if (m_nGrpBxWidth > 0)
			{
				m_cGrpBx.Width = m_nGrpBxWidth;
			}
			FillGroupTree();
			FillProbeTree();
			FillNameTree();
			UpdateAllTrees();

			m_cByGroupRdBtn.Enabled = !m_objSelectedInstrument.ReadOnly;
			m_cByProbeRdBtn.Enabled = !m_objSelectedInstrument.ReadOnly;
			m_cByNameRdBtn.Enabled = !m_objSelectedInstrument.ReadOnly;
		}

		/// <summary>
		/// Sets the check boxes and tool tips of every row from the setup's channel selections.
		/// </summary>
		public void UpdateAllTrees()
		{
			int nRow = 0;

			if (m_objSelectedSetup == null || m_objSelectedSetup.ChannelSetup.SelectionList == null)
			{
				return;
			}
			for (nRow = 1; nRow <= m_cAxGroupMultiColTreeCtrl.GetRowCount(); nRow++)
			{
				UpdateRow(m_cAxGroupMultiColTreeCtrl, nRow, (string)m_aGroupRowChannels[nRow - 1]);
			}
			for (nRow = 1; nRow <= m_cAxProbeMultiColTreeCtrl.GetRowCount(); nRow++)
			{
				UpdateRow(m_cAxProbeMultiColTreeCtrl, nRow, m_cAxProbeMultiColTreeCtrl.GetCellText(nRow, 4));
			}
			for (nRow = 1; nRow <= m_cAxNameMultiColTreeCtrl.GetRowCount(); nRow++)
			{
				UpdateRow(m_cAxNameMultiColTreeCtrl, nRow, m_cAxNameMultiColTreeCtrl.GetCellText(nRow, 5));
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Group rows (group name in column 3) followed by the rows of their channels.
		/// </summary>
		private void FillGroupTree()
		{
			ArrayList aGroups = m_objSelectedInstrument.GetGroupList();
			int nRow = 0;

			m_aGroupRowChannels.Clear();
			foreach (CmChannelGroup objGroup in aGroups)
			{
				m_aGroupRowChannels.Add("");
				foreach (IChannelBit iBit in objGroup.GetChannelArrayList())
				{
					m_aGroupRowChannels.Add(iBit.HardwareName);
				}
			}
			PrepareTree(m_cAxGroupMultiColTreeCtrl, m_aGroupRowChannels.Count, "Group", "Probe", "Name");
			foreach (CmChannelGroup objGroup in aGroups)
			{
				nRow++;
				m_cAxGroupMultiColTreeCtrl.SetCellText(nRow, GROUP_COLUMN, objGroup.GroupName);
				m_cAxGroupMultiColTreeCtrl.EnableCheckBox(nRow, ANALYZE_COLUMN, (short)(m_objSelectedInstrument.ReadOnly ? 0 : 1));
				foreach (IChannelBit iBit in objGroup.GetChannelArrayList())
				{
					nRow++;
					m_cAxGroupMultiColTreeCtrl.SetCellText(nRow, 4, iBit.HardwareName);
					m_cAxGroupMultiColTreeCtrl.SetCellText(nRow, 5, iBit.Name);
				}
			}
		}

		/// <summary>
		/// One row per channel, in hardware name order.
		/// </summary>
		private void FillProbeTree()
		{
			ArrayList aChannels = m_objSelectedInstrument.InstrumentChannels;

			PrepareTree(m_cAxProbeMultiColTreeCtrl, aChannels.Count, "", "Probe", "Name");
			m_cAxProbeMultiColTreeCtrl.ShowHideColumn(GROUP_COLUMN, false);
			for (int nIndex = 0; nIndex < aChannels.Count; nIndex++)
			{
				m_cAxProbeMultiColTreeCtrl.SetCellText(nIndex + 1, 4, ((IChannelBit)aChannels[nIndex]).HardwareName);
				m_cAxProbeMultiColTreeCtrl.SetCellText(nIndex + 1, 5, ((IChannelBit)aChannels[nIndex]).Name);
			}
		}

		/// <summary>
		/// One row per channel, in user name order; channels without a name are hidden.
		/// </summary>
		private void FillNameTree()
		{
			ArrayList aChannels = m_objSelectedInstrument.UserChannelNames;

			PrepareTree(m_cAxNameMultiColTreeCtrl, aChannels.Count, "", "Name", "Probe");
			m_cAxNameMultiColTreeCtrl.ShowHideColumn(GROUP_COLUMN, false);
			for (int nIndex = 0; nIndex < aChannels.Count; nIndex++)
			{
				m_cAxNameMultiColTreeCtrl.SetCellText(nIndex + 1, 4, ((IChannelBit)aChannels[nIndex]).Name);
				m_cAxNameMultiColTreeCtrl.SetCellText(nIndex + 1, 5, ((IChannelBit)aChannels[nIndex]).HardwareName);
				if (((IChannelBit)aChannels[nIndex]).Name.Length == 0)
				{
					m_cAxNameMultiColTreeCtrl.ShowRow((short)(nIndex + 1), false);
				}
			}
		}

		private void PrepareTree(AxMultiColTreeCtrlLib.AxMultiColTreeCtrl p_cTree, int p_nRows,
			string p_sColumn3, string p_sColumn4, string p_sColumn5)
		{
			p_cTree.ClearGridContents();
			p_cTree.SetParentCount(p_nRows);
			p_cTree.ShowCheckBoxColumn(true);
			p_cTree.CreateTreeGrid();
			p_cTree.HideRowHeader();
			p_cTree.EnableScrollBar(true);
			p_cTree.SetCellText(0, ANALYZE_COLUMN, "Analyze");
			p_cTree.SetCellText(0, SHOW_COLUMN, "Show");
			p_cTree.SetCellText(0, GROUP_COLUMN, p_sColumn3);
			p_cTree.SetCellText(0, 4, p_sColumn4);
			p_cTree.SetCellText(0, 5, p_sColumn5);
		}

		/// <summary>
		/// The check boxes of one row from the selection of its channel; a group row is checked
		/// when all its channels are analyzed.
		/// </summary>
		private void UpdateRow(AxMultiColTreeCtrlLib.AxMultiColTreeCtrl p_cTree, int p_nRow, string p_sHardwareName)
		{
			BsChannelSelections[] aSelections = m_objSelectedSetup.ChannelSetup.SelectionList;
			short nEditable = (short)(m_objSelectedInstrument.ReadOnly ? 0 : 1);
			int nIndex = GetChannelIndex(p_sHardwareName);

			if (p_sHardwareName.Length == 0)
			{
				p_cTree.SetCellCheck(p_nRow, ANALYZE_COLUMN, IsGroupAnalyzed(p_nRow) ? 1 : 0);
				p_cTree.EnableCheckBox(p_nRow, ANALYZE_COLUMN, nEditable);
				return;
			}
			if (nIndex < 0)
			{
				return;
			}
			p_cTree.SetCellCheck(p_nRow, ANALYZE_COLUMN, aSelections[nIndex].Analysis ? 1 : 0);
			p_cTree.EnableCheckBox(p_nRow, ANALYZE_COLUMN, nEditable);
			p_cTree.SetCellCheck(p_nRow, SHOW_COLUMN, aSelections[nIndex].Show ? 1 : 0);
			p_cTree.EnableCheckBox(p_nRow, SHOW_COLUMN, (short)(aSelections[nIndex].Analysis ? nEditable : 0));
			p_cTree.SetToolTipText(p_nRow, 4, aSelections[nIndex].ShowToolTip ? ANALYZED_TOOL_TIP : "");
			p_cTree.SetToolTipText(p_nRow, 5, aSelections[nIndex].ShowToolTip ? ANALYZED_TOOL_TIP : "");
		}

		/// <summary>
		/// True when every channel row after group row p_nRow, up to the next group, is analyzed.
		/// </summary>
		private bool IsGroupAnalyzed(int p_nRow)
		{
			bool bAnalyzed = false;
			for (int nRow = p_nRow + 1; nRow <= m_aGroupRowChannels.Count && ((string)m_aGroupRowChannels[nRow - 1]).Length > 0; nRow++)
			{
				int nIndex = GetChannelIndex((string)m_aGroupRowChannels[nRow - 1]);
				if (nIndex < 0 || !m_objSelectedSetup.ChannelSetup.SelectionList[nIndex].Analysis)
				{
					return false;
				}
				bAnalyzed = true;
			}
			return bAnalyzed;
		}

		/// <summary>
		/// The position of the channel in the instrument's channels (the index of SelectionList),
		/// or -1.
		/// </summary>
		private int GetChannelIndex(string p_sHardwareName)
		{
			int nIndex = -1;
			if (p_sHardwareName.Length == 0)
			{
				return -1;
			}
			m_objSelectedInstrument.SortChannels.GetChannelIndexByHardwareName(p_sHardwareName, ref nIndex);
			return nIndex;
		}

		/// <summary>
		/// Analyzes or stops analyzing a channel; an analyzed channel is shown, and one that is no
		/// longer analyzed is no longer shown.
		/// </summary>
		private void SetAnalysis(int p_nIndex, bool p_bAnalysis)
		{
			BsChannelSetup objChannelSetup = m_objSelectedSetup.ChannelSetup;
			BsChannelSelections[] aSelections = objChannelSetup.SelectionList;

			if (p_nIndex < 0 || aSelections[p_nIndex].Analysis == p_bAnalysis)
			{
				return;
			}
			aSelections[p_nIndex].Analysis = p_bAnalysis;
			objChannelSetup.AnalysisChannelsCount += p_bAnalysis ? 1 : -1;
			if (aSelections[p_nIndex].Show != p_bAnalysis)
			{
				aSelections[p_nIndex].Show = p_bAnalysis;
				objChannelSetup.ShowChannelsCount += p_bAnalysis ? 1 : -1;
			}
		}

		private void SetShow(int p_nIndex, bool p_bShow)
		{
			BsChannelSetup objChannelSetup = m_objSelectedSetup.ChannelSetup;
			BsChannelSelections[] aSelections = objChannelSetup.SelectionList;

			if (p_nIndex < 0 || !aSelections[p_nIndex].Analysis || aSelections[p_nIndex].Show == p_bShow)
			{
				return;
			}
			aSelections[p_nIndex].Show = p_bShow;
			objChannelSetup.ShowChannelsCount += p_bShow ? 1 : -1;
		}

		/// <summary>
		/// Marks the physical modules that hold an analyzed channel.
		/// </summary>
		private void UpdateModulesSelected()
		{
			bool[] aModules = new bool[5];
			BsChannelSelections[] aSelections = m_objSelectedSetup.ChannelSetup.SelectionList;

			for (int nIndex = 0; nIndex < aSelections.Length; nIndex++)
			{
				if (aSelections[nIndex].Analysis)
				{
					int nModule = GetModulePos(((IChannelBit)m_objSelectedInstrument.InstrumentChannels[nIndex]).HardwareName);
					if (nModule >= 0 && nModule < aModules.Length)
					{
						aModules[nModule] = true;
					}
				}
			}
			m_objSelectedSetup.ModulesSelected = aModules;
		}

		/// <summary>
		/// The position of the channel's module among the merged modules, from its hardware name:
		/// a name not starting with 'S' is on the master, "S&lt;n&gt;..." on a slave (the same
		/// layout as the clock page and the setup dialog use).
		/// </summary>
		private int GetModulePos(string p_sHardwareName)
		{
			bool bSlave = p_sHardwareName.Length > 1 && p_sHardwareName[0] == 'S';
			char cSlave = bSlave ? p_sHardwareName[1] : ' ';

			switch (m_objSelectedInstrument.MergedModuleCount)
			{
				case 2:
					return bSlave ? 1 : 0;
				case 3:
					return !bSlave ? 1 : (cSlave == '2' ? 0 : 2);
				case 4:
					return !bSlave ? 1 : (cSlave == '2' ? 0 : (cSlave == '3' ? 3 : 2));
				case 5:
					return !bSlave ? 2 : (cSlave == '4' ? 0 : (cSlave == '2' ? 1 : (cSlave == '3' ? 4 : 3)));
				default:
					return 0;
			}
		}

		private void InitializeComponent()
		{
			m_cGrpBx = new GroupBox();
			m_cByGroupRdBtn = new RadioButton();
			m_cByProbeRdBtn = new RadioButton();
			m_cByNameRdBtn = new RadioButton();
			m_cAxGroupMultiColTreeCtrl = new AxMultiColTreeCtrlLib.AxMultiColTreeCtrl();
			m_cAxProbeMultiColTreeCtrl = new AxMultiColTreeCtrlLib.AxMultiColTreeCtrl();
			m_cAxNameMultiColTreeCtrl = new AxMultiColTreeCtrlLib.AxMultiColTreeCtrl();
			((ISupportInitialize)m_cAxGroupMultiColTreeCtrl).BeginInit();
			((ISupportInitialize)m_cAxProbeMultiColTreeCtrl).BeginInit();
			((ISupportInitialize)m_cAxNameMultiColTreeCtrl).BeginInit();
			m_cGrpBx.SuspendLayout();
			SuspendLayout();

			m_cByGroupRdBtn.Location = new Point(24, 8);
			m_cByGroupRdBtn.Name = "m_cByGroupRdBtn";
			m_cByGroupRdBtn.Size = new Size(80, 20);
			m_cByGroupRdBtn.TabIndex = 0;
			m_cByGroupRdBtn.Text = "By Group";
			m_cByGroupRdBtn.CheckedChanged += new EventHandler(ViewRdBtn_CheckedChanged);

			m_cByProbeRdBtn.Location = new Point(128, 8);
			m_cByProbeRdBtn.Name = "m_cByProbeRdBtn";
			m_cByProbeRdBtn.Size = new Size(80, 20);
			m_cByProbeRdBtn.TabIndex = 1;
			m_cByProbeRdBtn.Text = "By Probe";
			m_cByProbeRdBtn.Checked = true;
			m_cByProbeRdBtn.CheckedChanged += new EventHandler(ViewRdBtn_CheckedChanged);

			m_cByNameRdBtn.Location = new Point(232, 8);
			m_cByNameRdBtn.Name = "m_cByNameRdBtn";
			m_cByNameRdBtn.Size = new Size(80, 20);
			m_cByNameRdBtn.TabIndex = 2;
			m_cByNameRdBtn.Text = "By Name";
			m_cByNameRdBtn.CheckedChanged += new EventHandler(ViewRdBtn_CheckedChanged);

			m_cGrpBx.Location = new Point(8, 32);
			m_cGrpBx.Name = "m_cGrpBx";
			m_cGrpBx.Size = new Size(440, 262);
			m_cGrpBx.TabIndex = 3;
			m_cGrpBx.TabStop = false;
			m_cGrpBx.Text = "Channels";
			m_cGrpBx.Resize += new EventHandler(GrpBx_Resize);
			m_cGrpBx.Controls.Add(m_cAxGroupMultiColTreeCtrl);
			m_cGrpBx.Controls.Add(m_cAxProbeMultiColTreeCtrl);
			m_cGrpBx.Controls.Add(m_cAxNameMultiColTreeCtrl);

			foreach (AxMultiColTreeCtrlLib.AxMultiColTreeCtrl cTree in new AxMultiColTreeCtrlLib.AxMultiColTreeCtrl[] {
				m_cAxGroupMultiColTreeCtrl, m_cAxProbeMultiColTreeCtrl, m_cAxNameMultiColTreeCtrl })
			{
				cTree.Location = new Point(8, 16);
				cTree.Size = new Size(424, 238);
				cTree.OnCheckBoxClick += new AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler(Tree_OnCheckBoxClick);
			}
			m_cAxGroupMultiColTreeCtrl.Name = "m_cAxGroupMultiColTreeCtrl";
			m_cAxProbeMultiColTreeCtrl.Name = "m_cAxProbeMultiColTreeCtrl";
			m_cAxNameMultiColTreeCtrl.Name = "m_cAxNameMultiColTreeCtrl";
			m_cAxGroupMultiColTreeCtrl.Visible = false;
			m_cAxNameMultiColTreeCtrl.Visible = false;

			Controls.Add(m_cByGroupRdBtn);
			Controls.Add(m_cByProbeRdBtn);
			Controls.Add(m_cByNameRdBtn);
			Controls.Add(m_cGrpBx);
			Size = new Size(456, 302);
			Text = "Channels";

			((ISupportInitialize)m_cAxGroupMultiColTreeCtrl).EndInit();
			((ISupportInitialize)m_cAxProbeMultiColTreeCtrl).EndInit();
			((ISupportInitialize)m_cAxNameMultiColTreeCtrl).EndInit();
			m_cGrpBx.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Shows the tree of the chosen view.
		/// </summary>
		private void ViewRdBtn_CheckedChanged(object sender, EventArgs e)
		{
			m_cAxGroupMultiColTreeCtrl.Visible = m_cByGroupRdBtn.Checked;
			m_cAxProbeMultiColTreeCtrl.Visible = m_cByProbeRdBtn.Checked;
			m_cAxNameMultiColTreeCtrl.Visible = m_cByNameRdBtn.Checked;
		}

		private void GrpBx_Resize(object sender, EventArgs e)
		{
			foreach (Control cTree in m_cGrpBx.Controls)
			{
				cTree.Size = new Size(m_cGrpBx.Width - 16, m_cGrpBx.Height - 24);
			}
		}

		/// <summary>
		/// Column 1 analyzes the row's channel (a group row: all its channels), column 2 shows it.
		/// </summary>
		private void Tree_OnCheckBoxClick(object sender, AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEvent e)
		{
			AxMultiColTreeCtrlLib.AxMultiColTreeCtrl cTree = (AxMultiColTreeCtrlLib.AxMultiColTreeCtrl)sender;
			bool bChecked = cTree.GetCellCheck(e.p_nRow, e.p_nCol);
			string sHardwareName = "";

			if (m_objSelectedSetup == null || m_objSelectedInstrument.ReadOnly)
			{
				return;
			}
			if (cTree == m_cAxGroupMultiColTreeCtrl)
			{
				sHardwareName = (string)m_aGroupRowChannels[e.p_nRow - 1];
			}
			else if (cTree == m_cAxProbeMultiColTreeCtrl)
			{
				sHardwareName = cTree.GetCellText(e.p_nRow, 4);
			}
			else
			{
				sHardwareName = cTree.GetCellText(e.p_nRow, 5);
			}

			if (e.p_nCol == ANALYZE_COLUMN && sHardwareName.Length == 0)
			{
				for (int nRow = e.p_nRow + 1; nRow <= m_aGroupRowChannels.Count && ((string)m_aGroupRowChannels[nRow - 1]).Length > 0; nRow++)
				{
					SetAnalysis(GetChannelIndex((string)m_aGroupRowChannels[nRow - 1]), bChecked);
				}
			}
			else if (e.p_nCol == ANALYZE_COLUMN)
			{
				SetAnalysis(GetChannelIndex(sHardwareName), bChecked);
			}
			else if (e.p_nCol == SHOW_COLUMN)
			{
				SetShow(GetChannelIndex(sHardwareName), bChecked);
			}
			UpdateModulesSelected();
			UpdateAllTrees();
		}

		#endregion
	}
}
