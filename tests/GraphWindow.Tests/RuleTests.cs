/*
 * Checks rules of the graph window through a GraphHost that creates one window from a wizard
 * choice. The rules covered are the status-bar readout of a pixel, the zoom history, an empty
 * acquisition, refused duplicate names, the filtered sample count and scroll bars over ranges
 * wider than an int. Tests that create a window dispose the host in a using block, and tests that
 * write their own acquisition file delete it once the host is gone. Message boxes and the
 * new-window wizard are answered by drivers that are set up before the call that shows them and
 * ended with Done.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CommLib.Enums;
using GraphWindow.Forms;
using GraphWindow.Model;
using Xunit;
using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Tests
{
	/// <summary>
	/// The rules the jobs rest on and their error paths.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// Gives the text of the first panel of the first StatusBar among the form's top-level
		/// controls, or null when the form has none; the coordinate readout is read from there.
		/// </summary>
		private static string StatusText(GwGraphWindowForm p_objForm)
		{
			foreach (Control objControl in p_objForm.Controls)
				if (objControl is StatusBar)
					return ((StatusBar)objControl).Panels[0].Text;
			return null;
		}

		[Fact]
		public void PixelReadsBackAsTheValueInTheAxisRadix()
		{
			using (GraphHost objHost = new GraphHost())
			{
				Assert.True(objHost.Create(GraphHost.Choose(0, null, "Wave", "Graph A")));
				GwProperties objProperties = objHost.Form.GetGwPropertiesReference();
				// The pixel of sample 8, value 228.
				int nX = (int)Math.Round(17 + 8 * 40 / objProperties.XaxisValuePerDiv);
				int nY = (int)Math.Round(objHost.Area.DisplayAreaPictureBoxHeight + 10 - 228 * 40 / objProperties.YaxisValuePerDiv);
				objHost.Form.UpdateXYValues(nX, nY, false);
				Assert.Equal("X: 8   Y: 228", StatusText(objHost.Form));
				// Only the readout radix changes, so the text must change but not the value: 228
				// is 14 × 16 + 4, shown as E4.
				objProperties.YaxisReadoutRadix = GwProperties.STR_AXIS_READOUT_RADIX_HEX;
				objHost.Form.UpdateXYValues(nX, nY, false);
				Assert.Equal("X: 8   Y: E4", StatusText(objHost.Form));
			}
		}

		[Fact]
		public void ZoomPreviousStepsBackOneZoomAtATime()
		{
			using (GraphHost objHost = new GraphHost())
			{
				Assert.True(objHost.Create(GraphHost.Choose(0, null, "Wave", "Graph A")));
				GwProperties objProperties = objHost.Form.GetGwPropertiesReference();
				// dAll is the scale of the first state; each zoom-in must leave a smaller value
				// per division.
				double dAll = objProperties.XaxisValuePerDiv;
				objHost.Area.InvokeHorizontalZoomInOperation();
				double dFirst = objProperties.XaxisValuePerDiv;
				objHost.Area.InvokeHorizontalZoomInOperation();
				// The second zoom's plot is waited for before the scales are compared.
				objHost.WaitForPlot();
				Assert.True(objProperties.XaxisValuePerDiv < dFirst && dFirst < dAll);
				// Each step back must restore the exact earlier scale, so equality is checked
				// without tolerance.
				objHost.Area.ZoomToPreviousState();
				Assert.Equal(dFirst, objProperties.XaxisValuePerDiv);
				objHost.Area.ZoomToPreviousState();
				Assert.Equal(dAll, objProperties.XaxisValuePerDiv);
				// The first state stays: one more step changes nothing.
				objHost.Area.ZoomToPreviousState();
				objHost.WaitForPlot();
				Assert.Equal(dAll, objProperties.XaxisValuePerDiv);
			}
		}

		[Fact]
		public void EmptyAcquisitionPlotsNothingAndReleasesTheRun()
		{
			// The acquisition file written with no arguments gives the series no samples; it is
			// deleted only after the host is disposed.
			string sFile = JobTests.WriteAcquisition();
			using (GraphHost objHost = new GraphHost(sFile))
			{
				Assert.True(objHost.Create(GraphHost.Choose(0, null, "Wave", "Graph A")));
				GwSeries objSeries = objHost.Series.GetSeries(0);
				Assert.False(objSeries.IsDataAvailable);
				Assert.Null(objSeries.SeriesBitmap);
				// Blocked false shows the run was released even though nothing was plotted.
				Assert.False(objHost.Blocked);
			}
			File.Delete(sFile);
		}

		[Fact]
		public void DuplicateWindowNameIsRefused()
		{
			using (GraphHost objHost = new GraphHost())
			{
				Assert.True(objHost.Create(GraphHost.Choose(0, null, "Wave", "Graph A")));
				string sMessage = null;

				// The wizard of a second window stays open on a name another window has, and
				// makes the window with a new name.
				Graph objSecond = new Graph();
				objHost.System.AddDataWindow(objSecond);
				// The driver runs the delegate when the wizard shows; inside it, a message-box
				// driver captures the refusal text before the wizard's choices are applied.
				GraphHost.Driver objDriver = GraphHost.OnDialog<GraphWindow.Dialogs.GwNewGraphWindowWizard>(delegate (GraphWindow.Dialogs.GwNewGraphWindowWizard p_objWizard)
				{
					GraphHost.Driver objBoxDriver = GraphHost.CloseMessageBox(delegate (string p_sText)
					{
						sMessage = p_sText;
					});
					GraphHost.Choose(0, null, "Ramp", "Graph A")(p_objWizard);
					objBoxDriver.Done();
					// Pending messages are processed before the wizard is checked to still be
					// shown after the refused name.
					Application.DoEvents();
					Assert.True(p_objWizard.Visible);
					p_objWizard.NamePage.GetGraphTitleTextBox().Text = "Graph B";
					GraphHost.Finish(p_objWizard);
				});
				// Initialize returns true once the driven wizard has finished under the new name.
				Assert.True(objSecond.Initialize(objHost.Support, true));
				objDriver.Done();
				Assert.Contains("duplicate", sMessage);
				Assert.Equal("Graph B", objSecond.UserName);
				objSecond.m_objGwGraphWindowForm.Close();

				// Renaming the window to that name from its icon restores its name.
				objHost.System.RemoveDataWindow(objSecond);
				objHost.System.AddDataWindow(new NamedWindow("Other"));
				GraphWindowControl objControl = (GraphWindowControl)objHost.Graph.SystemWindowControl;
				objControl.GetGraphTitleTxtBox().Text = "Other";
				sMessage = null;
				objDriver = GraphHost.CloseMessageBox(delegate (string p_sText)
				{
					sMessage = p_sText;
				});
				// ValidateGraphTitle refuses Other, reports it through the message box, and puts
				// both the window's name and the title box back to Graph A.
				objControl.ValidateGraphTitle();
				objDriver.Done();
				Assert.Contains("duplicate", sMessage);
				Assert.Equal("Graph A", objHost.Graph.UserName);
				Assert.Equal("Graph A", objControl.GetGraphTitleTxtBox().Text);
			}
		}

		[Fact]
		public void EnterOnATakenNameKeepsTheCaption()
		{
			using (GraphHost objHost = new GraphHost())
			{
				Assert.True(objHost.Create(GraphHost.Choose(0, null, "Wave", "Graph A")));
				objHost.System.AddDataWindow(new NamedWindow("Other"));
				GraphWindowControl objControl = (GraphWindowControl)objHost.Graph.SystemWindowControl;
				objControl.GetGraphTitleTxtBox().Text = "Other";
				GraphHost.Driver objDriver = GraphHost.CloseMessageBox(delegate (string p_sText)
				{
				});
				// The private Enter handler is called by reflection with the title box as sender;
				// the message box it raises is closed with its text discarded.
				typeof(GraphWindowControl).GetMethod("m_cGraphTitleTxtBox_KeyDown", System.Reflection.BindingFlags.Instance
					| System.Reflection.BindingFlags.NonPublic).Invoke(objControl, new object[] { objControl.GetGraphTitleTxtBox(), new KeyEventArgs(Keys.Enter) });
				objDriver.Done();
				// The form's caption must not take the refused name.
				Assert.Equal("Graph A", objHost.Form.Text);
			}
		}

		[Fact]
		public void FilteredCountHoldsTheLastSample()
		{
			// The filter shows sample 63 alone, the last of the acquisition.
			string sFile = Path.GetTempFileName();
			// Each line starting with filter in a copy of the shared acquisition file is replaced
			// by one defining the filter Ramp FC, and the window is made over the data source at
			// index 1.
			File.WriteAllLines(sFile, Array.ConvertAll(File.ReadAllLines(GraphHost.AcquisitionFile), delegate (string p_sLine)
			{
				return p_sLine.StartsWith("filter ") ? "filter \"Ramp FC\" Ramp FC" : p_sLine;
			}));
			using (GraphHost objHost = new GraphHost(sFile))
			{
				Assert.True(objHost.Create(GraphHost.Choose(1, null, "Ramp FC: Wave", "Graph A")));
				// The area's count of samples passing the filter must be 1, the lone last sample.
				Assert.Equal(1ul, objHost.Area.CalculateFilteredSamplesCount(objHost.Series.GetSeries(0).YGwData));
				// The data's own count, too.
				GwData objData = objHost.Series.GetSeries(0).YGwData;
				// The data recounts its own filtered samples and must agree with the area.
				objData.CalculateFilteredSamplesCount();
				Assert.Equal(1ul, objData.GetFilteredSamplesCount());
			}
			File.Delete(sFile);
		}

		[Fact]
		public void ScrollBarsKeepTheirPositionOverAHugeRange()
		{
			// Past int.MaxValue pixels the bars scale their range down.
			using (GraphWindow.Controls.HScrollBarEx objHorizontal = new GraphWindow.Controls.HScrollBarEx())
			using (GraphWindow.Controls.VScrollBarEx objVertical = new GraphWindow.Controls.VScrollBarEx())
			{
				// 3e9 pixels is above int.MaxValue, about 2.147e9, so the bar scales its range;
				// the value read back may lose a little to that scaling, hence the range down to
				// 1.4999e9.
				objHorizontal.XPictureAreaRequired = 3e9;
				objHorizontal.Maximum = 0;
				objHorizontal.Value = 1.5e9;
				Assert.InRange(objHorizontal.Value, 1.4999e9, 1.5e9);
				// The vertical bar follows the same rule with its own required area.
				objVertical.YPictureAreaRequired = 3e9;
				objVertical.Maximum = 0;
				objVertical.Value = 1.5e9;
				Assert.InRange(objVertical.Value, 1.4999e9, 1.5e9);
			}
		}

		/// <summary>
		/// Another data window of the system.
		/// </summary>
		private class NamedWindow : IDataWindow
		{
			/// <summary>
			/// The fixed name the window reports; it only occupies that name among the system's
			/// windows.
			/// </summary>
			private readonly string m_sUserName;

			public NamedWindow(string p_sUserName)
			{
				m_sUserName = p_sUserName;
			}

			public string UserName
			{
				get { return m_sUserName; }
			}
		}
	}
}
