using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommLib;
using CommLib.Utils;
using CommLib.Model;
using GraphWindow.Forms;

namespace GraphWindow.Controls
{
    /// <summary>
	/// This class raises events on up and down button clicks.
	/// Also to validate the user inputs.
	/// Note: Called as DomainUpDown in Designer, so do not remove this class.
	/// </summary>
	public class GwDomainUpDown : System.Windows.Forms.DomainUpDown
	{		
		
		public double   m_cGwDomainvalue = 0.0;
		public bool m_bDeltaDomain = false;
		
		public event EventHandler OnValueChanged = null;
		public event EventHandler OnUpButtonClick = null;
		public event EventHandler OnDownButtonClick = null;
		public bool m_bTimeStamp = false;
		public bool m_bSampleEndorTrig = false;
		string m_sValidString = "";
		private GwGraphWindowForm m_objGwGraphWindowForm = null;

		public bool m_bUpDown = false;

		public GwDomainUpDown()
		{	
			Text = m_cGwDomainvalue.ToString();	
		}
		
		// Overridden events : OnKeyPress, OnUp & OnDown
		// since, this control needs to behave differently.
		
		public bool IsTimeStamp 
		{
			get
			{
				return m_bTimeStamp;
			}
			set
			{
				m_bTimeStamp = value;
			}
		}

		public bool SampleEndorTrigger 
		{
			get
			{
				return m_bSampleEndorTrig;
			}
			set
			{
				m_bSampleEndorTrig = value;
			}
		}
		public double DomainValue
		{
			get
			{
				// An empty or blank box (or a lone minus sign outside time-stamp mode) is rewritten
				// to "0" here, so reading the value also changes the displayed text.
				if (Text.Trim() == String.Empty || (IsTimeStamp == false && Text.Trim() == "-"))
					Text = "0";
				// The two conditions together reduce to IsTimeStamp being false, so DeltaDomain
				// does not affect which parse is used.
				if ((m_bDeltaDomain == false && IsTimeStamp == false) ||
					(m_bDeltaDomain == true && IsTimeStamp == false))
				{
					return Convert.ToDouble(Text);
				}
				else
					return (double)HelperFunctions.ConvertStringToDecimal(Text);		
			}
			set
			{
				m_cGwDomainvalue = value;
			
				// Plain doubles are shown as-is; time stamps get a unit-scaled display string with
				// an "s" suffix appended.
				if ((m_bDeltaDomain == false && IsTimeStamp == false) ||
					(m_bDeltaDomain == true && IsTimeStamp == false))
					Text = m_cGwDomainvalue.ToString();
				else
					Text = HelperFunctions.ConvertToDisplayString(
						(decimal)m_cGwDomainvalue) + "s";
			}
		}
		public GwGraphWindowForm MainForm 
		{
			set
			{
				m_objGwGraphWindowForm = value;
			}
		}
		
		public bool DeltaDomain
		{
			get 
			{ 
				return m_bDeltaDomain;
			}
			set
			{
				m_bDeltaDomain = value;
			}
		}
		/// <summary>
		/// The base class never changes the text here; listeners on OnValueChanged and
		/// OnUpButtonClick do the stepping, and OnValueChanged always fires first.
		/// </summary>
		public override void UpButton()
		{
			if (OnValueChanged != null)
			{
				OnValueChanged(this, new EventArgs());
			}
			if (OnUpButtonClick != null)
			{
				OnUpButtonClick(this, new EventArgs());
			}
		}
		
		public override void DownButton()
		{
			if (OnValueChanged != null)
			{
				OnValueChanged(this, new EventArgs());
			}
			if (OnDownButtonClick != null)
			{
				OnDownButtonClick(this, new EventArgs());
			}
		}
	
		/// <summary>
		/// Enter is taken in KeyDown; its key press is dropped, as Mono's DomainUpDown would type
		/// it into the box in place of the value.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter)
				e.SuppressKeyPress = true;
		}

