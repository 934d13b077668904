using System;
using System.Drawing;
using System.Windows.Forms;

using CommLib.Utils;

using BusScope.Enums;

namespace BusScope.Forms
{
	/// <summary>
	/// A text box holding one time or voltage with its unit, for example "-10.000 ns" or "1.5V".
	/// When the entry is left or Enter is pressed it is checked: with ValidationRequired an entry
	/// that is no number or lies outside Minimum..Maximum is replaced by PreviousData; with
	/// CheckNearest an accepted value is moved to the nearest Resolution step counted from
	/// Minimum. IntermediateCheck checks the text while it is typed as well and shows an entry
	/// out of range in red until it is corrected or left.
	/// </summary>
	public class BsTextBox : TextBox
	{
		#region Members

		private decimal		m_nMinimum = 0;
		private decimal		m_nMaximum = 0;
		private decimal		m_nResolution = 0;
		private string		m_sPreviousData = "";
		private bool		m_bCheckNearest = false;
		private bool		m_bValidationRequired = false;
		private bool		m_bIntermediateCheck = false;
		private ToolBarType	m_eControlType = ToolBarType.TIME;
		private Color		m_objForeColor;

		#endregion

		#region Constructors

		public BsTextBox()
		{
			m_objForeColor = ForeColor;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The value of the text in pico units; an entry that is no number gives the value of
		/// PreviousData, or 0 when that is no number either.
		/// </summary>
		public decimal DecimalActualValue
		{
			get
			{
				decimal nValue = 0;
				if (!BsMinMaxUpDownControl.GetValue(Text, ref nValue))
				{
					BsMinMaxUpDownControl.GetValue(m_sPreviousData, ref nValue);
				}
				return nValue;
			}
		}

		public decimal Minimum
		{
			set { m_nMinimum = value; }
		}

		public decimal Maximum
		{
			set { m_nMaximum = value; }
		}

		public decimal Resolution
		{
			set { m_nResolution = value; }
		}

		/// <summary>
		/// The last accepted text, put back when an entry is refused
		/// </summary>
		public string PreviousData
		{
			set { m_sPreviousData = value; }
		}

		public bool CheckNearest
		{
			set { m_bCheckNearest = value; }
		}

		public bool ValidationRequired
		{
			set { m_bValidationRequired = value; }
		}

		public bool IntermediateCheck
		{
			set { m_bIntermediateCheck = value; }
		}

		/// <summary>
		/// TIME shows the unit "s", VOLT the unit "V"
		/// </summary>
		public ToolBarType ControlType
		{
			set { m_eControlType = value; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Accepts the entry, rounded to the nearest step when asked, or puts back the previous
		/// one.
		/// </summary>
		private void ValidateText()
		{
			decimal nValue = 0;

			ForeColor = m_objForeColor;
			if (!BsMinMaxUpDownControl.GetValue(Text, ref nValue) ||
				(m_bValidationRequired && (nValue < m_nMinimum || nValue > m_nMaximum)))
			{
				Text = m_sPreviousData;
				return;
			}
			if (m_bCheckNearest && m_nResolution > 0)
			{
				nValue = m_nMinimum + Math.Round((nValue - m_nMinimum) / m_nResolution) * m_nResolution;
				if (m_bValidationRequired && nValue > m_nMaximum)
				{
					nValue -= m_nResolution;
				}
			}
			Text = HelperFunctions.ConvertToDisplayString(nValue) + (m_eControlType == ToolBarType.VOLT ? "V" : "s");
			m_sPreviousData = Text;
		}

		#endregion

		#region Event Handlers

		protected override void OnLeave(EventArgs e)
		{
			ValidateText();
			base.OnLeave(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				ValidateText();
			}
			base.OnKeyDown(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			decimal nValue = 0;
			if (m_bIntermediateCheck && Focused)
			{
				if (BsMinMaxUpDownControl.GetValue(Text, ref nValue) && nValue >= m_nMinimum && nValue <= m_nMaximum)
				{
					ForeColor = m_objForeColor;
				}
				else
				{
					ForeColor = Color.Red;
				}
			}
			base.OnTextChanged(e);
		}

		#endregion
	}
}
