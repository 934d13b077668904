/*
 * Drives a framing run for the protocol window: it pulls acquired bytes from PwData, hands them to
 * the PwFramer, and copies the resulting packet and sample lists into the PwPacketManager and the
 * main form's grid. A repeating 500 ms WinForms timer polls the framer, refreshes the progress
 * dialog, reruns time-stamp processing and, once StartFraming has returned 0, performs one final
 * update and signals the protocol's stop event. Initialize must run first so that PwData and its
 * framer exist, and MainWindow and PacketManager must be assigned before framing starts. The
 * packet, sample and time-stamp lists are shared with the framer and the packet manager by
 * reference and are nulled by the Clear methods.
 */
using System;
using System.Threading;
using System.Collections;
using System.Windows.Forms;

using ProtocolWindow.Forms;
using ProtocolWindow.Dialogs;

using CommLib;
using CommLib.Enums;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwDataManager.
	/// </summary>
	public class PwDataManager
	{
		#region data members
		private PwData			 m_objPwData			= null;
		/// <summary>
		/// Taken from PwData during Initialize, so it is the same framer object that PwData owns.
		/// </summary>
		private PwFramer		 m_objPwFramer			= null;
		private PwPacketManager	 m_objPwPacketManager	= null;
		public	ArrayList		 m_aTimestampList;
		public	ArrayList		 m_aPacketList			= null;
		public	ArrayList		 m_aSampleList			= null;
		public	ArrayList		 m_aFilterSampleList	= null;

		// Reference to the main window form of Protocol Window.
		private PwMainWindowForm m_objPwMainWindowForm = null;
		private bool			 m_bUseGenericFramer = false;
		private string			 m_sFilterName = null;

		public	System.Windows.Forms.Timer m_UITimer = null;
		private int				 m_nTimeStampRef = 1;

		/// <summary>
		/// Return value of StartFraming; the timer treats 0 as the end of framing and runs
		/// FinalUpdate, and the abort path runs time processing only when it is 0.
		/// </summary>
		public	long			 m_nResult = -1;
		/// <summary>
		/// Return value of DoTimeProcessing; only 0 makes UpdateTimeInfo fetch the preferred time
		/// stamps and fill time-stamp info.
		/// </summary>
		private long			 m_nRes = -1;

		private string			 m_sStackName = null;
		/// <summary>
		/// Last row count computed by CheckForListCount, reused when either list is null.
		/// </summary>
		private int				 m_nCt = 0;

		private bool			 m_bRepeatFramingAlone = false;

		public	ManualResetEvent m_objManualStopEvent;
		public	bool			 m_bCxtMenusSet = false;
		public	PwProgressDlg	 m_objProgressDlg = null;

		public	bool			 m_bRunCompleteFlag = false;
		public	bool			 m_bProcessComplete = false;
		public	bool			 m_bStatusComplete = false;
		private byte[,]			 m_aData			= null;
		/// <summary>
		/// Gate that keeps UpdateForm from starting time processing while an earlier pass has not
		/// finished with a result of 0.
		/// </summary>
		private bool			 m_bProcessForTimeComplete = true;
		private Protocol		 m_objProtocol		= null;

		private int				 m_nCurrentInstrumentPos = -1;

		#endregion
		#region methods

		public PwDataManager()
		{
		}
		// Intialisation to Data
		public void Initialize()
		{
			m_objPwData = new PwData();
			m_objPwData.Initialize(this);
			// The framer is taken only after PwData.Initialize(this) has run on the new PwData
			// object.
			m_objPwFramer = m_objPwData.m_objPwFramer;
			m_objManualStopEvent = new ManualResetEvent(false);
		}
		// This function will update user interface
		private void UpdateGrid()
		{
			// Update packet list view
			if((m_aPacketList != null) || (m_aSampleList != null))
			{
				// The row count is the smaller of the two list counts, so the grid shows no row
				// that lacks either a packet or a sample.
				m_objPwMainWindowForm.gridPacView.SetRowCount((uint) CheckForListCount());
				m_objPwMainWindowForm.SetMarks(CheckForListCount());
				// A window whose filter is on filters each new acquisition as its filter setup does.
				if(m_objPwMainWindowForm.m_objPwFilterInfo != null && m_objPwMainWindowForm.m_objPwFilterInfo.m_bEnableFilter)
				{
					m_objPwMainWindowForm.ApplyFilter();
				}
			}
			else
			{
				m_objPwMainWindowForm.SetMarks(0);
			}
		}
		private void UpdateTimeInfo()
		{
			// Time-stamp info is filled only after time processing succeeded with a result of 0.
			if(m_nRes == 0)
			{
				GetTimeStampPreferred();
				m_objPwPacketManager.FillUpTimeStampInfo();
			}
		}
		private void GetTimeStampPreferred()
		{
			int nType = m_objPwPacketManager.GetTimeStampReference();
			m_objPwPacketManager.GetDifferentTimeStamps(nType);
		}

		/// <summary>
		/// This function is used to check if run is complete which is set by Framer.
		/// </summary>
		private void CheckForRunComplete()
		{
			try
			{
				// The protocol reference is fetched from the main window on first use; any
				// exception here, for example with no main window, is swallowed.
				if(m_objProtocol == null)
					m_objProtocol = m_objPwMainWindowForm.PlugInRef;

				if(m_objProtocol.RunComplete )
				{
					// Setting the stop event releases whatever waits on the protocol's run once
					// the framer has marked the run complete.
					m_objProtocol.m_objStopEvent.Set();
				}
			}
			catch{}
		}

		private void CopyListsToPacketManager()
		{
			m_objPwPacketManager.SampleList = m_aSampleList;
			m_objPwPacketManager.PacketList = m_aPacketList;
		}
		
		private void CloseProgressDlg()
		{
			if(m_objProgressDlg != null)
			{
				m_objProgressDlg.Close();
				m_objProgressDlg = null;
			}
		}
		
		private void UpdateProgressBar()
		{
			if(m_objProgressDlg != null)
			{
				if((m_aSampleList != null) && (m_aSampleList.Count != 0))
				{
					// The progress value is the last sample entry, so samples act as positions
					// counted against the Maximum that UpdateUI sets from PwData's count.
					m_objProgressDlg.ProgressValue
						= Convert.ToInt32(m_aSampleList[m_aSampleList.Count - 1]);
				}
				else
				{
					m_objProgressDlg.ProgressValue = 0;
				}
			}
		}

		public void ProgressBar_Abortbtn_Click()
		{
			try
			{
				// Passing true to StopFraming marks a user abort, unlike the false passed just
				// before a new run starts.
				AbortFraming(true);
				CloseProgressDlg();
				m_objPwMainWindowForm.Cursor = Cursors.Default;		
				CheckForRunComplete();
				// The grid is refreshed here only when the framer reports it was not called.
				if (m_objPwFramer.FramerCalled == false)
				{
					UpdateGrid();
				}

				// When framing had already finished, the collected lists still get full time
				// processing and a grid refresh.
				if(m_nResult == 0)
				{
					m_objPwPacketManager.AbortProgressDlgThread(m_objProtocol);
					CopyListsToPacketManager();
					m_nRes = DoTimeProcessing();
					UpdateTimeInfo();
					UpdateGrid();
				}							
			}
			catch
			{
			}
		}
		private void AbortFraming(bool p_bAbort)
		{
			if(m_objPwFramer != null)
			{
				m_objPwFramer.StopFraming(p_bAbort);
			}
		}
		public void DisposeTimerInDataManager()
		{
			if(m_UITimer != null)
			{
				// Unsubscribing before Dispose keeps OnTimerElapse from running against a disposed
				// timer.
				m_UITimer.Tick -= new EventHandler(OnTimerElapse);
					m_UITimer.Dispose();
					m_UITimer = null;
			}
		}
		public void InitializeTimer()
		{
			m_UITimer = new System.Windows.Forms.Timer();

			m_UITimer.Tick += new EventHandler(OnTimerElapse);

			// Ticks fire on the UI thread every 500 ms; the timer keeps ticking until
			// OnTimerElapse stops it or DisposeTimerInDataManager removes it.
			m_UITimer.Interval = 500;
			m_UITimer.Enabled = true;
			m_UITimer.Start();
		}

		/// <summary>
		/// Refreshes the view periodically while framing runs and
		/// performs the final update once framing has finished.
		/// </summary>
		/// <param name="myObject"></param>
		/// <param name="myEventArgs"></param>
		private void OnTimerElapse(Object myObject,EventArgs myEventArgs)
		{
			// Check the framer's status.
			if(m_UITimer != null)
			{
				if(m_bProcessForTimeComplete == false)
				{
					// Resetting the gate on every tick means UpdateForm starts one time-processing
					// pass per tick, even if the previous pass returned nonzero.
					m_bProcessForTimeComplete = true;
				}
				// Update UI.
				UpdateForm(); 

				// Equivalent to m_nResult == 0 with a live, enabled timer; the timer is stopped
				// first so FinalUpdate runs once per run.
				if(!((m_nResult != 0) || (m_UITimer == null) || (m_UITimer.Enabled != true)))
				{
					m_UITimer.Stop();
					m_objPwPacketManager.AbortProgressDlgThread(m_objProtocol);
					m_objPwMainWindowForm.Cursor = Cursors.Default;
					FinalUpdate();
				}

			}
		}

		// Once during UITimer intervals and once after the status is changed the 
		// packet list we should check for the counts if they are different we should
		// only display the number of rows of the lesser count so that we dont see the
		// empty cells
		public ulong CheckForListCount()
		{
			// Both lists are dereferenced only when both are non-null. If either is null, the
			// count from the last call is returned.
			if((m_aPacketList != null) && (m_aSampleList != null))
			{
				// For example 10 packets and 7 samples give 7 rows, and 5 packets with 8 samples
				// give 5; equal counts give that count.
				if(m_aPacketList.Count > m_aSampleList.Count)
				{
					m_nCt = m_aSampleList.Count;
				}
				else if(m_aPacketList.Count < m_aSampleList.Count)
				{
					m_nCt = m_aPacketList.Count;
				}
				else if(m_aPacketList.Count == m_aSampleList.Count)
				{
					m_nCt = m_aPacketList.Count;
				}
			}
			return Convert.ToUInt64(m_nCt);
		}

		private void FinalUpdate()
		{
			try
			{
				CopyListsToPacketManager();
				GetTimeStampPreferred();
				TimeStampOption = m_objPwPacketManager.GetTimeStampReference();
				UpdateGrid();
				UpdateProgressBar();
				CloseProgressDlg();
				// The flag lets this final update signal run completion once; it stays set
				// afterwards.
				if(m_bRunCompleteFlag == false)
				{
					m_bRunCompleteFlag = true;
					CheckForRunComplete();
				}
			}
			catch{}
		}

		private void UpdateForm()
		{
			try
			{
				// Get the current packet and sample list from PwFramer.
				m_objPwFramer.GetCurrentSampleList(ref m_aSampleList);
				m_objPwFramer.GetCurrentPacketList(ref m_aPacketList);

				// Update progress bar.
				UpdateProgressBar();

				// Update packet manager.
				CopyListsToPacketManager();

				// Update grid.
				if(m_aSampleList != null)
				{
					if(m_bProcessForTimeComplete)
					{
						// Cleared before processing and set back only on a result of 0, so a
						// failed pass leaves the gate closed until the next tick reopens it.
						m_bProcessForTimeComplete = false; // Start processing.
						m_nRes = DoTimeProcessing();
						UpdateTimeInfo();
						if(m_nRes == 0)
							m_bProcessForTimeComplete = true; // Process complete.
					}
					// During polling the grid shows every sample row, without the smaller-count
					// rule that UpdateGrid applies.
					m_objPwMainWindowForm.gridPacView.SetRowCount((uint)m_aSampleList.Count);
				}	
			}
			catch{}
		}
		
		private void StopProcessing()
		{
			// Close progress dialog.
			CloseProgressDlg();
			if(m_objPwMainWindowForm != null)
			{
				m_objPwMainWindowForm.Cursor = Cursors.Default;
			}
			DisposeTimerInDataManager();
			DisposeMyTimer();
			CheckForRunComplete();

			// Abort packet manager thread.
			if(m_objPwPacketManager != null)
			{
				m_objPwPacketManager.AbortProgressDlgThread(m_objProtocol);
			}			
			// Set no data status to MainWindow.
			m_objPwMainWindowForm.SetMarks(0);
		}

		public void DoFramerProcessing()
		{
			try
			{
				// With RepeatFraming on, the bytes from the previous acquisition are framed again
				// instead of acquiring new data.
				if(RepeatFraming == false)
				{
					// Clear previously used data.
					if(m_aData != null)
					{
						m_aData = null;
					}
					m_aData = GetTLAData();
				}
				// Ensure that there is data.
				if(m_aData == null)
				{
					// No data: the dialog, cursor and both timers are shut down and the window
					// shows no marks.
					StopProcessing();
				}
				else
				{
					// UpdateUI only starts framing; results arrive later through the timer
					// callbacks.
					UpdateUI();
				}
			}
			catch{}
		}
		
		private void DisposeMyTimer()
		{
			if(m_objPwMainWindowForm != null)
			{
				if(m_objPwMainWindowForm.myTimer != null)
				{
					m_objPwMainWindowForm.myTimer.Dispose();
					m_objPwMainWindowForm.myTimer = null;
				}
			}
		}

		/// <summary>
		/// Runs a whole framing pass synchronously: acquire, frame, time-process and refresh the
		/// grid, without the progress dialog or timer.
		/// </summary>
		public void DoFramerProcessingForRepetitive()
		{
			try
			{
				// Clear previously used data.
				if(m_aData != null)
				{
					m_aData = null;
				}
				m_aData = GetTLAData();
		
				// Ensure that there is data.
				if(m_aData != null)
				{
				
					// Set data to framer objects.
					m_objPwFramer.SetData(ref m_aData);

					// Clear all previous content.
					ClearPacketList();
					ClearSampleList();

					// Perform the operation.
					m_nResult = m_objPwFramer.StartFraming(ref m_aPacketList, ref m_aSampleList);

					// Copy lists.
					CopyListsToPacketManager();
					
					// Execute time stamp info.
					if(m_aSampleList != null)
					{
						m_nRes = DoTimeProcessing();
					}
					UpdateTimeInfo();
					
					if((Convert.ToUInt64(m_aSampleList.Count) != 0))
					{
						// Context menu items are enabled once, on the first pass that yields
						// samples.
						if(m_bCxtMenusSet == false)
						{	
							m_bCxtMenusSet = true;
							m_objPwMainWindowForm.EnableCxtMenuItemsOnAcquisition();
						}
					}
					
					// Update UI.
					UpdateGrid();
					
				}
			}
			catch{}

		}
		public void UpdateUI()
		{
			try
			{
				m_objProtocol = m_objPwMainWindowForm.PlugInRef;
				if (m_bRepeatFramingAlone == true)
				{
					// Repeat framing applies to one run only; the protocol's completion flags are
					// reset so the new run can complete again.
					RepeatFraming = false;
					m_objProtocol.RunComplete = false;
					m_objProtocol.m_bRunCompleteEvent = false;
				}

				// Set data to framer objects.
				m_objPwFramer.SetData(ref m_aData);

				// Clear all previous content.
				ClearPacketList();
				ClearSampleList();

				// Initialize progress bar properties.
				m_objProgressDlg.ProgressBar.Maximum = Convert.ToUInt32(Convert.ToInt32(m_objPwData.m_nCount));
				m_objProgressDlg.ProgressBar.Minimum = 0;
				// Perform the operation.
				AbortFraming(false);
				m_nResult = m_objPwFramer.StartFraming(ref m_aPacketList, ref m_aSampleList);
			}
			catch{}
	
		}		
		private long DoTimeProcessing()
		{
			try
			{
				long nResult = -1;
				// An empty or null sample list clears the time-stamp list and returns -1.
				if (m_aSampleList != null && m_aSampleList.Count != 0)
				{
					if (m_objPwData.FilterFlag)
					{
						// With the filter on, time stamps are processed over the filtered list
						// built from the raw sample positions.
						CreateFilterSampleList(m_aSampleList);
						nResult = m_objPwData.ProcessTimeStampInfo(ref m_aFilterSampleList);	
					}
					else if(!m_objPwData.FilterFlag)
					{
						nResult = m_objPwData.ProcessTimeStampInfo(ref m_aSampleList);
					}
				}
				else
				{
					ClearTimeStampList();
				}
				return nResult;
			}
			catch{}
			// Reached only when an exception was caught, so an exception yields 0, which
			// UpdateTimeInfo treats as success.
			return 0;

		}
		public ArrayList CreateFilterSampleList(ArrayList p_aSampleList)
		{
			int nIndex = 0;
			ArrayList aFilterList = m_objPwData.m_aFilteredSampleList;

			m_aFilterSampleList = new ArrayList();
			try
			{
				for (int i = 0; i < p_aSampleList.Count; i++)
				{
					// Get the sample value.
					nIndex = (int)Convert.ToUInt64(p_aSampleList[i]);
					if(nIndex < aFilterList.Count)
					{
						// For example, sample value 3 with a five-entry filtered list adds entry 3
						// of that list.
						m_aFilterSampleList.Add(Convert.ToUInt64(aFilterList[nIndex]));
					}
					else if(nIndex > m_objPwData.m_nCount)
					{
						// A value beyond PwData's count adds 0; a value between the filtered
						// list's count and that count adds nothing, so the result can be shorter
						// than the input.
						m_aFilterSampleList.Add(0);
					}
				}	
			}
			catch{}
			return m_aFilterSampleList;
		}

		public void AbortThreads()
		{
			try
			{
				if((m_objPwPacketManager != null) && (m_objPwPacketManager.NewThread != null)
					&& (m_objPwPacketManager.NewThread.IsAlive == true))
				{
					// The packet manager's worker thread is aborted only while it is still alive.
					m_objPwPacketManager.NewThread.Abort();
				}
				DisposeTimerInDataManager();
				m_objManualStopEvent = null;
			}
			catch{}
		}

		public void ClearAllLists()
		{
			ClearPacketList();
			ClearSampleList();
			ClearFilterSampleList();
			ClearTimeStampList();
		}

		private void ClearPacketList()
		{
			if(m_aPacketList != null)
			{
				m_aPacketList.Clear();
				m_aPacketList = null;
			}
		}
		private void ClearSampleList()
		{
			if(m_aSampleList != null)
			{
				m_aSampleList.Clear();
				m_aSampleList = null;
			}
		}
		private void ClearFilterSampleList()
		{
			if(m_aFilterSampleList != null)
			{
				m_aFilterSampleList.Clear();
				m_aFilterSampleList = null;
			}
		}
		private void ClearTimeStampList()
		{
			if(m_aTimestampList != null)
			{
				m_aTimestampList.Clear();
				m_aTimestampList = null;
			}
		}

		public void ClearAll()
		{
			// Modifications related to using generic framer.
			m_bUseGenericFramer = false;
			m_sFilterName		= null;

			m_UITimer			= null;
			m_nResult			= -1;
			// Unlike the initial -1, the time-processing result is reset to 0 here.
			m_nRes				= 0;

			m_sStackName		= null;
			m_nCt				= 0;

			m_bRepeatFramingAlone		= false;

			ClearAllLists();

			DisposeData();
		}
		public void DisposeData()
		{
			if(m_objPwData != null)
			{
				m_objPwData.ClearAllLists();
			}
		}

		public void Dispose()
		{
			ClearAll();
		}
		public ArrayList GetPacketList()
		{
			if(m_aPacketList != null)
			{
				return m_aPacketList;
			}
			else
			{
				// Without a locally framed list, the list is taken from PwData's framed data.
				return m_objPwData.GetFramedData();
			}
		}

		public ArrayList GetAbsTimestampList()
		{
			return m_objPwData.GetAbsoluteTimeStampData();
		}

		public ArrayList GetPrevTimestampList()
		{
			try
			{
			return m_objPwData.GetPrevTimeStampData();
				}catch {}
			return null;
		}



		public ArrayList GetSampleList()
		{
			return m_aSampleList;
		}
		#endregion
		#region properties
		public PwPacketManager PacketManager
		{
			get
			{
				return m_objPwPacketManager;
			}
			set
			{
				m_objPwPacketManager = value;
			}
		}
		public bool RepeatFraming
		{
			get
			{
				return m_bRepeatFramingAlone;
			}
			set
			{
				m_bRepeatFramingAlone = value;
			}
		}
		public PwFramer Framer
		{
			get
			{
				if(m_objPwData != null)
				{
					return m_objPwData.m_objPwFramer;
				}
				else
				{
					return null;
				}
			}
		}
		public string FilterName
		{
			get
			{
				return m_sFilterName;
			}
			set
			{
				m_sFilterName = value;
			}
		}
		public PwData Data
		{
			get
			{
				return m_objPwData;
			}
			set
			{
				m_objPwData = value;
			}
		}
		public bool DataValid
		{
			get
			{
				return m_objPwData.m_bValid;
			}
			set
			{
				m_objPwData.m_bValid = value;
			}
		}
		public bool NoData
		{
			get
			{
				PwInstrument objCurrent = m_objPwData.GetCurInstrument();
		
				// No current instrument, or one whose GetDataSel is true, counts as having no
				// data.
				if((objCurrent == null) || (objCurrent.GetDataSel == true))
				{
					return true;
				}
				return false;
			}
		}
		public bool UseGenericFramer
		{
			get
			{
				return m_bUseGenericFramer;
			}
			set
			{
				m_bUseGenericFramer = value;
			}
		}
		/// <summary>
		/// Acquires the data to be framed and returns it.
		/// </summary>
		public byte[,] GetTLAData()
		{
			if(m_objPwData != null)
			{
				// Specify generic framer to PwData.
				m_objPwData.UseGenericFramer = this.UseGenericFramer;
				m_objPwData.GetData();
			}
			// Returns PwData's m_Data field as it stands after GetData.
			return m_objPwData.m_Data;
		}
		public string StackName
		{
			get
			{
				return m_sStackName;
			}
			set
			{
				m_sStackName = value; 
			}
		}

		public PwMainWindowForm MainWindow
		{
			get
			{
				return m_objPwMainWindowForm;
			}
			set
			{
				m_objPwMainWindowForm = value;
			}
		}
		public int CurrentInstrumentPos
		{
			get
			{
				return m_nCurrentInstrumentPos;
			}
			set
			{
				m_nCurrentInstrumentPos = value;
			}
		}
		public void GetLoadedLists(ArrayList p_aSampleList, ArrayList p_aPacketList)
		{
			// A null argument leaves the corresponding current list as it was.
			if(p_aSampleList != null)
			{
				m_aSampleList = p_aSampleList;
			}
			if(p_aPacketList != null)
			{
				m_aPacketList = p_aPacketList;
			}
		}
		public int TimeStampOption
		{
			get
			{
				return m_nTimeStampRef;
			}

			set
			{
				m_nTimeStampRef = value;
			}
		}
		#endregion
	}
}
