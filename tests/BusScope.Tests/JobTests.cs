using System;
using System.Collections;
using System.Windows.Forms;
using BusScope.Forms;
using BusScope.Model;
using Xunit;
using Zalrotor.LogicAnalyzer.Common;

namespace BusScope.Tests
{
	/// <summary>One test per job of the iVerify window, through the plug-in as Initialize joins it.</summary>
	public class JobTests
	{
		[Fact]
		public void J1_LoadsAndShowsTheModule()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				Assert.True(objRun.Window.Visible);
				Assert.Equal("iVerify: LA 1", objRun.Window.Text);
				Assert.Equal("DefaultSetup", BsComponentManager.CurrentSetup.SetupName);
				Assert.Equal(4, BsComponentManager.CurrentInstrument.InstrumentChannels.Count);
			}
		}

		[Fact]
		public void J4_AnalysisShowsTheEye()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)", "D3(1)", "D3(2)");
				objRun.Analyze();

				BsEyeData objEyeData = BsComponentManager.CurrentEyeData;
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
	}
}
