// The rules and error paths the Protocol Designer's jobs rest on: menus enabled by what is open,
// the read-only stack, a compile without fault, the clipboard cases.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PDE.Tests
{
	public class PdeRuleTests
	{
		[Fact]
		public void MenusFollowTheOpenStackAndProtocol()
		{
			using (PdeSession s = new PdeSession())
			{
				string[] l_sStackItems = { "m_cPdeCtxMenuSaveStack", "m_cPdeCtxMenuSaveStackAs", "m_cPdeCtxMenuCloseStack", "m_cPdeMenuStackExport", "m_cPdeMenuStackAddNewProtocol" };
				string[] l_sProtocolItems = { "m_cPdeCtxMenuSaveProtocol", "m_cPdeCtxMenuCloseProtocol", "m_cPdeMenuEditCompile", "m_cPdeMenuViewSetFont" };
				Assert.All(l_sStackItems, p_sItem => Assert.False(s.Menu(p_sItem).Enabled, p_sItem));

				s.Files.Enqueue(s.StacksPath + "new.stk");
				s.Click("m_cPdeCtxMenuNewStack_Click");
				Assert.All(l_sStackItems, p_sItem => Assert.True(s.Menu(p_sItem).Enabled, p_sItem));
				Assert.All(l_sProtocolItems, p_sItem => Assert.False(s.Menu(p_sItem).Enabled, p_sItem));

				s.Files.Enqueue(s.ProtocolsPath + "eth.tpa");
				s.Click("m_cPdeCtxMenuOpenProtocol_Click");
				Assert.All(l_sProtocolItems, p_sItem => Assert.True(s.Menu(p_sItem).Enabled, p_sItem));
				Assert.False(s.Menu("m_cPdeMenuStackAddNewProtocol").Enabled);

				s.Click("m_cPdeCtxMenuCloseProtocol_Click");
				Assert.All(l_sProtocolItems, p_sItem => Assert.False(s.Menu(p_sItem).Enabled, p_sItem));

				s.Click("m_cPdeCtxMenuCloseStack_Click");
				Assert.All(l_sStackItems.Take(4), p_sItem => Assert.False(s.Menu(p_sItem).Enabled, p_sItem));
			}
		}

		[Fact]
		public void ReadOnlyStackIsMarkedAndExportedWithoutSaving()
		{
			using (PdeSession s = new PdeSession())
			{
				File.SetAttributes(s.StacksPath + "net.stk", FileAttributes.ReadOnly);
				s.Files.Enqueue(s.StacksPath + "net.stk");
				s.Click("m_cPdeCtxMenuOpenStack_Click");
				Assert.Equal("Stack Definition - [net.stk] (Read Only)", s.StackTitle);

				s.Files.Enqueue(s.Folder + "/bundle.stk");
				s.Click("m_cPdeMenuStackExport_Click");
				Assert.True(File.Exists(s.Folder + "/bundle.stk"));
			}
		}

		[Fact]
		public void CompileOfACorrectProtocolReportsNoError()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Files.Enqueue(s.ProtocolsPath + "eth.tpa");
				s.Click("m_cPdeCtxMenuOpenProtocol_Click");

				s.Click("m_cPdeMenuEditCompile_Click");
				Assert.Contains(s.ProtocolsPath + "eth.tpa - 0 error(s)", s.OutputText.Lines);
				Assert.DoesNotContain(s.OutputText.Lines, p_sLine => p_sLine.Contains("error:"));
				Assert.False(File.Exists(s.ProtocolsPath + "~psdlc~Output.log"));
			}
		}

		[Fact]
		public void EnteringTheInformationPaneWithAnEmptyClipboardDisablesPaste()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Files.Enqueue(s.StacksPath + "net.stk");
				s.Click("m_cPdeCtxMenuOpenStack_Click");
				s.SelectProtocol(0);
				Clipboard.Clear();

				PdeSession.FocusOn(s.InfoText);
				Assert.False(s.Menu("m_cPdeMenuEditPaste").Enabled);
				Assert.True(s.Menu("m_cPdeMenuEditCopy").Enabled);
			}
		}

		[Fact]
		public void OpeningTheEditMenuLeavesTheClipboard()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Files.Enqueue(s.ProtocolsPath + "eth.tpa");
				s.Click("m_cPdeCtxMenuOpenProtocol_Click");
				s.Click("m_cPdeMenuEditSelectAll_Click");
				Clipboard.SetText("kept");

				PdeSession.Invoke(s.Menu("m_cPdeMenuEdit"), "OnPopup", EventArgs.Empty);
				Assert.Equal("kept", Clipboard.GetText());
			}
		}
	}
}
