// Stand-in for the instrument's deskew service (IBusDeskewService): it analyses the acquisition of
// the current module as the instrument would analyse live signals, and keeps the sample points and
// setup/hold violation windows the plug-in writes to the module.
//
// - The clock is the clock definition's clock channels ("0,CK0(),rising;Q0(),activeHigh/1,..."; a
//   name "CK0()" is the channel CK0), the edges of a row counting where its qualifiers are at their
//   level.
// - Data valid window analysis: each analysed channel's transitions are taken relative to every
//   clock edge whose search range lies inside the acquisition; the windows are the stretches between
//   those relative transition times inside the search range, as TimeRange(setup, hold) with setup
//   before the edge, hold after it. GetDVWAProgress is -1 while the clock is looked for, then the
//   share of channels done.
// - Setup/hold violation analysis: a violation is a transition of a channel inside its window
//   (setup before, hold after a clock edge). Each pass reads the acquisition again, as the
//   instrument acquires again; a finite run stops at the specified number of violations.
// - Quality: at most 30,000,000 samples (high), 10,000,000 (low) or the given number (custom).
// - Support package: a module with one offers a configuration for each group of several channels,
//   with the settings "rising" and "falling" ("Data,rising"); its clock is the module's first group
//   of one channel.
// Each analysis step takes STEP_TIME ms, so that progress can be seen. The stopped events are raised
// through the synchronization context of the thread that started the analysis.
using System;
using System.Collections;
using System.Threading;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace TlaHost
{
	public class BusDeskewService : IBusDeskewService
	{
		/// <summary>
		/// Time each analysis step takes, in ms.
		/// </summary>
		public const int STEP_TIME = 100;

		private TlaSystem m_objSystem;
		private LAModule m_objModule = null;
		private bool m_bBasicMode = true;
		private bool m_bDemuxedUsed = false;
		private IChannelBit[] m_aAnalyzeChannels = new IChannelBit[0];
		private string m_sClockDefinition = "";
		private TimeRange m_objSearchRange = null;
		private DVWAQualityLevel m_nQuality = DVWAQualityLevel.HI_QUALITY;
		private long m_nSamples = 0;
		private long m_nSpecifiedViolations = 1;

		private object m_objLock = new object();
		private Hashtable m_objDVWResults = new Hashtable();		// hardware name -> TimeRange[]
		private Hashtable m_objSampleWindows = new Hashtable();		// hardware name|mode|edge -> TimeRange
		private Hashtable m_objViolationWindows = new Hashtable();	// hardware name -> TimeRange
		private Hashtable m_objAnalysisWindows = new Hashtable();	// hardware name -> TimeRange
		private float m_fProgress = 0;
		private long m_nViolations = 0;
		private Thread m_objWorker = null;
		private volatile bool m_bStop = false;

		public BusDeskewService(TlaSystem p_objSystem)
		{
			m_objSystem = p_objSystem;
		}

		#region Settings

		public ILAModule CurrentModule
		{
			set
			{
				if (!(value is LAModule))
					throw new BusServiceException(BusServiceExceptionReason.INSTRUMENT_NOT_CONNECTED, "The module is not connected.");
				m_objModule = (LAModule)value;
			}
		}

		public bool IsBasicMode
		{
			set { m_bBasicMode = value; }
		}

		/// <summary>The stand-in's modules acquire without demultiplexing; the flag is kept.</summary>
		public bool IsDemuxedUsed
		{
			set { m_bDemuxedUsed = value; }
		}

		public void SetAnalyzeChannels(IChannelBit[] p_aChannels)
		{
			m_aAnalyzeChannels = (p_aChannels == null) ? new IChannelBit[0] : (IChannelBit[])p_aChannels.Clone();
		}

		public IChannelBit[] GetAnalyzeChannels()
		{
			return (IChannelBit[])m_aAnalyzeChannels.Clone();
		}

		public string ClockDefinition
		{
			set { m_sClockDefinition = (value == null) ? "" : value; }
		}

		public void SetDVWAParameters(TimeRange p_objSearchRange, DVWAQualityLevel p_nQuality, long p_nSamples)
		{
			m_objSearchRange = p_objSearchRange;
			m_nQuality = p_nQuality;
			m_nSamples = p_nSamples;
		}

		public long SpecifiedViolations
		{
			set { m_nSpecifiedViolations = value; }
		}

		/// <summary>The search range set last; else one clock period on either side of the edge.</summary>
		public TimeRange AnalysisRange
		{
			get
			{
				TimeRange objRange = (m_objSearchRange != null) ? m_objSearchRange : ClockCycle(GetClockEdges(SampleLimit()));
				if (objRange == null)
					throw new BusServiceException(BusServiceExceptionReason.INSTRUMENT_NOT_READY, "No clock was found.");
				return objRange;
			}
		}

		/// <summary>One mean clock period on either side of the edge; null for fewer than two edges.</summary>
		private TimeRange ClockCycle(ArrayList p_aEdges)
		{
			if (p_aEdges.Count < 2)
				return null;
			decimal nPeriod = ((decimal)p_aEdges[p_aEdges.Count - 1] - (decimal)p_aEdges[0]) / (p_aEdges.Count - 1);
			return new TimeRange(nPeriod, nPeriod);
		}

		#endregion

		#region Module settings

		public TimeRange GetSHW(IChannelBit p_iChannel, ClockModeValue p_nClockMode, bool p_bSecondEdge)
		{
			return Lookup(m_objSampleWindows, SampleWindowKey(p_iChannel, p_nClockMode, p_bSecondEdge));
		}

		public void SetSHW(IChannelBit p_iChannel, ClockModeValue p_nClockMode, TimeRange p_objWindow, bool p_bSecondEdge)
		{
			lock (m_objLock)
				m_objSampleWindows[SampleWindowKey(p_iChannel, p_nClockMode, p_bSecondEdge)] = p_objWindow;
		}

		public TimeRange GetSHV(IChannelBit p_iChannel)
		{
			return Lookup(m_objViolationWindows, p_iChannel.HardwareName);
		}

		public void SetSHV(IChannelBit p_iChannel, TimeRange p_objWindow)
		{
			lock (m_objLock)
				m_objViolationWindows[p_iChannel.HardwareName] = p_objWindow;
		}

		public TimeRange GetSHVAValue(IChannelBit p_iChannel)
		{
			return Lookup(m_objAnalysisWindows, p_iChannel.HardwareName);
		}

		public void SetSHVAValue(IChannelBit p_iChannel, TimeRange p_objWindow)
		{
			lock (m_objLock)
				m_objAnalysisWindows[p_iChannel.HardwareName] = p_objWindow;
		}

		/// <summary>A window never set reads (0, 0).</summary>
		private TimeRange Lookup(Hashtable p_objTable, string p_sKey)
		{
			lock (m_objLock)
			{
				TimeRange objWindow = (TimeRange)p_objTable[p_sKey];
				return (objWindow == null) ? new TimeRange(0, 0) : objWindow;
			}
		}

		private string SampleWindowKey(IChannelBit p_iChannel, ClockModeValue p_nClockMode, bool p_bSecondEdge)
		{
			return p_iChannel.HardwareName + "|" + p_nClockMode + "|" + p_bSecondEdge;
		}

		#endregion

		#region Support package

		public string[] GetBDConfigurations()
		{
			if (m_objModule == null || m_objModule.GetSupportPackageName().Length == 0)
				return null;
			ArrayList aConfigurations = new ArrayList();
			foreach (ChannelGroup objGroup in m_objModule.Grouping.Groups)
			{
				if (objGroup.NumberOfBits > 1)
				{
					aConfigurations.Add(objGroup.Name + ",rising");
					aConfigurations.Add(objGroup.Name + ",falling");
				}
			}
			return (string[])aConfigurations.ToArray(typeof(string));
		}

		public void LoadCustomSettings(string p_sConfiguration, string p_sSetting)
		{
			ChannelGroup objBus = (m_objModule == null) ? null : m_objModule.Grouping.GetGroup(p_sConfiguration);
			if (objBus == null || m_objModule.GetSupportPackageName().Length == 0)
				throw new BusServiceException(BusServiceExceptionReason.UNABLE_TO_COMPLY_WITH_REQUEST,
					"The support package has no configuration " + p_sConfiguration + ".");
			ArrayList aChannels = new ArrayList();
			for (short i = 0; i < objBus.NumberOfBits; i++)
				aChannels.Add(objBus.BitOfGroup(i));
			m_aAnalyzeChannels = (IChannelBit[])aChannels.ToArray(typeof(IChannelBit));
			foreach (ChannelGroup objGroup in m_objModule.Grouping.Groups)
			{
				if (objGroup.NumberOfBits == 1)
				{
					m_sClockDefinition = "0," + objGroup.BitOfGroup(0).HardwareName + "," + p_sSetting;
					break;
				}
			}
			m_objSearchRange = null;
		}

		#endregion

		#region Data valid window analysis

		public event AnalysisStoppedHandler DVWStopped;
		public event AnalysisStoppedHandler SHVStopped;

		public void StartDVWA(bool p_bInfinite)
		{
			Start(new ThreadStart(RunDVWA));
		}

		public void StopDVWA()
		{
			m_bStop = true;
		}

		public float GetDVWAProgress()
		{
			return m_fProgress;
		}

		public TimeRange[] GetDVWAResults(IChannelBit p_iChannel)
		{
			lock (m_objLock)
				return (TimeRange[])m_objDVWResults[p_iChannel.HardwareName];
		}

		private void RunDVWA()
		{
			m_fProgress = -1;
			Thread.Sleep(STEP_TIME);
			long nSamples = SampleLimit();
			ArrayList aEdges = GetClockEdges(nSamples);
			if (aEdges.Count == 0)
			{
				Raise(DVWStopped, AnalysisStopReason.Error);
				return;
			}
			TimeRange objRange = (m_objSearchRange != null) ? m_objSearchRange : ClockCycle(aEdges);
			if (objRange == null)
			{
				Raise(DVWStopped, AnalysisStopReason.Error);
				return;
			}
			ArrayList aInside = EdgesInside(aEdges, objRange, nSamples);
			m_fProgress = 0;
			for (int i = 0; i < m_aAnalyzeChannels.Length && !m_bStop; i++)
			{
				TimeRange[] aWindows = GetValidWindows(m_aAnalyzeChannels[i], aInside, objRange, nSamples);
				lock (m_objLock)
					m_objDVWResults[m_aAnalyzeChannels[i].HardwareName] = aWindows;
				Thread.Sleep(STEP_TIME);
				m_fProgress = (float)(i + 1) / m_aAnalyzeChannels.Length;
			}
			Raise(DVWStopped, m_bStop ? AnalysisStopReason.UserRequest : AnalysisStopReason.Complete);
		}

		/// <summary>
		/// The edges whose search range lies inside the acquired samples; all of them when none
		/// does.
		/// </summary>
		private ArrayList EdgesInside(ArrayList p_aEdges, TimeRange p_objRange, long p_nSamples)
		{
			decimal nFirst = Timestamp(0);
			decimal nLast = Timestamp(p_nSamples - 1);
			ArrayList aInside = new ArrayList();
			foreach (decimal nEdge in p_aEdges)
				if (nEdge - p_objRange.Time1 >= nFirst && nEdge + p_objRange.Time2 <= nLast)
					aInside.Add(nEdge);
			return (aInside.Count > 0) ? aInside : p_aEdges;
		}

		/// <summary>
		/// The stretches between the channel's transitions, taken relative to the edges, inside
		/// the search range.
		/// </summary>
		private TimeRange[] GetValidWindows(IChannelBit p_iChannel, ArrayList p_aEdges, TimeRange p_objRange, long p_nSamples)
		{
			ArrayList aTransitions = GetTransitions(p_iChannel, p_nSamples);
			ArrayList aRelative = new ArrayList();
			foreach (decimal nEdge in p_aEdges)
			{
				foreach (decimal nTransition in aTransitions)
				{
					decimal nRelative = nTransition - nEdge;
					if (nRelative > -p_objRange.Time1 && nRelative < p_objRange.Time2 && !aRelative.Contains(nRelative))
						aRelative.Add(nRelative);
				}
			}
			aRelative.Sort();
			aRelative.Insert(0, -p_objRange.Time1);
			aRelative.Add(p_objRange.Time2);
			ArrayList aWindows = new ArrayList();
			for (int i = 1; i < aRelative.Count; i++)
			{
				decimal nStart = (decimal)aRelative[i - 1];
				decimal nEnd = (decimal)aRelative[i];
				if (nEnd > nStart)
					aWindows.Add(new TimeRange(-nStart, nEnd));
			}
			return (TimeRange[])aWindows.ToArray(typeof(TimeRange));
		}

		#endregion

		#region Setup/hold violation analysis

		public void StartSHVA(bool p_bInfinite)
		{
			m_nViolations = 0;
			Start(delegate { RunSHVA(p_bInfinite); });
		}

		public void StopSHVA()
		{
			m_bStop = true;
		}

		public long GetSHVAViolations()
		{
			return Interlocked.Read(ref m_nViolations);
		}

		private void RunSHVA(bool p_bInfinite)
		{
			long nSamples = SampleLimit();
			ArrayList aEdges = GetClockEdges(nSamples);
			if (aEdges.Count == 0)
			{
				Raise(SHVStopped, AnalysisStopReason.ViolationError);
				return;
			}
			ArrayList aTransitions = new ArrayList();
			foreach (IChannelBit iChannel in m_aAnalyzeChannels)
				aTransitions.Add(GetTransitions(iChannel, nSamples));

			while (!m_bStop)
			{
				// One pass over the acquisition, as one more acquisition of the instrument
				for (int i = 0; i < m_aAnalyzeChannels.Length && !m_bStop; i++)
				{
					TimeRange objWindow = GetSHVAValue(m_aAnalyzeChannels[i]);
					foreach (decimal nEdge in aEdges)
					{
						foreach (decimal nTransition in (ArrayList)aTransitions[i])
						{
							if (nTransition > nEdge - objWindow.Time1 && nTransition < nEdge + objWindow.Time2)
							{
								Interlocked.Increment(ref m_nViolations);
								if (!p_bInfinite && Interlocked.Read(ref m_nViolations) >= m_nSpecifiedViolations)
								{
									Raise(SHVStopped, AnalysisStopReason.ViolationComplete);
									return;
								}
								break;
							}
						}
					}
				}
				Thread.Sleep(2 * STEP_TIME);
			}
			Raise(SHVStopped, AnalysisStopReason.ViolationUserRequest);
		}

		#endregion

		#region Acquisition

		private void Start(ThreadStart p_objRun)
		{
			if (m_objModule == null)
				throw new BusServiceException(BusServiceExceptionReason.INSTRUMENT_NOT_READY, "No module is selected for analysis.");
			if (m_objWorker != null && m_objWorker.IsAlive)
				throw new BusServiceException(BusServiceExceptionReason.INSTRUMENT_NOT_READY, "An analysis is running.");
			m_bStop = false;
			m_fProgress = 0;
			SynchronizationContext objContext = SynchronizationContext.Current;
			m_objWorker = new Thread(delegate ()
			{
				m_objContext = objContext;
				p_objRun();
			});
			m_objWorker.IsBackground = true;
			m_objWorker.Start();
		}

		private SynchronizationContext m_objContext = null;

		/// <summary>Raises a stopped event on the thread that started the analysis.</summary>
		private void Raise(AnalysisStoppedHandler p_objHandler, AnalysisStopReason p_nReason)
		{
			if (p_objHandler == null)
				return;
			AnalysisStoppedEventArgs objArgs = new AnalysisStoppedEventArgs(p_nReason);
			if (m_objContext != null)
				m_objContext.Post(delegate { p_objHandler(this, objArgs); }, null);
			else
				p_objHandler(this, objArgs);
		}

		/// <summary>The samples the quality allows, at most those acquired.</summary>
		private long SampleLimit()
		{
			long nLimit = (m_nQuality == DVWAQualityLevel.HI_QUALITY) ? 30000000
				: (m_nQuality == DVWAQualityLevel.LOW_QUALITY) ? 10000000 : m_nSamples;
			return (m_objModule == null) ? 0 : Math.Min(nLimit, m_objModule.Acquisition.SampleCount);
		}

		private decimal Timestamp(long p_nSample)
		{
			return m_objModule.Acquisition.GetTimestamp(p_nSample, DataSetValue.Main);
		}

		/// <summary>The times of the samples where the channel's level differs from the sample before.</summary>
		private ArrayList GetTransitions(IChannelBit p_iChannel, long p_nSamples)
		{
			ArrayList aTransitions = new ArrayList();
			AcquisitionData objData = m_objModule.Acquisition;
			for (long s = 1; s < p_nSamples; s++)
				if (objData.GetBitValue(s, p_iChannel) != objData.GetBitValue(s - 1, p_iChannel))
					aTransitions.Add(Timestamp(s));
			return aTransitions;
		}

		/// <summary>The clock edges of the clock definition, in time order.</summary>
		private ArrayList GetClockEdges(long p_nSamples)
		{
			ArrayList aEdges = new ArrayList();
			if (m_objModule == null)
				return aEdges;
			AcquisitionData objData = m_objModule.Acquisition;
			foreach (string sRow in m_sClockDefinition.Split('/'))
			{
				string[] asTerms = sRow.Split(';');
				string[] asClock = asTerms[0].Split(',');
				if (asClock.Length < 3)
					continue;
				IChannelBit iClock = FindChannel(asClock[1]);
				if (iClock == null)
					continue;
				bool bRising = asClock[2].Trim() != "falling";
				for (long s = 1; s < p_nSamples; s++)
				{
					bool bLevel = objData.GetBitValue(s, iClock);
					if (bLevel == objData.GetBitValue(s - 1, iClock) || bLevel != bRising)
						continue;
					bool bQualified = true;
					for (int q = 1; q < asTerms.Length; q++)
					{
						string[] asQualifier = asTerms[q].Split(',');
						IChannelBit iQualifier = FindChannel(asQualifier[0]);
						bool bActiveHigh = asQualifier.Length < 2 || asQualifier[1].Trim() != "activeLow";
						if (iQualifier == null || objData.GetBitValue(s, iQualifier) != bActiveHigh)
							bQualified = false;
					}
					if (bQualified && !aEdges.Contains(Timestamp(s)))
						aEdges.Add(Timestamp(s));
				}
			}
			aEdges.Sort();
			return aEdges;
		}

		/// <summary>A channel of the module by hardware name ("CK0()" names CK0) or user name.</summary>
		private IChannelBit FindChannel(string p_sName)
		{
			string sName = p_sName.Trim();
			if (sName.EndsWith("()"))
				sName = sName.Substring(0, sName.Length - 2);
			IChannelBit iChannel = m_objModule.Grouping.GetBit(sName);
			if (iChannel != null)
				return iChannel;
			foreach (IChannelBit iBit in m_objModule.Grouping.Bits)
				if (iBit.Name == sName)
					return iBit;
			return null;
		}

		#endregion
	}
}
