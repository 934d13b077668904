using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.PlugIn;
using Zalrotor.LogicAnalyzer.TpiNet;
using GraphWindow.Model;
using GraphWindow.Dialogs;

namespace GraphWindow.Forms
{
	#region GRAPH CLASS

	/// <summary>
	/// The Graph data window plug-in. It plots a column of an acquisition against another (a
	/// channel group's value, the sample or row number, a timestamp) as X-Y series, with two
	/// cursors, marks and zoom, and is saved with the system.
	/// </summary>
	[PlugInInstantiation(false, false)]
	[Serializable]
	public class Graph : IDataWindowPlugIn, ISerializable, ILockingWindow
	{
		#region MEMBER VARIABLES

		public event EventHandler ValidityChanged;
		public event EventHandler UserNameChanged;
		public event LockedItemChangedHandler ItemChanged;

		private GwComponentManager m_objGwComponentManager = null;
		private GwNewGraphWindowWizard m_objGwNewGraphWindowWizard = null;
		public GwGraphWindowForm m_objGwGraphWindowForm = null;
		public GraphWindowControl m_objGraphWindowControl = null;

		private ITlaSystem m_iTlaSystem = null;
		private ITlaRunControl m_iRunControl = null;
		public ITlaPlugInSupport m_iSupport = null;

		private bool m_bIsValid;
		private bool m_bIsGarbage;
		private bool m_bLoadFlag = false;
		private SerializationInfo m_info = null;
		private string m_sGraphTitle = "";
		private LockingWindowItem m_eItem = LockingWindowItem.Start;

		private EventHandler m_hPlotOnSystemIdle = null;
		private EventHandler m_hUnblockRunOnSystemIdle = null;

		#endregion

		#region CONSTRUCTOR

		/// <summary>
		/// Constructor of a new Graph window
		/// </summary>
		public Graph()
		{
			m_bIsValid = true;
			m_bIsGarbage = false;
		}

		/// <summary>
		/// The Graph window saved with the system: its title, series, properties and marks are
		/// restored by Initialize.
		/// </summary>
		public Graph(SerializationInfo info, StreamingContext context)
		{
			m_bIsValid = true;
			m_bIsGarbage = false;
			m_info = info;
			m_bLoadFlag = true;
			m_sGraphTitle = info.GetString("GraphTitle");
		}

		#endregion

		#region ISerializable

		/// <summary>
		/// Saves the window with the system file.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			bool bActiveCursor = true;
			info.AddValue("GraphTitle", m_sGraphTitle);
			m_objGwGraphWindowForm.GetGwSeriesManager().SaveSeriesManager(info);
			m_objGwGraphWindowForm.GetGwPropertiesReference().SaveGraphWindowpage(info);
			m_objGwGraphWindowForm.DisplayArea.SaveActiveCursor(out bActiveCursor);
			m_objGwGraphWindowForm.GetGwMarksManagerReference().m_bActiveCursor = bActiveCursor;
			m_objGwGraphWindowForm.GetGwMarksManagerReference().SaveMarkPage(info);
		}

		#endregion

		#region IPLUGIN Interface

		/// <summary>
		/// Creates the window: the new-window wizard (not for a saved window), then the form and its
		/// icon in the System window, then the first plot.
		/// </summary>
		public bool Initialize(ITlaPlugInSupport support, bool initFromUi)
		{
			m_iSupport = support;
			m_iTlaSystem = support.System;
			m_iRunControl = m_iTlaSystem.RunControl;
			HelpTopic.PluginSupport = support;
			m_objGwComponentManager = GwComponentManager.GetGwComponentManager(support);

			if (m_bLoadFlag == false)
			{
				m_objGwNewGraphWindowWizard = m_objGwComponentManager.CreateGraphWindowWizard();
				if (m_objGwNewGraphWindowWizard.ShowDialog() != DialogResult.OK)
				{
					m_objGwNewGraphWindowWizard.Dispose();
					m_objGwNewGraphWindowWizard = null;
					if (DefaultEventHandler.m_nCounter <= 1)
						m_objGwComponentManager.InvokeDefaultSystem();
					return false;
				}
				m_sGraphTitle = m_objGwNewGraphWindowWizard.GetGraphTitle();
			}

			CreateForm();
			InitializeForm(support);

			DefaultEventHandler.m_nCounter++;
			DefaultEventHandler.GetDefaultEventHandler().GWPlugInRef = this;
			return true;
		}

