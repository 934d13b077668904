using System;
using System.Collections;
using System.Linq;
using TlaHost;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AxMultiColTreeCtrlLib;
using ProtocolWindow.Forms;
using ProtocolWindow.Model;
using ProtocolWindow.Utils;
using Xunit;

namespace ProtocolWindow.Tests
{
	/// <summary>
	/// One test per job of the window, each through the window as Initialize makes it on the
	/// demo acquisition (module LA 1: five packets on the bus DemoBus, one aborted, a gap before
	/// the last packet).
	/// </summary>
	public class JobTests
	{
		private static string Bytes(byte[] p_abPacket)
		{
			return BitConverter.ToString(p_abPacket).Replace("-", " ");
		}

		private static string PacketBytes(PwMainWindowForm p_cForm, int p_nIndex)
		{
			return Bytes(((PwPacket)p_cForm.m_objPwPacketManager.PacketList[p_nIndex]).Packet);
		}

		[Fact]
		public void TheWizardMakesAWindowNamedAfterItsCounter()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				Assert.True(w.Form.Visible);
				Assert.StartsWith("Protocol ", w.Form.Text);
				Assert.Equal(w.Form.Text, w.PlugIn.UserName);
				Assert.Equal(w.Form.Text, w.PlugIn.m_objProtocolUserControl.GetProtocolTitleTextBox().Text);
				Assert.Same(w.PlugIn.m_objProtocolUserControl, w.PlugIn.SystemWindowControl);
				Assert.Equal("LA 1", w.PlugIn.GetDataSources()[0].UserName);
			}
		}

		/// <summary>
		/// The next acquisitions of the window's module hold one packet, AB.
		/// </summary>
		private static void WriteOnePacket(PwWindow w)
		{
			File.Copy(PwWindow.AcquisitionFile(w.Folder, "0 AB E 1", "10000 00 0 0"), w.System.AcquisitionFilePath, true);
		}

		[Fact]
		public void EachAcquisitionIsFramedIntoPacketsWithTheirTimes()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwMainWindowForm f = w.Form;
				Assert.Equal(5ul, f.m_nPacketCnt);
				Assert.Equal(5ul, f.gridPacView.GetRowCount());
				Assert.Equal("12 34 01 01 10", PacketBytes(f, 0));
				Assert.Equal("56 78 02 03 20 AA 55", PacketBytes(f, 1));
				Assert.Equal("12 56 03 00", PacketBytes(f, 2));
				Assert.Equal("56 78", PacketBytes(f, 3));
				Assert.Equal("34 12 02 02 30 01", PacketBytes(f, 4));
				// Each packet starts at its start-of-packet sample; shown times are since the
				// packet before.
				Assert.Equal(new object[] { 2L, 9L, 24L, 30L, 34L }, f.m_objPwPacketManager.SampleList.ToArray());
				string sTime = ((PwPacket)f.m_objPwPacketManager.PacketList[1]).TimeStamp;
				Assert.True(sTime.StartsWith("70.000") && sTime.EndsWith("ns"), sTime);

				// A new acquisition is framed again when the run completes.
				WriteOnePacket(w);
				((TlaHost.RunControl)w.System.RunControl).Run();
				Assert.True(PwWindow.Pump(() => f.m_nPacketCnt == 1));
				Assert.Equal("AB", PacketBytes(f, 0));
			}
		}
	
		[Fact]
		public void InRepetitiveRunsEachIterationIsFramedWhileTheRunIsBlocked()
		{
			// A window over the data filter "Port 1"; the next acquisitions hold AB on port 1 and
			// CD on port 2.
			using (PwWindow w = PwWindow.Open(null, 1))
			{
				File.Copy(PwWindow.AcquisitionFile(w.Folder, "0 AB E 1", "10000 CD E 2", "20000 00 0 0"), w.System.AcquisitionFilePath, true);
				TlaHost.RunControl objRunControl = (TlaHost.RunControl)w.System.RunControl;
				int nIterations = 0;
				bool bStopped = false;
				objRunControl.RepetitiveIterationStopped += delegate { nIterations++; };
				objRunControl.RepetitiveRunStopped += delegate { bStopped = true; };
				// The System window's Repetitive command. Each iteration's stop blocks the run; the
				// acquisition is framed when the system is idle, which unblocks it, and the next
				// iteration starts.
				objRunControl.RunRepetitive(3);
				Assert.True(objRunControl.IsBlocked);
				Assert.True(PwWindow.Pump(delegate
				{
					// As the host's message loop does once the messages in hand are done
					Application.RaiseIdle(EventArgs.Empty);
					return bStopped && !objRunControl.IsBlocked;
				}));
				Assert.Equal(3, nIterations);
				Assert.Equal("Count", objRunControl.GetRepetitiveStopReason());
				Assert.True(w.Form.m_objPwPacketManager.IsRepetitive);
				Assert.True(PwWindow.Pump(() => w.Form.m_nPacketCnt == 1));
				Assert.Equal("AB", PacketBytes(w.Form, 0));
			}
		}

		/// <summary>
		/// Selects a packet as a click in the packet view does.
		/// </summary>
		internal static void Select(PwMainWindowForm p_cForm, ulong p_nPacket)
		{
			p_cForm.gridPacView.SetSelectedIndex = p_nPacket;
			PwWindow.Call(p_cForm, "gridPacView_OnSelectedIndexChanged", p_cForm.gridPacView, EventArgs.Empty);
		}

		[Fact]
		public void TheSelectedPacketIsDecodedAndItsFieldsPointAtTheirBytes()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwMainWindowForm f = w.Form;
				Select(f, 1);
				AxMultiColTreeCtrl cTree = (AxMultiColTreeCtrl)PwWindow.Field(f, "axMultiColTreeCtrl1");
				Assert.Equal(8, cTree.GetRowCount());
				Assert.Equal("DemoLink", cTree.GetCellText(1, 3));
				Assert.Equal("0x02 (Write)", cTree.GetCellText(4, 4));
				Assert.Equal("3", cTree.GetCellText(5, 4));
				Assert.Equal("DemoCmd", cTree.GetCellText(6, 3));
				Assert.Equal("0xAA55", cTree.GetCellText(8, 4));
				Assert.Equal("56 78 02 03 20 AA 55", Bytes(f.m_abPacket));

				// A click on a field selects its bytes in the hex view.
				PwWindow.Call(f, "axMultiColTreeCtrl1_OnCellClick", cTree, new _DMultiColTreeCtrlEvents_OnCellClickEvent(8, 4, false));
				Assert.Equal(5L, PwWindow.Field(f, "m_nBytePosition"));
				Assert.Equal(2L, PwWindow.Field(f, "m_nLength"));

				// The hex view shows 16 bytes a row with their text, or 8 in binary.
				Assert.Equal(18, PwWindow.Field(f, "m_nHexColCount"));
				PwWindow.Call(f, "m_cPwBinaryCxtMenu_Click", null, EventArgs.Empty);
				Assert.Equal(9, PwWindow.Field(f, "m_nHexColCount"));
				PwWindow.Call(f, "m_cPwHexCxtMenu_Click", null, EventArgs.Empty);
				Assert.Equal(17, PwWindow.Field(f, "m_nHexColCount"));
			}
		}

		[Fact]
		public void CursorsGiveTheDeltaTimeAndMarksCanBeAddedAndUndone()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwMainWindowForm f = w.Form;
				DomainUpDown cC2 = (DomainUpDown)PwWindow.Field(f, "PwDomainUpDown2");
				DomainUpDown cDelta = (DomainUpDown)PwWindow.Field(f, "PwDomainUpDown3");
				// C2 typed onto packet 4 and left with Tab: the delta is the time from packet 0 to
				// packet 4.
				cC2.Focus();
				cC2.Text = "4";
				PwWindow.Call(cC2, "OnKeyDown", new KeyEventArgs(Keys.Tab));
				Assert.True(PwWindow.Pump(() => !cC2.ContainsFocus));
				int nC2 = f.m_objPwMarkManager.Cursor2;
				Assert.Equal(4ul, f.GetPacketIndexByCursor(ref nC2));
				Assert.StartsWith("320.000", cDelta.Text);

				int nMarks = f.m_objPwMarkManager.GetMarkCount();
				Select(f, 2);
				PwWindow.Call(f, "PwAddMarkMenu_Click", null, EventArgs.Empty);
				Assert.Equal(nMarks + 1, f.m_objPwMarkManager.GetMarkCount());
				PwWindow.Call(f, "PwUndoMenu_Click", null, EventArgs.Empty);
				Assert.Equal(nMarks, f.m_objPwMarkManager.GetMarkCount());
			}
		}

		[Fact]
		public void ACursorBoxTakesALetterAboveCode255()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				DomainUpDown cC2 = (DomainUpDown)PwWindow.Field(w.Form, "PwDomainUpDown2");
				cC2.Text = "3\u0436";
				PwWindow.Call(w.Form, "ValidateEnteredTextForCursor2");
				Assert.False((bool)PwWindow.Call(w.Form, "IsKeyEnteredValid", '\u0436'));
			}
		}

		[Fact]
		public void LockedWindowsGetAndSetTheCursorTimesFromTheTrigger()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				// The trigger is sample 9 (90 ns); C1 is on packet 0 (sample 2), C2 on packet 1.
				Assert.Equal(-70000m, w.PlugIn.GetTimestamp(Zalrotor.LogicAnalyzer.Common.LockingWindowItem.Start));
				Assert.Equal(0m, w.PlugIn.GetTimestamp(Zalrotor.LogicAnalyzer.Common.LockingWindowItem.End));
				// 150 ns after the trigger is sample 24, where packet 2 starts.
				w.PlugIn.SetTimestamp(Zalrotor.LogicAnalyzer.Common.LockingWindowItem.End, 150000m);
				int nC2 = w.Form.m_objPwMarkManager.Cursor2;
				Assert.Equal(2ul, w.Form.GetPacketIndexByCursor(ref nC2));
			}
		}

		[Fact]
		public void ThePropertiesDialogHasItsSixPagesAndAppliesTheTimestampReference()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				int nPages = 0;
				using (new PwWindow.Driver(delegate
				{
					ProtocolWindow.Dialogs.PwPropertiesDlg d = PwWindow.FindForm<ProtocolWindow.Dialogs.PwPropertiesDlg>();
					if (d == null || !d.Visible)
						return false;
					d.m_cPropertiesTbCtrl.SelectedIndex = 2;
					d.m_objColumnPage.m_cPwColumnCmbBox.SelectedItem = "Timestamp";
					((ComboBox)PwWindow.Field(d.m_objColumnPage, "m_cPwTimestampCmbBox")).SelectedIndex = 0;
					// The reference chosen is applied by OK on another page too.
					nPages = d.m_cPropertiesTbCtrl.TabCount;
					for (int i = 0; i < nPages; i++)
						d.m_cPropertiesTbCtrl.SelectedIndex = i;
					((Button)PwWindow.Field(d, "m_cPropertiesDlgOKBtn")).PerformClick();
					return true;
				}))
				{
					w.Form.InvokePropertiesDialog(1);
				}
				Assert.Equal(6, nPages);
				Assert.Equal(0, ((PwDataManager)PwWindow.Field(w.Form, "m_objPwDataManager")).TimeStampOption);
				Assert.StartsWith("10:00:00.", ((PwPacket)w.Form.m_objPwPacketManager.PacketList[0]).TimeStamp);
			}
		}

		[Fact]
		public void AnEditAfterApplyIsSavedByOK()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				using (new PwWindow.Driver(delegate
				{
					ProtocolWindow.Dialogs.PwPropertiesDlg d = PwWindow.FindForm<ProtocolWindow.Dialogs.PwPropertiesDlg>();
					if (d == null || !d.Visible)
						return false;
					d.m_cPropertiesTbCtrl.SelectedIndex = 2;
					d.m_objColumnPage.m_cPwColumnCmbBox.SelectedItem = "Timestamp";
					ComboBox cReference = (ComboBox)PwWindow.Field(d.m_objColumnPage, "m_cPwTimestampCmbBox");
					cReference.SelectedIndex = 1;
					((Button)PwWindow.Field(d, "m_cPropertiesDlgApplyBtn")).PerformClick();
					cReference.SelectedIndex = 0;
					((Button)PwWindow.Field(d, "m_cPropertiesDlgOKBtn")).PerformClick();
					return true;
				}))
				{
					w.Form.InvokePropertiesDialog(1);
				}
				Assert.Equal(0, ((PwDataManager)PwWindow.Field(w.Form, "m_objPwDataManager")).TimeStampOption);
			}
		}

		[Fact]
		public void TheStackChosenDecodesThePackets()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				File.WriteAllText(w.Folder + "Stacks/Link.stk", "../Protocols/DemoLink.tpa\n");
				using (new PwWindow.Driver(delegate
				{
					ProtocolWindow.Dialogs.PwSelectStack d = PwWindow.FindForm<ProtocolWindow.Dialogs.PwSelectStack>();
					if (d == null || !d.Visible)
						return false;
					((ListBox)PwWindow.Field(d, "m_cStacksListBox")).SelectedItem = "Link";
					((Button)PwWindow.Field(d, "m_cPwSelStkOKBtn")).PerformClick();
					return true;
				}))
				{
					PwWindow.Call(w.Form, "PwSelStkMenu_Click", null, EventArgs.Empty);
				}
				Assert.Equal("Link", w.Form.m_strStackName);
				Select(w.Form, 1);
				AxMultiColTreeCtrl cTree = (AxMultiColTreeCtrl)PwWindow.Field(w.Form, "axMultiColTreeCtrl1");
				Assert.Equal(5, cTree.GetRowCount());
			}
		}

		/// <summary>
		/// Runs one of the window's export methods into a file and gives the file's lines.
		/// </summary>
		internal static string[] Export(PwWindow w, string p_sMethod)
		{
			string sFile = w.Folder + "export.txt";
			StreamWriter objWriter = new StreamWriter(sFile);
			PwWindow.Call(w.Form, p_sMethod, objWriter);
			objWriter.Close();
			return File.ReadAllLines(sFile);
		}

		[Fact]
		public void PacketsAndTheirDecodeAreExportedToAText()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwExportManager m = (PwExportManager)PwWindow.Field(w.Form, "m_objPwExportManager");
				m.ColHeaderSelection = true;
				string sPackets = String.Join("\n", Export(w, "ExportAllPackets"));
				Assert.Contains("Timestamp", sPackets);
				Assert.Contains("DemoCmd", sPackets);

				// Each protocol of the decode export lists its own fields, then the packet's bytes.
				m.AppendHexView = true;
				string[] asDecode = Export(w, "ExportDecodeViewData");
				int nCmd = Array.FindIndex(asDecode, l => l.StartsWith("DemoCmd"));
				Assert.StartsWith("Register", asDecode[nCmd + 1]);
				Assert.Contains("0x10", asDecode[nCmd + 1]);
				Assert.Contains(asDecode, l => l.Contains("12|") && l.Contains("34|") && l.Contains("10|"));

				// A file that cannot be made, or a write that fails partway, is told to the user.
				int nTold = 0;
				using (new PwWindow.Driver(delegate { return PwWindow.AnswerMessageBox() && ++nTold == 3; }))
				{
					foreach (string sMethod in new[] { "ExportPacketViewData", "ExportDecodeViewData", "ExportSelectedDecodeViewData" })
						PwWindow.Call(w.Form, sMethod, new StreamWriter(new MemoryStream(new byte[500])) { AutoFlush = true });
				}
				using (new PwWindow.Driver(delegate
				{
					ProtocolWindow.Dialogs.PwExportDlg d = PwWindow.FindForm<ProtocolWindow.Dialogs.PwExportDlg>();
					if (d != null && d.Visible)
					{
						((TextBox)PwWindow.Field(d, "m_cPwFileNameTxtBox")).Text = w.Folder + "absent/export.txt";
						PwWindow.Call(d, "m_cPwExportDlgSaveBtn_Click", d, EventArgs.Empty);
					}
					return PwWindow.AnswerMessageBox();
				}))
				{
					PwWindow.Call(w.Form, "InvokeExportDialog");
				}
			}
		}

		/// <summary>
		/// A filter or search on a field of the demo stack, its value in hex.
		/// </summary>
		internal static void Define(PwFilterInfo p_objInfo, string p_sProtocol, string p_sField, string p_sValue)
		{
			p_objInfo.ProtocolName = p_sProtocol;
			p_objInfo.FieldName = p_sField;
			p_objInfo.FormatValue = PwFilterInfo.Format.Hex;
			p_objInfo.FieldValue = p_sValue;
		}

		[Fact]
		public void TheExportDialogSavesWithTheFromBoxLeftEmpty()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				ProtocolWindow.Dialogs.PwExportDlg d = new ProtocolWindow.Dialogs.PwExportDlg();
				PwMarkManager objMarks = w.Form.m_objPwMarkManager;
				d.Initialize(ref objMarks);
				PwExportManager m = (PwExportManager)PwWindow.Field(w.Form, "m_objPwExportManager");
				d.SetExportManager(ref m);
				d.SetPacketNo = w.Form.m_nPacketCnt;
				((TextBox)PwWindow.Field(d, "m_cPwFileNameTxtBox")).Text = w.Folder + "export.txt";
				((TextBox)PwWindow.Field(d, "m_cFromPacTxtBox")).Text = "";
				((TextBox)PwWindow.Field(d, "m_cToPacTxtBox")).Text = "3";
				PwWindow.Call(d, "m_cPwExportDlgSaveBtn_Click", d, EventArgs.Empty);
				Assert.Equal(0ul, m.StartPacketNo);
				Assert.Equal(3ul, m.EndPacketNo);
				Assert.False((bool)PwWindow.Call(d, "IsKeyEnteredValid", '\u0436'));
				d.Dispose();
			}
		}

		[Fact]
		public void PacketsAreFilteredAndSearchedByAField()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwMainWindowForm f = w.Form;
				Define(f.m_objPwFilterInfo, "DemoLink", "Type", "02");
				f.m_objPwFilterInfo.m_bEnableFilter = true;
				Assert.Equal(0L, f.ApplyFilter());
				Assert.Equal(2ul, f.m_nPacketCnt);
				Assert.Equal(4ul, f.m_objPwPacketManager.GetPacketNo(1));

				// The search goes forward to the next packet that passes it and back as far as the
				// first one.
				Define(f.m_objPwSearchInfo, "DemoCmd", "Register", "30");
				Assert.Equal(0L, f.SearchPacket(true));
				Assert.Equal(1ul, f.gridPacView.GetSelectedIndex());
				f.m_objPwSearchInfo.FieldValue = "20";
				Assert.Equal(0L, f.SearchPacket(false));
				Assert.Equal(0ul, f.gridPacView.GetSelectedIndex());
				Assert.Equal(-1L, f.SearchPacket(false));

				// The filter holds for the next acquisition: of 11 22 02, 11 22 03 and 33 44 02, the
				// packets 0 and 2.
				File.Copy(PwWindow.AcquisitionFile(w.Folder, "0 11 C 1", "10000 22 4 1", "20000 02 6 1", "30000 11 C 1", "40000 22 4 1",
					"50000 03 6 1", "60000 33 C 1", "70000 44 4 1", "80000 02 6 1", "90000 00 0 0"), w.System.AcquisitionFilePath, true);
				((TlaHost.RunControl)w.System.RunControl).Run();
				Assert.True(PwWindow.Pump(() => f.m_objPwPacketManager.GetPacketNo(1) == 2ul));
				Assert.Equal(2ul, f.m_nPacketCnt);
				Select(f, 1);
				Assert.Equal("Decode View - Packet 2", ((Label)PwWindow.Field(f, "m_cDecodeViewTitleLabel")).Text);

				f.m_objPwFilterInfo.m_bEnableFilter = false;
				f.ApplyFilter();
				Assert.Equal(3ul, f.m_nPacketCnt);
			}
		}

		[Fact]
		public void TheFilteredPacketsStayWhenTheTimestampReferenceChanges()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwMainWindowForm f = w.Form;
				Define(f.m_objPwFilterInfo, "DemoLink", "Type", "02");
				f.m_objPwFilterInfo.m_bEnableFilter = true;
				Assert.Equal(0L, f.ApplyFilter());

				// OK on the Column page while it shows another column keeps the reference for the
				// next filter pass.
				using (new PwWindow.Driver(delegate
				{
					ProtocolWindow.Dialogs.PwPropertiesDlg d = PwWindow.FindForm<ProtocolWindow.Dialogs.PwPropertiesDlg>();
					if (d == null || !d.Visible)
						return false;
					d.m_cPropertiesTbCtrl.SelectedIndex = 2;
					((Button)PwWindow.Field(d, "m_cPropertiesDlgOKBtn")).PerformClick();
					return true;
				}))
				{
					f.InvokePropertiesDialog(1);
				}
				Assert.Equal(0L, f.ApplyFilter());
				Assert.DoesNotContain("10:00:00.", ((PwPacket)f.m_objPwPacketManager.PacketList[4]).TimeStamp);

				using (new PwWindow.Driver(delegate
				{
					ProtocolWindow.Dialogs.PwPropertiesDlg d = PwWindow.FindForm<ProtocolWindow.Dialogs.PwPropertiesDlg>();
					if (d == null || !d.Visible)
						return false;
					d.m_cPropertiesTbCtrl.SelectedIndex = 2;
					d.m_objColumnPage.m_cPwColumnCmbBox.SelectedItem = "Timestamp";
					((ComboBox)PwWindow.Field(d.m_objColumnPage, "m_cPwTimestampCmbBox")).SelectedIndex = 0;
					((Button)PwWindow.Field(d, "m_cPropertiesDlgOKBtn")).PerformClick();
					return true;
				}))
				{
					f.InvokePropertiesDialog(1);
				}

				// Row 1 is still packet 4, with its bytes and its absolute time.
				byte[] abPacket;
				ulong nLength = 0, nNumber = 0;
				string sTime = null;
				f.m_objPwPacketManager.GetFilteredPacketWithPacketNumber(1, out abPacket, ref nLength, ref sTime, ref nNumber);
				Assert.Equal(4ul, nNumber);
				Assert.Equal(PacketBytes(f, 4), Bytes(abPacket));
				Assert.StartsWith("10:00:00.", sTime);
				Assert.Equal(2ul, f.m_objPwPacketManager.GetFilteredPacketsCount());
			}
		}

		[Fact]
		public void ADataFilterOfTheModuleIsFramedThrough()
		{
			// The data source "LA 1: Port 1" shows only the samples of port 1.
			using (PwWindow w = PwWindow.Open(null, 1))
			{
				PwMainWindowForm f = w.Form;
				Assert.Equal(3ul, f.m_nPacketCnt);
				Assert.Equal("12 34 01 01 10", PacketBytes(f, 0));
				Assert.Equal("12 56 03 00", PacketBytes(f, 1));
				Assert.Equal("34 12 02 02 30 01", PacketBytes(f, 2));

				// The filter holds for the next acquisitions: of AB on port 1 and CD on port 2, AB.
				File.Copy(PwWindow.AcquisitionFile(w.Folder, "0 AB E 1", "10000 CD E 2", "20000 00 0 0"), w.System.AcquisitionFilePath, true);
				((TlaHost.RunControl)w.System.RunControl).Run();
				Assert.True(PwWindow.Pump(() => f.m_nPacketCnt == 1 || f.m_nPacketCnt == 2));
				Assert.Equal(1ul, f.m_nPacketCnt);
				Assert.Equal("AB", PacketBytes(f, 0));
			}
		}

		[Fact]
		public void WithTheModulesFiltersDeletedTheWindowFramesAllData()
		{
			using (PwWindow w = PwWindow.Open(null, 1))
			{
				PwMainWindowForm f = w.Form;
				Assert.Equal(3ul, f.m_nPacketCnt);
				string[] asLines = File.ReadAllLines(w.System.AcquisitionFilePath);
				File.WriteAllLines(w.System.AcquisitionFilePath, asLines.Where(l => !l.StartsWith("filter ")).ToArray());
				((TlaHost.RunControl)w.System.RunControl).Run();
				Assert.True(PwWindow.Pump(() => f.m_nPacketCnt == 5));
			}
		}

		[Fact]
		public void TheWindowIsSavedAndRestoredWithItsPackets()
		{
			// The window over "LA 1: Port 1": packets at 20, 240 and 340 ns.
			using (PwWindow w = PwWindow.Open(null, 1))
			{
				DomainUpDown cC2 = (DomainUpDown)PwWindow.Field(w.Form, "PwDomainUpDown2");
				cC2.Text = "2";
				PwWindow.Call(w.Form, "ValidateEnteredTextForCursor2");
				string sSession = w.Folder + "session.tla";
				TlaHost.Session.Save(sSession, w.System.PlugIns);

				System.Runtime.Serialization.SerializationInfo objInfo = TlaHost.Session.Load(sSession, typeof(Protocol))[0];
				Protocol objRestored = new Protocol(objInfo, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.File));
				using (new PwWindow.Driver(delegate
				{
					ProtocolWindow.Dialogs.PwSelectStack d = PwWindow.FindForm<ProtocolWindow.Dialogs.PwSelectStack>();
					if (d == null || !d.Visible)
						return false;
					((Button)PwWindow.Field(d, "m_cPwSelStkOKBtn")).PerformClick();
					return true;
				}))
				{
					Assert.True(objRestored.Initialize(w.Support, false));
				}
				w.System.AddDataWindow(objRestored);
				try
				{
					PwMainWindowForm f = objRestored.m_objPwMainWindowForm;
					Assert.Equal(w.Form.Text, f.Text);
					Assert.Equal(3ul, f.m_nPacketCnt);
					Assert.Equal("12 56 03 00", PacketBytes(f, 1));
					Assert.Equal(new object[] { 20000m, 240000m, 340000m }, ((PwDataManager)PwWindow.Field(f, "m_objPwDataManager")).Data.m_aAbsList.ToArray());
					Assert.Equal("Demo", f.m_strStackName);
					int nC2 = f.m_objPwMarkManager.Cursor2;
					Assert.Equal(2ul, f.GetPacketIndexByCursor(ref nC2));
					// C2 is active, as in a new window.
					Assert.Equal(nC2, (int)PwWindow.Call(f, "GetActiveCursor"));

					// Under a name of its own (windows are told apart by their names), the restored
					// window frames the next acquisition with its bus and data filter: of AB and EF on
					// port 1 and CD on port 2, AB and EF, 20 ns apart.
					objRestored.UserName = "Restored";
					File.Copy(PwWindow.AcquisitionFile(w.Folder, "0 AB E 1", "10000 CD E 2", "20000 EF E 1", "30000 00 0 0", "40000 00 0 0",
						"50000 00 0 0", "60000 00 0 0", "70000 00 0 0", "80000 00 0 0", "90000 00 0 0"), w.System.AcquisitionFilePath, true);
					((TlaHost.RunControl)w.System.RunControl).Run();
					Assert.True(PwWindow.Pump(() => f.m_nPacketCnt == 2));
					Assert.Equal("EF", PacketBytes(f, 1));
					Assert.Equal(new object[] { 0m, 20000m }, ((PwDataManager)PwWindow.Field(f, "m_objPwDataManager")).Data.m_aAbsList.ToArray());
				}
				finally
				{
					objRestored.Dispose();
				}
			}
		}

		[Fact]
		public void TheIconRenamesAndDeletesTheWindow()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				ProtocolUserControl c = w.PlugIn.m_objProtocolUserControl;
				c.GetProtocolTitleTextBox().Text = "Bus A";
				c.ValidateProtocolWindowTitle();
				Assert.Equal("Bus A", w.PlugIn.UserName);
				Assert.Equal("Bus A", w.Form.Text);

				// An empty name typed and entered is refused: the window keeps "Bus A".
				c.GetProtocolTitleTextBox().Text = "";
				PwWindow.Call(c, "m_cProtocolTextBox_KeyDown", null, new KeyEventArgs(Keys.Enter));
				using (new PwWindow.Driver(PwWindow.AnswerMessageBox))
				{
					PwWindow.Call(c, "m_cProtocolTextBox_KeyUp", null, new KeyEventArgs(Keys.Enter));
				}
				Assert.Equal("Bus A", w.Form.Text);
				Assert.Equal("Bus A", c.GetProtocolTitleTextBox().Text);

				PwWindow.Call(c, "m_cDeleteMenu_Click", null, EventArgs.Empty);
				Assert.True(w.PlugIn.IsGarbage);
				Assert.False(w.PlugIn.IsValid);
			}
		}

		[Fact]
		public void ABusIsDefinedEditedChosenAndDeleted()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				// A bus framing port 2 only: its Port group must hold 2.
				ProtocolWindow.Dialogs.PwDefineBusDlg d = new ProtocolWindow.Dialogs.PwDefineBusDlg();
				d.InstrumentName = "LA 1";
				((TextBox)PwWindow.Field(d, "m_cPwBusNameTxtBox")).Text = "PortBus";
				ComboBox[] acGroups = (ComboBox[])PwWindow.Field(d, "m_acPwGroupCmbBox");
				TextBox[] acValues = (TextBox[])PwWindow.Field(d, "m_acPwValueTxtBox");
				ComboBox[] acRadix = (ComboBox[])PwWindow.Field(d, "m_acPwRadixCmbBox");
				string[] asGroups = { "Data", "Ctrl", "Ctrl", "Ctrl", "", "", "Port" };
				string[] asValues = { "", "1XXX", "X1XX", "XX1X", "", "", "2" };
				for (int i = 0; i < asGroups.Length; i++)
				{
					acGroups[i].SelectedItem = asGroups[i];
					acValues[i].Text = asValues[i];
					acRadix[i].SelectedIndex = (i == 0 || i == 6) ? 0 : 1;
				}
				PwWindow.Call(d, "m_cPwSaveBtn_Click", null, EventArgs.Empty);
				Assert.False(d.CancelButtonClicked);

				ProtocolWindow.Dialogs.PwDefineBusDlg e = new ProtocolWindow.Dialogs.PwDefineBusDlg();
				e.InstrumentName = "LA 1";
				Assert.Equal(0L, e.InitializeContentsFromFile("PortBus", true));
				Assert.Equal("Port", ((ComboBox[])PwWindow.Field(e, "m_acPwGroupCmbBox"))[6].SelectedItem);

				PwFramer objFramer = ((PwDataManager)PwWindow.Field(w.Form, "m_objPwDataManager")).Framer;
				objFramer.BuildGenericFramerDllWithBusName("PortBus");
				Assert.True(objFramer.FramerPresent);
				objFramer.SetBusName("PortBus");
				w.Form.m_objPwPacketManager.BeginDataProcessing();
				Assert.Equal(2ul, w.Form.m_nPacketCnt);
				Assert.Equal("56 78", PacketBytes(w.Form, 1));

				ProtocolWindow.Dialogs.PwSelectBusPage p = new ProtocolWindow.Dialogs.PwSelectBusPage();
				PwWindow.Call(p, "PwSelectBusPage_Load", null, EventArgs.Empty);
				p.m_cPwSelectBusListBox.SelectedItem = "PortBus";
				PwWindow.Call(p, "m_cPwSelectBusDeleteButton_Click", null, EventArgs.Empty);
				Assert.False(File.Exists(w.Folder + "BusDefinitions/PortBus.xml"));
				Assert.DoesNotContain("PortBus", p.m_cPwSelectBusListBox.Items.Cast<object>());
			}
		}

		[Fact]
		public void FontSizePanesAndToolbarsChange()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				PwMainWindowForm f = w.Form;
				PwWindow.Call(f, "PwLargeFontMenu_Click", null, EventArgs.Empty);
				Assert.Equal(9f, PwWindow.Field(f, "m_nLargeSize"));
				// The cursor boxes move up with the cursor toolbar.
				ToolBar cToolBar = (ToolBar)PwWindow.Field(f, "m_cPwToolBar");
				Control cC1 = (Control)PwWindow.Field(f, "PwDomainUpDown1");
				int nTop = cC1.Top;
				PwWindow.Call(f, "PwProToolbarMenu_Click", null, EventArgs.Empty);
				Assert.False(cToolBar.Visible);
				Assert.Equal(nTop - cToolBar.Height, cC1.Top);
				ToolBarButton b = (ToolBarButton)PwWindow.Field(f, "m_cMinPacketViewToolBarBtn");
				b.Pushed = true;
				PwWindow.Call(f, "m_cPwToolBar_ButtonClick", null, new ToolBarButtonClickEventArgs(b));
				Assert.Equal(18, ((Panel)PwWindow.Field(f, "PwPacketViewPanel")).Height);
			}
		}

		[Fact]
		public void ARenamedBusGroupOrALoadedModuleResetsTheWindow()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				LAModule objModule = (LAModule)w.System.DataSources[0];
				objModule.Grouping.GetGroup("Ctrl").Name = "Strobes";
				PwFramer objFramer = ((PwDataManager)PwWindow.Field(w.Form, "m_objPwDataManager")).Framer;
				Assert.False(objFramer.FramerPresent);
				Assert.Equal(0ul, w.Form.m_nPacketCnt);
			}
			using (PwWindow w = PwWindow.Open(null))
			{
				w.System.LoadModules();
				Assert.Equal(0ul, w.Form.m_nPacketCnt);
			}
		}

		[Fact]
		public void ADefaultSystemStartsTheWindowCounterAgain()
		{
			using (PwWindow w = PwWindow.Open(null))
			{
				Assert.True(PwDefaultHandler.m_nProtWndCounter > 1);
				w.System.Default();
				Assert.Equal(1, PwDefaultHandler.m_nProtWndCounter);
			}
		}
}
}
