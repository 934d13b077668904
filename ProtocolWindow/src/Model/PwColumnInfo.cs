/*
 * Describes one column of the protocol window's display: its type (packet number, timestamp or one
 * of ten layers), width, color, visibility, timestamp reference and a same-as column name. Several
 * backing fields are public as well as exposed through properties, so callers can set a value
 * either way.
 */
using System.Drawing;
using Zalrotor.LogicAnalyzer.Common;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwColumnInfo.
	/// </summary>
	public class PwColumnInfo
	{
		/// <summary>
		/// CT_LAYER1 is pinned at 2, so the layers take 2 through 11, right after packet number 0
		/// and timestamp 1. PwColumnSetup saves these values as ints.
		/// </summary>
		public enum ColumnType
		{
			CT_PACKETNO = 0,
			CT_TIMESTAMP,
			CT_LAYER1 = 2,
			CT_LAYER2,
			CT_LAYER3,
			CT_LAYER4,
			CT_LAYER5,
			CT_LAYER6,
			CT_LAYER7,
			CT_LAYER8,
			CT_LAYER9,
			CT_LAYER10
			
		}
		/// <summary>
		/// The values run 0 to 5 in declared order and are saved as ints, so reordering them would
		/// change how saved data reads back.
		/// </summary>
		public enum TimestampRef
		{
			/* TimeStamp Reference changing menu state definition */
			ABSOLUTE = 0,
			PREVIOUS,
			SYSTEMTRIGGER,
			CURSOR1POSITION,
			CURSOR2POSITION,
			NOCHANGE
		}
		public ulong m_nColWidth = 0;
		private Color m_nColumnColor;
		public ColumnType m_ColType;
		private string m_sColumnName = null;
		
		public TimestampRef m_TsOptions;
		/// <summary>
		/// A new column starts shown, with a fixed color and without the same-color option. Its
		/// color starts as Color.Empty.
		/// </summary>
		public bool m_bFixedColor = true;
		public bool m_bSameColor = false;
		private bool m_bShowColumn = true;
		private string m_sSameAsColumnName = null;
	
		public ColumnType ColumnTypeName
		{
			get
			{
				return m_ColType;
			}
			set
			{
				m_ColType = value;		
			}
		}

		public Color ColumnColor
		{
			get
			{
				return m_nColumnColor;
			}
			set
			{
				m_nColumnColor = value;
			}
		}
		
		public string ColumnName
		{
			get
			{
				return m_sColumnName;
			}
			set
			{
				m_sColumnName = value;
			}
		}

		public string SameAsColumn
		{
			get
			{
				return m_sSameAsColumnName;
			}
			set
			{
				m_sSameAsColumnName = value;
			}

		}
		
		public bool ShowColumn
		{
			get
			{
				return m_bShowColumn;
			}
			set
			{
				m_bShowColumn = value;
			}
		}
		public bool FixedColor
		{
			get
			{
				return m_bFixedColor;
			}
			set
			{
				m_bFixedColor = value;
			}
		}
		public bool SameColor
		{
			get
			{
				return m_bSameColor;
			}
			set
			{
				m_bSameColor = value;
			}
		}

		public ulong ColumnWidth
		{
			get
			{
				return m_nColWidth;
			}
			set
			{
				m_nColWidth = value;
			}
		}

		public TimestampRef TimestampReference
		{
			get
			{
				return m_TsOptions;
			}
			set
			{
				m_TsOptions = value;
			}
		}

		public PwColumnInfo()
		{
		}
		/// <summary>
		/// Copies all nine settings from the argument, which must not be null.
		/// </summary>
		public void Copy(ref PwColumnInfo p_objColumn)
		{
			
			ColumnName = p_objColumn.ColumnName;
			ColumnColor = p_objColumn.ColumnColor;
			ShowColumn = p_objColumn.ShowColumn;
			TimestampReference = p_objColumn.TimestampReference;			
			FixedColor = p_objColumn.FixedColor;
			SameColor = p_objColumn.SameColor;
			ColumnWidth = p_objColumn.ColumnWidth;
			SameAsColumn = p_objColumn.SameAsColumn;
			ColumnTypeName = p_objColumn.ColumnTypeName;
		}
	}
}
