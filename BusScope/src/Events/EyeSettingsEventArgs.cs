/*
 * Event data for an eye-settings change. It carries which control changed, which zoom direction to
 * disable and the size of an offset change. The defaults are MIN, NO_DISABLE and zero, so a sender
 * sets only the fields it needs.
 */
using System;
using BusScope.Enums;

namespace BusScope.Events
{
	public class EyeSettingsEventArgs : EventArgs
	{
		private ControlType m_nControlType = ControlType.MIN;

		private ZoomDisableCondition m_eZoomCondition = ZoomDisableCondition.NO_DISABLE;

		private decimal m_nOffsetChange = 0;

		public EyeSettingsEventArgs()
		{
		}

		public ControlType ControlDefinition
		{
			get { return m_nControlType; }
			set { m_nControlType = value; }
		}

		public ZoomDisableCondition ZoomCondition
		{
			get { return m_eZoomCondition; }
			set { m_eZoomCondition = value; }
		}

		/// <summary>
		/// Signed amount to shift by, for example as passed to VoltOffsetChange or
		/// TimeOffsetChange.
		/// </summary>
		public decimal OffsetChange
		{
			get { return m_nOffsetChange; }
			set { m_nOffsetChange = value; }
		}

	}
}
