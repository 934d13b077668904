/*
 * Builds and keeps the protocol window's column layout. Initialize creates twelve default columns
 * (packet number, timestamp and Layer 1 through Layer 10) and adds the same instances to four
 * lists, so a change to one column object shows in all four. SaveColumnPage and LoadColumnPage
 * persist only m_aColumnInfoList. Loading replaces that list with new objects, while the other
 * lists keep the old instances. Dispose sets all five lists to null.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;
using Debug = System.Diagnostics.Debug;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwColumnSetup.
	/// </summary>
	public class PwColumnSetup
	{

		/// <summary>
		/// This is the number of layer columns, matching CT_LAYER1 through CT_LAYER10.
		/// </summary>
		private const int MAX_COLUMNS = 10;


		public ArrayList m_astrSelectedColumnsList = new ArrayList();
		public ArrayList m_aAvailableColumnsInfoList = new ArrayList();

		public ArrayList m_aColumnInfoList = new ArrayList();
		public ArrayList m_aSelectedColumnInfoList = new ArrayList();
		public ArrayList m_aShownColumnInfoList = new ArrayList();
 
		public PwColumnSetup()
		{
			
		}

		/// <summary>
		/// After Initialize the valid indexes are 0 to 11. Any other index throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public PwColumnInfo GetColumn(int index)
		{
			return (PwColumnInfo)m_aSelectedColumnInfoList[index];
		}

		/// <summary>
		/// Nothing is cleared first, so a second call adds another twelve columns to each list.
		/// </summary>
		public void Initialize()
		{
			// nColWidth serves as the offset from CT_LAYER1, not as a width. It runs from 0 to 9.
			int nColWidth = 0;
			int nColCount = 0;


			PwColumnInfo l_objColumnInfo = null;

			//--PW_PACKET_NO column---------------------
			l_objColumnInfo = new PwColumnInfo();
			l_objColumnInfo.ShowColumn = true;
			l_objColumnInfo.TimestampReference = PwColumnInfo.TimestampRef.ABSOLUTE;
			// Widths are set through the public field. The defaults are 9 for the packet column,
			// 20 for the timestamp column and 10 for each layer.
			l_objColumnInfo.m_nColWidth = 9;
			l_objColumnInfo.ColumnName = "Packet ";
			l_objColumnInfo.SameAsColumn = "Packet ";
			l_objColumnInfo.ColumnColor = Color.Black;
			l_objColumnInfo.ColumnTypeName = PwColumnInfo.ColumnType.CT_PACKETNO;
			l_objColumnInfo.FixedColor	 = true;
			m_aSelectedColumnInfoList.Add(l_objColumnInfo);
			m_aAvailableColumnsInfoList.Add(l_objColumnInfo);
			m_aColumnInfoList.Add(l_objColumnInfo);
			m_aShownColumnInfoList.Add(l_objColumnInfo);

			
			//--PW_TIMESTAMP column---------------------
			l_objColumnInfo = new PwColumnInfo();
			
			l_objColumnInfo.ShowColumn = true;

			l_objColumnInfo.TimestampReference = PwColumnInfo.TimestampRef.PREVIOUS;
			l_objColumnInfo.m_nColWidth = 20;
			l_objColumnInfo.ColumnName = "Timestamp";
			l_objColumnInfo.SameAsColumn = "Timestamp";
			l_objColumnInfo.ColumnColor = Color.Black;
			l_objColumnInfo.ColumnTypeName = PwColumnInfo.ColumnType.CT_TIMESTAMP;
			l_objColumnInfo.FixedColor = true;
			m_aSelectedColumnInfoList.Add(l_objColumnInfo);
			m_aAvailableColumnsInfoList.Add(l_objColumnInfo);
             m_aColumnInfoList.Add(l_objColumnInfo);
			 m_aShownColumnInfoList.Add(l_objColumnInfo);
			
			for (nColCount = 1;nColCount <= MAX_COLUMNS; nColCount ++)
			{
				string Str = "Layer " + nColCount.ToString();
				l_objColumnInfo = new PwColumnInfo();
				
				l_objColumnInfo.ShowColumn = true;
				
                l_objColumnInfo.FixedColor = true;
				l_objColumnInfo.TimestampReference = PwColumnInfo.TimestampRef.ABSOLUTE;
				l_objColumnInfo.m_nColWidth = 10;
				l_objColumnInfo.ColumnName = Str;
				l_objColumnInfo.SameAsColumn = Str;
				l_objColumnInfo.ColumnColor = Color.Black;
				// Example: on the third pass nColCount is 3 and the offset is 2, giving the name
				// "Layer 3" and CT_LAYER1 + 2, which is CT_LAYER3 (value 4).
				l_objColumnInfo.ColumnTypeName = PwColumnInfo.ColumnType.CT_LAYER1 + nColWidth;
				m_aSelectedColumnInfoList.Add(l_objColumnInfo);
				m_aAvailableColumnsInfoList.Add(l_objColumnInfo);
                m_aColumnInfoList.Add(l_objColumnInfo);
				m_aShownColumnInfoList.Add(l_objColumnInfo);
				nColWidth ++;
			}

		}

		
		public void Dispose() 
		{
			if(m_astrSelectedColumnsList != null)
			{
				m_astrSelectedColumnsList.Clear();
				m_astrSelectedColumnsList = null;
			}
			if(m_aAvailableColumnsInfoList != null)
			{
				m_aAvailableColumnsInfoList.Clear();
				m_aAvailableColumnsInfoList = null;
			}
			if(m_aColumnInfoList != null)
			{
				m_aColumnInfoList.Clear();
				m_aColumnInfoList = null;
			}
			if(m_aSelectedColumnInfoList != null)
			{
				m_aSelectedColumnInfoList.Clear();
				m_aSelectedColumnInfoList = null;
			}
			if(m_aShownColumnInfoList !=null)
			{
				m_aShownColumnInfoList.Clear();
				m_aShownColumnInfoList = null;
			}
		}

	    /// <summary>
	    /// Adds to the shown list only, with no duplicate check, so the same column can appear
	    /// there twice.
	    /// </summary>
	    public void UpdateSelectedColumns(ref PwColumnInfo p_objPwColumnInfo)
		{
			m_aShownColumnInfoList.Add(p_objPwColumnInfo);
		}
		/// <summary>
		/// Counts the available list, not the selected list. The two lists hold the same twelve
		/// columns after Initialize.
		/// </summary>
		public int GetSelectedColumnsCount()
		{
			return m_aAvailableColumnsInfoList.Count;
		}

		/// <summary>
		/// Writes "ColumnCount" and then nine keys per column, each with the index appended
		/// (ColumnColor0 through TimeStampOption0). Twelve columns give 1 + 12 × 9 = 109 values.
		/// Enums are stored as int and the width as ulong.
		/// </summary>
		public void SaveColumnPage(SerializationInfo p_info)
		{
			int nIndex = 0;
			int nColumnInfoCount = 0;
			int nColumnTypeName = 0;
			int nTimestampRef = 0;
			nColumnInfoCount = m_aColumnInfoList.Count;
			p_info.AddValue("ColumnCount",nColumnInfoCount);
			for(nIndex=0; nIndex < nColumnInfoCount;nIndex++)
			{
				PwColumnInfo l_objPwColumn = null;
				l_objPwColumn =  (PwColumnInfo)m_aColumnInfoList[nIndex];
				Color nBdBkColor = l_objPwColumn.ColumnColor;
				int	nColorValue = ConverColorToInt(nBdBkColor);
				nColumnTypeName = System.Convert.ToInt32(l_objPwColumn.ColumnTypeName);
				nTimestampRef  = System.Convert.ToInt32(l_objPwColumn.TimestampReference);
				

				p_info.AddValue("ColumnColor"+nIndex,nColorValue);
				p_info.AddValue("ColumnName"+nIndex,l_objPwColumn.ColumnName);
				p_info.AddValue("ColumnType"+nIndex,nColumnTypeName);
				p_info.AddValue("ColumnWidth"+nIndex,l_objPwColumn.ColumnWidth);
				p_info.AddValue("ColumnFixedColor"+nIndex,l_objPwColumn.FixedColor);				
				p_info.AddValue("ColumnSameColor"+nIndex,l_objPwColumn.SameColor);
				p_info.AddValue("ColumnSameAsColumnName"+nIndex,l_objPwColumn.SameAsColumn);
				p_info.AddValue("ShowColumn"+nIndex,l_objPwColumn.ShowColumn);
				p_info.AddValue("TimeStampOption"+nIndex,nTimestampRef);
				
			}
				}
		/// <summary>
		/// Each value is read with the getter matching its saved type, including GetUInt64 for the
		/// width. A missing key throws. The enum casts do not check range, so an unknown int
		/// becomes an undefined enum value.
		/// </summary>
		public void LoadColumnPage(SerializationInfo p_info)
		{
			int nCount = 0; 
			nCount = p_info.GetInt32("ColumnCount");
			int nIndex = 0;
			int nColor = 0;
			
			
			if(m_aColumnInfoList.Count != 0)
				m_aColumnInfoList.Clear();
			PwColumnInfo l_objPwColumn = null;

			for(nIndex=0; nIndex < nCount;nIndex++)
			{
				
				l_objPwColumn = new PwColumnInfo();
				nColor = p_info.GetInt32("ColumnColor"+nIndex);
				l_objPwColumn.ColumnColor = Color.FromArgb(nColor);
				l_objPwColumn.ColumnName = p_info.GetString("ColumnName"+nIndex);
				l_objPwColumn.ColumnTypeName = (PwColumnInfo.ColumnType)p_info.GetInt32("ColumnType"+nIndex);
				l_objPwColumn.ColumnWidth = p_info.GetUInt64("ColumnWidth"+nIndex);
				l_objPwColumn.FixedColor = p_info.GetBoolean("ColumnFixedColor"+nIndex);				
				l_objPwColumn.SameColor = p_info.GetBoolean("ColumnSameColor"+nIndex);
				l_objPwColumn.SameAsColumn = p_info.GetString("ColumnSameAsColumnName"+nIndex);
				l_objPwColumn.ShowColumn = p_info.GetBoolean("ShowColumn"+nIndex);
				l_objPwColumn.TimestampReference =(PwColumnInfo.TimestampRef) p_info.GetInt32("TimeStampOption"+nIndex);
				m_aColumnInfoList.Add(l_objPwColumn);
			}
		}
		/// <summary>
		/// Returns the ARGB integer that LoadColumnPage turns back into a color with
		/// Color.FromArgb.
		/// </summary>
		private int ConverColorToInt(Color p_objBkColor)
		{
			int nColorValue=0; 
			nColorValue = Color.FromArgb(p_objBkColor.ToArgb()).ToArgb();
			return nColorValue;
		}
	}
}
