// Stands in for the decoding of the vendor's native multi-stack protocol decoder (the engine behind
// 023's CWMultStackDecod): it splits a packet's bytes into the fields of the protocols of the loaded
// stack, so every value shown comes from the packet's own bytes, and it tests packets against a
// filter on one field.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace MultStackDecod
{
	/// <summary>
	/// One entry of a decoded packet: a protocol (a parent) or one of its fields (a child).
	/// </summary>
	public class DecodedField
	{
		public string Name;
		public string Value = "";
		public bool IsParent;
		public string BitMask = "";
		public int BytePos;
		public int ByteLen;
		public int Color = -1;
	}

	/// <summary>
	/// Decodes packets with the protocols of a stack.
	/// </summary>
	public class MultStackDecoder
	{
		private ProtocolStack m_objStack = null;

		public ProtocolStack Stack
		{
			get { return m_objStack; }
			set { m_objStack = value; }
		}

		/// <summary>
		/// The protocols of the stack whose header starts inside the packet.
		/// </summary>
		public string[] GetProtocolsInPacket(byte[] p_abPacket)
		{
			ArrayList aNames = new ArrayList();
			if (m_objStack != null)
			{
				ArrayList aStarts = m_objStack.GetHeaderStarts(p_abPacket.Length);
				for (int i = 0; i < aStarts.Count; i++)
					aNames.Add(((ProtocolDef)m_objStack.Protocols[i]).Name);
			}
			return (string[])aNames.ToArray(typeof(string));
		}

		/// <summary>
		/// Each protocol of the packet followed by those of its fields that lie in the packet.
		/// </summary>
		public DecodedField[] Decode(byte[] p_abPacket)
		{
			ArrayList aFields = new ArrayList();
			if (m_objStack != null)
			{
				ArrayList aStarts = m_objStack.GetHeaderStarts(p_abPacket.Length);
				for (int i = 0; i < aStarts.Count; i++)
				{
					ProtocolDef objProtocol = (ProtocolDef)m_objStack.Protocols[i];
					int nStart = (int)aStarts[i];
					DecodedField objParent = new DecodedField();
					objParent.Name = objProtocol.Name;
					objParent.IsParent = true;
					objParent.BytePos = nStart;
					objParent.ByteLen = Math.Min(objProtocol.HeaderLength, p_abPacket.Length - nStart);
					objParent.Color = objProtocol.Color;
					aFields.Add(objParent);
					foreach (FieldDef objField in objProtocol.Fields)
					{
						int nPos = nStart + objField.BytePos;
						int nLen = objField.ByteLen < 0 ? p_abPacket.Length - nPos : objField.ByteLen;
						if (nPos >= p_abPacket.Length || nLen <= 0 || nPos + nLen > p_abPacket.Length)
							continue;
						DecodedField objChild = new DecodedField();
						objChild.Name = objField.Name;
						objChild.BytePos = nPos;
						objChild.ByteLen = nLen;
						objChild.Color = objProtocol.Color;
						objChild.Value = FormatValue(objField, p_abPacket, nPos, nLen);
						objChild.BitMask = nLen <= 4 ? FormatBits(p_abPacket, nPos, nLen) : "";
						aFields.Add(objChild);
					}
				}
			}
			return (DecodedField[])aFields.ToArray(typeof(DecodedField));
		}

		/// <summary>
		/// True when a field of a protocol of the packet runs past its end.
		/// </summary>
		public bool IsErrorPacket(byte[] p_abPacket)
		{
			if (m_objStack == null)
				return false;
			ArrayList aStarts = m_objStack.GetHeaderStarts(p_abPacket.Length);
			for (int i = 0; i < aStarts.Count; i++)
			{
				ProtocolDef objProtocol = (ProtocolDef)m_objStack.Protocols[i];
				if ((int)aStarts[i] + objProtocol.HeaderLength > p_abPacket.Length)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The field's value in the packet, unsigned and most significant byte first
		/// </summary>
		public static ulong GetNumber(byte[] p_abPacket, int p_nPos, int p_nLen)
		{
			ulong nValue = 0;
			for (int i = 0; i < p_nLen && i < 8; i++)
				nValue = (nValue << 8) | p_abPacket[p_nPos + p_nLen - Math.Min(p_nLen, 8) + i];
			return nValue;
		}

		/// <summary>
		/// The field shown in its radix, with the meaning of a predefined value after it.
		/// </summary>
		private static string FormatValue(FieldDef p_objField, byte[] p_abPacket, int p_nPos, int p_nLen)
		{
			string sValue;
			if (p_objField.Radix == "ascii")
			{
				StringBuilder sbText = new StringBuilder();
				for (int i = p_nPos; i < p_nPos + p_nLen; i++)
					sbText.Append(p_abPacket[i] > 0x1F && p_abPacket[i] < 0x7F ? (char)p_abPacket[i] : '.');
				return sbText.ToString();
			}
			if (p_nLen > 8)
			{
				StringBuilder sbHex = new StringBuilder();
				for (int i = p_nPos; i < p_nPos + p_nLen; i++)
					sbHex.Append(p_abPacket[i].ToString("X2")).Append(i + 1 < p_nPos + p_nLen ? " " : "");
				return sbHex.ToString();
			}
			ulong nValue = GetNumber(p_abPacket, p_nPos, p_nLen);
			if (p_objField.Radix == "dec")
				sValue = nValue.ToString(CultureInfo.InvariantCulture);
			else if (p_objField.Radix == "bin")
				sValue = Convert.ToString((long)nValue, 2).PadLeft(p_nLen * 8, '0');
			else
				sValue = "0x" + nValue.ToString("X" + (p_nLen * 2));
			if (p_objField.Values.ContainsKey(nValue))
				sValue += " (" + p_objField.Values[nValue] + ")";
			return sValue;
		}

		private static string FormatBits(byte[] p_abPacket, int p_nPos, int p_nLen)
		{
			StringBuilder sbBits = new StringBuilder();
			for (int i = p_nPos; i < p_nPos + p_nLen; i++)
				sbBits.Append(Convert.ToString(p_abPacket[i], 2).PadLeft(8, '0')).Append(i + 1 < p_nPos + p_nLen ? " " : "");
			return sbBits.ToString();
		}
	}

	/// <summary>
	/// A filter on one field: "protocol;field;operation;format;value", operation one of
	/// == != > &lt; and format one of dec, hex, bin, ascii.
	/// </summary>
	public class FieldFilter
	{
		private string m_sProtocol;
		private string m_sField;
		private string m_sOperation;
		private string m_sFormat;
		private string m_sValue;
		private ulong m_nValue;
		private bool m_bConfigured = false;

		/// <summary>
		/// Takes a filter string; false, leaving no filter set, when it cannot be read.
		/// </summary>
		public bool Configure(ProtocolStack p_objStack, string p_sConfig)
		{
			m_bConfigured = false;
			if (p_objStack == null || p_sConfig == null)
				return false;
			string[] asPart = p_sConfig.Split(';');
			if (asPart.Length != 5)
				return false;
			ProtocolDef objProtocol = p_objStack.GetProtocol(asPart[0]);
			if (objProtocol == null || objProtocol.GetField(asPart[1]) == null)
				return false;
			if (asPart[2] != "==" && asPart[2] != "!=" && asPart[2] != ">" && asPart[2] != "<")
				return false;
			try
			{
				switch (asPart[3])
				{
					case "dec": m_nValue = ulong.Parse(asPart[4], CultureInfo.InvariantCulture); break;
					case "hex": m_nValue = ulong.Parse(asPart[4].StartsWith("0x") ? asPart[4].Substring(2) : asPart[4], NumberStyles.HexNumber); break;
					case "bin": m_nValue = Convert.ToUInt64(asPart[4], 2); break;
					case "ascii": break;
					default: return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			m_sProtocol = asPart[0];
			m_sField = asPart[1];
			m_sOperation = asPart[2];
			m_sFormat = asPart[3];
			m_sValue = asPart[4];
			m_bConfigured = true;
			return true;
		}

		/// <summary>
		/// True when the packet holds the filter's field and its value passes the test.
		/// </summary>
		public bool Matches(ProtocolStack p_objStack, byte[] p_abPacket)
		{
			if (!m_bConfigured || p_objStack == null)
				return false;
			ArrayList aStarts = p_objStack.GetHeaderStarts(p_abPacket.Length);
			for (int i = 0; i < aStarts.Count; i++)
			{
				ProtocolDef objProtocol = (ProtocolDef)p_objStack.Protocols[i];
				if (objProtocol.Name != m_sProtocol)
					continue;
				FieldDef objField = objProtocol.GetField(m_sField);
				int nPos = (int)aStarts[i] + objField.BytePos;
				int nLen = objField.ByteLen < 0 ? p_abPacket.Length - nPos : objField.ByteLen;
				if (nLen <= 0 || nPos + nLen > p_abPacket.Length)
					return false;
				int nCompare;
				if (m_sFormat == "ascii")
					nCompare = String.CompareOrdinal(Encoding.ASCII.GetString(p_abPacket, nPos, nLen), m_sValue);
				else
					nCompare = MultStackDecoder.GetNumber(p_abPacket, nPos, nLen).CompareTo(m_nValue);
				switch (m_sOperation)
				{
					case "==": return nCompare == 0;
					case "!=": return nCompare != 0;
					case ">": return nCompare > 0;
					default: return nCompare < 0;
				}
			}
			return false;
		}
	}
}
