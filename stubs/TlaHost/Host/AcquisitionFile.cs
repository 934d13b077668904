// Stand-in for the analyzer's acquisition hardware: reads the modules, their channel groups and an
// acquisition from a plain text file, so that every plug-in computes on data the user gives.
//
// Format (one statement a line; '#' starts a comment; a name with blanks is written in "quotes"):
//   module <user name> <model name> <slot>    starts a module; the lines below belong to it
//   mainframe <n>                             mainframe number (default 1)
//   firmware <text>                           firmware version of the card
//   depth <n>                                 memory depth (default: the number of samples)
//   package <name>                            support package (selects a framer)
//   analog <n>                                analog outputs of the card (default 4)
//   clocking <mode> <mode> ...                supported clocking modes, ClockModeValue names
//                                             (default STATE_INT STATE_EXT)
//   reference <file path>                     a saved, read-only reference module
//   group <name> <bit> <bit> ...              a channel group, bits most significant first;
//                                             a bit is HardwareName or HardwareName=UserName;
//                                             the card's other channels are in no group
//   filter <name> <group> <hex value>         a data filter showing the samples whose group
//                                             holds the value
//   trigger <sample>                          the trigger sample (default 0)
//   date <yyyy-MM-dd HH:mm:ss>                the acquisition date
//   scope <user name> <model name>            the external oscilloscope on the module's analog
//                                             outputs (read by the eye analysis, BusScopeService)
//   volts <bit> <bit> ...                     channels (hardware names) whose voltages follow on
//                                             each sample line
//   samples                                   the samples follow, one a line:
//   <time in ps> <hex value of each group, in group order> [gap] [volts of each "volts" channel]
//                                             "gap" marks a gap in acquisition before the sample;
//                                             the voltages are in volts
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace TlaHost
{
	/// <summary>Reads the modules of an acquisition file.</summary>
	public class AcquisitionFile
	{
		/// <summary>Reads every module the file describes.</summary>
		public static ArrayList Read(string p_sPath)
		{
			ArrayList aModules = new ArrayList();
			LAModule objModule = null;
			bool bSamples = false;
			int nLine = 0;
			foreach (string sRawLine in File.ReadAllLines(p_sPath))
			{
				nLine++;
				string[] asToken = Split(sRawLine);
				if (asToken.Length == 0)
					continue;
				string sKey = asToken[0].ToLowerInvariant();
				try
				{
					if (sKey == "module")
					{
						objModule = new LAModule(asToken[1], asToken[2], int.Parse(asToken[3]));
						aModules.Add(objModule);
						bSamples = false;
						continue;
					}
					if (objModule == null)
						throw new FormatException("no module before this line");
					if (bSamples && !Char.IsLetter(sKey[0]))
					{
						objModule.Acquisition.AddSample(asToken);
						continue;
					}
					bSamples = false;
					switch (sKey)
					{
						case "mainframe": objModule.Card.MainframeNumber = int.Parse(asToken[1]); break;
						case "firmware": objModule.Card.FirmwareVersion = asToken[1]; break;
						case "depth": objModule.Depth = long.Parse(asToken[1]); break;
						case "package": objModule.SupportPackage = asToken[1]; break;
						case "analog": objModule.Card.NumberAnalogOutputs = int.Parse(asToken[1]); break;
						case "clocking": objModule.SetClockModes(asToken); break;
						case "reference": objModule.SetReference(asToken[1]); break;
						case "group": objModule.Grouping.AddGroup(asToken); break;
						case "filter":
							objModule.FilterList.Add(new Filter(asToken[1], objModule, asToken[2],
								ulong.Parse(asToken[3], NumberStyles.HexNumber)));
							break;
						case "trigger": objModule.Acquisition.TriggerSample = long.Parse(asToken[1]); break;
						case "date":
							objModule.Acquisition.Date = DateTime.ParseExact(String.Join(" ", asToken, 1, asToken.Length - 1), "yyyy-MM-dd HH:mm:ss",
								CultureInfo.InvariantCulture);
							break;
						case "samples": bSamples = true; break;
						case "scope": case "volts": break;
						default: throw new FormatException("unknown statement " + asToken[0]);
					}
				}
				catch (Exception e)
				{
					throw new FormatException(p_sPath + ":" + nLine + ": " + e.Message, e);
				}
			}
			foreach (LAModule objRead in aModules)
				objRead.Grouping.AddCardChannels();
			return aModules;
		}

		/// <summary>Splits a line into tokens; "quoted text" is one token; '#' ends the line.</summary>
		public static string[] Split(string p_sLine)
		{
			ArrayList aTokens = new ArrayList();
			StringBuilder sbToken = null;
			bool bQuoted = false;
			foreach (char c in p_sLine + " ")
			{
				if (c == '"')
				{
					if (bQuoted)
					{
						aTokens.Add(sbToken.ToString());
						sbToken = null;
					}
					else
						sbToken = new StringBuilder();
					bQuoted = !bQuoted;
				}
				else if (bQuoted)
					sbToken.Append(c);
				else if (c == '#')
					break;
				else if (Char.IsWhiteSpace(c))
				{
					if (sbToken != null)
						aTokens.Add(sbToken.ToString());
					sbToken = null;
				}
				else
				{
					if (sbToken == null)
						sbToken = new StringBuilder();
					sbToken.Append(c);
				}
			}
			if (sbToken != null && sbToken.Length > 0)
				aTokens.Add(sbToken.ToString());
			return (string[])aTokens.ToArray(typeof(string));
		}
	}
}
