/*
 * Reads acquisition records from the current instrument for a protocol window and turns framed
 * sample indices into timestamps. Initialize binds the instrument, its acquisition data, the data
 * manager's main window and a new PwFramer. ValidateRecordAccess opens record access and sets the
 * start index and count within MAXDEPTH. GetData formats records as the framer's groups plus a gap
 * byte and fills m_Data, either in one block or one record per filter hit. ProcessTimeStampInfo
 * then fills parallel absolute, difference and formatted timestamp lists from the sample list.
 * Most cursor and trigger lookups read those lists and give 0 or null before it runs.
 */
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.TpiNet;
using CommLib.Model;
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using ProtocolWindow;
using ProtocolWindow.Forms;

namespace ProtocolWindow.Model
{
	public class PwData
	{
		/// <summary>
		/// Upper bound on records read in one pass; ValidateRecordAccess and CheckForMemoryDepth
		/// clamp m_nCount and m_nEndCount to it, and Depth reports it.
		/// </summary>
		public const long MAXDEPTH = 100000;
		
		private System.Collections.ArrayList m_aPacketList;
		
		private PwInstrument m_objPwInstrument = null;
		
		private Zalrotor.LogicAnalyzer.Common.IRecordAccess m_iRecordAccess = null;
		
		private Zalrotor.LogicAnalyzer.Common.IAcquisitionData m_iAcquisitionData = null;
		
		private Zalrotor.LogicAnalyzer.TpiNet.ILAModule m_iLAModule = null;
		/// <summary>
		/// Created in Initialize; it supplies the group names and sizes GetData uses to format
		/// records, and Dispose expects it to exist.
		/// </summary>
		public PwFramer m_objPwFramer = null;
		
		private PwDataManager m_objPwDataManager = null;
		
		private ProtocolWindow.Forms.PwMainWindowForm m_objPwMainWindowForm = null;
		
		/// <summary>
		/// One extra name, "Gap", is appended after the framer's group names when records are
		/// formatted.
		/// </summary>
		private int m_nGapGroupLength = 1;
		
		/// <summary>
		/// Byte width added to the summed group sizes to give the row width kept in m_nDataLength.
		/// </summary>
		private int m_nGapLength = 1;
		
		/// <summary>
		/// Row width in bytes of each record in m_Data when filtered records are copied, set by
		/// GetData.
		/// </summary>
		private int m_nDataLength = 0;
		
		private int m_nGroupLength = 0;
		
		/// <summary>
		/// Number of records GetData reads starting at m_nStartSampleIndex, set by
		/// ValidateRecordAccess.
		/// </summary>
		public long m_nCount = 0;
		
		/// <summary>
		/// Start of the range the filter walks; GetFilteredSampleList moves it past each hit, so
		/// the range is used up after one walk until GetData sets it again.
		/// </summary>
		private long m_nFirstSample = 0;
		
		private long m_nLastSample = 0;
		
		private byte[] m_BusDataArray = null;
		
		public bool m_bValid = false;
		public bool m_bDataSel = false;
		
		public bool m_bGetTLADataFlag = false;
		
		/// <summary>
		/// Sample indices of framed packets; after ProcessTimeStampInfo they are absolute, shifted
		/// by m_nStartSampleIndex when no filter is in use.
		/// </summary>
		public System.Collections.ArrayList m_aSampleList = null;
		
		/// <summary>
		/// Formatted time strings, one per entry of m_aSampleList, in the same order as m_aAbsList
		/// and m_aTimeInfoList.
		/// </summary>
		private System.Collections.ArrayList m_aTimeStampList = null;
		
		/// <summary>
		/// Difference from each timestamp to the one before it, 0 for the first when no earlier
		/// reference exists.
		/// </summary>
		private System.Collections.ArrayList m_aTimeInfoList = null;
		
		private System.Collections.ArrayList m_aCurTimeList = null;
		
		/// <summary>
		/// Absolute decimal timestamps per packet; the cursor lookups index into and scan this
		/// list.
		/// </summary>
		public System.Collections.ArrayList m_aAbsList = null;
		
		private string m_sProtocolName = null;
		
		public bool m_bRepeatFlag = true;
		
		private long m_nSize = 0;
		
		private decimal m_nLastSavedTime = 0;
		
		/// <summary>
		/// Raw record bytes, one row per record read; columns follow the formatted groups and then
		/// the gap byte.
		/// </summary>
		public byte[,] m_Data = null;
		
		private bool m_bUseGenericFramer = false;
		
		private Zalrotor.LogicAnalyzer.Common.AcquisitionSummary m_iAcqSummary = null;
		
		private bool m_bFilterFlag = false;
		
		private Zalrotor.LogicAnalyzer.TpiNet.IFilter m_iFilter = null;
		
		private long m_nSampleCount = 0;

        private byte[,] m_TempArray = null;