		/// <summary>
		/// The window, its icon control and the series of the wizard or of the saved window.
		/// </summary>
		private void CreateForm()
		{
			m_objGwGraphWindowForm = new GwGraphWindowForm();
			m_objGwGraphWindowForm.Initialize(this, m_objGwComponentManager);
			m_objGwGraphWindowForm.Text = m_sGraphTitle;

			m_objGraphWindowControl = new GraphWindowControl();
			m_objGraphWindowControl.GwPlugInRef = this;
			m_objGraphWindowControl.GraphWindowRef = m_objGwGraphWindowForm;
			m_objGraphWindowControl.GetGraphTitleTxtBox().Text = m_sGraphTitle;
			m_objGraphWindowControl.m_sPrevDataWindowName = m_sGraphTitle;

			GwSeriesManager objGwSeriesManager = m_objGwGraphWindowForm.GetGwSeriesManager();
			if (m_bLoadFlag)
			{
				// A window restored with the system shows the system's own modules, as a new window
				// does; only a window file of its own names the file its modules are read from.
				objGwSeriesManager.SetLoadWindowFilePath(m_iSupport.DataWindowPath == m_iTlaSystem.FilePath ? "" : m_iSupport.DataWindowPath);
				objGwSeriesManager.LoadSeriesManager(m_info);
				m_objGwGraphWindowForm.GetGwPropertiesReference().LoadGraphWindowpage(m_info);
				m_objGwGraphWindowForm.GetGwMarksManagerReference().LoadMarkPage(m_info);
				m_objGwGraphWindowForm.DisplayArea.SetLoadFlag(ref m_bLoadFlag);
			}
			else
			{
				m_objGwNewGraphWindowWizard.CreateSeries(ref objGwSeriesManager);
				m_objGwNewGraphWindowWizard.Dispose();
				m_objGwNewGraphWindowWizard = null;
			}

			m_objGwGraphWindowForm.Closed += new EventHandler(OnFormClosed);
		}

		/// <summary>
		/// Shows the window, follows the runs and plots the data it has.
		/// </summary>
		private void InitializeForm(ITlaPlugInSupport support)
		{
			support.TopLevelFormToChild(m_objGwGraphWindowForm);
			m_objGwGraphWindowForm.Show();
			m_objGwGraphWindowForm.UpdateLegendPanel();
			SubscribeEvents();
			if (m_objGwGraphWindowForm.GetGwSeriesManager().GetSeriesCount() > 0)
			{
				m_objGwGraphWindowForm.DisplayArea.ProcessTLAData();
			}
		}

		public void SubscribeEvents()
		{
			m_iRunControl.RunCompleted += new EventHandler(RunCompleted);
			UserNameChanged += new EventHandler(m_objGraphWindowControl.l_iDataWindow_UserNameChanged);
		}

		public void UnsubscribeEvents()
		{
			m_iRunControl.RunCompleted -= new EventHandler(RunCompleted);
			if (m_objGraphWindowControl != null)
				UserNameChanged -= new EventHandler(m_objGraphWindowControl.l_iDataWindow_UserNameChanged);
			UnregisterSystemIdleForPlot();
			if (m_hUnblockRunOnSystemIdle != null)
			{
				m_iSupport.SystemIdle -= m_hUnblockRunOnSystemIdle;
				m_hUnblockRunOnSystemIdle = null;
			}
		}

		/// <summary>
		/// Disposes the data window; called by the host and when the window is closed.
		/// </summary>
		public void Dispose()
		{
			if (m_bIsGarbage)
			{
				return;
			}
			m_bIsGarbage = true;
			m_bIsValid = false;

			if (m_iRunControl != null)
				UnsubscribeEvents();
			if (m_iSupport != null)
				m_iSupport.UnblockRun(this);

			if (m_objGwGraphWindowForm != null)
			{
				m_objGwGraphWindowForm.Closed -= new EventHandler(OnFormClosed);
				if (!m_objGwGraphWindowForm.IsDisposed)
					m_objGwGraphWindowForm.Close();
				m_objGwGraphWindowForm.Dispose();
			}
			if (m_objGraphWindowControl != null)
			{
				m_objGraphWindowControl.Dispose();
			}
			m_objGwGraphWindowForm = null;
			m_objGraphWindowControl = null;

			if (ValidityChanged != null)
			{
				ValidityChanged(this, EventArgs.Empty);
			}
		}

		public void OnFormClosed(object sender, EventArgs args)
		{
			Dispose();
		}

		public bool IsValid
		{
			get { return m_bIsValid; }
		}

		public bool IsGarbage
		{
			get { return m_bIsGarbage; }
		}

		public MenuItem PlugInMenu
		{
			get { return null; }
		}

		public Form PrimaryForm
		{
			get { return m_objGwGraphWindowForm; }
		}

		#endregion

		#region IDataWindowPlugin Interface

		/// <summary>
		/// The icon and title of the window in the host's System window.
		/// </summary>
		public UserControl SystemWindowControl
		{
			get { return m_objGraphWindowControl; }
		}

		/// <summary>
		/// The data sources that the window's series plot.
		/// </summary>
		public IDataSource[] GetDataSources()
		{
			ArrayList aDataSources = m_objGwGraphWindowForm.GetGwSeriesManager().GetDataSourcesUsedInSeries();
			return (IDataSource[])aDataSources.ToArray(typeof(IDataSource));
		}

