// Part of the stand-ins for the vendor's native compiler output (OutputInfo) and protocol
// information (ProtocolInfo) controls: the read-only text pane both are, with their Copy,
// Select All, Deselect, Find, Find Next and IsEmpty.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AxStandIn
{
	/// <summary>
	/// A read-only text pane whose text can be selected, copied and searched.
	/// </summary>
	public class TextViewStandIn : UserControl
	{
		protected TextBox m_cText;
		private TextSearch m_objSearch = new TextSearch();

		public TextViewStandIn()
		{
			m_cText = new TextBox();
			m_cText.Multiline = true;
			m_cText.ReadOnly = true;
			m_cText.WordWrap = false;
			m_cText.HideSelection = false;
			m_cText.ScrollBars = ScrollBars.Both;
			m_cText.BackColor = SystemColors.Window;
			m_cText.Font = new Font(FontFamily.GenericMonospace, 8.25F);
			m_cText.Dock = DockStyle.Fill;
			Controls.Add(m_cText);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_cText.Focus();
		}

		/// <summary>
		/// Shows p_sText, one line per line of it.
		/// </summary>
		protected void SetText(string p_sText)
		{
			// Mono fails to repaint a selection that ran over lines the new text lacks: the old
			// selection goes first.
			m_cText.Select(0, 0);
			m_cText.Text = (p_sText == null) ? "" : p_sText.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
			m_cText.Select(0, 0);
		}

		/// <summary>
		/// Copies the selected text to the clipboard; 1 when nothing is selected.
		/// </summary>
		public int CopyText()
		{
			if (m_cText.SelectionLength == 0)
			{
				return 1;
			}
			m_cText.Copy();
			return 0;
		}

		public int SelectAll()
		{
			m_cText.SelectAll();
			return 0;
		}

		public int DeselectAll()
		{
			m_cText.Select(m_cText.SelectionStart, 0);
			return 0;
		}

		public int Find()
		{
			return m_objSearch.Find(m_cText);
		}

		public int FindNext()
		{
			return m_objSearch.FindNext(m_cText);
		}

		/// <summary>
		/// 1 when the pane shows no text, else 0.
		/// </summary>
		public int IsEmpty()
		{
			return (m_cText.TextLength == 0) ? 1 : 0;
		}

		public void AboutBox()
		{
			throw new NotSupportedException("AboutBox is not called by the plug-ins");
		}
	}
}
