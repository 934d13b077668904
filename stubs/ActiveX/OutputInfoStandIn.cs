// Stands in for the vendor's native OutputInfo ActiveX control (OUTPUTINFOLib, CLSID
// 1510B4E1-9387-45B3-8E7E-CE5859722813): the compilation result pane. It shows the log the
// protocol compiler wrote (<ProtocolsPath>~psdlc~Output.log) and raises OnErrorSelect with the
// file and line of an error line the user picks (double click or Enter).
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxStandIn
{
	/// <summary>
	/// The compilation result pane.
	/// </summary>
	public class OutputInfoStandIn : TextViewStandIn, OUTPUTINFOLib._DOutputInfo
	{
		/// <summary>
		/// An error line of the compiler log: "file(line): error: text".
		/// </summary>
		private static readonly Regex m_objErrorLine = new Regex(@"^(?<file>.+)\((?<line>\d+)\): error:");

		private OUTPUTINFOLib._DOutputInfoEvents m_objEvents;

		public OutputInfoStandIn(OUTPUTINFOLib._DOutputInfoEvents p_objEvents)
		{
			m_objEvents = p_objEvents;
			m_cText.DoubleClick += new EventHandler(m_cText_DoubleClick);
			m_cText.KeyDown += new KeyEventHandler(m_cText_KeyDown);
		}

		/// <summary>
		/// Shows the compiler log of p_sFilePathName; read at once, since the caller deletes it
		/// afterwards. 1 when there is no log.
		/// </summary>
		public int UpdateCompilationResult(string p_sFilePathName)
		{
			string l_sLogPath = InstallPaths.CompilerLogPath;

			if (l_sLogPath == null || !File.Exists(l_sLogPath))
			{
				SetText("No compilation result for " + p_sFilePathName + ".");
				return 1;
			}
			SetText(File.ReadAllText(l_sLogPath));
			return 0;
		}

		/// <summary>
		/// Raises OnErrorSelect when the line holding the caret is an error line.
		/// </summary>
		private void SelectError()
		{
			string l_sText = m_cText.Text;
			int l_nLine = l_sText.Substring(0, Math.Min(m_cText.SelectionStart, l_sText.Length)).Split('\n').Length - 1;
			string[] l_sLines = l_sText.Replace("\r\n", "\n").Split('\n');

			if (l_nLine < 0 || l_nLine >= l_sLines.Length)
			{
				return;
			}
			Match l_objMatch = m_objErrorLine.Match(l_sLines[l_nLine]);
			if (l_objMatch.Success && m_objEvents != null)
			{
				m_objEvents.OnErrorSelect(l_objMatch.Groups["file"].Value, int.Parse(l_objMatch.Groups["line"].Value));
			}
		}

		private void m_cText_DoubleClick(object sender, EventArgs e)
		{
			SelectError();
		}

		private void m_cText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				SelectError();
			}
		}
	}
}
