using System.Drawing;

namespace GraphicsControlTest
{
	/// <summary>
	/// A point of the preview graph in pixels. A class, so that a point taken out of the point
	/// list and moved stays moved in the list.
	/// </summary>
	public class PointI
	{
		private int m_nX = 0;
		private int m_nY = 0;

		public PointI()
		{
		}

		public int X
		{
			get { return m_nX; }
			set { m_nX = value; }
		}

		public int Y
		{
			get { return m_nY; }
			set { m_nY = value; }
		}

		public Point ToPoint()
		{
			return new Point(m_nX, m_nY);
		}
	}
}
