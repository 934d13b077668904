/*
 * Describes one mark for event handlers: how many marks there are, which one this is, its
 * position, color and line dash style, and whether a hairline is shown. Until set, the count is 0,
 * the index and position are -1, the color is transparent, the dash style is solid and the
 * hairline is off.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;	

namespace GridViewControl
{
	public class MarkInfoEventArgs : EventArgs
	{
		private int m_nMarksCount = 0;
		private int m_nMarkIndex = -1;
		private int m_nMarkPosition = -1;
		private Color	m_eMarkColor = Color.Transparent;
		/// <summary>
		/// DashStyle comes from System.Drawing.Drawing2D, the type a GDI+ Pen uses for its line
		/// pattern.
		/// </summary>
		private DashStyle m_eDashStyle = DashStyle.Solid;
		private bool m_bShowHairline = false;

		public int MarksCount
		{
			get	{return m_nMarksCount;}
			set	{m_nMarksCount = value;}
		}

		public int MarkIndex
		{
			get	{return m_nMarkIndex;}
			set	{m_nMarkIndex = value;}
		}

		public int MarkPosition
		{
			get	{return m_nMarkPosition;}
			set	{m_nMarkPosition = value;}
		}

		public Color MarkColor
		{
			get	{return m_eMarkColor;}
			set	{m_eMarkColor = value;}
		}

		public DashStyle MarkDashStyle
		{
			get	{return m_eDashStyle;}
			set	{m_eDashStyle = value;}
		}

		public bool ShowHairline
		{
			get	{return m_bShowHairline;}
			set	{m_bShowHairline = value;}
		}
	}
}
