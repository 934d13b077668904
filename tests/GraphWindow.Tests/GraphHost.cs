using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GraphWindow.Dialogs;
using GraphWindow.Forms;
using GraphWindow.Model;
using TlaHost;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace GraphWindow.Tests
{
	/// <summary>
	/// The stand-in host with one Graph window made through its wizard, as the example host does.
	/// The support raises SystemIdle when the test says the system is idle.
	/// </summary>
	public class GraphHost : IDisposable
	{
		public readonly TestSystem System;
		public readonly IdleSupport Support;
		public Graph Graph;

		public static string AcquisitionFile
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "graph.acq"); }
		}

		public GraphHost() : this(AcquisitionFile)
		{
		}

		public GraphHost(string p_sAcquisitionFile)
		{
			System = new TestSystem(p_sAcquisitionFile);
			Support = new IdleSupport(new PlugInSupport(System));
		}

		public GwGraphWindowForm Form
		{
			get { return Graph.m_objGwGraphWindowForm; }
		}

		public DataDisplayArea Area
		{
			get { return Form.DisplayArea; }
		}

		public GwSeriesManager Series
		{
			get { return Form.GetGwSeriesManager(); }
		}

		/// <summary>
		/// Creates the window as the host does; the wizard is filled by p_objFill and finished
		/// from a timer while it is shown. Returns what Initialize returned.
		/// </summary>
		public bool Create(Action<GwNewGraphWindowWizard> p_objFill)
		{
			Graph = new Graph();
			bool bResult = Initialize(p_objFill);
			if (bResult)
				System.AddDataWindow(Graph);
			return bResult;
		}

		public bool Initialize(Action<GwNewGraphWindowWizard> p_objFill)
		{
			System.Windows.Forms.Timer objTimer = OnDialog<GwNewGraphWindowWizard>(p_objFill);
			bool bResult = Graph.Initialize(Support, true);
			objTimer.Dispose();
			if (bResult)
				WaitForPlot();
			return bResult;
		}

		/// <summary>
		/// Acts once on the first shown form of the type (or whose type name holds the name), from
		/// a timer that runs while a modal dialog is shown.
		/// </summary>
		public static System.Windows.Forms.Timer OnDialog<T>(Action<T> p_objAct, string p_sTypeName = null) where T : Form
		{
			System.Windows.Forms.Timer objTimer = new System.Windows.Forms.Timer();
			objTimer.Interval = 50;
			objTimer.Tick += delegate
			{
				T objFound = null;
				foreach (Form objForm in Application.OpenForms)
				{
					T objDialog = objForm as T;
					if (objDialog != null && objDialog.Visible && (p_sTypeName == null || objForm.GetType().Name.Contains(p_sTypeName)))
						objFound = objDialog;
				}
				if (objFound != null)
				{
					objTimer.Stop();
					p_objAct(objFound);
				}
			};
			objTimer.Start();
			return objTimer;
		}

		/// <summary>
		/// Closes the next message box and keeps its text.
		/// </summary>
		public static System.Windows.Forms.Timer CloseMessageBox(Action<string> p_objText)
		{
			return OnDialog<Form>(delegate (Form p_objBox)
			{
				// Mono's message box paints its text, which it keeps in a field.
				p_objText((string)p_objBox.GetType().GetField("msgbox_text", global::System.Reflection.BindingFlags.Instance
					| global::System.Reflection.BindingFlags.NonPublic).GetValue(p_objBox));
				p_objBox.Close();
			}, "MessageBox");
		}

		/// <summary>
		/// Data source (list index), X and Y group names (null: sample number), title; then Finish.
		/// </summary>
		public static Action<GwNewGraphWindowWizard> Choose(int p_nSource, string p_sXGroup, string p_sYGroup, string p_sTitle)
		{
			return delegate (GwNewGraphWindowWizard p_objWizard)
			{
				p_objWizard.DataSourcePage.GetDataSourceListBox().SelectedIndex = p_nSource;
				p_objWizard.InvokeNextButtonEvent();
				GwAxisTypePage objAxisPage = p_objWizard.AxisTypePage;
				if (p_sXGroup != null)
				{
					objAxisPage.GetXAxisValueOfGrpRdButton().Checked = true;
					objAxisPage.GetXAxisGrpComboBox().SelectedItem = p_sXGroup;
				}
				if (p_sYGroup != null)
				{
					objAxisPage.GetYAxisValueOfGrpRdButton().Checked = true;
					objAxisPage.GetYAxisGrpComboBox().SelectedItem = p_sYGroup;
				}
				p_objWizard.InvokeNextButtonEvent();
				p_objWizard.NamePage.GetGraphTitleTextBox().Text = p_sTitle;
				Finish(p_objWizard);
			};
		}

		public static void Finish(Form p_objWizard)
		{
			((Button)p_objWizard.Controls.Find("m_cFinishButton", false)[0]).PerformClick();
		}

		/// <summary>
		/// Lets the plot finish: the system is idle until the window has unblocked the run.
		/// </summary>
		public void WaitForPlot()
		{
			DateTime dtEnd = DateTime.Now.AddSeconds(20);
			do
			{
				Support.RaiseSystemIdle();
				Application.DoEvents();
				Thread.Sleep(20);
			}
			while ((Support.HasIdleHandlers || !Area.CanUnblockRun()) && DateTime.Now < dtEnd);
			Application.DoEvents();
		}

		/// <summary>
		/// A new acquisition from the file, then the plot.
		/// </summary>
		public void Run()
		{
			((RunControl)System.RunControl).Run();
			WaitForPlot();
		}

		public void Dispose()
		{
			if (Graph != null && Form != null)
				Form.Close();
			Application.DoEvents();
		}
	}

	/// <summary>
	/// The stand-in plug-in support, whose SystemIdle the test raises.
	/// </summary>
	public class IdleSupport : ITlaPlugInSupport
	{
		private readonly PlugInSupport m_objSupport;
		private int m_nBlockers;

		public IdleSupport(PlugInSupport p_objSupport)
		{
			m_objSupport = p_objSupport;
		}

		/// <summary>The help topic the plug-in last asked for.</summary>
		public int LastHelpTopic = -1;

		public bool Blocked
		{
			get { return m_nBlockers > 0; }
		}

		/// <summary>
		/// True while a plug-in waits for the system to be idle.
		/// </summary>
		public bool HasIdleHandlers
		{
			get { return SystemIdle != null; }
		}

		public void RaiseSystemIdle()
		{
			if (SystemIdle != null)
				SystemIdle(this, EventArgs.Empty);
		}

		public ITlaSystem System { get { return m_objSupport.System; } }
		public object GetService(Type p_objType) { return m_objSupport.GetService(p_objType); }
		public void TopLevelFormToChild(Form p_objForm) { m_objSupport.TopLevelFormToChild(p_objForm); }
		public PlugInSavedInfo GetSavedData(string p_sFilePath, Type p_objType) { return m_objSupport.GetSavedData(p_sFilePath, p_objType); }
		public void ShowHelpTopic(int p_nTopicId, string p_sHelpFile) { LastHelpTopic = p_nTopicId; }
		public void ShowOpenDialog(string p_sTitle, string p_sFilter, ref string p_sFileName) { m_objSupport.ShowOpenDialog(p_sTitle, p_sFilter, ref p_sFileName); }
		public void ShowSaveDialog(string p_sTitle, string p_sFilter, ref string p_sFileName) { m_objSupport.ShowSaveDialog(p_sTitle, p_sFilter, ref p_sFileName); }
		public void ShowAddDataSourceDialog() { m_objSupport.ShowAddDataSourceDialog(); }
		public void BlockRun(object p_objBlocker) { m_nBlockers++; }
		public void UnblockRun(object p_objBlocker) { if (m_nBlockers > 0) m_nBlockers--; }
		public event EventHandler SystemIdle;
		public string DataWindowPath { get { return m_objSupport.DataWindowPath; } }
	}

	/// <summary>The host's system, from which the user removes modules and data windows.</summary>
	public class TestSystem : TlaSystem
	{
		public TestSystem(string p_sAcquisitionFile) : base(p_sAcquisitionFile)
		{
		}

		public void RemoveDataSource(LAModule p_objModule)
		{
			DataSources.Remove(p_objModule);
			PhysicalLAModules.Remove(p_objModule.Card);
			OnDataSourcesChanged(p_objModule, false);
		}

		public void RemoveDataWindow(object p_objDataWindow)
		{
			DataWindows.Remove(p_objDataWindow);
			OnDataWindowsChanged(p_objDataWindow, false);
		}
	}
}
