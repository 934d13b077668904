// Stand-in for the analyzer's logic-analyzer module. The plug-ins compare the data source's type
// name with "LAModule", so this class has exactly that name, in the global namespace. Its channel
// groups and acquisition come from the acquisition file (see TlaHost.AcquisitionFile).
using System;
using System.Collections;
using System.IO;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;
using TlaHost;

public class LAModule : ILAModule, IStandardDataSource
{
	private string m_sUserName;
	private string m_sFileName = "";
	private string m_sFilePath = "";
	private bool m_bReference;
	private long m_nDepth = -1;
	private string m_sSupportPackage = "";
	private PhysicalLAModule m_objCard;
	private ChannelGrouping m_objGrouping = new ChannelGrouping();
	private AcquisitionData m_objAcquisition;
	private Filters m_objFilters = new Filters();
	private ClockModeValue[] m_anClockModes = { ClockModeValue.STATE_INT, ClockModeValue.STATE_EXT };

	public LAModule(string p_sUserName, string p_sModelName, int p_nSlot)
	{
		m_sUserName = p_sUserName;
		m_objCard = new PhysicalLAModule(this, p_sModelName, p_nSlot);
		m_objAcquisition = new AcquisitionData(m_objGrouping);
	}

	#region What the acquisition file sets

	public PhysicalLAModule Card
	{
		get { return m_objCard; }
	}

	public ChannelGrouping Grouping
	{
		get { return m_objGrouping; }
	}

	public AcquisitionData Acquisition
	{
		get { return m_objAcquisition; }
	}

	public Filters FilterList
	{
		get { return m_objFilters; }
	}

	public long Depth
	{
		set { m_nDepth = value; }
	}

	public string SupportPackage
	{
		set { m_sSupportPackage = value; }
	}

	/// <summary>Makes this a read-only reference module saved in a file.</summary>
	public void SetReference(string p_sFile)
	{
		m_bReference = true;
		m_sFileName = Path.GetFileName(p_sFile);
		m_sFilePath = Path.GetDirectoryName(Path.GetFullPath(p_sFile)) + Path.DirectorySeparatorChar;
	}

	public void SetClockModes(string[] p_asToken)
	{
		m_anClockModes = new ClockModeValue[p_asToken.Length - 1];
		for (int i = 1; i < p_asToken.Length; i++)
			m_anClockModes[i - 1] = (ClockModeValue)Enum.Parse(typeof(ClockModeValue), p_asToken[i]);
	}

	#endregion

	#region What the host does to the module

	/// <summary>Renames the module, as the user does in the host's System window.</summary>
	public void SetUserName(string p_sUserName)
	{
		m_sUserName = p_sUserName;
		if (UserNameChanged != null)
			UserNameChanged(this, EventArgs.Empty);
	}

	/// <summary>
	/// Takes a new acquisition from the same module read again from the file: renamed channels and
	/// groups are renamed here and changed filters changed (telling the subscribers), and the new
	/// samples replace the old.
	/// </summary>
	public void TakeAcquisition(LAModule p_objAcquired)
	{
		foreach (ChannelBit objRead in p_objAcquired.m_objGrouping.Bits)
		{
			ChannelBit objBit = m_objGrouping.GetBit(objRead.HardwareName);
			if (objBit != null && objBit.Name != objRead.Name)
				objBit.Name = objRead.Name;
		}
		for (int i = 0; i < m_objGrouping.Groups.Count && i < p_objAcquired.m_objGrouping.Groups.Count; i++)
		{
			ChannelGroup objGroup = (ChannelGroup)m_objGrouping.Groups[i];
			string sName = ((ChannelGroup)p_objAcquired.m_objGrouping.Groups[i]).Name;
			if (objGroup.Name != sName)
				objGroup.Name = sName;
		}
		m_objAcquisition = p_objAcquired.m_objAcquisition;
		m_objAcquisition.Grouping = m_objGrouping;
		m_objFilters.Update(p_objAcquired.m_objFilters);
	}

	/// <summary>Loads the module's setup and acquisition read from the file, telling the subscribers.</summary>
	public void Load(LAModule p_objRead)
	{
		TakeAcquisition(p_objRead);
		if (ModuleLoaded != null)
			ModuleLoaded(this, EventArgs.Empty);
	}

	/// <summary>Defaults the module's setup, telling the subscribers.</summary>
	public void Default()
	{
		if (Defaulted != null)
			Defaulted(this, EventArgs.Empty);
	}

	#endregion

	#region IDataSource

	public string UserName
	{
		get { return m_sUserName; }
	}

	public string FileName
	{
		get { return m_sFileName; }
	}

	public string FilePath
	{
		get { return m_sFilePath; }
	}

	public bool IsReadOnlySetup
	{
		get { return m_bReference; }
	}

	public bool IsReference
	{
		get { return m_bReference; }
	}

	#endregion

	#region ILAModule

	public IPhysicalLAModule[] PhysicalLAModules
	{
		get { return m_bReference ? new IPhysicalLAModule[0] : new IPhysicalLAModule[] { m_objCard }; }
	}

	public IFilters GetFiltersObject()
	{
		return m_objFilters;
	}

	public IMemoryDepth GetMemoryDepthObject()
	{
		return new MemoryDepthValue(m_nDepth >= 0 ? m_nDepth : m_objAcquisition.SampleCount);
	}

	public IClockMode GetClockModeObject()
	{
		return new ClockModes(m_anClockModes);
	}

	public string GetSupportPackageName()
	{
		return m_sSupportPackage;
	}

	public int ExportChannelSetup(string p_sPath, ChannelImportExportOptions p_objOptions, ref string p_sLogPath)
	{
		return ChannelSetupFile.Export(this, p_sPath, p_objOptions, ref p_sLogPath);
	}

	public int ImportChannelSetup(string p_sPath, ChannelImportExportOptions p_objOptions, ref string p_sLogPath)
	{
		return ChannelSetupFile.Import(this, p_sPath, p_objOptions, ref p_sLogPath);
	}

	public bool IsEnabled
	{
		get { return !m_bReference; }
	}

	public event EventHandler ModuleLoaded;
	public event EventHandler ModuleSaved;
	public event EventHandler UserNameChanged;
	public event EventHandler Defaulted;

	#endregion

	#region IStandardDataSource

	public IChannelGrouping GetChannelGroupingObject()
	{
		return m_objGrouping;
	}

	public IAcquisitionData GetAcquisitionDataObject()
	{
		return m_objAcquisition;
	}

	#endregion
}
