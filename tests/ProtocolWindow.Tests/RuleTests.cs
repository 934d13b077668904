using System;
using System.Collections;
using System.IO;
using System.Linq;
using CWMultStackDecod;
using GenericFramer;
using ProtocolWindow.Dialogs;
using ProtocolWindow.Model;
using ProtocolWindow.Utils;
using Xunit;

namespace ProtocolWindow.Tests
{
	/// <summary>
	/// The rules the jobs rest on: how the generic framer cuts packets, which buses fit a
	/// module, a stack that cannot be loaded, an export with nothing selected.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// The generic framer on the bus DemoBus (groups Data and Ctrl, one byte each) framing
		/// rows of Data, Ctrl and the gap byte.
		/// </summary>
		private static ArrayList Frame(bool p_bAcrossGaps, params byte[] p_abRows)
		{
			PwWindow.Install();
			GfManager objFramer = new GfManager();
			string sBus = "DemoBus";
			Assert.Equal(1L, objFramer.SetBusName(ref sBus));
			string[] asGroups = null;
			objFramer.GetGroupNames(ref asGroups);
			Assert.Equal(new string[] { "Data", "Ctrl" }, asGroups);
			ArrayList aSizes = new ArrayList(new int[] { 1, 1 });
			objFramer.SetGroupSizes(ref aSizes);
			objFramer.GetFramerAcrossGaps(ref p_bAcrossGaps);
			byte[,] abData = new byte[p_abRows.Length / 3, 3];
			for (int i = 0; i < p_abRows.Length; i++)
				abData[i / 3, i % 3] = p_abRows[i];
			objFramer.GetData(ref abData);
			ArrayList aPackets = null;
			ArrayList aSamples = null;
			objFramer.StartFraming(ref aPackets, ref aSamples);
			ArrayList aResult = new ArrayList();
			for (int i = 0; i < aPackets.Count; i++)
				aResult.Add(BitConverter.ToString(((PwPacket)aPackets[i]).Packet) + "@" + aSamples[i] + "/" + ((PwPacket)aPackets[i]).PacketLength);
			return aResult;
		}

		[Fact]
		public void AGapInsideAPacketDropsItUnlessFramingAcrossGaps()
		{
			byte[] abRows = {
				0x11, 0xC, 0,
				0x22, 0x4, 1,	// a gap before this sample
				0x33, 0x6, 0,
				0x44, 0xE, 0 };
			Assert.Equal(new object[] { "44@3/1" }, Frame(false, abRows).ToArray());
			Assert.Equal(new object[] { "11-22-33@0/3", "44@3/1" }, Frame(true, abRows).ToArray());
		}

		[Fact]
		public void AnAbortConditionDropsTheOpenPacket()
		{
			byte[] abRows = {
				0x11, 0xC, 0,
				0x22, 0x4, 0,
				0x00, 0x1, 0,	// abort
				0x33, 0x0, 0,	// not valid: taken by no packet
				0x44, 0xC, 0,
				0x55, 0x6, 0 };
			Assert.Equal(new object[] { "44-55@4/2" }, Frame(false, abRows).ToArray());
		}

		[Fact]
		public void ABusNamingAGroupTheModuleLacksIsNotTaken()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				File.WriteAllText(w.Folder + "BusDefinitions/Address.xml", File.ReadAllText(w.Folder + "BusDefinitions/DemoBus.xml")
					.Replace("<BusName>DemoBus", "<BusName>Address").Replace("<Group>Data</Group>", "<Group>Address</Group>"));
				PwSelectBusPage p = new PwSelectBusPage();
				p.InstrumentName = "LA 1";
				PwWindow.Call(p, "PwSelectBusPage_Load", null, EventArgs.Empty);
				p.m_cPwSelectBusListBox.SelectedItem = "Address";
				Assert.Equal(-1L, p.LookSelectedBusForGroups("Address"));
				p.m_cPwSelectBusListBox.SelectedItem = "DemoBus";
				Assert.Equal(0L, p.LookSelectedBusForGroups("DemoBus"));
			}
		}

		[Fact]
		public void AStackThatFailsToLoadLeavesTheStackBefore()
		{
			string sFolder = PwWindow.Install();
			CWMultStackDecod.CWMultStackDecod objDecoder = new CWMultStackDecod.CWMultStackDecod();
			objDecoder.Initialize();
			Assert.Equal(0, objDecoder.SetStack(sFolder + "Stacks/Demo.stk"));
			File.WriteAllText(sFolder + "Protocols/Bad.tpa", "field Type 0 one hex\n");
			File.WriteAllText(sFolder + "Stacks/Bad.stk", "../Protocols/Bad.tpa\n");
			Assert.Equal(-1, objDecoder.SetStack(sFolder + "Stacks/Bad.stk"));
			Assert.Equal(-1, objDecoder.SetStack(sFolder + "Stacks/Missing.stk"));
			CWParamsList objProtocols = null;
			objDecoder.GetProtocols(ref objProtocols);
			Assert.Equal(new string[] { "DemoLink", "DemoCmd" }, objProtocols.m_asParams);
		}

		[Fact]
		public void AnExportOfAnEmptySelectionWritesOnlyTheHeader()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwExportManager m = (PwExportManager)PwWindow.Field(w.Form, "m_objPwExportManager");
				m.PacViewType = PwExportManager.PacketViewOptions.Packets;
				m.ColHeaderSelection = true;
				m.StartPacketNo = 7;
				m.EndPacketNo = 9;
				string[] asLines = JobTests.Export(w, "ExportSelectedPackets");
				Assert.Equal(3, asLines.Length);
				Assert.Contains("Timestamp", asLines[1]);
				m.StartPacketNo = 3;
				m.EndPacketNo = 4;
				Assert.Equal(5, JobTests.Export(w, "ExportSelectedPackets").Length);
			}
		}
	}
}
