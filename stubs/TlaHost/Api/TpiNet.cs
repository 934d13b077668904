// Stand-in for the host application's plug-in interface (Zalrotor.LogicAnalyzer.TpiNet):
// only the members that the plug-ins call.
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;

namespace Zalrotor.LogicAnalyzer.TpiNet
{
	#region Support and system

	/// <summary>What the host hands each plug-in.</summary>
	public interface ITlaPlugInSupport
	{
		ITlaSystem System { get; }
		object GetService(Type serviceType);
		void TopLevelFormToChild(Form form);
		PlugInSavedInfo GetSavedData(string filePath, Type plugInType);
		void ShowHelpTopic(int topicId, string helpFile);
		void ShowOpenDialog(string title, string filter, ref string fileName);
		void ShowSaveDialog(string title, string filter, ref string fileName);
		void ShowAddDataSourceDialog();
		void BlockRun(object blocker);
		void UnblockRun(object blocker);
		event EventHandler SystemIdle;
		string DataWindowPath { get; }
	}

	/// <summary>The analyzer system: its modules, data windows, plug-ins and run control.</summary>
	public interface ITlaSystem
	{
		ArrayList DataSources { get; }
		ArrayList PhysicalLAModules { get; }
		ArrayList DataWindows { get; }
		ArrayList PlugIns { get; }
		ITlaRunControl RunControl { get; }
		string FilePath { get; }
		ISystemOptionAccess CreateSystemOptionAccess();
		IDataSource GetDataSourceByName(string filePath, string name);
		IDataSource LoadDataSource(string filePath, string name);
		event CollectionChangedHandler DataSourcesChanged;
		event CollectionChangedHandler DataWindowsChanged;
		event EventHandler SystemDefaulted;
	}

	public interface ITlaRunControl
	{
		bool IsRunning { get; }
		object GetRepetitiveStopReason();
		event EventHandler RunCompleted;
		event EventHandler RepetitiveIterationStopped;
		event RepetitiveStopHandler RepetitiveRunStopped;
	}

	/// <summary>Reads the system's options by section and key.</summary>
	public interface ISystemOptionAccess
	{
		object GetOption(string section, string key);
	}

	/// <summary>What a plug-in wrote into a saved system file.</summary>
	public class PlugInSavedInfo : IDisposable
	{
		private SerializationInfo m_objInfo;

		public PlugInSavedInfo(SerializationInfo p_objInfo)
		{
			m_objInfo = p_objInfo;
		}

		[Obsolete("SerializationInfo is read through the plug-in's own keys")]
		public SerializationInfo Info
		{
			get { return m_objInfo; }
		}

		public void Dispose()
		{
			m_objInfo = null;
		}
	}

	/// <summary>The base of the plug-ins' main windows.</summary>
	public class TlaForm : Form
	{
		private int m_nHelpID;
		private string m_sHelpFile;

		[Browsable(false)]
		public int HelpID
		{
			get { return m_nHelpID; }
			set { m_nHelpID = value; }
		}

		[Browsable(false)]
		public string HelpFile
		{
			get { return m_sHelpFile; }
			set { m_sHelpFile = value; }
		}
	}

	public delegate void CollectionChangedHandler(object sender, SystemCollectionEventArgs e);

	public class SystemCollectionEventArgs : EventArgs
	{
		private object m_objElement;
		private bool m_bIsElementAdded;

		public SystemCollectionEventArgs(object p_objElement, bool p_bIsElementAdded)
		{
			m_objElement = p_objElement;
			m_bIsElementAdded = p_bIsElementAdded;
		}

		public object Element
		{
			get { return m_objElement; }
		}

		public bool IsElementAdded
		{
			get { return m_bIsElementAdded; }
		}
	}

	public delegate void RepetitiveStopHandler(object sender, RepetitiveStopArgs e);

	public class RepetitiveStopArgs : EventArgs
	{
	}

	#endregion

	#region Modules

	/// <summary>A logic-analyzer module (it is also its IDataSource).</summary>
	public interface ILAModule : IDataSource
	{
		IPhysicalLAModule[] PhysicalLAModules { get; }
		IFilters GetFiltersObject();
		IMemoryDepth GetMemoryDepthObject();
		IClockMode GetClockModeObject();
		string GetSupportPackageName();
		int ExportChannelSetup(string path, ChannelImportExportOptions options, ref string logPath);
		int ImportChannelSetup(string path, ChannelImportExportOptions options, ref string logPath);
		bool IsEnabled { get; }
		new string UserName { get; }
		new string FileName { get; }
		new string FilePath { get; }
		new bool IsReadOnlySetup { get; }
		event EventHandler ModuleLoaded;
		event EventHandler ModuleSaved;
		event EventHandler UserNameChanged;
		event EventHandler Defaulted;
	}

