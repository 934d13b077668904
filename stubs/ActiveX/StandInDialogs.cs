// Part of the stand-ins for the vendor's native controls: the dialogs the native stack editor and
// protocol editor show (file choice, find, replace, font, questions). They are shown through
// StandInDialogs, so a test can answer them in the user's place.
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace AxStandIn
{
	/// <summary>
	/// Shows the stand-ins' dialogs; by default modally, to the user.
	/// </summary>
	public static class StandInDialogs
	{
		/// <summary>
		/// Shows a file or font dialog.
		/// </summary>
		public static Func<CommonDialog, DialogResult> ShowCommon = p_cDialog => p_cDialog.ShowDialog();

		/// <summary>
		/// Shows one of the stand-ins' own dialog forms.
		/// </summary>
		public static Func<Form, DialogResult> ShowForm = p_cForm => p_cForm.ShowDialog();

		/// <summary>
		/// Shows a message: text, caption, buttons.
		/// </summary>
		public static Func<string, string, MessageBoxButtons, DialogResult> ShowMessage = (p_sText, p_sCaption, p_eButtons) => MessageBox.Show(p_sText, p_sCaption, p_eButtons);

		/// <summary>
		/// The help topic of the window a control sits in (what F1 in the control asks for); 0
		/// outside a host window.
		/// </summary>
		public static int WindowHelpID(Control p_cControl)
		{
			TlaForm l_cForm = p_cControl.FindForm() as TlaForm;
			return (l_cForm == null) ? 0 : l_cForm.HelpID;
		}

		/// <summary>
		/// Asks whether to save p_sName before it is closed: Yes, No or Cancel.
		/// </summary>
		public static DialogResult AskSaveChanges(string p_sName, string p_sCaption)
		{
			return ShowMessage("Save the changes to " + p_sName + "?", p_sCaption, MessageBoxButtons.YesNoCancel);
		}

		/// <summary>
		/// Asks for a file to open; null when the user cancels.
		/// </summary>
		public static string AskOpenFile(string p_sTitle, string p_sFilter, string p_sFolder)
		{
			using (OpenFileDialog l_cDialog = new OpenFileDialog())
			{
				l_cDialog.Title = p_sTitle;
				l_cDialog.Filter = p_sFilter;
				l_cDialog.InitialDirectory = p_sFolder;
				l_cDialog.CheckFileExists = true;
				return (ShowCommon(l_cDialog) == DialogResult.OK) ? l_cDialog.FileName : null;
			}
		}

		/// <summary>
		/// Asks for a file to write; null when the user cancels.
		/// </summary>
		public static string AskSaveFile(string p_sTitle, string p_sFilter, string p_sFolder, string p_sFileName)
		{
			using (SaveFileDialog l_cDialog = new SaveFileDialog())
			{
				l_cDialog.Title = p_sTitle;
				l_cDialog.Filter = p_sFilter;
				l_cDialog.InitialDirectory = p_sFolder;
				l_cDialog.FileName = p_sFileName;
				return (ShowCommon(l_cDialog) == DialogResult.OK) ? l_cDialog.FileName : null;
			}
		}
	}

	/// <summary>
	/// A small dialog asking for one or two lines of text (find, replace, go to, setup).
	/// </summary>
	public class PromptForm : Form
	{
		private TextBox m_cAnswer;
		private TextBox m_cSecondAnswer = null;

		public PromptForm(string p_sTitle, string p_sPrompt, string p_sAnswer)
			: this(p_sTitle, p_sPrompt, p_sAnswer, null, null)
		{
		}

		public PromptForm(string p_sTitle, string p_sPrompt, string p_sAnswer, string p_sSecondPrompt, string p_sSecondAnswer)
		{
			int l_nTop = 12;

			Text = p_sTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(360, (p_sSecondPrompt == null) ? 84 : 128);

			m_cAnswer = AddLine(p_sPrompt, p_sAnswer, ref l_nTop);
			if (p_sSecondPrompt != null)
			{
				m_cSecondAnswer = AddLine(p_sSecondPrompt, p_sSecondAnswer, ref l_nTop);
			}

			Button l_cOk = new Button();
			l_cOk.Text = "OK";
			l_cOk.DialogResult = DialogResult.OK;
			l_cOk.Location = new Point(192, l_nTop);
			Button l_cCancel = new Button();
			l_cCancel.Text = "Cancel";
			l_cCancel.DialogResult = DialogResult.Cancel;
			l_cCancel.Location = new Point(276, l_nTop);
			Controls.Add(l_cOk);
			Controls.Add(l_cCancel);
			AcceptButton = l_cOk;
			CancelButton = l_cCancel;
		}

		private TextBox AddLine(string p_sPrompt, string p_sAnswer, ref int p_nTop)
		{
			Label l_cPrompt = new Label();
			l_cPrompt.Text = p_sPrompt;
			l_cPrompt.Location = new Point(12, p_nTop + 3);
			l_cPrompt.Size = new Size(96, 16);
			TextBox l_cAnswer = new TextBox();
			l_cAnswer.Text = p_sAnswer;
			l_cAnswer.Location = new Point(112, p_nTop);
			l_cAnswer.Size = new Size(236, 20);
			Controls.Add(l_cPrompt);
			Controls.Add(l_cAnswer);
			p_nTop += 36;
			return l_cAnswer;
		}

		/// <summary>
		/// The text given on the first line.
		/// </summary>
		public string Answer
		{
			get { return m_cAnswer.Text; }
			set { m_cAnswer.Text = value; }
		}

		/// <summary>
		/// The text given on the second line, if the dialog has one.
		/// </summary>
		public string SecondAnswer
		{
			get { return m_cSecondAnswer.Text; }
			set { m_cSecondAnswer.Text = value; }
		}
	}
}
