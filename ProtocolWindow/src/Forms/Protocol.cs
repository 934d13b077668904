using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.PlugIn;
using Zalrotor.LogicAnalyzer.TpiNet;
using ProtocolWindow.Model;
using ProtocolWindow.Utils;
using ProtocolWindow.Forms;
using ProtocolWindow.Dialogs;
using CommLib;
using CommLib.Enums;
using CommLib.Model;

namespace ProtocolWindow.Forms
{
	#region PROTOCOL CLASS

	/// <summary>
	/// This project is used for loading and instantiating protocol
	/// window decodes.  These decodes analyze the data on
	/// a logic analyzer and provide symbolic primitives in
	/// columns labeled Packet, Data, Meaning, and Commands
	/// depending upon the type of decode.  It allows filtering
	/// on data and selection of marks that can be used to view
	/// differences between defining values for a given port.
	/// </summary>
	[PlugInInstantiation(false, false)]
	[Serializable]
	public class Protocol : IDataWindowPlugIn, ISerializable, ILockingWindow
	{
		//Member Variable Section
		#region MEMBER VARIABLES

		public event EventHandler ValidityChanged;
		public event EventHandler UserNameChanged;
		public event LockedItemChangedHandler ItemChanged;

		#region Locking

		public LockingWindowItem ActiveCursor
		{
			get { return this.Item; }
			set { }
		}

		/// <summary>
		/// Only Start, End and Center change Item; any other value re-raises ItemChanged with the
		/// previous Item.
		/// </summary>
		public void OnItemChanged(LockingWindowItem p_nItem)
		{
			if (p_nItem == LockingWindowItem.Start)
			{
				Item = LockingWindowItem.Start;
			}

			else if (p_nItem == LockingWindowItem.End)
			{
				Item = LockingWindowItem.End;
			}

			else if (p_nItem == LockingWindowItem.Center)
			{
				Item = LockingWindowItem.Center;
			}

			LockingWindowEventArgs ee = new LockingWindowEventArgs(Item);

			if (ItemChanged != null)
			{
				ItemChanged(this, ee);
			}
		}

		/// <summary>
		/// Returns the trigger-relative time of the chosen cursor so that other locked windows can
		/// align with it. Any other item leaves the result at 0.
		/// </summary>
		public decimal GetTimestamp(LockingWindowItem ActiveCursor)
		{
			m_nLockTime = 0;
			int nCursorPosition = 0;
			Int64 nCursorPos = 0;
			m_objPwData = m_objPwComponentManager.m_objPwDataManager.Data;
			if (ActiveCursor == LockingWindowItem.Start)
			{
				nCursorPosition = m_objPwMainWindowForm.m_objPwMarkManager.Cursor1;
				// Cursor1 is converted to a packet index and then to a time relative to the
				// trigger, which is the value shared with locked windows.
				ulong nPackIndex = m_objPwMainWindowForm.GetPacketIndexByCursor(ref nCursorPosition);
				nCursorPos = Convert.ToInt64(nPackIndex);
				m_nLockTime = m_objPwData.GetCursorTimeStampRespectToTrigger(ref nCursorPos);
			}
			else if (LockingWindowItem.End == ActiveCursor)
			{
				nCursorPosition = m_objPwMainWindowForm.m_objPwMarkManager.Cursor2;
				ulong nPackIndex = m_objPwMainWindowForm.GetPacketIndexByCursor(ref nCursorPosition);
				nCursorPos = Convert.ToInt64(nPackIndex);
				m_nLockTime = m_objPwData.GetCursorTimeStampRespectToTrigger(ref nCursorPos);
			}
			else if (LockingWindowItem.Center == ActiveCursor)
			{
				ulong nCenterIndex = m_objPwMainWindowForm.GetCenterIndexForLocking();
				nCursorPos = Convert.ToInt64(nCenterIndex);
				m_nLockTime = m_objPwData.GetCursorTimeStampRespectToTrigger(ref nCursorPos);
			}

			return m_nLockTime;
		}

		/// <summary>
		/// Moves the local cursor or grid centre to the time supplied by a locked window. Any value
		/// other than Start or End is treated as Center.
		/// </summary>
		public void SetTimestamp(LockingWindowItem ActiveCursor, decimal p_nLockTime)
		{
			int nCursorPosition = 0;
			if (ActiveCursor == LockingWindowItem.Start)
			{
				nCursorPosition = m_objPwMainWindowForm.m_objPwMarkManager.Cursor1;
				m_objPwMainWindowForm.MoveCursor(ref nCursorPosition, ref p_nLockTime);
			}
			else if (LockingWindowItem.End == ActiveCursor)
			{
				nCursorPosition = m_objPwMainWindowForm.m_objPwMarkManager.Cursor2;
				m_objPwMainWindowForm.MoveCursor(ref nCursorPosition, ref p_nLockTime);
			}
			else
			{
				// The Center branch passes a fixed packet index value of 3 by ref to the timestamp
				// lookup and then centres the grid on the index it returns.
				ulong nPacketIndex = 0x03;
				Int64 nIndex;
				nIndex = m_objPwData.GetCursorPositionFromTimeStamp(ref nPacketIndex, ref p_nLockTime);
				m_objPwMainWindowForm.CalculateGridCenter(nIndex);
			}
		}

		#endregion


		private PwNewProtocolWindowWizard m_objPwNewProtocolWindowWizard = null;

		private PwComponentManager m_objPwComponentManager = null;
		public PwMainWindowForm m_objPwMainWindowForm = null;
		public ProtocolUserControl m_objProtocolUserControl = null;
		public PwData m_objPwData = null;
		private PwInstrumentManager m_objPwInstrumentManager = null;
		private PwInstrument m_objPwInstrument = null;

		private ITlaSystem m_iTlaSystem = null;
		private ITlaRunControl m_iRunControl = null;
		private ProtocolWindow.Model.PwFramer m_objPwFramer = null;

		public ITlaPlugInSupport m_iSupport = null;

		private bool m_bIsValid;
		private bool m_bIsGarbage;

		private ulong m_nPacketCount = 0;
		private ulong m_nPacketSize = 0;
		private string m_sStackName = null;
		private string m_sProtocolName = null;
		private byte[] m_abPacket = null;
		private ulong[] m_aTimeArray = null;
		private string[] m_abTimeStamp = null;
		private ulong[] m_aSampleArray = null;
		private ulong[] m_abPacketLength = null;

		private bool m_bLoadFlag = false;
		private bool m_bSaveFlag = false;
		private ArrayList m_aPacketList = null;
		private string m_sFramerOptions = null;
		private bool m_bFramerAcrossGaps = false;
		private decimal m_nLockTime = 0;
		private string m_sSupportPackageName = null;
		private string m_sBusName = null;

		public string m_sInstrumentName = null;		// instrument name of reference instrument
		public string m_sModuleType = null;			// module type of reference instrument
		public string m_sSlotNumber = "";			// slot number of of reference instrument
		public bool m_bReference = false;			// if reference instrument present

		private IDataSource[] m_aDataSources = null;

		private SerializationInfo m_info = null;

		private bool m_bPacketInfoPresent = false;