		/// <summary>
		/// Handled is set true for valid keys, which suppresses them; digits, space and control
		/// keys stay unhandled and reach the box.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (IsKeyEnteredValid(e.KeyChar) == false) 
				e.Handled = false;
			else // if valid...
				e.Handled = true;

			// In time-stamp mode the unit letters and a first '-' or '.' are let through again
			// after the filter above.
			if (IsTimeStamp == true)
			{
				if (e.KeyChar == 'n' ||
					e.KeyChar == 'm' ||
					e.KeyChar == 'p' ||
					e.KeyChar == 's' ||
					e.KeyChar == 'u' ||
					GetSecondInstance(e.KeyChar, '-') ||
					GetSecondInstance(e.KeyChar, '.'))
					e.Handled = false;
			}
			if (SampleEndorTrigger == true)
			{
				if (GetSecondInstance(e.KeyChar, '-')) e.Handled = false;
			}
		}
		/// <summary>
		/// Keeps the leading digits in m_sValidString; a non-digit in first place leaves it as "0"
		/// and returns false.
		/// </summary>
		private bool IsValidText(string p_nText)
		{
			string name = "";
			char ch = ' ';
			int len = 0;
			RemoveGaps(ref p_nText);
			name = p_nText;
			len = name.Length;

			m_sValidString = "";
			for (int iCnt = 0; iCnt < len; iCnt++)
			{
				ch = name[iCnt];
				if (ch >= '0' && ch <= '9')
					m_sValidString += ch.ToString();
				else
				{
					if (iCnt == 0)
						m_sValidString = "0";
					return false; 
				}
			}
			return true;
		}

		private void RemoveGaps(ref string p_sText)
		{
			string name = p_sText;
			string sNoGaps = "";
			char ch = ' ';
			for (int iCnt = 0; iCnt < name.Length; iCnt++)
			{
				ch = name[iCnt];
				// get rid of spaces
				if (ch != ' ')
					sNoGaps += ch.ToString();
			}
			p_sText = sNoGaps;
		}

		/// <summary>
		/// Normalizes a time string to a number followed
		/// by a valid time unit.
		/// </summary>

		private void TestTime(ref string strTime)
		{
			int	n = 0; // n = place in string...
			char c;
			string strUnit = "";
			string strNum = "";
			
			for (n = 0; n < strTime.Length; n++)
			{
				c = strTime[n];
				if (c < '0' || c > '9') break;
				strNum += c;
			}

			strUnit = strTime.Substring(n, strTime.Length - n);

			if (strUnit.StartsWith("p") == true)
				strUnit = "ps";
			else	if (strUnit.StartsWith("n") == true)
				strUnit = "ns";
			else	if (strUnit.StartsWith("u") == true)
				strUnit = "us";
			else	if (strUnit.StartsWith("m") == true)
				strUnit = "ms";
			else	if (strUnit.StartsWith("s") == true)
				strUnit = "s";
			else	if (strUnit.StartsWith("") == true)
				strUnit = "s";
			else
				strUnit = "";
			if (strNum == "")
				strNum = "0";
			strTime = strNum + strUnit;
		}

		/// <summary>
		/// Returns true only when the key is the given character and the text does not already
		/// contain it, allowing one instance.
		/// </summary>
		private bool GetSecondInstance(char p_nChar, char p_nCheckFor)
		{
			string name = Text;
			int nIndex = 0;

			nIndex = name.IndexOf(p_nCheckFor);
			if (p_nChar == p_nCheckFor)
			{
				if (nIndex == -1)
					return true;
				else if (nIndex == 0)
					return false;
			}
			return false;
		}
		/// <summary>
		/// Accepts printable ASCII except digits and space: 33 to 47 are punctuation, 58 to 126 are
		/// letters and symbols.
		/// </summary>
		private bool IsKeyEnteredValid(char p_nChar)
		{
			int nConChar = p_nChar;
			// check for valid chars
			if ((nConChar >= 58 && nConChar <= 126) ||
				(nConChar >= 33 && nConChar <= 47))
				return true;
						
			return false;
		}
	}
}