        public System.Collections.ArrayList m_aFilteredSampleList = null;
		
		private System.Collections.ArrayList m_aTrigTimeList = null;
		
		private long m_nStartCount = 0;
		
		private long m_nEndCount = 0;
		
		/// <summary>
		/// First record index read; ValidateRecordAccess sets it from StartCount, and
		/// ProcessTimeStampInfo adds it to framed indices.
		/// </summary>
		private long m_nStartSampleIndex = 0;
		
		private long m_nDepth = 0;
		
		private bool m_bPrevSettings = false;
		
		public PwData()
		{
		}
		public long Depth
        {
            get
            {
                // Each read writes MAXDEPTH into the field first, so the result is always 100000.
                m_nDepth = MAXDEPTH;
                return m_nDepth;
            }
        }
        /// <summary>
        /// Clears all internal Arraylists
        /// </summary>
        public void ClearAllLists()
        {
            // Drops the record bytes and the filter and trigger lists; the timestamp lists and
            // sample list are left for ClearTimeStampsList.
            m_Data = null;
			m_TempArray = null;
			if (m_aFilteredSampleList != null)
			{
				m_aFilteredSampleList.Clear();
				m_aFilteredSampleList = null;
			}
			if (m_aTrigTimeList != null)
			{
				m_aTrigTimeList.Clear();
				m_aTrigTimeList = null;
			}
			ClearFramerData();
        }

        public void Dispose()
		{
			ClearAllLists();
			// Needs Initialize to have run, since the framer is only created there.
			m_objPwFramer.Dispose();
		}
		
		public void ClearFramerData()
		{
			if (m_objPwFramer != null)
			{
				m_objPwFramer.ClearFramerData();
			}
		}
		
		public System.Collections.ArrayList GetFramedData()
		{
			return(m_aPacketList);
		}
		
		public System.Collections.ArrayList GetAbsoluteTimeStampData()
		{
			return(m_aTimeStampList);
		}
		
		public System.Collections.ArrayList GetPrevTimeStampData()
		{
			return(m_aTimeInfoList);
		}
		
		public void ClearCurrentTimeStampList()
		{
			if (m_aCurTimeList != null)
			{
				m_aCurTimeList.Clear();
				m_aCurTimeList = null;
			}
		}
		
		public System.Collections.ArrayList GetCurTimeStampList(long p_nPacketIndex)
		{
			return(FormCursorTimeStampList(ref p_nPacketIndex));
		}
		