		/// <summary>
		/// The instrument a restored window was saved with; null when it had none.
		/// </summary>
		private string m_sLoadedInstrumentName = null;
		/// <summary>
		/// The data filter a restored window was saved with; null when it had none.
		/// </summary>
		private string m_sLoadedFilterName = null;

		private string m_sProtocolTitle = "";

		public bool m_bWindowPresent = false;

		private Thread m_objProcessThread = null;
		private ArrayList m_aProtocolWindowsList = null;
		public ManualResetEvent m_objStopEvent = null;

		public bool m_bRunComplete = false;
		private bool m_bNoDataSelected = false;

		public bool m_bRunCompleteEvent = false;

		#endregion

		#region CONSTRUCTOR

		/// <summary>
		/// Constructor for the Display Window class
		/// </summary>
		public Protocol()
		{
			m_bIsValid = true;
			m_bIsGarbage = false;
		}

		#endregion

		#region IPLUGIN Interface

		/// <summary>
		/// This property is used to access the color grid control portion
		/// of the Pattern Display Window data window plugin.  The
		/// ColorGridControl for the specific
		/// data window is returned when the AssemblerWindowControl property
		/// is accessed.
		/// </summary>
		public UserControl SystemWindowControl
		{
			get
			{
				return m_objProtocolUserControl;
			}
		}

		//save protocol count from the datagrid
		private void SaveProtocolCount(SerializationInfo info)
		{
			ulong nPacketCount;
			bool bCount = false;

			nPacketCount = m_objPwMainWindowForm.m_nPacketCnt;
			if (nPacketCount != 0)
			{
				bCount = true;
				info.AddValue("ProtocolCountSet", bCount);
				info.AddValue("PacketCount", nPacketCount);
			}
			else
			{
				info.AddValue("ProtocolCountSet", bCount);
			}

		}

		//save protocol stack name from the datagrid
		private void SaveStackName(SerializationInfo info)
		{
			string sStackName;
			bool bStackName = false;

			sStackName = m_objPwMainWindowForm.m_strStackName;
			if (sStackName != null)
			{
				bStackName = true;
				info.AddValue("StackName", sStackName);
				info.AddValue("StackNameSet", bStackName);
			}
			else
			{
				info.AddValue("StackNameSet", bStackName);
			}


		}

		//save protocol name from the datagrid
		private void SaveProtocolName(SerializationInfo info)
		{
			string sProtocolName;
			bool bProtocolName = false;

			sProtocolName = m_objPwMainWindowForm.Text;
			if (sProtocolName != null)
			{
				bProtocolName = true;
				info.AddValue("ProtocolNameSet", bProtocolName);
				info.AddValue("ProtocolName", sProtocolName);
			}
			else
			{
				info.AddValue("ProtocolNameSet", bProtocolName);
			}

		}

		//save for bytes
		//this method gets the byte array object from the datagrid
		private ArrayList SavePacketInfo(SerializationInfo info)
		{
			return (m_objPwMainWindowForm.m_objPwPacketManager.PacketList);
		}

		//get the time stamp and cursor position
		private ArrayList SaveSampleAndTime(SerializationInfo info)
		{
			ArrayList pArray = null;
			pArray = m_objPwMainWindowForm.m_objPwPacketManager.TimeStampList;
			if (pArray != null)
			{
				int nCount = pArray.Count;
				m_aTimeArray = m_objPwMainWindowForm.m_objPwPacketManager.GetTimeStampArray();

				m_objPwData = m_objPwComponentManager.m_objPwDataManager.Data;
				ArrayList pArray1 = m_objPwData.SampleList;
				int nCount1 = pArray1.Count;

				m_aSampleArray = m_objPwMainWindowForm.m_objPwPacketManager.GetSampleArray();

				if (pArray != null)
				{
					info.AddValue("TimeStampCount", nCount);
					info.AddValue("TimeStampArray", m_aTimeArray);

				}

				if (pArray1 != null)
				{
					info.AddValue("SampleCount", nCount1);
					info.AddValue("SampleArray", m_aSampleArray);

				}

			}
			return (pArray);

		}

		/// <summary>
		/// Returns the smaller of the two counts so that ConvertToArray never indexes past either
		/// list. Both lists must be non-null.
		/// </summary>
		private int GetCount(ArrayList p_aPacketList, ArrayList p_aTimeStampList)
		{

			if (p_aPacketList.Count > p_aTimeStampList.Count)
			{
				return p_aTimeStampList.Count;
			}
			else if (p_aPacketList.Count < p_aTimeStampList.Count)
			{
				return p_aPacketList.Count;
			}
			else if (p_aPacketList.Count == p_aTimeStampList.Count)
			{
				return p_aPacketList.Count;
			}

			return 0;
		}

