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
	/// </summary>
	public class GraphHost : IDisposable
	{
		public readonly TestSystem System;
		public readonly TestSupport Support;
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
			Support = new TestSupport(System);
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
			Driver objDriver = OnDialog<GwNewGraphWindowWizard>(p_objFill);
			bool bResult = Graph.Initialize(Support, true);
			objDriver.Done();
			if (bResult)
				WaitForPlot();
			return bResult;
		}

		/// <summary>
		/// Acts once on the first shown form of the type (or whose type name holds the name), from
		/// a timer that runs while a modal dialog is shown.
		/// </summary>
		public static Driver OnDialog<T>(Action<T> p_objAct, string p_sTypeName = null) where T : Form
		{
			return new Driver(delegate
			{
				T objFound = null;
				foreach (Form objForm in Application.OpenForms)
				{
					T objDialog = objForm as T;
					if (objDialog != null && objDialog.Visible && (p_sTypeName == null || objForm.GetType().Name.Contains(p_sTypeName)))
						objFound = objDialog;
				}
				if (objFound == null)
					return false;
				p_objAct(objFound);
				return true;
			});
		}

		/// <summary>
		/// Runs a step from a timer, which ticks inside the modal loops, until the step has acted.
		/// After 10 s it closes the modal forms and Done fails, so a test never waits for ever.
		/// </summary>
		public class Driver
		{
			private readonly System.Windows.Forms.Timer m_objTimer = new System.Windows.Forms.Timer();
			private readonly DateTime m_dtGiveUp = DateTime.Now.AddSeconds(10);
			private bool m_bBusy;
			private bool m_bActed;
			private bool m_bGaveUp;
			private Exception m_objError;

			public Driver(Func<bool> p_objStep)
			{
				m_objTimer.Interval = 50;
				m_objTimer.Tick += delegate
				{
					if (DateTime.Now > m_dtGiveUp)
					{
						m_objTimer.Stop();
						m_bGaveUp = true;
						foreach (Form objForm in new System.Collections.ArrayList(Application.OpenForms))
						{
							if (objForm.Modal)
								objForm.Close();
						}
						return;
					}
					if (m_bBusy || m_bActed)
						return;
					m_bBusy = true;
					try
					{
						m_bActed = p_objStep();
					}
					catch (Exception x)
					{
						m_objError = x;
						m_bActed = true;
					}
					m_bBusy = false;
				};
				m_objTimer.Start();
			}

			/// <summary>
			/// Stops the timer; fails when the step threw, never acted or the dialog stayed open.
			/// </summary>
			public void Done()
			{
				m_objTimer.Dispose();
				if (m_objError != null)
					throw new Exception("The dialog step failed", m_objError);
				Xunit.Assert.False(m_bGaveUp, "The dialog was still open after 10 s");
				Xunit.Assert.True(m_bActed, "No dialog was shown");
			}
		}

		/// <summary>
		/// Closes the next message box and keeps its text.
		/// </summary>
		public static Driver CloseMessageBox(Action<string> p_objText)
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
		/// Lets the plot finish: the messages are handled and the application is idle, as in the
		/// host's message loop, until the window has unblocked the run.
		/// </summary>
		public void WaitForPlot()
		{
			DateTime dtEnd = DateTime.Now.AddSeconds(20);
			do
			{
				Application.DoEvents();
				Application.RaiseIdle(EventArgs.Empty);
				Thread.Sleep(20);
			}
			while ((Blocked || !Area.CanUnblockRun()) && DateTime.Now < dtEnd);
			Application.DoEvents();
		}

		/// <summary>
		/// True while a plug-in blocks the run.
		/// </summary>
		public bool Blocked
		{
			get { return ((RunControl)System.RunControl).IsBlocked; }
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
	/// The stand-in plug-in support, which keeps the help topic the plug-in asked for.
	/// </summary>
	public class TestSupport : PlugInSupport
	{
		public int LastHelpTopic = -1;

		public TestSupport(TlaSystem p_objSystem) : base(p_objSystem)
		{
		}

		public override void ShowHelpTopic(int p_nTopicId, string p_sHelpFile)
		{
			LastHelpTopic = p_nTopicId;
		}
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
