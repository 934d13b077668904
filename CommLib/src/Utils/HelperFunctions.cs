using System;
using System.Drawing;
using System.Globalization;
using CommLib.Enums;
using CommLib.Model;
using Zalrotor.LogicAnalyzer.Common;

namespace CommLib.Utils
{
	/// <summary>
	/// Helpers shared by the plug-ins: plug-in names, the conversion of times and voltages between
	/// values and display strings, the default fonts and probe names. Times and voltages are
	/// handled in pico units (picoseconds, picovolts), so 1500 is shown as "1.500 n" + "s".
	/// </summary>
	public class HelperFunctions
	{
		/// <summary>Unit prefixes from the largest down, with their size in pico units.</summary>
		private static readonly string[] m_asPrefixes = { "", "m", "u", "n", "p" };
		private static readonly decimal[] m_anFactors = { 1000000000000m, 1000000000m, 1000000m, 1000m, 1m };

		private static Font m_objDefaultBoldFont = null;
		private static Font m_objDefaultRegularFont = null;

		/// <summary>
		/// The plug-in's name, used as the caption of its messages; "" for none
		/// </summary>
		public static string GetPlugInName(TlaPlugInType p_nPlugInType)
		{
			switch (p_nPlugInType)
			{
				case TlaPlugInType.AUTO_DESKEW: return "AutoDeskew";
				case TlaPlugInType.IVERIFY: return "iVerify";
				case TlaPlugInType.PDE: return "Protocol Designer";
				case TlaPlugInType.GRAPH_WINDOW: return "Graph Window";
				case TlaPlugInType.PROTOCOL_WINDOW: return "Protocol Window";
				default: return string.Empty;
			}
		}

		/// <summary>
		/// A value in pico units as a number and a unit prefix, for example 1500 as "1.500 n"
		/// </summary>
		public static string ConvertToDisplayString(decimal p_nValue)
		{
			decimal nLevel;
			string sUnit;
			ParseToValueAndUnit(p_nValue, out nLevel, out sUnit);
			return nLevel.ToString("0.000", CultureInfo.InvariantCulture) + " " + sUnit;
		}

		/// <summary>
		/// Reads a number with an optional unit prefix and unit, for example "1.5 ns" or "-2V", in
		/// pico units; a number without a prefix is in whole units
		/// </summary>
		public static decimal ConvertStringToDecimal(string p_sValue)
		{
			string sValue = p_sValue.Trim().TrimEnd('s', 'S', 'V', 'v').TrimEnd();
			decimal nFactor = m_anFactors[0];
			if (sValue.Length > 0)
			{
				string sPrefix = sValue.Substring(sValue.Length - 1).Replace("\u00b5", "u");
				int nIndex = Array.IndexOf(m_asPrefixes, sPrefix);
				if (nIndex > 0)
				{
					nFactor = m_anFactors[nIndex];
					sValue = sValue.Substring(0, sValue.Length - 1).TrimEnd();
				}
			}
			return decimal.Parse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture) * nFactor;
		}

		/// <summary>
		/// A value in pico units expressed in the unit of the given prefix, for an axis label
		/// </summary>
		public static string ConvertToDisplayValueOfUint(decimal p_nValue, string p_sUnit, bool p_bVolt)
		{
			int nIndex = Array.IndexOf(m_asPrefixes, p_sUnit);
			decimal nValue = p_nValue / m_anFactors[nIndex < 0 ? m_anFactors.Length - 1 : nIndex];
			return nValue.ToString(p_bVolt ? "0.##" : "0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Splits a value in pico units into a number of at least 1 and its unit prefix
		/// </summary>
		public static void ParseToValueAndUnit(decimal p_nValue, out decimal p_nLevel, out string p_sUnit)
		{
			int nIndex = 0;
			while (p_nValue != 0 && nIndex < m_anFactors.Length - 1 && Math.Abs(p_nValue) < m_anFactors[nIndex])
				nIndex++;
			p_nLevel = p_nValue / m_anFactors[nIndex];
			p_sUnit = m_asPrefixes[nIndex];
		}

		/// <summary>
		/// Splits a slope in volts a second into volts per prefixed second, the number under 1000
		/// </summary>
		public static void ParseToValueAndUnitForSlope(decimal p_nSlope, ref decimal p_nNumerator, ref string p_sUnit)
		{
			int nIndex = 0;
			p_nNumerator = p_nSlope;
			while (nIndex < m_asPrefixes.Length - 1 && Math.Abs(p_nNumerator) >= 1000)
			{
				p_nNumerator /= 1000;
				nIndex++;
			}
			p_sUnit = m_asPrefixes[nIndex];
		}

		public static Font DefaultBoldFont
		{
			get
			{
				if (m_objDefaultBoldFont == null)
					m_objDefaultBoldFont = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
				return m_objDefaultBoldFont;
			}
		}

		public static Font DefaultRegularFont
		{
			get
			{
				if (m_objDefaultRegularFont == null)
					m_objDefaultRegularFont = new Font(SystemFonts.DefaultFont, FontStyle.Regular);
				return m_objDefaultRegularFont;
			}
		}

		/// <summary>
		/// A saved probe name that no channel of the system has as its hardware name, but one has
		/// as its name, becomes that channel's hardware name
		/// </summary>
		public static void GetNewProbeName(ref string p_sProbeName)
		{
			if (CmComponentManager.TlaSystem == null || p_sProbeName == null)
				return;
			string sAlternate = null;
			foreach (object objSource in CmComponentManager.TlaSystem.DataSources)
			{
				IStandardDataSource iSource = objSource as IStandardDataSource;
				if (iSource == null)
					continue;
				foreach (IChannelBit iBit in iSource.GetChannelGroupingObject().Bits)
				{
					if (iBit.HardwareName == p_sProbeName)
						return;
					if (sAlternate == null && iBit.Name == p_sProbeName)
						sAlternate = iBit.HardwareName;
				}
			}
			if (sAlternate != null)
				p_sProbeName = sAlternate;
		}
	}
}