		public string UserName
		{
			get { return m_sGraphTitle; }
			set
			{
				m_sGraphTitle = value;
				if (m_objGraphWindowControl != null)
					m_objGraphWindowControl.GetGraphTitleTxtBox().Text = value;

				if (UserNameChanged != null)
				{
					UserNameChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion

		#region Locking

		public LockingWindowItem ActiveCursor
		{
			get { return m_eItem; }
			set { }
		}

		/// <summary>
		/// Cursor 1 is Start, Cursor 2 End and the display centre Center.
		/// </summary>
		public void OnItemChanged(LockingWindowItem p_eItem)
		{
			if (p_eItem == LockingWindowItem.Start || p_eItem == LockingWindowItem.End || p_eItem == LockingWindowItem.Center)
			{
				m_eItem = p_eItem;
			}
			if (ItemChanged != null)
			{
				ItemChanged(this, new LockingWindowEventArgs(m_eItem));
			}
		}

		/// <summary>
		/// The time of a cursor, or of the display centre, that locked windows align to.
		/// </summary>
		public decimal GetTimestamp(LockingWindowItem p_eItem)
		{
			GwMarksManager objGwMarksManager = m_objGwGraphWindowForm.GetGwMarksManagerReference();
			if (p_eItem == LockingWindowItem.Start)
				return m_objGwGraphWindowForm.DisplayArea.GetCursorTimeStamp(objGwMarksManager.Cursor1);
			if (p_eItem == LockingWindowItem.End)
				return m_objGwGraphWindowForm.DisplayArea.GetCursorTimeStamp(objGwMarksManager.Cursor2);
			return m_objGwGraphWindowForm.DisplayArea.GetTimeStamp();
		}

		/// <summary>
		/// Moves a cursor, or the display centre, to the time of a locked window.
		/// </summary>
		public void SetTimestamp(LockingWindowItem p_eItem, decimal p_nTime)
		{
			GwMarksManager objGwMarksManager = m_objGwGraphWindowForm.GetGwMarksManagerReference();
			int nCursorID;
			if (p_eItem == LockingWindowItem.Start)
			{
				nCursorID = objGwMarksManager.Cursor1;
				m_objGwGraphWindowForm.DisplayArea.MoveCursor(ref nCursorID, ref p_nTime);
			}
			else if (p_eItem == LockingWindowItem.End)
			{
				nCursorID = objGwMarksManager.Cursor2;
				m_objGwGraphWindowForm.DisplayArea.MoveCursor(ref nCursorID, ref p_nTime);
			}
			else
			{
				m_objGwGraphWindowForm.DisplayArea.MoveScreenToCentre(ref p_nTime);
			}
		}

		#endregion

		#region Run and system idle

		/// <summary>
		/// A new acquisition was made: the window reads and plots it.
		/// </summary>
		private void RunCompleted(object sender, EventArgs e)
		{
			m_objGwGraphWindowForm.ProcessAcquisition();
		}

		/// <summary>
		/// The data is ready: it is plotted when the system is idle again.
		/// </summary>
		public void RegisterToSystemIdleForPlot()
		{
			if (m_hPlotOnSystemIdle == null)
			{
				m_hPlotOnSystemIdle = new EventHandler(PlotOnSystemIdle);
				m_iSupport.SystemIdle += m_hPlotOnSystemIdle;
			}
		}

		public void UnregisterSystemIdleForPlot()
		{
			if (m_hPlotOnSystemIdle != null)
			{
				m_iSupport.SystemIdle -= m_hPlotOnSystemIdle;
				m_hPlotOnSystemIdle = null;
			}
		}

		/// <summary>
		/// The run blocked while plotting is unblocked on an idle system once the plot is done.
		/// </summary>
		public void RegisterToSystemIdleForUnblockRun()
		{
			if (m_hUnblockRunOnSystemIdle == null)
			{
				m_hUnblockRunOnSystemIdle = new EventHandler(UnblockRunOnSystemIdle);
				m_iSupport.SystemIdle += m_hUnblockRunOnSystemIdle;
			}
		}

		private void PlotOnSystemIdle(object sender, EventArgs e)
		{
			UnregisterSystemIdleForPlot();
			if (m_objGwGraphWindowForm != null)
				m_objGwGraphWindowForm.DisplayArea.PlotAfterProcessData();
		}

		private void UnblockRunOnSystemIdle(object sender, EventArgs e)
		{
			if (m_objGwGraphWindowForm != null && m_objGwGraphWindowForm.DisplayArea.CanUnblockRun())
			{
				m_iSupport.SystemIdle -= m_hUnblockRunOnSystemIdle;
				m_hUnblockRunOnSystemIdle = null;
				m_objGwGraphWindowForm.DisplayArea.UnblockRun();
			}
		}

		#endregion
	}

	#endregion
}
