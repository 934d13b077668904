// Part of the stand-ins for the vendor's native controls: the folders of the host's installation
// that the native stack editor, protocol editor and compiler output control read from the
// registry (the host's installation key, values ending in a separator).
using Microsoft.Win32;

namespace AxStandIn
{
	/// <summary>
	/// The host's installation folders, as written in the registry.
	/// </summary>
	public static class InstallPaths
	{
		private const string STR_INSTALL_KEY = "SOFTWARE\\Zalrotor\\TLA700";
		private const string STR_COMPILER_LOG = "~psdlc~Output.log";

		/// <summary>
		/// Folder of the protocol files and of the compiler log; null when not installed.
		/// </summary>
		public static string ProtocolsPath
		{
			get { return GetValue("ProtocolsPath"); }
		}

		/// <summary>
		/// The log the protocol compiler writes into the protocols folder and the compiler output
		/// control reads; null when not installed.
		/// </summary>
		public static string CompilerLogPath
		{
			get
			{
				string l_sProtocolsPath = ProtocolsPath;
				return (l_sProtocolsPath == null) ? null : l_sProtocolsPath + STR_COMPILER_LOG;
			}
		}

		/// <summary>
		/// Folder of the stack files; null when not installed.
		/// </summary>
		public static string StacksPath
		{
			get { return GetValue("StacksPath"); }
		}

		private static string GetValue(string p_sName)
		{
			using (RegistryKey l_objKey = Registry.LocalMachine.OpenSubKey(STR_INSTALL_KEY))
			{
				if (l_objKey == null)
				{
					return null;
				}
				return l_objKey.GetValue(p_sName) as string;
			}
		}
	}
}
