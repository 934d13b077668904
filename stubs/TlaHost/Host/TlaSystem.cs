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
		protected Hashtable m_objOptions = new Hashtable();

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

		/// <summary>Adds a module, and its card, telling the subscribers.</summary>
		public void AddDataSource(LAModule p_objModule)
		{
			m_aDataSources.Add(p_objModule);
			if (p_objModule.PhysicalLAModules.Length > 0)
				m_aPhysicalLAModules.Add(p_objModule.Card);
			OnDataSourcesChanged(p_objModule, true);
		}

		/// <summary>Tells the subscribers that a module was added or removed.</summary>
		protected void OnDataSourcesChanged(object p_objModule, bool p_bAdded)
		{
			if (DataSourcesChanged != null)
				DataSourcesChanged(this, new SystemCollectionEventArgs(p_objModule, p_bAdded));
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

		/// <summary>Adds a data window plug-in, telling the subscribers.</summary>
		public void AddDataWindow(object p_objDataWindow)
		{
			m_aDataWindows.Add(p_objDataWindow);
			OnDataWindowsChanged(p_objDataWindow, true);
		}

		/// <summary>Tells the subscribers that a data window was added or removed.</summary>
		protected void OnDataWindowsChanged(object p_objDataWindow, bool p_bAdded)
		{
			if (DataWindowsChanged != null)
				DataWindowsChanged(this, new SystemCollectionEventArgs(p_objDataWindow, p_bAdded));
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

		public virtual ISystemOptionAccess CreateSystemOptionAccess()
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

	/// <summary>
	/// Runs acquisitions: each run reads the acquisition file again into the modules. A run, and
	/// each iteration of a repetitive run, starts once no plug-in blocks the run.
	/// </summary>
	public class RunControl : ITlaRunControl
	{
		private TlaSystem m_objSystem;
		private bool m_bIsRunning;
		private ArrayList m_aBlockers = new ArrayList();
		private int m_nRunsLeft;			// acquisitions asked for and not yet taken
		private bool m_bRepetitive;
		private string m_sStopReason = "";

		public RunControl(TlaSystem p_objSystem)
		{
			m_objSystem = p_objSystem;
		}

		/// <summary>One acquisition of every module from the acquisition file.</summary>
		public void Run()
		{
			m_nRunsLeft = 1;
			m_bRepetitive = false;
			RunWhileUnblocked();
		}

		/// <summary>A repetitive run: p_nCount iterations, unless the user stops it first.</summary>
		public void RunRepetitive(int p_nCount)
		{
			m_nRunsLeft = p_nCount;
			m_bRepetitive = true;
			RunWhileUnblocked();
		}

		/// <summary>The user stops the repetitive run: the iterations not yet taken are not taken.</summary>
		public void Stop()
		{
			if (m_bRepetitive && m_nRunsLeft > 0)
			{
				m_nRunsLeft = 0;
				StopRepetitive("User");
			}
		}

		/// <summary>A plug-in holds back the next acquisition until it unblocks the run.</summary>
		public void Block(object p_objBlocker)
		{
			m_aBlockers.Add(p_objBlocker);
		}

		public void Unblock(object p_objBlocker)
		{
			m_aBlockers.Remove(p_objBlocker);
		}

		public bool IsBlocked
		{
			get { return m_aBlockers.Count > 0; }
		}

		/// <summary>Takes the acquisitions asked for until a plug-in blocks the run.</summary>
		public void RunWhileUnblocked()
		{
			while (m_nRunsLeft > 0 && !IsBlocked && !m_bIsRunning)
			{
				m_nRunsLeft--;
				m_bIsRunning = true;
				ArrayList aRead = AcquisitionFile.Read(m_objSystem.AcquisitionFilePath);
				foreach (LAModule objRead in aRead)
					foreach (IDataSource iSource in m_objSystem.DataSources)
						if (!iSource.IsReference && iSource is LAModule && ((LAModule)iSource).Card.Slot == objRead.Card.Slot)
							((LAModule)iSource).TakeAcquisition(objRead);
				m_bIsRunning = false;
				if (RunCompleted != null)
					RunCompleted(this, EventArgs.Empty);
				if (m_bRepetitive)
				{
					if (RepetitiveIterationStopped != null)
						RepetitiveIterationStopped(this, EventArgs.Empty);
					if (m_nRunsLeft == 0)
						StopRepetitive("Count");
				}
			}
		}

		private void StopRepetitive(string p_sReason)
		{
			m_bRepetitive = false;
			m_sStopReason = p_sReason;
			if (RepetitiveRunStopped != null)
				RepetitiveRunStopped(this, new RepetitiveStopArgs());
		}

		public bool IsRunning
		{
			get { return m_bIsRunning; }
		}

		/// <summary>What ended the last repetitive run: "Count" when its iterations were done, "User" when stopped.</summary>
		public object GetRepetitiveStopReason()
		{
			return m_sStopReason;
		}

		public event EventHandler RunCompleted;
		public event EventHandler RepetitiveIterationStopped;
		public event RepetitiveStopHandler RepetitiveRunStopped;
	}
}
