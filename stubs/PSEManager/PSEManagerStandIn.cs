// Stands in for the vendor's Protocol Stack Engine manager COM server (PSEMANAGERLib: the coclass
// PSEMgrClass and the stack and protocol information objects it hands out). Without COM it is a
// plain class over the host's installation folders (values ProtocolsPath and StacksPath of the
// host's installation key in the registry): the protocols are the protocol files (*.tpa) of <ProtocolsPath>,
// the SPZ files its *.spz files and the stacks the stack files (*.stk) of <StacksPath>. A file's
// description is the text of its first '#' comment line. A protocol's colour and display level are
// the "color RRGGBB" and "level <n>" lines of its protocol file (the format the decoder stand-in in
// stubs/Decoder reads), so a colour set here is the colour every window shows.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace PSEMANAGERLib
{
	/// <summary>
	/// The stack information object of the engine. Its callers only take it; it has no member they
	/// use.
	/// </summary>
	public interface IStackInfo
	{
	}

	/// <summary>
	/// The engine manager: hands out the stack and protocol information objects.
	/// </summary>
	public class PSEMgrClass : IPSEMgr
	{
		private StackInfo m_objStackInfo = new StackInfo();
		private ProtocolInfo m_objProtocolInfo = new ProtocolInfo();

		public void GetVersion(out string p_sVersion)
		{
			p_sVersion = typeof(PSEMgrClass).Assembly.GetName().Version.ToString();
		}

		public object GetProtocolInfo()
		{
			return m_objProtocolInfo;
		}

		public object GetStackInfo()
		{
			return m_objStackInfo;
		}
	}

	/// <summary>
	/// The stack information object.
	/// </summary>
	public class StackInfo : IStackInfo
	{
	}

	/// <summary>
	/// The protocol information object: the protocol, SPZ and stack files of the installation and
	/// each protocol's colour and display level.
	/// </summary>
	public class ProtocolInfo : IProtocolInfo
	{
		private const string STR_INSTALL_KEY = "SOFTWARE\\Zalrotor\\TLA700";

		private static string GetFolder(string p_sValueName)
		{
			using (RegistryKey objKey = Registry.LocalMachine.OpenSubKey(STR_INSTALL_KEY))
			{
				string sFolder = (objKey == null) ? null : objKey.GetValue(p_sValueName) as string;
				return (sFolder == null) ? "" : sFolder;
			}
		}

		private static string[] GetFiles(string p_sValueName, string p_sPattern)
		{
			string sFolder = GetFolder(p_sValueName);
			if (sFolder == "" || !Directory.Exists(sFolder))
				return new string[0];
			string[] asFiles = Directory.GetFiles(sFolder, p_sPattern);
			Array.Sort(asFiles);
			return asFiles;
		}

		/// <summary>
		/// The text of the file's first comment line, "" when it has none.
		/// </summary>
		private static string GetDescription(string p_sPath)
		{
			foreach (string sLine in File.ReadAllLines(p_sPath))
			{
				if (sLine.TrimStart().StartsWith("#"))
					return sLine.TrimStart().Substring(1).Trim();
			}
			return "";
		}

		/// <summary>
		/// The value of a "key value" line of a protocol file, null when it has none.
		/// </summary>
		private static string GetSetting(string p_sPath, string p_sKey)
		{
			foreach (string sLine in File.ReadAllLines(p_sPath))
			{
				string[] asToken = sLine.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (asToken.Length > 1 && asToken[0].ToLowerInvariant() == p_sKey)
					return asToken[1];
			}
			return null;
		}

		/// <summary>
		/// Writes a "key value" line into a protocol file, in place of the one it has.
		/// </summary>
		private static void SetSetting(string p_sPath, string p_sKey, string p_sValue)
		{
			ArrayList aLines = new ArrayList(File.ReadAllLines(p_sPath));
			int nIndex = -1;
			for (int i = 0; i < aLines.Count && nIndex < 0; i++)
			{
				string[] asToken = ((string)aLines[i]).Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (asToken.Length > 0 && asToken[0].ToLowerInvariant() == p_sKey)
					nIndex = i;
			}
			if (nIndex < 0)
				aLines.Add(p_sKey + " " + p_sValue);
			else
				aLines[nIndex] = p_sKey + " " + p_sValue;
			File.WriteAllLines(p_sPath, (string[])aLines.ToArray(typeof(string)));
		}

		private static void CopyInto(string p_sFile, string p_sValueName)
		{
			File.Copy(p_sFile, GetFolder(p_sValueName) + Path.GetFileName(p_sFile), true);
		}

		public void GetProtocolsCount(out int p_nProtocolsCount)
		{
			p_nProtocolsCount = GetFiles("ProtocolsPath", "*.tpa").Length;
		}

		public void GetProtocolFileName(int p_nIndex, out string p_pbstrNormFilePathName)
		{
			p_pbstrNormFilePathName = GetFiles("ProtocolsPath", "*.tpa")[p_nIndex];
		}

		public void GetProtocolDescription(int p_nIndex, out string p_strProtocolDescription)
		{
			p_strProtocolDescription = GetDescription(GetFiles("ProtocolsPath", "*.tpa")[p_nIndex]);
		}

		public void GetSPZCount(out int p_nSPZCount)
		{
			p_nSPZCount = GetFiles("ProtocolsPath", "*.spz").Length;
		}

		public void GetSPZFileName(int p_nIndex, out string p_pbstrSPZFileName)
		{
			p_pbstrSPZFileName = GetFiles("ProtocolsPath", "*.spz")[p_nIndex];
		}

		public void GetSPZFileDescription(int p_nIndex, out string p_pbstrSPZFileDescription)
		{
			p_pbstrSPZFileDescription = GetDescription(GetFiles("ProtocolsPath", "*.spz")[p_nIndex]);
		}

		public void GetStacksCount(out int p_nStacksCount)
		{
			p_nStacksCount = GetFiles("StacksPath", "*.stk").Length;
		}

		public void GetStackFileName(int p_nIndex, out string p_pbstrStackFilePathName)
		{
			p_pbstrStackFilePathName = GetFiles("StacksPath", "*.stk")[p_nIndex];
		}

		public void GetStackFileDescription(int p_nIndex, out string p_pbstrStackFileDescription)
		{
			p_pbstrStackFileDescription = GetDescription(GetFiles("StacksPath", "*.stk")[p_nIndex]);
		}

		/// <summary>
		/// The protocol's colour as 0x00BBGGRR; black when its file names none or is missing.
		/// </summary>
		public void GetProtocolColor(string p_bstrtrTPAFilePathName, out int p_nColor)
		{
			p_nColor = 0;
			string sColor = File.Exists(p_bstrtrTPAFilePathName) ? GetSetting(p_bstrtrTPAFilePathName, "color") : null;
			if (sColor != null)
			{
				int nRgb = int.Parse(sColor, NumberStyles.HexNumber);
				p_nColor = ((nRgb >> 16) & 0xFF) | (nRgb & 0xFF00) | ((nRgb & 0xFF) << 16);
			}
		}

		public void SetProtocolColor(string p_bstrtrTPAFilePathName, int p_nColor)
		{
			int nRgb = ((p_nColor & 0xFF) << 16) | (p_nColor & 0xFF00) | ((p_nColor >> 16) & 0xFF);
			SetSetting(p_bstrtrTPAFilePathName, "color", nRgb.ToString("X6"));
		}

		/// <summary>
		/// The protocol's display level; 0 when its file names none.
		/// </summary>
		public void GetDisplayLevel(string p_bstrtrTPAFilePathName, out int p_nDisplayLevel)
		{
			string sLevel = GetSetting(p_bstrtrTPAFilePathName, "level");
			p_nDisplayLevel = (sLevel == null) ? 0 : int.Parse(sLevel);
		}

		public void SetDisplayLevel(string p_bstrtrTPAFilePathName, int p_nDisplayLevel)
		{
			SetSetting(p_bstrtrTPAFilePathName, "level", p_nDisplayLevel.ToString());
		}

		/// <summary>
		/// The settings are read from the file at each call, so there is nothing to bring up to date.
		/// </summary>
		public void UpdateProtocolInfo(string p_bstrtrTPAFilePathName)
		{
		}

		public void InsertStackFile(string p_bstrStackFilePathName)
		{
			CopyInto(p_bstrStackFilePathName, "StacksPath");
		}

		public void InsertSPZFile(string p_bstrSPZFilePathName)
		{
			CopyInto(p_bstrSPZFilePathName, "ProtocolsPath");
		}

		public void InsertNormFile(string p_bstrNormFilePathName)
		{
			CopyInto(p_bstrNormFilePathName, "ProtocolsPath");
		}

		public void DeleteStackFile(string p_bstrStackFilePathName)
		{
			File.Delete(p_bstrStackFilePathName);
		}

		public void DeleteProtocolFile(string p_bstrSPZFilePathName)
		{
			File.Delete(p_bstrSPZFilePathName);
		}
	}
}
