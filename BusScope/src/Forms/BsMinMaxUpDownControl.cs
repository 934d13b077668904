using System;
using System.Windows.Forms;

using CommLib.Utils;

using BusScope.Enums;

namespace BusScope.Forms
{
	/// <summary>
	/// An up/down box for a time or voltage of the range toolbars (min, max, offset). The arrows
	/// step the value by Resolution within Minimum..Maximum; a typed value is taken on Enter or
	/// when the box is left, moved to the nearest Resolution step, and refused (PreviousData is
	/// shown again) when it is no number or lies outside the range. Each new value raises
	/// BsMinMaxUpDownChanged.
	/// </summary>
	public class BsMinMaxUpDownControl : DomainUpDown
	{
		#region Events

		public event EventHandler BsMinMaxUpDownChanged = null;

		#endregion

		#region Members

		private decimal		m_nMinimum = 0;
		private decimal		m_nMaximum = 0;
		private decimal		m_nResolution = 0;
		private string		m_sPreviousData = "";
		private ToolBarType	m_eControlType = ToolBarType.TIME;

		#endregion

		#region Constructors

		public BsMinMaxUpDownControl()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The value shown, in pico units; the last accepted one while the text is no number
		/// </summary>
		public decimal DecimalActualValue
		{
			get
			{
				decimal nValue = 0;
				if (!GetValue(Text, ref nValue))
				{
					GetValue(m_sPreviousData, ref nValue);
				}
				return nValue;
			}
		}

		public decimal Minimum
		{
			get { return m_nMinimum; }
			set { m_nMinimum = value; }
		}

		public decimal Maximum
		{
			get { return m_nMaximum; }
			set { m_nMaximum = value; }
		}

		public decimal Resolution
		{
			get { return m_nResolution; }
			set { m_nResolution = value; }
		}

		public string PreviousData
		{
			get { return m_sPreviousData; }
			set { m_sPreviousData = value; }
		}

		/// <summary>
		/// TIME shows the unit "s", VOLT the unit "V"
		/// </summary>
		public ToolBarType ControlType
		{
			get { return m_eControlType; }
			set { m_eControlType = value; }
		}

		/// <summary>
		/// Text set from code is no edit of the user, which is checked when the box is left.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				ChangingText = true;
				base.Text = value;
			}
		}

		#endregion

		#region Public Methods

		public override void UpButton()
		{
			StepValue(m_nResolution);
		}

		public override void DownButton()
		{
			StepValue(-m_nResolution);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// The box has no items, so the text is only changed by the steps and the typed values.
		/// </summary>
		protected override void UpdateEditText()
		{
		}

		protected override void ValidateEditText()
		{
			UserEdit = false;
			decimal nValue = 0;
			if (!GetValue(Text, ref nValue) || nValue < m_nMinimum || nValue > m_nMaximum)
			{
				Text = m_sPreviousData;
				return;
			}
			SetValue(nValue);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Reads a time or voltage with its unit; false when the text is no number.
		/// </summary>
		internal static bool GetValue(string p_sText, ref decimal p_nValue)
		{
			try
			{
				p_nValue = HelperFunctions.ConvertStringToDecimal(p_sText.Replace('v', 'V'));
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// One step up or down; past an end the value stops there, or goes round with Wrap.
		/// </summary>
		private void StepValue(decimal p_nStep)
		{
			decimal nValue = DecimalActualValue + p_nStep;
			if (nValue > m_nMaximum)
			{
				nValue = Wrap ? m_nMinimum : m_nMaximum;
			}
			if (nValue < m_nMinimum)
			{
				nValue = Wrap ? m_nMaximum : m_nMinimum;
			}
			SetValue(nValue);
		}

		/// <summary>
		/// Shows the value on the Resolution grid and tells the listeners when it changed.
		/// </summary>
		private void SetValue(decimal p_nValue)
		{
			if (m_nResolution > 0)
			{
				p_nValue = m_nMinimum + Math.Round((p_nValue - m_nMinimum) / m_nResolution) * m_nResolution;
				if (p_nValue > m_nMaximum)
				{
					p_nValue -= m_nResolution;
				}
			}
			Text = HelperFunctions.ConvertToDisplayString(p_nValue) + (m_eControlType == ToolBarType.VOLT ? "V" : "s");
			if (Text != m_sPreviousData)
			{
				m_sPreviousData = Text;
				if (BsMinMaxUpDownChanged != null)
				{
					BsMinMaxUpDownChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion
	}
}
