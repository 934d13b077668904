/*
 * Tests each job of the Graph window plug-in through GraphHost. GraphHost loads an acquisition,
 * runs the new-window wizard, and exposes the form, the plot area, the series list, the marks and
 * the properties. Most tests open a window of Wave against sample number. Helpers write
 * acquisitions, find controls and menu items by name, and set private zoom fields by reflection.
 * Changes that replot are awaited with WaitForPlot before asserting. A dialog the window opens is
 * driven by a GraphHost.OnDialog driver; the driver is set up before the call that opens the
 * dialog, and Done is called after that call returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CommLib.Enums;
using GraphWindow.Dialogs;
using GraphWindow.Forms;
using GraphWindow.Model;
using TlaHost;
using Xunit;
using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Tests
{
	/// <summary>
	/// One test per job of the Graph window, through the plug-in as the host starts it: a window of
	/// "Wave" (a sine) against the sample number of graph.acq.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// Choose takes data source 0, no X group (so X is the sample number), Wave as the Y group,
		/// and the title "Graph A".
		/// </summary>
		private static GraphHost NewWaveWindow()
		{
			GraphHost objHost = new GraphHost();
			Assert.True(objHost.Create(GraphHost.Choose(0, null, "Wave", "Graph A")));
			return objHost;
		}

		/// <summary>
		/// Searches every descendant and takes the first match. A missing name throws
		/// IndexOutOfRangeException instead of returning null.
		/// </summary>
		private static T Find<T>(Control p_objParent, string p_sName) where T : Control
		{
			return (T)p_objParent.Controls.Find(p_sName, true)[0];
		}

		[Fact]
		public void WizardCreatesTheWindowWithItsSeries()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				// The title must appear on the form, as the graph's user name, and in the icon
				// control's title box.
				Assert.Equal("Graph A", objHost.Form.Text);
				Assert.Equal("Graph A", objHost.Graph.UserName);
				Assert.Equal("Graph A", ((GraphWindowControl)objHost.Graph.SystemWindowControl).GetGraphTitleTxtBox().Text);
				GwSeries objSeries = objHost.Series.GetSeries(0);
				Assert.Equal("Sample Number - Begin", objSeries.XAxisGroupName);
				Assert.Equal("Wave", objSeries.YAxisGroupName);
				// The graph must hold the very same data source object as the system, not a copy.
				Assert.Same(objHost.System.DataSources[0], objHost.Graph.GetDataSources()[0]);
			}
		}

		[Fact]
		public void ProcessedSeriesIsPlottedAtItsValues()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				GwSeries objSeries = objHost.Series.GetSeries(0);
				GwProperties objProperties = objHost.Form.GetGwPropertiesReference();
				// Zoom all: 64 samples over the width, 8-bit values over the height.
				Assert.Equal(63, objProperties.XaxisMaxValue);
				Assert.Equal(255, objProperties.YaxisMaxValue);
				Assert.NotNull(objSeries.SeriesBitmap);
				Assert.NotNull(objSeries.DataPointsBitmap);
				// Sample 8 holds 0xE4 = 228: its point is at 17 + 8 * 40 / x-per-div pixels, and
				// 228 * 40 / y-per-div above the bottom of the plot.
				int nX = (int)(17 + 8 * 40 / objProperties.XaxisValuePerDiv);
				int nY = (int)(objHost.Area.DisplayAreaPictureBoxHeight + 10 - 228 * 40 / objProperties.YaxisValuePerDiv);
				// DataPoints counts the hits of each pixel of the plot.
				Assert.Equal(1, objSeries.DataPoints[nX, nY]);
				// The counts add up to 64, so each of the 64 samples was counted exactly once
				// somewhere in the matrix.
				int nPoints = 0;
				foreach (int nHit in objSeries.DataPoints)
					nPoints += nHit;
				Assert.Equal(64, nPoints);
				// Unfiltered, the sample before sample 8 is sample 7; sample 0 has none.
				long nPrevious = 0;
				// GetPreviousSample reports its outcome as an ErrorCode and passes the sample back
				// through the ref argument.
				Assert.Equal(ErrorCode.OK, objSeries.YGwData.GetPreviousSample(8, ref nPrevious));
				Assert.Equal(7, nPrevious);
				Assert.Equal(ErrorCode.NotFound, objSeries.YGwData.GetPreviousSample(0, ref nPrevious));
			}
		}

		[Fact]
		public void ZoomOneToOne()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				GwProperties objProperties = objHost.Form.GetGwPropertiesReference();
				// By the pixel formula used in ProcessedSeriesIsPlottedAtItsValues, x * 40 /
				// perDiv, 1:1 means 40 values per 40-pixel division, which is one value per pixel.
				objHost.Area.InvokeZoom1To1Operation();
				objHost.WaitForPlot();
				Assert.Equal(40, objProperties.XaxisValuePerDiv);
			}
		}

		[Fact]
		public void ScrollAndGoToMark()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				GwProperties objProperties = objHost.Form.GetGwPropertiesReference();
				// Three zoom-ins narrow the view, so scrolling to data value 40 has room to move
				// the minimum up.
				for (int i = 0; i < 3; i++)
					objHost.Area.InvokeHorizontalZoomInOperation();
				objHost.WaitForPlot();
				double dMin = objProperties.XaxisMinValue;
				objHost.Area.HScrollToDataValue(40, false, true, false);
				objHost.WaitForPlot();
				Assert.True(objProperties.XaxisMinValue > dMin);
				// Go To the trigger mark of the module brings sample 16 back into view.
				GwMark objTrigger = objHost.Form.GetGwMarksManagerReference().GetMarkByName("LA 1:Trigger");
				objHost.Area.GotoMark(objTrigger.MarkId, false);
				objHost.WaitForPlot();
				Assert.True(objProperties.XaxisMinValue <= 16 && objProperties.XaxisMaxValue >= 16);
			}
		}

		[Fact]
		public void CursorMovesToATimeAndTheReadoutsFollow()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				GwMarksManager objMarks = objHost.Form.GetGwMarksManagerReference();
				int nCursor1 = objMarks.Cursor1;
				// Times here are in picoseconds: 100000 is 100 ns, which is 10 samples of 10 ns.
				decimal nTime = 100000;	// 100 ns after the trigger at sample 16: sample 26
				objHost.Area.MoveCursor(ref nCursor1, ref nTime);
				objHost.Area.InitializeCursorReadouts();
				Assert.Equal(100000m, objHost.Area.GetCursorTimeStamp(objMarks.Cursor1));
				// The X1 readout gives 26, which is the trigger sample 16 plus 100 ns / 10 ns.
				Assert.Equal("26", Find<Control>(objHost.Area, "m_cX1DomainUpDown").Text);
				// Cursor 2 stays at the last sample: 63 - 26 samples of 10 ns.
				Assert.Equal("370.000 ns", Find<Control>(objHost.Area, "m_cXDeltaDomainUpDown").Text);
			}
		}

		/// <summary>
		/// A window of Wave against the sample number counted from the trigger (sample 16), on X or Y.
		/// </summary>
		private static GraphHost NewTriggerWindow(bool p_bOnX)
		{
			// The wizard picks data source 0 and goes to the axis page. There, the other axis gets
			// Wave as a group value, and this axis gets the sample number counted from Trigger.
			// The wizard then moves to the next page and finishes.
			GraphHost objHost = new GraphHost();
			Assert.True(objHost.Create(delegate (GwNewGraphWindowWizard p_objWizard)
			{
				p_objWizard.DataSourcePage.GetDataSourceListBox().SelectedIndex = 0;
				p_objWizard.InvokeNextButtonEvent();
				GwAxisTypePage objPage = p_objWizard.AxisTypePage;
				(p_bOnX ? objPage.GetYAxisValueOfGrpRdButton() : objPage.GetXAxisValueOfGrpRdButton()).Checked = true;
				(p_bOnX ? objPage.GetYAxisGrpComboBox() : objPage.GetXAxisGrpComboBox()).SelectedItem = "Wave";
				(p_bOnX ? objPage.GetXAxisSampleNumRdButton() : objPage.GetYAxisSampleNumRdButton()).Checked = true;
				Find<ComboBox>(objPage, p_bOnX ? "m_cXSampleNumberCmbBx" : "m_cYSampleNumberCmbBx").SelectedItem = "Trigger";
				p_objWizard.InvokeNextButtonEvent();
				GraphHost.Finish(p_objWizard);
			}));
			return objHost;
		}

		[Fact]
		public void CursorDeltaBeforeTheFirstSampleStopsThere()
		{
			// Each axis is checked by its own private validation method, fetched by reflection: X
			// by its min-max method and Y by its delta method.
			foreach (string sAxis in new string[] { "X", "Y" })
			{
				using (GraphHost objHost = NewTriggerWindow(sAxis == "X"))
				{
					GwMarksManager objMarks = objHost.Form.GetGwMarksManagerReference();
					GwProperties objProperties = objHost.Form.GetGwPropertiesReference();
					System.Reflection.MethodInfo objValidate = typeof(DataDisplayArea).GetMethod(sAxis == "X" ? "ValidateXMinMaxRangeForSampleandRowLineNumber"
						: "ValidateYDeltaMinMaxRangeForSampleandRowLineNumber", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
					double dFirst = sAxis == "X" ? objProperties.XRangeLogicalMin : objProperties.YRangeLogicalMin;
					// Counted from the trigger at sample 16, the first sample (sample 0) is -16.
					Assert.Equal(-16, dFirst);
					// Cursor 1 at the trigger (160 ns) and a delta of -1 us: no sample is there, so
					// cursor 2 stops at the first; 10 ns before the trigger is sample 15, at -1.
					Control objDelta = Find<Control>(objHost.Area, "m_c" + sAxis + "DeltaDomainUpDown");
					objDelta.Text = "-1us";
					// The arguments are cursor 1's time, cursor 2's time, and the cursor held
					// fixed. Cursor 2's time is 160 ns - 1 us = -840 ns, which lies before the
					// first sample at 0, so it stops at -16.
					objValidate.Invoke(objHost.Area, new object[] { 160000m, -840000m, objMarks.Cursor1 });
					Assert.Equal(dFirst, Find<GraphWindow.Controls.GwDomainUpDown>(objHost.Area, "m_c" + sAxis + "2DomainUpDown").DomainValue);
					objDelta.Text = "-10ns";
					// 150 ns is absolute sample 15, one sample before the trigger, so the readout
					// gives -1.
					objValidate.Invoke(objHost.Area, new object[] { 160000m, 150000m, objMarks.Cursor1 });
					Assert.Equal(-1, Find<GraphWindow.Controls.GwDomainUpDown>(objHost.Area, "m_c" + sAxis + "2DomainUpDown").DomainValue);
					// Cursor 2 at the trigger and a delta of 1 us: cursor 1 stops at the first sample.
					objDelta.Text = "1us";
					// Now cursor 2 stays at 160 ns, and cursor 1, at -840 ns, is the one that
					// stops at the first sample.
					objValidate.Invoke(objHost.Area, new object[] { -840000m, 160000m, objMarks.Cursor2 });
					Assert.Equal(dFirst, Find<GraphWindow.Controls.GwDomainUpDown>(objHost.Area, "m_c" + sAxis + "1DomainUpDown").DomainValue);
				}
			}
		}

		[Fact]
		public void MarkAddedDeletedAndRestoredByUndo()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				GwMarksManager objMarks = objHost.Form.GetGwMarksManagerReference();
				int nCount = objMarks.GetMarkCount();
				// The first mark added here is named "Mark 1".
				objHost.Area.AddMarkAtCenter();
				GwMark objMark = objMarks.GetMarkByName("Mark 1");
				Assert.Equal(nCount + 1, objMarks.GetMarkCount());
				objHost.Area.DeleteMark(objMark.MarkId);
				Assert.Null(objMarks.GetMarkByName("Mark 1"));
				objHost.Area.InvokeUndoRedoOperation();
				Assert.NotNull(objMarks.GetMarkByName("Mark 1"));
				// Deleted again by redo, while another mark takes its name on the Marks page: the
				// undo finds the name taken and restores nothing, without failing.
				objHost.Area.AddMarkAtCenter();
				objHost.Area.InvokeUndoRedoOperation();
				objMarks.GetMarkByName("Mark 2").MarkName = "Mark 1";
				objHost.Area.InvokeUndoRedoOperation();
				// One mark is left above the starting count: the renamed mark, since the undo
				// restored nothing.
				Assert.Equal(nCount + 1, objMarks.GetMarkCount());
			}
		}

		[Fact]
		public void SeriesAddedThroughTheDialogCutAndUndone()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				// Pressing Add and then OK in the dialog adds the next group, Ramp, as a series.
				Action<GwAddSeriesDlg> objAdd = delegate (GwAddSeriesDlg p_objDialog)
				{
					Find<Button>(p_objDialog, "m_cAddSeriesBtn").PerformClick();
					Find<Button>(p_objDialog, "m_cAddSeriesOkBtn").PerformClick();
				};
				// The driver is set up before the dialog opens and checked with Done after
				// InvokeAddSeriesDlg returns.
				GraphHost.Driver objDriver = GraphHost.OnDialog<GwAddSeriesDlg>(objAdd);
				objHost.Form.InvokeAddSeriesDlg();
				objDriver.Done();
				objHost.WaitForPlot();
				Assert.Equal(2, objHost.Series.GetSeriesCount());
				Assert.Equal("Ramp", objHost.Series.GetSeries(1).YAxisGroupName);
				Assert.NotNull(objHost.Series.GetSeries(1).SeriesBitmap);

				objHost.Series.GetSeries(1).IsSelected = true;
				// Cut acts on the selected series only while the selection type is Series.
				objHost.Area.SelectionTypeStatus = SelectionType.Series;
				objHost.Area.Cut();
				objHost.WaitForPlot();
				Assert.Equal(1, objHost.Series.GetSeriesCount());
				objHost.Area.InvokeUndoRedoOperation();
				objHost.WaitForPlot();
				Assert.Equal(2, objHost.Series.GetSeriesCount());

				// A third series; two cut and pasted twice: the second paste numbers their titles.
				objDriver = GraphHost.OnDialog<GwAddSeriesDlg>(objAdd);
				objHost.Form.InvokeAddSeriesDlg();
				objDriver.Done();
				// Series 1 and 2 are selected (i > 0) and cut, which leaves 1. Two pastes of the
				// two series give 1 + 2 + 2 = 5.
				for (int i = 0; i < 3; i++)
					objHost.Series.GetSeries(i).IsSelected = i > 0;
				objHost.Area.Cut();
				objHost.Area.Paste();
				objHost.Area.Paste();
				objHost.WaitForPlot();
				Assert.Equal(5, objHost.Series.GetSeriesCount());
				Assert.Equal("Series 21", objHost.Series.GetSeries(3).SeriesData.SeriesTitle);
				Assert.Equal("Series 31", objHost.Series.GetSeries(4).SeriesData.SeriesTitle);
			}
		}

		[Fact]
		public void SeriesAddRestoredOverListsOfOtherLengths()
		{
			foreach (bool bUndoFirst in new bool[] { true, false })
			{
				// Each pass opens its own window, so the undo of the first pass does not reach the
				// second.
				using (GraphHost objHost = NewWaveWindow())
				{
					GraphHost.Driver objDriver = GraphHost.OnDialog<GwAddSeriesDlg>(delegate (GwAddSeriesDlg p_objDialog)
					{
						Find<Button>(p_objDialog, "m_cAddSeriesBtn").PerformClick();
						Find<Button>(p_objDialog, "m_cAddSeriesOkBtn").PerformClick();
					});
					objHost.Form.InvokeAddSeriesDlg();
					objDriver.Done();
					objHost.WaitForPlot();
					// Undone, the window holds Wave alone and the saved list Wave and Ramp, which the
					// restore brings back; not undone, the saved list holds Wave alone.
					if (bUndoFirst)
						objHost.Area.InvokeUndoRedoOperation();
					objHost.Area.RestoreAddRemoveList();
					objHost.WaitForPlot();
					Assert.Equal(bUndoFirst ? 2 : 1, objHost.Series.GetSeriesCount());
					Assert.Equal("Wave", objHost.Series.GetSeries(0).YAxisGroupName);
					if (bUndoFirst)
						Assert.Equal("Ramp", objHost.Series.GetSeries(1).YAxisGroupName);
				}
			}
		}

		[Fact]
		public void PropertiesDialogChangesTheHitFrequencyScheme()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				GraphHost.Driver objDriver = GraphHost.OnDialog<GwPropertiesDlg>(delegate (GwPropertiesDlg p_objDialog)
				{
					// The dialog must have four tabs. In the scheme combo, index 2 is expected to
					// give MONOCHROME_GRAY.
					Assert.Equal(4, p_objDialog.m_cPropertiesTbCtrl.TabCount);
					((ComboBox)p_objDialog.m_objHitFrequencyPage.Controls.Find("m_cHfColorSchemeCmbBx", true)[0]).SelectedIndex = 2;
					Find<Button>(p_objDialog, "m_cPropertiesDlgOKBtn").PerformClick();
				});
				objHost.Form.InvokePropertiesDlg();
				objDriver.Done();
				Assert.Equal(GwHitFrequency.ColorSchemeType.MONOCHROME_GRAY, objHost.Form.GetGwHitFrequencyReference().HfColorScheme);
			}
		}

		[Fact]
		public void SeriesFormatPreviewPaintsBeforeAndAfterItsPoints()
		{
			// OnPaint is protected on Control, so it is called by reflection to paint into a
			// bitmap without showing the control.
			System.Reflection.MethodInfo objOnPaint = typeof(Control).GetMethod("OnPaint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			foreach (GraphicsControlTest.SeriesType eType in Enum.GetValues(typeof(GraphicsControlTest.SeriesType)))
			{
				using (GraphicsControlTest.GraphControl objControl = new GraphicsControlTest.GraphControl())
				using (Bitmap objBitmap = new Bitmap(objControl.Width, objControl.Height))
				using (Graphics objGraphics = Graphics.FromImage(objBitmap))
				{
					objControl.SeriesType = eType;
					// Shown before its waveform is added, then with it, then after a reset.
					objOnPaint.Invoke(objControl, new object[] { new PaintEventArgs(objGraphics, objControl.ClientRectangle) });
					objControl.AddWaveform();
					// Made 20 px lower after the points were added, the first point (10, 16) moves
					// up with the axes: its black dot is at 30 + 10 * 10, Bottom - 30 - 16 * 10.
					objControl.Height -= 20;
					objOnPaint.Invoke(objControl, new object[] { new PaintEventArgs(objGraphics, objControl.ClientRectangle) });
					// Types whose name contains WITHOUT draw no dot. For the others, the checked
					// pixel is 130 = 30 + 10 * 10 and Height - 190 = Height - 30 - 16 * 10.
					if (!eType.ToString().Contains("WITHOUT"))
						Assert.Equal(Color.Black.ToArgb(), objBitmap.GetPixel(130, objControl.Height - 190).ToArgb());
					// The reset control is painted once more; the test fails if that paint throws.
					objControl.Reset();
					objOnPaint.Invoke(objControl, new object[] { new PaintEventArgs(objGraphics, objControl.ClientRectangle) });
				}
			}
		}

		[Fact]
		public void InvertColorsAloneMirrorsTheUserDefinedScheme()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				GwHitFrequency objHitFrequency = objHost.Form.GetGwHitFrequencyReference();
				// The first pass picks the user-defined scheme. The second pass presses Invert
				// only and leaves the scheme as it is.
				foreach (bool bInvert in new bool[] { false, true })
				{
					GraphHost.Driver objDriver = GraphHost.OnDialog<GwPropertiesDlg>(delegate (GwPropertiesDlg p_objDialog)
					{
						p_objDialog.m_cPropertiesTbCtrl.SelectedTab = p_objDialog.m_objHitFrequencyPage;
						if (bInvert)
							Find<Button>(p_objDialog.m_objHitFrequencyPage, "m_cHfInvertBtn").PerformClick();
						else
							Find<ComboBox>(p_objDialog.m_objHitFrequencyPage, "m_cHfColorSchemeCmbBx").SelectedIndex = (int)GwHitFrequency.ColorSchemeType.USER_DEFINED;
						Find<Button>(p_objDialog, "m_cPropertiesDlgOKBtn").PerformClick();
					});
					objHost.Form.InvokePropertiesDlg();
					objDriver.Done();
				}
				// The fewest hits now take the colour of the most, the last user-defined one.
				Color objFewest, objLastUserDefined;
				objHitFrequency.GetColor(0, out objFewest);
				objHitFrequency.GetUserDefinedColor(GwHitFrequency.TotalColors - 1, out objLastUserDefined);
				Assert.True(objHitFrequency.MinMaxDirection);
				Assert.Equal(objLastUserDefined.ToArgb(), objFewest.ToArgb());
			}
		}

		[Fact]
		public void HitFrequencyColoursThePointsByHits()
		{
			// Ramp against Wave: the point 20h/20h is hit 16 times, 40h/40h once.
			string[] asSamples = new string[17];
			// Each line holds Ramp then Wave, so 16 samples share one point and a seventeenth sits
			// alone.
			for (int i = 0; i < 16; i++)
				asSamples[i] = "20 20";
			asSamples[16] = "40 40";
			string sFile = WriteAcquisition(asSamples);
			using (GraphHost objHost = new GraphHost(sFile))
			{
				Assert.True(objHost.Create(GraphHost.Choose(0, "Ramp", "Wave", "Graph A")));
				((MenuItem)FindMenu(objHost.Form.Menu, "&Hit Frequency")).PerformClick();
				objHost.WaitForPlot();
				GwHitFrequency objHitFrequency = objHost.Form.GetGwHitFrequencyReference();
				Assert.True(objHitFrequency.IsEnabled);
				Assert.Equal(16u, objHost.Area.GetMaxHitCount());
				Color objFewest, objMost;
				objHitFrequency.GetColor(0, out objFewest);
				objHitFrequency.GetColor(GwHitFrequency.TotalColors - 1, out objMost);
				Assert.Equal(objFewest, objHitFrequency.HitColor(1));
				Assert.Equal(objMost, objHitFrequency.HitColor(16));
				// Diamond, square and triangle points are filled in their hit colour.
				GwSeries objSeries = objHost.Series.GetSeries(0);
				foreach (GwSeriesFormat.DataPointStyle eStyle in new GwSeriesFormat.DataPointStyle[] { GwSeriesFormat.DataPointStyle.Diamond,
					GwSeriesFormat.DataPointStyle.Square, GwSeriesFormat.DataPointStyle.Triangle })
				{
					objSeries.SeriesFormat.SeriesDataPointStyle = eStyle;
					objHost.Area.InvokePlotting();
					objHost.WaitForPlot();
					// The points from left to right: 16 hits, then one.
					System.Collections.Generic.List<Point> aPoints = new System.Collections.Generic.List<Point>();
					// The scan runs x by x, so the list is ordered left to right. The 20h point,
					// with 16 hits, comes before the 40h point.
					for (int x = 0; x < objSeries.DataPoints.GetLength(0); x++)
						for (int y = 0; y < objSeries.DataPoints.GetLength(1); y++)
							if (objSeries.DataPoints[x, y] != 0)
								aPoints.Add(new Point(x, y));
					Assert.Equal(2, aPoints.Count);
					Assert.Equal(objHitFrequency.HitColor(16).ToArgb(), objSeries.DataPointsBitmap.GetPixel(aPoints[0].X, aPoints[0].Y).ToArgb());
					Assert.Equal(objHitFrequency.HitColor(1).ToArgb(), objSeries.DataPointsBitmap.GetPixel(aPoints[1].X, aPoints[1].Y).ToArgb());
				}
			}
			// The temporary acquisition is deleted once its host has been disposed.
			File.Delete(sFile);
		}

		/// <summary>
		/// Mono's clipboard keeps no images, so only the copy itself and the end of the selection
		/// are seen here.
		/// </summary>
		[Fact]
		public void CopyBitmapOfTheSelection()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				// The rectangle is set by reflection and marked visible. Copy must then clear the
				// visible flag.
				objHost.Area.SelectionTypeStatus = SelectionType.None;
				SetZoomRectangle(objHost.Area, 20, 20, 120, 80);
				objHost.Area.RectVisibleStatus = true;
				objHost.Area.Copy();
				Assert.False(objHost.Area.RectVisibleStatus);
			}
		}

		[Fact]
		public void IconControlRenamesAndDeletesTheWindow()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				GraphWindowControl objControl = (GraphWindowControl)objHost.Graph.SystemWindowControl;
				objControl.GetGraphTitleTxtBox().Text = "Sines";
				// Validating the typed title renames both the graph and the form.
				objControl.ValidateGraphTitle();
				Assert.Equal("Sines", objHost.Graph.UserName);
				Assert.Equal("Sines", objHost.Form.Text);
				((MenuItem)FindMenu(Find<Button>(objControl, "m_cGraphImagebutton").ContextMenu, "Delete")).PerformClick();
				// Queued messages are handled before the graph is checked for being marked as
				// garbage.
				Application.DoEvents();
				Assert.True(objHost.Graph.IsGarbage);
			}
		}

		[Fact]
		public void SessionFileRestoresTheWindow()
		{
			string sSession = Path.GetTempFileName();
			using (GraphHost objHost = NewWaveWindow())
			{
				objHost.Area.AddMarkAtCenter();
				// The first window is saved with one added mark, then disposed before the restore.
				Session.Save(sSession, new object[] { objHost.Graph });
			}
			using (GraphHost objHost = new GraphHost())
			{
				// As the example host does, the system is restored from the session file.
				objHost.System.FilePath = sSession;
				SerializationInfo objInfo = Session.Load(sSession, typeof(Graph))[0];
				objHost.Graph = new Graph(objInfo, new StreamingContext(StreamingContextStates.File));
				// Initialize gets false here, as for a restored window. PlugInRun passes true only
				// when there is no session file.
				Assert.True(objHost.Graph.Initialize(objHost.Support, false));
				objHost.System.AddDataWindow(objHost.Graph);
				objHost.WaitForPlot();
				Assert.Equal("Graph A", objHost.Form.Text);
				Assert.Equal("Wave", objHost.Series.GetSeries(0).YAxisGroupName);
				Assert.NotNull(objHost.Form.GetGwMarksManagerReference().GetMarkByName("Mark 1"));
				Assert.NotNull(objHost.Series.GetSeries(0).SeriesBitmap);
			}
			File.Delete(sSession);
		}

		[Fact]
		public void RunFilterListAndModuleChangesAreFollowed()
		{
			string sFile = Path.GetTempFileName();
			// The test edits a copy, so the shared acquisition stays as it was for the other
			// tests.
			File.Copy(GraphHost.AcquisitionFile, sFile, true);
			using (GraphHost objHost = new GraphHost(sFile))
			{
				Assert.True(objHost.Create(GraphHost.Choose(0, null, "Wave", "Graph A")));
				// The next run acquires 0x10 on Wave at every sample.
				File.WriteAllLines(sFile, Array.ConvertAll(File.ReadAllLines(sFile), delegate (string p_sLine)
				{
					string[] asToken = p_sLine.Split(' ');
					// Sample lines start with a digit and hold three tokens: time, Ramp and Wave.
					// Only Wave's token is replaced.
					return asToken.Length == 3 && char.IsDigit(p_sLine[0]) ? asToken[0] + " " + asToken[1] + " 10" : p_sLine;
				}));
				// Run acquires again from the edited file, so sample 8 is now plotted at 0x10.
				objHost.Run();
				// Sample 8 is plotted at its new value (see ProcessedSeriesIsPlottedAtItsValues).
				GwProperties objProperties = objHost.Form.GetGwPropertiesReference();
				int nX = (int)(17 + 8 * 40 / objProperties.XaxisValuePerDiv);
				int nY = (int)(objHost.Area.DisplayAreaPictureBoxHeight + 10 - 0x10 * 40 / objProperties.YaxisValuePerDiv);
				Assert.Equal(1, objHost.Series.GetSeries(0).DataPoints[nX, nY]);

				LAModule objModule = (LAModule)objHost.System.DataSources[0];
				objModule.FilterList.Add(new Filter("Wave 80", objModule, "Wave", 0x80));
				// The plot is awaited after the filter change and before the renames.
				objHost.WaitForPlot();
				// Renamed groups and modules are renamed in the series.
				objModule.Grouping.GetGroup("Wave").Name = "Sine";
				objModule.SetUserName("LA 2");
				Assert.Equal("Sine", objHost.Series.GetSeries(0).YAxisGroupName);
				Assert.Equal("LA 2", objHost.Series.GetSeries(0).YAxisInstrumentName);
				// A module removed from the system takes its series with it.
				objHost.System.RemoveDataSource(objModule);
				objHost.WaitForPlot();
				Assert.Equal(0, objHost.Series.GetSeriesCount());
				// After the last series has gone with its module, the host must not be left
				// blocked.
				Assert.False(objHost.Blocked);
			}
			File.Delete(sFile);
		}

		[Fact]
		public void ToolbarsHideAndShow()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				// Each toolbar menu item toggles its toolbar: one click hides it, and a second
				// click shows it again.
				Control objCursorToolBar = Find<Control>(objHost.Area, "m_cGwCursorToolBar");
				((MenuItem)FindMenu(objHost.Form.Menu, "&Cursor Toolbar")).PerformClick();
				((MenuItem)FindMenu(objHost.Form.Menu, "&Graph Toolbar")).PerformClick();
				Assert.False(objCursorToolBar.Visible);
				Assert.False(objHost.Form.GetGwToolbar.Visible);
				((MenuItem)FindMenu(objHost.Form.Menu, "&Cursor Toolbar")).PerformClick();
				Assert.True(objCursorToolBar.Visible);
			}
		}

		[Fact]
		public void HelpShowsTheGraphTopics()
		{
			using (GraphHost objHost = NewWaveWindow())
			{
				((MenuItem)FindMenu(objHost.Form.Menu, "&Graph Window Help")).PerformClick();
				// The support records the last help topic asked for. The Go To dialog's Help
				// button must replace it with the dialog's own topic.
				Assert.Equal((int)HelpId.OVR_Graph_window, objHost.Support.LastHelpTopic);
				GraphHost.Driver objDriver = GraphHost.OnDialog<GwGotoDlg>(delegate (GwGotoDlg p_objDialog)
				{
					Find<Button>(p_objDialog, "m_cHelpButton").PerformClick();
					p_objDialog.Close();
				});
				objHost.Area.InvokeGotoDlg();
				objDriver.Done();
				Assert.Equal((int)HelpId.OVR_Graph_window_Go_To_dialog_box, objHost.Support.LastHelpTopic);
			}
		}

		/// <summary>
		/// An acquisition file of graph.acq's module with the given "Ramp Wave" samples, 10 ns apart.
		/// </summary>
		internal static string WriteAcquisition(params string[] p_asSamples)
		{
			// Every non-sample line of graph.acq is kept (empty lines, or lines not starting with
			// a digit). Its samples are replaced by the given ones, with time i * 10000; for
			// example, the third sample's line is "20000 20 20".
			string sFile = Path.GetTempFileName();
			System.Collections.Generic.List<string> aLines = new System.Collections.Generic.List<string>();
			foreach (string sLine in File.ReadAllLines(GraphHost.AcquisitionFile))
			{
				if (sLine.Length == 0 || !char.IsDigit(sLine[0]))
					aLines.Add(sLine);
			}
			for (int i = 0; i < p_asSamples.Length; i++)
				aLines.Add(i * 10000 + " " + p_asSamples[i]);
			File.WriteAllLines(sFile, aLines.ToArray());
			return sFile;
		}

		/// <summary>
		/// A menu item by its text, at any depth.
		/// </summary>
		internal static Menu FindMenu(Menu p_objMenu, string p_sText)
		{
			// The search is depth-first and returns the first item whose text matches. Only items
			// are compared, not the menu passed in. No match returns null, which the callers' cast
			// and PerformClick would turn into a NullReferenceException.
			foreach (MenuItem objItem in p_objMenu.MenuItems)
			{
				if (objItem.Text == p_sText)
					return objItem;
				Menu objFound = FindMenu(objItem, p_sText);
				if (objFound != null)
					return objFound;
			}
			return null;
		}

		/// <summary>
		/// The rectangle dragged over the plot, as the mouse leaves it.
		/// </summary>
		internal static void SetZoomRectangle(DataDisplayArea p_objArea, int p_nX1, int p_nY1, int p_nX2, int p_nY2)
		{
			// The four private corner fields are set directly, from (x1, y1) to (x2, y2). For
			// example, 20, 20 to 120, 80 is a rectangle 100 pixels wide and 60 high.
			Type objType = typeof(DataDisplayArea);
			System.Reflection.BindingFlags eFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			objType.GetField("m_nZoomX1", eFlags).SetValue(p_objArea, p_nX1);
			objType.GetField("m_nZoomY1", eFlags).SetValue(p_objArea, p_nY1);
			objType.GetField("m_nZoomX2", eFlags).SetValue(p_objArea, p_nX2);
			objType.GetField("m_nZoomY2", eFlags).SetValue(p_objArea, p_nY2);
		}
	}
}
