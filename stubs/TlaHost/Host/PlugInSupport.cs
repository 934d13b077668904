// Stand-in for the host application's plug-in support: services, forms, dialogs, help, run
// blocking and the saved data of the session file.
using System;
using System.Collections;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace TlaHost
{
	public class PlugInSupport : ITlaPlugInSupport
	{
		private TlaSystem m_objSystem;
		private Hashtable m_objServices = new Hashtable();
		private bool m_bIdleHooked;

		public PlugInSupport(TlaSystem p_objSystem)
		{
			m_objSystem = p_objSystem;
		}

		/// <summary>Registers an instrument service that GetService hands out.</summary>
		public void AddService(Type p_objType, object p_objService)
		{
			m_objServices[p_objType] = p_objService;
		}

		private RunControl RunControl
		{
			get { return (RunControl)m_objSystem.RunControl; }
		}

		/// <summary>
		/// The system is idle when the messages in hand are done: while a plug-in blocks the run,
		/// each idle is told to the plug-ins; once none blocks it, the runs asked for start.
		/// </summary>
		private void ApplicationIdle(object sender, EventArgs e)
		{
			if (RunControl.IsBlocked)
			{
				if (!RunControl.IsRunning && SystemIdle != null)
					SystemIdle(this, EventArgs.Empty);
				return;
			}
			Application.Idle -= new EventHandler(ApplicationIdle);
			m_bIdleHooked = false;
			RunControl.RunWhileUnblocked();
		}

		#region ITlaPlugInSupport

		public ITlaSystem System
		{
			get { return m_objSystem; }
		}

		public object GetService(Type p_objType)
		{
			return m_objServices[p_objType];
		}

		/// <summary>The host shows the plug-in's window in its own frame: here a normal window.</summary>
		public void TopLevelFormToChild(Form p_objForm)
		{
			p_objForm.WindowState = FormWindowState.Normal;
		}

		public PlugInSavedInfo GetSavedData(string p_sFilePath, Type p_objPlugInType)
		{
			return Session.GetSavedData(p_sFilePath, p_objPlugInType);
		}

		public virtual void ShowHelpTopic(int p_nTopicId, string p_sHelpFile)
		{
			Console.WriteLine("Help topic " + p_nTopicId + (p_sHelpFile == null || p_sHelpFile == "" ? "" : " of " + p_sHelpFile));
		}

		public virtual void ShowOpenDialog(string p_sTitle, string p_sFilter, ref string p_sFileName)
		{
			FileDialog(new OpenFileDialog(), p_sTitle, p_sFilter, ref p_sFileName);
		}

		public virtual void ShowSaveDialog(string p_sTitle, string p_sFilter, ref string p_sFileName)
		{
			FileDialog(new SaveFileDialog(), p_sTitle, p_sFilter, ref p_sFileName);
		}

		/// <summary>Adds the modules of another acquisition file as read-only references.</summary>
		public void ShowAddDataSourceDialog()
		{
			string sFile = "";
			ShowOpenDialog("Add Data Source", "All Files|*.*", ref sFile);
			if (sFile == "")
				return;
			foreach (LAModule objModule in AcquisitionFile.Read(sFile))
				m_objSystem.LoadDataSource(sFile, objModule.UserName);
		}

		public void BlockRun(object p_objBlocker)
		{
			RunControl.Block(p_objBlocker);
			if (!m_bIdleHooked)
				Application.Idle += new EventHandler(ApplicationIdle);
			m_bIdleHooked = true;
		}

		public void UnblockRun(object p_objBlocker)
		{
			RunControl.Unblock(p_objBlocker);
		}

		public event EventHandler SystemIdle;

		/// <summary>Saved data windows are in the session file, with the system whose modules they show.</summary>
		public string DataWindowPath
		{
			get { return m_objSystem.FilePath; }
		}

		#endregion

		/// <summary>Shows a file dialog; a cancelled dialog leaves "".</summary>
		private void FileDialog(FileDialog p_objDialog, string p_sTitle, string p_sFilter, ref string p_sFileName)
		{
			p_objDialog.Title = p_sTitle;
			p_objDialog.Filter = p_sFilter.TrimEnd('|');
			p_objDialog.FileName = p_sFileName;
			p_sFileName = p_objDialog.ShowDialog() == DialogResult.OK ? p_objDialog.FileName : "";
			p_objDialog.Dispose();
		}
	}
}
