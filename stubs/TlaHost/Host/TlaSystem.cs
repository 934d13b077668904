// Stand-in for the host application's system: its modules (read from an acquisition file), data
// windows, plug-ins, run control, options and the session file it saves and restores.
using System;
using System.Collections;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace TlaHost
{
	public class TlaSystem : ITlaSystem
	{
		private string m_sAcquisitionFile;
		private string m_sFilePath = "";
		private ArrayList m_aDataSources = new ArrayList();
		private ArrayList m_aPhysicalLAModules = new ArrayList();
		private ArrayList m_aDataWindows = new ArrayList();
		private ArrayList m_aPlugIns = new ArrayList();
		private RunControl m_objRunControl;
		private Hashtable m_objOptions = new Hashtable();

		/// <summary>A system whose modules are those of the acquisition file (none for null).</summary>
		public TlaSystem(string p_sAcquisitionFile)
		{
			m_sAcquisitionFile = p_sAcquisitionFile;
			m_objRunControl = new RunControl(this);
			if (p_sAcquisitionFile != null)
				foreach (LAModule objModule in AcquisitionFile.Read(p_sAcquisitionFile))
					AddDataSource(objModule);
			m_objOptions["Preferences/DisplayConfirmations"] = (uint)1;
			m_objOptions["Preferences/TrackerRectBehavior"] = 0;
			// The probe threshold presets of the logic families: family, supplies, span, threshold;
			// the user presets start as TTL.
			m_objOptions["Presets/TTL"] = "TTL,5V,0V,5V,1.5V,";
			m_objOptions["Presets/CMOS"] = "CMOS,5V,0V,5V,2.5V,";
			m_objOptions["Presets/ECL"] = "ECL,0V,-5.2V,800mV,-1.3V,";
			m_objOptions["Presets/PECL"] = "PECL,5V,0V,800mV,3.7V,";
			m_objOptions["Presets/LVPECL"] = "LVPECL,3.3V,0V,800mV,2V,";
			m_objOptions["Presets/LVCMOS 1.5V"] = "LVCMOS 1.5V,1.5V,0V,1.5V,750mV,";
			m_objOptions["Presets/LVCMOS 1.8V"] = "LVCMOS 1.8V,1.8V,0V,1.8V,900mV,";
			m_objOptions["Presets/LVCMOS 2.5V"] = "LVCMOS 2.5V,2.5V,0V,2.5V,1.25V,";
			m_objOptions["Presets/LVCMOS 3.3V"] = "LVCMOS 3.3V,3.3V,0V,3.3V,1.65V,";
			m_objOptions["Presets/LVDS"] = "LVDS,3.3V,0V,350mV,1.2V,";
			m_objOptions["Presets/User 1"] = "User 1,5V,0V,5V,1.5V,";
			m_objOptions["Presets/User 2"] = "User 2,5V,0V,5V,1.5V,";
		}

		public string AcquisitionFilePath
		{
			get { return m_sAcquisitionFile; }
		}

		/// <summary>Sets an option that CreateSystemOptionAccess answers.</summary>
		public void SetOption(string p_sSection, string p_sKey, object p_objValue)
		{
			m_objOptions[p_sSection + "/" + p_sKey] = p_objValue;
		}

		/// <summary>Adds a module, and its card, telling the subscribers.</summary>
		public void AddDataSource(LAModule p_objModule)
		{
			m_aDataSources.Add(p_objModule);
			if (p_objModule.PhysicalLAModules.Length > 0)
				m_aPhysicalLAModules.Add(p_objModule.Card);
			if (DataSourcesChanged != null)
				DataSourcesChanged(this, new SystemCollectionEventArgs(p_objModule, true));
		}

		/// <summary>Defaults the system: each module is defaulted, then the subscribers are told.</summary>
		public void Default()
		{
			foreach (IDataSource iSource in m_aDataSources)
				if (iSource is LAModule)
					((LAModule)iSource).Default();
			if (SystemDefaulted != null)
				SystemDefaulted(this, EventArgs.Empty);
		}

		/// <summary>Loads each module's setup and acquisition from the acquisition file again.</summary>
		public void LoadModules()
		{
			foreach (LAModule objRead in AcquisitionFile.Read(m_sAcquisitionFile))
				foreach (IDataSource iSource in m_aDataSources)
					if (!iSource.IsReference && iSource is LAModule && ((LAModule)iSource).Card.Slot == objRead.Card.Slot)
						((LAModule)iSource).Load(objRead);
		}

		/// <summary>Removes a module, and its card, telling the subscribers.</summary>
		public void RemoveDataSource(LAModule p_objModule)
		{
			m_aDataSources.Remove(p_objModule);
			m_aPhysicalLAModules.Remove(p_objModule.Card);
			if (DataSourcesChanged != null)
				DataSourcesChanged(this, new SystemCollectionEventArgs(p_objModule, false));
		}

		/// <summary>Adds a data window plug-in, telling the subscribers.</summary>
		public void AddDataWindow(object p_objDataWindow)
		{
			m_aDataWindows.Add(p_objDataWindow);
			if (DataWindowsChanged != null)
				DataWindowsChanged(this, new SystemCollectionEventArgs(p_objDataWindow, true));
		}

		/// <summary>Removes a data window plug-in, telling the subscribers.</summary>
		public void RemoveDataWindow(object p_objDataWindow)
		{
			m_aDataWindows.Remove(p_objDataWindow);
			if (DataWindowsChanged != null)
				DataWindowsChanged(this, new SystemCollectionEventArgs(p_objDataWindow, false));
		}

		public string FilePath
		{
			get { return m_sFilePath; }
			set { m_sFilePath = value; }
		}

		#region ITlaSystem

		public ArrayList DataSources
		{
			get { return m_aDataSources; }
		}

		public ArrayList PhysicalLAModules
		{
			get { return m_aPhysicalLAModules; }
		}

		public ArrayList DataWindows
		{
			get { return m_aDataWindows; }
		}

		public ArrayList PlugIns
		{
			get { return m_aPlugIns; }
		}

		public ITlaRunControl RunControl
		{
			get { return m_objRunControl; }
		}

		public ISystemOptionAccess CreateSystemOptionAccess()
		{
			return new SystemOptionAccess(m_objOptions);
		}

		/// <summary>A module by name: one of this system for an empty path or the system's file, else a loaded reference.</summary>
		public IDataSource GetDataSourceByName(string p_sFilePath, string p_sName)
		{
			bool bThisSystem = p_sFilePath == null || p_sFilePath == "" || p_sFilePath == m_sFilePath;
			foreach (IDataSource iSource in m_aDataSources)
			{
				if (iSource.UserName == p_sName && (bThisSystem ? !iSource.IsReference
					: iSource.FilePath + iSource.FileName == p_sFilePath))
					return iSource;
			}
			throw new ArgumentException("No data source " + p_sName);
		}

		/// <summary>Loads a module of another acquisition file as a read-only reference.</summary>
		public IDataSource LoadDataSource(string p_sFilePath, string p_sName)
		{
			foreach (LAModule objModule in AcquisitionFile.Read(p_sFilePath))
			{
				if (objModule.UserName == p_sName)
				{
					objModule.SetReference(p_sFilePath);
					AddDataSource(objModule);
					return objModule;
				}
			}
			throw new ArgumentException("No data source " + p_sName + " in " + p_sFilePath);
		}

		public event CollectionChangedHandler DataSourcesChanged;
		public event CollectionChangedHandler DataWindowsChanged;
		public event EventHandler SystemDefaulted;

		#endregion
	}

	/// <summary>The system's options, by section and key.</summary>
	public class SystemOptionAccess : ISystemOptionAccess
	{
		private Hashtable m_objOptions;

		public SystemOptionAccess(Hashtable p_objOptions)
		{
			m_objOptions = p_objOptions;
		}

		public object GetOption(string p_sSection, string p_sKey)
		{
			return m_objOptions[p_sSection + "/" + p_sKey];
		}
	}

	/// <summary>Runs acquisitions: each run reads the acquisition file again into the modules.</summary>
	public class RunControl : ITlaRunControl
	{
		private TlaSystem m_objSystem;
		private bool m_bIsRunning;

		public RunControl(TlaSystem p_objSystem)
		{
			m_objSystem = p_objSystem;
		}

		/// <summary>One acquisition of every module from the acquisition file.</summary>
		public void Run()
		{
			m_bIsRunning = true;
			ArrayList aRead = AcquisitionFile.Read(m_objSystem.AcquisitionFilePath);
			foreach (LAModule objRead in aRead)
				foreach (IDataSource iSource in m_objSystem.DataSources)
					if (!iSource.IsReference && iSource is LAModule && ((LAModule)iSource).Card.Slot == objRead.Card.Slot)
						((LAModule)iSource).TakeAcquisition(objRead);
			m_bIsRunning = false;
			if (RunCompleted != null)
				RunCompleted(this, EventArgs.Empty);
		}

		/// <summary>Repetitive runs: p_nCount acquisitions, then the repetitive run stops.</summary>
		public void RunRepetitive(int p_nCount)
		{
			for (int i = 0; i < p_nCount; i++)
			{
				Run();
				if (RepetitiveIterationStopped != null)
					RepetitiveIterationStopped(this, EventArgs.Empty);
			}
			if (RepetitiveRunStopped != null)
				RepetitiveRunStopped(this, new RepetitiveStopArgs());
		}

		public bool IsRunning
		{
			get { return m_bIsRunning; }
		}

		/// <summary>A repetitive run of the stand-in stops only when its count is done.</summary>
		public object GetRepetitiveStopReason()
		{
			return "Count";
		}

		public event EventHandler RunCompleted;
		public event EventHandler RepetitiveIterationStopped;
		public event RepetitiveStopHandler RepetitiveRunStopped;
	}
}
