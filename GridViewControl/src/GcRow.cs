/*
 * Holds one grid row as a list of GcRowItem cells indexed by column. Initialize fills the row with
 * blank cells, and the setters and getters then reach a cell by its column index. Out-of-range
 * indexes are ignored by the setters, which still return true, and the getters answer with
 * Color.Transparent or an empty string instead of throwing.
 */
using System;
using System.Collections;
using System.Drawing;

namespace GridViewControl
{
	/// <summary>
	/// Summary description for GcRow.
	/// </summary>
	public class GcRow
	{
		private ArrayList m_objItems = null;

		public GcRow()
		{
			m_objItems = new ArrayList();
		}

		/// <summary>
		/// Appends without clearing, so a second call with 3 on a 3-cell row leaves 6 cells. It
		/// always returns 0.
		/// </summary>
		public long Initialize(ulong p_nColumnCount)
		{
			for (ulong n = 0; n < p_nColumnCount; n++)
			{
				GcRowItem objItem = new GcRowItem();
				objItem.Text = ""; 
				m_objItems.Add(objItem);
			}
			return 0;
		}

		/// <summary>
		/// The index is cast to int, and ArrayList.Insert throws ArgumentOutOfRangeException if it
		/// exceeds Count, so 0 through Count are accepted, with Count appending.
		/// </summary>
		public bool InsertSubItem(ulong p_nIndex, string p_sText)
		{
			GcRowItem objItem = new GcRowItem();
			objItem.Text = p_sText; 
			m_objItems.Insert((int)p_nIndex, objItem);
			return true;
		}

		/// <summary>
		/// Writes the same ForeGroundColor property as SetItemForeGroundColor.
		/// </summary>
		public bool SetTextColor(ulong p_nColumn, Color p_nColor)
		{
			// A ulong is never negative, so only the upper bound limits the index; with 4 cells,
			// index 4 or above is skipped.
			if (p_nColumn >= 0 && p_nColumn < (ulong)m_objItems.Count) 
			{
				GcRowItem objItem = (GcRowItem)m_objItems[(int)p_nColumn];
				objItem.ForeGroundColor = p_nColor;
			}
			return true;
		}

		public bool SetItemBackGroundColor(ulong p_nColumn, Color p_nColor)
		{
			if (p_nColumn >= 0 && p_nColumn < (ulong)m_objItems.Count) 
			{
				GcRowItem objItem = (GcRowItem)m_objItems[(int)p_nColumn];
				objItem.BackGroundColor = p_nColor;
			}
			return true;
		}
		public bool SetItemForeGroundColor(ulong p_nColumn, Color p_nColor)
		{
			if (p_nColumn >= 0 && p_nColumn < (ulong)m_objItems.Count) 
			{
				GcRowItem objItem = (GcRowItem)m_objItems[(int)p_nColumn];
				objItem.ForeGroundColor = p_nColor;
			}
			return true;
		}
		public Color GetItemBackGroundColor(ulong p_nColumn)
		{
			if (p_nColumn >= 0 && p_nColumn < (ulong)m_objItems.Count) 
			{
				GcRowItem objItem = (GcRowItem)m_objItems[(int)p_nColumn];
				return objItem.BackGroundColor;
			}
			// Transparent here cannot be told apart from a cell whose back color is really
			// transparent.
			return Color.Transparent;
		}
		public Color GetItemForeGroundColor(ulong p_nColumn)
		{
			if (p_nColumn >= 0 && p_nColumn < (ulong)m_objItems.Count) 
			{
				GcRowItem objItem = (GcRowItem)m_objItems[(int)p_nColumn];
				return objItem.ForeGroundColor;
			}
			return Color.Transparent;
		}

		public string GetItemText(ulong p_nColumn)
		{
			if (p_nColumn >= 0 && p_nColumn < (ulong)m_objItems.Count) 
			{
				GcRowItem objItem = (GcRowItem)m_objItems[(int)p_nColumn];
				return objItem.Text;
			}
			// An empty string is returned both for a missing cell and for a blank one.
			return "";
		}

		public bool SetItemText(ulong p_nColumn, string p_sColumn)
		{
			if (p_nColumn >= 0 && p_nColumn < (ulong)m_objItems.Count) 
			{
				GcRowItem objItem = (GcRowItem)m_objItems[(int)p_nColumn];
				objItem.Text = p_sColumn;
			}
			return true;
		}
	}
}
