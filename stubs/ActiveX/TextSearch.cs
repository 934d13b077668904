// Part of the stand-ins for the vendor's native text controls (protocol editor, compiler output,
// protocol information): their Find and Find Next.
using System;
using System.Windows.Forms;

namespace AxStandIn
{
	/// <summary>
	/// Find and Find Next in a text box, as the native text controls do them: the text asked for
	/// is looked for after the selection, wrapping round to the start, whatever its case.
	/// </summary>
	public class TextSearch
	{
		// The text last looked for, for Find Next
		private string m_sFindText = "";

		public string FindText
		{
			get { return m_sFindText; }
		}

		/// <summary>
		/// Asks for the text to look for and selects its next occurrence. 0 when found.
		/// </summary>
		public int Find(TextBox p_cText)
		{
			PromptForm l_cPrompt = new PromptForm("Find", "Find what:", m_sFindText);
			using (l_cPrompt)
			{
				if (StandInDialogs.ShowForm(l_cPrompt) != DialogResult.OK || l_cPrompt.Answer.Length == 0)
				{
					return 1;
				}
				m_sFindText = l_cPrompt.Answer;
			}
			return FindNext(p_cText);
		}

		/// <summary>
		/// Selects the next occurrence of the text last looked for; asks for it if there is none.
		/// 0 when found.
		/// </summary>
		public int FindNext(TextBox p_cText)
		{
			if (m_sFindText.Length == 0)
			{
				return Find(p_cText);
			}

			int l_nIndex = IndexOf(p_cText.Text, m_sFindText, p_cText.SelectionStart + p_cText.SelectionLength);
			if (l_nIndex < 0)
			{
				StandInDialogs.ShowMessage("Cannot find \"" + m_sFindText + "\".", "Find", MessageBoxButtons.OK);
				return 1;
			}
			p_cText.Select(l_nIndex, m_sFindText.Length);
			p_cText.ScrollToCaret();
			return 0;
		}

		/// <summary>
		/// Where p_sWhat is next found from p_nStart on, wrapping round; -1 when nowhere.
		/// </summary>
		public static int IndexOf(string p_sText, string p_sWhat, int p_nStart)
		{
			int l_nIndex = -1;
			if (p_nStart < p_sText.Length)
			{
				l_nIndex = p_sText.IndexOf(p_sWhat, p_nStart, StringComparison.CurrentCultureIgnoreCase);
			}
			if (l_nIndex < 0)
			{
				l_nIndex = p_sText.IndexOf(p_sWhat, 0, StringComparison.CurrentCultureIgnoreCase);
			}
			return l_nIndex;
		}
	}
}