	public interface IPhysicalModule
	{
		string ModelName { get; }
	}

	public interface IPhysicalInternalModule : IPhysicalModule
	{
		int MainframeNumber { get; }
		int Slot { get; }
	}

	/// <summary>The card in a slot that acquires for a logical module.</summary>
	public interface IPhysicalLAModule : IPhysicalInternalModule
	{
		string FirmwareVersion { get; }
		int NumberAnalogOutputs { get; }
		ILAModule LogicalModule { get; }
	}

	public interface IExternalOscilloscopeModule
	{
		bool IsEnabled { get; }
	}

	/// <summary>An oscilloscope the analyzer is connected to.</summary>
	public abstract class ScopeModule : IExternalOscilloscopeModule
	{
		public abstract bool IsEnabled { get; }
	}

	public interface IMemoryDepth
	{
		long MemoryDepth { get; }
	}

	public interface IClockMode
	{
		ClockModeValue[] SupportedClockModes { get; }
	}

	public enum ClockModeValue
	{
		STATE_INT,
		STATE_INT_2X,
		STATE_INT_4X,
		STATE_EXT,
		STATE_EXT_2X,
		STATE_EXT_4X,
		STATE_EXT_450,
		SOURCE_SYNC,
		CUSTOM
	}

	public interface IFilters
	{
		ArrayList List { get; }
		event ObjectEventHandler ListChanged;
	}

	/// <summary>A data filter: it shows some samples of an acquisition and hides the others.</summary>
	public interface IFilter
	{
		string Name { get; }
		long ShownAtOrAfter(long from, long limit);
		long ShownAtOrBefore(long from, long limit);
		event ObjectEventHandler DefinitionChanged;
		event ObjectEventHandler DescriptionChanged;
		event ObjectEventHandler NameChanged;
	}

	public enum FieldDelimiter
	{
		Tab,
		Comma,
		Space,
		Semicolon
	}

	/// <summary>What a channel setup export or import writes or reads.</summary>
	public class ChannelImportExportOptions
	{
		private FieldDelimiter m_nDelimiter;
		private bool m_bUserName;
		private bool m_bPolarity;
		private bool m_bThreshold;
		private bool m_bCompare;
		private bool m_bGroup;
		private bool m_bAppendOrAutoDetect;

		public ChannelImportExportOptions(FieldDelimiter p_nDelimiter, bool p_bUserName, bool p_bPolarity,
			bool p_bThreshold, bool p_bCompare, bool p_bGroup, bool p_bAppendOrAutoDetect)
		{
			m_nDelimiter = p_nDelimiter;
			m_bUserName = p_bUserName;
			m_bPolarity = p_bPolarity;
			m_bThreshold = p_bThreshold;
			m_bCompare = p_bCompare;
			m_bGroup = p_bGroup;
			m_bAppendOrAutoDetect = p_bAppendOrAutoDetect;
		}

		public FieldDelimiter Delimiter { get { return m_nDelimiter; } }
		public bool UserName { get { return m_bUserName; } }
		public bool Polarity { get { return m_bPolarity; } }
		public bool Threshold { get { return m_bThreshold; } }
		public bool Compare { get { return m_bCompare; } }
		public bool Group { get { return m_bGroup; } }
		/// <summary>Append on export, auto-detect on import.</summary>
		public bool AppendOrAutoDetect { get { return m_bAppendOrAutoDetect; } }
	}

	#endregion

	#region Analysis services

	/// <summary>A time window: Time1 and Time2 in picoseconds.</summary>
	[Serializable]
	public class TimeRange
	{
		private decimal m_nTime1;
		private decimal m_nTime2;

		public TimeRange()
		{
		}

		public TimeRange(decimal p_nTime1, decimal p_nTime2)
		{
			m_nTime1 = p_nTime1;
			m_nTime2 = p_nTime2;
		}

		public decimal Time1 { get { return m_nTime1; } }
		public decimal Time2 { get { return m_nTime2; } }

		public bool Equals(TimeRange p_objOther)
		{
			return p_objOther != null && p_objOther.m_nTime1 == m_nTime1 && p_objOther.m_nTime2 == m_nTime2;
		}
	}

	public enum DVWAQualityLevel
	{
		LOW_QUALITY,
		HI_QUALITY,
		CUSTOM
	}

	public enum AnalysisStopReason
	{
		UserRequest,
		Complete,
		Error,
		ViolationComplete,
		ViolationUserRequest,
		ViolationError,
		Cycle,
		Aborted,
		BusScopeError
	}

	public delegate void AnalysisStoppedHandler(object source, AnalysisStoppedEventArgs e);