		public Zalrotor.LogicAnalyzer.Common.AcquisitionSummary GetAcqSummary()
		{
			return m_iAcqSummary;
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
		/// Initializes variables used in other functions in PwData class on the start of protocol window session
		/// </summary>
		/// <param name="p_objPwDataManager">Holds PwData manager object.</param>
		public void Initialize(PwDataManager p_objPwDataManager)
		{
			PwInstrumentManager l_objInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
			// The current instrument is taken from the manager here; ValidateRecordAccess later
			// replaces it with the instrument at the data manager's selected position.
			m_objPwInstrument = l_objInstrumentManager.GetCurrentInstrument;
			m_objPwDataManager = p_objPwDataManager;
			m_objPwMainWindowForm = m_objPwDataManager.MainWindow;
			m_objPwFramer = new PwFramer();
			m_objPwFramer.Initialize();
			
			if (m_objPwInstrument != null)
			{
				m_iLAModule = m_objPwInstrument.ModuleInterface;
				m_iAcquisitionData = m_objPwInstrument.GetAcquisitionDataInterface();
	
				// m_bValid reflects the data only at this moment; nothing else in this class
				// assigns it.
				m_bValid = IsAcquisitionDataValid();
			}
		}
		
		public bool IsAcquisitionDataValid()
		{
			if (m_iAcquisitionData != null)
			{    
				// The acquisition-data object must also implement IValidity, otherwise the cast
				// throws.
				Zalrotor.LogicAnalyzer.Common.IValidity pValidity = (Zalrotor.LogicAnalyzer.Common.IValidity)(m_iAcquisitionData);
				return (pValidity.IsValid==true);
			}
			return false;
		}
		
		private Zalrotor.LogicAnalyzer.Common.IAcquisitionData GetAcquisitionDataInterface()
		{
			return m_iAcquisitionData;
		}
		
		/// <summary>
		/// Returns the current PwInstrument if available
		/// </summary>
		public PwInstrument GetCurInstrument()
		{
			// A negative position means no instrument is selected, so null is returned instead of
			// an indexed lookup.
			if (m_objPwDataManager.CurrentInstrumentPos < 0)
			{
				return null;
			}

			CmInstrument l_objInstrument = PwInstrumentManager.GetPwInstrumentManager().GetInstrument(m_objPwDataManager.CurrentInstrumentPos);
			return (PwInstrument)l_objInstrument;
		}

		
		public bool ValidateRecordAccess()
		{
			m_objPwInstrument = GetCurInstrument();
			if (m_objPwInstrument != null)
			{

				m_iLAModule = m_objPwInstrument.ModuleInterface;
				m_iAcquisitionData = m_objPwInstrument.GetAcquisitionDataInterface();
				Zalrotor.LogicAnalyzer.Common.IValidity iValidity = (Zalrotor.LogicAnalyzer.Common.IValidity)(m_iAcquisitionData);
				// Without valid data nothing is opened and false is returned, leaving any earlier
				// record access object in place.
				if (iValidity.IsValid == true)      // got a valid data access
				{
				    m_iRecordAccess = m_iAcquisitionData.CreateRecordAccessObject();
					Zalrotor.LogicAnalyzer.Common.DataSetValue dataSetValue = m_iRecordAccess.DataSet;

					// An empty data set returns false before any range field is touched.
					m_nCount = m_iRecordAccess.NumberOfRecords(dataSetValue);
					if (m_nCount == 0)
					{
						return false;
					}
					m_nStartSampleIndex = 0;
					//take care of max depth
					if (m_nEndCount != 0)
					{
                        // An explicit end count caps the count; e.g. EndCount 250000 clamps both
                        // m_nCount and m_nEndCount to 100000, while EndCount 500 gives m_nCount
                        // 500.
                        if (m_nEndCount < MAXDEPTH)
						{
							m_nCount = m_nEndCount;
						}
						else if (m_nEndCount >= MAXDEPTH)
                        {
                            m_nCount = m_nEndCount = MAXDEPTH;
						}
						// With a start count the read begins there; m_nCount is taken from the end
						// count, or set to 1 when start and end are equal.
						if (m_nStartCount != 0)
						{
							m_nStartSampleIndex = m_nStartCount;
							if (m_nStartSampleIndex == m_nEndCount)
							{
								m_nCount = 1;
							}
							else
							{
								m_nCount = m_nEndCount;
							}
							CheckForMemoryDepth();
						}
					}
					else
					{
                        // With no end count, a read-only instrument records the full record count
                        // as the end count before clamping.
                        if (m_objPwInstrument != null && m_objPwInstrument.ReadOnly)
                        {
                            m_nEndCount = m_nCount;
                        }
						//take care of max depth
						CheckForMemoryDepth();
					}
					return true;
				}
			}
			return false;

		}
		
		private void CheckForMemoryDepth()
		{
			// Clamps the count, then sets the end count equal to it whenever an instrument is
			// present, so the next ValidateRecordAccess takes the end-count branch.
			if (m_nCount > MAXDEPTH)
			{
				m_nCount = MAXDEPTH;
            	
			}
			if (m_objPwInstrument != null)
            {
                if (m_objPwInstrument.ReadOnly)
                {
                    m_nEndCount = m_nCount;
                    return;
                }
                else m_nEndCount = m_nCount; 
			}
		}
		
		private void InitializeBusData(long p_nFirstSample, long p_nLastSample)
		{
			// Only GetData sets this range, and GetFilteredSampleList walks it.
			m_nFirstSample = p_nFirstSample;
            m_nLastSample = p_nLastSample;
		}

		public decimal GetCursorTimeStamp(ref long p_nPacketIndex)
		{
			decimal lTimeStamp = 0;
			if (m_aAbsList != null)
			{
				// An index at or past the end is pulled back to the last packet and written back
				// to the caller; an empty list makes it -1 and the result 0.
				if (p_nPacketIndex >= m_aAbsList.Count)
				{
					p_nPacketIndex = (m_aAbsList.Count - 1);
				}
				if ((p_nPacketIndex >= 0) && (p_nPacketIndex < m_aAbsList.Count))
				{
					lTimeStamp = Convert.ToDecimal(m_aAbsList[(int)p_nPacketIndex]);
				}
			}
			return lTimeStamp;
		}

		public decimal GetCursorTimeStampRespectToTrigger(ref long p_nPacketIndex)
		{
			decimal lTimeStamp = 0;
			if (m_aAbsList != null)
			{
				if (p_nPacketIndex >= m_aAbsList.Count)
				{
					p_nPacketIndex = (m_aAbsList.Count - 1);
				}
				if ((p_nPacketIndex >= 0) && (p_nPacketIndex < m_aAbsList.Count))
				{
					lTimeStamp = Convert.ToDecimal(m_aAbsList[(int)p_nPacketIndex]);
                    // Subtracting the system trigger time makes the result relative to the
                    // trigger, the reverse of the shift in GetCursorPositionFromTimeStamp.
                    lTimeStamp -= m_iAcquisitionData.SystemTriggerTime;
				}
			}
			return lTimeStamp;
		}
		
		private long FindPacketMatch(decimal p_nRefTime)
		{
			decimal p_nCurTime = 0;
			int p_nCounter = 0;
			if (m_aAbsList != null)
			{
				// Scans from the first packet and stops at the first time below p_nRefTime,
				// returning the index before it; e.g. times 8, 9, 3 with reference 6 stop at index
				// 2 and give 1, a first time below the reference gives -1, and no smaller time
				// gives Count - 1.
				for (p_nCounter = 0; p_nCounter < m_aAbsList.Count; p_nCounter++)
				{
					p_nCurTime = Convert.ToDecimal(m_aAbsList[p_nCounter]);
					if (p_nCurTime < p_nRefTime)
					{
						break;
					}
				}
			}
			return Convert.ToInt64(p_nCounter - 1);
		}
		
		private void InitializeMainForm()
		{
			// The form reference is fetched from the data manager again only while the stored one
			// is null.
			if (m_objPwMainWindowForm == null && m_objPwDataManager != null)
			{
				m_objPwMainWindowForm = m_objPwDataManager.MainWindow;
			}
		}
		
		public long GetCursorPositionFromTimeStamp(ref ulong p_nPacketIndex, ref decimal p_nTime)
		{
			long p_nSampleIndex = 0;
			long p_nFinalPacketIndex = 0;
			decimal p_nSystemTrigTime = 0;
			
			InitializeMainForm();
			
			if (m_aAbsList != null)
			{
				p_nSystemTrigTime = m_iAcquisitionData.SystemTriggerTime;
				// Adding the system trigger time turns a trigger-relative time, as produced by
				// GetCursorTimeStampRespectToTrigger, into an absolute one; the caller's variable
				// receives the shifted value.
				p_nTime = p_nTime + p_nSystemTrigTime;
				
				Zalrotor.LogicAnalyzer.Common.DataSetValue dataSetValue = m_iRecordAccess.DataSet;
				//convert the time to an index by getting a sample on or before the time value
				p_nSampleIndex = m_iAcquisitionData.GetSampleOnOrBefore(p_nTime, dataSetValue, out p_nSystemTrigTime);
                // The main window maps the sample index to a packet index; the trigger time
                // returned through the out argument is not used.
                p_nFinalPacketIndex = Convert.ToInt64(m_objPwMainWindowForm.FindPacketMatch(p_nSampleIndex));
			}
			return p_nFinalPacketIndex;
		}
		
		public long GetPacketFromTimeStamp(ref ulong p_nPacketIndex, ref decimal p_nTime)
		{
			long p_nSampleIndex = 0;
			long p_nFinalPacketIndex = 0;
			// The time is used as given, without the trigger shift; the packet index reaches the
			// caller only through p_nPacketIndex, which stays 0 on any failure, and the return
			// value is 0.
			p_nPacketIndex = 0;
			InitializeMainForm();
			try
			{
				Zalrotor.LogicAnalyzer.Common.DataSetValue dataSetValue = m_iRecordAccess.DataSet;
                decimal p_nSystemTrigTime = default(decimal);
				p_nSampleIndex = m_iAcquisitionData.GetSampleOnOrBefore(p_nTime, dataSetValue, out p_nSystemTrigTime);
			    p_nPacketIndex = Convert.ToUInt64(m_objPwMainWindowForm.FindPacketMatch(p_nSampleIndex));
			}
            catch
            {
            }
			return p_nFinalPacketIndex;
		}
		
		public System.Collections.ArrayList FormCursorTimeStampList(ref long p_nPacketIndex)
		{
			try
			{
			    // Each entry is a sample's timestamp minus that of the packet at p_nPacketIndex;
			    // e.g. times 10, 20, 35 with index 1 give -10, 0, 15. Any failure, including a bad
			    // index, yields null.
			    ClearCurrentTimeStampList();
				m_aCurTimeList = new System.Collections.ArrayList();
				if (m_iRecordAccess != null)
				{
					Zalrotor.LogicAnalyzer.Common.DataSetValue dataSetValue = m_iRecordAccess.DataSet;
					decimal l_nReferenceTime = m_iAcquisitionData.GetTimestamp( Convert.ToInt64(m_aSampleList[(int)p_nPacketIndex]), dataSetValue);
					if (m_aSampleList != null)
					{
					    for (int lCounter = 0; lCounter < m_aSampleList.Count; lCounter++)
						{
							m_aCurTimeList.Add(m_iAcquisitionData.GetTimestamp(Convert.ToInt64(m_aSampleList[lCounter]), dataSetValue) - l_nReferenceTime);
						}
					}
					return m_aCurTimeList;
				}
			}
			catch
			{}
			return null;
		}

		public void ClearTriggerTimeList()
		{
			if (m_aTrigTimeList != null)
			{
				m_aTrigTimeList.Clear();
				m_aTrigTimeList = null;
			}
		}
		public System.Collections.ArrayList GetTriggerTimeStampList()
		{
			try
			{
				decimal l_nRefTime = 0;
                ClearTriggerTimeList();
				m_aTrigTimeList = new System.Collections.ArrayList();
				if (m_iRecordAccess != null)
				{
					Zalrotor.LogicAnalyzer.Common.DataSetValue dataSetValue = m_iRecordAccess.DataSet;
					// The reference comes from the summary ProcessTimeStampInfo stores; before
					// that it is 0 and the absolute timestamps are returned.
					if (m_iAcqSummary != null)
					{
						l_nRefTime = m_iAcqSummary.TriggerTimestamp;
					}
					for (int lCounter = 0; lCounter < m_aSampleList.Count; lCounter++)
					{
						m_aTrigTimeList.Add(m_iAcquisitionData.GetTimestamp(Convert.ToInt64(m_aSampleList[lCounter]), dataSetValue) - l_nRefTime);
					}								
					return m_aTrigTimeList;
				}
			}
			catch
			{}
			return null;
		}

        public void ClearTimeStampsList()
        {
            // The three parallel timestamp lists are cleared and dropped together so they are
            // rebuilt together.
            if (m_aTimeStampList != null)
			{
				m_aTimeStampList.Clear();
				m_aTimeStampList = null;
			}
			if (m_aAbsList != null)
			{
				m_aAbsList.Clear();
				m_aAbsList = null;
			}
			if (m_aTimeInfoList != null)
			{
				m_aTimeInfoList.Clear();
				m_aTimeInfoList = null;
			}
        }

		public long ProcessTimeStampInfo(ref System.Collections.ArrayList p_aSampleList)
		{
			try
			{
				if ((p_aSampleList != null) && (p_aSampleList.Count !=0))
				{
					// The caller's list is kept as is when no shift is needed; otherwise a shifted
					// copy is made, e.g. framed index 3 with start index 100 becomes 103.
					m_aSampleList = p_aSampleList;
					// Framed samples count from the first sample read; a data filter's are the module's own.
					if (!m_bFilterFlag && m_nStartSampleIndex != 0)
					{
						m_aSampleList = new System.Collections.ArrayList();
						for (int nIndex = 0; nIndex < p_aSampleList.Count; nIndex++)
						{
							m_aSampleList.Add(Convert.ToInt64(p_aSampleList[nIndex]) + m_nStartSampleIndex);
						}
					}
                    ClearTimeStampsList();
                    m_aTimeStampList = new System.Collections.ArrayList();
					m_aAbsList = new System.Collections.ArrayList();
					m_aTimeInfoList = new System.Collections.ArrayList();
					// A fresh record access object and timebase summary are taken so the
					// timestamps and the trigger reference match the current data set.
					m_iRecordAccess = m_iAcquisitionData.CreateRecordAccessObject();
					int l_nLength = 0;
					int lCounter = 0;
					decimal l_nTempTime = m_nLastSavedTime;
					decimal l_nCurTime = 0;
					decimal l_nTimeStamp = 0;
					decimal l_nPrevDiff = 0;
					string time = null;
					string l_sTimeStamp = null;
					
					System.Collections.ArrayList l_aRawTimeStamp = null;

					Zalrotor.LogicAnalyzer.Common.DataSetValue dataSetValue = m_iRecordAccess.DataSet;
					m_iAcqSummary = m_iAcquisitionData.TimebaseSummary(dataSetValue);
					// Each timestamp is split into digit groups, prefixed by a time of day built
					// from the acquisition time, and padded; e.g. timestamp 1234567 gives
					// H:MM:SS.000,001,234,567 s.
					for (lCounter = 0; lCounter < p_aSampleList.Count; lCounter++)
					{
						l_nTimeStamp = m_iAcquisitionData.GetTimestamp(Convert.ToInt64(m_aSampleList[lCounter]), dataSetValue);
						
						if (l_aRawTimeStamp != null)
						{
							l_aRawTimeStamp.Clear();
							l_aRawTimeStamp = null;
						}
						l_aRawTimeStamp = new System.Collections.ArrayList();
						l_nCurTime = RearrangeTimeStamp(l_nTimeStamp, l_aRawTimeStamp);
						GetTimeStampDetails(l_nCurTime, ref time);
						//Get the time stamp format in the form (xxx,xxx,xxx)
						l_sTimeStamp = GetTimeStampFormat(l_aRawTimeStamp);
						l_nLength = Convert.ToString(l_nTimeStamp).Length;
						time = CheckForLength(l_nLength, time, ref l_sTimeStamp);
						//If prev is empty, store it as 0
						l_nPrevDiff = (l_nTempTime != 0) ? (l_nTimeStamp - l_nTempTime) : 0;
						// The current timestamp becomes the reference for the next difference;
						// e.g. 100, 150, 400 starting from a zero reference give 0, 50, 250.
						l_nTempTime = l_nTimeStamp;
						m_aTimeInfoList.Add(l_nPrevDiff);
						m_aTimeStampList.Add(time);
                        m_aAbsList.Add(l_nTimeStamp);
                    }
					// Returns 0 after filling the lists; a null or empty list clears them and
					// returns -1, as does any exception.
					return 0;
				}
				else
				{
                    ClearTimeStampsList();
				}
			}
			catch
			{}
            return -1;
		}
		
		private string GetTimeStampFormat(System.Collections.ArrayList p_aRawTimeStamp)
		{
			string l_sTimeStamp = null;
			if (p_aRawTimeStamp != null)
			{
			    // Groups are stored lowest first, so each is prepended with a comma; e.g. 567,
			    // 234, 1 build ,1,234,567 and the leading comma is then removed.
			    for (int lCounter = 0; lCounter < p_aRawTimeStamp.Count; lCounter++)
				{
					l_sTimeStamp = p_aRawTimeStamp[lCounter].ToString() + l_sTimeStamp;
					l_sTimeStamp = ',' + l_sTimeStamp;
				}
				l_sTimeStamp = l_sTimeStamp.Remove(0,1);
			}
			return l_sTimeStamp;
		}
		
		/// <summary>
		/// Splits the decimal text of p_nTimeStamp into groups of three digits taken from the right,
		/// storing the lowest group first. For example "1234567" gives "567", "234" and then "1".
		/// If a fifth group exists it is removed from the list and returned as the value; otherwise
		/// 0 is returned.
		/// </summary>
		private decimal RearrangeTimeStamp(decimal p_nTimeStamp, System.Collections.ArrayList p_aRawTimeStamp)
		{
			int value = 0;
			string l_sTimeStamp = null;
			string l_sDigits = Convert.ToString(p_nTimeStamp);
			int l_nLength = l_sDigits.Length;
			decimal l_nCur = 0;
			// value marks where the next group starts, counting from the right; e.g. 12345678
			// takes 678 at 5 and 345 at 2, then value -1 ends the loop and the leading 12 forms
			// the last group.
			value = l_nLength - 3;
			for (int lCounter = 0; lCounter < l_nLength; lCounter++)
			{
				if(value >= 1)
				{
					l_sTimeStamp = l_sDigits.Substring(value, 3);
					value = value - 3;
					p_aRawTimeStamp.Add(l_sTimeStamp);
				}
				else if(value != 1)
				{
					break;
				}
			}
			if(value == 0)
			{
				l_sTimeStamp = l_sDigits.Substring(0, 3);
			}
			else if(value != 0)
			{
				// Lengths 2, 5, 8 and 11 leave two leading digits; the other lengths with a
				// nonzero value leave one.
				if (l_nLength != 11 &&
					l_nLength != 8 &&
					l_nLength != 5 &&
					l_nLength != 2)
				{
					l_sTimeStamp = l_sDigits.Substring(0, 1);
				}
				else
				{
					l_sTimeStamp = l_sDigits.Substring(0, 2);
				}
			}
			p_aRawTimeStamp.Add(l_sTimeStamp);
			// Digits above the lowest twelve form a fifth group; e.g. a 13-digit timestamp yields
			// a one-digit fifth group, which GetTimeStampDetails adds to the seconds.
			if (p_aRawTimeStamp.Count > 4)
			{
				l_nCur = Convert.ToDecimal(p_aRawTimeStamp[4]);
				p_aRawTimeStamp.RemoveAt(4);
			}
			return l_nCur;
		}
		private void GetTimeStampDetails(decimal p_nExtra, ref string p_sTime)
		{
			decimal l_nHour = 0;
			decimal l_nMins = 0;
			decimal l_nSecs = 0;
			string l_sMins = null;
			string l_sSecs = null;
			System.DateTime TimeOfDay = m_iAcquisitionData.AcquisitionDate;
			l_nHour = Convert.ToDecimal(TimeOfDay.Hour);
			l_nMins = Convert.ToDecimal(TimeOfDay.Minute);
			l_nSecs = Convert.ToDecimal(TimeOfDay.Second);
			// The extra value is added to the acquisition seconds and at most two carries of 60 go
			// into the minutes; e.g. 14:07:50 plus 25 gives 14:08:15.
			if (p_nExtra != 0)
			{
				l_nSecs = l_nSecs + p_nExtra;
				//Rearrange secs and mins.
				if (l_nSecs == 60)
				{
					l_nMins += 1;
					l_nSecs = 0;
				}
				else if (l_nSecs > 60)
				{
					l_nSecs = CheckForSec(l_nSecs);
					l_nMins++;
					if (l_nSecs > 60)
					{
						l_nSecs = CheckForSec(l_nSecs);
						l_nMins++;
					}
				}
			}
			l_sMins = Convert.ToString(l_nMins);
			// Minutes and seconds are padded to two digits but the hour is not; the string ends
			// with a period ahead of the digit groups.
			if (l_sMins.Length == 1)
			{
				l_sMins = "0" + l_sMins;
			}
			l_sSecs = Convert.ToString(l_nSecs);
			if (l_sSecs.Length == 1)
			{
				l_sSecs = "0" + l_sSecs;
			}
			p_sTime = Convert.ToString(l_nHour) + ":";
			p_sTime = p_sTime + l_sMins + ":";
			p_sTime = p_sTime + l_sSecs + ".";
		}
		private decimal CheckForSec(decimal l_ps)
		{
			return (l_ps - 60);
		}
		private string CheckForLength(int l_nLength, string p_sTime, ref string p_sTimeStamp)
		{
			int l_nMax = 12;
			int l_nCounter = 0;
			int l_nCount = 0;
			string l_sChar = null;
			// Pads to twelve digits with zeros, adding a comma after every third zero so the
			// padding joins the existing groups; e.g. length 7 adds 000,00 before 1,234,567,
			// length 6 adds 000,000, before 123,456, and 12 or more adds nothing.
			l_nCounter = l_nMax - l_nLength;
			for (int lCounter = 0; lCounter < l_nCounter; lCounter++)
			{
				l_sChar = l_sChar + "0";
				l_nCount++;
				if ((l_nCount == 3) && (lCounter < l_nCounter))
				{
					l_sChar = l_sChar + ",";
					l_nCount = 0;
				}
			}
			return p_sTime + l_sChar + p_sTimeStamp + " s";
		}
		public void GetData()
		{
			try
			{
			    // Needs ValidateRecordAccess to have set a nonzero count and the record access
			    // object; any exception is swallowed and the method simply ends.
			    if (m_nCount != 0)
				{
					long l_nFirstSample = m_nStartSampleIndex;
					// The filter walks from the first record to one past the last; e.g. start 100
					// with count 500 gives the range 100 to 600.
					long l_nLastSample = m_nStartSampleIndex + m_nCount;
					string[] DataFormat = null;
					if (l_nLastSample != 0)
					{
						InitializeBusData(l_nFirstSample, l_nLastSample);
					}

					DataFormat = m_objPwFramer.GetGroupName();

					int l_nGroupSize = 0;
					if (DataFormat != null)
					{
						l_nGroupSize = DataFormat.Length;
						System.Collections.ArrayList aGroupSize = null;
						FindGroupSize(ref DataFormat, ref aGroupSize);
						// A missing or empty size list ends the call before the record format is
						// changed.
						if (aGroupSize == null || aGroupSize.Count == 0)
						{
							return;
						}
						// Group sizes plus the one gap byte give the row width; e.g. groups of 2
						// and 1 bytes give 4.
						int DataFormatLength = l_nGroupSize + m_nGapGroupLength;
						m_nDataLength = 0;
						for (int i = 0; i < aGroupSize.Count; i++)
						{
							m_nDataLength += Convert.ToInt32(aGroupSize[i]);
						}
						m_nDataLength += m_nGapLength;
						string[] DataFormatWithGap = new string[DataFormatLength];
						for (int loop = 0; loop < l_nGroupSize; loop++)
						{
							DataFormatWithGap[loop] = DataFormat[loop].ToString();
						}
						DataFormatWithGap[l_nGroupSize] = "Gap";
						DataFormatWithGap[l_nGroupSize].Trim();
						m_nGroupLength = l_nGroupSize;

                        // Records must be formatted with the group names and trailing Gap before
                        // bytes are read, so each row's columns follow that layout.
                        m_iRecordAccess.FormatLogical(DataFormatWithGap);

						if (m_bFilterFlag)
						{
							m_aFilteredSampleList = new System.Collections.ArrayList();
                            // GetFilteredSampleList always returns 0, so filtered rows are read
                            // whenever the filter flag is set.
                            if (0 == GetFilteredSampleList())
                            {
                                GetFilteredData();
                            }
						}
						else
						{
							// Without a filter, m_nCount consecutive records are read in one call
							// starting at m_nStartSampleIndex.
							m_Data = (byte[,])m_iRecordAccess.GetByteRecords(m_nStartSampleIndex, (int)m_nCount);
						}
					}
				}
			}
			catch
			{}
		}
		
		private void FindGroupSize(ref string[] p_nDataFormat, ref System.Collections.ArrayList p_aGroupSize)
		{
			// The framer's own sizes are used unless the generic framer is selected; then sizes
			// come from the instrument's channel groups and are handed back to the framer.
			if (!UseGenericFramer)
			{
				p_aGroupSize = m_objPwFramer.GetGroupSize();
			}
			else
			{
				p_aGroupSize = ComputeGroupSizes(ref p_nDataFormat);
				if (p_aGroupSize != null && p_aGroupSize.Count != 0)
				{
					m_objPwFramer.SetGroupSizes(ref p_aGroupSize);
				}
			}
		}

		private System.Collections.ArrayList ComputeGroupSizes(ref System.String[] DataFormat)
		{
            CmChannelGroupManager l_objGroupManager = m_objPwInstrument.GetChannelGroupManager();
			CmChannelGroup iChannelGroup = null;

			ArrayList iBytesInGroup = new ArrayList(0);
			int productBytes = 0;
			for (int j = 0; j < DataFormat.Length; j++)
			{
				iChannelGroup = l_objGroupManager.GetChannelGroup(DataFormat[j]);
				 if (iChannelGroup != null)
				{
					// Channels round up to whole bytes: 8 channels take 1 byte, 9 take 2.
					productBytes = (iChannelGroup.GetChannelCount()+7)/8;
					iBytesInGroup.Add(productBytes);
				}
				else
				{
    				// When any name has no channel group, GetData ends without reading records.
    				iBytesInGroup = null;
				}
			}
			return iBytesInGroup;
		}
		
		/// <summary>
		/// Collects the indices the filter shows in the range from m_nFirstSample to m_nLastSample,
		/// moving one past each hit. It stops when ShownAtOrAfter returns a negative value or the
		/// end is reached.
		/// </summary>
		private long GetFilteredSampleList()
		{
			long sample = 0;

            try
            {
                // If m_iFilter is null, no samples are collected.
                while (m_nFirstSample != m_nLastSample)
                {
                    // E.g. with range 0 to 10 and hits 2, then 7, then a negative value, the list
                    // holds 2 and 7 and m_nFirstSample ends at 8.
                    if (m_iFilter != null)
                    {   
                        if (m_nFirstSample == m_nLastSample) return 0;
                        
                        sample = m_iFilter.ShownAtOrAfter(m_nFirstSample, m_nLastSample);
                        if( sample < 0 ) return 0;
                        
                        m_aFilteredSampleList.Add(sample);
                        ++sample;
                        m_nFirstSample = sample;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0;		
		}
		
		private void GetFilteredData()
		{
			int l_nCounter = 0;
			int l_nRows;
			long l_nSampleIndex = 0;
			byte[,] Temp = null;
			if (m_Data != null)
			{
				m_Data = null;
			}
			if (m_aFilteredSampleList != null)
			{
				l_nCounter = m_aFilteredSampleList.Count;
			}
			// Rows match the filtered hits and columns the formatted row width; with no list the
			// array has zero rows.
			m_Data = new byte[l_nCounter, m_nDataLength];
			for (int Counter = 0; Counter < l_nCounter; Counter++)
			{
				l_nSampleIndex = Convert.ToInt64(m_aFilteredSampleList[Counter]);
				// Each hit is read as a single record and its columns copied into that row; a null
				// read leaves the row zero.
				Temp = (byte[,])m_iRecordAccess.GetByteRecords(l_nSampleIndex, 1);
				if (Temp != null)
				{
                    l_nRows = Temp.GetLength(1);
					for (int loop = 0; loop < l_nRows; loop++)
					{
						m_Data[Counter, loop] = Temp[0, loop];
					}
				}
			}
		}
		
		public bool FilterFlag
        {
            get
            {
                return m_bFilterFlag;
            }
            set
            {	
			    m_bFilterFlag = value;
            }
        }
		
		public Zalrotor.LogicAnalyzer.TpiNet.IFilter FIlter
        {
			set
			{	
				m_iFilter = value;
			}
		}
		
		public System.Collections.ArrayList SampleList
		{
			get
			{
				// Filtered indices take precedence, so after a filtered GetData this reports the
				// filter's indices rather than the framed list.
				if (m_aFilteredSampleList != null)
				{
					return m_aFilteredSampleList;
				}
				else if (m_aSampleList != null)
				{
					return m_aSampleList;
				}
				return null;
			}
			set
			{
				// Only the framed list is replaced, so the change is not visible through the
				// getter while a filtered list exists.
				m_aSampleList = value;
			}
		}
		
		/// <summary>
		/// Start record for the next ValidateRecordAccess; 0 means read from the beginning.
		/// </summary>
		public long StartCount
		{
			get
			{
				return m_nStartCount;
			}
			set
			{
				m_nStartCount = value;
			}
		}
		
		/// <summary>
		/// End record for the next ValidateRecordAccess; 0 means none, and that method overwrites
		/// it with the clamped count.
		/// </summary>
		public long EndCount
		{
			get
			{
				return m_nEndCount;
			}
			set
			{
				m_nEndCount = value;
			}
		}

        public bool FramerGapSetting
        {
            get
            {
                return m_bPrevSettings;
            }
            set
            {
                m_bPrevSettings = value;
            }
        }
    }
}
