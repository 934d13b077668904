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
		private ArrayList m_aBlockers = new ArrayList();
		private string m_sFileDialogAnswer;
		private int m_nLastHelpTopic = -1;

		public PlugInSupport(TlaSystem p_objSystem)
		{
			m_objSystem = p_objSystem;
		}

		/// <summary>Registers an instrument service that GetService hands out.</summary>
		public void AddService(Type p_objType, object p_objService)
		{
			m_objServices[p_objType] = p_objService;
		}

		/// <summary>When set, the file dialogs answer this name instead of asking the user.</summary>
		public string FileDialogAnswer
		{
			set { m_sFileDialogAnswer = value; }
		}

		/// <summary>The last help topic shown.</summary>
		public int LastHelpTopic
		{
			get { return m_nLastHelpTopic; }
		}

		/// <summary>The system is idle when the messages in hand are done; a plug-in blocking the run hears it then.</summary>
		private void ApplicationIdle(object sender, EventArgs e)
		{
			Application.Idle -= new EventHandler(ApplicationIdle);
			if (m_aBlockers.Count > 0 && !m_objSystem.RunControl.IsRunning && SystemIdle != null)
				SystemIdle(this, EventArgs.Empty);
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

		public void ShowHelpTopic(int p_nTopicId, string p_sHelpFile)
		{
			m_nLastHelpTopic = p_nTopicId;
			Console.WriteLine("Help topic " + p_nTopicId + (p_sHelpFile == null || p_sHelpFile == "" ? "" : " of " + p_sHelpFile));
		}

		public void ShowOpenDialog(string p_sTitle, string p_sFilter, ref string p_sFileName)
		{
			FileDialog(new OpenFileDialog(), p_sTitle, p_sFilter, ref p_sFileName);
		}

		public void ShowSaveDialog(string p_sTitle, string p_sFilter, ref string p_sFileName)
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
			m_aBlockers.Add(p_objBlocker);
			Application.Idle += new EventHandler(ApplicationIdle);
		}

		public void UnblockRun(object p_objBlocker)
		{
			m_aBlockers.Remove(p_objBlocker);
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
			if (m_sFileDialogAnswer != null)
			{
				p_sFileName = m_sFileDialogAnswer;
				return;
			}
			p_objDialog.Title = p_sTitle;
			p_objDialog.Filter = p_sFilter.TrimEnd('|');
			p_objDialog.FileName = p_sFileName;
			p_sFileName = p_objDialog.ShowDialog() == DialogResult.OK ? p_objDialog.FileName : "";
			p_objDialog.Dispose();
		}
	}
}
