// One test per job of the Protocol Designer, each through PDE's own handlers as Pde.Initialize
// joins them, on stack and protocol files made by PdeSession.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PDE.Tests
{
	public class PdeJobTests
	{
		/// <summary>
		/// Turns CRLF into LF and drops trailing line breaks before splitting, so a file holding
		/// "a\r\nb\r\n" gives { "a", "b" } and line endings play no part in the comparisons; an
		/// empty file gives one empty string.
		/// </summary>
		private static string[] Lines(string p_sPath)
		{
			return File.ReadAllText(p_sPath).Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
		}

		/// <summary>
		/// The text box may hold CRLF breaks, while UDP_TEXT and the files use "\n"; normalising
		/// lets the two compare.
		/// </summary>
		private static string Text(TextBox p_cText)
		{
			return p_cText.Text.Replace("\r\n", "\n");
		}

		[Fact]
		public void OpensTheWindowAsAPlugIn()
		{
			using (PdeSession s = new PdeSession())
			{
				Assert.True(s.Form.Visible);
				Assert.Equal("Protocol Designer", s.Form.Text);
				Assert.Equal("Stack Definition", s.StackTitle);
				Assert.NotNull(s.StackList);
				Assert.True(s.PlugIn.IsValid);

				// Pump lets the close run through the message loop; only then does the plug-in
				// report itself invalid and drop its primary form.
				s.Form.Close();
				PdeSession.Pump();
				Assert.False(s.PlugIn.IsValid);
				Assert.Null(s.PlugIn.PrimaryForm);
			}
		}

		[Fact]
		public void ClosingTheWindowAsksToSaveWhatChanged()
		{
			using (PdeSession s = new PdeSession())
			{
				// Removing the selected first protocol leaves the stack changed, and opening
				// udp.tpa puts a protocol in the editor, so closing has two things to save.
				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");
				s.SelectProtocol(0);
				s.Click("m_cPdeMenuStackRemoveProtocol_Click");
				s.Click("m_cPdeCtxMenuOpenProtocol_Click", s.ProtocolsPath + "udp.tpa");
				// Typed, as the user would: the text is changed.
				s.Editor.AppendText("#");
				// AppendText from code does not mark the text changed as typing does, so Modified
				// is set by hand.
				s.Editor.Modified = true;

				// Cancel at the first question stops the close: the window stays, and only the
				// stack question is recorded.
				s.Answer = DialogResult.Cancel;
				s.Form.Close();
				PdeSession.Pump();
				Assert.True(s.PlugIn.IsValid);
				Assert.Equal(new[] { "Save the changes to net.stk?" }, s.Messages);

				// With Yes, both are saved: net.stk keeps only its ipv4 line, tab and setup
				// included, and udp.tpa gains the "#".
				s.Answer = DialogResult.Yes;
				s.Form.Close();
				PdeSession.Pump();
				Assert.False(s.PlugIn.IsValid);
				Assert.Equal(new[] { "../Protocols/ipv4.tpa\tversion=4" }, Lines(s.StacksPath + "net.stk"));
				Assert.Equal(PdeSession.UDP_TEXT + "#", File.ReadAllText(s.ProtocolsPath + "udp.tpa"));
			}
		}

		[Fact]
		public void ManagesStackFiles()
		{
			using (PdeSession s = new PdeSession())
			{
				// Click with a path queues it as the answer to the file dialog the handler shows;
				// a new stack is written to disk at once.
				s.Click("m_cPdeCtxMenuNewStack_Click", s.StacksPath + "new.stk");
				Assert.Equal("Stack Definition - [new.stk]", s.StackTitle);
				Assert.True(File.Exists(s.StacksPath + "new.stk"));

				s.Click("m_cPdeCtxMenuSaveStackAs_Click", s.StacksPath + "copy.stk");
				Assert.Equal("Stack Definition - [copy.stk]", s.StackTitle);
				Assert.True(File.Exists(s.StacksPath + "copy.stk"));

				s.Click("m_cPdeCtxMenuCloseStack_Click");
				Assert.Equal("Stack Definition", s.StackTitle);

				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");
				Assert.Equal("Stack Definition - [net.stk]", s.StackTitle);
				// One item for each of the two lines of net.stk.
				Assert.Equal(2, s.StackList.Items.Count);

				s.Click("m_cPdeCtxMenuSaveStack_Click");
				// Saving an unchanged stack writes its lines back as read, the tab-separated setup
				// included.
				Assert.Equal(new[] { "../Protocols/eth.tpa", "../Protocols/ipv4.tpa\tversion=4" }, Lines(s.StacksPath + "net.stk"));

				// The file dialog names the stack to delete; deleting the open stack also closes
				// it, so the title loses its file name.
				s.Click("m_cPdeCtxMenuDeleteStack_Click", s.StacksPath + "net.stk");
				Assert.False(File.Exists(s.StacksPath + "net.stk"));
				Assert.Equal("Stack Definition", s.StackTitle);
			}
		}

		[Fact]
		public void EditsTheStack()
		{
			using (PdeSession s = new PdeSession())
			{
				// The session makes only eth, ipv4 and udp, so tcp.tpa is written here as the
				// replacement.
				File.WriteAllText(s.ProtocolsPath + "tcp.tpa", "protocol TCP {\n}\n");
				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");

				s.SelectProtocol(1);
				// The new protocol goes after the selected one: eth, ipv4, udp; the replace then
				// gives tcp, ipv4, udp, and removing index 1 leaves tcp, udp. The asterisk marks
				// unsaved changes.
				s.Click("m_cPdeMenuStackAddNewProtocol_Click", s.ProtocolsPath + "udp.tpa");
				Assert.Equal("Stack Definition - [net.stk] *", s.StackTitle);

				s.SelectProtocol(0);
				s.Click("m_cPdeMenuStackReplaceProtocol_Click", s.ProtocolsPath + "tcp.tpa");

				s.SelectProtocol(1);
				s.Click("m_cPdeMenuStackRemoveProtocol_Click");

				s.Click("m_cPdeCtxMenuSaveStack_Click");
				Assert.Equal("Stack Definition - [net.stk]", s.StackTitle);
				Assert.Equal(new[] { "../Protocols/tcp.tpa", "../Protocols/udp.tpa" }, Lines(s.StacksPath + "net.stk"));
			}
		}

		[Fact]
		public void ExportsAndImportsAStack()
		{
			using (PdeSession s = new PdeSession())
			{
				// The output folder lies outside Stacks, so the export cannot keep the
				// ../Protocols/ paths.
				string l_sOut = Path.Combine(s.Folder, "out") + Path.DirectorySeparatorChar;
				Directory.CreateDirectory(l_sOut);
				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");

				s.Click("m_cPdeMenuStackExport_Click", l_sOut + "bundle.stk");
				// The export writes bare file names, keeps each setup after its tab and copies the
				// protocol files beside the bundle.
				Assert.Equal(new[] { "eth.tpa", "ipv4.tpa\tversion=4" }, Lines(l_sOut + "bundle.stk"));
				Assert.True(File.Exists(l_sOut + "eth.tpa"));
				Assert.True(File.Exists(l_sOut + "ipv4.tpa"));

				s.Click("m_cPdeCtxMenuCloseStack_Click");
				// Importing brings the bundle back into the Stacks folder with paths pointing into
				// ../Protocols/, and leaves it open with Save enabled.
				s.Click("m_cPdeMenuStackImport_Click", l_sOut + "bundle.stk");
				Assert.Equal("Stack Definition - [bundle.stk]", s.StackTitle);
				Assert.Equal(new[] { "../Protocols/eth.tpa", "../Protocols/ipv4.tpa\tversion=4" }, Lines(s.StacksPath + "bundle.stk"));
				Assert.True(s.Menu("m_cPdeCtxMenuSaveStack").Enabled);
			}
		}

		[Fact]
		public void InformationPaneFollowsTheSelectedProtocol()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");

				s.SelectProtocol(1);
				// The pane names the protocol by its file, shows the setup from the stack line and
				// names the protocol above it in the stack as its carrier.
				Assert.Contains("Protocol: ipv4", s.InfoText.Text);
				Assert.Contains("Setup: version=4", s.InfoText.Text);
				Assert.Contains("Carried by: eth", s.InfoText.Text);

				// Removing it selects the protocol left in its place; deleting the stack, none.
				s.Click("m_cPdeMenuStackRemoveProtocol_Click");
				Assert.StartsWith("Protocol: eth", s.InfoText.Text);
				s.Click("m_cPdeCtxMenuDeleteStack_Click", s.StacksPath + "net.stk");
				Assert.Equal("", s.InfoText.Text);
			}
		}

		[Fact]
		public void ManagesProtocolFiles()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Click("m_cPdeCtxMenuNewProtocol_Click");
				s.Editor.AppendText("protocol TCP {");
				s.Click("m_cPdeCtxMenuSaveProtocolAs_Click", s.ProtocolsPath + "tcp.tpa");
				Assert.Equal("protocol TCP {", File.ReadAllText(s.ProtocolsPath + "tcp.tpa"));

				s.Editor.AppendText("}");
				s.Click("m_cPdeCtxMenuSaveProtocol_Click");
				Assert.Equal("protocol TCP {}", File.ReadAllText(s.ProtocolsPath + "tcp.tpa"));

				s.Click("m_cPdeCtxMenuCloseProtocol_Click");
				Assert.Equal(0, s.EditorTabs);

				s.Click("m_cPdeCtxMenuOpenProtocol_Click", s.ProtocolsPath + "tcp.tpa");
				Assert.Equal("protocol TCP {}", s.Editor.Text);

				s.Click("m_cPdeCtxMenuDeleteProtocol_Click", s.ProtocolsPath + "tcp.tpa");
				Assert.False(File.Exists(s.ProtocolsPath + "tcp.tpa"));
				Assert.Equal(0, s.EditorTabs);

				// A double click on a protocol of the stack opens its file in the editor.
				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");
				s.SelectProtocol(1);
				// Invoke finds no OnDoubleClick on ListView's own type and falls back to Control's
				// non-public one.
				PdeSession.Invoke(s.StackList, "OnDoubleClick", EventArgs.Empty);
				Assert.Equal(File.ReadAllText(s.ProtocolsPath + "ipv4.tpa"), Text(s.Editor));
			}
		}

		[Fact]
		public void TextCommandsGoToTheActivePane()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Click("m_cPdeCtxMenuOpenProtocol_Click", s.ProtocolsPath + "udp.tpa");

				// With the editor the active pane, every edit command acts on its text.
				s.Click("m_cPdeMenuEditSelectAll_Click");
				s.Click("m_cPdeMenuEditCopy_Click");
				Assert.Equal(PdeSession.UDP_TEXT, Clipboard.GetText().Replace("\r\n", "\n"));
				s.Click("m_cPdeMenuEditCut_Click");
				Assert.Equal("", s.Editor.Text);
				s.Click("m_cPdeMenuEditPaste_Click");
				Assert.Equal(PdeSession.UDP_TEXT, Text(s.Editor));

				// Each prompt takes one queued answer; for Replace the answer splits at "\n" into
				// the text to find and its replacement.
				s.Prompts.Enqueue("dst");
				s.Click("m_cPdeMenuEditFind_Click");
				Assert.Equal("dst", s.Editor.SelectedText);
				s.Prompts.Enqueue("field\nmember");
				s.Click("m_cPdeMenuEditReplace_Click");
				// All three occurrences of "field" change, and Undo then restores the whole text.
				Assert.Equal(PdeSession.UDP_TEXT.Replace("field", "member"), Text(s.Editor));
				s.Click("m_cPdeMenuEditUndo_Click");
				Assert.Equal(PdeSession.UDP_TEXT, Text(s.Editor));

				// Entering the information pane sends Select All and Copy there.
				s.Click("m_cPdeCtxMenuOpenStack_Click", s.StacksPath + "net.stk");
				s.SelectProtocol(0);
				PdeSession.FocusOn(s.InfoText);
				s.Click("m_cPdeMenuEditSelectAll_Click");
				s.Click("m_cPdeMenuEditCopy_Click");
				Assert.StartsWith("Protocol: eth", Clipboard.GetText());
			}
		}

		[Fact]
		public void EscapeInAPaneDeselectsThroughTheWindow()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Click("m_cPdeCtxMenuOpenProtocol_Click", s.ProtocolsPath + "udp.tpa");
				s.Click("m_cPdeMenuEditSelectAll_Click");

				// 0x0100 is the Win32 key-down message; sending Escape through the editor's key
				// path must reach the window, which clears the selection made by Select All.
				Message l_objKey = Message.Create(s.Editor.Handle, 0x0100, (IntPtr)Keys.Escape, IntPtr.Zero);
				PdeSession.Invoke(s.Editor, "ProcessKeyMessage", l_objKey);
				Assert.Equal(0, s.Editor.SelectionLength);
			}
		}

		[Fact]
		public void SetFontKeepsTheEditorSize()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Click("m_cPdeCtxMenuOpenProtocol_Click", s.ProtocolsPath + "udp.tpa");

				// The font dialog is answered with a 14 point font; afterwards the editor must
				// still fill its parent.
				s.FontAnswer = new Font(FontFamily.GenericMonospace, 14F);
				s.Click("m_cPdeMenuViewSetFont_Click");
				Assert.Equal(14F, s.Editor.Font.Size);
				Assert.Equal(s.Editor.Parent.ClientSize, s.Editor.Size);
			}
		}

		[Fact]
		public void CompilesAndGoesToAnErrorLine()
		{
			using (PdeSession s = new PdeSession())
			{
				s.Click("m_cPdeCtxMenuOpenProtocol_Click", s.ProtocolsPath + "udp.tpa");

				s.Click("m_cPdeMenuEditCompile_Click");
				// Compiling raises the output pane to at least 136 pixels.
				Assert.True(PdeSession.Find<PDE.Forms.PdeViewOutput>(s.Form).Height >= 136);
				string l_sError = s.ProtocolsPath + "udp.tpa(3): error: '[' not closed before the '}' on line 5";
				Assert.Contains(l_sError, s.OutputText.Lines);
				Assert.Contains(s.ProtocolsPath + "udp.tpa(4): error: string not closed on its line", s.OutputText.Lines);
				Assert.False(File.Exists(s.ProtocolsPath + "~psdlc~Output.log"));

				// The caret goes to the start of the error line; double-clicking there selects
				// that source line in the editor, leading spaces included.
				s.OutputText.Select(s.OutputText.Text.IndexOf(l_sError), 0);
				PdeSession.Invoke(s.OutputText, "OnDoubleClick", EventArgs.Empty);
				Assert.Equal("    field dst[16;", s.Editor.SelectedText);
			}
		}

		[Fact]
		public void ViewTogglesShowAndHideTheToolbarAndPanes()
		{
			using (PdeSession s = new PdeSession())
			{
				ToolBar l_cToolBar = PdeSession.Find<ToolBar>(s.Form);
				Control l_cInfo = PdeSession.Find<PDE.Forms.PdeViewProtocolInfo>(s.Form);
				Control l_cOutput = PdeSession.Find<PDE.Forms.PdeViewOutput>(s.Form);

				s.Click("m_cPdeMenuViewToolbar_Click");
				Assert.False(l_cToolBar.Visible);
				Assert.False(s.Menu("m_cPdeMenuViewToolbar").Checked);
				s.Click("m_cPdeMenuViewToolbar_Click");
				Assert.True(l_cToolBar.Visible);

				s.Click("m_cPdeMenuViewProtocolInfo_Click");
				// The panes are hidden by shrinking them to 1 pixel rather than by Visible, and
				// their menu checks follow.
				Assert.Equal(1, l_cInfo.Height);
				Assert.False(s.Menu("m_cPdeMenuViewProtocolInfo").Checked);
				s.Click("m_cPdeMenuViewProtocolInfo_Click");
				Assert.True(l_cInfo.Height > 1);

				s.Click("m_cPdeMenuViewCompilationResults_Click");
				Assert.Equal(1, l_cOutput.Height);
				Assert.False(s.Menu("m_cPdeMenuViewCompilationResults").Checked);
			}
		}

		[Fact]
		public void F1AsksTheHostForTheWindowsHelpTopic()
		{
			using (PdeSession s = new PdeSession())
			{
				PdeSession.Invoke(s.StackList, "OnKeyDown", new KeyEventArgs(Keys.F1));
				// HelpSupport records the topic it was asked for, starting at -1, so 109 shows
				// that F1 in the stack list reached the host.
				Assert.Equal(109, s.Support.LastHelpTopic);
			}
			using (PdeSession s = new PdeSession())
			{
				s.Click("m_cPdeCtxMenuNewProtocol_Click");
				// F1 in the editor asks for the same topic as the stack list.
				PdeSession.Invoke(s.Editor, "OnKeyDown", new KeyEventArgs(Keys.F1));
				Assert.Equal(109, s.Support.LastHelpTopic);
			}
		}
	}
}
