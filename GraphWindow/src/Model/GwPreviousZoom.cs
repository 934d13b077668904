namespace GraphWindow.Model
{
	/// <summary>
	/// One state of the zoom history: the scroll positions and the values per division of both
	/// axes, which Zoom Previous restores.
	/// </summary>
	public class GwPreviousZoom
	{
		public double m_dHorizontalScrollValue;
		public double m_dVerticalScrollValue;
		public double m_dXAxisValuePerDiv;
		public double m_dYAxisValuePerDiv;

		public GwPreviousZoom()
		{
		}
	}
}
