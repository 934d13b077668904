using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxMultiColTreeCtrlLib;
using CWMultStackDecod;
using GenericFramer;
using ProtocolWindow.Dialogs;
using ProtocolWindow.Forms;
using ProtocolWindow.Model;
using ProtocolWindow.Utils;
using Xunit;

namespace ProtocolWindow.Tests
{
	/// <summary>
	/// The rules the jobs rest on: how the generic framer cuts packets, which buses fit a
	/// module, a stack that cannot be loaded, framing from a later sample, a window over a data
	/// filter, a filter that passes no packet.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// The generic framer on the bus DemoBus (groups Data and Ctrl, one byte each) framing
		/// rows of Data, Ctrl and the gap byte.
		/// </summary>
		private static ArrayList Frame(bool p_bAcrossGaps, params byte[] p_abRows)
		{
			using (new PwWindow.Installation())
			{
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
		public void AStackThatDoesNotLoadLeavesTheWindowOnItsStack()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				File.WriteAllText(w.Folder + "Protocols/Bad.tpa", "field Type 0 one hex\n");
				File.WriteAllText(w.Folder + "Stacks/Bad.stk", "../Protocols/Bad.tpa\n");
				bool bChosen = false;
				using (new PwWindow.Driver(delegate
				{
					PwSelectStack d = PwWindow.FindForm<PwSelectStack>();
					if (!bChosen && d != null && d.Visible)
					{
						((ListBox)PwWindow.Field(d, "m_cStacksListBox")).SelectedItem = "Bad";
						((Button)PwWindow.Field(d, "m_cPwSelStkOKBtn")).PerformClick();
						bChosen = true;
						return false;
					}
					// The stack's error message
					return bChosen && PwWindow.AnswerMessageBox();
				}))
				{
					PwWindow.Call(w.Form, "PwSelStkMenu_Click", null, EventArgs.Empty);
				}
				Assert.Equal("Demo", w.Form.m_strStackName);
				JobTests.Select(w.Form, 1);
				Assert.Equal(8, ((AxMultiColTreeCtrl)PwWindow.Field(w.Form, "axMultiColTreeCtrl1")).GetRowCount());
			}
		}

		[Fact]
		public void FramingFromALaterSampleTimesEachPacketAtItsOwnSample()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwData objData = ((PwDataManager)PwWindow.Field(w.Form, "m_objPwDataManager")).Data;
				objData.StartCount = 9;
				objData.EndCount = 29;
				w.Form.m_objPwPacketManager.BeginDataProcessing();
				Assert.Equal(3ul, w.Form.m_nPacketCnt);
				Assert.Equal(new object[] { 90000m, 240000m, 300000m }, objData.m_aAbsList.ToArray());
			}
		}

		[Fact]
		public void InADataFilterWindowPacketsAreTimedFoundAndFramedAtTheModulesSamples()
		{
			// "LA 1: Port 1" shows the samples 2-6, 18-21, 24-27 and 34-39: packets at 20, 240 and
			// 340 ns; C1 is on packet 0, C2 on packet 1.
			using (PwWindow w = PwWindow.Open(null, 1))
			{
				PwMainWindowForm f = w.Form;
				PwData objData = ((PwDataManager)PwWindow.Field(f, "m_objPwDataManager")).Data;
				// A delta typed before a cursor box had the focus goes back from C2: 240 - 200 ns
				// lies in packet 0.
				DomainUpDown cDelta = (DomainUpDown)PwWindow.Field(f, "PwDomainUpDown3");
				cDelta.Text = "200ns";
				PwWindow.Call(cDelta, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				int nC1 = f.m_objPwMarkManager.Cursor1;
				Assert.Equal(0ul, f.GetPacketIndexByCursor(ref nC1));
				Assert.StartsWith("220.000", cDelta.Text);

				JobTests.Define(f.m_objPwFilterInfo, "DemoLink", "Type", "03");
				f.m_objPwFilterInfo.m_bEnableFilter = true;
				f.ApplyFilter();
				Assert.Equal(new object[] { 240000m }, objData.m_aAbsList.ToArray());
				f.m_objPwFilterInfo.m_bEnableFilter = false;
				f.ApplyFilter();

				// Samples 9-28 hold the aborted packet and the one at sample 24.
				objData.StartCount = 9;
				objData.EndCount = 20;
				f.m_objPwPacketManager.BeginDataProcessing();
				Assert.Equal(new object[] { 240000m }, objData.m_aAbsList.ToArray());
			}
		}

		[Fact]
		public void AFilterThatPassesNoPacketEmptiesThePanesAndCanBeTurnedOff()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwMainWindowForm f = w.Form;
				JobTests.Select(f, 1);
				JobTests.Define(f.m_objPwFilterInfo, "DemoLink", "Type", "7F");
				f.m_objPwFilterInfo.m_bEnableFilter = true;
				Assert.Equal(0L, f.ApplyFilter());
				Assert.Equal(0ul, f.m_nPacketCnt);
				Assert.Equal(0, ((AxMultiColTreeCtrl)PwWindow.Field(f, "axMultiColTreeCtrl1")).GetRowCount());
				Assert.True(((MenuItem)PwWindow.Field(f, "PwFilterSetupMenu")).Enabled);
				Assert.True(((MenuItem)PwWindow.Field(f, "m_cPwFilterSetupCxtMenu")).Enabled);
			}
		}
	}
}
