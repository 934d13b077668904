/*
 * GwData supplies the values of one graph-window column, either taken from the sample index
 * itself, read as timestamps from the acquisition data, or read as channel-group bytes through a
 * record access object. CreateGwData must run first: it resolves the instrument, filter, record
 * access object, acquisition depth, column type, bit width and value range. Reads go from GetData
 * through an optional filter check to GetAcqData, which serves group values from a cached block of
 * records and loads a new block on a miss. The filter helpers convert between row numbers and
 * sample numbers by stepping through IFilter.ShownAtOrAfter. Filter change events are forwarded to
 * the component manager unless the instrument is read-only, and Dispose unsubscribes from them
 * before clearing state.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;
using CommLib.Model;
using CommLib.Enums;


namespace GraphWindow.Model
{
    /// <summary>
    /// Base class for all column data held in the Graph window.
    /// </summary>
    public class GwData
    {
        /// <summary>
        /// Selects how GetAcqData and GetAcqDataForSample produce a value. SampleNumber and
        /// RowLineNumber return the index itself, the two timestamp kinds read the acquisition
        /// data, and GroupValue assembles record bytes. Only CreateGwData sets it, so until then it
        /// holds SampleNumber, the first member.
        /// </summary>
        public enum DataType
        {
            SampleNumber,
            RowLineNumber,
            TimeStampAbsolute,
            TimeStampPrevious,
            GroupValue
        }
        /// <summary>
        /// Changed only by AddRef and Release and read through RefCount; this class takes no action
        /// when it reaches any value.
        /// </summary>
        private int l_nRefCount = 0;
        private DataType m_nType;
        /// <summary>
        /// Number of records in the Main data set, set by CreateGwData. The sample-range checks in
        /// this class treat it as the exclusive upper bound.
        /// </summary>
        public ulong m_nAcqDepth;
        private string m_sInstrumentName=null;
        private string m_sGroup;
        private string m_sGroupName = null;
        /// <summary>
        /// Before CreateGwData runs, the first value read below 10000 lowers the minimum and any
        /// value above 0 raises the maximum; CreateGwData replaces both with the full range of the
        /// column type.
        /// </summary>
        private ulong m_nMinValue = 10000;
        private ulong m_nMaxValue = 0x0;

        /// <summary>
        /// Cached block of records: the row is the offset from m_nStartSample and each column is
        /// one byte of the value, most significant first. It covers samples from m_nStartSample up
        /// to, but not including, m_nEndSample.
        /// </summary>
        private byte[,] DataArray = null;
        private ulong m_nStartSample = 0x0;
        private ulong m_nEndSample = 0x0;
        /// <summary>
        /// Records fetched per block. CreateGwData sets 500000 and caps it at the depth for group
        /// columns; ClearTempDataBuffer puts it back to 100000.
        /// </summary>
        private ulong m_nBlockSize = 100000;
        /// <summary>
        /// Index of the last byte column, that is bytes per record minus one, taken from DataArray
        /// by GetDataBlock.
        /// </summary>
        private short m_nBytesCnt = 0;
        /// <summary>
        /// Loop counter kept as a field and shared by the byte-assembly loops in GetAcqData and
        /// GetAcqDataForSample.
        /// </summary>
        private short m_tempi = 0;

        /// <summary>
        /// One-record buffer for GetAcqDataForSample, kept apart from DataArray so single reads do
        /// not replace the cached block.
        /// </summary>
        byte[,] m_abData = null;

        /// <summary>
        /// Value width in bits: 0 for sample and row numbers, 40 for timestamps, and the channel
        /// group's own width for group columns.
        /// </summary>
        int m_nBits = 0;
        /// <summary>
        /// Assigned only in the Timestamp - Absolute branch of CreateGwData; both timestamp readers
        /// pass it to GetTimestamp.
        /// </summary>
        DataSetValue m_objCurDataSet;
        private IRecordAccess m_ra = null;
        IAcquisitionData m_iAcquisitionData = null;
        AcquisitionSummary m_objAcquisitionSummary = null;

        /// <summary>
        /// m_iFilter decides which samples are shown. GetData and GetDataCount apply it only while
        /// m_bFilterFlag is true, while the navigation and row-mapping methods use m_iFilter
        /// whenever it is set.
        /// </summary>
        IFilter m_iFilter = null;
        string m_sFilterName = "";
        bool m_bFilterFlag = false;
        int m_nModule_Begin = 0;
        int m_nModule_End = 0;
        int m_nModule_Trigger = 0;
        long m_nSystem_Trigger = 0;
        int m_nModule_Begin_SampleNumber = 0;
        int m_nModule_End_SampleNumber = 0;
        int m_nModule_Trigger_SampleNumber = 0;
        long m_nSystem_Trigger_SampleNumber = 0;
  
        /// <summary>
        /// Filled by CalculateFilteredSamplesCount or through FilteredSamplesCount. The flag beside
        /// it is reset by CreateGwData and ClearAll and otherwise changes only through
        /// IsFilteredSampleCountCalculated.
        /// </summary>
        ulong m_nFilteredSamplesCount = 0;
        bool m_bFilteredSampleCountCalculated = false;

        GwComponentManager      m_objGwComponentManager = null;
        GwInstrument            m_objGwInstrument = null;
        /// <summary>
        /// Set by SubscribeFilterEvents so that repeated calls do not attach the three handlers
        /// twice.
        /// </summary>
        bool m_bFilterEventsSubscribed = false;

        /// <summary>
        /// These module and system position values are plain storage set from outside; ClearAll
        /// resets them to 0 and nothing else in this class reads them.
        /// </summary>
        public int Module_Begin_SampleNumer
        {
            set { m_nModule_Begin_SampleNumber = value; }
            get { return m_nModule_Begin_SampleNumber; }
        }
        public int Module_End_SampleNumber
        {
            set { m_nModule_End_SampleNumber = value; }
            get { return m_nModule_End_SampleNumber; }
        }
        public int Module_Trigger_SampleNumber
        {
            set { m_nModule_Trigger_SampleNumber = value; }
            get { return m_nModule_Trigger_SampleNumber; }
        }
        public long System_Trigger_SampleNumber
        {
            set { m_nSystem_Trigger_SampleNumber = value; }
            get { return m_nSystem_Trigger_SampleNumber; }
        }

        public int Module_Begin
        {
            set { m_nModule_Begin = value; }
            get { return m_nModule_Begin; }
        }
        public int Module_End
        {
            set { m_nModule_End = value; }
            get { return m_nModule_End; }
        }
        public int Module_Trigger
        {
            set { m_nModule_Trigger = value; }
            get { return m_nModule_Trigger; }
        }
        public long System_Trigger
        {
            set { m_nSystem_Trigger = value; }
            get { return m_nSystem_Trigger; }
        }

        public bool FilterFlag
        {
            get { return m_bFilterFlag; }
            set { m_bFilterFlag = value; }
        }

        public IFilter FilterRef
        {
            set { m_iFilter = value; }
            get { return m_iFilter; }
        }

        public string FilterName
        {
            set { m_sFilterName = value; }
            get { return m_sFilterName; }
        }

        public int Bits
        {
            get{return m_nBits;}
        }

        public DataType GroupType
        {
            get { return m_nType; }
        }

        public ulong AcqDepth
        {
            get { return m_nAcqDepth; }
        }

        public GwInstrument Instrument
        {
            set { m_objGwInstrument = value; }
            get { return m_objGwInstrument; }
        }
        /// <summary>
        /// Module interface of the attached instrument, or null when no instrument is attached.
        /// </summary>
        public IDataSource DataSource
        {
            get
            {
                if( null != m_objGwInstrument )
                    return m_objGwInstrument.ModuleInterface;
                return null;
            }
        }

        public bool ReadOnly
        {
            get
            {
                if (null != Instrument && Instrument.ReadOnly)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// CreateGwData sets these to the full range for the column type, and every successful
        /// GetAcqData call widens them to include the value it read.
        /// </summary>
        public ulong MinValue
        {
            set { m_nMinValue = value; }
            get { return m_nMinValue; }
        }

        public ulong MaxValue
        {
            set { m_nMaxValue = value; }
            get { return m_nMaxValue; }
        }
  
        /// <summary>
        /// Decrements with no lower bound, so unbalanced calls drive the count below zero.
        /// </summary>
        public void Release()
        {
            l_nRefCount--;
        }

        public int RefCount
        {
            get { return l_nRefCount; }
        }

        public String InstrumentName
        {
            get { return m_sInstrumentName; }
            set { m_sInstrumentName = value; }
        }

        /// <summary>
        /// Applies the same test as ReadOnly: an attached instrument that reports read-only.
        /// </summary>
        public bool IsDataSourceFromFile
        {
            get
            {
                if (null != m_objGwInstrument && m_objGwInstrument.ReadOnly)
                {
                    return true;
                }
                return false;
            }
        }

        public String FileName
        {
            get 
            {
                if( null!= m_objGwInstrument )
                    return m_objGwInstrument.FileName;
                return string.Empty;
            }
        }

        /// <summary>
        /// Non-empty only when the instrument is read-only; FileName, by contrast, returns the
        /// instrument's file name in every case where an instrument is attached.
        /// </summary>
        public string FilePathName
        {
            get
            {
                if (null != m_objGwInstrument)
                {
                    if (m_objGwInstrument.ReadOnly)
                        return m_objGwInstrument.FilePath;
                    return string.Empty;
                }
                return string.Empty;
            }
        }
        
        public string GroupName
        {
            get { return m_sGroupName; }
            set { m_sGroupName = value; }
        }

        public GwData()
        {
        }
        /// <summary>
        /// Row count for the column. Only a RowLineNumber column with FilterFlag on returns the
        /// filtered count, which is 0 until CalculateFilteredSamplesCount or FilteredSamplesCount
        /// sets it; every other case returns the full acquisition depth.
        /// </summary>
        public ulong GetDataCount()
        {
            DataType type = m_nType;

            switch (type)
            {
                case DataType.RowLineNumber:
                    {
                        if (FilterFlag)
                        {
                            return GetFilteredSamplesCount();
                        }
                        break;
                    }
            }
            return m_nAcqDepth;
        }
        /// <summary>
        /// Combines one row of DataArray into a big-endian value. n is an offset into the cached
        /// block, not an absolute sample number, and a block must already be loaded. Example: row
        /// bytes 01 02 03 give shifts of 16, 8 and 0, so the result is 0x010203.
        /// </summary>
        public ulong GetAt(long n)
        {
            ulong val = 0;
            
            for (short i=0;i<=DataArray.GetLength(1)-1;i++)
            {
                val |= (ulong)DataArray[n, i] << ((DataArray.GetLength(1)-1) -i) * 8;
            }

            return val;
        }
        /// <summary>
        /// Steps forward one sample or, with a filter attached, to the next shown sample; the
        /// filter is used here even when FilterFlag is off. Example: with depth 10 and no filter,
        /// current 8 gives 9 and OK, while current 9 gives EndOfData.
        /// </summary>
        public CommLib.Enums.ErrorCode GetNextSample( long CurrentSampleNumber, ref long NextSampleNumber)
        {
            // The last sample is AcqDepth-1, so a current sample at or past it has no successor.
            // With AcqDepth 0 the unsigned subtraction wraps before the cast to long and gives -1,
            // so every request returns EndOfData.
            if ((long)(CurrentSampleNumber) >= (long)(m_nAcqDepth - 1))
                return ErrorCode.EndOfData;

            if (m_iFilter != null)
            {
                // The filter returns a negative value when no shown sample exists in the range.
                // That value is passed through and reported as NotFound below.
                NextSampleNumber = m_iFilter.ShownAtOrAfter(CurrentSampleNumber + 1, (long)m_nAcqDepth - 1);
            }
            else
            {
                NextSampleNumber = (long)(CurrentSampleNumber + 1);
            }
            if (NextSampleNumber < 0)
                return ErrorCode.NotFound;

            return ErrorCode.OK;
        }
        /// <summary>
        /// With a filter attached, the search runs backwards from CurrentSampleNumber - 1 to the
        /// nearest shown sample; a negative result from the filter, or a start at sample 0, yields
        /// NotFound.
        /// </summary>
        public CommLib.Enums.ErrorCode GetPreviousSample(long CurrentSampleNumber, ref long PreviousSampleNumber)
        {
            ErrorCode retVal = ErrorCode.OK;
            // Without a filter the previous sample is the one before; sample 0 has none, so the
            // result stays -1 and NotFound is reported.
            PreviousSampleNumber = -1;
            if (m_iFilter != null)
            {
                if (0 != CurrentSampleNumber)
                {
                    PreviousSampleNumber = m_iFilter.ShownAtOrBefore((CurrentSampleNumber - 1), (long)m_nAcqDepth);
                }
                else
                    retVal = ErrorCode.NotFound;
            }
            else if (0 != CurrentSampleNumber)
                PreviousSampleNumber = CurrentSampleNumber - 1;
            if (PreviousSampleNumber < 0)
                retVal = ErrorCode.NotFound;

            return retVal;
        }

        /// <summary>
        /// The value comes from GetAcqData, so a successful read may also load a new block and
        /// widen MinValue and MaxValue.
        /// </summary>
        public CommLib.Enums.ErrorCode GetData( ulong sampleNumber, ref ulong p_ulData)
        {
            CommLib.Enums.ErrorCode e = CommLib.Enums.ErrorCode.OK;
            // The filter check runs only when a filter is attached and filtering is switched on. A
            // sample the filter hides gives NotFound and is never read.
            if ((m_iFilter != null) && m_bFilterFlag == true)
            {
                e = CheckFilteredSampleNumber(sampleNumber);
            }

            if (e == CommLib.Enums.ErrorCode.OK)
                e = GetAcqData((ulong)sampleNumber, ref p_ulData);

            return e;
        }
        /// <summary>
        /// m_nSearchSampleNo is a cursor: the first shown sample at or after it is read and the
        /// cursor moves just past it, ready for the next call. Example: cursor 5 with shown samples
        /// 3 and 7 reads sample 7 and leaves the cursor at 8. When no shown sample remains, the
        /// result is Fail and the cursor stays unchanged. A filter must be attached.
        /// </summary>
        public CommLib.Enums.ErrorCode GetNextFilteredSampleData(ref ulong m_nSearchSampleNo, ref ulong p_ulData)
        {
            CommLib.Enums.ErrorCode e = CommLib.Enums.ErrorCode.OK;
            long lTemp = 0;
            lTemp = m_iFilter.ShownAtOrAfter((long)m_nSearchSampleNo, (long)m_nAcqDepth);

            if (lTemp >= 0)
                e = CommLib.Enums.ErrorCode.OK;
            else
                e = CommLib.Enums.ErrorCode.Fail;

            if (e == CommLib.Enums.ErrorCode.OK)
            {
                m_nSearchSampleNo = (ulong)(lTemp + 1);
                e = GetData((ulong)lTemp, ref p_ulData);
            }

            return e;
        }

        /// <summary>
        /// Works like GetAcqData but fetches a group value as a single record, leaving the block
        /// cache, MinValue and MaxValue untouched. The byte width comes from m_nBytesCnt, which
        /// GetDataBlock sets; until a block has loaded it is 0 and only the first byte is used.
        /// </summary>
        public CommLib.Enums.ErrorCode GetAcqDataForSample(ulong p_ulSampleNumber, out ulong p_ulData)
        {
            CommLib.Enums.ErrorCode e = CommLib.Enums.ErrorCode.OK;
            p_ulData = 0;

            try
            {
                switch (m_nType)
                {
                    case DataType.SampleNumber:
                        p_ulData = p_ulSampleNumber;
                        break;

                    case DataType.RowLineNumber:
                        p_ulData = p_ulSampleNumber;
                        break;

                    case DataType.TimeStampAbsolute:
                        p_ulData = GetAbsoluteTimeStampData(p_ulSampleNumber);
                        break;

                    case DataType.TimeStampPrevious:
                        p_ulData = GetPreviousTimeStampData(p_ulSampleNumber);
                        break;

                    default:
                        {
                            m_tempi = 0;
                            // Requests exactly one record starting at the sample, so the value
                            // sits in row 0 of the returned array.
                            m_abData = (byte[,])m_ra.GetByteRecords((long)p_ulSampleNumber, (int)1);
                            while (m_tempi <= m_nBytesCnt)
                            {
                                p_ulData |= ((ulong)m_abData[0, m_tempi] << (((m_nBytesCnt) - m_tempi) * 8));
                                m_tempi++;
                            }
                        }
                        break;
                }                
            }
            catch (Exception x)
            {
                e = CommLib.Enums.ErrorCode.Fail;
                Trace.WriteLine("Exception - GwData::GetAcqDataForSample " + x.Source + " " + x.Message);
            }
            return e;
        }

        /// <summary>
        /// For group values a hit inside the cached window is read directly. On a miss the window
        /// is moved to start at the requested sample and GetDataBlock refills it, so the value is
        /// then at row 0. Example: with window 0 to 500000, a request for 600000 loads the block
        /// starting at 600000. Because a new window always starts at the missed sample, stepping
        /// backwards one sample at a time loads a new block for each step.
        /// </summary>
        public CommLib.Enums.ErrorCode GetAcqData(ulong p_ulSampleNumber, ref ulong p_ulData)
        {
            CommLib.Enums.ErrorCode e = CommLib.Enums.ErrorCode.OK;
            p_ulData = 0;

            try
            {
                switch (m_nType)
                {
                    case DataType.SampleNumber:
                        p_ulData = p_ulSampleNumber;
                        break;

                    case DataType.RowLineNumber:
                        p_ulData = p_ulSampleNumber;
                        break;

                    case DataType.TimeStampAbsolute:
                        p_ulData = GetAbsoluteTimeStampData(p_ulSampleNumber);
                        break;

                    case DataType.TimeStampPrevious:
                        p_ulData = GetPreviousTimeStampData(p_ulSampleNumber);
                        break;

                    default:
                        {
                            if (p_ulSampleNumber >= m_nStartSample && p_ulSampleNumber < m_nEndSample)
                            {
                                m_tempi = 0;
                                while (m_tempi <= m_nBytesCnt)
                                {
                                    p_ulData |= ((ulong)DataArray[(int)(p_ulSampleNumber - m_nStartSample), (int)m_tempi] << (((m_nBytesCnt) - m_tempi) * 8));
                                    m_tempi++;
                                }
                            }
                            else
                            {
                                m_nStartSample = (ulong)p_ulSampleNumber;
                                e = GetDataBlock();
                                m_tempi = 0;
                                while (m_tempi <= m_nBytesCnt)
                                {
                                    p_ulData |= ((ulong)DataArray[(int)(p_ulSampleNumber - m_nStartSample), (int)m_tempi] << (((m_nBytesCnt) - m_tempi) * 8));
                                    m_tempi++;
                                }
                            }
                        }
                        break;
                }

                // This runs after a read of any column type, so sample and timestamp values widen
                // the range too.
                if (p_ulData < m_nMinValue)
                {
                    MinValue = p_ulData;
                }
                if (p_ulData > m_nMaxValue)
                {
                    MaxValue = p_ulData;
                }

            }
            catch (Exception x)
            {
                e = CommLib.Enums.ErrorCode.Fail;
                Trace.WriteLine("Exception - GwData::GetAcqData " + x.Source + " " + x.Message);
            }
            return e;
        }

        /// <summary>
        /// Loads the block that starts at m_nStartSample, clipped to the records that remain.
        /// Example: depth 1200000, block size 500000 and start 1000000 leave 200000 records, so
        /// 200000 are loaded and m_nEndSample becomes 1200000. When the size or the bound check
        /// fails, no records are requested and DataArray keeps its previous contents.
        /// </summary>
        public CommLib.Enums.ErrorCode GetDataBlock()
        {

            CommLib.Enums.ErrorCode retVal = CommLib.Enums.ErrorCode.OK;
            try
            {
                ulong nBlockSize = m_nBlockSize;

                if (((ulong)m_nAcqDepth - m_nStartSample) < m_nBlockSize)
                {
                    nBlockSize = (ulong)m_nAcqDepth - m_nStartSample;
                }
                if ((nBlockSize > 0) && (nBlockSize + m_nStartSample <= m_nAcqDepth))
                {
                    DataArray = (byte[,])m_ra.GetByteRecords((long)m_nStartSample, (int)nBlockSize);
                }

                m_nBytesCnt = (short)((DataArray.GetLength(1) - 1));

                m_nEndSample = m_nStartSample + nBlockSize;
            }
            catch (Exception x)
            {
                retVal = CommLib.Enums.ErrorCode.Fail;
                System.Diagnostics.Trace.WriteLine(x.Source + " " + x.Message);
            }
            return retVal;
        }

        // -----------------------------------------------------------------------------
        // Initialises this GwData with all the data the graph window needs in order
        // to display the acquired data of "any" column.
        // -----------------------------------------------------------------------------
        public void CreateGwData( string p_strFilePathName, string p_sInst, string p_sGroup, ITlaSystem system, IFilter p_iFilter)
        {
            ILAModule                   m_iLAModule = null;
            IChannelGrouping            m_iChannelGrouping = null;
            ArrayList                   m_arrayGroupType;
            IChannelGroup               m_iChildGroup;
            string[]                    m_astrFormatGroups;

            // Any earlier attachment is overwritten by this call; the block size is raised to
            // 500000 for the cached reads.
            Trace.WriteLine("GwData::CreateGwData");
            Trace.WriteLine("" + p_strFilePathName + "-" + (p_iFilter != null ? p_iFilter.Name : string.Empty) + "-" + p_sInst + "-" + p_sGroup);
            m_nBlockSize = 500000;

            m_objGwComponentManager = GwDataManager.GetGwDataManager().GetGwComponentManager();
            m_objGwInstrument = (GwInstrument) GwInstrumentManager.GetGwInstrumentManager().GetInstrument( p_sInst, p_strFilePathName);

            // Attaching a filter here also subscribes to its change events and turns FilterFlag
            // on, so GetData starts filtering at once.
            m_iFilter = p_iFilter;
            m_bFilteredSampleCountCalculated = false;
            if (null != m_iFilter)
            {
                SubscribeFilterEvents();
                FilterName = m_iFilter.Name;
                FilterFlag = true;
            }

            // The instrument's module interface is used both as ILAModule and as
            // IStandardDataSource to reach the grouping and acquisition objects.
            m_iLAModule = m_objGwInstrument.ModuleInterface as ILAModule;

            //This is the grouping object for the instrument
            m_iChannelGrouping = ( ( IStandardDataSource )m_iLAModule).GetChannelGroupingObject();
            m_iAcquisitionData = ((IStandardDataSource)m_iLAModule).GetAcquisitionDataObject();

            // Each early return below leaves m_ra, the depth and the column type as they were, so
            // the column stays unconfigured.
            if (null == m_iAcquisitionData)
                return;

            if (!((IValidity)m_iAcquisitionData).IsValid)
                return;

            m_ra = m_iAcquisitionData.CreateRecordAccessObject();
            if (null == m_ra)
                return;
            m_nAcqDepth = (ulong)m_ra.NumberOfRecords(DataSetValue.Main);

            // The column kind is chosen from the prefix of the group name; any name that matches
            // none of the four prefixes is looked up as a channel group. With a depth of 0, depth
            // minus one wraps to ulong.MaxValue.
            if( p_sGroup.StartsWith("Sample Number") )
            {
                m_nType = DataType.SampleNumber;
                m_nBits = 0;
                MinValue = 0ul;
                MaxValue = m_nAcqDepth-1;
            } 
            else if (p_sGroup.StartsWith("Row Number"))
            {
                m_nType = DataType.RowLineNumber;
                m_nBits = 0;
                MinValue = 0ul;
                MaxValue = m_nAcqDepth - 1;
            }
            else if (p_sGroup.StartsWith("Timestamp - Absolute"))
            {
                m_nType = DataType.TimeStampAbsolute;
                m_nBits = 40;
                m_objCurDataSet = m_ra.DataSet;
                m_objAcquisitionSummary = m_iAcquisitionData.TimebaseSummary(m_objCurDataSet);
                MinValue = 0ul;
                // For 40 bits this gives 2^40 - 1 = 1099511627775.
                MaxValue = (ulong)Math.Pow(2, m_nBits) - 1;
            }
            else if (p_sGroup.StartsWith("Timestamp - Previous"))
            {
                m_nType = DataType.TimeStampPrevious;
                m_nBits = 40;
                MinValue = 0ul;
                MaxValue = (ulong)Math.Pow(2, m_nBits) - 1;
            }
            else
            {
                m_nType = DataType.GroupValue;
                // Finds the channel group whose name equals p_sGroup by CompareTo and takes its
                // bit width; if the width is still 0 after the search, the method returns before
                // formatting.
                m_arrayGroupType = (m_iChannelGrouping).Groups;
                for (int i = 0; i < m_arrayGroupType.Count; i++)
                {
                    m_iChildGroup = (IChannelGroup)m_arrayGroupType[i];
                    if (m_iChildGroup.Name.CompareTo(p_sGroup) == 0)
                    {
                        m_nBits = m_iChildGroup.NumberOfBits;
                        break;
                    }
                }

                if (m_nBits == 0)
                {
                    return;
                }

                m_sGroup = p_sGroup;
                m_astrFormatGroups = new string[1] { p_sGroup };
                // The record access object is formatted with this group alone, so the byte records
                // fetched later hold only this group's value.
                m_ra.FormatLogical(m_astrFormatGroups);
                m_ra.StringSeparator = ":";
                // A group acquisition smaller than the block size is fetched as one block of
                // exactly the depth.
                if (m_nAcqDepth <= m_nBlockSize)
                {
                    m_nBlockSize = m_nAcqDepth;
                }
                MinValue = 0ul;
                MaxValue = (ulong)Math.Pow(2, m_nBits) - 1;
            }
        }

        public void AddRef()
        {
            l_nRefCount++;
        }

        // Returns the absolute timestamp of the given sample
        public ulong GetAbsoluteTimeStampData(ulong p_nSampleNumber)
        {
            try
            {
                if (((IValidity)m_iAcquisitionData).IsValid)
                {
                    return ((ulong)m_iAcquisitionData.GetTimestamp((long)p_nSampleNumber, m_objCurDataSet));
                }
            }
            catch
            {
                Trace.WriteLine("Exception - GwData::GetAbsoluteTimeStampData for " + p_nSampleNumber);
            }
            
            return 0;
        }

        // Returns the timestamp difference to the previous sample
        public ulong GetPreviousTimeStampData(ulong p_nSampleNumber)
        {
            decimal nValue = (decimal) 0;
            try
            {
                if( p_nSampleNumber > 0)
                {
                    decimal CurValue = (decimal) m_iAcquisitionData.GetTimestamp(Convert.ToInt64(p_nSampleNumber), m_objCurDataSet);
                    decimal PrevValue = (decimal) m_iAcquisitionData.GetTimestamp(Convert.ToInt64(p_nSampleNumber - 1), m_objCurDataSet);
                    nValue = CurValue - PrevValue;
                }
            }
            catch
            {
                Trace.WriteLine("Exception - GwData::GetPreviousTimeStampData for " + p_nSampleNumber);
            }
            return (ulong) nValue;
        }

        /// <summary>
        /// OK only when the first shown sample at or after the requested one is that sample itself.
        /// Example: with shown samples 3 and 7, sample 5 maps to 7 and yields NotFound. Without a
        /// filter lTemp stays 0, so only sample 0 passes.
        /// </summary>
        public CommLib.Enums.ErrorCode CheckFilteredSampleNumber(ulong p_nSampleNumber)
        {
            CommLib.Enums.ErrorCode e = CommLib.Enums.ErrorCode.OK;
            try
            {
                long lTemp = 0;

                if (m_iFilter != null)
                {
                    lTemp = m_iFilter.ShownAtOrAfter((long)p_nSampleNumber, (long)m_nAcqDepth);
                }

                if (lTemp != (long)p_nSampleNumber)
                {
                    e = CommLib.Enums.ErrorCode.NotFound;
                    return e;
                }
            }
            catch (Exception x)
            {
                e = CommLib.Enums.ErrorCode.Fail;
                Trace.WriteLine(x.Source + " " + x.Message);
            }

            return e;
        }

        public bool IsFilteredSampleCountCalculated
        {
            set { m_bFilteredSampleCountCalculated = value; }
            get { return m_bFilteredSampleCountCalculated; }
        }
        public ulong GetFilteredSamplesCount()
        {
            return m_nFilteredSamplesCount;
        }

        public ulong FilteredSamplesCount
        {
            set { m_nFilteredSamplesCount = value; }
            get { return m_nFilteredSamplesCount; }
        }
        /// <summary>
        /// Passes straight through to the filter, so a filter must be attached.
        /// </summary>
        public long ShownFilteredSampleAtOrAfter(long p_lFromSample, long p_lMaxSamples)
        {
            return m_iFilter.ShownAtOrAfter(p_lFromSample, p_lMaxSamples);
        }

        /// <summary>
        /// Without a filter the count is the full depth. Example with filter, depth 10 and shown
        /// samples 0, 4 and 9: the loop steps 0 to 4 and 4 to 9 for a count of 2, stops because 9
        /// is the last sample, then adds 1 because sample 0 is shown, giving 3. With shown samples
        /// 4 and 6 the steps reach 4, 6 and -1 for 3, the -1 step is removed, and 0 is not shown,
        /// giving 2.
        /// </summary>
        public void CalculateFilteredSamplesCount()
        {
            m_nFilteredSamplesCount = 0;
            long nPrevSample = 0;

            if (m_iFilter == null)
            {
                m_nFilteredSamplesCount = m_nAcqDepth;
                return;
            }

            // The loop counts each step from one shown sample to the next, starting after sample
            // 0. A step that returns -1 is counted too, and is removed below; when the last
            // sample is shown the loop ends on it without such a step.
            while (-1 != nPrevSample && nPrevSample + 1 < (long)(m_nAcqDepth))
            {
                nPrevSample = m_iFilter.ShownAtOrAfter(nPrevSample + 1, (long)m_nAcqDepth);
                m_nFilteredSamplesCount++;
            }

            // The last encountered is not a sample - it's the end
            if (-1 == nPrevSample)
                m_nFilteredSamplesCount--;

            // check if the first One has been encountered
            nPrevSample = m_iFilter.ShownAtOrAfter(0, (long)m_nAcqDepth);
            if (0 == nPrevSample)
            {
                m_nFilteredSamplesCount++;
            }
        }

        /// <summary>
        /// Maps a zero-based row number to the sample shown in that row by walking the shown
        /// samples from the start. Example: with depth 10, shown samples 4, 6 and 9 and row 1, the
        /// first step finds 4 and the loop finds 6, which is returned. Without a filter the row
        /// number is the sample number.
        /// </summary>
        public CommLib.Enums.ErrorCode GetFilteredSample(ulong p_nRowNo, ref ulong p_nSampleNo)
        {
            CommLib.Enums.ErrorCode e = CommLib.Enums.ErrorCode.OK;
            ulong rowCounter = 0;
            long prevSample = 0;
            p_nSampleNo = 0;

            if (m_iFilter != null)
            {
                prevSample = m_iFilter.ShownAtOrAfter(prevSample, (long)m_nAcqDepth);
                if (rowCounter <= p_nRowNo && -1 != prevSample)
                {
                    ++rowCounter;
                    while (rowCounter <= p_nRowNo && -1 != prevSample && prevSample < (long)(m_nAcqDepth) - 1)
                    {
                        prevSample = m_iFilter.ShownAtOrAfter(prevSample + 1, (long)m_nAcqDepth);
                        ++rowCounter;
                    }
                }

                if (-1 == prevSample)
                {
                    e = CommLib.Enums.ErrorCode.NotFound;
                }
                // On NotFound this stores (ulong)-1, which is ulong.MaxValue.
                p_nSampleNo = (ulong)prevSample;
            }
            else
            {
                p_nSampleNo = p_nRowNo;
            }

            return e;
        }

        /// <summary>
        /// The inverse of GetFilteredSample: counts the shown samples that lie strictly before
        /// p_nSampleNo. Example: with shown samples 4, 6 and 9, sample 9 gives row 2 and sample 6
        /// gives row 1. The result is always OK.
        /// </summary>
        public CommLib.Enums.ErrorCode GetFilteredSampleNo(ulong p_nSampleNo, ref ulong p_nRowNo)
        {
            CommLib.Enums.ErrorCode e = CommLib.Enums.ErrorCode.OK;
            long prevSample = 0;
            p_nRowNo = 0;

            if (m_iFilter != null)
            {
                prevSample = m_iFilter.ShownAtOrAfter(prevSample, (long)m_nAcqDepth);
                if (prevSample < (long)p_nSampleNo && -1 != prevSample)
                {
                    p_nRowNo++;

                    while (prevSample < (long)p_nSampleNo && -1 != prevSample && prevSample < (long)(m_nAcqDepth) - 1)
                    {
                        prevSample = m_iFilter.ShownAtOrAfter(prevSample + 1, (long)m_nAcqDepth);
                        if (prevSample < (long)p_nSampleNo && -1 != prevSample)
                        {
                            p_nRowNo++;
                        }
                    }
                }
            }
            else
            {
                p_nRowNo = (ulong)p_nSampleNo;
            }

            return e;
        }

        /// <summary>
        /// Hands the instrument and filter to the component manager, which updates the filtered
        /// data.
        /// </summary>
        private void ProcessData(GwInstrument p_objGwInstrument, IFilter p_objFilter)
        {
            m_objGwComponentManager.UpdateFilterData(p_objGwInstrument, p_objFilter);
        }

        /// <summary>
        /// The local variable hides the field, so the event's filter is forwarded without replacing
        /// m_iFilter. Read-only instruments are skipped.
        /// </summary>
        private void FilterDefinitionChanged(object sender, ObjectEventArgs e)
        {
            IFilter m_iFilter = ((IFilter)(e.Source));

            bool m_bRO = (bool)m_objGwInstrument.ReadOnly;
            if (!m_bRO)
                ProcessData(m_objGwInstrument, m_iFilter);
        }

        /// <summary>
        /// Same path as a definition change: the event's filter is forwarded unless the instrument
        /// is read-only.
        /// </summary>
        private void FilterDecsriptionChanged(object sender, ObjectEventArgs e)
        {
            IFilter iFilter = (IFilter)(e.Source);
            bool m_bRO = (bool)m_objGwInstrument.ReadOnly;
            if (!m_bRO)
                ProcessData(m_objGwInstrument, iFilter);
        }

        /// <summary>
        /// By the time this handler runs, the filter's Name already holds the new name. The
        /// component manager is told the stored name and the new name before m_sFilterName is
        /// overwritten, so this order must be kept. The field m_iFilter is looked up again from the
        /// instrument under the new name.
        /// </summary>
        public void FilterNameChanged(object sender, ObjectEventArgs e)
        {
            IFilter iFilter = (IFilter)(e.Source);
            string strOldFilterName = iFilter.Name;

            bool bRO = (bool)m_objGwInstrument.ReadOnly;

            m_iFilter = m_objGwInstrument.GetFilterObject(strOldFilterName);

            m_objGwComponentManager.UpdateFilterNames(m_sFilterName, iFilter.Name);
            m_sFilterName = iFilter.Name;
            if (!bRO)
                ProcessData(m_objGwInstrument, iFilter);
        }


        /// <summary>
        /// Only group-value columns are checked: the group with the same GroupName, compared
        /// ordinally, must have at least one channel. A group that is not found, or any other
        /// column type, counts as available.
        /// </summary>
        public bool IsChannelAvailable()
        {
            if (DataType.GroupValue == GroupType)
            {
                ArrayList m_arrayGroups = m_objGwInstrument.GetGroupList();
                for (int jj = 0; jj < m_arrayGroups.Count; jj++)
                {
                    CmChannelGroup m_objCmChannelGroup = (CmChannelGroup)m_arrayGroups[jj];

                    if (0 == string.CompareOrdinal(GroupName, m_objCmChannelGroup.GroupName))
                    {
                        if (m_objCmChannelGroup.GetChannelCount() > 0)
                            return true;
                        return false;
                    }
                }
                m_arrayGroups = null;
            }
            return true;
        }

        // -----------------------------------------------------------------------------
        // This function checks for following conditions in order for
        // an element to appear in the display control tree:
        //  1. Check if "instrument data" is "valid"
        //  2. Check if "acquisition data" is "valid"
        //  3. Check if "number of samples" in the acqusition are != 0
        // -----------------------------------------------------------------------------

        public bool IsAcqDataValid()
        {
            long nSamples = 0;
            if (m_objGwInstrument != null)
            {
                if (m_objGwInstrument.IsDataValid())
                {
                    IAcquisitionData iAcqData = m_objGwInstrument.GetAcquisitionDataInterface();
                    IRecordAccess iRecordAccess = iAcqData.CreateRecordAccessObject();
                    DataSetValue eDataSetValue = iRecordAccess.DataSet;

                    nSamples = iRecordAccess.NumberOfRecords(eDataSetValue);

                    if (0 == nSamples)
                        return false;
                }
            }

            if (m_objGwInstrument != null)
            {
                if (m_objGwInstrument.IsDataValid())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Called from CreateGwData when a filter is attached; the flag keeps handlers from being
        /// added twice.
        /// </summary>
        public void SubscribeFilterEvents()
        {
            if (m_iFilter != null && !m_bFilterEventsSubscribed)
            {
                m_iFilter.DefinitionChanged += new ObjectEventHandler(FilterDefinitionChanged);
                m_iFilter.DescriptionChanged += new ObjectEventHandler(FilterDecsriptionChanged);
                m_iFilter.NameChanged += new ObjectEventHandler(FilterNameChanged);

                m_bFilterEventsSubscribed = true;
            }
        }
        /// <summary>
        /// Removing a newly created delegate works because delegate equality compares target and
        /// method.
        /// </summary>
        public void UnsubscribeFilterEvents()
        {
            if (m_iFilter != null)
            {
                m_iFilter.DefinitionChanged -= new ObjectEventHandler(FilterDefinitionChanged);
                m_iFilter.DescriptionChanged -= new ObjectEventHandler(FilterDecsriptionChanged);
                m_iFilter.NameChanged -= new ObjectEventHandler(FilterNameChanged);
            }
        }

        /// <summary>
        /// Resets the filter and module fields and drops the instrument and component manager, but
        /// keeps the depth, column type, record access object and block cache. It does not
        /// unsubscribe from filter events, which is why Dispose unsubscribes first, while m_iFilter
        /// still refers to the filter.
        /// </summary>
        public void ClearAll()
        {
            m_iFilter = null;
            m_sFilterName = "";
            m_bFilterFlag = false;
            m_nModule_Begin = 0;
            m_nModule_End = 0;
            m_nModule_Trigger = 0;
            m_nSystem_Trigger = 0;
            m_nModule_Begin_SampleNumber = 0;
            m_nModule_End_SampleNumber = 0;
            m_nModule_Trigger_SampleNumber = 0;
            m_nSystem_Trigger_SampleNumber = 0;
            m_nFilteredSamplesCount = 0;
            m_bFilteredSampleCountCalculated = false;
            m_objGwComponentManager = null;
            m_objGwInstrument = null;
        }

        public void Dispose()
        {
            UnsubscribeFilterEvents();
            ClearAll();
        }

        /// <summary>
        /// With start and end both 0 no sample falls in the window, so the next group read in
        /// GetAcqData loads a fresh block. The block size returns to 100000 rather than the value
        /// set by CreateGwData.
        /// </summary>
        public void ClearTempDataBuffer()
        {
                DataArray = null;
                m_nStartSample = 0x0;
                m_nEndSample = 0x0;
                m_nBlockSize = 100000;
                m_nBytesCnt = 0;
        }

        /// <summary>
        /// Also drops the block cache so later reads load fresh blocks. It does not unsubscribe
        /// from the filter's events, and it returns 0 in every case.
        /// </summary>
        public long ResetFilter()
        {
            ClearTempDataBuffer();
            FilterRef = null;
            FilterName = "";
            FilterFlag = false;
            return 0;
        }
    }
}
