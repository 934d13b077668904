// The rules and error paths the Protocol Designer's jobs rest on: menus enabled by what is open,
// the read-only stack, the clipboard cases.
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
				// With no stack open, every stack command is disabled.
				Assert.All(l_sStackItems, p_sItem => Assert.False(s.Menu(p_sItem).Enabled, p_sItem));

				s.Click("m_cPdeCtxMenuNewStack_Click", s.StacksPath + "new.stk");
				Assert.All(l_sStackItems, p_sItem => Assert.True(s.Menu(p_sItem).Enabled, p_sItem));
				Assert.All(l_sProtocolItems, p_sItem => Assert.False(s.Menu(p_sItem).Enabled, p_sItem));

				// Opening a protocol enables the protocol commands but disables adding a new
				// protocol to the stack.
				s.Click("m_cPdeCtxMenuOpenProtocol_Click", s.ProtocolsPath + "eth.tpa");
				Assert.All(l_sProtocolItems, p_sItem => Assert.True(s.Menu(p_sItem).Enabled, p_sItem));
				Assert.False(s.Menu("m_cPdeMenuStackAddNewProtocol").Enabled);

				s.Click("m_cPdeCtxMenuCloseProtocol_Click");
				Assert.All(l_sProtocolItems, p_sItem => Assert.False(s.Menu(p_sItem).Enabled, p_sItem));

				s.Click("m_cPdeCtxMenuCloseStack_Click");
				// Only the first four are checked after closing, so adding a protocol is left out.
				Assert.All(l_sStackItems.Take(4), p_sItem => Assert.False(s.Menu(p_sItem).Enabled, p_sItem));
			}
		}

		[Fact]
		public void ReadOnlyStackIsMarkedAndExportedWithoutSaving()
		{
			using (PdeSession s = new PdeSession())
			{
				// The read-only attribute is cleared again by PdeSession.Dispose, so the folder
				// can be deleted.
				File.SetAttributes(s.StacksPath + "net.stk", FileAttributes.ReadOnly);
				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");
				Assert.Equal("Stack Definition - [net.stk] (Read Only)", s.StackTitle);

				// Exporting a read-only stack still writes the bundle.
				s.Click("m_cPdeMenuStackExport_Click", s.Folder + "/bundle.stk");
				Assert.True(File.Exists(s.Folder + "/bundle.stk"));
			}
		}

		[Fact]
		public void EnteringTheInformationPaneWithAnEmptyClipboardDisablesPaste()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");
				s.SelectProtocol(0);
				// With the clipboard cleared, entering the pane disables Paste but keeps Copy.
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
				s.Click("m_cPdeCtxMenuOpenProtocol_Click", s.ProtocolsPath + "eth.tpa");
				s.Click("m_cPdeMenuEditSelectAll_Click");
				Clipboard.SetText("kept");

				// Opening the Edit menu sets its items, and the clipboard's text must stay as it
				// was.
				PdeSession.Invoke(s.Menu("m_cPdeMenuEdit"), "OnPopup", EventArgs.Empty);
				Assert.Equal("kept", Clipboard.GetText());
			}
		}
	}
}
