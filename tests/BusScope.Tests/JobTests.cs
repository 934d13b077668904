/*
 * Exercises the iVerify plug-in with one test for each job of its window, run through PlugInRun.
 * The tests read the current setup, eye data and measurement properties from static members of
 * BsComponentManager. They drive the window and its dialogs through private handlers and fields
 * named as strings. Answering takes a callback that returns false for a form it does not handle
 * and true once it has dealt with the expected dialog. Times are in picoseconds and voltages in
 * picovolts, so -5.000 ns reads as -5000 and 3.3 V as 3300000000000.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using AxMultiColTreeCtrlLib;
using BusScope.Dialogs;
using BusScope.Enums;
using BusScope.Forms;
using BusScope.Model;
using CommLib.Dialogs;
using TlaHost;
using Xunit;
using Zalrotor.LogicAnalyzer.Common;

namespace BusScope.Tests
{
	/// <summary>One test per job of the iVerify window, through the plug-in as Initialize joins it.</summary>
	public class JobTests
	{
		[Fact]
		public void LoadsAndShowsTheModule()
		{
			// Loading shows the window titled with the module name, uses DefaultSetup and lists
			// all 136 channels of the card.
			using (PlugInRun objRun = new PlugInRun())
			{
				Assert.True(objRun.Window.Visible);
				Assert.Equal("iVerify: LA 1", objRun.Window.Text);
				Assert.Equal("DefaultSetup", BsComponentManager.CurrentSetup.SetupName);
				// every channel of the module's card, grouped or not
				Assert.Equal(136, BsComponentManager.CurrentInstrument.InstrumentChannels.Count);
			}
		}

		[Fact]
		public void SessionFileRestoresSetupEyeAndMeasurements()
		{
			// The temporary session file is deleted in finally, even when an assertion fails.
			string sSession = Path.GetTempFileName();
			try
			{
				using (PlugInRun objRun = new PlugInRun())
				{
					objRun.ChooseChannels("D3(0)", "D3(1)");
					objRun.Analyze();
					// Four Point is turned on and its upper left corner moved to -3000 ps, so the
					// restore must bring back both the visibility and the value.
					objRun.Click("FourPointMenuItem_Click");
					BsComponentManager.CurrentMeasurementProperties.FourPointMeasurement.UpperLeftTime = -3000;
					Session.Save(sSession, objRun.System.PlugIns);
				}
				// The second run is given the session file and must restore two analysis channels,
				// the eye data for both and the moved mask.
				using (PlugInRun objRun = new PlugInRun(sSession))
				{
					Assert.Equal(2, BsComponentManager.CurrentSetup.ChannelSetup.AnalysisChannelsCount);
					Assert.True(BsComponentManager.CurrentEyeData.HasData);
					Assert.Equal(2, BsComponentManager.CurrentEyeData.AnalyzedChannels.Length);
					Bs4Point obj4Point = BsComponentManager.CurrentMeasurementProperties.FourPointMeasurement;
					Assert.True(obj4Point.Visible);
					Assert.Equal(-3000m, obj4Point.UpperLeftTime);
				}
			}
			finally
			{
				File.Delete(sSession);
			}
		}

		[Fact]
		public void SetupDialogDefinesChannelsRangeAndRouting()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				// The value starts at -2, so the expected 1 can only come from the inter-probing
				// page.
				int nRoutedChannel = -2;
				objRun.Answering(delegate { objRun.Click("BusScopeSetup_Click"); }, "OK", delegate(Form objForm)
				{
					BsSetupDlg objDlg = objForm as BsSetupDlg;
					if (objDlg == null)
						return false;
					// the user ticks Analyze of D3(0) and D3(2) in the by-probe tree
					BsChannelSetupPage cPage = (BsChannelSetupPage)PlugInRun.Field(objDlg, "m_cChannelSetupTbPg");
					AxMultiColTreeCtrl cTree = cPage.m_cAxProbeMultiColTreeCtrl;
					// Tree rows are numbered from 1, one per channel, and column 4 holds the probe
					// name. Only the D3(0) and D3(2) rows are ticked.
					for (int nRow = 1; nRow <= BsComponentManager.CurrentInstrument.InstrumentChannels.Count; nRow++)
					{
						string sProbe = cTree.GetCellText(nRow, 4);
						if (sProbe != "D3(0)" && sProbe != "D3(2)")
							continue;
						cTree.SetCellCheck(nRow, 1, 1);
						// After the cell is set, the page's check box handler is called for that
						// row and column 1, as a click would raise it.
						PlugInRun.Call(cPage, "Tree_OnCheckBoxClick", cTree, new _DMultiColTreeCtrlEvents_OnCheckBoxClickEvent(nRow, 1, 0, 0, 0));
					}
					// the LVCMOS 3.3V preset on the analysis page
					BsAnalysisSetupPage cAnalysisPage = (BsAnalysisSetupPage)PlugInRun.Field(objDlg, "m_cAnalysisSetupTbPg");
					// Preset index 8 is LVCMOS 3.3V, which sets the vertical range from 0 to
					// 3300000000000 pV.
					cAnalysisPage.m_cRangeCmbBx.SelectedIndex = 8;
					// the inter-probing page reads the routing of the chosen channels
					((TabControl)PlugInRun.Field(objDlg, "m_cSetupTbCtrl")).SelectedIndex = 3;
					// SecondLAChannel is read from the dialog's own setup while the inter-probing
					// tab is selected, before OK is pressed.
					nRoutedChannel = ((BsSetup)PlugInRun.Field(objDlg, "m_objBsSetup")).ProbingSetup.SecondLAChannel;
					// The OK handler is called directly, and its result is checked in
					// BsComponentManager.CurrentSetup.
					PlugInRun.Call(objDlg, "BsSetupOkBtn_Click", objDlg, EventArgs.Empty);
					return true;
				});

				BsSetup objSetup = BsComponentManager.CurrentSetup;
				Assert.Equal(2, objSetup.ChannelSetup.AnalysisChannelsCount);
				Assert.Equal("LVCMOS 3.3V", objSetup.AnalysisSetup.RangeSelection);
				Assert.Equal(0m, objSetup.AnalysisSetup.VerticalMin);
				Assert.Equal(3300000000000m, objSetup.AnalysisSetup.VerticalMax);
				Assert.Equal(1, nRoutedChannel);
				Assert.Empty(objRun.Messages);
			}
		}

		[Fact]
		public void SetupDialogWithoutDataTakesTheMouseOverItsEmptySetupList()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				// With CurrentData cleared, the setup dialog opens with no acquisition data.
				BsComponentManager.CurrentData = null;
				Exception objError = null;
				objRun.Answering(delegate { objRun.Click("BusScopeSetup_Click"); }, "OK", delegate(Form objForm)
				{
					BsSetupDlg objDlg = objForm as BsSetupDlg;
					if (objDlg == null)
						return false;
					try
					{
						// The mouse move handler must not throw. Any exception from the call is
						// caught, and its inner exception is kept for the assertion.
						PlugInRun.Call(objDlg, "BsSetupsCmbBx_MouseMove", objDlg, new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0));
					}
					catch (Exception objException)
					{
						objError = objException.InnerException;
					}
					objDlg.Close();
					return true;
				});
				Assert.Null(objError);
			}
		}

		[Fact]
		public void InterProbingPageShowsNoScopeWithoutOne()
		{
			// the iVerify acquisition without its oscilloscope
			string sAcquisition = Path.GetTempFileName();
			// The copy keeps every line except those starting with "scope ".
			File.WriteAllLines(sAcquisition, Array.FindAll(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iverify.acq")),
				s => !s.StartsWith("scope ")));
			try
			{
				// A null session and the copied acquisition file are passed to the run.
				using (PlugInRun objRun = new PlugInRun(null, sAcquisition))
				{
					bool bScopePresent = true;
					objRun.Answering(delegate { objRun.Click("BusScopeSetup_Click"); }, "OK", delegate(Form objForm)
					{
						BsSetupDlg objDlg = objForm as BsSetupDlg;
						if (objDlg == null)
							return false;
						((TabControl)PlugInRun.Field(objDlg, "m_cSetupTbCtrl")).SelectedIndex = 3;
						// ScopePresent is read after the inter-probing tab has been selected.
						bScopePresent = ((BsInterProbingPage)PlugInRun.Field(objDlg, "m_cInterProbingTbPg")).ScopePresent;
						objDlg.Close();
						return true;
					});
					Assert.False(bScopePresent);
				}
			}
			finally
			{
				File.Delete(sAcquisition);
			}
		}

		[Fact]
		public void AnalysisShowsTheEye()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)", "D3(1)", "D3(2)");
				objRun.Analyze();

				BsEyeData objEyeData = BsComponentManager.CurrentEyeData;
				// The eye grid is 500 by 200 samples, and the external scope is Scope 1.
				Assert.True(objEyeData.HasData);
				Assert.Equal(3, objEyeData.AnalyzedChannels.Length);
				Assert.Equal(500, objEyeData.SamplesPerRow);
				Assert.Equal(200, objEyeData.SamplesPerCol);
				// clock edges whose -10 ns .. 10 ns lies in the 640 ns acquisition
				Assert.Equal(62, objEyeData.ChannelWaveformCount(objEyeData.AnalyzedChannels[0]));
				Assert.True(objEyeData.MaxHits > 0);
				Assert.NotNull(objRun.EyeDiagram.Image);
				Assert.Equal("Scope 1", objEyeData.ExternalScopeName);
			}
		}

		[Fact]
		public void ZoomRangeHighlightHideAndCursor()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)", "D3(1)");
				objRun.Analyze();
				BsEyeProperties objProp = BsComponentManager.CurrentEyeProperties;

				// Zoom In for time takes 2000 ps per division to 1000 ps. Zoom In for voltage
				// gives 0.625 V per division. Zoom Previous for time returns to 2000 ps.
				objRun.Click("ZoomInTimeMenuItem_Click");
				Assert.Equal(1000m, objProp.TimeSettings.SettingsPerDiv);
				objRun.Click("ZoomInVoltageMenuItem_Click");
				Assert.Equal(625000000000m, objProp.VoltSettings.SettingsPerDiv);
				objRun.Click("ZoomPreviousTimeMenuItem_Click");
				Assert.Equal(2000m, objProp.TimeSettings.SettingsPerDiv);

				// the time toolbar's minimum typed in
				BsEyeSettingsToolBar cTimeBar = (BsEyeSettingsToolBar)PlugInRun.Field(objRun.Window, "m_cTimeSettingsTlBr");
				BsMinMaxUpDownControl cMin = (BsMinMaxUpDownControl)PlugInRun.Field(cTimeBar, "m_cMinDmUpDwn");
				// The typed text takes effect through ValidateEditText, which turns -5.000 ns into
				// a minimum of -5000 ps.
				cMin.Text = "-5.000 ns";
				PlugInRun.Call(cMin, "ValidateEditText");
				Assert.Equal(-5000m, objProp.TimeSettings.SettingsMin);

				// highlight D3(1), then hide it: only D3(0) is shown
				ComboBox cHighlight = (ComboBox)PlugInRun.Field(objRun.Window, "m_cHighlightCombo");
				// Hiding the highlighted D3(1) leaves one shown channel and removes it from the
				// highlight list, which keeps None first.
				cHighlight.SelectedItem = "D3(1)";
				Assert.Equal("D3(1)", objProp.HighlightedChannel);
				objRun.Click("HideChannelMenuItem_Click");
				Assert.Equal(1, BsComponentManager.CurrentSetup.ChannelSetup.ShowChannelsCount);
				Assert.Equal(new string[] { "None", "D3(0)" }, ComboItems(cHighlight));

				// the cursor over the eye shows its time, voltage and hits
				PlugInRun.Call(objRun.EyeDiagram, "EyeDiagram_MouseMove", objRun.EyeDiagram,
					new MouseEventArgs(MouseButtons.None, 0, 100, objRun.EyeDiagram.Height - 80, 0));
				string[] asGeneral = objRun.Pane(MeasurementOptionType.GENERAL);
				Assert.StartsWith("Time = ", asGeneral[1]);
				Assert.NotEqual("Time = N/A", asGeneral[1]);

				// a rectangle dragged over the eye is zoomed to at once (the host's tracker preference 0)
				BsEyeDiagram cEye = objRun.EyeDiagram;
				// The time span is noted before the drag. A left drag from (100, Height - 150) to
				// (300, Height - 60) must leave a narrower span.
				decimal nSpan = objProp.TimeSettings.SettingsMax - objProp.TimeSettings.SettingsMin;
				PlugInRun.Call(cEye, "EyeDiagram_MouseDown", cEye, new MouseEventArgs(MouseButtons.Left, 1, 100, cEye.Height - 150, 0));
				PlugInRun.Call(cEye, "EyeDiagram_MouseMove", cEye, new MouseEventArgs(MouseButtons.Left, 0, 300, cEye.Height - 60, 0));
				PlugInRun.Call(cEye, "EyeDiagram_MouseUp", cEye, new MouseEventArgs(MouseButtons.Left, 1, 300, cEye.Height - 60, 0));
				Assert.True(objProp.TimeSettings.SettingsMax - objProp.TimeSettings.SettingsMin < nSpan);
			}
		}

		[Fact]
		public void SevenMeasurementsShownDraggedAndEvaluated()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)", "D3(1)");
				objRun.Analyze();
				// Each handler turns one measurement on.
				foreach (string sHandler in new string[] { "FourPointMenuItem_Click", "SixPointMenuItem_Click",
					"EyeLimitCursorMenuItem_Click", "UpperLowerMaskMenuItem_Click", "SlopeMenuItem_Click",
					"HorzHistMenuItem_Click", "VertHistMenuItem_Click" })
				{
					objRun.Click(sHandler);
				}
				BsMeasurementProperties objMeas = BsComponentManager.CurrentMeasurementProperties;
				// The seven measurements give the tab control eight pages.
				Assert.Equal(8, ((TabControl)PlugInRun.Field(objRun.Window, "m_cMeasurementInfoTabCtrl")).TabPages.Count);

				// the 4-point mask selected and dragged by its middle onto the left crossing (-5 ns)
				objRun.Click("Sel4PointMaskMenuItem_Click");
				Bs4Point obj4Point = objMeas.FourPointMeasurement;
				BsEyeDiagram cEye = objRun.EyeDiagram;
				// nShift is the move that brings the mask's middle time to -5000 ps. GetScreenX
				// and GetScreenY give the pixels of the middle and of its target, at the middle
				// voltage of the left edge.
				decimal nShift = -5000m - (obj4Point.UpperLeftTime + obj4Point.UpperRightTime) / 2;
				int nX = (int)PlugInRun.Call(cEye, "GetScreenX", (obj4Point.UpperLeftTime + obj4Point.UpperRightTime) / 2);
				int nY = (int)PlugInRun.Call(cEye, "GetScreenY", (obj4Point.UpperLeftVolt + obj4Point.LowerLeftVolt) / 2);
				int nToX = (int)PlugInRun.Call(cEye, "GetScreenX", (obj4Point.UpperLeftTime + obj4Point.UpperRightTime) / 2 + nShift);
				decimal nLeft = obj4Point.UpperLeftTime;
				// Pressing at the middle, moving and releasing at the target drags the whole mask.
				// The left corner must move by nShift to within 200 ps.
				PlugInRun.Call(cEye, "EyeDiagram_MouseDown", cEye, new MouseEventArgs(MouseButtons.Left, 1, nX, nY, 0));
				PlugInRun.Call(cEye, "EyeDiagram_MouseMove", cEye, new MouseEventArgs(MouseButtons.Left, 0, nToX, nY, 0));
				PlugInRun.Call(cEye, "EyeDiagram_MouseUp", cEye, new MouseEventArgs(MouseButtons.Left, 1, nToX, nY, 0));
				Assert.InRange(obj4Point.UpperLeftTime - nLeft - nShift, -200m, 200m);

				// evaluated: the crossings lie in the moved mask, the eye's middle is open
				Assert.True(obj4Point.ChannelHits[0] > 0 && obj4Point.ChannelHits[1] > 0);
				Assert.Equal(new uint[] { 0, 0 }, objMeas.SixPointMeasurement.ChannelHits);
				Assert.True(objMeas.ELCursorMeasurement.TopVolt > objMeas.ELCursorMeasurement.BottomVolt);
				Assert.True(objMeas.ULMaskMeasurement.UpperViolation[0] > 0);
				Assert.False(objMeas.SlopeMeasurement.Infinite);
				Assert.True(objMeas.VertHistogramMeasurement.VerticalHits[0] > 0);
				Assert.NotNull(objMeas.HorzHistogramMeasurement.HorizontalHits);
				// Each channel has a line in the four-point pane that starts with its probe name
				// and shows its hit count.
				string[] as4Point = objRun.Pane(MeasurementOptionType.FOUR_POINT);
				Assert.Contains(as4Point, s => s.StartsWith("D3(0)") && s.Contains(obj4Point.ChannelHits[0].ToString()));
			}
		}

		[Fact]
		public void PropertiesDialogAppliesMaskCorners()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)");
				objRun.Analyze();
				objRun.Click("FourPointMenuItem_Click");
				// The upper-left and lower-left corner times are typed as -4.000 ns and taken by
				// Apply_Click, and then the dialog is closed.
				objRun.Answering(delegate { objRun.Click("BsPropertiesMenuItem_Click"); }, "OK", delegate(Form objForm)
				{
					BsPropertiesDlg objDlg = objForm as BsPropertiesDlg;
					if (objDlg == null)
						return false;
					BsBusScopeWindowPage cPage = (BsBusScopeWindowPage)PlugInRun.Field(objDlg, "m_cBusScopeWindowPage");
					cPage.m_c4ULTUpDown.Text = "-4.000 ns";
					cPage.m_c4LLTUpDown.Text = "-4.000 ns";
					PlugInRun.Call(objDlg, "Apply_Click", objDlg, EventArgs.Empty);
					objDlg.Close();
					return true;
				});
				// No message is shown, and the upper left corner is now at -4000 ps.
				Assert.Empty(objRun.Messages);
				Assert.Equal(-4000m, BsComponentManager.CurrentMeasurementProperties.FourPointMeasurement.UpperLeftTime);
			}
		}

		[Fact]
		public void SetupsWindowListsAndAddsSetups()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				// Each node is recorded as module/setup, and the single module LA 1 has only
				// DefaultSetup.
				ArrayList aNodes = new ArrayList();
				objRun.Answering(delegate { objRun.Click("BsSetups_Click"); }, "OK", delegate(Form objForm)
				{
					CmSetupsDlg objDlg = objForm as CmSetupsDlg;
					if (objDlg == null)
						return false;
					TreeView cTree = (TreeView)PlugInRun.Field(objDlg, "m_cModuleSetupsTree");
					foreach (TreeNode objModule in cTree.Nodes)
						foreach (TreeNode objSetup in objModule.Nodes)
							aNodes.Add(objModule.Text + "/" + objSetup.Text);
					objDlg.Close();
					return true;
				});
				Assert.Equal(new string[] { "LA 1/DefaultSetup" }, (string[])aNodes.ToArray(typeof(string)));
			}
		}

		[Fact]
		public void ClearDataAndDefaultSetup()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)");
				objRun.Analyze();
				// Clear drops the eye data but keeps the one analysis channel, and Default then
				// removes that channel. Each is confirmed, which gives the two messages counted
				// below.
				objRun.Answering(delegate { objRun.Click("ClearMenuItem_Click"); }, "OK", null);
				Assert.False(BsComponentManager.CurrentEyeData.HasData);
				Assert.Equal(1, BsComponentManager.CurrentSetup.ChannelSetup.AnalysisChannelsCount);

				objRun.Answering(delegate { objRun.Click("DefaultMenuItem_Click"); }, "OK", null);
				Assert.Equal(0, BsComponentManager.CurrentSetup.ChannelSetup.AnalysisChannelsCount);
				Assert.Equal(2, objRun.Messages.Count);
			}
		}

		[Fact]
		public void StatisticalAnalysisListsTheChannels()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)");
				objRun.Analyze();
				// The statistical analysis lists the channel in the general pane with its waveform
				// count of 62, the same count AnalysisShowsTheEye finds.
				objRun.Click("StatisticalAnalysisMenuItem_Click");
				string[] asGeneral = objRun.Pane(MeasurementOptionType.GENERAL);
				Assert.Contains("Statistical Analysis", asGeneral);
				Assert.Contains(asGeneral, s => s.StartsWith("D3(0)") && s.Contains("62"));
			}
		}

		[Fact]
		public void FollowsModuleAndChannelRenames()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)");
				objRun.Analyze();
				objRun.Click("FourPointMenuItem_Click");

				((LAModule)objRun.System.DataSources[0]).SetUserName("Bus A");
				Assert.Equal("iVerify: Bus A", objRun.Window.Text);

				((ChannelBit)BsComponentManager.CurrentEyeData.AnalyzedChannels[0]).Name = "STROBE";
				Assert.Contains(objRun.Pane(MeasurementOptionType.FOUR_POINT), s => s.StartsWith("D3(0)") && s.Contains("STROBE"));
			}
		}

		/// <summary>
		/// Copies the combo items as strings in their order, so they can be compared with an array.
		/// </summary>
		private static string[] ComboItems(ComboBox p_cCombo)
		{
			string[] asItems = new string[p_cCombo.Items.Count];
			for (int i = 0; i < asItems.Length; i++)
				asItems[i] = p_cCombo.Items[i].ToString();
			return asItems;
		}
	}
}
