/*
 * Keeps the bus-deskew setup dialog's three channel grids (by group, by probe and by name) in step
 * with the BdChannel objects in m_aChannelsForAnalysis, and handles its other controls. Clicks on
 * a grid's check cells write Analysis and Apply onto the matching BdChannel, found by hardware
 * name, and the grid is then redrawn from that model. The select-all boxes summarize the visible
 * grid, and their handlers push the chosen state back into the channels; m_bEnterSelectAllEvent
 * keeps the programmatic updates from being pushed back. Radio buttons choose which grid is shown,
 * and custom mode drops the group view. The range combos are checked against the instrument's
 * minimum window, and the config and settings combos reinitialize the dialog.
 */
namespace BusDeskew.Dialogs
{
	using BusDeskew.Enums;
	using BusDeskew.Model;
	using CommLib;
	using CommLib.Dialogs;
	using CommLib.Enums;
	using CommLib.Model;
	using System.Collections;
	using System.ComponentModel;
	using System.Threading;
	using System.Windows.Forms;
	using Zalrotor.LogicAnalyzer;
	using Zalrotor.LogicAnalyzer.Common;
	using System;
	using Timer = System.Windows.Forms.Timer;

	public partial class BdSetupDlg : CmImpalaDialog
	{
		#region Public Methods

		/// <summary>
		/// Refreshes the by-name grid from the model in standard mode, and hands off to
		/// UpdateCustomDisplay in custom mode. It reloads m_aChannelsForAnalysis from the setup's
		/// selection list, which is the list that GetBdChannel, the click handlers and
		/// CheckClockQualName search. Grid row x+1 is read together with UserChannelNames[x], so
		/// the grid rows are expected to be in the same order as that list.
		/// </summary>
		public void UpdateNameTree()
		{
			int iRow = 0;
			string sCellText = "";
			int iTotalCount = 0;
			BdChannel objBdChannel = new BdChannel();
			string sToolTipText = "Analyzed";

			if (m_bIsCustomMode)
			{
				UpdateCustomDisplay();
				return;
			}

			if (m_objBdSetup == null)
			{
				return;
			}

			m_aChannelsForAnalysis = m_objBdSetup.ChannelSetup.SelectionList;
			if (m_aChannelsForAnalysis == null)
			{
				return;
			}


			// The loop bound is the instrument's user channel count, not the grid's row count. A
			// row whose hardware name (column 5) is Status(0)–Status(3) or Gap, or that has no
			// matching BdChannel, is left as it is.
			iTotalCount = m_objInstrument.UserChannelNames.Count;

			for (int x = 0; x < iTotalCount; x++)
			{
				iRow = x + 1;
				sCellText = NameMultiColTreeCtrl.GetCellText(iRow, 5); //Hardware Names

				if (IsValidChannel(sCellText))
				{
					objBdChannel = GetBdChannel(sCellText);
					if (objBdChannel == null)
					{
						continue;
					}
					// Column 1 is Analysis and column 2 is Apply. The Apply box can be clicked
					// only while Analysis is on, and turning Analysis off here clears the Apply
					// mark before the next block sets it from the model's Apply value.
					if (objBdChannel.Analysis)
					{
						NameMultiColTreeCtrl.SetCellCheck(iRow, 1, 1);
						NameMultiColTreeCtrl.EnableCheckBox(iRow, 2, 1);
					}
					else
					{
						NameMultiColTreeCtrl.SetCellCheck(iRow, 1, 0);
						NameMultiColTreeCtrl.EnableCheckBox(iRow, 2, 0);
						NameMultiColTreeCtrl.SetCellCheck(iRow, 2, 0);
					}

					if (objBdChannel.Apply)
					{
						NameMultiColTreeCtrl.SetCellCheck(iRow, 2, 1);
					}
					else
					{
						NameMultiColTreeCtrl.SetCellCheck(iRow, 2, 0);
					}

					if (objBdChannel.IsAnalyzed)
					{
						NameMultiColTreeCtrl.SetToolTipText(iRow, 4, sToolTipText);
						NameMultiColTreeCtrl.SetToolTipText(iRow, 5, sToolTipText);
					}

					// If the UserChannelNames is empty, hide the row corresponding to the probe.
					// This happens in case of deleting all the user channel names. 
					if (((IChannelBit)m_objInstrument.UserChannelNames[x]).Name.Length == 0)
					{
						NameMultiColTreeCtrl.ShowRow((short)iRow, false);
					}
				}
			}
			// These run after the per-row updates, so the select-all boxes summarize the grid as
			// it now stands.
			UpdateCheckBoxStatus(NameMultiColTreeCtrl);
			UpdateSelectAllCheckBoxes(NameMultiColTreeCtrl);
		}

