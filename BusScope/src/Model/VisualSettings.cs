/*
 * Stores a minimum, a maximum, a per-division step and an offset as four decimals with plain
 * getters and setters.
 */
namespace BusScope.Model
{
	public class VisualSettings
	{
		private decimal m_nMin;
		/// <summary>
		/// The setters accept any value, and nothing here keeps SettingsMin below SettingsMax or
		/// derives SettingsPerDiv from the range.
		/// </summary>
		public decimal SettingsMin
		{
			get{ return m_nMin; }
			set{ m_nMin = value; }
		}
		private decimal m_nMax;
		public decimal SettingsMax
		{
			get{ return m_nMax; }
			set{ m_nMax = value; }
		}
		private decimal m_nPerDiv;
		public decimal SettingsPerDiv
		{
			get{ return m_nPerDiv; }
			set{ m_nPerDiv = value; }
		}
		private decimal m_nOffset;
		public decimal SettingsOffset
		{
			get{ return m_nOffset; }
			set{ m_nOffset= value; }
		}

		public VisualSettings()
        {
		}
	}
}
