// Stand-in for the host's channel setup export and import: the module's channel groups and
// channels written to, and read back from, a delimited text file with a header line.
using System;
using System.Collections;
using System.IO;
using System.Text;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace TlaHost
{
	public class ChannelSetupFile
	{
		private const string GROUP = "Group";
		private const string CHANNEL = "Channel";
		private const string NAME = "Name";
		private const string POLARITY = "Polarity";
		private const string THRESHOLD = "Threshold";
		private const string COMPARE = "Compare";

		/// <summary>Writes one line a channel of each group (or of the module); 0, else -1 with the log.</summary>
		public static int Export(LAModule p_objModule, string p_sPath, ChannelImportExportOptions p_objOptions, ref string p_sLogPath)
		{
			string sDelimiter = p_objOptions.Delimiter == FieldDelimiter.Comma ? "," : p_objOptions.Delimiter == FieldDelimiter.Space ? " "
				: p_objOptions.Delimiter == FieldDelimiter.Semicolon ? ";" : "\t";
			ArrayList aFields = new ArrayList();
			if (p_objOptions.Group) aFields.Add(GROUP);
			aFields.Add(CHANNEL);
			if (p_objOptions.UserName) aFields.Add(NAME);
			if (p_objOptions.Polarity) aFields.Add(POLARITY);
			if (p_objOptions.Threshold) aFields.Add(THRESHOLD);
			if (p_objOptions.Compare) aFields.Add(COMPARE);
			StringBuilder sbText = new StringBuilder();
			sbText.Append(String.Join(sDelimiter, (string[])aFields.ToArray(typeof(string)))).Append(Environment.NewLine);
			if (p_objOptions.Group)
			{
				foreach (ChannelGroup objGroup in p_objModule.Grouping.Groups)
					for (short b = 0; b < objGroup.NumberOfBits; b++)
						AppendChannel(sbText, aFields, sDelimiter, objGroup.Name, (ChannelBit)objGroup.BitOfGroup(b));
			}
			else
			{
				foreach (ChannelBit objBit in p_objModule.Grouping.Bits)
					AppendChannel(sbText, aFields, sDelimiter, "", objBit);
			}
			try
			{
				if (p_objOptions.AppendOrAutoDetect)
					File.AppendAllText(p_sPath, sbText.ToString());
				else
					File.WriteAllText(p_sPath, sbText.ToString());
				return 0;
			}
			catch (Exception e)
			{
				return Log(p_sPath, e.Message, -1, ref p_sLogPath);
			}
		}

		/// <summary>
		/// Reads a file written by Export and applies it to the module: auto-detect applies every
		/// column the file has, custom options only the chosen ones. 0, 1 with warnings in the log
		/// (a channel the module lacks), else -1.
		/// </summary>
		public static int Import(LAModule p_objModule, string p_sPath, ChannelImportExportOptions p_objOptions, ref string p_sLogPath)
		{
			string[] asLines;
			try
			{
				asLines = File.ReadAllLines(p_sPath);
			}
			catch (Exception e)
			{
				return Log(p_sPath, e.Message, -1, ref p_sLogPath);
			}
			if (asLines.Length == 0)
				return Log(p_sPath, "The file holds no channel setup.", -1, ref p_sLogPath);
			char cDelimiter = asLines[0].IndexOf('\t') >= 0 ? '\t' : asLines[0].IndexOf(',') >= 0 ? ','
				: asLines[0].IndexOf(';') >= 0 ? ';' : ' ';
			ArrayList aFields = new ArrayList(asLines[0].Split(cDelimiter));
			if (!aFields.Contains(CHANNEL))
				return Log(p_sPath, "The file has no " + CHANNEL + " column.", -1, ref p_sLogPath);
			bool bAll = p_objOptions.AppendOrAutoDetect;
			bool bName = aFields.Contains(NAME) && (bAll || p_objOptions.UserName);
			bool bPolarity = aFields.Contains(POLARITY) && (bAll || p_objOptions.Polarity);
			bool bThreshold = aFields.Contains(THRESHOLD) && (bAll || p_objOptions.Threshold);
			bool bCompare = aFields.Contains(COMPARE) && (bAll || p_objOptions.Compare);
			bool bGroup = aFields.Contains(GROUP) && (bAll || p_objOptions.Group);
			StringBuilder sbWarnings = new StringBuilder();
			ArrayList aGroupNames = new ArrayList();
			ArrayList aGroupBits = new ArrayList();
			for (int i = 1; i < asLines.Length; i++)
			{
				if (asLines[i].Trim() == "")
					continue;
				string[] asValues = asLines[i].Split(cDelimiter);
				if (asValues.Length != aFields.Count)
				{
					sbWarnings.AppendLine("Line " + (i + 1) + ": " + asValues.Length + " fields where the header has " + aFields.Count + ".");
					continue;
				}
				ChannelBit objBit = p_objModule.Grouping.GetBit(asValues[aFields.IndexOf(CHANNEL)]);
				if (objBit == null)
				{
					sbWarnings.AppendLine("Line " + (i + 1) + ": the module has no channel " + asValues[aFields.IndexOf(CHANNEL)] + ".");
					continue;
				}
				if (bName && objBit.Name != asValues[aFields.IndexOf(NAME)]) objBit.Name = asValues[aFields.IndexOf(NAME)];
				if (bPolarity) objBit.Polarity = asValues[aFields.IndexOf(POLARITY)];
				if (bThreshold) objBit.Threshold = asValues[aFields.IndexOf(THRESHOLD)];
				if (bCompare) objBit.Compare = asValues[aFields.IndexOf(COMPARE)];
				if (bGroup && asValues[aFields.IndexOf(GROUP)] != "")
				{
					string sGroup = asValues[aFields.IndexOf(GROUP)];
					if (!aGroupNames.Contains(sGroup))
					{
						aGroupNames.Add(sGroup);
						aGroupBits.Add(new ArrayList());
					}
					((ArrayList)aGroupBits[aGroupNames.IndexOf(sGroup)]).Add(objBit);
				}
			}
			if (bGroup)
				p_objModule.Grouping.SetGroups(aGroupNames, aGroupBits);
			return sbWarnings.Length > 0 ? Log(p_sPath, sbWarnings.ToString(), 1, ref p_sLogPath) : 0;
		}

		private static void AppendChannel(StringBuilder p_sbText, ArrayList p_aFields, string p_sDelimiter, string p_sGroup, ChannelBit p_objBit)
		{
			ArrayList aValues = new ArrayList();
			foreach (string sField in p_aFields)
				aValues.Add(sField == GROUP ? p_sGroup : sField == CHANNEL ? p_objBit.HardwareName : sField == NAME ? p_objBit.Name
					: sField == POLARITY ? p_objBit.Polarity : sField == THRESHOLD ? p_objBit.Threshold : p_objBit.Compare);
			p_sbText.Append(String.Join(p_sDelimiter, (string[])aValues.ToArray(typeof(string)))).Append(Environment.NewLine);
		}

		/// <summary>
		/// Writes the messages to the log beside the file, or in the temporary folder where the
		/// file's folder takes none, and returns the result.
		/// </summary>
		private static int Log(string p_sPath, string p_sMessages, int p_nResult, ref string p_sLogPath)
		{
			p_sLogPath = Path.ChangeExtension(Path.GetFullPath(p_sPath), ".log");
			try
			{
				File.WriteAllText(p_sLogPath, p_sMessages);
			}
			catch (Exception)
			{
				p_sLogPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(p_sLogPath));
				File.WriteAllText(p_sLogPath, p_sMessages);
			}
			return p_nResult;
		}
	}
}