		/// <summary>
		/// Sets the two select-all boxes from a tree. checkAnalysis is checked when every valid row
		/// has column 1 checked, and checkApply when every valid row has column 2 checked. Each
		/// scan stops at the first unchecked valid row: valid rows checked, checked, unchecked give
		/// false at the third row. Status and Gap rows are ignored, so a non-empty tree with no
		/// valid rows leaves both boxes checked. The flag is lowered before the assignments, and a
		/// select-all handler that fires while it is false only raises it again and returns.
		/// </summary>
		public void UpdateSelectAllCheckBoxes(AxMultiColTreeCtrlLib.AxMultiColTreeCtrl p_objTreeCtrl)
		{
			int iCount = 0;
			bool bPartiallyChecked = true;
			string sHW = "";
			m_bEnterSelectAllEvent = false;

			iCount = p_objTreeCtrl.GetRowCount();

			// An empty tree clears both boxes and disables Apply instead of running the scans.
			if (iCount == 0)
			{
				checkAnalysis.Checked = false;
				checkApply.Enabled = false;
				checkApply.Checked = false;

				m_bEnterSelectAllEvent = true;
				return;
			}

			for (int x = 1; x <= iCount; x++)
			{
				// Each tree keeps the hardware name in a different column: 4 in the group and
				// probe trees, 5 in the name tree. Group header rows have an empty hardware name
				// and are skipped.
				if (p_objTreeCtrl == GroupMultiColTreeCtrl)
				{
					sHW = GroupMultiColTreeCtrl.GetCellText(x, 4);	//Hardware Name

					if (sHW.Length == 0)
					{
						continue;
					}
				}
				else if (p_objTreeCtrl == ProbeMultiColTreeCtrl)
				{
					sHW = ProbeMultiColTreeCtrl.GetCellText(x, 4);	//Hardware Name
				}
				else
				{
					sHW = NameMultiColTreeCtrl.GetCellText(x, 5);	//Hardware Name
				}

				if (IsValidChannel(sHW))
				{
					bPartiallyChecked = p_objTreeCtrl.GetCellCheck(x, 1);

					if (!bPartiallyChecked)
					{
						break;
					}
				}
			}
			// Apply is usable only when every valid row is selected for analysis.
			checkAnalysis.Checked = bPartiallyChecked;
			checkApply.Enabled = bPartiallyChecked;
			
			m_bEnterSelectAllEvent = true;
			bPartiallyChecked = true;
			
			// The flag is lowered again because a handler fired by the first assignment may have
			// raised it. The second scan repeats the walk over column 2 (Apply), starting again
			// from true.
			m_bEnterSelectAllEvent = false;
			for (int x = 1; x <= iCount; x++)
			{
				if (p_objTreeCtrl == GroupMultiColTreeCtrl)
				{
					sHW = GroupMultiColTreeCtrl.GetCellText(x, 4);	//Hardware Name

					if (sHW.Length == 0)
					{
						continue;
					}
				}
				else if (p_objTreeCtrl == ProbeMultiColTreeCtrl)
				{
					sHW = ProbeMultiColTreeCtrl.GetCellText(x, 4);	//Hardware Name
				}
				else
				{
					sHW = NameMultiColTreeCtrl.GetCellText(x, 5);	//Hardware Name
				}
				if (IsValidChannel(sHW))
				{
					bPartiallyChecked = p_objTreeCtrl.GetCellCheck(x, 2);

					if (!bPartiallyChecked)
					{
						break;
					}
				}
			}
			checkApply.Checked = bPartiallyChecked;

			if (checkAnalysis.Checked)
			{
				checkApply.Enabled = true;
			}
			else
			{
				checkApply.Enabled = false;
			}

			// The flag is raised at the end, so later changes the user makes to the select-all
			// boxes are acted on.
			m_bEnterSelectAllEvent = true;
		}

