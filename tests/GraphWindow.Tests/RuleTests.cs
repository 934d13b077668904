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
		private static string StatusText(GwGraphWindowForm p_objForm)
		{
			// Reads the first panel of the first StatusBar among the form's direct children; null
			// when there is none.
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
				// X and Y are separated by three spaces.
				Assert.Equal("X: 8   Y: 228", StatusText(objHost.Form));
				// Only Y's radix changes; X stays decimal.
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
				double dAll = objProperties.XaxisValuePerDiv;
				// The first step is read at once, without waiting for the plot.
				objHost.Area.InvokeHorizontalZoomInOperation();
				double dFirst = objProperties.XaxisValuePerDiv;
				objHost.Area.InvokeHorizontalZoomInOperation();
				objHost.WaitForPlot();
				Assert.True(objProperties.XaxisValuePerDiv < dFirst && dFirst < dAll);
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
			// No samples, only the header of graph.acq.
			string sFile = JobTests.WriteAcquisition();
			using (GraphHost objHost = new GraphHost(sFile))
			{
				Assert.True(objHost.Create(GraphHost.Choose(0, null, "Wave", "Graph A")));
				GwSeries objSeries = objHost.Series.GetSeries(0);
				Assert.False(objSeries.IsDataAvailable);
				Assert.Null(objSeries.SeriesBitmap);
				// Even with nothing to plot, the window must release the run.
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
				// The second window joins the system before its wizard runs, unlike in Create.
				objHost.System.AddDataWindow(objSecond);
				GraphHost.Driver objDriver = GraphHost.OnDialog<GraphWindow.Dialogs.GwNewGraphWindowWizard>(delegate (GraphWindow.Dialogs.GwNewGraphWindowWizard p_objWizard)
				{
					// The box driver starts inside the wizard step because Finish opens the box
					// modally. Meanwhile the outer driver's busy flag keeps its own step from
					// running again.
					GraphHost.Driver objBoxDriver = GraphHost.CloseMessageBox(delegate (string p_sText)
					{
						sMessage = p_sText;
					});
					GraphHost.Choose(0, null, "Ramp", "Graph A")(p_objWizard);
					objBoxDriver.Done();
					Application.DoEvents();
					// The wizard must still be shown after the refusal.
					Assert.True(p_objWizard.Visible);
					p_objWizard.NamePage.GetGraphTitleTextBox().Text = "Graph B";
					GraphHost.Finish(p_objWizard);
				});
				Assert.True(objSecond.Initialize(objHost.Support, true));
				objDriver.Done();
				Assert.Contains("duplicate", sMessage);
				Assert.Equal("Graph B", objSecond.UserName);
				objSecond.m_objGwGraphWindowForm.Close();

				// Renaming the window to that name from its icon restores its name.
				objHost.System.RemoveDataWindow(objSecond);
				// A window that has only a name is enough to make that name taken.
				objHost.System.AddDataWindow(new NamedWindow("Other"));
				GraphWindowControl objControl = (GraphWindowControl)objHost.Graph.SystemWindowControl;
				objControl.GetGraphTitleTxtBox().Text = "Other";
				sMessage = null;
				objDriver = GraphHost.CloseMessageBox(delegate (string p_sText)
				{
					sMessage = p_sText;
				});
				// Validation refuses the name with a message box, so its driver is set up first.
				objControl.ValidateGraphTitle();
				objDriver.Done();
				Assert.Contains("duplicate", sMessage);
				// The old name stays and is written back into the box.
				Assert.Equal("Graph A", objHost.Graph.UserName);
				Assert.Equal("Graph A", objControl.GetGraphTitleTxtBox().Text);
			}
		}

		/// <summary>
		/// Another data window of the system.
		/// </summary>
		private class NamedWindow : IDataWindow
		{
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
