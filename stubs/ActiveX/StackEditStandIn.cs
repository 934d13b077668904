// Stands in for the vendor's native StackEdit ActiveX control (STACKEDITLib, CLSID
// D04B7BF0-12FF-4D10-A51F-37132797014E): the protocol stack editor. A stack file (*.stk, kept in
// <StacksPath>) is a text file listing its protocol files (*.tpa), one per line, the bottom of the
// stack first, each carried by the one before it; a path is relative to the stack's folder or
// absolute, an optional setup text of the protocol follows a tab, and lines starting with '#' are
// comments. The control shows the protocols of the open stack and does New, Open, Save, Save As,
// Close, Delete, Import and Export of stacks, Add, Remove and Replace of protocols, their setup,
// their order (relations), Go To and the stack's properties. Events: OnProtocolSelect (the
// selected protocol's information), OnProtocolDblClk (its file), OnStackModified,
// OnStackEditRDown (right button, the stack's name) and OnShowHelp (F1).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AxStandIn
{
	/// <summary>
	/// The stack editor.
	/// </summary>
	public class StackEditStandIn : UserControl, STACKEDITLib._DStackEdit
	{
		private const string STR_CAPTION = "Stack Editor";
		private const string STR_STACK_FILTER = "Stack files (*.stk)|*.stk|All files (*.*)|*.*";
		private const string STR_PROTOCOL_FILTER = "Protocol files (*.tpa)|*.tpa|All files (*.*)|*.*";

		private STACKEDITLib._DStackEditEvents m_objEvents;
		private ListView m_cProtocols;

		// The open stack file, null when none is open
		private string m_sStackPath = null;
		private bool m_bModified = false;

		public StackEditStandIn(STACKEDITLib._DStackEditEvents p_objEvents)
		{
			m_objEvents = p_objEvents;

			m_cProtocols = new ListView();
			m_cProtocols.View = View.Details;
			m_cProtocols.FullRowSelect = true;
			m_cProtocols.MultiSelect = false;
			m_cProtocols.HideSelection = false;
			m_cProtocols.Dock = DockStyle.Fill;
			m_cProtocols.Columns.Add("Protocol", 110, HorizontalAlignment.Left);
			m_cProtocols.Columns.Add("Setup", 90, HorizontalAlignment.Left);
			m_cProtocols.Columns.Add("File", 200, HorizontalAlignment.Left);
			m_cProtocols.SelectedIndexChanged += new EventHandler(m_cProtocols_SelectedIndexChanged);
			m_cProtocols.DoubleClick += new EventHandler(m_cProtocols_DoubleClick);
			m_cProtocols.MouseDown += new MouseEventHandler(m_cProtocols_MouseDown);
			m_cProtocols.KeyDown += new KeyEventHandler(m_cProtocols_KeyDown);
			Controls.Add(m_cProtocols);
		}

		#region The stack

		/// <summary>
		/// A protocol of the stack: its file (full path) and its setup text.
		/// </summary>
		private class StackEntry
		{
			public string File;
			public string Setup;

			public StackEntry(string p_sFile, string p_sSetup)
			{
				File = p_sFile;
				Setup = p_sSetup;
			}

			public string Name
			{
				get { return Path.GetFileNameWithoutExtension(File); }
			}
		}

		private List<StackEntry> Entries
		{
			get
			{
				List<StackEntry> l_objEntries = new List<StackEntry>();
				foreach (ListViewItem l_objItem in m_cProtocols.Items)
				{
					l_objEntries.Add((StackEntry)l_objItem.Tag);
				}
				return l_objEntries;
			}
		}

		private StackEntry SelectedEntry
		{
			get { return (m_cProtocols.SelectedItems.Count == 0) ? null : (StackEntry)m_cProtocols.SelectedItems[0].Tag; }
		}

		private string StackName
		{
			get { return (m_sStackPath == null) ? "" : Path.GetFileName(m_sStackPath); }
		}

		/// <summary>
		/// The protocols listed in a stack file, their paths made full.
		/// </summary>
		private static List<StackEntry> ReadStack(string p_sStackPath)
		{
			List<StackEntry> l_objEntries = new List<StackEntry>();
			string l_sFolder = Path.GetDirectoryName(Path.GetFullPath(p_sStackPath));

			foreach (string l_sLine in File.ReadAllLines(p_sStackPath))
			{
				if (l_sLine.Trim().Length == 0 || l_sLine.TrimStart().StartsWith("#"))
				{
					continue;
				}
				string[] l_sParts = l_sLine.Split(new char[] { '\t' }, 2);
				string l_sFile = Path.GetFullPath(Path.Combine(l_sFolder, l_sParts[0].Trim()));
				l_objEntries.Add(new StackEntry(l_sFile, (l_sParts.Length > 1) ? l_sParts[1].Trim() : ""));
			}
			return l_objEntries;
		}

		/// <summary>
		/// Writes a stack file, each protocol's path relative to the stack's folder where it can
		/// be, so the two folders can move together.
		/// </summary>
		private static void WriteStack(string p_sStackPath, List<StackEntry> p_objEntries)
		{
			Uri l_objFolder = new Uri(Path.GetDirectoryName(Path.GetFullPath(p_sStackPath)) + Path.DirectorySeparatorChar);
			StringBuilder l_objText = new StringBuilder();

			foreach (StackEntry l_objEntry in p_objEntries)
			{
				string l_sFile = l_objEntry.File;
				Uri l_objRelative = l_objFolder.MakeRelativeUri(new Uri(l_sFile));
				if (!l_objRelative.IsAbsoluteUri)
				{
					l_sFile = Uri.UnescapeDataString(l_objRelative.ToString()).Replace('/', Path.DirectorySeparatorChar);
				}
				l_objText.Append(l_sFile);
				if (l_objEntry.Setup.Length > 0)
				{
					l_objText.Append('\t').Append(l_objEntry.Setup);
				}
				l_objText.Append(Environment.NewLine);
			}
			File.WriteAllText(p_sStackPath, l_objText.ToString());
		}

		private void ShowStack(string p_sStackPath, List<StackEntry> p_objEntries)
		{
			m_sStackPath = (p_sStackPath == null) ? null : Path.GetFullPath(p_sStackPath);
			m_cProtocols.Items.Clear();
			foreach (StackEntry l_objEntry in p_objEntries)
			{
				m_cProtocols.Items.Add(NewItem(l_objEntry));
			}
			SetModified(false);
			RaiseProtocolSelect();
		}

		private static ListViewItem NewItem(StackEntry p_objEntry)
		{
			ListViewItem l_objItem = new ListViewItem(new string[] { p_objEntry.Name, p_objEntry.Setup, p_objEntry.File });
			l_objItem.Tag = p_objEntry;
			return l_objItem;
		}

		private void ShowEntry(ListViewItem p_objItem)
		{
			StackEntry l_objEntry = (StackEntry)p_objItem.Tag;
			p_objItem.SubItems[0].Text = l_objEntry.Name;
			p_objItem.SubItems[1].Text = l_objEntry.Setup;
			p_objItem.SubItems[2].Text = l_objEntry.File;
		}

		private void SelectItem(ListViewItem p_objItem)
		{
			m_cProtocols.SelectedItems.Clear();
			p_objItem.Selected = true;
			p_objItem.Focused = true;
			p_objItem.EnsureVisible();
			RaiseProtocolSelect();
		}

		/// <summary>
		/// Selects the protocol at p_nIndex, the last one past the end; with none there, nothing.
		/// </summary>
		private void SelectAt(int p_nIndex)
		{
			if (p_nIndex < 0 || m_cProtocols.Items.Count == 0)
			{
				m_cProtocols.SelectedItems.Clear();
				RaiseProtocolSelect();
				return;
			}
			SelectItem(m_cProtocols.Items[Math.Min(p_nIndex, m_cProtocols.Items.Count - 1)]);
		}

		private void SetModified(bool p_bModified)
		{
			if (m_bModified != p_bModified)
			{
				m_bModified = p_bModified;
				if (m_objEvents != null)
				{
					m_objEvents.OnStackModified(p_bModified ? 1 : 0);
				}
			}
		}

		/// <summary>
		/// Asks to save a changed stack before it goes. False when the user keeps it.
		/// </summary>
		private bool ConfirmClose()
		{
			if (m_sStackPath == null || !m_bModified)
			{
				return true;
			}
			DialogResult l_eAnswer = StandInDialogs.AskSaveChanges(StackName, STR_CAPTION);
			if (l_eAnswer == DialogResult.Yes)
			{
				string l_sName = "";
				return SaveStack(ref l_sName) == 0;
			}
			return l_eAnswer == DialogResult.No;
		}

		/// <summary>
		/// What the information pane shows of a protocol.
		/// </summary>
		private string ProtocolInformation(ListViewItem p_objItem)
		{
			StackEntry l_objEntry = (StackEntry)p_objItem.Tag;
			List<StackEntry> l_objEntries = Entries;
			int l_nIndex = p_objItem.Index;
			StringBuilder l_objInfo = new StringBuilder();

			l_objInfo.Append("Protocol: ").Append(l_objEntry.Name).Append(Environment.NewLine);
			l_objInfo.Append("File: ").Append(l_objEntry.File).Append(Environment.NewLine);
			if (File.Exists(l_objEntry.File))
			{
				FileInfo l_objFile = new FileInfo(l_objEntry.File);
				l_objInfo.Append("Size: ").Append(l_objFile.Length).Append(" bytes, ").Append(File.ReadAllLines(l_objEntry.File).Length).Append(" lines, changed ").Append(l_objFile.LastWriteTime.ToString("yyyy-MM-dd HH:mm")).Append(Environment.NewLine);
			}
			else
			{
				l_objInfo.Append("The file does not exist.").Append(Environment.NewLine);
			}
			l_objInfo.Append("Layer: ").Append(l_nIndex + 1).Append(" of ").Append(l_objEntries.Count).Append(Environment.NewLine);
			l_objInfo.Append("Carried by: ").Append((l_nIndex > 0) ? l_objEntries[l_nIndex - 1].Name : "-").Append(Environment.NewLine);
			l_objInfo.Append("Carries: ").Append((l_nIndex + 1 < l_objEntries.Count) ? l_objEntries[l_nIndex + 1].Name : "-").Append(Environment.NewLine);
			l_objInfo.Append("Setup: ").Append((l_objEntry.Setup.Length > 0) ? l_objEntry.Setup : "-").Append(Environment.NewLine);
			return l_objInfo.ToString();
		}

		/// <summary>
		/// Tells the information of the selected protocol, empty when none is selected.
		/// </summary>
		private void RaiseProtocolSelect()
		{
			if (m_objEvents != null)
			{
				m_objEvents.OnProtocolSelect((m_cProtocols.SelectedItems.Count > 0) ? ProtocolInformation(m_cProtocols.SelectedItems[0]) : "");
			}
		}

		#endregion

		#region Stack files

		public int NewStack(ref string p_sFileName)
		{
			if (!ConfirmClose())
			{
				return 1;
			}
			string l_sFile = StandInDialogs.AskSaveFile("New Stack", STR_STACK_FILTER, InstallPaths.StacksPath, "Stack1.stk");
			if (l_sFile == null)
			{
				return 1;
			}
			List<StackEntry> l_objEntries = new List<StackEntry>();
			WriteStack(l_sFile, l_objEntries);
			ShowStack(l_sFile, l_objEntries);
			p_sFileName = StackName;
			return 0;
		}

		public int OpenStack(ref string p_sFileName)
		{
			if (!ConfirmClose())
			{
				return 1;
			}
			string l_sFile = StandInDialogs.AskOpenFile("Open Stack", STR_STACK_FILTER, InstallPaths.StacksPath);
			if (l_sFile == null)
			{
				return 1;
			}
			ShowStack(l_sFile, ReadStack(l_sFile));
			p_sFileName = StackName;
			return 0;
		}

		/// <summary>
		/// Saves the stack into its file; a read-only stack is saved under another name.
		/// </summary>
		public int SaveStack(ref string p_sFileName)
		{
			if (m_sStackPath == null)
			{
				return 1;
			}
			if (IsStackWritable() == 0)
			{
				return SaveStackAs(ref p_sFileName);
			}
			WriteStack(m_sStackPath, Entries);
			SetModified(false);
			p_sFileName = StackName;
			return 0;
		}

		public int SaveStackAs(ref string p_sFileName)
		{
			if (m_sStackPath == null)
			{
				return 1;
			}
			string l_sFile = StandInDialogs.AskSaveFile("Save Stack As", STR_STACK_FILTER, Path.GetDirectoryName(m_sStackPath), StackName);
			if (l_sFile == null)
			{
				return 1;
			}
			WriteStack(l_sFile, Entries);
			m_sStackPath = Path.GetFullPath(l_sFile);
			SetModified(false);
			p_sFileName = StackName;
			return 0;
		}

		public int CloseStack()
		{
			if (!ConfirmClose())
			{
				return 1;
			}
			ShowStack(null, new List<StackEntry>());
			return 0;
		}

		/// <summary>
		/// Deletes a stack file the user picks, closing it first if it is open.
		/// </summary>
		public int DeleteStack()
		{
			string l_sFile = StandInDialogs.AskOpenFile("Delete Stack", STR_STACK_FILTER, InstallPaths.StacksPath);
			if (l_sFile == null)
			{
				return 1;
			}
			if (StandInDialogs.ShowMessage("Delete " + l_sFile + "?", STR_CAPTION, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return 1;
			}
			if (Path.GetFullPath(l_sFile) == m_sStackPath)
			{
				ShowStack(null, new List<StackEntry>());
			}
			File.Delete(l_sFile);
			return 0;
		}

		/// <summary>
		/// Copies a stack file the user picks into the stacks folder, and its protocol files into
		/// the protocols folder, then opens the copy. Gives back the name of the stack open then.
		/// </summary>
		public int Import(ref string p_sFileName)
		{
			string l_sStacksPath = InstallPaths.StacksPath;
			string l_sProtocolsPath = InstallPaths.ProtocolsPath;

			p_sFileName = StackName;
			if (l_sStacksPath == null || l_sProtocolsPath == null || !ConfirmClose())
			{
				return 1;
			}
			string l_sSource = StandInDialogs.AskOpenFile("Import Stack", STR_STACK_FILTER, null);
			if (l_sSource == null)
			{
				return 1;
			}
			string l_sTarget = Path.GetFullPath(l_sStacksPath + Path.GetFileName(l_sSource));
			if (l_sTarget != Path.GetFullPath(l_sSource) && File.Exists(l_sTarget)
				&& StandInDialogs.ShowMessage(l_sTarget + " exists. Replace it?", STR_CAPTION, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return 1;
			}

			List<StackEntry> l_objEntries = ReadStack(l_sSource);
			foreach (StackEntry l_objEntry in l_objEntries)
			{
				string l_sProtocol = Path.GetFullPath(l_sProtocolsPath + Path.GetFileName(l_objEntry.File));
				if (File.Exists(l_objEntry.File) && l_sProtocol != l_objEntry.File)
				{
					if (!File.Exists(l_sProtocol)
						|| StandInDialogs.ShowMessage(l_sProtocol + " exists. Replace it?", STR_CAPTION, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						File.Copy(l_objEntry.File, l_sProtocol, true);
					}
					l_objEntry.File = l_sProtocol;
				}
			}
			WriteStack(l_sTarget, l_objEntries);
			ShowStack(l_sTarget, l_objEntries);
			p_sFileName = StackName;
			return 0;
		}

		/// <summary>
		/// Writes the stack under a name the user picks, with copies of its protocol files beside
		/// it, so the exported stack holds all it needs.
		/// </summary>
		public int Export()
		{
			if (m_sStackPath == null)
			{
				return 1;
			}
			string l_sTarget = StandInDialogs.AskSaveFile("Export Stack", STR_STACK_FILTER, null, StackName);
			if (l_sTarget == null)
			{
				return 1;
			}
			string l_sFolder = Path.GetDirectoryName(Path.GetFullPath(l_sTarget));
			List<StackEntry> l_objEntries = new List<StackEntry>();
			foreach (StackEntry l_objEntry in Entries)
			{
				string l_sProtocol = Path.Combine(l_sFolder, Path.GetFileName(l_objEntry.File));
				if (File.Exists(l_objEntry.File) && l_sProtocol != l_objEntry.File)
				{
					File.Copy(l_objEntry.File, l_sProtocol, true);
				}
				l_objEntries.Add(new StackEntry(l_sProtocol, l_objEntry.Setup));
			}
			WriteStack(l_sTarget, l_objEntries);
			return 0;
		}

		/// <summary>
		/// 1 when a stack is open.
		/// </summary>
		public int IsFileOpen()
		{
			return (m_sStackPath == null) ? 0 : 1;
		}

		/// <summary>
		/// 0 when the open stack's file is read-only.
		/// </summary>
		public int IsStackWritable()
		{
			if (m_sStackPath == null || !File.Exists(m_sStackPath))
			{
				return 1;
			}
			return new FileInfo(m_sStackPath).IsReadOnly ? 0 : 1;
		}

		/// <summary>
		/// Shows the properties of the open stack.
		/// </summary>
		public int DisplayProperties()
		{
			if (m_sStackPath == null)
			{
				StandInDialogs.ShowMessage("No stack is open.", "Stack Properties", MessageBoxButtons.OK);
				return 1;
			}
			StringBuilder l_objText = new StringBuilder();
			l_objText.Append("Stack: ").Append(m_sStackPath).Append(Environment.NewLine);
			l_objText.Append("Protocols: ").Append(m_cProtocols.Items.Count).Append(Environment.NewLine);
			foreach (StackEntry l_objEntry in Entries)
			{
				l_objText.Append("    ").Append(l_objEntry.Name).Append(Environment.NewLine);
			}
			l_objText.Append("Read only: ").Append((IsStackWritable() == 0) ? "yes" : "no").Append(Environment.NewLine);
			l_objText.Append("Modified: ").Append(m_bModified ? "yes" : "no");
			StandInDialogs.ShowMessage(l_objText.ToString(), "Stack Properties", MessageBoxButtons.OK);
			return 0;
		}

		#endregion

		#region Protocols of the stack

		/// <summary>
		/// Adds a protocol file the user picks above the selected protocol (on top when none is).
		/// </summary>
		public int AddNewProtocol()
		{
			if (m_sStackPath == null)
			{
				return 1;
			}
			string l_sFile = StandInDialogs.AskOpenFile("Add Protocol", STR_PROTOCOL_FILTER, InstallPaths.ProtocolsPath);
			if (l_sFile == null)
			{
				return 1;
			}
			int l_nIndex = (m_cProtocols.SelectedItems.Count == 0) ? m_cProtocols.Items.Count : m_cProtocols.SelectedItems[0].Index + 1;
			ListViewItem l_objItem = NewItem(new StackEntry(Path.GetFullPath(l_sFile), ""));
			m_cProtocols.Items.Insert(l_nIndex, l_objItem);
			SetModified(true);
			SelectItem(l_objItem);
			return 0;
		}

		public int RemoveProtocol()
		{
			if (m_cProtocols.SelectedItems.Count == 0)
			{
				return 1;
			}
			int l_nIndex = m_cProtocols.SelectedItems[0].Index;
			m_cProtocols.Items.RemoveAt(l_nIndex);
			SetModified(true);
			SelectAt(l_nIndex);
			return 0;
		}

		/// <summary>
		/// Puts a protocol file the user picks in the place of the selected protocol.
		/// </summary>
		public int ReplaceProtocol()
		{
			if (m_cProtocols.SelectedItems.Count == 0)
			{
				return 1;
			}
			string l_sFile = StandInDialogs.AskOpenFile("Replace Protocol", STR_PROTOCOL_FILTER, InstallPaths.ProtocolsPath);
			if (l_sFile == null)
			{
				return 1;
			}
			ListViewItem l_objItem = m_cProtocols.SelectedItems[0];
			((StackEntry)l_objItem.Tag).File = Path.GetFullPath(l_sFile);
			ShowEntry(l_objItem);
			SetModified(true);
			RaiseProtocolSelect();
			return 0;
		}

		/// <summary>
		/// Edits the setup text of the selected protocol.
		/// </summary>
		public int ProtocolSetup()
		{
			StackEntry l_objEntry = SelectedEntry;
			if (l_objEntry == null)
			{
				return 1;
			}
			PromptForm l_cPrompt = new PromptForm("Protocol Setup", "Setup of " + l_objEntry.Name + ":", l_objEntry.Setup);
			using (l_cPrompt)
			{
				if (StandInDialogs.ShowForm(l_cPrompt) != DialogResult.OK)
				{
					return 1;
				}
				if (l_cPrompt.Answer != l_objEntry.Setup)
				{
					l_objEntry.Setup = l_cPrompt.Answer.Replace('\t', ' ');
					ShowEntry(m_cProtocols.SelectedItems[0]);
					SetModified(true);
					RaiseProtocolSelect();
				}
			}
			return 0;
		}

		/// <summary>
		/// Lets the user order the protocols: each is carried by the one before it.
		/// </summary>
		public int DefineRelations()
		{
			if (m_sStackPath == null)
			{
				return 1;
			}
			List<StackEntry> l_objEntries = Entries;
			StackEntry l_objSelected = SelectedEntry;
			RelationsForm l_cRelations = new RelationsForm(l_objEntries);
			using (l_cRelations)
			{
				if (StandInDialogs.ShowForm(l_cRelations) != DialogResult.OK)
				{
					return 1;
				}
				List<StackEntry> l_objOrder = l_cRelations.Order;
				for (int i = 0; i < l_objOrder.Count; i++)
				{
					if (l_objOrder[i] != l_objEntries[i])
					{
						m_cProtocols.Items.Clear();
						foreach (StackEntry l_objEntry in l_objOrder)
						{
							m_cProtocols.Items.Add(NewItem(l_objEntry));
						}
						SetModified(true);
						SelectAt(l_objOrder.IndexOf(l_objSelected));
						break;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Selects the protocol whose name the user gives.
		/// </summary>
		public int GotoProtocol()
		{
			if (m_sStackPath == null)
			{
				return 1;
			}
			PromptForm l_cPrompt = new PromptForm("Go To Protocol", "Protocol:", "");
			using (l_cPrompt)
			{
				if (StandInDialogs.ShowForm(l_cPrompt) != DialogResult.OK)
				{
					return 1;
				}
				foreach (ListViewItem l_objItem in m_cProtocols.Items)
				{
					if (string.Equals(((StackEntry)l_objItem.Tag).Name, l_cPrompt.Answer.Trim(), StringComparison.CurrentCultureIgnoreCase))
					{
						SelectItem(l_objItem);
						return 0;
					}
				}
				StandInDialogs.ShowMessage("The stack holds no protocol " + l_cPrompt.Answer + ".", "Go To Protocol", MessageBoxButtons.OK);
				return 1;
			}
		}

		/// <summary>
		/// Orders the protocols of a stack, bottom first.
		/// </summary>
		private class RelationsForm : Form
		{
			private ListBox m_cList;
			private List<StackEntry> m_objOrder;

			public RelationsForm(List<StackEntry> p_objEntries)
			{
				m_objOrder = new List<StackEntry>(p_objEntries);

				Text = "Define Relations";
				FormBorderStyle = FormBorderStyle.FixedDialog;
				MinimizeBox = false;
				MaximizeBox = false;
				ShowInTaskbar = false;
				StartPosition = FormStartPosition.CenterScreen;
				ClientSize = new Size(320, 220);

				Label l_cPrompt = new Label();
				l_cPrompt.Text = "Each protocol is carried by the one above it in the list:";
				l_cPrompt.Location = new Point(12, 8);
				l_cPrompt.Size = new Size(300, 16);
				m_cList = new ListBox();
				m_cList.Location = new Point(12, 28);
				m_cList.Size = new Size(210, 180);
				Button l_cUp = NewButton("Up", 28);
				Button l_cDown = NewButton("Down", 58);
				Button l_cOk = NewButton("OK", 150);
				Button l_cCancel = NewButton("Cancel", 180);
				l_cUp.Click += delegate { MoveSelected(-1); };
				l_cDown.Click += delegate { MoveSelected(1); };
				l_cOk.DialogResult = DialogResult.OK;
				l_cCancel.DialogResult = DialogResult.Cancel;
				AcceptButton = l_cOk;
				CancelButton = l_cCancel;
				Controls.Add(l_cPrompt);
				Controls.Add(m_cList);
				ShowOrder(0);
			}

			private Button NewButton(string p_sText, int p_nTop)
			{
				Button l_cButton = new Button();
				l_cButton.Text = p_sText;
				l_cButton.Location = new Point(234, p_nTop);
				Controls.Add(l_cButton);
				return l_cButton;
			}

			private void ShowOrder(int p_nSelected)
			{
				m_cList.Items.Clear();
				foreach (StackEntry l_objEntry in m_objOrder)
				{
					m_cList.Items.Add(l_objEntry.Name);
				}
				if (p_nSelected < m_cList.Items.Count)
				{
					m_cList.SelectedIndex = p_nSelected;
				}
			}

			/// <summary>
			/// Moves the selected protocol up (-1) or down (1).
			/// </summary>
			public void MoveSelected(int p_nStep)
			{
				int l_nIndex = m_cList.SelectedIndex;
				int l_nTarget = l_nIndex + p_nStep;
				if (l_nIndex < 0 || l_nTarget < 0 || l_nTarget >= m_objOrder.Count)
				{
					return;
				}
				StackEntry l_objEntry = m_objOrder[l_nIndex];
				m_objOrder.RemoveAt(l_nIndex);
				m_objOrder.Insert(l_nTarget, l_objEntry);
				ShowOrder(l_nTarget);
			}

			public List<StackEntry> Order
			{
				get { return m_objOrder; }
			}
		}

		#endregion

		#region Events

		private void m_cProtocols_SelectedIndexChanged(object sender, EventArgs e)
		{
			RaiseProtocolSelect();
		}

		private void m_cProtocols_DoubleClick(object sender, EventArgs e)
		{
			StackEntry l_objEntry = SelectedEntry;
			if (l_objEntry != null && m_objEvents != null)
			{
				m_objEvents.OnProtocolDblClk(l_objEntry.File);
			}
		}

		private void m_cProtocols_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && m_objEvents != null)
			{
				m_objEvents.OnStackEditRDown(StackName);
			}
		}

		private void m_cProtocols_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1 && m_objEvents != null)
			{
				m_objEvents.OnShowHelp(StandInDialogs.WindowHelpID(this));
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_cProtocols.Focus();
		}

		#endregion

		#region Not called by the plug-ins

		public int DeleteProtocol()
		{
			throw new NotSupportedException("DeleteProtocol is not called by the plug-ins");
		}

		public void AboutBox()
		{
			throw new NotSupportedException("AboutBox is not called by the plug-ins");
		}

		#endregion
	}
}