		/// <summary>
		/// Function to display custom channels in plugin.
		/// </summary>
		public void DisplayCustomChannels()
		{
			ArrayList aChangedNamesArrayList = new ArrayList();
			int x = 0;
			int iCount = 0;

			// Both the bus service object and the custom channel list are needed; without either,
			// the grids keep their current contents.
			if (m_objbds == null)
			{
				return;
			}

			if (m_aCustomChannelsForAnalysis == null)
			{
				return;
			}

			// The group view is not offered in custom mode, so its tree is hidden, its radio
			// disabled and, if it was selected, unchecked.
			GroupMultiColTreeCtrl.Hide();
			ByGroupRadio.Enabled = false;

			if (ByGroupRadio.Checked)
			{
				ByGroupRadio.Checked = false;
			}

			// Only the header labels for the by-name or by-probe layout are shown, matching the
			// checked radio; the group layout's labels are always hidden here.
			if (ByNameRadio.Checked)
			{
				GroupLabel.Visible = false;
				ProbeLabel.Visible = false;
				NameLabel.Visible = false;
				ProbeLabelByProbe.Visible = false;
				NameLabelByProbe.Visible = false;
				ProbeLabelByName.Visible = true;
				NameLabelByName.Visible = true;
			}
			else
			{
				GroupLabel.Visible = false;
				ProbeLabel.Visible = false;
				NameLabel.Visible = false;
				ProbeLabelByProbe.Visible = true;
				NameLabelByProbe.Visible = true;
				ProbeLabelByName.Visible = false;
				NameLabelByName.Visible = false;
			}

			// The probe grid is rebuilt from m_aSortedProbeNames: contents cleared, row count set,
			// checkbox column turned on, and only then CreateTreeGrid called.
			iCount = m_aSortedProbeNames.Count;

			this.ProbeMultiColTreeCtrl.ClearGridContents();
			this.ProbeMultiColTreeCtrl.SetParentCount(iCount);
			this.ProbeMultiColTreeCtrl.ShowCheckBoxColumn(true);
			this.ProbeMultiColTreeCtrl.CreateTreeGrid();
			this.ProbeMultiColTreeCtrl.SetGridLine(0);

			InitializeColumnWidth(ProbeMultiColTreeCtrl);

			ProbeMultiColTreeCtrl.SetCellText(1, 3, "");
			ProbeMultiColTreeCtrl.HideRowHeader();
			ProbeMultiColTreeCtrl.EnableScrollBar(true);

			//Probes
			for (x = 0; x < iCount; x++)
			{
				int iRow = x + 1;	// because in MultiColTreeCtrl, count starts from 1.
				// In the probe grid, column 4 holds the hardware name and column 5 the user name.
				// The name grid below uses the reverse order, which is why the click handlers read
				// the hardware name from different columns.
				ProbeMultiColTreeCtrl.SetCellText(iRow, 4, ((BdChannel)m_aSortedProbeNames[x]).ChannelBit.HardwareName);	// Hardware name
				ProbeMultiColTreeCtrl.SetCellText(iRow, 5, ((BdChannel)m_aSortedProbeNames[x]).ChannelBit.Name);			// User name
				ProbeMultiColTreeCtrl.EnableCheckBox(iRow, 1, 1);	// Analysis checkbox is enabled.
			}

			// The name grid is built the same way from m_aSortedUserNames, with column 3 hidden.
			iCount = m_aSortedUserNames.Count;

			//User Names
			this.NameMultiColTreeCtrl.ClearGridContents();
			this.NameMultiColTreeCtrl.SetParentCount(iCount);
			this.NameMultiColTreeCtrl.ShowCheckBoxColumn(true);
			this.NameMultiColTreeCtrl.CreateTreeGrid();
			this.NameMultiColTreeCtrl.SetGridLine(10);

			InitializeColumnWidth(NameMultiColTreeCtrl);
			NameMultiColTreeCtrl.SetCellText(1, 3, "");
			NameMultiColTreeCtrl.HideRowHeader();
			NameMultiColTreeCtrl.ShowHideColumn(3, false);
			NameMultiColTreeCtrl.EnableScrollBar(true);

			for (x = 0; x < iCount; x++)
			{
				int iRow = x + 1;	// because in MultiColTreeCtrl, count starts from 1.
				NameMultiColTreeCtrl.SetCellText(iRow, 4, ((BdChannel)m_aSortedUserNames[x]).ChannelBit.Name);			// User Name
				NameMultiColTreeCtrl.SetCellText(iRow, 5, ((BdChannel)m_aSortedUserNames[x]).ChannelBit.HardwareName);	// Hardware Name
				this.NameMultiColTreeCtrl.EnableCheckBox(iRow, 1, 1);	// Analysis checkbox is enabled.

				// If the UserChannelNames is empty, hide the row corresponding to the probe.
				// This happens in case of deleting all the user channel names. 
				if (((BdChannel)m_aSortedUserNames[x]).ChannelBit.Name.Length == 0)
				{
					NameMultiColTreeCtrl.ShowRow((short)iRow, false);
				}
			}

			// Marks the custom grids as built, then refreshes the custom display. The select-all
			// boxes follow whichever of the two views is selected, and both grids get their
			// checkbox states updated.
			m_bCustomTreeCtrlInitialized = true;
			UpdateCustomDisplay();
			if (ByNameRadio.Checked)
			{
				UpdateSelectAllCheckBoxes(NameMultiColTreeCtrl);
			}
			else
			{
				UpdateSelectAllCheckBoxes(ProbeMultiColTreeCtrl);
			}

			UpdateCheckBoxStatus(ProbeMultiColTreeCtrl);
			UpdateCheckBoxStatus(NameMultiColTreeCtrl);
		}
		#endregion

		#region Event Handlers

		#region Tree Control Event Handler

		/// <summary>
		/// Each radio handler is ignored until the trees are initialized. CheckedChanged is also
		/// raised on the radio being unchecked, so only the newly checked radio does the work. In
		/// custom mode the group view is refused by checking the by-name radio instead.
		/// </summary>
		private void ByGroupRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bTreeControlInitialized == false)
			{
				return;
			}

			if (IsCustomMode)
			{
				ByNameRadio.Checked = true;
				return;
			}

			if (ByGroupRadio.Checked == false)
			{
				return;
			}

			// Shows the group layout's labels and tree, hides the others, refreshes the group tree
			// from the model and records the choice in ShowChannelsOption.
			GroupLabel.Visible = true;
			ProbeLabel.Visible = true;
			NameLabel.Visible = true;

			ProbeLabelByProbe.Visible = false;
			NameLabelByProbe.Visible = false;

			ProbeLabelByName.Visible = false;
			NameLabelByName.Visible = false;

			this.ProbeMultiColTreeCtrl.Hide();
			this.NameMultiColTreeCtrl.Hide();
			this.GroupMultiColTreeCtrl.Show();

			this.UpdateGroupTree();

