/*
 * Stores one cell's text and colors, starting with black text on a transparent background. Text
 * stays null until set; GcRow.Initialize sets it to an empty string.
 */
using System.Drawing;

namespace GridViewControl
{
	/// <summary>
	/// Summary description for GcRowItem.
	/// </summary>
	public class GcRowItem
	{
		private string m_sText;
		public string Text
		{
			set{m_sText = value;}
			get{return m_sText;}
		}
    
		private Color m_nForeGroundColor = Color.Black;
		public Color ForeGroundColor
		{
			set{m_nForeGroundColor = value;}
			get{return m_nForeGroundColor;}
		}
    
		private Color m_nBackGroundColor = Color.Transparent;
		public Color BackGroundColor
		{
			set{m_nBackGroundColor = value;}
			get{return m_nBackGroundColor;}
		}
	}
}
