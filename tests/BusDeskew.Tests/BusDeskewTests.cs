/*
 * Exercises the AutoDeskew plug-in on a recorded acquisition, with one test for each job of its
 * window. Each test opens a DeskewRun on an acquisition file and, in most tests, ends it with a
 * using block. The test drives the window through its private handlers and fields, named as
 * strings, then checks the channel model, the service results and the rows shown. Dialogs and
 * message boxes are worked through Answering. It takes the action that opens the dialog, a button
 * text and an optional callback that operates the dialog. Analysis results are compared as
 * TimeRange pairs, built by Windows and checked by AssertWindows.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using BusDeskew.Dialogs;
using BusDeskew.Enums;
using BusDeskew.Forms;
using BusDeskew.Model;
using CommLib.Dialogs;
using TlaHost;
using Xunit;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Tests
{
	/// <summary>
	/// The jobs of AutoDeskew on the acquisition data/deskew.acq: a clock on CK0 with rising edges
	/// every 20 ns, and data channels A0(0) to A0(7) (D0 to D7) with their own timing to the edge.
	/// </summary>
	public class BusDeskewTests
	{
		/// <summary>
		/// Builds TimeRanges from a flat list of pairs. Values 2i and 2i + 1 make range i, so
		/// Windows(8000, -4000, 4000, 8000) gives two ranges, (8000, -4000) and (4000, 8000).
		/// </summary>
		private static TimeRange[] Windows(params int[] p_anSetupHold)
		{
			// Integer division drops an odd last value, so 22 values give 11 ranges.
			TimeRange[] aWindows = new TimeRange[p_anSetupHold.Length / 2];
			for (int i = 0; i < aWindows.Length; i++)
				aWindows[i] = new TimeRange(p_anSetupHold[2 * i], p_anSetupHold[2 * i + 1]);
			return aWindows;
		}

		/// <summary>
		/// Compares the counts first, so a shorter result fails here instead of indexing past its
		/// end. The per-element message names the first range that differs.
		/// </summary>
		private static void AssertWindows(TimeRange[] p_aExpected, TimeRange[] p_aActual)
		{
			Assert.Equal(p_aExpected.Length, p_aActual.Length);
			for (int i = 0; i < p_aExpected.Length; i++)
				Assert.True(p_aExpected[i].Equals(p_aActual[i]), "window " + i);
		}

		/// <summary>
		/// Loading shows the primary form, finds the one supported module LA 1 and puts its name in
		/// the title. Disposing the run must also dispose that form.
		/// </summary>
		[Fact]
		public void PlugInLoadsTheSupportedModuleAndUnloads()
		{
			DeskewRun objRun = new DeskewRun(DeskewRun.DataFile);
			Form objWindow = objRun.PlugIn.PrimaryForm;

			Assert.True(objWindow.Visible);
			Assert.Equal(1, BdInstrumentManager.ValidModules);
			Assert.Equal("LA 1", objRun.Instrument.InstrumentName);
			Assert.Equal("AutoDeskew: LA 1", objWindow.Text);
			// Dispose is called by hand here, not through using, so the form can still be checked
			// afterwards.
			objRun.Dispose();
			Assert.True(objWindow.IsDisposed);
		}

		[Fact]
		public void ModuleOfNoSupportedFamilyGivesNoInstrument()
		{
			// The unsupported acquisition sits in the same folder as the default data file. It
			// loads, but it gives no valid module and no instrument.
			using (DeskewRun objRun = new DeskewRun(Path.Combine(Path.GetDirectoryName(DeskewRun.DataFile), "unsupported.acq")))
			{
				Assert.Equal(0, BdInstrumentManager.ValidModules);
				Assert.Null(objRun.Instrument);
				// Opening Setup without an instrument gives only the no-compatible-modules
				// message, which is answered with OK. Messages collects the text of every message
				// shown during the run.
				objRun.Answering(delegate { objRun.Click("contextSetup_Click"); }, "OK", null);
				Assert.Equal(new object[] { CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_NO_COMPATIBLE_MODULES) }, objRun.Messages.ToArray());
			}
		}

		[Fact]
		public void SetupDialogChoosesChannelsAndClock()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				// The callback selects by-probe display, ticks the Analysis box of the first tree
				// row, picks the combo11 entry at index 1 and presses the dialog's own OK.
				objRun.Answering<BdSetupDlg>(delegate { objRun.Click("contextSetup_Click"); }, "OK", delegate (BdSetupDlg p_objDialog)
				{
					AxMultiColTreeCtrlLib.AxMultiColTreeCtrl objProbes = (AxMultiColTreeCtrlLib.AxMultiColTreeCtrl)DeskewRun.Field(p_objDialog, "ProbeMultiColTreeCtrl");
					((RadioButton)DeskewRun.Field(p_objDialog, "ByProbeRadio")).Checked = true;
					// The first row of the probe tree is A0(0); a click ticks its Analysis box.
					Assert.Equal("A0(0)", objProbes.GetCellText(1, 4));
					// The check is set on the cell first, and then the dialog's click handler is
					// called with row 1 and column 1, as a real click would raise it.
					objProbes.SetCellCheck(1, 1, 1);
					DeskewRun.Call(p_objDialog, "ProbeMultiColTreeCtrl_OnCheckBoxClick", objProbes,
						new AxMultiColTreeCtrlLib._DMultiColTreeCtrlEvents_OnCheckBoxClickEvent(1, 1, 1, 0, 1));
					((ComboBox)DeskewRun.Field(p_objDialog, "combo11")).SelectedIndex = 1;
					((Button)DeskewRun.Field(p_objDialog, "OKbtn")).PerformClick();
				});

				// After OK, A0(0) is marked for analysis and shown by probe, and the clock is CK0
				// on rising edges. The first row label is therefore the probe name A0(0), not the
				// signal name D0.
				Assert.True(objRun.Channel("A0(0)").Analysis);
				Assert.Equal(ShowChannelBy.PROBE, objRun.Channel("A0(0)").DisplayAttr);
				Assert.Equal("0,CK0(),rising", objRun.Setup.ClockSetup.ClockDefn);
				Assert.Equal("A0(0)", objRun.RowText("m_aChannelLabels", 0));
				Assert.Empty(objRun.Messages);
			}
		}

		[Fact]
		public void CustomModeTakesTheChannelsOfTheSupportPackage()
		{
			// A support package is declared by adding a line after the firmware line of the
			// acquisition text. WriteAcquisition puts that text in a file for the run to load.
			string sPackage = File.ReadAllText(DeskewRun.DataFile).Replace("firmware 1.0", "firmware 1.0\npackage DDR");
			using (DeskewRun objRun = new DeskewRun(DeskewRun.WriteAcquisition(sPackage)))
			{
				objRun.Answering<BdSetupDlg>(delegate { objRun.Click("contextSetup_Click"); }, "OK", delegate (BdSetupDlg p_objDialog)
				{
					((RadioButton)DeskewRun.Field(p_objDialog, "BdCustomRadio")).Checked = true;
					((Button)DeskewRun.Field(p_objDialog, "OKbtn")).PerformClick();
				});

				// The first configuration is the group Data on rising edges: its eight channels,
				// analyzed over one clock period on either side of the edge.
				Assert.True(objRun.Window.IsCustomMode);
				// Custom mode takes eight analysis channels from the package, with A0(7) in the
				// first row. After analysis, the sample point combo of row 7 reads 6ns.
				Assert.Equal(8, objRun.Service.GetAnalyzeChannels().Length);
				Assert.Equal("A0(7)", objRun.RowText("m_aChannelLabels", 0));
				objRun.Analyze();
				Assert.Equal("6ns", objRun.RowText("m_aSHWCombos", 7));
			}
		}

		[Fact]
		public void DataValidWindowAnalysisSuggestsTheMiddleOfTheWidestWindow()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				// Choose marks A0(0) and A0(2) for analysis and shows them by name, so the first
				// label is the signal name D0.
				objRun.Choose(ShowChannelBy.NAME, "A0(0)", "A0(2)");
				Assert.Equal("D0", objRun.RowText("m_aChannelLabels", 0));
				objRun.Analyze();

				// D0 changes 4 ns before the edge: within the search range of 8 ns on either side
				// the widest window runs from -4 ns to 8 ns, so the sample point is at 2 ns.
				AssertWindows(Windows(8000, -4000, 4000, 8000), objRun.Channel("A0(0)").DVW.DVWList);
				Assert.Equal("2ns", objRun.RowText("m_aSHWCombos", 0));
				// This is the same suggestion as a setup/hold pair for the module. Apply writes
				// this pair, and a combo step below shifts it.
				Assert.True(new TimeRange(-1625, 2250).Equals(objRun.Channel("A0(0)").SHW));
				// D2 changes 3 ns after the edge: from -8 ns to 3 ns, the middle at -2.5 ns.
				Assert.Equal("-2.5ns", objRun.RowText("m_aSHWCombos", 1));
				// The progress dialog is no longer visible once Analyze has returned.
				Assert.False(((Form)DeskewRun.Field(objRun.Window, "m_objProgressDlg")).Visible);
			}
		}

		[Fact]
		public void AnalysisWithoutChannelsAsksForThem()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				// With no channel chosen, Analyze shows only the prompt to select channels.
				objRun.Analyze();
				Assert.Equal(new object[] { CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_NO_CHANNELS_SELECTED2) }, objRun.Messages.ToArray());
			}
		}

		[Fact]
		public void AbortStopsTheAnalysis()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				// Every channel of the selection list is chosen by probe name, so that an abort
				// leaves some channels without results.
				string[] asAll = new string[objRun.Setup.ChannelSetup.SelectionList.Count];
				for (int i = 0; i < asAll.Length; i++)
					asAll[i] = ((BdChannel)objRun.Setup.ChannelSetup.SelectionList[i]).ChannelBit.HardwareName;
				objRun.Choose(ShowChannelBy.PROBE, asAll);
				// The callback presses Abort on the progress dialog as soon as that dialog is
				// shown.
				objRun.Answering<CmProgressDlg>(delegate { objRun.Click("Analyzebtn_Click"); }, "OK",
					delegate (CmProgressDlg p_objDialog) { p_objDialog.Abortbtn.PerformClick(); });
				// Pump keeps processing the window's events until A0(0) has a result list.
				DeskewRun.Pump(delegate { return objRun.Channel("A0(0)").DVW.DVWList != null; });

				// Stopped after the first channels: the others have no results.
				Assert.NotNull(objRun.Channel("A0(0)").DVW.DVWList);
				// A progress value below 1 shows that the run ended before all channels were done,
				// and CK3 has no windows.
				Assert.True(objRun.Service.GetDVWAProgress() < 1);
				Assert.Null(objRun.Channel("CK3").DVW.DVWList);
			}
		}

		[Fact]
		public void ViolationAnalysisStopsAtTheSpecifiedNumber()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				// menuSHVW switches the window to setup/hold violation analysis. The stop
				// condition then ends that analysis after 5 violations.
				objRun.Click("menuSHVW_Click");
				objRun.Setup.AnalysisSetup.SHVWSetup.StopCondition = SHVStopCondition.SPEC_NUM;
				objRun.Setup.AnalysisSetup.SHVWSetup.SpecifiedViolations = 5;
				// D5 changes 125 ps after each edge, inside the module's hold time of 250 ps.
				objRun.Choose(ShowChannelBy.NAME, "A0(5)", "A0(6)");
				// The violation combos of the first row start at the module's setup of 375 ps and
				// hold of 250 ps.
				Assert.Equal("375ps", objRun.RowText("m_aViolSetupCombos", 0));
				Assert.Equal("250ps", objRun.RowText("m_aViolHoldCombos", 0));
				objRun.Analyze();

				// The only message is the violation count text followed by the count of 5 at which
				// the analysis stopped.
				Assert.Equal(new object[] { CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_VIOLATION_COUNT) + "5" }, objRun.Messages.ToArray());
			}
		}

		[Fact]
		public void ApplyWritesTheSuggestedSamplePointsToTheModule()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				// The channel bit of D0 is taken before the analysis so that the module setting
				// can be read back after Apply.
				IChannelBit iD0 = objRun.Instrument.GetChannelBit("A0(0)");
				objRun.Choose(ShowChannelBy.NAME, "A0(0)");
				objRun.Analyze();
				// Apply opens the results dialog, and its OK writes the suggested ranges to the
				// module.
				objRun.Answering<BdApplyResultsDlg>(delegate { objRun.Click("Applybtn_Click"); }, "OK",
					delegate (BdApplyResultsDlg p_objDialog) { ((Button)DeskewRun.Field(p_objDialog, "OKbtn")).PerformClick(); });

				// The module's setup/hold for D0 in external state clocking now equals the
				// suggested pair (-1625, 2250).
				Assert.True(new TimeRange(-1625, 2250).Equals(objRun.Service.GetSHW(iD0, ClockModeValue.STATE_EXT, false)));
				// The current sample point now is the suggested one.
				Assert.True(new TimeRange(-1625, 2250).Equals(((TimeRange[])DeskewRun.Field(objRun.Window, "m_aCurrentSHW"))[0]));
			}
		}

		[Fact]
		public void AnalysisTypeSwitchesTheRowsAndThePreselectedApply()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				// nApply starts at DVW, so the assertion below passes only if the dialog reports
				// the other type.
				AnalysisType nApply = AnalysisType.DVW;
				objRun.Choose(ShowChannelBy.NAME, "A0(0)");
				// ChangeAnalysisType switches from data valid window analysis to violation
				// analysis, which changes the mode label and the contents of each row.
				DeskewRun.Call(objRun.Window, "ChangeAnalysisType");

				Assert.Equal("Setup/Hold Violation Window Analysis", ((Label)DeskewRun.Field(objRun.Window, "AnalysisModeLabel")).Text);
				Panel objRow = ((Panel[])DeskewRun.Field(objRun.Window, "m_aRowPanels"))[0];
				// The first row panel now contains the violation combo panel of that row.
				Assert.True(objRow.Controls.Contains(((Panel[])DeskewRun.Field(objRun.Window, "m_aViolComboPanels"))[0]));
				objRun.Answering<BdApplyResultsDlg>(delegate { objRun.Click("Applybtn_Click"); }, "OK", delegate (BdApplyResultsDlg p_objDialog)
				{
					// The Apply dialog's preselected analysis is recorded, and the dialog is
					// closed without applying anything.
					nApply = p_objDialog.Analysis;
					p_objDialog.Close();
				});
				Assert.Equal(AnalysisType.SHVW, nApply);
			}
		}

		[Fact]
		public void PropertiesChangeColoursAndWhatIsShown()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				objRun.Choose(ShowChannelBy.NAME, "A0(0)");
				// The Properties dialog is opened from the context menu, and the callback confirms
				// it with the dialog's own OK button.
				objRun.Answering<BdPropertiesDlg>(delegate { objRun.Click("contextProperties_Click"); }, "OK", delegate (BdPropertiesDlg p_objDialog)
				{
					((CheckBox)DeskewRun.Field(p_objDialog, "ShowGraticuleCheck")).Checked = true;
					p_objDialog.DVWColor = System.Drawing.Color.Red;
					((Button)DeskewRun.Field(p_objDialog, "OKbtn")).PerformClick();
				});

				// The graticule flag reaches the window. The new colour reaches both the setup
				// properties and the colorDVW swatch.
				Assert.True((bool)DeskewRun.Field(objRun.Window, "m_bShowGraticule"));
				// Colours are compared through ToArgb because Color equality also compares the
				// name, and a colour stored or read back need not be the named Red.
				Assert.Equal(System.Drawing.Color.Red.ToArgb(), objRun.Setup.Properties.DVWColor.ToArgb());
				Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((Label)DeskewRun.Field(objRun.Window, "colorDVW")).BackColor.ToArgb());
			}
		}

		[Fact]
		public void CancelledPropertiesKeepTheClockingMode()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				objRun.Choose(ShowChannelBy.NAME, "A0(0)");
				// Cancel must discard the External 2X choice, so the clocking mode stays at
				// external state.
				objRun.Answering<BdPropertiesDlg>(delegate { objRun.Click("contextProperties_Click"); }, "OK", delegate (BdPropertiesDlg p_objDialog)
				{
					((ComboBox)DeskewRun.Field(p_objDialog, "comboClockingMode")).SelectedItem = "External 2X";
					((Button)DeskewRun.Field(p_objDialog, "Cancelbtn")).PerformClick();
				});

				Assert.Equal(ClockModeValue.STATE_EXT, objRun.Setup.Properties.CurrentClockingMode);
			}
		}

		[Fact]
		public void SetupsAreCopiedRenamedAndDeleted()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				ArrayList aSetups = null;
				// menuItem1 opens the setups dialog, where the callback copies, pastes, renames
				// and deletes a setup before closing.
				objRun.Answering<CmSetupsDlg>(delegate { objRun.Click("menuItem1_Click"); }, "OK", delegate (CmSetupsDlg p_objDialog)
				{
					TreeView objTree = (TreeView)DeskewRun.Field(p_objDialog, "m_cModuleSetupsTree");
					// The first setup of the first module is copied and pasted on the module node,
					// which adds the copy as the second child, at index 1.
					objTree.SelectedNode = objTree.Nodes[0].Nodes[0];
					((MenuItem)DeskewRun.Field(p_objDialog, "CopyMenu")).PerformClick();
					objTree.SelectedNode = objTree.Nodes[0];
					((MenuItem)DeskewRun.Field(p_objDialog, "PasteMenu")).PerformClick();
					// The rename handler is called directly with the copy's node and the new label
					// "Second".
					DeskewRun.Call(p_objDialog, "ModuleSetupsTree_AfterLabelEdit", objTree,
						new NodeLabelEditEventArgs(objTree.Nodes[0].Nodes[1], "Second"));
					// The original setup at index 0 is selected for deletion, so that only the
					// renamed copy stays.
					objTree.SelectedNode = objTree.Nodes[0].Nodes[0];
					// Deleting asks first; a timer busy with this dialog cannot answer.
					objRun.Answering(delegate { ((MenuItem)DeskewRun.Field(p_objDialog, "DeleteSetupMenu")).PerformClick(); }, "Yes", null);
					p_objDialog.Close();
				});

				// GetSetupList reads the module's setups after the dialog has closed.
				objRun.Instrument.GetSetupList(out aSetups);
				Assert.Equal(new object[] { "Second" }, aSetups.ToArray());
			}
		}

		[Fact]
		public void ACutSetupLeavesItsModuleWhenTheSetupsWindowIsClosedByItsCloseBox()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				ArrayList aSetups = null;
				string sCut = null;
				objRun.Answering<CmSetupsDlg>(delegate { objRun.Click("menuItem1_Click"); }, "OK", delegate (CmSetupsDlg p_objDialog)
				{
					TreeView objTree = (TreeView)DeskewRun.Field(p_objDialog, "m_cModuleSetupsTree");
					objTree.SelectedNode = objTree.Nodes[0].Nodes[0];
					((MenuItem)DeskewRun.Field(p_objDialog, "CopyMenu")).PerformClick();
					objTree.SelectedNode = objTree.Nodes[0];
					((MenuItem)DeskewRun.Field(p_objDialog, "PasteMenu")).PerformClick();
					// After the paste, the first node is still the original setup. It is the one
					// cut, so it must leave the module's list.
					objTree.SelectedNode = objTree.Nodes[0].Nodes[0];
					sCut = objTree.SelectedNode.Text;
					((MenuItem)DeskewRun.Field(p_objDialog, "CutMenu")).PerformClick();
					// The title bar's close box, not the Close button.
					p_objDialog.Close();
				});

				objRun.Instrument.GetSetupList(out aSetups);
				// Only the pasted copy remains, and the cut name is not in the list.
				Assert.Single(aSetups);
				Assert.DoesNotContain(sCut, aSetups.ToArray());
			}
		}

		[Fact]
		public void ClearDropsTheResultsAndDefaultTheChannels()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				objRun.Choose(ShowChannelBy.NAME, "A0(0)");
				objRun.Analyze();
				// Clear, confirmed with OK, drops the channel's results and the window's DVW
				// array.
				objRun.Answering(delegate { objRun.Click("contextClear_Click"); }, "OK", null);
				Assert.Null(objRun.Channel("A0(0)").DVW.DVWList);
				Assert.Null(DeskewRun.Field(objRun.Window, "m_aDVWList"));

				// Default, also confirmed, turns off the channel's analysis flag and empties the
				// window's list of channels for analysis.
				objRun.Answering(delegate { objRun.Click("contextDefault_Click"); }, "OK", null);
				Assert.False(objRun.Channel("A0(0)").Analysis);
				Assert.Null(DeskewRun.Field(objRun.Window, "m_aChannelsForAnalysis"));
			}
		}

		[Fact]
		public void ViewIsZoomedScrolledAndCentredOnTheClock()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				// Every channel is chosen by probe name, giving more channels than rows so that
				// Page Down can move.
				ArrayList aAll = new ArrayList();
				foreach (BdChannel objChannel in objRun.Setup.ChannelSetup.SelectionList)
					aAll.Add(objChannel.ChannelBit.HardwareName);
				objRun.Choose(ShowChannelBy.PROBE, (string[])aAll.ToArray(typeof(string)));
				int nPixels = (int)DeskewRun.Field(objRun.Window, "m_nPixelsPerStep");

				DeskewRun.Call(objRun.Window, "BdBusDeskewWindow_KeyDown", objRun.Window, new KeyEventArgs(Keys.Control | Keys.I));
				Assert.Equal(nPixels + 1, (int)DeskewRun.Field(objRun.Window, "m_nPixelsPerStep"));
				objRun.Click("contextZoomPrev_Click");
				Assert.Equal(nPixels, (int)DeskewRun.Field(objRun.Window, "m_nPixelsPerStep"));

				// 34 channels, 25 rows: Page Down shows the later channels.
				DeskewRun.Call(objRun.Window, "BdBusDeskewWindow_KeyUp", objRun.Window, new KeyEventArgs(Keys.Control));
				DeskewRun.Call(objRun.Window, "BdBusDeskewWindow_KeyDown", objRun.Window, new KeyEventArgs(Keys.PageDown));
				// m_nStartChanIndex is the selection list index of the channel now in the top row.
				int nFirst = (int)DeskewRun.Field(objRun.Window, "m_nStartChanIndex");
				Assert.True(nFirst > 0);
				Assert.Equal(((BdChannel)objRun.Setup.ChannelSetup.SelectionList[nFirst]).ChannelBit.HardwareName, objRun.RowText("m_aChannelLabels", 0));

				// Go To Clock puts the clock edge in the middle of the scale.
				objRun.Click("contextGoto_Click");
				int nWidth = ((Control)DeskewRun.Field(objRun.Window, "ScalePanel")).Width;
				// TimeToPixel of time 0, the clock edge, must fall within one step's width of
				// pixels from the middle of the scale.
				Assert.InRange((int)DeskewRun.Call(objRun.Window, "TimeToPixel", 0m), nWidth / 2 - nPixels, nWidth / 2 + nPixels);
			}
		}

		[Fact]
		public void SamplePointIsMovedByComboDragAndMenu()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				objRun.Choose(ShowChannelBy.NAME, "A0(0)");
				objRun.Analyze();
				ComboBox objCombo = ((ComboBox[])DeskewRun.Field(objRun.Window, "m_aSHWCombos"))[0];
				Control objPanel = ((Control[])DeskewRun.Field(objRun.Window, "m_aWavePanels"))[0];
				int nIndex = objCombo.SelectedIndex;
				int nPixels = (int)DeskewRun.Field(objRun.Window, "m_nPixelsPerStep");

				// One combo entry moves the sample point by 125 ps: 2ns becomes 2.125ns, and
				// (-1625, 2250) becomes (-1750, 2375), with each end moved 125 ps.
				objCombo.SelectedIndex = nIndex + 1;
				Assert.Equal("2.125ns", objCombo.Text);
				Assert.True(new TimeRange(-1750, 2375).Equals(((TimeRange[])DeskewRun.Field(objRun.Window, "m_aSuggestedSHW"))[0]));

				// Dragging the sample point two steps to the left
				objPanel.Refresh();
				// The panel is repainted first so that m_aSamplePoints holds the marker's current
				// position.
				int nX = ((System.Drawing.Point[])DeskewRun.Field(objRun.Window, "m_aSamplePoints"))[0].X;
				DeskewRun.Call(objRun.Window, "WavePanel_MouseDown", objPanel, new MouseEventArgs(MouseButtons.Left, 1, nX, 10, 0));
				// A press at the marker and a release two steps to the left move back two entries,
				// from nIndex + 1 to nIndex - 1.
				DeskewRun.Call(objRun.Window, "WavePanel_MouseUp", objPanel, new MouseEventArgs(MouseButtons.Left, 1, nX - 2 * nPixels, 10, 0));
				Assert.Equal(nIndex - 1, objCombo.SelectedIndex);

				// Move Sample Point Here, two steps to the right
				objPanel.Refresh();
				nX = ((System.Drawing.Point[])DeskewRun.Field(objRun.Window, "m_aSamplePoints"))[0].X;
				// A right-button release two steps right of the marker, which is now at nIndex -
				// 1, marks the spot. Move Sample Point Here then moves the point to nIndex + 1.
				DeskewRun.Call(objRun.Window, "WavePanel_MouseUp", objPanel, new MouseEventArgs(MouseButtons.Right, 1, nX + 2 * nPixels, 10, 0));
				objRun.Click("contextSample_Click");
				Assert.Equal(nIndex + 1, objCombo.SelectedIndex);
			}
		}

		[Fact]
		public void ViolationWindowIsChangedInItsCombos()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				IChannelBit iD5 = objRun.Instrument.GetChannelBit("A0(5)");
				objRun.Click("menuSHVW_Click");
				objRun.Choose(ShowChannelBy.NAME, "A0(5)");
				ComboBox objHold = ((ComboBox[])DeskewRun.Field(objRun.Window, "m_aViolHoldCombos"))[0];

				// Choosing 1ns in the hold combo keeps the setup at 375 ps and sets the hold to
				// 1000 ps, both in the service and in the window's m_aSHVW.
				objHold.SelectedIndex = objHold.Items.IndexOf("1ns");
				Assert.True(new TimeRange(375, 1000).Equals(objRun.Service.GetSHVAValue(iD5)));
				Assert.True(new TimeRange(375, 1000).Equals(((TimeRange[])DeskewRun.Field(objRun.Window, "m_aSHVW"))[0]));
			}
		}

		[Fact]
		public void RenamedChannelsAndGroupsAreShown()
		{
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				LAModule objModule = (LAModule)objRun.System.DataSources[0];
				// A0(1) is put into Data[1] and turned on directly rather than through Choose, so
				// InitArrays is called to rebuild the rows.
				objRun.Channel("A0(1)").ChannelBit.GroupName = "Data[1]";
				objRun.Choose(ShowChannelBy.NAME, "A0(0)");
				objRun.Channel("A0(1)").Analysis = true;
				objRun.Channel("A0(1)").DisplayAttr = ShowChannelBy.GROUP;
				DeskewRun.Call(objRun.Window, "InitArrays");
				Assert.Equal("Data[1]", objRun.RowText("m_aChannelLabels", 1));

				// Renaming the bit and the group in the module's grouping reaches the labels
				// without another InitArrays: Strobe0 appears in row 0, and Data[1] becomes
				// Bus[1].
				objModule.Grouping.GetBit("A0(0)").Name = "Strobe0";
				objModule.Grouping.GetGroup("Data").Name = "Bus";

				Assert.Equal("Strobe0", objRun.RowText("m_aChannelLabels", 0));
				Assert.Equal("Bus[1]", objRun.RowText("m_aChannelLabels", 1));
			}
		}

		[Fact]
		public void SessionFileRestoresSetupAndResults()
		{
			// The first run saves a session and is disposed. The second run loads the same
			// acquisition together with that session.
			string sSession = Path.GetTempFileName();
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				objRun.Choose(ShowChannelBy.PROBE, "A0(0)");
				objRun.Analyze();
				Session.Save(sSession, new object[] { objRun.PlugIn });
			}

			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile, sSession))
			{
				Assert.True(objRun.Channel("A0(0)").Analysis);
				Assert.Equal(ShowChannelBy.PROBE, objRun.Channel("A0(0)").DisplayAttr);
				AssertWindows(Windows(8000, -4000, 4000, 8000), objRun.Channel("A0(0)").DVW.DVWList);
				Assert.Equal("A0(0)", objRun.RowText("m_aChannelLabels", 0));
				Assert.Equal("2ns", objRun.RowText("m_aSHWCombos", 0));
				// The restored results can be cleared.
				Assert.True(((MenuItem)DeskewRun.Field(objRun.Window, "menuClear")).Enabled);
				objRun.Answering(delegate { objRun.Click("contextClear_Click"); }, "OK", null);
				Assert.Null(objRun.Channel("A0(0)").DVW.DVWList);
			}
			File.Delete(sSession);
		}

		[Fact]
		public void SessionFileKeepsTheWindowsOfChannelsPastTheTenth()
		{
			// Channel 1's window 10 and channel 11's window 0: their indexes joined both read "110".
			TimeRange[] aEleven = Windows(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22);
			// The windows are set directly on channels 1 and 11, with no analysis. Channel 1 gets
			// eleven windows from the 22 values so that window index 10 exists, and both lists
			// must come back unchanged after the save and reload.
			string sSession = Path.GetTempFileName();
			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile))
			{
				((BdChannel)objRun.Setup.ChannelSetup.SelectionList[1]).DVW.DVWList = aEleven;
				((BdChannel)objRun.Setup.ChannelSetup.SelectionList[11]).DVW.DVWList = Windows(-500, 700, 300, 900);
				Session.Save(sSession, new object[] { objRun.PlugIn });
			}

			using (DeskewRun objRun = new DeskewRun(DeskewRun.DataFile, sSession))
			{
				AssertWindows(aEleven, ((BdChannel)objRun.Setup.ChannelSetup.SelectionList[1]).DVW.DVWList);
				AssertWindows(Windows(-500, 700, 300, 900), ((BdChannel)objRun.Setup.ChannelSetup.SelectionList[11]).DVW.DVWList);
			}
			File.Delete(sSession);
		}
	}
}