			ShowChannelsOption = ShowChannelBy.GROUP;
		}

		/// <summary>
		/// Same pattern as the group handler for the probe view, with no custom-mode check.
		/// </summary>
		private void ByProbeRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bTreeControlInitialized == false)
			{
				return;
			}

			if (ByProbeRadio.Checked == false)
			{
				return;
			}

			GroupLabel.Visible = false;
			ProbeLabel.Visible = false;
			NameLabel.Visible = false;

			ProbeLabelByProbe.Visible = true;
			NameLabelByProbe.Visible = true;

			ProbeLabelByName.Visible = false;
			NameLabelByName.Visible = false;

			this.GroupMultiColTreeCtrl.Hide();
			this.NameMultiColTreeCtrl.Hide();
			this.ProbeMultiColTreeCtrl.Show();

			this.UpdateProbeTree();

			ShowChannelsOption = ShowChannelBy.PROBE;
		}

		/// <summary>
		/// Same pattern for the by-name view; UpdateNameTree itself switches to the custom display
		/// in custom mode.
		/// </summary>
		private void ByNameRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bTreeControlInitialized == false)
			{
				return;
			}

			if (ByNameRadio.Checked == false)
			{
				return;
			}

			GroupLabel.Visible = false;
			ProbeLabel.Visible = false;
			NameLabel.Visible = false;

			ProbeLabelByProbe.Visible = false;
			NameLabelByProbe.Visible = false;

			ProbeLabelByName.Visible = true;
			NameLabelByName.Visible = true;

			this.GroupMultiColTreeCtrl.Hide();
			this.ProbeMultiColTreeCtrl.Hide();
			this.NameMultiColTreeCtrl.Show();

			this.UpdateNameTree();

			ShowChannelsOption = ShowChannelBy.NAME;
		}

		#region NameMultiColTreeCtrl
		/// <summary>
		/// Writes a click in the name grid to the matching BdChannel, then redraws the whole grid
		/// from the model. Clicking column 1 (Analysis) sets both Analysis and Apply to the new
		/// state, so checking it also checks Apply and clearing it clears both. Any other column
		/// sets Apply only. Turning Analysis on records NAME as the channel's DisplayAttr, and a
		/// Status or Gap row is forced off whatever was clicked.
		/// </summary>
		private void NameMultiColTreeCtrl_OnCheckBoxClick(object sender, AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEvent e)
		{
			int x = e.p_nCol;
			int iRow = e.p_nRow;

			string sHWName = "";
			BdChannel objBdChannel = null;
			bool bValue = false;

			sHWName = NameMultiColTreeCtrl.GetCellText(iRow, 5); // Get the HardwareName, as it is used for GetBdChannel
			bValue = NameMultiColTreeCtrl.GetCellCheck(iRow, x); // Value of Analysis or Apply

			GetBdChannel(out objBdChannel, sHWName);
			if (objBdChannel == null)
			{
				return;
			}

			if (IsValidChannel(sHWName) == false)
			{
				objBdChannel.Analysis = false;
				objBdChannel.Apply = false;
			}
			else
			{
				if (x == 1)
				{
					objBdChannel.Analysis = bValue;
					objBdChannel.Apply = bValue;
					
					if (bValue)
						objBdChannel.DisplayAttr = ShowChannelBy.NAME;
				}
				else
				{
					objBdChannel.Apply = bValue;
				}
			}

			UpdateNameTree();
		}
		#endregion

		#region ProbeMultiColTreeCtrl
		/// <summary>
		/// Same rules as the name grid handler, but the hardware name is read from column 4 and
		/// PROBE is recorded as DisplayAttr.
		/// </summary>
		private void ProbeMultiColTreeCtrl_OnCheckBoxClick(object sender, AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEvent e)
		{
			int x = e.p_nCol;
			int iRow = e.p_nRow;

			string sHWName = "";
			BdChannel objBdChannel = null;
			bool bValue = false;

			sHWName = ProbeMultiColTreeCtrl.GetCellText(iRow, 4); // Get the HardwareName, as it is used for GetBdChannel
			bValue = ProbeMultiColTreeCtrl.GetCellCheck(iRow, x); // Value of Analysis or Apply
			
			GetBdChannel(out objBdChannel, sHWName);
			if (objBdChannel == null)
			{
				return;
			}

			if (IsValidChannel(sHWName) == false)
			{
				objBdChannel.Analysis = false;
				objBdChannel.Apply = false;
			}
			else
			{
				if (x == 1)
				{
					objBdChannel.Analysis = bValue;
					objBdChannel.Apply = bValue;

					if (bValue)
						objBdChannel.DisplayAttr = ShowChannelBy.PROBE;
				}
				else
				{
					objBdChannel.Apply = bValue;
				}
			}

			UpdateProbeTree();
		}
		#endregion

		#region GroupMultiColTreeCtrl
		/// <summary>
		/// Handles clicks in the group grid, where a row is either a channel or a group header. A
		/// header row (empty hardware name) is looked up by its group name in column 3 against
		/// m_aGroupList, using ordinal comparison. The clicked column's state is then applied to
		/// every member channel found in m_aChannelsForAnalysis, with the same Analysis and Apply
		/// rules as a single row. If no group name matches, the member count stays 0 and nothing
		/// changes. Either way GROUP is recorded when Analysis is turned on.
		/// </summary>
		private void GroupMultiColTreeCtrl_OnCheckBoxClick(object sender, AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEvent e)
		{
			int x = e.p_nCol;
			int iRow = e.p_nRow;
			
			string sHWName = "";
			BdChannel objBdChannel = null;
			int iCount = 0;
			string sCellText = "";
			int iArrayCount = 0;
			CmChannelGroup objGroup = null;
			bool bValue = false;

			sHWName = GroupMultiColTreeCtrl.GetCellText(iRow, 4); // Get the hardware names.
			bValue = GroupMultiColTreeCtrl.GetCellCheck(iRow , x); // Analysis/Apply Value

			//If Hardware Name is empty, then it is a Group.
			if (sHWName.Length == 0)
			{
				m_bIsGroupCheck = true;	// Group Check
			}
			else
			{
				m_bIsGroupCheck = false;
				GetBdChannel(out objBdChannel, sHWName);
				if (objBdChannel == null)
				{
					return;
				}
			}

			if (m_bIsGroupCheck)
			{
				sCellText = GroupMultiColTreeCtrl.GetCellText(iRow, 3);	// Group Name
				iCount = m_aGroupList.Count;

				for (int x1 = 0; x1 < iCount; x1++)
				{
					if (string.CompareOrdinal(sCellText, ((CmChannelGroup)m_aGroupList[x1]).GroupName) == 0)
					{
						objGroup = (CmChannelGroup)m_aGroupList[x1];
						iArrayCount = objGroup.GetChannelArrayList().Count;
						break;
					}
				}

				//Inner Loop
				for (int x2 = 0; x2 < iArrayCount; x2++)
				{
					sHWName = ((IChannelBit)objGroup.GetChannelArrayList()[x2]).HardwareName;
					// This uses the returning overload, which gives back null on a miss, so group
					// members without a match are skipped.
					objBdChannel = GetBdChannel(sHWName);
					if (objBdChannel == null)
					{
						continue;
					}
					iRow++;

					if (IsValidChannel(sHWName) == false)
					{
						objBdChannel.Analysis = false;
						objBdChannel.Apply = false;
					}
					else
					{
						if (x == 1)
						{
							objBdChannel.Analysis = bValue;
							objBdChannel.Apply = bValue;

							if (bValue)
								objBdChannel.DisplayAttr = ShowChannelBy.GROUP;
						}
						else
						{
							objBdChannel.Apply = bValue;
						}
					}
				}
			}
			else
			{
				// A channel row gets the same rules directly.
				if (IsValidChannel(sHWName) == false)
				{
					objBdChannel.Analysis = false;
					objBdChannel.Apply = false;
				}
				else
				{
					if (x == 1)
					{
						objBdChannel.Analysis = bValue;
						objBdChannel.Apply = bValue;

						if (bValue)
							objBdChannel.DisplayAttr = ShowChannelBy.GROUP;
					}
					else
					{
						objBdChannel.Apply = bValue;
					}
				}
			}

			UpdateGroupTree();
		}
		#endregion

		#endregion

		#region Demux Checkbox Event Handler

		/// <summary>
		/// Outside custom mode this mirrors the Demux box into the setup's DemuxFlag; in custom
		/// mode the box changes nothing here.
		/// </summary>
		private void checkDemux_CheckedChanged(object sender, System.EventArgs e)
		{
			if (IsCustomMode == false)
			{
				if(checkDemux.Checked)
				{
					m_objBdSetup.ChannelSetup.DemuxFlag = true;
				}	
				else
				{
					m_objBdSetup.ChannelSetup.DemuxFlag = false;
				}
			}
		}
		#endregion

		#region GetBdChannel

		/// <summary>
		/// To get a BdChannel corresponding to a hardware name.
		/// </summary>
		private BdChannel GetBdChannel(string p_sProbeName)
		{
			BdChannel objBdChannel = null;

			int iCount = 0;

			if (m_aChannelsForAnalysis == null)
			{
				return null;
			}

			iCount = m_aChannelsForAnalysis.Count;

			// The search is linear, ordinal and case-sensitive, so with duplicate hardware names
			// the first entry in the list wins.
			for (int x = 0; x < iCount; x++)
			{
				objBdChannel = (BdChannel)m_aChannelsForAnalysis[x];
				if (String.CompareOrdinal(p_sProbeName, objBdChannel.ChannelBit.HardwareName) == 0)	// Hardware Name
				{
					return objBdChannel;
				}
			}
			// If no hardware name matches, or the list is null or empty, this returns null.
			return null;
		}
		#endregion

		#region Default Button Event Handler
		/// <summary>
		/// Resets to defaults after the user confirms with OK, showing a different warning in
		/// standard and custom mode. In standard mode the setup is defaulted, cleared of duplicates
		/// and saved only when the instrument is not read-only, but the controls are reset and
		/// reloaded either way. In custom mode nothing happens on a read-only instrument. The
		/// manual radio is checked at the end even when the user cancels.
		/// </summary>
		private void Defaultbtn_Click(object sender, System.EventArgs e)
		{
			m_nPrevSetupIndex = -1;

			if (IsCustomMode == false)
			{
				if (CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DEFAULT_SETUP,
					TlaPlugInType.NUM_PLUGINS, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1) == DialogResult.OK)
				{	
					if (m_objInstrument.ReadOnly == false)
					{
						m_objBdSetup.Default();
						m_objBdSetup.ClearDuplicate();
						m_objInstrument.SaveSetup(m_objBdSetup);
					}
					this.DefaultControls();
					this.LoadInfo();
				}
			}
			else
			{
				if (CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DEFAULT_SETUP2,
					TlaPlugInType.NUM_PLUGINS, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1) == DialogResult.OK)
				{	
					if (m_objInstrument.ReadOnly == false)
					{
						DefaultCustomSetup();
						this.LoadInfo();
					}
				}
			}

			this.BdManualRadio.Checked = true;
		}
		#endregion

		#region Help Button Event Handler
		private void Helpbtn_Click(object sender, System.EventArgs e)
		{
			m_objComponentManager.PlugInSupport.ShowHelpTopic(315, "");
		}
		#endregion

		#region BdConfigCombo Event Handler

		/// <summary>
		/// While m_bConfigListReady is false the change is ignored. The custom analysis setup is
		/// saved before the selected and previous config names move to the new item.
		/// m_bTreeControlInitialized is cleared so the radio handlers do nothing while InitSettings
		/// and InitCustomSetup rebuild the dialog, and Update repaints the form first.
		/// </summary>
		private void BdConfigCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_bConfigListReady == false)
			{
				return;
			}

			this.SaveCustomAnalysisSetup();
			m_sSelectedConfig = BdConfigCombo.SelectedItem.ToString();
			m_sPrevConfig = m_sSelectedConfig;
			m_bTreeControlInitialized = false;
			this.Update();
			this.InitSettings();
			this.InitCustomSetup();
		}
		#endregion

		#region BdSettingsCombo Event Handler
		/// <summary>
		/// Same sequence for the settings combo, except that only InitCustomSetup runs afterward.
		/// </summary>
		private void BdSettingsCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_bSettingsListReady == false)
			{
				return;
			}

			this.SaveCustomAnalysisSetup();
			m_sSelectedSetting = BdSettingsCombo.SelectedItem.ToString();
			m_sPrevSetting = m_sSelectedSetting;
			m_bTreeControlInitialized = false;
			this.Update();
			this.InitCustomSetup();
		}
		#endregion

		#region Skew Setting Event Handler
		private void SHVWGroup_Enter(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Analysis Range Event Handler

		#region Data Valid Window Event Handler
		/// <summary>
		/// Validates the data valid window when the start (setup) time changes, and needs a
		/// selection in both combos. The two time strings are converted by Utilities.GetTimeValue,
		/// and their sum must be positive and reach MinDVWRange; a valid pair goes to
		/// SetAnalysisRange. Otherwise the end combo is reset from the hold-time list using
		/// MinDVWRange minus the setup time. With a minimum of 100, a setup of 30 and a hold of 50,
		/// the sum 80 is short, so 70 is passed: the hold that makes the sum exactly 100.
		/// </summary>
		private void DVWStartCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool bIsRangeValid = false;

			if ((DVWStartCombo.SelectedItem == null) || (DVWEndCombo.SelectedItem == null))
			{
				return;
			}
			
			int setupTime = Utilities.GetTimeValue(DVWStartCombo.SelectedItem.ToString());
			int holdTime = Utilities.GetTimeValue(DVWEndCombo.SelectedItem.ToString());

			bIsRangeValid = IsValidAnalysisRange(setupTime, holdTime, AnalysisType.DVW);
			if (bIsRangeValid)
			{
				SetAnalysisRange(setupTime, holdTime, AnalysisType.DVW);
				return;
			}

			Utilities.ResetTimeValue((m_objInstrument.MinDVWRange  - setupTime), 
				this.DVWEndCombo, m_objInstrument.HoldTimeList);
		}

		/// <summary>
		/// Mirror of the start handler: an invalid pair resets the start combo from the setup-time
		/// list using MinDVWRange minus the hold time.
		/// </summary>
		private void DVWEndCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool bIsRangeValid = false;

			if ((DVWStartCombo.SelectedItem == null) || (DVWEndCombo.SelectedItem == null))
			{
				return;
			}

			int setupTime = Utilities.GetTimeValue(DVWStartCombo.SelectedItem.ToString());
			int holdTime = Utilities.GetTimeValue(DVWEndCombo.SelectedItem.ToString());

			bIsRangeValid = IsValidAnalysisRange(setupTime, holdTime, AnalysisType.DVW);
			if (bIsRangeValid)
			{
				SetAnalysisRange(setupTime, holdTime, AnalysisType.DVW);
				return;
			}


			Utilities.ResetTimeValue((m_objInstrument.MinDVWRange  - holdTime), 
				this.DVWStartCombo, m_objInstrument.SetupTimeList);
		
		}

		
		#endregion

		#region Skew Hold Violation Window Event Handler
		/// <summary>
		/// Same check against MinSHVRange for the skew hold violation window. A valid pair returns
		/// with no further work; an invalid one resets the end combo from ViolHoldList using
		/// MinSHVRange minus the setup time.
		/// </summary>
		private void SHVWStartCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool bIsRangeValid = false;
		
			if ((SHVWStartCombo.SelectedItem == null) || (SHVWEndCombo.SelectedItem == null))
			{
				return;
			}

			int setupTime = Utilities.GetTimeValue(SHVWStartCombo.SelectedItem.ToString());
			int holdTime = Utilities.GetTimeValue(SHVWEndCombo.SelectedItem.ToString());

			bIsRangeValid = IsValidAnalysisRange(setupTime, holdTime, AnalysisType.SHVW);
			if (bIsRangeValid)
			{
				return;
			}

			Utilities.ResetTimeValue((m_objInstrument.MinSHVRange  - setupTime), 
				this.SHVWEndCombo, m_objInstrument.ViolHoldList);
		}

		/// <summary>
		/// Mirror for the end combo: an invalid pair resets the start combo from ViolSetupList
		/// using MinSHVRange minus the hold time.
		/// </summary>
		private void SHVWEndCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool bIsRangeValid = false;

			if ((SHVWStartCombo.SelectedItem == null) || (SHVWEndCombo.SelectedItem == null))
			{
				return;
			}
			
			int setupTime = Utilities.GetTimeValue(SHVWStartCombo.SelectedItem.ToString());
			int holdTime = Utilities.GetTimeValue(SHVWEndCombo.SelectedItem.ToString());

			bIsRangeValid = IsValidAnalysisRange(setupTime, holdTime, AnalysisType.SHVW);
			if (bIsRangeValid)
			{
				return;
			}

			Utilities.ResetTimeValue((m_objInstrument.MinSHVRange  - holdTime), 
				this.SHVWStartCombo, m_objInstrument.ViolSetupList);
		}
		#endregion

		/// <summary>
		/// Checks that the sum of start and end times reaches the minimum range of the analysis type.
		/// </summary>
		private bool IsValidAnalysisRange(int p_nStart, int p_nEnd, AnalysisType p_nType)
		{
			// Example: start 40 and end 60 give 100, which is valid for DVW when MinDVWRange is
			// 100 or less. A sum of 0 or below fails for any type, and a type other than DVW or
			// SHVW returns false.
			int iRange = p_nStart + p_nEnd;

			if (iRange <= 0)
			{
				return false;
			}

			if (p_nType == AnalysisType.DVW)
			{
				if (iRange >= m_objInstrument.MinDVWRange)
				{
					return true;
				}
				return false;
			}

			if (p_nType == AnalysisType.SHVW)
			{
				if (iRange >= m_objInstrument.MinSHVRange)
				{
					return true;
				}
				return false;
			}

			return false;
		}

		private void SetAnalysisRange(int p_nStart, int p_nEnd, AnalysisType p_nAnalysisType)
		{
		}
		#endregion

		#region Checkbox Select All CheckedChanged Event

		/// <summary>
		/// Applies the select-all Analysis box to the tree whose radio is checked, passing sender
		/// on to UpdateSelectedChannelArray, then redraws that tree. When m_bEnterSelectAllEvent is
		/// false, as it is inside UpdateSelectAllCheckBoxes, the handler only raises the flag and
		/// returns. When the value changes, setting checkApply.Checked here runs
		/// checkApply_CheckedChanged at once, with the flag raised, before the tree update below.
		/// </summary>
		private void checkAnalysis_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bEnterSelectAllEvent == false)
			{
				m_bEnterSelectAllEvent = true;
				return;
			}

			// The check status is determined based on the SelectAll control below the tree ctrl.
			bool bSelectAllStatus = checkAnalysis.Checked;
			
			checkApply.Enabled = bSelectAllStatus;
			checkApply.Checked = bSelectAllStatus;

			if (ByGroupRadio.Checked)
			{
				UpdateSelectedChannelArray(GroupMultiColTreeCtrl, bSelectAllStatus, sender);
				UpdateGroupTree();
			}
			
			if (ByProbeRadio.Checked)
			{
				UpdateSelectedChannelArray(ProbeMultiColTreeCtrl, bSelectAllStatus, sender);
				UpdateProbeTree();
			}

			if (ByNameRadio.Checked)
			{
				UpdateSelectedChannelArray(NameMultiColTreeCtrl, bSelectAllStatus, sender);
				UpdateNameTree();
			}
		}

		/// <summary>
		/// Same flow for the Apply box; the Analysis box is left unchanged.
		/// </summary>
		private void checkApply_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bEnterSelectAllEvent == false)
			{
				m_bEnterSelectAllEvent = true;
				return;
			}

			// The check status is determined based on the SelectAll control below the tree ctrl.
			bool bSelectAllStatus = checkApply.Checked;

			if (ByGroupRadio.Checked) 
			{
				UpdateSelectedChannelArray(GroupMultiColTreeCtrl, bSelectAllStatus, sender);
				UpdateGroupTree();
			}

			if (ByProbeRadio.Checked)
			{
				UpdateSelectedChannelArray(ProbeMultiColTreeCtrl, bSelectAllStatus, sender);
				UpdateProbeTree();
			}

			if (ByNameRadio.Checked)
			{
				UpdateSelectedChannelArray(NameMultiColTreeCtrl, bSelectAllStatus, sender);
				UpdateNameTree();
			}
		}

		#endregion


		#region Get/Is/Set Methods
		/// <summary>
		/// Like the returning overload, this one yields null when no hardware name matches, so
		/// the click handlers can stop on an unknown row.
		/// </summary>
		private void GetBdChannel(out BdChannel p_objBdChannel, string p_sProbeName)
		{
			int iCount = 0;

			if (m_aChannelsForAnalysis == null)
			{
				p_objBdChannel = null;
				return;
			}

			iCount = m_aChannelsForAnalysis.Count;

			for (int x = 0; x < iCount; x++)
			{
				p_objBdChannel = (BdChannel)m_aChannelsForAnalysis[x];
				if (String.CompareOrdinal(p_sProbeName, p_objBdChannel.ChannelBit.HardwareName) == 0)	// Hardware Name
				{
					return;
				}
			}
			// This is reached only when no entry matched. The loop left the last entry in the out
			// parameter, so it is cleared here.
			p_objBdChannel = null;
		}

		/// <summary>
		/// Determines if a channel is valid to be analyzed. Internal use only. For example the following are invalid:
		/// 1. Status (0-3) hardware names
		/// </summary>
		public bool IsValidChannel(string p_sProbeName)
		{
			string sTempHWName = "";
			
			// The comparisons are ordinal and exact, so "Status(2)" is rejected while "status(2)"
			// or "Status(4)" passes. A null name matches none of them and returns true.
			for (int x = 0; x < 4; x++)
			{
				sTempHWName = "Status(" + x.ToString() + ")";
				
				if (String.CompareOrdinal(p_sProbeName, sTempHWName) == 0)
				{
					// it is the same, so this is a Status channel which is invalid
					return false;
				}
			}

			// This is a Gap channel which is invalid
			if (String.CompareOrdinal(p_sProbeName, "Gap") == 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false when any of the sixteen combos combo11 through combo44 has a selected item
		/// that names a channel now selected for analysis; combos with no selection are skipped.
		/// Example: if the channel with hardware name X has Analysis on and combo23 shows "/X",
		/// CheckClockQualName returns true and this returns false.
		/// </summary>
		public bool IsValidClock()
		{
			string sHWName = "";

			if (this.combo11.SelectedIndex != -1)
			{
				sHWName =  combo11.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo12.SelectedIndex != -1)
			{
				sHWName =  combo12.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo13.SelectedIndex != -1)
			{
				sHWName =  combo13.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo14.SelectedIndex != -1)
			{
				sHWName =  combo14.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo21.SelectedIndex != -1)
			{
				sHWName =  combo21.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo22.SelectedIndex != -1)
			{
				sHWName =  combo22.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo23.SelectedIndex != -1)
			{
				sHWName =  combo23.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo24.SelectedIndex != -1)
			{
				sHWName =  combo24.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo31.SelectedIndex != -1)
			{
				sHWName =  combo31.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo32.SelectedIndex != -1)
			{
				sHWName =  combo32.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo33.SelectedIndex != -1)
			{
				sHWName =  combo33.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo34.SelectedIndex != -1)
			{
				sHWName =  combo34.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo41.SelectedIndex != -1)
			{
				sHWName =  combo41.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo42.SelectedIndex != -1)
			{
				sHWName =  combo42.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo43.SelectedIndex != -1)
			{
				sHWName =  combo43.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			if (this.combo44.SelectedIndex != -1)
			{
				sHWName =  combo44.SelectedItem.ToString();
				if (CheckClockQualName(sHWName))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true when p_nName equals the hardware name of a channel with Analysis on, either
		/// as is or with a leading "/"; a channel with Analysis off never matches. Unlike
		/// GetBdChannel, this does not check m_aChannelsForAnalysis for null, so that list must be
		/// loaded first.
		/// </summary>
		public bool CheckClockQualName(string p_nName)
		{
			int nDataCount = m_aChannelsForAnalysis.Count;
			string sHWName ="";

			for (int i=0; i<nDataCount; i++)
			{
				sHWName = ((BdChannel)m_aChannelsForAnalysis[i]).ChannelBit.HardwareName;

				if (((BdChannel)m_aChannelsForAnalysis[i]).Analysis)
				{
					if (String.CompareOrdinal(sHWName, p_nName) == 0)
					{
						return true;
					}

					if (String.CompareOrdinal("/"+sHWName, p_nName) == 0)
					{
						return true;
					}
				}
			}

			return false;
		}
		
		#endregion

		#region Custom Plug-In Operation

		/// <summary>
		/// Asks for confirmation, then restores the custom setup defaults and reloads the dialog;
		/// unlike the Default button, it makes no read-only check.
		/// </summary>
		private void ReloadButton_Click(object sender, System.EventArgs e)
		{
			if (CmErrorManager.Show(CmErrorManager.ErrorType.MSG_RELOAD_CONFIGURATION,
				TlaPlugInType.NUM_PLUGINS, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{	
				DefaultCustomSetup();
				this.LoadInfo();
			}
		}

		public void EnableCustomControls()
		{
			// Enables the custom-mode labels, radio and range groups, and shows Edgebtn1 and
			// combo11.
			BdConfigLabel.Enabled = true;
			BdSettingsLabel.Enabled = true;
			BdCustomRadio.Enabled = true;
			RangeGroup2.Enabled = true;
			SearchRangeGroup.Enabled = true;
			Edgebtn1.Visible = true;
			combo11.Visible = true;

			// This fixes the bug where the basic mode was cleared when you saved the setup
			try
			{
				// A BusServiceException from setting IsBasicMode is passed to
				// HandleBusServiceException, so CustomClockLabel is still hidden afterward.
				m_objbds.IsBasicMode = true;
			}
			catch(Zalrotor.LogicAnalyzer.TpiNet.BusServiceException e)
			{
				HandleBusServiceException(e);
			}

			CustomClockLabel.Visible = false;
		}
		#endregion

		#endregion

	}
}