		private void ConvertToArray(int p_nCount, ArrayList p_aPacketList, SerializationInfo info, ref byte[] p_abPacket)
		{

			ulong[] abPacketLength = null;
			string[] abTimeStamp = null;
			byte[] abPacket1 = null;
			PwPacket pTemp = null;
			ulong nTemp = 0;
			int nCt = 0;
			int nCnt = 0;


			abTimeStamp = new string[p_nCount];
			abPacketLength = new ulong[p_nCount];

			// With a count of zero pTemp stays null, nothing is written and the caller receives a
			// null buffer, which GetObjectData takes to mean there is no packet info.
			if (p_nCount > 0)
			{
				pTemp = (PwPacket)p_aPacketList[0];
			}
			if (pTemp != null)
			{
				p_abPacket = new byte[pTemp.PacketLength];
			}

			if (pTemp != null)
			{

				// The first packet seeds p_abPacket directly; later packets are appended in the
				// loop below. Packets are stored back to back with no separators, so
				// PacketLengthInfo is needed to split them again on load.
				for (nCt = 0; nCt < (int)pTemp.PacketLength; nCt++)
				{
					p_abPacket[nCt] = pTemp.m_abPacket[nCt];
				}
				abTimeStamp[nCnt] = pTemp.TimeStamp;
				abPacketLength[nCnt] = pTemp.PacketLength;

				nCnt++;

				for (; nCnt < p_nCount; nCnt++)
				{
					pTemp = (PwPacket)p_aPacketList[nCnt];
					abTimeStamp[nCnt] = pTemp.TimeStamp;
					abPacketLength[nCnt] = pTemp.PacketLength;

					if (p_abPacket != null)
					{
						nTemp = (ulong)p_abPacket.Length;
					}
					// Each later packet is appended by allocating a new buffer and copying the
					// bytes gathered so far; with lengths 4, 3 and 5 the buffer grows 4, 7 and
					// then 12 bytes.
					abPacket1 = new byte[nTemp + pTemp.PacketLength];

					p_abPacket.CopyTo(abPacket1, 0);
					try
					{
						for (nCt = 0; nCt < (int)pTemp.PacketLength; nCt++)
						{
							abPacket1[(int)nTemp + nCt] = pTemp.m_abPacket[nCt];
						}
						p_abPacket = abPacket1;
					}
					catch
					{
						CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SAVE_DATA,
							TlaPlugInType.PROTOCOL_WINDOW,
							MessageBoxButtons.OK,
							MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
				}

				if (p_abPacket != null)
				{
					SaveArray(abTimeStamp, abPacketLength, p_abPacket, info);
				}
			}
		}

		private void SaveArray(string[] p_abTimeStamp, ulong[] p_abPacketLegth, byte[] p_abPacket, SerializationInfo info)
		{
			info.AddValue("PacketInfo", p_abPacket);
			info.AddValue("TotalPacketLength", p_abPacket.Length);
			info.AddValue("TimeStampInfo", p_abTimeStamp);
			info.AddValue("PacketLengthInfo", p_abPacketLegth);

		}

		private byte[] SaveAllLists(SerializationInfo info)
		{
			ArrayList aPacketList = null;
			ArrayList aTimeStampList = null;
			int nCount = 0;
			byte[] p_abPacket = null;

			aPacketList = SavePacketInfo(info);
			m_objPwMainWindowForm.m_objPwPacketManager.SaveTimestampInfo();
			aTimeStampList = SaveSampleAndTime(info);

			if (aPacketList != null)
			{
				nCount = GetCount(aPacketList, aTimeStampList);
				ConvertToArray(nCount, aPacketList, info, ref p_abPacket);
			}
			return p_abPacket;
		}

		//save all the property pages and LV settings
		private void SaveCommonSettings(bool p_bMark, bool p_bFilter, bool p_bPacketInfo, SerializationInfo info)
		{
			//save mark page property
			info.AddValue("MarkPresent", p_bMark);
			info.AddValue("FilterPresent", p_bFilter);
			info.AddValue("PacketInfoSet", p_bPacketInfo);

			//save the protocol window page properties
			m_objPwMainWindowForm.m_objPwProtWndProperties.SaveProtWndPage(info);

			//save the column setup page
			m_objPwMainWindowForm.m_objPwColumnSetup.SaveColumnPage(info);

			//save the color setup page
			m_objPwMainWindowForm.m_objPwColorSetup.SaveColorPageOnSystemSave(info);
		}

		//save the mark, filter settings
		private void SaveMarkAndFilterSettings(SerializationInfo info)
		{
			//save all the mark page properties
			m_objPwMainWindowForm.m_objPwMarkManager.SaveMarkPage(info);

			//save the Mark on cursor positions
			int nCursor1 = m_objPwMainWindowForm.Cursor1Position;
			info.AddValue("Cursor1Position", nCursor1);

			int nCursor2 = m_objPwMainWindowForm.Cursor2Position;
			info.AddValue("Cursor2Position", nCursor2);

			bool bLockFlag = m_objPwMainWindowForm.m_cLockDeltaTimeCheckBox.Checked;
			info.AddValue("LockDelta", bLockFlag);

			//save the filter settings
			m_objPwMainWindowForm.m_objPwFilterInfo.SaveFilterInfo(info);

			m_objPwMainWindowForm.SavePacketIndex(info);

		}

		private void SaveFramerOptions(SerializationInfo info)
		{
			m_objPwFramer = m_objPwComponentManager.m_objPwDataManager.Framer;
			string sSupportPackageName = null;
			string sFramerOptions = null;
			if (m_objPwInstrument != null)
			{
				sSupportPackageName = m_objPwInstrument.SuportPackageName;
				info.AddValue("SuportPackageName", sSupportPackageName);
                m_objPwFramer.SaveFramerOptions(ref m_objPwComponentManager.m_objPwDataManager, sSupportPackageName);
				sFramerOptions = m_objPwFramer.m_sFramerOptions;
				info.AddValue("FramerOptions", sFramerOptions);
			}
			else if (m_objPwInstrument == null)
			{
				info.AddValue("SuportPackageName", sSupportPackageName);
				info.AddValue("FramerOptions", sFramerOptions);

			}
			//save the framing across gaps flag
			bool bFramerAcrossGaps = m_objPwFramer.m_bFramerAcrossGaps;
			info.AddValue("FramerAcrossGaps", bFramerAcrossGaps);
			//save the bus the generic framer frames with
			info.AddValue("BusName", m_objPwFramer.m_sBusName);
		}

		private void SaveAboutData(SerializationInfo info)
		{
			bool bReference = false;
			if (m_objPwInstrument != null)
			{

				bReference = m_objPwInstrument.IsReference;
				info.AddValue("ReferenceSet", bReference);
				if (bReference == true)
				{
					string sInstrument = m_objPwInstrument.InstrumentName;
					string sModuleType = m_objPwInstrument.LAModuleType;
					string sSlotNumber = m_objPwInstrument.SlotNumbers;
					info.AddValue("InstrumentNameForReference", sInstrument);
					info.AddValue("ModuleType", sModuleType);
					info.AddValue("SlotNumber", sSlotNumber);
				}
			}
			else if (m_objPwInstrument == null)
			{
				info.AddValue("ReferenceSet", bReference);
			}
		}


		/// <summary>
		/// Called by the data window framework to save the state of the
		/// data window.  It allows the developer to allow a reference
		/// instrument and then save the configured equipment.  Also
		/// all the current settings are stored.    
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{

			m_bSaveFlag = true;
			m_bReference = false;
			byte[] p_abPacket = null;
			bool bStackName = false;
			bool bPacketInfo = false;
			bool bMark = false;

			// The key order and set of keys written here must match what the deserializing
			// constructor reads, because GetBoolean/GetString throw on a missing key.
			info.AddValue("SaveFlag", m_bSaveFlag);

			SaveProtocolCount(info);
			m_objPwData = m_objPwComponentManager.m_objPwDataManager.Data;
			if (m_objPwData != null)
			{
				SaveDataSource(ref info);
			}
			SaveStackName(info);
			SaveProtocolName(info);
			p_abPacket = SaveAllLists(info);

			//as these are imp for a saved session hence these are moved to if case
			//that is if byte info is not present it no sense saving the following info
			//save all the property pages and color grid control settings
			if (p_abPacket != null)
			{
				bStackName = true;
				bPacketInfo = true;
				bMark = true;

				// Arguments are passed as (stack, packet, mark) but the parameters are (mark,
				// filter, packetInfo); all three values are equal here, so the order has no
				// effect.
				SaveCommonSettings(bStackName, bPacketInfo, bMark, info);

				//save all the mark, filter  settings 
				SaveMarkAndFilterSettings(info);

				//save the framer options
				SaveFramerOptions(info);

			}
			else
			{
				//save all the property pages and color grid control settings
				SaveCommonSettings(bStackName, bPacketInfo, bMark, info);

			}
			m_objPwMainWindowForm.SavePaneSettings(info);
			SaveAboutData(info);
			return;
		}


		/// <summary>
		/// This is the contructor for the protocol window plugin. This
		/// method is called when the overlay plugin is about to be loaded
		/// and given all of the information that it is suppose to display.
		/// </summary>
		public Protocol(SerializationInfo info, StreamingContext context)
		{
			m_info = info;
			m_bLoadFlag = info.GetBoolean("SaveFlag");

			bool bProtocolName = info.GetBoolean("ProtocolNameSet");
			if (bProtocolName == true)
			{
				m_sProtocolName = info.GetString("ProtocolName");
			}
			bool bProtocolFlag = info.GetBoolean("ProtocolCountSet");
			if (bProtocolFlag == true)
			{
				m_nPacketCount = info.GetUInt64("PacketCount");
			}
			bool bStackNameFlag = info.GetBoolean("StackNameSet");
			if (bStackNameFlag == true)
			{
				m_sStackName = info.GetString("StackName");
			}

			// PacketInfoSet guards every key that is written only when packet bytes existed at
			// save time.
			m_bPacketInfoPresent = info.GetBoolean("PacketInfoSet");

			if (m_bPacketInfoPresent == true)
			{
				m_nPacketSize = info.GetUInt64("TotalPacketLength");
				m_abPacket = new byte[m_nPacketSize];
				m_abPacket = (byte[])info.GetValue("PacketInfo", typeof(byte[]));
				m_abTimeStamp = (string[])info.GetValue("TimeStampInfo", typeof(string[]));
				m_abPacketLength = (ulong[])info.GetValue("PacketLengthInfo", typeof(ulong[]));

				//Get the time stamp information to pass to Protocol Window

				int nCount = info.GetInt32("TimeStampCount");
				m_aTimeArray = new ulong[nCount];
				m_aTimeArray = (ulong[])info.GetValue("TimeStampArray", typeof(ulong[]));

				int nCount1 = info.GetInt32("SampleCount");
				m_aSampleArray = new ulong[nCount1];
				m_aSampleArray = (ulong[])info.GetValue("SampleArray", typeof(ulong[]));

				//get the framer options
				m_sFramerOptions = info.GetString("FramerOptions");

				//get the frame across gaps flag
				m_bFramerAcrossGaps = info.GetBoolean("FramerAcrossGaps");
				m_sSupportPackageName = info.GetString("SuportPackageName");
				m_sBusName = info.GetString("BusName");
			}
			// The form is created before Initialize runs so that the restored packets can be
			// handed over; CreateForm therefore skips creating it again when m_bLoadFlag is set.
			m_objPwMainWindowForm = new PwMainWindowForm();
			ReGeneratePacketDataList();
			m_objPwMainWindowForm.ReceivePacketData(ref m_aPacketList, ref m_bLoadFlag, ref m_sStackName, ref m_aTimeArray, ref m_aSampleArray);

			bool bMarkPresent = info.GetBoolean("MarkPresent");
			if (bMarkPresent == true)
			{

				m_objPwMainWindowForm.Cursor1Position = info.GetInt32("Cursor1Position");

				m_objPwMainWindowForm.Cursor2Position = info.GetInt32("Cursor2Position");

				m_objPwMainWindowForm.LockDeltaSettings = info.GetBoolean("LockDelta");

			}

			//restore filter info
			bool bFilter = info.GetBoolean("FilterPresent");

			// Packet index keys are written by SaveMarkAndFilterSettings, which runs only when
			// packet info was saved.
			if (m_bPacketInfoPresent == true)
			{
				m_objPwMainWindowForm.LoadPacketIndex(info);

			}

			//check for reference instrument
			bool bReference = info.GetBoolean("ReferenceSet");
			if (bReference == true)
			{
				m_sInstrumentName = info.GetString("InstrumentNameForReference");
				m_sModuleType = info.GetString("ModuleType");
				m_sSlotNumber = info.GetString("SlotNumber");
				m_bReference = true;

			}

			m_objPwMainWindowForm.LoadPaneSettings(info);

			return;
		}

		#region IDataWindowPlugin Interface

		private LockingWindowItem Item = LockingWindowItem.Start;

		/// <summary>
		/// This method returns an array of data sources
		/// associated with plug in.  The user will select 
		/// the data sources from the framework upon instantiation.
		/// </summary>
		/// 
		public IDataSource[] GetDataSources()
		{
			if (m_objPwInstrumentManager != null)
			{
				CreateDataSourcesArray();
				return m_aDataSources;
			}
			else if (m_objPwInstrumentManager == null)
			{
				m_objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
				CreateDataSourcesArray();
				return m_aDataSources;
			}
			return null;
		}

		private void GetInstrument()
		{
			if (m_objPwData != null)
			{
				m_objPwInstrument = m_objPwData.GetCurInstrument();
			}
		}

		private void CreateDataSourcesArray()
		{
			GetInstrument();
			if (m_objPwInstrument != null)
			{
				IDataSource dataSource = m_objPwInstrument.DataSource;
				int nCount = 1;
				m_aDataSources = new IDataSource[nCount];
				for (int i = 0; i < nCount; i++)
				{
					// Only one data source exists, so every iteration writes slot 0.
					m_aDataSources.SetValue(dataSource, 0);
				}
			}
		}

		/// <summary>
		/// This property is to set and get the name of the plugin that was created
		/// with the Format Selection control.
		/// </summary>
		/// 
		public string UserName
		{
			get
			{
				return (m_sProtocolTitle);
			}
			set
			{
				m_objPwMainWindowForm.Text = value;
				m_sProtocolTitle = value;
				m_objProtocolUserControl.GetProtocolTitleTextBox().Text = value;

				if (UserNameChanged != null)
				{
					UserNameChanged(this, EventArgs.Empty);
				}
			}
		}

		private void LoadFramerOptions()
		{
			m_objPwFramer = m_objPwComponentManager.m_objPwDataManager.Framer;
			m_objPwFramer.LoadFramerOptions(m_sFramerOptions, m_bFramerAcrossGaps, m_sSupportPackageName);
			m_objPwFramer.LoadFlag = true;
			// A window framed by a bus builds the generic framer for it, as the wizard does.
			if (m_sBusName != null)
			{
				m_objPwFramer.BuildGenericFramerDllWithBusName(m_sBusName);
				m_objPwFramer.SetBusName(m_sBusName);
				m_objPwNewProtocolWindowWizard.UseGenericFramer = m_objPwFramer.FramerPresent;
			}
		}

		#endregion

		/// <summary>
		/// This method creates the protocol form object
		/// </summary>
		private void CreateForm()
		{
			if (m_bLoadFlag == false)
			{
				m_objPwMainWindowForm = new PwMainWindowForm();
			}
			m_objProtocolUserControl = new ProtocolUserControl();
			m_objProtocolUserControl.PlugIn = this;
			m_objPwMainWindowForm.PlugInRef = this;
			m_objProtocolUserControl.MainWindow = m_objPwMainWindowForm;

			m_objPwMainWindowForm.Closed += new EventHandler(OnFormClosed);
		}

		/// <summary>
		/// Initializes the main window 
		/// </summary>
		/// <param name="support"></param>
		private void InitializeForm(ITlaPlugInSupport support)
		{
			m_objPwMainWindowForm.Initialize(ref m_objPwComponentManager.m_objPwDataManager);

			if (m_bLoadFlag == true)
			{
				LoadCommonSettings();

			}
			m_objProtocolUserControl.SetPreviousDataWindowname = m_objPwMainWindowForm.Text;
			m_sProtocolTitle = m_objPwMainWindowForm.Text;
			support.TopLevelFormToChild(m_objPwMainWindowForm);
			m_objProtocolUserControl.Initialize(m_objPwMainWindowForm);
			// Always show the main window
			m_objPwMainWindowForm.Show();
			return;

		}

		/// <summary>
		/// Gets the title of the window as entered by the user
		/// </summary>

		private void GetWindowTitle()
		{
			if (m_bLoadFlag == false)
			{
				m_objPwMainWindowForm.Text = m_objPwNewProtocolWindowWizard.GetProtocolTitle();
			}
			else
			{
				m_objPwMainWindowForm.Text = m_sProtocolName;
			}

			m_objProtocolUserControl.GetProtocolTitleTextBox().Text = m_objPwMainWindowForm.Text;

		}

		/// <summary>
		/// Initializes the component manger
		/// </summary>
		/// <param name="support"></param>

		private void InitializeComponent(ITlaPlugInSupport support)
		{
			m_objPwComponentManager = new PwComponentManager();

			m_objPwComponentManager.PlugInSupport = support;
			// Need to get the system to be able to monitor it for closing 
			m_iTlaSystem = support.System;
			m_iSupport = support;
			PwHelpTopic.PluginSupport = support;

			if (m_bLoadFlag == true)
			{
				LoadDataSource(support.DataWindowPath, ref m_info);

			}
			m_objPwComponentManager.Initialize(this);
			// A restored window frames the data of the instrument it was saved with.
			if (m_sLoadedInstrumentName != null)
			{
				m_objPwComponentManager.m_objPwDataManager.CurrentInstrumentPos =
					PwInstrumentManager.GetPwInstrumentManager().GetInstrumentPosition(m_sLoadedInstrumentName);
				// It frames through the data filter it was made over, set as the wizard sets it.
				if (m_sLoadedFilterName != null)
				{
					PwDataManager objPwDataManager = m_objPwComponentManager.m_objPwDataManager;
					objPwDataManager.Data.FIlter = objPwDataManager.Data.GetCurInstrument().GetFilterObject(m_sLoadedFilterName);
					objPwDataManager.Data.FilterFlag = true;
					objPwDataManager.FilterName = m_sLoadedFilterName;
				}
			}
			return;
		}

		/// <summary>
		/// Initializes the system variables
		/// </summary>

		/// 
		private void InitializeSystemVariables()
		{
			// Need to get the system to be able to monitor it for closing 
			m_objPwData = m_objPwComponentManager.m_objPwDataManager.Data;
			m_bRunCompleteEvent = false;
			m_iRunControl = m_iTlaSystem.RunControl;
			return;
		}

		/// <summary>
		/// Creates the wizard window. If not a load, runs the wizard window
		/// If  a load, sets the dialog result of the wizard window to be true
		/// so that the data window can be loaded.
		/// </summary>
		private void CreateWizardWindow()
		{
			m_objPwNewProtocolWindowWizard = m_objPwComponentManager.CreateProtocolWindowWizard();
			if (m_bLoadFlag == false)
			{
				m_objPwNewProtocolWindowWizard.ShowDialog();
			}
			else if (m_bLoadFlag == true)
			{
				m_objPwNewProtocolWindowWizard.DialogResult = DialogResult.OK;
				//load the framer options 
				LoadFramerOptions();

			}

		}

		private void LoadCommonSettings()
		{

			//load all the property pages and color grid control settings                                                                 
			//only if packet info is present load mark page properties                                                                    
			if (m_bPacketInfoPresent == true)
			{
				m_objPwMainWindowForm.m_objPwMarkManager.LoadMarkPage(m_info);
				m_objPwMainWindowForm.m_objPwFilterInfo.LoadFilterInfo(m_info);
				m_objPwMainWindowForm.UpdateMarksOnLoadSystem();
			}

			//load the column setup page
			m_objPwMainWindowForm.m_objPwColumnSetup.LoadColumnPage(m_info);

			//load the protocol window page properties
			m_objPwMainWindowForm.m_objPwProtWndProperties.LoadProtWndPage(m_info);

			m_objPwMainWindowForm.m_objPwColorSetup.LoadColorPageOnSystemSave(m_info);
		}

		/// <summary>
		/// Check if the user had selected some data sources for the window
		/// </summary>
		private void StoreDataSelectionProperty()
		{

			if (m_objPwComponentManager.m_objPwDataManager.DataValid == false)
			{
				NoDataSelected = true;
				return;
			}

			NoDataSelected = false;


		}


		/// <summary>
		/// When the scan command executes, TLA will make calls back into PlugIn
		/// code asking if the Window is enabled or not.  If it isn't, TLA will 
		/// flag as error.  This is a main difference between scanning and working
		/// in Interactive mode.
		/// </summary>

		private void Start()
		{
			bool bRecordAccess = m_objPwData.ValidateRecordAccess();

			if (bRecordAccess && m_objPwFramer.FramerPresent && !m_objPwComponentManager.m_objPwDataManager.NoData)
			{
				m_objPwMainWindowForm.m_objPwPacketManager.BeginDataProcessing();
				return;
			}

			Stop();
		}

		private void Stop()
		{
			m_objPwMainWindowForm.SetMarks(0);
		}

		/// <summary>
		/// This method checks for the presence of 32/64 bit smurf & dlls.
		/// </summary>
		/// <returns></returns>
		private bool CheckForK1205Files()
		{
			bool bExists = false;
			RegistryKey hkCR = Registry.ClassesRoot;
			if (hkCR != null)
			{
				RegistryKey hk = hkCR.OpenSubKey("TekMain.Document");
				if (hk != null)
				{
					RegistryKey hkShell = hk.OpenSubKey("Shell");
					if (hkShell != null)
					{
						RegistryKey hkOpen = hkShell.OpenSubKey("Open");
						if (hkOpen != null)
						{
							RegistryKey hkCommand = hkOpen.OpenSubKey("Command");

							if (hkCommand != null)
							{
								// The default value is read as a string; if that value is absent,
								// the Length call throws.
								string sPath = (string)hkCommand.GetValue("");
								int nLen = sPath.Length;
								// Scans backwards for the characters "XE", then for the last
								// backslash before them, so the directory of the registered
								// executable is tested for loaddll.dll.
								for (int i = nLen - 1; i > 0; i--)
								{
									if (sPath[i] == 'E' && sPath[i - 1] == 'X')
									{
										for (int k = i; k > 0; k--)
										{
											if (sPath[k] == '\\')
											{
												sPath = sPath.Substring(0, k);
												bExists = CheckPath(sPath);
												break;
											}
										}
										return bExists;
									}
								}
							}
						}
					}
				}
			}
			return bExists;
		}

		private bool CheckPath(string p_sPathName)
		{
			p_sPathName = p_sPathName + "\\" + "loaddll" + ".dll";
			if (File.Exists(p_sPathName) == true)
			{
				return (true);
			}
			return (false);
		}

		/// <summary>
		/// Initializes the data window
		/// This method is called by the framework when a new window is created
		/// </summary>
		/// <param name="support"></param>
		/// <param name="initFromUi"></param>
		public bool Initialize(ITlaPlugInSupport support, bool initFromUi)
		{
			// When the check returns true, an error is shown and Initialize returns false without
			// subscribing or creating the window.
			if (CheckForK1205Files())
			{
				CmErrorManager.Show(
					  CmErrorManager.ErrorType.MSG_K12XSOFTWARE_PRESENT,
					  TlaPlugInType.PROTOCOL_WINDOW,
					  MessageBoxButtons.OK,
					  MessageBoxIcon.Information,
					  MessageBoxDefaultButton.Button1);
			}

			else
			{
				// Order matters: the component manager must exist before the system variables read
				// its data, and the run control must be fetched before SubscribeEvents attaches to
				// it.
				InitializeComponent(support);
				InitializeSystemVariables();
				SubscribeEvents();

				// For a session load the wizard is not shown; its result is set to OK so the same
				// path continues.
				CreateWizardWindow();

				//If Canceled hit then dispose
				if (m_objPwNewProtocolWindowWizard.DialogResult == DialogResult.OK)
				{
					CreateForm();
					GetWindowTitle();
					InitializeForm(support);
					m_objPwMainWindowForm.m_objPwPacketManager.UseGenericFramer = m_objPwNewProtocolWindowWizard.UseGenericFramer;

					// The following statements get the instrument interface from the system                                                                  
					m_objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
					m_objPwInstrumentManager.GetListOfProtocolWindows(m_objPwMainWindowForm);

					GetInstrument();
					if (m_objPwInstrument != null)
					{

						StoreDataSelectionProperty();

						// Decoding starts right away only for a new window that has data selected;
						// loaded windows wait for the next acquisition.
						if (m_bLoadFlag == false && NoDataSelected == false)
						{
							m_objPwComponentManager.m_objPwDataManager.RepeatFraming = false;
							m_objPwFramer = m_objPwComponentManager.m_objPwDataManager.Framer;

							if (m_objPwData != null)
							{
								Start();
							}
							else
							{
								Stop();
							}
						}
					}
					else if (m_bLoadFlag == false)
					{
						Stop();
					}

					PwDefaultHandler.m_nProtWndCounter++;
					return true;
				}
				else
				{
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Unsubscribe all the events created here
		/// </summary>

		public void UnsubscribeEvents()
		{
			m_iTlaSystem.DataWindowsChanged -= new CollectionChangedHandler(DataWindowsChange);
			m_iRunControl.RunCompleted -= new EventHandler(RunCompleted);
			m_iRunControl.RepetitiveIterationStopped -=
			   new EventHandler(RepetitiveIterationStopped);
			m_iRunControl.RepetitiveRunStopped -=
			   new RepetitiveStopHandler(RepetitiveRunStopped);
		}


		/// <summary>
		/// This method subscribes the events
		/// </summary>
		public void SubscribeEvents()
		{
			m_iTlaSystem.DataWindowsChanged += new CollectionChangedHandler(DataWindowsChange);
			m_iRunControl.RunCompleted += new EventHandler(RunCompleted);
			// Subscribe to repetitive events now.
			m_iRunControl.RepetitiveIterationStopped +=
			   new EventHandler(RepetitiveIterationStopped);
			m_iRunControl.RepetitiveRunStopped +=
			   new RepetitiveStopHandler(RepetitiveRunStopped);

			UserNameChanged += new EventHandler(OnNameChanged);
		}

		private void DisposeWindow()
		{
			if (m_objPwMainWindowForm != null)
			{
				if (m_objPwMainWindowForm.myTimer != null)
				{
					m_objPwMainWindowForm.myTimer.Stop();
					m_objPwMainWindowForm.myTimer.Enabled = false;
					m_objPwMainWindowForm.myTimer.Dispose();
					m_objPwMainWindowForm.myTimer = null;
				}
			}
		}

		public void AbortProcessThread()
		{
			try
			{
				if (m_objProcessThread != null)
				{
					if (m_objProcessThread.IsAlive == true)
					{
						// Thread.Abort can throw inside the aborted thread; exceptions are
						// swallowed so that Dispose can go on.
						m_objProcessThread.Abort();
					}
					m_objProcessThread = null;
				}
			}
			catch { }
		}

		private void AbortAllThreads()
		{
			if (m_objPwMainWindowForm != null)
			{
				if (m_objPwMainWindowForm.m_objPwPacketManager != null)
				{
					m_objPwMainWindowForm.m_objPwPacketManager.DisposeThreads();
				}
			}
		}

		private void StartUnSubscription()
		{
			m_iRunControl = m_iTlaSystem.RunControl;
			UnsubscribeEvents();
            // Dispose off the Lock manager component                                                                         
            m_objPwComponentManager.Dispose();
            m_objPwComponentManager = null;
		}


		private void DisposeUIControls()
		{
			if (m_objPwMainWindowForm != null)
			{
				m_objPwMainWindowForm.Dispose();
			}

			if (m_objProtocolUserControl != null)
			{
				m_objProtocolUserControl.Dispose();
			}

			//set to null
			m_objPwMainWindowForm = null;
			m_objProtocolUserControl = null;
		}

		/// <summary>
		/// Disposes the data window
		/// Called by the framework when the data windows is closed
		/// </summary>
		public void Dispose()
		{

			// Dispose is re-entrant through OnFormClosed, since disposing the form can raise
			// Closed again, and this flag ends the second pass.
			if (m_bIsGarbage)
			{
				return;
			}

			//Abort the thread process
			AbortProcessThread();

			DisposeWindow();

			AbortAllThreads();

			// Unsubscribing and disposing the component manager must happen before the UI controls
			// are disposed, because run events could otherwise reach a disposed form.
			StartUnSubscription();

			if (m_objPwMainWindowForm != null)
			{
				m_objPwMainWindowForm.Closed -= new EventHandler(OnFormClosed);
			}

			DisposeUIControls();

			// ValidityChanged is raised last, so the framework sees the window invalid only after
			// all teardown is done.
			m_bIsValid = false;
			m_bIsGarbage = true;

			if (ValidityChanged != null)
			{
				ValidityChanged(this, EventArgs.Empty);
			}

		}


		/// <summary>
		/// IsValid returns whether or not the base data window is
		/// valid and approved for use as well as not having
		/// a disposed state.  If it is not valid, then it will
		/// not be displayed by the framework.
		/// </summary>
		/// 
		public bool IsValid
		{
			get
			{
				return m_bIsValid;
			}
		}

		/// <summary>
		/// Returns whether the data window has already been disposed.
		/// </summary>
		/// 
		public bool IsGarbage
		{
			get
			{
				return m_bIsGarbage;
			}
		}

		public void OnFormClosed(object sender, EventArgs args)
		{
			Dispose();
		}

		/// <summary>
		/// Returns a menu item to be added to client logic analyzer
		/// menu structures. If the plugin does not require menu options
		/// then this shall return NULL.
		/// </summary>
		/// 

		public MenuItem PlugInMenu
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// This property is the interface between
		/// a primary form and the framework.  Return
		/// that primary form for use by this property.
		/// </summary>
		/// 
		public Form PrimaryForm
		{
			get
			{
				return m_objPwMainWindowForm;
			}
		}

		#endregion


		/// <summary>
		/// This method regenerates the PwPacket list while reloading the session  
		/// </summary>

		public void ReGeneratePacketDataList()
		{
			m_aPacketList = new ArrayList();
			int j = 0;
			if (m_abTimeStamp != null)
			{

				// Loops over m_nPacketCount from "PacketCount", not over the restored arrays, so
				// the timestamp and length arrays must hold at least that many entries.
				for (int i = 0; i < (int)m_nPacketCount; i++)
				{

					PwPacket pPacket = new PwPacket();
					pPacket.m_sTimeStamp = m_abTimeStamp[i];
					pPacket.m_nPacketLength = m_abPacketLength[i];
					pPacket.m_abPacket = new byte[pPacket.m_nPacketLength];
					for (int k = 0; k < (int)pPacket.m_nPacketLength; k++)
					{

						// Packet bytes are read back in the same order they were concatenated on
						// save, so j runs across all packets; the sum of m_abPacketLength over the
						// first m_nPacketCount entries must not exceed m_abPacket.Length.
						pPacket.m_abPacket[k] = m_abPacket[j];

						j++;

					}

					m_aPacketList.Add(pPacket);
				}

			}
		}

		/// <summary>
		/// Helper method to convert the background color
		/// from color type to an int.
		/// </summary>
		/// <param name="p_objBkColor"></param>
		/// <returns></returns>
		private int ConverColorToInt(Color p_objBkColor)
		{

			byte nRed = p_objBkColor.R;
			byte nGreen = p_objBkColor.G;
			byte nBlue = p_objBkColor.B;
			// Packs the colour as 0x00BBGGRR; red 0x12, green 0x34 and blue 0x56 give 0x563412.
			int nCol = nRed | (nGreen << 8) | (nBlue << 16);
			return nCol;
		}


		/// <summary>
		/// validate whether the data windows has been deleted to enable the addition 
		/// to the list of data windows
		/// </summary>
		/// <param name="sender"></param>
		public void DataWindowsChange(Object sender, SystemCollectionEventArgs e)
		{
			ICollection collection = m_iTlaSystem.DataWindows;
		}

		public void OnNameChanged(Object sender, EventArgs a)
		{
			m_objProtocolUserControl.SetPreviousDataWindowname = m_objProtocolUserControl.GetProtocolTitleTextBox().Text;
			m_objProtocolUserControl.ValidateProtocolWindowTitle();
		}


		private void ClearPreviousData()
		{
			if (m_objPwMainWindowForm.m_objPwPacketManager.m_objPwDataManager != null)
			{
				m_objPwMainWindowForm.m_objPwPacketManager.Dispose();
				m_objPwMainWindowForm.m_objPwPacketManager.m_objPwDataManager.ClearAllLists();
			}
		}

		private void CheckForEndCount(CmInstrument p_objInstrument, PwData p_objPwData)
		{
			if (p_objInstrument != null)
			{
				ILAModule iModule = p_objInstrument.ModuleInterface;

				IMemoryDepth iDepth = iModule.GetMemoryDepthObject();


				// EndCount is the smaller of the module memory depth and the data depth; with a
				// memory depth of 4096 and a data depth of 8192 it is 4096.
				if (iDepth.MemoryDepth < p_objPwData.Depth)
				{
					p_objPwData.EndCount = iDepth.MemoryDepth;
				}
				else if (iDepth.MemoryDepth > p_objPwData.Depth ||
					 iDepth.MemoryDepth == p_objPwData.Depth)
				{
					p_objPwData.EndCount = p_objPwData.Depth;

				}
			}

		}

		private bool CheckIsRepetitive()
		{
			bool bIsRepetitive = false;
			if (m_objPwMainWindowForm.m_objPwPacketManager.IsRepetitive == false)
			{
				m_aProtocolWindowsList = CheckForPresenceOFOtherProtocolWindows();
				if (m_aProtocolWindowsList != null)
				{
					bIsRepetitive = CheckForPredecessor(m_aProtocolWindowsList);
				}
			}
			return bIsRepetitive;
		}

		private void CreateProcessThread()
		{

			ThreadStart threadStart = new ThreadStart(StartProcessing);

			m_objProcessThread = new Thread(threadStart);

			m_objProcessThread.IsBackground = true;

			m_objProcessThread.Name = "Run Thread";

			m_objProcessThread.Start();

		}

		private void ProcessImmediate()
		{
			// Index 0 is the first protocol window in the system list, and it runs first. If it
			// has no data selected, the event is set at once so the waiting thread is not held up.
			IDataWindow pIDataWindow = (IDataWindow)m_aProtocolWindowsList[0];
			Protocol pPlugin = (Protocol)pIDataWindow;
			pPlugin.m_objStopEvent.Reset();

			if (pPlugin.NoDataSelected == false)
			{
				if (pPlugin.m_objPwInstrument != null)
				{
					pPlugin.m_objPwInstrument.GetDataSel = false;
				}

				pPlugin.m_objPwMainWindowForm.m_objPwPacketManager.IsRepetitive = false;
				pPlugin.m_objPwComponentManager.m_objPwDataManager.m_bCxtMenusSet = false;

				pPlugin.m_objPwMainWindowForm.m_bStart = true;
				pPlugin.m_objPwMainWindowForm.StartTimer();

			}
			else
			{
				pPlugin.m_objStopEvent.Set();
			}
		}

		private void ProcessWithDelay()
		{
			//none of the protocol windows are getting processed when we are in the middle of repetitive run


			for (int i = 1; i < m_aProtocolWindowsList.Count; i++)
			{
				IDataWindow pIDataWindow = (IDataWindow)m_aProtocolWindowsList[i];
				Protocol pPlugin = (Protocol)pIDataWindow;
				pPlugin.m_objPwMainWindowForm.m_bStart = false;
				pPlugin.m_objPwMainWindowForm.StartTimer();
			}
		}

		/// <summary>
		/// This method is called upon the complition of the 
		/// Run executed from the instrument control window
		/// It is called each time when an acquisition is made
		/// Start the processing
		/// </summary>
		/// 

		private void RunCompleted(Object sender, EventArgs e)
		{
			// Old lists are cleared before EndCount is recomputed for the new acquisition.
			ClearPreviousData();
			// Update the permanent marks before the next acquisition.
			// This is done on every acquisition.
			m_objPwMainWindowForm.UpdatePermanentMarks();
			if (m_objPwMainWindowForm.m_objPwPacketManager.m_objPwDataManager != null)
			{
				PwData objPwData = m_objPwMainWindowForm.m_objPwPacketManager.m_objPwDataManager.Data;
				if (objPwData != null)
				{
					PwInstrumentManager pwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
					CmInstrument instrument = pwInstrumentManager.GetInstrument(m_objPwMainWindowForm.m_objPwPacketManager.m_objPwDataManager.CurrentInstrumentPos);
					CheckForEndCount(instrument, objPwData);
				}
			}

			RunComplete = true;
			m_bRunCompleteEvent = true;

			if (m_objStopEvent != null)
			{
				m_objStopEvent = null;
			}

			// A fresh unsignalled event is created for each run; ProcessImmediate and
			// StartProcessing reset it or wait on it.
			m_objStopEvent = new ManualResetEvent(false);

			// Only one window drives processing: the first protocol window in the system list
			// takes the immediate path and the rest take the timer path.
			bool bIsRepetitive = CheckIsRepetitive();
			if (bIsRepetitive == false)
			{
				CreateProcessThread();
				ProcessImmediate();
			}
			else if (bIsRepetitive == true)
			{
				ProcessWithDelay();
			}
		}

		public void StartProcessing()
		{
			if (m_aProtocolWindowsList != null)
			{
				// Runs on the background thread; each later window is enabled only after the stop
				// event is signalled, which serialises decoding across the windows.
				for (int i = 1; i < m_aProtocolWindowsList.Count; i++)
				{
					m_objStopEvent.WaitOne();

					IDataWindow pIDataWindow = (IDataWindow)m_aProtocolWindowsList[i];
					Protocol pPlugin = (Protocol)pIDataWindow;

					pPlugin.m_objPwMainWindowForm.PlugInRef = this;

					if (pPlugin.NoDataSelected == false)
					{
						CmInstrument pCmInstrument = PwInstrumentManager.GetPwInstrumentManager().GetInstrument(pPlugin.m_objPwMainWindowForm.m_objPwPacketManager.m_objPwDataManager.CurrentInstrumentPos);
						pPlugin.m_objPwInstrument = (PwInstrument)pCmInstrument;
						if (pPlugin.m_objPwInstrument != null)
						{
							pPlugin.m_objPwInstrument.GetDataSel = false;
						}
						pPlugin.m_objPwMainWindowForm.m_bStart = true;

						pPlugin.m_objStopEvent.Reset();
						pPlugin.m_objPwMainWindowForm.m_objPwPacketManager.IsRepetitive = false;
						pPlugin.m_objPwComponentManager.m_objPwDataManager.m_bCxtMenusSet = false;
					}
				}
			}
		}

		public bool CheckForPredecessor(ArrayList p_aProtocolWindows)
		{
			for (int i = 0; i < p_aProtocolWindows.Count; i++)
			{
				IDataWindow pIDataWindow = (IDataWindow)p_aProtocolWindows[i];
				if (String.CompareOrdinal(m_objPwMainWindowForm.Text, pIDataWindow.UserName) == 0)
				{
					// Sets the result to true when a window whose name matches this title appears
					// after the first position; a match at index 0 sets it back to false.
					if (i != 0)
					{
						m_bWindowPresent = true;
					}
					else if (i == 0)
					{
						m_bWindowPresent = false;
					}
				}
			}
			return m_bWindowPresent;
		}

		public ArrayList CheckForPresenceOFOtherProtocolWindows()
		{
			ICollection colDWindows = PwHelpTopic.PluginSupport.System.DataWindows;
			ArrayList p_aProtocolWindows = new ArrayList();
			foreach (IDataWindow type in colDWindows)
			{
				IDataWindow pIDataWindow = type;
				string sClassName = pIDataWindow.GetType().ToString();
				// Windows are matched by full type name, so only instances of this class are
				// collected.
				if (String.CompareOrdinal("ProtocolWindow.Forms.Protocol", sClassName) == 0)
				{
					p_aProtocolWindows.Add(pIDataWindow);
				}
			}
			return p_aProtocolWindows;
		}

		private void RepetitiveIterationStopped(Object sender, EventArgs e)
		{
			if (m_objPwInstrument != null)
			{
				NoDataSelected = m_objPwInstrument.GetDataSel;

				if (NoDataSelected == false)
				{
					// The handler is attached when an iteration stops and detached in
					// ProcessAcquisition, which runs once per iteration while run is blocked.
					m_iSupport.SystemIdle += new EventHandler(ProcessAcquisition);
					m_iSupport.BlockRun(this);
				}
			}
		}

		public void ProcessAcquisition(Object sender, EventArgs args)
		{
			m_objPwMainWindowForm.m_objPwPacketManager.IsRepetitive = true;

			m_objPwMainWindowForm.m_objPwPacketManager.BeginDataProcessing();

			// Detaching before unblocking stops a second SystemIdle from triggering decoding
			// twice.
			m_iSupport.SystemIdle -= new EventHandler(ProcessAcquisition);
			m_iSupport.UnblockRun(this);
		}

		public void UnscubcribeSystemIdle()
		{

		}

		public void RepetitiveRunStopped(Object sender, RepetitiveStopArgs e)
		{
			m_iRunControl.GetRepetitiveStopReason();
		}

		public bool RunComplete
		{
			get
			{
				return m_bRunComplete;
			}
			set
			{
				m_bRunComplete = value;
			}
		}


		private bool NoDataSelected
		{
			get
			{
				return m_bNoDataSelected;
			}
			set
			{
				m_bNoDataSelected = value;
			}
		}


		private void SaveDataSource(ref SerializationInfo p_info)
		{

			PwInstrumentManager pwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
			GetInstrument();
			if (m_objPwInstrument != null)
			{
				string filePath = m_objPwInstrument.FilePath;
				string instrument = m_objPwInstrument.InstrumentName;
				p_info.AddValue("FilePath", filePath);
				p_info.AddValue("InstrumentName", instrument);
				p_info.AddValue("FilterName", m_objPwComponentManager.m_objPwDataManager.FilterName);
			}
		}
		#endregion

		private void LoadDataSource(string p_sFilePath, ref SerializationInfo p_info)
		{
			bool p_bFlag = false;
			IDataSource dataSource = null;
			string sFilePath = null;
			string sInstrument = null;
			// A window saved without a data source has neither key.
			try
			{
				sFilePath = p_info.GetString("FilePath");
				sInstrument = p_info.GetString("InstrumentName");
				m_sLoadedFilterName = p_info.GetString("FilterName");
			}
			catch (SerializationException)
			{
				return;
			}
			m_sLoadedInstrumentName = sInstrument;

			//p_sFilePath gets the path name where the Windows are saved
			if (p_sFilePath != null)
			{
				if (String.CompareOrdinal(p_sFilePath, string.Empty) != 0)
				{
					// An empty saved path falls back to the folder the windows were saved in; a
					// null window path skips the data source lookup.
					if (String.CompareOrdinal(sFilePath, string.Empty) != 0)
					{
						p_bFlag = true;
					}
					else if (String.CompareOrdinal(sFilePath, string.Empty) == 0)
					{
						p_bFlag = true;
						sFilePath = p_sFilePath;
					}
				}
			}

			if (p_bFlag == true)
			{
				ITlaSystem system = m_objPwComponentManager.PlugInSupport.System;
				if (String.CompareOrdinal(sFilePath, string.Empty) != 0)
				{
					try
					{
						dataSource = system.GetDataSourceByName(sFilePath, sInstrument);
					}
					catch (System.ArgumentException)
					{
						dataSource = null;
					}
					catch
					{
						dataSource = null;
					}

					// The data source is loaded from file only when it is not already open in the
					// system.
					if (dataSource == null)
					{
						dataSource = system.LoadDataSource(sFilePath, sInstrument);

					}
				}
			}
		}
	}
}
