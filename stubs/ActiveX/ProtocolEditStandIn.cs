// Stands in for the vendor's native ProtocolEdit ActiveX control (PROTOCOLEDITLib, CLSID
// 11180E71-0583-4ED9-A393-70506CE68FCC): the protocol text editor. Each open protocol file
// (*.tpa) is a tab with its text; the control does New, Open, Save, Save As, Close and Delete,
// the clipboard and undo commands, Find, Find Next, Replace, the font, going to a line, and
// Compile. Without the vendor's protocol language, Compile checks only what holds in any such
// text: brackets ( [ { closed in order and double-quoted strings closed on their line. It writes
// each fault as "file(line): error: text" into <ProtocolsPath>~psdlc~Output.log, the log the
// compiler output control reads. Events: OnFileClose, OnPEditRDown (right button), OnShowHelp (F1).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AxStandIn
{
	/// <summary>
	/// The protocol editor.
	/// </summary>
	public class ProtocolEditStandIn : UserControl, PROTOCOLEDITLib._DProtocolEdit
	{
		private const string STR_CAPTION = "Protocol Editor";
		private const string STR_FILTER = "Protocol files (*.tpa)|*.tpa|All files (*.*)|*.*";

		private PROTOCOLEDITLib._DProtocolEditEvents m_objEvents;
		private TabControl m_cPages;
		private TextSearch m_objSearch = new TextSearch();
		private Font m_objFont = new Font(FontFamily.GenericMonospace, 9F);
		private int m_nUntitled = 0;

		public ProtocolEditStandIn(PROTOCOLEDITLib._DProtocolEditEvents p_objEvents)
		{
			m_objEvents = p_objEvents;
			m_cPages = new TabControl();
			m_cPages.Dock = DockStyle.Fill;
			m_cPages.MouseDown += new MouseEventHandler(Text_MouseDown);
			Controls.Add(m_cPages);
		}

		#region Pages

		/// <summary>
		/// One open protocol: its file (null while untitled), its text and the texts it had before
		/// each change, for Undo.
		/// </summary>
		private class ProtocolPage : TabPage
		{
			public string FilePath;
			public string Title;
			public TextBox Editor;
			public Stack<string> UndoTexts = new Stack<string>();
			public string LastText;
			public bool InCommand = false;

			/// <summary>
			/// Keeps the text before a change made by typing; a command keeps it itself, once.
			/// </summary>
			public void TextChanged()
			{
				if (!InCommand)
				{
					UndoTexts.Push(LastText);
				}
				LastText = Editor.Text;
				ShowTitle();
			}

			/// <summary>
			/// Runs a command changing the text as one change to undo.
			/// </summary>
			public void Change(Action<TextBox> p_objCommand)
			{
				string l_sBefore = Editor.Text;
				InCommand = true;
				try
				{
					p_objCommand(Editor);
				}
				finally
				{
					InCommand = false;
				}
				if (Editor.Text != l_sBefore)
				{
					UndoTexts.Push(l_sBefore);
					LastText = Editor.Text;
				}
			}

			/// <summary>
			/// Puts back the text as it was before the last change.
			/// </summary>
			public void Undo()
			{
				if (UndoTexts.Count == 0)
				{
					return;
				}
				InCommand = true;
				try
				{
					Editor.Text = UndoTexts.Pop();
					Editor.Modified = true;
					Editor.Select(Editor.TextLength, 0);
				}
				finally
				{
					InCommand = false;
				}
				LastText = Editor.Text;
				ShowTitle();
			}

			public string DocumentName
			{
				get { return (FilePath == null) ? Title : FilePath; }
			}

			public void ShowTitle()
			{
				Text = Title + (Editor.Modified ? " *" : "");
			}
		}

		private ProtocolPage ActivePage
		{
			get { return m_cPages.SelectedTab as ProtocolPage; }
		}

		private ProtocolPage AddPage(string p_sFilePath, string p_sTitle, string p_sText)
		{
			ProtocolPage l_cPage = new ProtocolPage();
			TextBox l_cEditor = new TextBox();

			l_cEditor.Multiline = true;
			l_cEditor.AcceptsReturn = true;
			l_cEditor.AcceptsTab = true;
			l_cEditor.WordWrap = false;
			l_cEditor.HideSelection = false;
			l_cEditor.ScrollBars = ScrollBars.Both;
			l_cEditor.Font = m_objFont;
			l_cEditor.Dock = DockStyle.Fill;
			l_cEditor.Text = p_sText;
			l_cEditor.Modified = false;
			l_cEditor.Select(0, 0);
			l_cEditor.ModifiedChanged += delegate { l_cPage.ShowTitle(); };
			l_cEditor.TextChanged += delegate { l_cPage.TextChanged(); };
			l_cEditor.MouseDown += new MouseEventHandler(Text_MouseDown);
			l_cEditor.KeyDown += new KeyEventHandler(Text_KeyDown);

			l_cPage.FilePath = p_sFilePath;
			l_cPage.Title = p_sTitle;
			l_cPage.Editor = l_cEditor;
			l_cPage.LastText = l_cEditor.Text;
			l_cPage.Controls.Add(l_cEditor);
			l_cPage.ShowTitle();
			m_cPages.TabPages.Add(l_cPage);
			m_cPages.SelectedTab = l_cPage;
			l_cEditor.Focus();
			return l_cPage;
		}

		private ProtocolPage FindPage(string p_sName)
		{
			foreach (ProtocolPage l_cPage in m_cPages.TabPages)
			{
				if (l_cPage.DocumentName == p_sName || (l_cPage.FilePath != null && p_sName.Length > 0 && l_cPage.FilePath == Path.GetFullPath(p_sName)))
				{
					return l_cPage;
				}
			}
			return null;
		}

		private int WritePage(ProtocolPage p_cPage, string p_sFilePath)
		{
			// The text box keeps its lines apart by CR LF; the file gets the system's line end.
			File.WriteAllText(p_sFilePath, p_cPage.Editor.Text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
			p_cPage.FilePath = Path.GetFullPath(p_sFilePath);
			p_cPage.Title = Path.GetFileName(p_sFilePath);
			p_cPage.Editor.Modified = false;
			p_cPage.ShowTitle();
			return 0;
		}

		private int SavePageAs(ProtocolPage p_cPage)
		{
			string l_sFile = StandInDialogs.AskSaveFile("Save Protocol As", STR_FILTER, InstallPaths.ProtocolsPath, p_cPage.Title);
			if (l_sFile == null)
			{
				return 1;
			}
			return WritePage(p_cPage, l_sFile);
		}

		/// <summary>
		/// Closes a page, asking first to save its changes. 1 when the user keeps it open.
		/// </summary>
		private int ClosePage(ProtocolPage p_cPage, bool p_bAsk)
		{
			if (p_bAsk && p_cPage.Editor.Modified)
			{
				DialogResult l_eAnswer = StandInDialogs.AskSaveChanges(p_cPage.Title, STR_CAPTION);
				if (l_eAnswer == DialogResult.Cancel)
				{
					return 1;
				}
				if (l_eAnswer == DialogResult.Yes && SaveProtocolOf(p_cPage) != 0)
				{
					return 1;
				}
			}
			// Mono's tab control fails when the page it removes holds the active control: the tab
			// control becomes the active control first.
			if (p_cPage.Contains(ActiveControl))
			{
				ActiveControl = m_cPages;
			}
			m_cPages.TabPages.Remove(p_cPage);
			p_cPage.Dispose();
			if (m_objEvents != null)
			{
				m_objEvents.OnFileClose();
			}
			return 0;
		}

		private int SaveProtocolOf(ProtocolPage p_cPage)
		{
			if (p_cPage.FilePath == null)
			{
				return SavePageAs(p_cPage);
			}
			return WritePage(p_cPage, p_cPage.FilePath);
		}

		#endregion

		#region Files

		public int NewProtocol()
		{
			m_nUntitled++;
			AddPage(null, "Untitled" + m_nUntitled, "");
			return 0;
		}

		public int OpenProtocol()
		{
			string l_sFile = StandInDialogs.AskOpenFile("Open Protocol", STR_FILTER, InstallPaths.ProtocolsPath);
			if (l_sFile == null)
			{
				return 1;
			}
			return OpenFile(ref l_sFile);
		}

		/// <summary>
		/// Opens p_bstrFileName, or shows it if it is open already; gives back its full path.
		/// </summary>
		public int OpenFile(ref string p_bstrFileName)
		{
			ProtocolPage l_cPage = FindPage(p_bstrFileName);
			if (l_cPage != null)
			{
				m_cPages.SelectedTab = l_cPage;
				l_cPage.Editor.Focus();
				p_bstrFileName = l_cPage.DocumentName;
				return 0;
			}
			if (!File.Exists(p_bstrFileName))
			{
				StandInDialogs.ShowMessage("The protocol file " + p_bstrFileName + " does not exist.", STR_CAPTION, MessageBoxButtons.OK);
				return 1;
			}
			p_bstrFileName = Path.GetFullPath(p_bstrFileName);
			AddPage(p_bstrFileName, Path.GetFileName(p_bstrFileName), File.ReadAllText(p_bstrFileName));
			return 0;
		}

		public int SaveProtocol()
		{
			if (ActivePage == null)
			{
				return 1;
			}
			return SaveProtocolOf(ActivePage);
		}

		public int SaveProtocolAs()
		{
			if (ActivePage == null)
			{
				return 1;
			}
			return SavePageAs(ActivePage);
		}

		public int CloseProtocol()
		{
			if (ActivePage == null)
			{
				return 1;
			}
			return ClosePage(ActivePage, true);
		}

		/// <summary>
		/// Deletes a protocol file the user picks, closing it first if it is open.
		/// </summary>
		public int DeleteProtocol()
		{
			string l_sFile = StandInDialogs.AskOpenFile("Delete Protocol", STR_FILTER, InstallPaths.ProtocolsPath);
			if (l_sFile == null)
			{
				return 1;
			}
			if (StandInDialogs.ShowMessage("Delete " + l_sFile + "?", STR_CAPTION, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return 1;
			}
			ProtocolPage l_cPage = FindPage(l_sFile);
			if (l_cPage != null)
			{
				ClosePage(l_cPage, false);
			}
			File.Delete(l_sFile);
			return 0;
		}

		/// <summary>
		/// The full path of the protocol shown (its title while untitled).
		/// </summary>
		public int GetActiveFile(ref string p_bstrFileName)
		{
			if (ActivePage == null)
			{
				return 1;
			}
			p_bstrFileName = ActivePage.DocumentName;
			return 0;
		}

		public int IsFileOpen(ref bool p_bFileOpen)
		{
			p_bFileOpen = (m_cPages.TabCount > 0);
			return 0;
		}

		#endregion

		#region Text commands

		/// <summary>
		/// Runs p_objCommand on the text shown; 1 when no protocol is open.
		/// </summary>
		private int OnText(Action<TextBox> p_objCommand)
		{
			if (ActivePage == null)
			{
				return 1;
			}
			p_objCommand(ActivePage.Editor);
			return 0;
		}

		/// <summary>
		/// Runs p_objCommand on the text shown as one change to undo; 1 when no protocol is open.
		/// </summary>
		private int ChangeText(Action<TextBox> p_objCommand)
		{
			if (ActivePage == null)
			{
				return 1;
			}
			ActivePage.Change(p_objCommand);
			return 0;
		}

		public int Cut()
		{
			return ChangeText(p_cText => p_cText.Cut());
		}

		public int Copy()
		{
			return OnText(p_cText => p_cText.Copy());
		}

		public int Paste()
		{
			return ChangeText(p_cText => p_cText.Paste());
		}

		/// <summary>
		/// Puts back the text as it was before the last change.
		/// </summary>
		public int Undo()
		{
			if (ActivePage == null)
			{
				return 1;
			}
			ActivePage.Undo();
			return 0;
		}

		/// <summary>
		/// Deletes the selected text.
		/// </summary>
		public int Clear()
		{
			return ChangeText(p_cText => p_cText.SelectedText = "");
		}

		public int SelectAll()
		{
			return OnText(p_cText => p_cText.SelectAll());
		}

		public int DeselectAll()
		{
			return OnText(p_cText => p_cText.Select(p_cText.SelectionStart, 0));
		}

		public int Find()
		{
			if (ActivePage == null)
			{
				return 1;
			}
			return m_objSearch.Find(ActivePage.Editor);
		}

		public int FindNext()
		{
			if (ActivePage == null)
			{
				return 1;
			}
			return m_objSearch.FindNext(ActivePage.Editor);
		}

		/// <summary>
		/// Asks for a text and its replacement and replaces it everywhere in the protocol shown,
		/// whatever its case. 1 when it is nowhere.
		/// </summary>
		public int Replace()
		{
			if (ActivePage == null)
			{
				return 1;
			}
			TextBox l_cText = ActivePage.Editor;
			PromptForm l_cPrompt = new PromptForm("Replace", "Find what:", m_objSearch.FindText, "Replace with:", "");
			using (l_cPrompt)
			{
				if (StandInDialogs.ShowForm(l_cPrompt) != DialogResult.OK || l_cPrompt.Answer.Length == 0)
				{
					return 1;
				}
				StringBuilder l_objText = new StringBuilder();
				string l_sText = l_cText.Text;
				int l_nFrom = 0;
				int l_nCount = 0;
				int l_nIndex;
				while ((l_nIndex = l_sText.IndexOf(l_cPrompt.Answer, l_nFrom, StringComparison.CurrentCultureIgnoreCase)) >= 0)
				{
					l_objText.Append(l_sText, l_nFrom, l_nIndex - l_nFrom).Append(l_cPrompt.SecondAnswer);
					l_nFrom = l_nIndex + l_cPrompt.Answer.Length;
					l_nCount++;
				}
				if (l_nCount == 0)
				{
					StandInDialogs.ShowMessage("Cannot find \"" + l_cPrompt.Answer + "\".", "Replace", MessageBoxButtons.OK);
					return 1;
				}
				l_objText.Append(l_sText, l_nFrom, l_sText.Length - l_nFrom);
				ActivePage.Change(p_cText => { p_cText.Text = l_objText.ToString(); p_cText.Modified = true; });
				return 0;
			}
		}

		public int SetFont()
		{
			using (FontDialog l_cDialog = new FontDialog())
			{
				l_cDialog.Font = m_objFont;
				if (StandInDialogs.ShowCommon(l_cDialog) != DialogResult.OK)
				{
					return 1;
				}
				m_objFont = l_cDialog.Font;
			}
			foreach (ProtocolPage l_cPage in m_cPages.TabPages)
			{
				// Mono gives a text box the height of one line of its new font; laying out the page
				// docks it to the page again.
				l_cPage.Editor.Font = m_objFont;
				l_cPage.PerformLayout();
			}
			return 0;
		}

		/// <summary>
		/// Shows p_strFile (opening it if needed) and selects its line p_nLineNo (from 1).
		/// </summary>
		public int SelectLine(string p_strFile, int p_nLineNo)
		{
			ProtocolPage l_cPage = FindPage(p_strFile);
			if (l_cPage == null)
			{
				string l_sFile = p_strFile;
				if (OpenFile(ref l_sFile) != 0)
				{
					return 1;
				}
				l_cPage = ActivePage;
			}
			m_cPages.SelectedTab = l_cPage;

			string l_sText = l_cPage.Editor.Text;
			int l_nStart = 0;
			for (int l_nLine = 1; l_nLine < p_nLineNo; l_nLine++)
			{
				int l_nEnd = l_sText.IndexOf('\n', l_nStart);
				if (l_nEnd < 0)
				{
					return 1;
				}
				l_nStart = l_nEnd + 1;
			}
			int l_nLineEnd = l_sText.IndexOf('\n', l_nStart);
			if (l_nLineEnd < 0)
			{
				l_nLineEnd = l_sText.Length;
			}
			if (l_nLineEnd > l_nStart && l_sText[l_nLineEnd - 1] == '\r')
			{
				l_nLineEnd--;
			}
			l_cPage.Editor.Focus();
			l_cPage.Editor.Select(l_nStart, l_nLineEnd - l_nStart);
			l_cPage.Editor.ScrollToCaret();
			return 0;
		}

		#endregion

		#region Compile

		/// <summary>
		/// Checks the protocol shown and writes the result into the compiler log. 0 when it holds
		/// no fault.
		/// </summary>
		public int Compile()
		{
			string l_sLogPath = InstallPaths.CompilerLogPath;
			if (ActivePage == null || l_sLogPath == null)
			{
				return 1;
			}

			string l_sName = ActivePage.DocumentName;
			List<string> l_objErrors = Check(l_sName, ActivePage.Editor.Text);
			StringBuilder l_objLog = new StringBuilder();

			l_objLog.Append("Compiling ").Append(l_sName).Append(Environment.NewLine);
			foreach (string l_sError in l_objErrors)
			{
				l_objLog.Append(l_sError).Append(Environment.NewLine);
			}
			l_objLog.Append(l_sName).Append(" - ").Append(l_objErrors.Count).Append(" error(s)").Append(Environment.NewLine);
			File.WriteAllText(l_sLogPath, l_objLog.ToString());

			return (l_objErrors.Count == 0) ? 0 : 1;
		}

		/// <summary>
		/// The faults of p_sText, by line: a bracket closed without being opened, a bracket left
		/// open (reported where it was opened), a double-quoted string not closed on its line.
		/// </summary>
		public static List<string> Check(string p_sName, string p_sText)
		{
			List<KeyValuePair<int, string>> l_objErrors = new List<KeyValuePair<int, string>>();
			List<KeyValuePair<char, int>> l_objOpen = new List<KeyValuePair<char, int>>();
			string[] l_sLines = p_sText.Replace("\r\n", "\n").Split('\n');
			const string OPENERS = "([{";
			const string CLOSERS = ")]}";

			for (int l_nLine = 1; l_nLine <= l_sLines.Length; l_nLine++)
			{
				string l_sLine = l_sLines[l_nLine - 1];
				bool l_bInString = false;

				for (int i = 0; i < l_sLine.Length; i++)
				{
					char c = l_sLine[i];
					if (l_bInString)
					{
						if (c == '\\')
						{
							i++;
						}
						else if (c == '"')
						{
							l_bInString = false;
						}
					}
					else if (c == '"')
					{
						l_bInString = true;
					}
					else if (OPENERS.IndexOf(c) >= 0)
					{
						l_objOpen.Add(new KeyValuePair<char, int>(c, l_nLine));
					}
					else if (CLOSERS.IndexOf(c) >= 0)
					{
						char l_cOpener = OPENERS[CLOSERS.IndexOf(c)];
						int l_nMatch = l_objOpen.FindLastIndex(p_objOpen => p_objOpen.Key == l_cOpener);
						if (l_nMatch < 0)
						{
							l_objErrors.Add(new KeyValuePair<int, string>(l_nLine, "'" + c + "' without a matching '" + l_cOpener + "'"));
							continue;
						}
						for (int l_nOpen = l_nMatch + 1; l_nOpen < l_objOpen.Count; l_nOpen++)
						{
							l_objErrors.Add(new KeyValuePair<int, string>(l_objOpen[l_nOpen].Value, "'" + l_objOpen[l_nOpen].Key + "' not closed before the '" + c + "' on line " + l_nLine));
						}
						l_objOpen.RemoveRange(l_nMatch, l_objOpen.Count - l_nMatch);
					}
				}
				if (l_bInString)
				{
					l_objErrors.Add(new KeyValuePair<int, string>(l_nLine, "string not closed on its line"));
				}
			}
			foreach (KeyValuePair<char, int> l_objBracket in l_objOpen)
			{
				l_objErrors.Add(new KeyValuePair<int, string>(l_objBracket.Value, "'" + l_objBracket.Key + "' never closed"));
			}

			List<string> l_sErrors = new List<string>();
			foreach (KeyValuePair<int, string> l_objError in l_objErrors.OrderBy(p_objError => p_objError.Key))
			{
				l_sErrors.Add(Error(p_sName, l_objError.Key, l_objError.Value));
			}
			return l_sErrors;
		}

		private static string Error(string p_sName, int p_nLine, string p_sText)
		{
			return p_sName + "(" + p_nLine + "): error: " + p_sText;
		}

		#endregion

		#region Events

		private void Text_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && m_objEvents != null)
			{
				m_objEvents.OnPEditRDown();
			}
		}

		private void Text_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1 && m_objEvents != null)
			{
				m_objEvents.OnShowHelp(StandInDialogs.WindowHelpID(this));
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (ActivePage != null)
			{
				ActivePage.Editor.Focus();
			}
		}

		#endregion

		#region Not called by the plug-ins

		public int IsFileEmpty(ref bool p_bFileOpen)
		{
			throw new NotSupportedException("IsFileEmpty is not called by the plug-ins");
		}

		public int CanUndo_Text(ref bool p_bTextUndo)
		{
			throw new NotSupportedException("CanUndo_Text is not called by the plug-ins");
		}

		public int IsTxtSelected(ref bool p_bTxtSelected)
		{
			throw new NotSupportedException("IsTxtSelected is not called by the plug-ins");
		}

		public void AboutBox()
		{
			throw new NotSupportedException("AboutBox is not called by the plug-ins");
		}

		#endregion
	}
}
