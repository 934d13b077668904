/*
 * Holds the setup of one bus field: the group it reads from, its match operation, and the value
 * and mask bytes built from its text. The bus definition manager fills these from the definition
 * file. SetGroupSize later places the field inside a flat layout of groups. It sums the sizes of
 * the groups listed before the field's own group, then fills Offset and NoOfBytes and sizes
 * PrevGroupValue to match.
 */
using System;
using System.Collections;
using GenericFramer.Constants;

namespace GenericFramer.Model
{
	public class GfBusDefinition
	{
		private string m_strFieldName = "";
		private string m_strGroupName = "";
		private OperationType m_eOperation = OperationType.Equal;
		/// <summary>
		/// Value and Mask are built together from the field text with equal lengths; a position
		/// written as X gets 0 in the mask and 0 in the value.
		/// </summary>
		private byte[] m_abValue = null;
		private byte[] m_abMask = null;
		private byte[] m_abPrevGroupValue = null;
		private Int16 m_nOffset = 0;
		private Int16 m_nNoOfBytes = 0;
		/// <summary>
		/// Raw value text, kept until the radix element is read and the text can be turned into
		/// Value and Mask.
		/// </summary>
		private string m_sValue = "";
		/// <summary>
		/// Set true when the operation reads Changes or the value text is non-empty.
		/// </summary>
		private bool m_bUsed = false;

		public GfBusDefinition()
		{
		}

		public string FieldName
		{
			get { return m_strFieldName; }
			set { m_strFieldName = value; }
		}

		public string GroupName
		{
			get { return m_strGroupName; }
			set { m_strGroupName = value; }
		}

		public OperationType Operation
		{
			get { return m_eOperation; }
			set { m_eOperation = value; }
		}

		public byte[] Value
		{
			get { return m_abValue; }
			set { m_abValue = value; }
		}

		public byte[] PrevGroupValue
		{
			get { return m_abPrevGroupValue; }
			set { m_abPrevGroupValue = value; }
		}

		public byte[] Mask
		{
			get { return m_abMask; }
			set { m_abMask = value; }
		}

		public Int16 Offset
		{
			get { return m_nOffset; }
			set { m_nOffset = value; }
		}

		public Int16 NoOfBytes
		{
			get { return m_nNoOfBytes; }
			set { m_nNoOfBytes = value; }
		}

		public string ValueTemp
		{
			get { return m_sValue; }
			set { m_sValue = value; }
		}

		public bool Used
		{
			get { return m_bUsed; }
			set { m_bUsed = value; }
		}

		/// <summary>
		/// This will get the group size from the globally updates group sizes
		/// based on group name. (BusDefn files will have only group names,
		/// sizes of the groups can change).
		/// </summary>
		public long SetGroupSize(ref ArrayList p_astrGroupNames, ref ArrayList p_anGroupSize, ref int p_nOffset)
		{
			// Walks the group names in order, summing the sizes of the groups before this field's
			// group. For example, names [A, B, C] with sizes [2, 4, 1] and group C give Offset 6
			// and NoOfBytes 1. If the name is not found, Offset, NoOfBytes and PrevGroupValue keep
			// their earlier values.
			int nCounter = 0;
			int nCount = p_astrGroupNames.Count;
			int nSize = 0;
			int nTotalSize = 0;

			try
			{
				for (nCounter = 0; nCounter < nCount; nCounter++)
				{
					// Names past the end of the size list are skipped and add nothing to the
					// running offset.
					if ((nCounter >= 0) && (nCounter < p_anGroupSize.Count))
					{
						// The size list must hold boxed ints; any other element makes this cast
						// throw, and the catch only writes a trace.
						nSize = (int)p_anGroupSize[nCounter];
						if (String.CompareOrdinal(this.GroupName, (string)p_astrGroupNames[nCounter]) == 0)
						{
							this.NoOfBytes = (Int16)nSize;
							this.m_abPrevGroupValue = new byte[this.NoOfBytes];
							this.Offset = (Int16)nTotalSize;
							break;
						}
						nTotalSize += nSize;
					}
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception -  GenericFramer:GfBusDefinition:SetGroupSize()");
			}

			return 0;
		}
	}
}
