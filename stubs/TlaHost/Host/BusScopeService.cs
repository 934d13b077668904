// Stand-in for the instrument's eye-diagram analysis (IBusScopeService): an oscilloscope on the
// logic analyzer module's analog outputs lays the waveforms of the analysed channels over each
// other around the edges of the clock channel. The oscilloscope and the channel voltages it
// measured are read from the acquisition file ("scope" and "volts" statements and the voltages on
// the sample lines, see AcquisitionFile.cs); the clock edges are those of the module's logic
// acquisition. The scope's waveform database has 50 points a division, 10 divisions across the
// set time range and 4 down the set voltage range (the plug-in's display ranges assume the same:
// 50 points a division, a tenth and a quarter of the ranges per division). Between two voltage
// samples the trace is drawn as a straight line, one point in every column it crosses. The
// channels are measured four at a time (the scope has four inputs, fed through the module's four
// analog outputs); each group raises a Cycle, the last one Complete, Stop raises Aborted.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace TlaHost
{
	public class BusScopeService : IBusScopeService
	{
		/// <summary>Points of the waveform database: 10 and 4 divisions of 50 points.</summary>
		public const int TIME_POINTS = 500;
		public const int VOLT_POINTS = 200;
		/// <summary>Inputs of the scope, channels measured in one cycle.</summary>
		public const int SCOPE_CHANNELS = 4;
		/// <summary>Milliseconds a cycle takes.</summary>
		public const int CYCLE_TIME = 200;

		/// <summary>The oscilloscope named by the acquisition file.</summary>
		public class Oscilloscope : ScopeModule, IDataSource, IPhysicalModule
		{
			private string m_sUserName;
			private string m_sModelName;

			public Oscilloscope(string p_sUserName, string p_sModelName)
			{
				m_sUserName = p_sUserName;
				m_sModelName = p_sModelName;
			}

			public override bool IsEnabled { get { return true; } }
			public string UserName { get { return m_sUserName; } }
			public string ModelName { get { return m_sModelName; } }
			public string FileName { get { return ""; } }
			public string FilePath { get { return ""; } }
			public bool IsReadOnlySetup { get { return false; } }
			public bool IsReference { get { return false; } }
		}

		private TlaSystem m_objSystem;
		private LAModule m_objModule;
		private Oscilloscope m_objScope;
		private ArrayList m_aVoltChannels = new ArrayList();	// hardware names of the "volts" statement
		private ArrayList m_aSampleVolts = new ArrayList();	// double[] a sample, in that order
		private IChannelBit[] m_aChannels = new IChannelBit[0];
		private string m_sClock;
		private bool m_bClockRising;
		private string m_sQualifier;
		private bool m_bQualifierHigh;
		private double m_nVertMin;
		private double m_nVertMax;
		private decimal m_nHorzMin;
		private decimal m_nHorzMax;
		private BusScopeRunControl m_eAcqMode = BusScopeRunControl.NONE;
		private long m_nAnalysisTime;
		private ArrayList m_aResults = new ArrayList();		// int[,] of each channel measured
		private long m_nWaveforms;
		private Timer m_objTimer;

		public BusScopeService(TlaSystem p_objSystem)
		{
			m_objSystem = p_objSystem;
			Default();
		}

		#region IBusScopeService

		/// <summary>Forgets the module and the settings; the service is not valid until set up.</summary>
		public void Default()
		{
			StopTimer();
			m_objModule = null;
			m_objScope = null;
			m_aChannels = new IChannelBit[0];
			m_sClock = null;
			m_sQualifier = null;
			m_nVertMin = 0;
			m_nVertMax = 0;
			m_nHorzMin = 0;
			m_nHorzMax = 0;
			m_eAcqMode = BusScopeRunControl.NONE;
			m_nAnalysisTime = 0;
		}

		/// <summary>The module whose channels are analysed; throws when no scope is on it.</summary>
		public ILAModule CurrentModule
		{
			get { return m_objModule; }
			set
			{
				m_objModule = value as LAModule;
				m_objScope = null;
				if (m_objModule == null)
					return;
				ReadAnalogSection();
				if (m_objScope == null)
					throw new BusServiceException(BusServiceExceptionReason.ERROR_NO_SCOPE_PRESENT, "No external oscilloscope connected.");
			}
		}

		public ScopeModule CurrentScopeModule
		{
			get { return m_objScope; }
		}

		public bool IsValid
		{
			get { return m_objModule != null && m_objScope != null; }
		}

		/// <summary>The scope acquires the same hits in its fast and its normal mode.</summary>
		public BusScopeRunControl ScopeAcqModesSupported
		{
			get { return m_objScope == null ? BusScopeRunControl.NONE : BusScopeRunControl.MODE_FAST_AND_NORMAL; }
		}

		public BusScopeRunControl CurrentAcqMode
		{
			set { m_eAcqMode = value; }
		}

		/// <summary>The longest the analysis may take, in seconds; it always takes less here.</summary>
		public long AnalysisTime
		{
			set { m_nAnalysisTime = value; }
		}

		public void SetAnalyzeChannels(IChannelBit[] p_aChannels)
		{
			m_aChannels = p_aChannels;
		}

		/// <summary>"/CLK" or "\CLK": the clock's rising or falling edges; ",/QUAL" or ",\QUAL"
		/// after it: only the edges at which the qualifier is high or low.</summary>
		public void SetClocking(string p_sClocking)
		{
			string[] asParts = p_sClocking.Split(',');
			string sClock = asParts[0];
			if (m_objModule == null || sClock.Length < 2 || m_objModule.Grouping.GetBit(sClock.Substring(1)) == null)
				throw new BusServiceException(BusServiceExceptionReason.InvalidClock, "No clock channel " + sClock);
			m_sClock = sClock.Substring(1);
			m_bClockRising = sClock[0] != '\\';
			m_sQualifier = null;
			if (asParts.Length > 1)
			{
				if (asParts[1].Length < 2 || m_objModule.Grouping.GetBit(asParts[1].Substring(1)) == null)
					throw new BusServiceException(BusServiceExceptionReason.InvalidClock, "No qualifier channel " + asParts[1]);
				m_sQualifier = asParts[1].Substring(1);
				m_bQualifierHigh = asParts[1][0] != '\\';
			}
		}

		public void SetVertical(double p_nMin, double p_nMax)
		{
			if (p_nMin >= p_nMax)
				throw new BusServiceException(BusServiceExceptionReason.UNABLE_TO_COMPLY_WITH_REQUEST, "Vertical minimum not below maximum");
			m_nVertMin = p_nMin;
			m_nVertMax = p_nMax;
		}

		public void SetHorizontal(decimal p_nMin, decimal p_nMax)
		{
			if (p_nMin >= p_nMax)
				throw new BusServiceException(BusServiceExceptionReason.UNABLE_TO_COMPLY_WITH_REQUEST, "Horizontal minimum not below maximum");
			m_nHorzMin = p_nMin;
			m_nHorzMax = p_nMax;
		}

		/// <summary>Starts measuring the analysed channels, a group of four each cycle.</summary>
		public void Start()
		{
			if (!IsValid || m_sClock == null || m_aChannels.Length == 0 || m_nHorzMin >= m_nHorzMax || m_nVertMin >= m_nVertMax)
				throw new BusServiceException(BusServiceExceptionReason.UNABLE_TO_COMPLY_WITH_REQUEST, "The eye analysis is not set up");
			StopTimer();
			m_aResults = new ArrayList();
			m_nWaveforms = 0;
			m_objTimer = new Timer();
			m_objTimer.Interval = CYCLE_TIME;
			m_objTimer.Tick += new EventHandler(Cycle);
			m_objTimer.Start();
		}

		/// <summary>Ends a running analysis; what was measured stays.</summary>
		public void Stop()
		{
			if (m_objTimer == null)
				return;
			StopTimer();
			RaiseAnalysisEvent(AnalysisStopReason.Aborted);
		}

		public double GetProgress()
		{
			return m_aChannels.Length == 0 ? 0 : 100.0 * m_aResults.Count / m_aChannels.Length;
		}

		/// <summary>The hits of the channels measured so far, the waveforms laid over each and the
		/// largest hit of the channels' hits added cell by cell.</summary>
		public int[][,] GetResults(out long[] p_aWaveformCounts, out uint p_nMaxHits)
		{
			int[][,] aResults = (int[][,])m_aResults.ToArray(typeof(int[,]));
			p_aWaveformCounts = new long[aResults.Length];
			p_nMaxHits = 0;
			for (int i = 0; i < aResults.Length; i++)
				p_aWaveformCounts[i] = m_nWaveforms;
			for (int nRow = 0; nRow < VOLT_POINTS && aResults.Length > 0; nRow++)
			{
				for (int nCol = 0; nCol < TIME_POINTS; nCol++)
				{
					uint nHits = 0;
					foreach (int[,] aHits in aResults)
						nHits += (uint)aHits[nRow, nCol];
					p_nMaxHits = Math.Max(p_nMaxHits, nHits);
				}
			}
			return aResults;
		}

		/// <summary>The module (index of its cards) of the channel on scope input p_nDsoChannel,
		/// or -1; the group being measured, else the first group.</summary>
		public int GetLAModuleForDSOChannel(int p_nDsoChannel)
		{
			return RoutedChannel(p_nDsoChannel) < 0 ? -1 : 0;
		}

		/// <summary>The module's analog output feeding scope input p_nDsoChannel, or -1.</summary>
		public int GetLAMuxChannelForDSOChannel(int p_nDsoChannel)
		{
			return RoutedChannel(p_nDsoChannel) < 0 ? -1 : p_nDsoChannel;
		}

		public event AnalysisStoppedHandler AnalysisEvent;

		#endregion

		#region Measuring

		/// <summary>The analysed channel on scope input p_nDsoChannel, or -1.</summary>
		private int RoutedChannel(int p_nDsoChannel)
		{
			int nGroupStart = m_aResults.Count < m_aChannels.Length ? m_aResults.Count - m_aResults.Count % SCOPE_CHANNELS : 0;
			int nChannel = nGroupStart + p_nDsoChannel;
			return (p_nDsoChannel >= 0 && p_nDsoChannel < SCOPE_CHANNELS && nChannel < m_aChannels.Length) ? nChannel : -1;
		}

		/// <summary>One cycle: measures the next group of channels.</summary>
		private void Cycle(object sender, EventArgs e)
		{
			ArrayList aEdges = GetClockEdges();
			int nEnd = Math.Min(m_aResults.Count + SCOPE_CHANNELS, m_aChannels.Length);

			for (int i = m_aResults.Count; i < nEnd; i++)
			{
				int nVolts = m_aVoltChannels.IndexOf(m_aChannels[i].HardwareName);
				if (nVolts < 0)
				{
					// the scope got no signal from this channel
					StopTimer();
					RaiseAnalysisEvent(AnalysisStopReason.BusScopeError);
					return;
				}
				m_aResults.Add(GetHits(aEdges, nVolts));
			}
			RaiseAnalysisEvent(AnalysisStopReason.Cycle);
			if (m_aResults.Count == m_aChannels.Length && m_objTimer != null)
			{
				StopTimer();
				RaiseAnalysisEvent(AnalysisStopReason.Complete);
			}
		}

		/// <summary>The times of the clock edges (qualified) whose time range lies in the acquisition.</summary>
		private ArrayList GetClockEdges()
		{
			ArrayList aEdges = new ArrayList();
			AcquisitionData objData = m_objModule.Acquisition;
			IChannelBit iClock = m_objModule.Grouping.GetBit(m_sClock);
			IChannelBit iQualifier = m_sQualifier == null ? null : m_objModule.Grouping.GetBit(m_sQualifier);
			long nSamples = Math.Min(objData.SampleCount, m_aSampleVolts.Count);

			if (nSamples == 0)
				return aEdges;
			decimal nFirst = objData.GetTimestamp(0, DataSetValue.Main);
			decimal nLast = objData.GetTimestamp(nSamples - 1, DataSetValue.Main);
			for (long i = 1; i < nSamples; i++)
			{
				bool bLevel = objData.GetBitValue(i, iClock);
				if (bLevel == objData.GetBitValue(i - 1, iClock) || bLevel != m_bClockRising)
					continue;
				if (iQualifier != null && objData.GetBitValue(i, iQualifier) != m_bQualifierHigh)
					continue;
				decimal nTime = objData.GetTimestamp(i, DataSetValue.Main);
				if (nTime + m_nHorzMin >= nFirst && nTime + m_nHorzMax <= nLast)
					aEdges.Add(nTime);
			}
			return aEdges;
		}

		/// <summary>The hits of one channel: each waveform around a clock edge, drawn as straight
		/// lines between its voltage samples, hits one point in every column it crosses.</summary>
		private int[,] GetHits(ArrayList p_aEdges, int p_nVolts)
		{
			int[,] aHits = new int[VOLT_POINTS, TIME_POINTS];
			AcquisitionData objData = m_objModule.Acquisition;
			int nSamples = (int)Math.Min(objData.SampleCount, m_aSampleVolts.Count);
			double nHorzMin = (double)m_nHorzMin;
			double nTimeStep = (double)(m_nHorzMax - m_nHorzMin) / TIME_POINTS;
			double nVoltStep = (m_nVertMax - m_nVertMin) / VOLT_POINTS;

			foreach (decimal nEdge in p_aEdges)
			{
				double nClock = (double)nEdge;
				for (int i = 0; i + 1 < nSamples; i++)
				{
					double nTime1 = (double)objData.GetTimestamp(i, DataSetValue.Main) - nClock;
					double nTime2 = (double)objData.GetTimestamp(i + 1, DataSetValue.Main) - nClock;
					if (nTime2 <= nHorzMin || nTime1 >= nHorzMin + TIME_POINTS * nTimeStep || nTime2 <= nTime1)
						continue;
					double nVolt1 = ((double[])m_aSampleVolts[i])[p_nVolts];
					double nVolt2 = ((double[])m_aSampleVolts[i + 1])[p_nVolts];
					int nCol = Math.Max(0, (int)Math.Ceiling((nTime1 - nHorzMin) / nTimeStep - 0.5));
					for (; nCol < TIME_POINTS; nCol++)
					{
						double nTime = nHorzMin + (nCol + 0.5) * nTimeStep;
						if (nTime >= nTime2)
							break;
						if (nTime < nTime1)
							continue;
						double nVolt = nVolt1 + (nVolt2 - nVolt1) * (nTime - nTime1) / (nTime2 - nTime1);
						int nRow = (int)Math.Floor((m_nVertMax - nVolt) / nVoltStep);
						if (nRow >= 0 && nRow < VOLT_POINTS)
							aHits[nRow, nCol]++;
					}
				}
			}
			m_nWaveforms = p_aEdges.Count;
			return aHits;
		}

		/// <summary>Reads the scope and the voltages of the current module from the acquisition file.</summary>
		private void ReadAnalogSection()
		{
			bool bModule = false;
			bool bSamples = false;
			int nGroups = 0;

			m_aVoltChannels = new ArrayList();
			m_aSampleVolts = new ArrayList();
			if (m_objModule.IsReference || m_objSystem.AcquisitionFilePath == null)
				return;
			foreach (string sLine in File.ReadAllLines(m_objSystem.AcquisitionFilePath))
			{
				string[] asToken = AcquisitionFile.Split(sLine);
				if (asToken.Length == 0)
					continue;
				string sKey = asToken[0].ToLowerInvariant();
				if (sKey == "module")
				{
					bModule = int.Parse(asToken[3]) == m_objModule.Card.Slot;
					bSamples = false;
					nGroups = 0;
					continue;
				}
				if (!bModule)
					continue;
				if (bSamples && !Char.IsLetter(sKey[0]))
				{
					int nFirst = 1 + nGroups;
					if (asToken.Length > nFirst && asToken[nFirst].ToLowerInvariant() == "gap")
						nFirst++;
					double[] aVolts = new double[m_aVoltChannels.Count];
					for (int i = 0; i < aVolts.Length && nFirst + i < asToken.Length; i++)
						aVolts[i] = double.Parse(asToken[nFirst + i], CultureInfo.InvariantCulture);
					m_aSampleVolts.Add(aVolts);
					continue;
				}
				bSamples = false;
				switch (sKey)
				{
					case "group": nGroups++; break;
					case "scope": m_objScope = new Oscilloscope(asToken[1], asToken[2]); break;
					case "volts":
						for (int i = 1; i < asToken.Length; i++)
							m_aVoltChannels.Add(asToken[i]);
						break;
					case "samples": bSamples = true; break;
				}
			}
		}

		private void StopTimer()
		{
			if (m_objTimer == null)
				return;
			m_objTimer.Stop();
			m_objTimer.Dispose();
			m_objTimer = null;
		}

		private void RaiseAnalysisEvent(AnalysisStopReason p_eReason)
		{
			if (AnalysisEvent != null)
				AnalysisEvent(this, new AnalysisStoppedEventArgs(p_eReason));
		}

		#endregion
	}
}
