using System.Drawing;

namespace GraphicsControlTest
{
	/// <summary>
	/// A point of the preview graph: its values on the axes and its pixels. A class, so that a
	/// point taken out of the point list and moved stays moved in the list.
	/// </summary>
	public class PointI
	{
		private int m_nX = 0;
		private int m_nY = 0;
		private float m_fXValue = 0;
		private float m_fYValue = 0;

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

		/// <summary>
		/// The values on the axes, from which X and Y are taken again when the graph is painted.
		/// </summary>
		public float XValue
		{
			get { return m_fXValue; }
			set { m_fXValue = value; }
		}

		public float YValue
		{
			get { return m_fYValue; }
			set { m_fYValue = value; }
		}

		public Point ToPoint()
		{
			return new Point(m_nX, m_nY);
		}
	}
}
