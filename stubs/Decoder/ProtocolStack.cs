// Stands in for the protocol stacks of the vendor's native multi-stack protocol decoder (the engine
// behind 023's CWMultStackDecod): a stack and the protocols it lists, read from their files.
//
// A stack file (*.stk, in <StacksPath>) is a text file listing its protocol files, one a line, the
// bottom of the stack first, each carried by the one before it; a path is relative to the stack's
// folder or absolute, an optional setup text follows a tab, and lines starting with '#' are
// comments (the same file the Protocol Designer's stack editor writes).
//
// A protocol file (*.tpa) describes the header of one protocol, one statement a line ('#' starts a
// comment; a name with blanks is written in "quotes"):
//   name <protocol name>                    default: the file name without extension
//   color <RRGGBB>                          the colour the windows show the protocol in
//   level <n>                               its display level (kept by the PSE manager)
//   field <name> <byte> <length> [radix]    a field: its first byte counted from the start of the
//                                           protocol's header, its length in bytes (* = up to the
//                                           end of the packet) and how its value is shown:
//                                           hex (default), dec, bin or ascii
//   value <field> <hex value> <meaning>     a predefined value of a field
// A protocol's header ends after its last fixed-length field; the next protocol of the stack starts
// there. A packet holds the protocols whose header starts inside it.
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace MultStackDecod
{
	/// <summary>
	/// A field of a protocol's header.
	/// </summary>
	public class FieldDef
	{
		public string Name;
		public int BytePos;
		/// <summary>
		/// Length in bytes; -1 for a field that runs to the end of the packet
		/// </summary>
		public int ByteLen;
		public string Radix = "hex";
		/// <summary>
		/// Predefined values: value (ulong) to meaning
		/// </summary>
		public Hashtable Values = new Hashtable();
		public ArrayList ValueOrder = new ArrayList();
	}

	/// <summary>
	/// A protocol of a stack, read from its protocol file.
	/// </summary>
	public class ProtocolDef
	{
		public string Name;
		public string FilePath;
		/// <summary>
		/// 0x00BBGGRR, as the windows take colours; -1 when the file names none
		/// </summary>
		public int Color = -1;
		public ArrayList Fields = new ArrayList();

		/// <summary>
		/// Bytes of the header: up to the end of the last fixed-length field
		/// </summary>
		public int HeaderLength
		{
			get
			{
				int nLength = 0;
				foreach (FieldDef objField in Fields)
				{
					if (objField.ByteLen >= 0)
						nLength = Math.Max(nLength, objField.BytePos + objField.ByteLen);
				}
				return nLength;
			}
		}

		public FieldDef GetField(string p_sName)
		{
			foreach (FieldDef objField in Fields)
			{
				if (objField.Name == p_sName)
					return objField;
			}
			return null;
		}

		/// <summary>
		/// Reads a protocol file; throws FormatException naming the line of a bad statement.
		/// </summary>
		public static ProtocolDef Read(string p_sPath)
		{
			ProtocolDef objProtocol = new ProtocolDef();
			objProtocol.FilePath = Path.GetFullPath(p_sPath);
			objProtocol.Name = Path.GetFileNameWithoutExtension(p_sPath);
			int nLine = 0;
			foreach (string sLine in File.ReadAllLines(p_sPath))
			{
				nLine++;
				string[] asToken = TlaHost.AcquisitionFile.Split(sLine);
				if (asToken.Length == 0)
					continue;
				try
				{
					switch (asToken[0].ToLowerInvariant())
					{
						case "name":
							objProtocol.Name = asToken[1];
							break;
						case "color":
							int nRgb = int.Parse(asToken[1], NumberStyles.HexNumber);
							objProtocol.Color = ((nRgb >> 16) & 0xFF) | (nRgb & 0xFF00) | ((nRgb & 0xFF) << 16);
							break;
						case "level":
							break;
						case "field":
							FieldDef objField = new FieldDef();
							objField.Name = asToken[1];
							objField.BytePos = int.Parse(asToken[2]);
							objField.ByteLen = asToken[3] == "*" ? -1 : int.Parse(asToken[3]);
							if (asToken.Length > 4)
								objField.Radix = asToken[4].ToLowerInvariant();
							if (objField.Radix != "hex" && objField.Radix != "dec" && objField.Radix != "bin" && objField.Radix != "ascii")
								throw new FormatException("unknown radix " + asToken[4]);
							objProtocol.Fields.Add(objField);
							break;
						case "value":
							FieldDef objValueField = objProtocol.GetField(asToken[1]);
							if (objValueField == null)
								throw new FormatException("no field " + asToken[1]);
							ulong nValue = ulong.Parse(asToken[2], NumberStyles.HexNumber);
							objValueField.Values[nValue] = asToken[3];
							objValueField.ValueOrder.Add(nValue);
							break;
						default:
							throw new FormatException("unknown statement " + asToken[0]);
					}
				}
				catch (Exception e)
				{
					throw new FormatException(p_sPath + "(" + nLine + "): " + e.Message, e);
				}
			}
			return objProtocol;
		}
	}

	/// <summary>
	/// A protocol stack: its protocols, bottom first.
	/// </summary>
	public class ProtocolStack
	{
		public string FilePath;
		public ArrayList Protocols = new ArrayList();

		/// <summary>
		/// Reads a stack file and each protocol file it lists; throws when one cannot be read.
		/// </summary>
		public static ProtocolStack Read(string p_sPath)
		{
			ProtocolStack objStack = new ProtocolStack();
			objStack.FilePath = Path.GetFullPath(p_sPath);
			string sFolder = Path.GetDirectoryName(objStack.FilePath);
			foreach (string sLine in File.ReadAllLines(p_sPath))
			{
				if (sLine.Trim().Length == 0 || sLine.TrimStart().StartsWith("#"))
					continue;
				string sFile = sLine.Split('\t')[0].Trim();
				objStack.Protocols.Add(ProtocolDef.Read(Path.Combine(sFolder, sFile)));
			}
			return objStack;
		}

		public ProtocolDef GetProtocol(string p_sName)
		{
			foreach (ProtocolDef objProtocol in Protocols)
			{
				if (objProtocol.Name == p_sName)
					return objProtocol;
			}
			return null;
		}

		/// <summary>
		/// Where each protocol's header starts in a packet of p_nLength bytes: the protocols whose
		/// header starts inside the packet, bottom first.
		/// </summary>
		public ArrayList GetHeaderStarts(int p_nLength)
		{
			ArrayList aStarts = new ArrayList();
			int nStart = 0;
			foreach (ProtocolDef objProtocol in Protocols)
			{
				if (nStart >= p_nLength)
					break;
				aStarts.Add(nStart);
				nStart += objProtocol.HeaderLength;
			}
			return aStarts;
		}
	}
}