	public class AnalysisStoppedEventArgs : EventArgs
	{
		private AnalysisStopReason m_nReason;

		public AnalysisStoppedEventArgs(AnalysisStopReason p_nReason)
		{
			m_nReason = p_nReason;
		}

		public AnalysisStopReason Reason
		{
			get { return m_nReason; }
		}
	}

	public enum BusServiceExceptionReason
	{
		INSTRUMENT_NOT_CONNECTED,
		INSTRUMENT_NOT_READY,
		UNABLE_TO_COMPLY_WITH_REQUEST,
		InvalidClock,
		BusOrProbeNotFound,
		InsufficientState,
		USB_SCOPE_SERVICE_NONE,
		FIRMWARE_UPDATION_REQUIRED,
		ERROR_NO_SCOPE_PRESENT,
		ERROR_SCOPE_DOWNLOAD_FAILED
	}

	/// <summary>Thrown by the analysis services.</summary>
	public class BusServiceException : Exception
	{
		private BusServiceExceptionReason m_nReason;

		public BusServiceException(BusServiceExceptionReason p_nReason, string p_sMessage) : base(p_sMessage)
		{
			m_nReason = p_nReason;
		}

		public BusServiceExceptionReason Reason
		{
			get { return m_nReason; }
		}
	}

	/// <summary>The instrument's deskew analysis (data-valid windows and setup/hold violations).</summary>
	public interface IBusDeskewService
	{
		ILAModule CurrentModule { set; }
		bool IsBasicMode { set; }
		bool IsDemuxedUsed { set; }
		void SetAnalyzeChannels(IChannelBit[] channels);
		IChannelBit[] GetAnalyzeChannels();
		void StartDVWA(bool infinite);
		void StopDVWA();
		float GetDVWAProgress();
		TimeRange[] GetDVWAResults(IChannelBit channel);
		void StartSHVA(bool infinite);
		void StopSHVA();
		long GetSHVAViolations();
		TimeRange GetSHV(IChannelBit channel);
		void SetSHV(IChannelBit channel, TimeRange window);
		TimeRange GetSHW(IChannelBit channel, ClockModeValue clockMode, bool secondEdgeDelay);
		void SetSHW(IChannelBit channel, ClockModeValue clockMode, TimeRange window, bool secondEdgeDelay);
		TimeRange GetSHVAValue(IChannelBit channel);
		void SetSHVAValue(IChannelBit channel, TimeRange window);
		TimeRange AnalysisRange { get; }
		void LoadCustomSettings(string configuration, string setting);
		string[] GetBDConfigurations();
		/// <summary>The clock of a manual analysis: rows "row,clock,edge[;qualifier,level]..." joined by "/".</summary>
		string ClockDefinition { set; }
		/// <summary>The search range (setup, hold) and quality of the data-valid window analysis.</summary>
		void SetDVWAParameters(TimeRange searchRange, DVWAQualityLevel quality, long samples);
		/// <summary>The violations after which a finite setup/hold violation analysis stops.</summary>
		long SpecifiedViolations { set; }
		event AnalysisStoppedHandler DVWStopped;
		event AnalysisStoppedHandler SHVStopped;
	}

	public enum BusScopeRunControl
	{
		NONE,
		FASTACQ,
		WFMDB,
		SETUPNDEFAULT,
		MODE_FAST,
		MODE_NORMAL,
		MODE_FAST_AND_NORMAL
	}

	/// <summary>The instrument's eye-diagram analysis with an attached oscilloscope.</summary>
	public interface IBusScopeService
	{
		void Default();
		ILAModule CurrentModule { get; set; }
		ScopeModule CurrentScopeModule { get; }
		bool IsValid { get; }
		BusScopeRunControl ScopeAcqModesSupported { get; }
		BusScopeRunControl CurrentAcqMode { set; }
		long AnalysisTime { set; }
		void SetAnalyzeChannels(IChannelBit[] channels);
		void SetClocking(string clocking);
		void SetVertical(double min, double max);
		void SetHorizontal(decimal min, decimal max);
		void Start();
		void Stop();
		double GetProgress();
		/// <summary>
		/// The eye data measured so far: the hit matrix [row from the highest voltage, column
		/// from the earliest time] of each analysed channel measured yet, in the order of
		/// SetAnalyzeChannels, the number of waveforms laid over each, and the largest hit of
		/// the channels' hit matrices added cell by cell.
		/// </summary>
		int[][,] GetResults(out long[] waveformCounts, out uint maxHits);
		int GetLAModuleForDSOChannel(int dsoChannel);
		int GetLAMuxChannelForDSOChannel(int dsoChannel);
		event AnalysisStoppedHandler AnalysisEvent;
	}

	#endregion
}
