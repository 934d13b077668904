// Stand-in for the host application's data and channel API (Zalrotor.LogicAnalyzer.Common):
// only the members that the plug-ins call.
using System;
using System.Collections;

namespace Zalrotor.LogicAnalyzer.Common
{
	/// <summary>Anything the host can invalidate.</summary>
	public interface IValidity
	{
		bool IsValid { get; }
	}

	/// <summary>A source of acquired data (a module or a saved reference).</summary>
	public interface IDataSource
	{
		string UserName { get; }
		string FileName { get; }
		string FilePath { get; }
		bool IsReadOnlySetup { get; }
		bool IsReference { get; }
	}

	/// <summary>A data source with channel grouping and acquisition data.</summary>
	public interface IStandardDataSource
	{
		IChannelGrouping GetChannelGroupingObject();
		IAcquisitionData GetAcquisitionDataObject();
	}

	/// <summary>A data window the host lists in System.DataWindows.</summary>
	public interface IDataWindow
	{
		string UserName { get; }
	}

	public enum DataSetValue
	{
		Main
	}

	public enum TriggerReasonInfo
	{
		TriggerNotReceived,
		TriggerReceived
	}

	/// <summary>Where the trigger stands in a data set.</summary>
	public class AcquisitionSummary
	{
		private long m_nTriggerSample;
		private decimal m_nTriggerTimestamp;

		public AcquisitionSummary(long p_nTriggerSample, decimal p_nTriggerTimestamp)
		{
			m_nTriggerSample = p_nTriggerSample;
			m_nTriggerTimestamp = p_nTriggerTimestamp;
		}

		public long TriggerSample
		{
			get { return m_nTriggerSample; }
		}

		public decimal TriggerTimestamp
		{
			get { return m_nTriggerTimestamp; }
		}
	}

	/// <summary>The acquisition of a module; times are in picoseconds.</summary>
	public interface IAcquisitionData : IValidity
	{
		IRecordAccess CreateRecordAccessObject();
		long GetSampleOnOrBefore(decimal time, DataSetValue dataSet, out decimal sampleTime);
		decimal GetTimestamp(long sample, DataSetValue dataSet);
		decimal SystemTriggerTime { get; }
		AcquisitionSummary TimebaseSummary(DataSetValue dataSet);
		TriggerReasonInfo TriggerReason { get; }
		DateTime AcquisitionDate { get; }
	}

	/// <summary>Reads the records of an acquisition, formatted by channel groups.</summary>
	public interface IRecordAccess
	{
		DataSetValue DataSet { get; }
		long NumberOfRecords(DataSetValue dataSet);
		object GetByteRecords(long firstSample, int count);
		void FormatLogical(string[] groups);
		string StringSeparator { set; }
	}

	public interface IChannelGrouping
	{
		ArrayList Bits { get; }
		ArrayList Groups { get; }
		event ObjectEventHandler GroupsChanged;
	}

	public interface IChannelGroup
	{
		string Name { get; }
		int NumberOfBits { get; }
		IChannelBit BitOfGroup(short index);
		event ObjectEventHandler NameChanged;
		event ObjectEventHandler BitsAssignedChanged;
	}

	public interface IChannelBit
	{
		string Name { get; }
		string HardwareName { get; }
		bool FromProbe { get; }
		event ObjectEventHandler NameChanged;
	}

	public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

	public class ObjectEventArgs : EventArgs
	{
		private object m_objSource;

		public ObjectEventArgs(object p_objSource)
		{
			m_objSource = p_objSource;
		}

		public object Source
		{
			get { return m_objSource; }
		}
	}

	/// <summary>The cursor of a data window that is locked to other windows.</summary>
	public enum LockingWindowItem
	{
		Start,
		End,
		Center,
		LongAcquisition
	}
}
