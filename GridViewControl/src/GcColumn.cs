using System;

namespace GridViewControl
{
	/// <summary>
	/// Summary description for GcColumn.
	/// </summary>
	public class GcColumn
	{
		/// <summary>
		/// Text starts null, so a column whose Text is never set has no header text rather than an
		/// empty string.
		/// </summary>
		String m_sColText = null;
		ulong m_nColWidth = 0;

		/// <summary>
		/// ColText accessor
		/// </summary>
		public string Text
		{
			get {return m_sColText;}
			set	{m_sColText = value;}
		}

		/// <summary>
		/// ColWidth accessor
		/// </summary>
		public ulong Width
		{
			get {return m_nColWidth;}
			set {m_nColWidth = value;}
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public GcColumn()
		{
		}
	}
}
