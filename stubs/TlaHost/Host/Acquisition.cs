// Stand-in for the analyzer's acquisition memory: the samples of a module read from the
// acquisition file, their timestamps, trigger and gaps, and the record access and filters over them.
using System;
using System.Collections;
using System.Globalization;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace TlaHost
{
	/// <summary>The samples of one module: the level of each channel and the time of each sample.</summary>
	public class AcquisitionData : IAcquisitionData
	{
		private ChannelGrouping m_objGrouping;
		private ArrayList m_aHardwareNames = new ArrayList();	// the channels, as the file named them
		private ArrayList m_aTimes = new ArrayList();		// decimal, picoseconds
		private ArrayList m_aLevels = new ArrayList();		// bool[], one level a channel
		private ArrayList m_aGaps = new ArrayList();		// bool
		private long m_nTriggerSample;
		private DateTime m_dtDate = DateTime.Now;

		public AcquisitionData(ChannelGrouping p_objGrouping)
		{
			m_objGrouping = p_objGrouping;
		}

		/// <summary>The module's channel grouping that the records are formatted by.</summary>
		public ChannelGrouping Grouping
		{
			get { return m_objGrouping; }
			set { m_objGrouping = value; }
		}

		public long TriggerSample
		{
			get { return m_nTriggerSample; }
			set { m_nTriggerSample = value; }
		}

		public DateTime Date
		{
			set { m_dtDate = value; }
		}

		public long SampleCount
		{
			get { return m_aTimes.Count; }
		}

		/// <summary>Adds a "time value value ... [gap]" line of the acquisition file.</summary>
		public void AddSample(string[] p_asToken)
		{
			if (m_aHardwareNames.Count == 0)
				foreach (IChannelBit iBit in m_objGrouping.Bits)
					m_aHardwareNames.Add(iBit.HardwareName);
			ArrayList aGroups = m_objGrouping.Groups;
			bool[] abLevels = new bool[m_aHardwareNames.Count];
			for (int g = 0; g < aGroups.Count; g++)
			{
				IChannelGroup iGroup = (IChannelGroup)aGroups[g];
				ulong nValue = ulong.Parse(p_asToken[g + 1], NumberStyles.HexNumber);
				for (short b = 0; b < iGroup.NumberOfBits; b++)
					abLevels[m_aHardwareNames.IndexOf(iGroup.BitOfGroup(b).HardwareName)] =
						((nValue >> (iGroup.NumberOfBits - 1 - b)) & 1) == 1;
			}
			m_aTimes.Add(decimal.Parse(p_asToken[0], CultureInfo.InvariantCulture));
			m_aLevels.Add(abLevels);
			m_aGaps.Add(p_asToken.Length > aGroups.Count + 1 && p_asToken[aGroups.Count + 1].ToLowerInvariant() == "gap");
		}

		/// <summary>The level of a channel at a sample; a channel the acquisition lacks reads low.</summary>
		public bool GetBitValue(long p_nSample, IChannelBit p_iBit)
		{
			int nIndex = m_aHardwareNames.IndexOf(p_iBit.HardwareName);
			return nIndex >= 0 && ((bool[])m_aLevels[(int)p_nSample])[nIndex];
		}

		/// <summary>The value of a group at a sample, its first channel most significant.</summary>
		public ulong GetGroupValue(long p_nSample, IChannelGroup p_iGroup)
		{
			ulong nValue = 0;
			for (short b = 0; b < p_iGroup.NumberOfBits; b++)
				nValue = (nValue << 1) | (GetBitValue(p_nSample, p_iGroup.BitOfGroup(b)) ? 1ul : 0ul);
			return nValue;
		}

		public bool IsGap(long p_nSample)
		{
			return (bool)m_aGaps[(int)p_nSample];
		}

		#region IAcquisitionData

		public bool IsValid
		{
			get { return m_aTimes.Count > 0; }
		}

		public IRecordAccess CreateRecordAccessObject()
		{
			return new RecordAccess(this);
		}

		public long GetSampleOnOrBefore(decimal p_nTime, DataSetValue p_nDataSet, out decimal p_nSampleTime)
		{
			long nSample = -1;
			p_nSampleTime = 0;
			for (int i = 0; i < m_aTimes.Count && (decimal)m_aTimes[i] <= p_nTime; i++)
			{
				nSample = i;
				p_nSampleTime = (decimal)m_aTimes[i];
			}
			return nSample;
		}

		public decimal GetTimestamp(long p_nSample, DataSetValue p_nDataSet)
		{
			return (decimal)m_aTimes[(int)p_nSample];
		}

		public decimal SystemTriggerTime
		{
			get { return m_aTimes.Count > 0 ? GetTimestamp(m_nTriggerSample, DataSetValue.Main) : 0; }
		}

		public AcquisitionSummary TimebaseSummary(DataSetValue p_nDataSet)
		{
			return new AcquisitionSummary(m_nTriggerSample, SystemTriggerTime);
		}

		public TriggerReasonInfo TriggerReason
		{
			get { return m_aTimes.Count > 0 ? TriggerReasonInfo.TriggerReceived : TriggerReasonInfo.TriggerNotReceived; }
		}

		public DateTime AcquisitionDate
		{
			get { return m_dtDate; }
		}

		#endregion
	}

	/// <summary>Reads records as bytes, one column block a formatted group, most significant byte first.</summary>
	public class RecordAccess : IRecordAccess
	{
		/// <summary>The pseudo-group that gives one byte: 1 where a gap precedes the sample.</summary>
		public const string GAP = "Gap";

		private AcquisitionData m_objData;
		private string[] m_asGroups = new string[0];

		public RecordAccess(AcquisitionData p_objData)
		{
			m_objData = p_objData;
		}

		public DataSetValue DataSet
		{
			get { return DataSetValue.Main; }
		}

		public long NumberOfRecords(DataSetValue p_nDataSet)
		{
			return m_objData.SampleCount;
		}

		public void FormatLogical(string[] p_asGroups)
		{
			m_asGroups = p_asGroups;
		}

		/// <summary>Separates group values in string records; byte records don't use it.</summary>
		public string StringSeparator
		{
			set { }
		}

		public object GetByteRecords(long p_nFirstSample, int p_nCount)
		{
			int nCount = (int)Math.Max(0, Math.Min(p_nCount, m_objData.SampleCount - p_nFirstSample));
			int nWidth = 0;
			foreach (string sGroup in m_asGroups)
				nWidth += ByteCount(sGroup);
			byte[,] abRecords = new byte[nCount, nWidth];
			for (int r = 0; r < nCount; r++)
			{
				long nSample = p_nFirstSample + r;
				int nColumn = 0;
				foreach (string sGroup in m_asGroups)
				{
					int nBytes = ByteCount(sGroup);
					ulong nValue = sGroup.Trim() == GAP ? (m_objData.IsGap(nSample) ? 1ul : 0ul)
						: m_objData.GetGroupValue(nSample, m_objData.Grouping.GetGroup(sGroup));
					for (int b = 0; b < nBytes; b++)
						abRecords[r, nColumn + b] = (byte)(nValue >> ((nBytes - 1 - b) * 8));
					nColumn += nBytes;
				}
			}
			return abRecords;
		}

		private int ByteCount(string p_sGroup)
		{
			if (p_sGroup.Trim() == GAP)
				return 1;
			ChannelGroup objGroup = m_objData.Grouping.GetGroup(p_sGroup);
			if (objGroup == null)
				throw new ArgumentException("No channel group " + p_sGroup);
			return (objGroup.NumberOfBits + 7) / 8;
		}
	}

	/// <summary>The filters of a module.</summary>
	public class Filters : IFilters
	{
		private ArrayList m_aList = new ArrayList();

		public ArrayList List
		{
			get { return m_aList; }
		}

		/// <summary>Adds a filter and tells the subscribers.</summary>
		public void Add(Filter p_objFilter)
		{
			m_aList.Add(p_objFilter);
			if (ListChanged != null)
				ListChanged(this, new ObjectEventArgs(p_objFilter));
		}

		/// <summary>Takes the filters read again: the same ones updated, new ones added, those gone removed.</summary>
		public void Update(Filters p_objRead)
		{
			for (int i = 0; i < p_objRead.m_aList.Count; i++)
			{
				if (i < m_aList.Count)
					((Filter)m_aList[i]).Update((Filter)p_objRead.m_aList[i]);
				else
					Add((Filter)p_objRead.m_aList[i]);
			}
			while (m_aList.Count > p_objRead.m_aList.Count)
			{
				object objFilter = m_aList[m_aList.Count - 1];
				m_aList.Remove(objFilter);
				if (ListChanged != null)
					ListChanged(this, new ObjectEventArgs(objFilter));
			}
		}

		public event ObjectEventHandler ListChanged;
	}

	/// <summary>Shows the samples whose group holds one value.</summary>
	public class Filter : IFilter
	{
		private string m_sName;
		private LAModule m_objModule;
		private string m_sGroup;
		private ulong m_nValue;

		public Filter(string p_sName, LAModule p_objModule, string p_sGroup, ulong p_nValue)
		{
			m_sName = p_sName;
			m_objModule = p_objModule;
			m_sGroup = p_sGroup;
			m_nValue = p_nValue;
		}

		public string Name
		{
			get { return m_sName; }
		}

		/// <summary>Takes the name and definition of the same filter read again, telling the subscribers of a change.</summary>
		public void Update(Filter p_objRead)
		{
			if (m_sName != p_objRead.m_sName)
			{
				m_sName = p_objRead.m_sName;
				if (NameChanged != null)
					NameChanged(this, new ObjectEventArgs(this));
			}
			if (m_sGroup != p_objRead.m_sGroup || m_nValue != p_objRead.m_nValue)
			{
				m_sGroup = p_objRead.m_sGroup;
				m_nValue = p_objRead.m_nValue;
				if (DefinitionChanged != null)
					DefinitionChanged(this, new ObjectEventArgs(this));
			}
		}

		private bool IsShown(long p_nSample)
		{
			return m_objModule.Acquisition.GetGroupValue(p_nSample, m_objModule.Grouping.GetGroup(m_sGroup)) == m_nValue;
		}

		/// <summary>The first shown sample from p_nFrom up to (not including) p_nLimit, else -1.</summary>
		public long ShownAtOrAfter(long p_nFrom, long p_nLimit)
		{
			long nEnd = Math.Min(p_nLimit, m_objModule.Acquisition.SampleCount);
			for (long i = Math.Max(0, p_nFrom); i < nEnd; i++)
				if (IsShown(i))
					return i;
			return -1;
		}

		/// <summary>The last shown sample at or before p_nFrom and below p_nLimit, else -1.</summary>
		public long ShownAtOrBefore(long p_nFrom, long p_nLimit)
		{
			long nStart = Math.Min(p_nFrom, Math.Min(p_nLimit, m_objModule.Acquisition.SampleCount) - 1);
			for (long i = nStart; i >= 0; i--)
				if (IsShown(i))
					return i;
			return -1;
		}

		public event ObjectEventHandler DefinitionChanged;
		public event ObjectEventHandler DescriptionChanged;
		public event ObjectEventHandler NameChanged;
	}
}
