// Test helper: a Protocol Designer opened through Pde.Initialize on the host stand-in, over
// a folder of stack and protocol files made for the test. The stand-ins' dialogs are answered from
// queues, as the user would answer them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AxStandIn;
using Microsoft.Win32;
using PDE.Forms;
using Xunit;
using TlaHost;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDE.Tests
{
	public class PdeSession : IDisposable
	{
		public const string UDP_TEXT = "protocol UDP {\n    field src[16];\n    field dst[16;\n    field name = \"open;\n}\n";
		private const string STR_INSTALL_KEY = "SOFTWARE\\Zalrotor\\TLA700";

		public string Folder;
		public string ProtocolsPath;
		public string StacksPath;
		public HelpSupport Support = new HelpSupport(new TlaSystem(null));
		public Pde PlugIn;
		public PdeMainForm Form;

		/// <summary>Answers to the file dialogs, in turn; a dialog with no answer is cancelled.</summary>
		public Queue<string> Files = new Queue<string>();
		/// <summary>Answers to the prompt dialogs, in turn.</summary>
		public Queue<string> Prompts = new Queue<string>();
		/// <summary>The font chosen in a font dialog; without one it is cancelled.</summary>
		public Font FontAnswer;
		/// <summary>The messages shown, each answered with Answer.</summary>
		public List<string> Messages = new List<string>();
		public DialogResult Answer = DialogResult.Yes;

		private object m_objOldProtocolsPath;
		private object m_objOldStacksPath;

		/// <summary>
		/// The tests keep their installation values in a registry of their own, apart from the test
		/// projects running beside them; Mono reads this folder at the first registry access.
		/// </summary>
		static PdeSession()
		{
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"));
		}

		public PdeSession()
		{
			Folder = Path.Combine(Path.GetTempPath(), "pde-" + Guid.NewGuid().ToString("N"));
			ProtocolsPath = Path.Combine(Folder, "Protocols") + Path.DirectorySeparatorChar;
			StacksPath = Path.Combine(Folder, "Stacks") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(ProtocolsPath);
			Directory.CreateDirectory(StacksPath);
			File.WriteAllText(ProtocolsPath + "eth.tpa", "protocol Ethernet {\n    field type[16];\n}\n");
			File.WriteAllText(ProtocolsPath + "ipv4.tpa", "protocol IPv4 {\n    field length[16];\n}\n");
			File.WriteAllText(ProtocolsPath + "udp.tpa", UDP_TEXT);
			File.WriteAllText(StacksPath + "net.stk", "../Protocols/eth.tpa\n../Protocols/ipv4.tpa\tversion=4\n");

			using (RegistryKey l_objKey = Registry.LocalMachine.CreateSubKey(STR_INSTALL_KEY))
			{
				m_objOldProtocolsPath = l_objKey.GetValue("ProtocolsPath");
				m_objOldStacksPath = l_objKey.GetValue("StacksPath");
				l_objKey.SetValue("ProtocolsPath", ProtocolsPath);
				l_objKey.SetValue("StacksPath", StacksPath);
			}

			StandInDialogs.ShowCommon = AnswerCommon;
			StandInDialogs.ShowForm = AnswerPrompt;
			StandInDialogs.ShowMessage = AnswerMessage;

			PlugIn = new Pde();
			PlugIn.Initialize(Support, true);
			Form = (PdeMainForm)PlugIn.PrimaryForm;
			Pump();
		}

		private DialogResult AnswerCommon(CommonDialog p_cDialog)
		{
			FontDialog l_cFont = p_cDialog as FontDialog;
			if (l_cFont != null && FontAnswer != null)
			{
				l_cFont.Font = FontAnswer;
				return DialogResult.OK;
			}
			FileDialog l_cFile = p_cDialog as FileDialog;
			if (l_cFile == null || Files.Count == 0)
			{
				return DialogResult.Cancel;
			}
			l_cFile.FileName = Files.Dequeue();
			return DialogResult.OK;
		}

		private DialogResult AnswerPrompt(Form p_cForm)
		{
			PromptForm l_cPrompt = p_cForm as PromptForm;
			if (l_cPrompt == null || Prompts.Count == 0)
			{
				return DialogResult.Cancel;
			}
			string[] l_sAnswers = Prompts.Dequeue().Split('\n');
			l_cPrompt.Answer = l_sAnswers[0];
			if (l_sAnswers.Length > 1)
			{
				l_cPrompt.SecondAnswer = l_sAnswers[1];
			}
			return DialogResult.OK;
		}

		private DialogResult AnswerMessage(string p_sText, string p_sCaption, MessageBoxButtons p_eButtons)
		{
			Messages.Add(p_sText);
			return Answer;
		}

		/// <summary>
		/// Puts a registry value back as it was before the session: p_objOld, or none.
		/// </summary>
		private static void PutBack(RegistryKey p_objKey, string p_sName, object p_objOld)
		{
			if (p_objOld == null)
			{
				p_objKey.DeleteValue(p_sName, false);
			}
			else
			{
				p_objKey.SetValue(p_sName, p_objOld);
			}
		}

		public static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
			}
		}

		/// <summary>Runs a handler of the main form (a menu item or toolbar click).</summary>
		public void Click(string p_sHandler)
		{
			Invoke(Form, p_sHandler, null, EventArgs.Empty);
		}

		/// <summary>Runs a handler of the main form whose file dialog is answered with p_sFile.</summary>
		public void Click(string p_sHandler, string p_sFile)
		{
			Files.Enqueue(p_sFile);
			Click(p_sHandler);
		}

		/// <summary>Runs a non-public method of an object, then lets the window catch up.</summary>
		public static void Invoke(object p_objTarget, string p_sMethod, params object[] p_objArgs)
		{
			MethodInfo l_objMethod = p_objTarget.GetType().GetMethod(p_sMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (l_objMethod == null)
			{
				l_objMethod = typeof(Control).GetMethod(p_sMethod, BindingFlags.Instance | BindingFlags.NonPublic);
			}
			l_objMethod.Invoke(p_objTarget, p_objArgs);
			Pump();
		}

		public MenuItem Menu(string p_sField)
		{
			return (MenuItem)typeof(PdeMainForm).GetField(p_sField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
		}

		public static T Find<T>(Control p_cRoot, string p_sName = null) where T : Control
		{
			foreach (Control l_cChild in p_cRoot.Controls)
			{
				if (l_cChild is T && (p_sName == null || l_cChild.Name == p_sName))
				{
					return (T)l_cChild;
				}
				T l_cFound = Find<T>(l_cChild, p_sName);
				if (l_cFound != null)
				{
					return l_cFound;
				}
			}
			return null;
		}

		public string StackTitle
		{
			get { return Find<Label>(Form, "PdeStackEditorTitle").Text; }
		}

		public ListView StackList
		{
			get { return Find<ListView>(Find<AxSTACKEDITLib.AxStackEdit>(Form)); }
		}

		/// <summary>The text of the protocol shown in the editor.</summary>
		public TextBox Editor
		{
			get { return (TextBox)Find<TabControl>(Find<AxPROTOCOLEDITLib.AxProtocolEdit>(Form)).SelectedTab.Controls[0]; }
		}

		public int EditorTabs
		{
			get { return Find<TabControl>(Find<AxPROTOCOLEDITLib.AxProtocolEdit>(Form)).TabCount; }
		}

		public TextBox InfoText
		{
			get { return Find<TextBox>(Find<AxPROTOCOLINFOLib.AxProtocolInfo>(Form)); }
		}

		public TextBox OutputText
		{
			get { return Find<TextBox>(Find<AxOUTPUTINFOLib.AxOutputInfo>(Form)); }
		}

		/// <summary>Selects a protocol of the stack, as a click on it does.</summary>
		public void SelectProtocol(int p_nIndex)
		{
			StackList.Items[p_nIndex].Selected = true;
			Pump();
		}

		/// <summary>Moves the focus into a control, as a click into it does.</summary>
		public static void FocusOn(Control p_cControl)
		{
			p_cControl.Focus();
			Pump();
		}

		public void Dispose()
		{
			if (Form != null && !Form.IsDisposed)
			{
				// Closing asks to save what changed; the test's files are dropped.
				Answer = DialogResult.No;
				Form.Close();
				Pump();
			}
			using (RegistryKey l_objKey = Registry.LocalMachine.CreateSubKey(STR_INSTALL_KEY))
			{
				PutBack(l_objKey, "ProtocolsPath", m_objOldProtocolsPath);
				PutBack(l_objKey, "StacksPath", m_objOldStacksPath);
				l_objKey.Flush();
			}
			StandInDialogs.ShowCommon = p_cDialog => p_cDialog.ShowDialog();
			StandInDialogs.ShowForm = p_cForm => p_cForm.ShowDialog();
			StandInDialogs.ShowMessage = (p_sText, p_sCaption, p_eButtons) => MessageBox.Show(p_sText, p_sCaption, p_eButtons);
			foreach (string l_sFile in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
			{
				File.SetAttributes(l_sFile, FileAttributes.Normal);
			}
			Directory.Delete(Folder, true);
		}
	}

	/// <summary>The host's support that keeps the help topic it was asked to show.</summary>
	public class HelpSupport : PlugInSupport
	{
		public int LastHelpTopic = -1;

		public HelpSupport(TlaSystem p_objSystem) : base(p_objSystem)
		{
		}

		public override void ShowHelpTopic(int p_nTopicId, string p_sHelpFile)
		{
			LastHelpTopic = p_nTopicId;
		}
	}
}
