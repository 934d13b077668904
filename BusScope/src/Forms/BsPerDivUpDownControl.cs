using System;
using System.Collections;
using System.Windows.Forms;

using CommLib.Utils;

using BusScope.Enums;

namespace BusScope.Forms
{
	/// <summary>
	/// The up/down box of the per-division value of a range toolbar. SetItems makes NumberofZoom
	/// items from Maximum down to Minimum, each half the one before (index 0 is the widest
	/// division). The up arrow goes to the wider item, the down arrow to the narrower one; a
	/// typed value must be one of the items. Only these user changes raise
	/// BsPerDivUpDownChanged; setting ItemsIndex from code does not.
	/// </summary>
	public class BsPerDivUpDownControl : DomainUpDown
	{
		#region Events

		public event EventHandler BsPerDivUpDownChanged = null;

		#endregion

		#region Members

		private decimal		m_nMinimum = 0;
		private decimal		m_nMaximum = 0;
		private int			m_nNumberOfZoom = 0;
		private ArrayList	m_aValues = new ArrayList();
		private string		m_sPreviousData = "";
		private ToolBarType	m_eControlType = ToolBarType.TIME;

		#endregion

		#region Constructors

		public BsPerDivUpDownControl()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The selected item; -1 when none is selected
		/// </summary>
		public int ItemsIndex
		{
			get { return SelectedIndex; }
			set
			{
				SelectedIndex = value;
				m_sPreviousData = Text;
			}
		}

		/// <summary>
		/// The per-division value of the selected item, in pico units
		/// </summary>
		public decimal DecimalActualValue
		{
			get
			{
				if (SelectedIndex >= 0 && SelectedIndex < m_aValues.Count)
				{
					return (decimal)m_aValues[SelectedIndex];
				}
				return 0;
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

		public int NumberofZoom
		{
			set { m_nNumberOfZoom = value; }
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

		/// <summary>
		/// Makes the items: Maximum, Maximum/2, ... down to Minimum, NumberofZoom of them.
		/// </summary>
		public void SetItems()
		{
			decimal nValue = m_nMaximum;

			// The old selection goes with the old items
			SelectedIndex = -1;
			m_aValues.Clear();
			Items.Clear();
			for (int nIndex = 0; nIndex < m_nNumberOfZoom && nValue >= m_nMinimum; nIndex++)
			{
				m_aValues.Add(nValue);
				Items.Add(HelperFunctions.ConvertToDisplayString(nValue) + (m_eControlType == ToolBarType.VOLT ? "V" : "s"));
				nValue /= 2;
			}
		}

		/// <summary>
		/// The index of the item with the value, or -1
		/// </summary>
		public int FindString(decimal p_nValue)
		{
			return m_aValues.IndexOf(p_nValue);
		}

		/// <summary>
		/// The index of the item with the value, or -1
		/// </summary>
		public int GetItemsIndex(decimal p_nValue)
		{
			return FindString(p_nValue);
		}

		public override void UpButton()
		{
			if (SelectedIndex > 0)
			{
				SelectItem(SelectedIndex - 1);
			}
			else if (Wrap && Items.Count > 0)
			{
				SelectItem(Items.Count - 1);
			}
		}

		public override void DownButton()
		{
			if (SelectedIndex < Items.Count - 1)
			{
				SelectItem(SelectedIndex + 1);
			}
			else if (Wrap && Items.Count > 0)
			{
				SelectItem(0);
			}
		}

		#endregion

		#region Protected Methods

		protected override void ValidateEditText()
		{
			UserEdit = false;
			decimal nValue = 0;
			int nIndex = BsMinMaxUpDownControl.GetValue(Text, ref nValue) ? FindString(nValue) : -1;
			if (nIndex < 0)
			{
				Text = m_sPreviousData;
				return;
			}
			SelectItem(nIndex);
		}

		#endregion

		#region Private Methods

		private void SelectItem(int p_nIndex)
		{
			ItemsIndex = p_nIndex;
			if (BsPerDivUpDownChanged != null)
			{
				BsPerDivUpDownChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
