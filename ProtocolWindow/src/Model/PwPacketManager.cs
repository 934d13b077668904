/*
 * Keeps the framed packets, their sample positions and display timestamps, and serves them by row
 * to the display, with an optional filtered view. FilterPackets offers each packet to the decode
 * manager's matcher and builds a filtered packet list plus each match's full-list index.
 * GetTimeStampOption then processes the matching samples, picks a timestamp reference, fetches
 * that reference's list and writes one timestamp string into each visible packet. Readers such as
 * GetFilteredPacket, SearchNextPacket and GetPacketNo use the filtered list when it is non-null
 * and the full PacketList otherwise. Initialize must run first, because most methods read the data
 * manager, data and decode manager that it wires in.
 */
#region WIRESHARK_INTEGRATION: BEGIN

using System;
using System.Collections;
using GenericFramer;
using CommLib.Utils;
using ProtocolWindow.Utils;
using ProtocolWindow.Forms;
using ProtocolWindow.Dialogs;

namespace ProtocolWindow.Model
{
    /// <summary>
    /// Holds the packet lists and filter state for one protocol window. Initialize attaches it to
    /// its data and decode managers and registers it as the data manager's PacketManager.
    /// </summary>
    public class PwPacketManager
    {
        /// <summary>
        /// What PwDecodeManager.IsErrorPacket gives for a packet.
        /// </summary>
        public enum ERROR_PACKET { GOOD = 0, BAD = 1 };

        #region Variables

        private PwPacket m_objPwPacket = null;
        /// <summary>
        /// Decode manager supplied by Initialize; it matches packets against the configured filter
        /// for FilterPackets and for both searches.
        /// </summary>
        public PwDecodeManager m_objPwDecodeManager = null;
        private long m_nLayerCount = 0;
        /// <summary>
        /// Absolute per-packet times copied by SaveTimestampInfo from the data's absolute list;
        /// null until then or after Dispose.
        /// </summary>
        private ulong[] m_abTimeStamp = null;
        /// <summary>
        /// Sample positions copied by SaveTimestampInfo alongside the timestamps.
        /// </summary>
        private ulong[] m_abSampleArray = null;
        /// <summary>
        /// Shared data manager; it counts packets, runs framing, owns timers and supplies the
        /// timestamp lists this class fetches.
        /// </summary>
        public PwDataManager m_objPwDataManager = null;
        /// <summary>
        /// Data object taken from the data manager in Initialize; it must be set before
        /// GetSampleList, SaveTimestampInfo or BeginDataProcessing runs.
        /// </summary>
        private PwData m_objPwData = null;
        private PwFramer m_objPwFramer = null;
        private string m_strStackFileName = null;
        /// <summary>
        /// When true, the next FillUpTimeStampInfo writes the raw list values instead of formatted
        /// times, then resets it to false.
        /// </summary>
        private bool m_bTimeStampOption = false;
        /// <summary>
        /// The framing thread started by CreateNewThread; AbortNewThread aborts it and sets it back
        /// to null.
        /// </summary>
        public System.Threading.Thread NewThread = null;
        private PwInstrumentManager m_objPwInstrumentManager = null;
        private PwInstrument m_objPwInstrument = null;
        /// <summary>
        /// Created unsignaled by each Initialize call.
        /// </summary>
        public System.Threading.ManualResetEvent m_objManualStopEvent = null;
        /// <summary>
        /// Selects the repetitive path in BeginDataProcessing and keeps StartThreads from starting
        /// a thread.
        /// </summary>
        private bool m_bRepetitiveFlag = false;
        /// <summary>
        /// Whether the last FilterPackets call applied the filter; CheckForFilter reads it on each
        /// later timestamp fill.
        /// </summary>
        private bool m_bFilter = false;
        private PwMainWindowForm m_objPwMainWindowForm = null;
        /// <summary>
        /// Framed PwPacket objects; a packet's index here is its packet number.
        /// </summary>
        private System.Collections.ArrayList m_aPacketList = null;
        /// <summary>
        /// Sample positions of the packets; GetPacketCount reports 0 while it is null.
        /// </summary>
        private System.Collections.ArrayList m_aSampleList = null;
        /// <summary>
        /// Timestamp values for the visible packets, set by GetDifferentTimeStamps,
        /// SetPreferredTimeStamp or LoadTimeStampInfo.
        /// </summary>
        private System.Collections.ArrayList m_aTimestampList = null;
        /// <summary>
        /// Visible packets. Null means the full PacketList is shown; FilterPackets builds it, and
        /// CheckForFilter drops it again when no filter is on.
        /// </summary>
        private System.Collections.ArrayList m_aFilteredPacketDataList = null;
        /// <summary>
        /// For each entry of the filtered list, its index in PacketList, e.g. [3, 7, 9] when
        /// packets 3, 7 and 9 matched; filled only while filtering.
        /// </summary>
        private System.Collections.ArrayList m_aFilteredIndices = null;
        /// <summary>
        /// Samples of the filtered packets picked out by GetSampleList; GetCursorTimeStamp counts
        /// packets from it when it is set.
        /// </summary>
        private System.Collections.ArrayList m_aFilteredSampleList = null;
        /// <summary>
        /// Copied into the data manager by BeginDataProcessing before framing starts.
        /// </summary>
        private bool m_bUseGenericFramer = false;

        #endregion Variables

        #region Public methods and properties...

        public PwPacketManager()
        {
        }

        public String StackFile
        {
            get { return m_strStackFileName; }
            set { m_strStackFileName = value; }
        }

        public long GetLayerCount()
        {
            return m_nLayerCount;
        }

        /// <summary>
        /// Calculate number of packets
        /// </summary>
        public ulong GetPacketCount()
        {
            // Counting is left to the data manager, but only once a SampleList exists; without it,
            // or before Initialize, the count is 0.
            if (m_aSampleList != null)
            {
                if (m_objPwDataManager != null)
                {
                    return m_objPwDataManager.CheckForListCount();
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the array built by the last SaveTimestampInfo, or null before that call or after
        /// Dispose.
        /// </summary>
        public ulong[] GetTimeStampArray()
        {
            return m_abTimeStamp;
        }

        public ulong[] GetSampleArray()
        {
            return m_abSampleArray;
        }

        /// <summary>
        /// Calculate absolute time stamp info
        /// </summary>
        private void CallAbsoluteTimeStampOption(ref int p_nCount)
        {
            // Starts null, so with no timestamp list each packet written gets a null timestamp.
            string sPacketTimeStamp = null;
            // p_nCount must not exceed the timestamp list or the target packet list; an
            // out-of-range index throws, FillUpTimeStampInfo swallows it, and later packets are
            // left untouched.
            for (int nIndex = 0; nIndex < p_nCount; nIndex++)
            {
                if (m_aTimestampList != null)
                {
                    // Absolute mode shows each value as its plain ToString text, with no unit or
                    // scaling.
                    sPacketTimeStamp = m_aTimestampList[nIndex].ToString();
                }

                // Writes go to the filtered packets when a filtered view exists, so timestamp i
                // belongs to visible row i.
                if (m_aFilteredPacketDataList != null)
                {
                    ((PwPacket)m_aFilteredPacketDataList[nIndex]).m_sTimeStamp =
                        sPacketTimeStamp;
                }
                else
                {
                    ((PwPacket)m_aPacketList[nIndex]).m_sTimeStamp = sPacketTimeStamp;
                }
            }
        }

        /// <summary>
        /// Check for filter configurations.
        /// </summary>
        private int CheckForFilter(ref int p_nCount)
        {
            // While filtering, the loop count follows the timestamp list: a data manager count of
            // 100 and a 12-entry timestamp list give 12.
            if (m_bFilter)
            {
                ArrayList p_objStraighTimeStampList = TimeStampList;
                if (p_objStraighTimeStampList != null)
                {
                    int P_nCount = p_objStraighTimeStampList.Count;
                    if (p_nCount != P_nCount)
                    {
                        p_nCount = P_nCount;
                    }
                }
            }
            else
            {
                // Without a filter the filtered view is dropped, so timestamps are written
                // straight into PacketList and readers fall back to it.
                if (m_aFilteredPacketDataList != null)
                {
                    m_aFilteredPacketDataList.Clear();
                }
                m_aFilteredPacketDataList = null;
            }

            return p_nCount;
        }

        /// <summary>
        /// Formats each value relative to the chosen reference: zero stays as the raw text plus ps,
        /// and anything else goes through HelperFunctions.ConvertToDisplayString.
        /// </summary>
        private void CallPrevTimeStampOption(ref int p_nCount)
        {
            string sPacketTimeStamp = null;
            for (int nIndex = 0; nIndex < p_nCount; nIndex++)
            {
                if (m_aTimestampList != null)
                {
                    string sTimeStampList = m_aTimestampList[nIndex].ToString();
                    if (Convert.ToDecimal(m_aTimestampList[nIndex]) == 0)
                    {
                        sPacketTimeStamp = sTimeStampList + " ps";
                    }
                    else
                    {
                        sPacketTimeStamp = HelperFunctions.ConvertToDisplayString(
                            Convert.ToDecimal(m_aTimestampList[nIndex])).ToString();
                        // Appends "s" to the converted text, so that for example "12.000 u" becomes "12.000 us".
                        sPacketTimeStamp = sPacketTimeStamp + "s";
                    }
                }

                if (m_aFilteredPacketDataList != null)
                {
                    ((PwPacket)m_aFilteredPacketDataList[nIndex]).m_sTimeStamp =
                        sPacketTimeStamp;
                }
                else
                {
                    ((PwPacket)m_aPacketList[nIndex]).m_sTimeStamp = sPacketTimeStamp;
                }
            }
        }

        /// <summary>
        /// Calculate time stamp info for the filtered packets...
        /// </summary>
        public void FillUpTimeStampInfo()
        {
            // Any exception, such as an index past a list's end, ends the fill silently; packets
            // already written keep their new timestamps.
            try
            {
                int nCount = 0;
                // The starting count comes from the data manager, and it is 0 if neither list or
                // the data manager is set.
                if (m_aPacketList != null || m_aSampleList != null)
                {
                    if (m_objPwDataManager != null)
                    {
                        nCount = Convert.ToInt32(m_objPwDataManager.CheckForListCount());
                    }
                }

                // CheckForFilter may replace the count with the timestamp list's length, and it
                // may drop the filtered view here.
                int P_nCount = CheckForFilter(ref nCount);

                // The GetDifferentTimeStamps branch that ran last set m_bTimeStampOption; absolute
                // mode applies to this one fill only.
                if (!m_bTimeStampOption)
                {
                    CallPrevTimeStampOption(ref P_nCount);
                }
                else if (m_bTimeStampOption)
                {
                    m_bTimeStampOption = false;
                    CallAbsoluteTimeStampOption(ref P_nCount);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Retrieve the packets and time stamp info for data inspector
        /// </summary>
        public void GetPacket(ulong p_nPacketIndex, out byte[] p_nPacket,
                        ref ulong p_nPacketLength, ref string p_sTimeStamp)
        {
            PwPacket objPwPacket = null;
            p_nPacket = null;
            // With no packet list, the out array is null and the ref outputs keep the caller's
            // values.
            if (m_aPacketList == null)
            {
                return;
            }

            // An out-of-range index also returns a null packet, with length and timestamp
            // untouched.
            if (p_nPacketIndex >= 0 && p_nPacketIndex < (ulong)m_aPacketList.Count)
            {
                objPwPacket = (PwPacket)m_aPacketList[(int)p_nPacketIndex];
                if (objPwPacket == null)
                {
                    return;
                }

                // Length, timestamp and bytes all come from the one stored PwPacket.
                p_nPacketLength = objPwPacket.PacketLength;
                p_sTimeStamp = objPwPacket.TimeStamp;
                p_nPacket = new byte[objPwPacket.PacketLength];
                p_nPacket = objPwPacket.Packet;
            }
        }

        /// <summary>
        /// Delete the object.
        /// </summary>
        private void DeletePacketList()
        {
            byte[] abPacket = null;
            if (m_aPacketList != null)
            {
                for (int nIndex = 0; nIndex < m_aPacketList.Count; nIndex++)
                {
                    int nIndexOf = m_aPacketList.IndexOf(nIndex);
                    nIndexOf.Equals(abPacket);
                    if (abPacket != null)
                    {
                        DeletePacket(abPacket);
                    }
                }
                // The list is emptied and dropped; a new PacketList must be assigned before
                // packets can be read again.
                m_aPacketList.Clear();
            }
            m_aPacketList = null;
        }

        /// <summary>
        /// Removes at most one packet, the first whose m_abPacket is the same array instance as
        /// p_nPacket, because == on arrays compares references.
        /// </summary>
        private void DeletePacket(byte[] p_nPacket)
        {
            m_objPwPacket = null;
            PwPacket objPwPacket = null;

            for (int nIndex = 0; nIndex < m_aPacketList.Count; nIndex++)
            {
                objPwPacket = (PwPacket)m_aPacketList[nIndex];
                if (objPwPacket.m_abPacket == p_nPacket)
                {
                    m_aPacketList.Remove(objPwPacket);
                    break;
                }
            }
        }

        /// <summary>
        /// Row count for the display: the filtered list's size while one exists, otherwise the full
        /// packet count from the data manager.
        /// </summary>
        public ulong GetFilteredPacketsCount()
        {
            if (m_aFilteredPacketDataList != null)
            {
                return Convert.ToUInt64(m_aFilteredPacketDataList.Count);
            }
            else
            {
                return GetPacketCount();
            }
        }

        /// <summary>
        /// Returns null for an index at or past the end instead of throwing.
        /// </summary>
        private PwPacket CallFilteredPacketList(ulong p_nPacketIndex)
        {
            if (p_nPacketIndex >= 0 && p_nPacketIndex <
                (ulong)m_aFilteredPacketDataList.Count)
            {
                return (PwPacket)m_aFilteredPacketDataList[Convert.ToInt32(p_nPacketIndex)];
            }
            return null;
        }

        private PwPacket CallUnFilteredPacketList(ulong p_nPacketIndex)
        {
            // The index must fall inside both SampleList and PacketList, so the shorter list
            // bounds the rows; SampleList must be set.
            if (p_nPacketIndex >= 0 && p_nPacketIndex < Convert.ToUInt64(m_aSampleList.Count) &&
                    Convert.ToInt32(p_nPacketIndex) < m_aPacketList.Count)
            {
                return (PwPacket)m_aPacketList[Convert.ToInt32(p_nPacketIndex)];
            }
            return null;
        }

        /// <summary>
        /// Gives the same outputs as GetPacket, but the index is a visible row, read from the
        /// filtered list when one exists.
        /// </summary>
        public void GetFilteredPacket(ulong p_nPacketIndex, out byte[] p_nPacket,
                        ref ulong p_nPacketLength, ref string p_sTimeStamp)
        {
            PwPacket objPwPacket = null;
            p_nPacket = null;
            if (m_aFilteredPacketDataList != null)
            {
                objPwPacket = CallFilteredPacketList(p_nPacketIndex);
            }
            else if (m_aFilteredPacketDataList == null && m_aPacketList != null)
            {
                objPwPacket = CallUnFilteredPacketList(p_nPacketIndex);
            }

            // Neither list set, or index out of range: the packet is null and the other outputs
            // are unchanged.
            if (objPwPacket == null)
            {
                return;
            }

            p_nPacketLength = objPwPacket.PacketLength;
            p_sTimeStamp = objPwPacket.TimeStamp;
            p_nPacket = new byte[objPwPacket.PacketLength];
            p_nPacket = objPwPacket.Packet;
        }

        /// <summary>
        /// retrieve the sample list inorder to calculate the time stamp info .
        /// </summary>
        private void GetSampleList()
        {
            // Built fresh on each call when filtering, so SampleList itself is not modified.
            ArrayList aSampleList = new ArrayList();
            ulong ulValue = 0;
            int nValue = 0;

            // The filtered sample list is rebuilt from scratch, or left null when no filter
            // indices exist.
            ClearFilteredSampleList();

            if (m_aFilteredIndices != null)
            {
                m_aFilteredSampleList = new ArrayList();
                for (int nIndex = 0; nIndex < m_aFilteredIndices.Count; nIndex++)
                {
                    // Each filtered index picks its packet's sample, e.g. indices [2, 5] with
                    // SampleList [10, 20, 30, 40, 50, 60] give [30, 60].
                    nValue = Convert.ToInt32(m_aFilteredIndices[nIndex]);
                    ulValue = Convert.ToUInt64(m_aSampleList[nValue]);
                    aSampleList.Add(ulValue);
                    m_aFilteredSampleList.Add(ulValue);
                }
            }
            else
            {
                aSampleList = SampleList;
            }
            // Timestamp processing receives only the samples of visible packets. Without a filter
            // this is the shared SampleList itself, not a copy.
            // Under a data filter the framed positions count within the filter's samples.
            if (m_objPwData.FilterFlag)
            {
                aSampleList = m_objPwDataManager.CreateFilterSampleList(aSampleList);
            }
            m_objPwData.ProcessTimeStampInfo(ref aSampleList);
        }

        /// <summary>
        /// Also reports the packet's number in the full list: filtered indices [3, 7, 9] and row 1
        /// give p_nFilterIndex 7. Without filter indices, or past their end, the row itself is
        /// returned.
        /// </summary>
        public void GetFilteredPacketWithPacketNumber(ulong p_nPacketIndex, out byte[] p_nPacket,
            ref ulong p_nPacketLength, ref string p_sTimeStamp, ref ulong p_nFilterIndex)
        {
            GetFilteredPacket(p_nPacketIndex, out p_nPacket, ref p_nPacketLength, ref p_sTimeStamp);

            if (m_aFilteredIndices != null && m_aFilteredIndices.Count != 0)
            {
                if (p_nPacketIndex < Convert.ToUInt64(m_aFilteredIndices.Count))
                {
                    p_nFilterIndex = Convert.ToUInt64(m_aFilteredIndices[Convert.ToInt32(p_nPacketIndex)]);
                    return;
                }
            }
            p_nFilterIndex = p_nPacketIndex;
        }

        public long ConfigureFilter(string p_sConfigString)
        {
            // Passes the filter text to the decode manager and returns its result unchanged.
            return m_objPwDecodeManager.ConfigureFilter(p_sConfigString);
        }

        /// <summary>
        /// Rebuilds the visible view from scratch: each framed packet is offered to
        /// CheckFilterApplied, then the timestamps of the result are recomputed.
        /// </summary>
        public void FilterPackets(bool p_bFilter)
        {
            // Must be set before GetTimeStampOption, because CheckForFilter reads it. It stays set for
            // the later time stamp refills, until the next call.
            m_bFilter = p_bFilter;
            ulong nIndex = 0;
            ulong nPacketLength = 0;
            string sTimeStamp = null;
            byte[] p_nPacket = null;
            ulong p_Count = 0;
            // Loops over the data manager's count; an index past PacketList yields a null packet
            // from GetPacket.
            p_Count = GetPacketCount();
            p_nPacket = new byte[p_Count];

            // Both previous views are dropped first, so repeated calls never append to an old
            // result.
            ClearFilteredDataList();
            ClearFilteredIndicesList();

            m_aFilteredPacketDataList = new ArrayList();
            m_aFilteredIndices = new ArrayList();

            for (nIndex = 0; nIndex < p_Count; nIndex++)
            {
                GetPacket(nIndex, out p_nPacket, ref nPacketLength, ref sTimeStamp);
                CheckFilterApplied(p_bFilter, nIndex, ref p_nPacket);
            }

            // Runs after the loop, because GetSampleList reads the filtered indices just built.
            GetTimeStampOption(p_bFilter);
        }

        /// <summary>
        /// With the filter on, only packets that the decode manager reports as matching are kept,
        /// each with its PacketList index. With it off, each packet is kept and no indices are
        /// recorded.
        /// </summary>
        private void CheckFilterApplied(bool p_bFilter, ulong p_nPacketIndex, ref byte[] p_abPacket)
        {
            // Reset for each packet, so a packet counts as matching only if CheckPacketMatching
            // sets it.
            bool p_bMatching = false;
            if (p_bFilter)
            {
                m_objPwDecodeManager.CheckPacketMatching(ref p_abPacket, ref p_bMatching);
                if (p_bMatching && p_nPacketIndex >= 0)
                {
                    m_aFilteredPacketDataList.Add((PwPacket)m_aPacketList[Convert.ToInt32(p_nPacketIndex)]);
                    m_aFilteredIndices.Add(Convert.ToInt32(p_nPacketIndex));
                }
            }
            else if (!p_bFilter && p_nPacketIndex >= 0)
            {
                m_aFilteredPacketDataList.Add((PwPacket)m_aPacketList[Convert.ToInt32(p_nPacketIndex)]);
            }
        }

        /// <summary>
        /// Order matters: samples are processed first, then the reference picks a timestamp list,
        /// and that branch sets m_bTimeStampOption, which FillUpTimeStampInfo then reads.
        /// </summary>
        private void GetTimeStampOption(bool p_bFilter)
        {
            // Unfiltered runs drop the index list so that GetSampleList uses the whole SampleList.
            if (!p_bFilter)
            {
                ClearFilteredIndicesList();
            }

            GetSampleList();
            int nReference = GetTimeStampReference();
            GetDifferentTimeStamps(nReference);
            FillUpTimeStampInfo();
        }

        /// <summary>
        /// Reads the reference from the properties dialog's column page; with no main window or no
        /// dialog it defaults to 1, the previous-packet reference.
        /// </summary>
        public int GetTimeStampReference()
        {
            int nTimeStampReference = 1;
            PwMainWindowForm objPwMainWindowForm = m_objPwDataManager.MainWindow;
            if (objPwMainWindowForm != null)
            {
                if (objPwMainWindowForm.m_objPwPropertiesDlg != null)
                {
                    nTimeStampReference = objPwMainWindowForm.m_objPwPropertiesDlg.m_objColumnPage.m_nTimeStampReference;
                }
            }

            return nTimeStampReference;
        }

        /// <summary>
        /// Retrieve time stamp details based on the reference...
        /// </summary>
        public void GetDifferentTimeStamps(int p_nReference)
        {
            ArrayList p_aTimestampList = null;

            if (p_nReference == 0)
            {
                //Absolute time stamp...
                p_aTimestampList = GetAbsoluteTimeStamp();
            }
            else if (p_nReference == 1)
            {
                //previous timestamp...
                p_aTimestampList = GetPreviousTimeStamp();
            }
            else if (p_nReference == 2)
            {
                //System Trigger time stamp...
                p_aTimestampList = GetSystemTriggerTimeStamp();
            }
            else if (p_nReference == 3 || p_nReference == 4)
            {
                //Marker Cursor-A and Cursor-B/Px Marker time stamp...
                p_aTimestampList = GetCursorTimeStamp(ref p_nReference);
            }
            else if (p_nReference == 5)
            {
                // Reference 5 uses the same previous-packet list as reference 1.
                p_aTimestampList = GetPreviousTimeStamp();
            }

            // An unknown reference, or a null list from the source, keeps the current
            // TimeStampList; an unknown reference also leaves m_bTimeStampOption as it was.
            if (p_aTimestampList != null)
            {
                TimeStampList = p_aTimestampList;
            }
        }

        /// <summary>
        /// The only reference that sets m_bTimeStampOption, so its values are shown unformatted.
        /// </summary>
        private ArrayList GetAbsoluteTimeStamp()
        {
            m_bTimeStampOption = true;
            return m_objPwDataManager.GetAbsTimestampList();
        }

        private ArrayList GetPreviousTimeStamp()
        {
            m_bTimeStampOption = false;
            return m_objPwDataManager.GetPrevTimestampList();
        }

        private ArrayList GetSystemTriggerTimeStamp()
        {
            m_bTimeStampOption = false;
            PwData objPwData = m_objPwDataManager.Data;
            return objPwData.GetTriggerTimeStampList();
        }

        /// <summary>
        /// Sets the main window's packet count to the visible samples before refreshing its marks,
        /// using the filtered samples when they exist. It then turns the chosen cursor into a
        /// packet index and asks the data for times relative to that packet.
        /// </summary>
        private ArrayList GetCursorTimeStamp(ref int p_nReference)
        {
            m_bTimeStampOption = false;
            PwMainWindowForm objPwMainWindow = m_objPwDataManager.MainWindow;

            if (m_aFilteredSampleList != null)
            {
                objPwMainWindow.m_nPacketCnt = Convert.ToUInt64(m_aFilteredSampleList.Count);
            }
            else
            {
                objPwMainWindow.m_nPacketCnt = Convert.ToUInt64(SampleList.Count);
            }
            objPwMainWindow.UpdatePermanentMarks();
            // Reference 3 is cursor 1, reference 4 cursor 2.
            int nCursorId = (p_nReference == 3) ? objPwMainWindow.m_objPwMarkManager.Cursor1 : objPwMainWindow.m_objPwMarkManager.Cursor2;
            ulong nPacketIndex = objPwMainWindow.GetPacketIndexByCursor(ref nCursorId);

            PwData objPwData = m_objPwDataManager.Data;
            return objPwData.GetCurTimeStampList(Convert.ToInt64(nPacketIndex));
        }

        /// <summary>
        /// Searches visible rows after p_ulStartIndex, so start 4 with 10 rows checks rows 5 to 9.
        /// On the first match it stores the row and returns 0; otherwise it returns -1 and leaves
        /// p_ulMatchingIndex unchanged.
        /// </summary>
        public long SearchNextPacket(ulong p_ulStartIndex, ref ulong p_ulMatchingIndex)
        {
            long lResult = -1;
            ulong ulIndex = 0;
            ulong nPacketLength = 0;
            ulong nCount = 0;
            string sTimeStamp = null;
            byte[] nPacket = null;
            bool bMatching = false;

            nCount = GetFilteredPacketsCount();

            ulIndex = p_ulStartIndex + 1;

            for (; ulIndex < nCount; ulIndex++)
            {
                GetFilteredPacket(ulIndex, out nPacket, ref nPacketLength, ref sTimeStamp);
                m_objPwDecodeManager.CheckPacketMatching(ref nPacket, ref bMatching);
                if (bMatching == true)
                {
                    p_ulMatchingIndex = ulIndex;
                    lResult = 0;
                    break;
                }
            }
            return lResult;
        }

        /// <summary>
        /// Mirrors SearchNextPacket but checks rows p_ulStartIndex-1 down to 0, with the same
        /// return values.
        /// </summary>
        public long SearchPrevPacket(ulong p_ulStartIndex, ref ulong p_ulMatchingIndex)
        {
            long lResult = -1;
            ulong ulIndex = 0;
            ulong nPacketLength = 0;
            string sTimeStamp = null;
            byte[] nPacket = null;
            bool bMatching = false;

            GetFilteredPacketsCount();

            // Nothing comes before row 0.
            if (p_ulStartIndex <= 0)
            {
                return lResult;
            }

            ulIndex = p_ulStartIndex - 1;

            // Runs down to row 0 inclusive: the unsigned index wraps past 0 to MaxValue.
            for (; ulIndex != ulong.MaxValue; ulIndex--)
            {
                GetFilteredPacket(ulIndex, out nPacket, ref nPacketLength, ref sTimeStamp);
                m_objPwDecodeManager.CheckPacketMatching(ref nPacket, ref bMatching);
                if (bMatching == true)
                {
                    p_ulMatchingIndex = ulIndex;
                    lResult = 0;
                    break;
                }
            }
            return lResult;
        }

        /// <summary>
        /// With filtered indices [3, 7, 9], row 2 maps to 9, while row 3 is out of range and gives
        /// ulong.MaxValue.
        /// </summary>
        public ulong GetPacketNo(ulong p_nIndex)
        {
            ulong nPacketIndex = 0;
            nPacketIndex = ulong.MaxValue;

            // ulong.MaxValue signals an out-of-range index.
            if (m_aFilteredPacketDataList == null)
            {
                // Unfiltered, the row is the packet number; PacketList must be set.
                if (p_nIndex < (ulong)m_aPacketList.Count)
                {
                    nPacketIndex = p_nIndex;
                }
            }
            else
            {
                if (p_nIndex < (ulong)m_aFilteredPacketDataList.Count)
                {
                    // A filtered position is mapped back to the packet's number in the full list.
                    nPacketIndex = (m_aFilteredIndices != null && p_nIndex < (ulong)m_aFilteredIndices.Count)
                        ? Convert.ToUInt64(m_aFilteredIndices[(int)p_nIndex]) : p_nIndex;
                }
            }
            return nPacketIndex;
        }
        #endregion Public methods and properties...

        /// <summary>
        /// Setting null switches the readers back to PacketList.
        /// </summary>
        public ArrayList FilteredPacketList
        {
            get
            {
                return m_aFilteredPacketDataList;
            }
            set
            {
                m_aFilteredPacketDataList = value;
            }
        }

        /// <summary>
        /// Installs a supplied timestamp list and refills the packets from it; p_bTimeSTampOption
        /// true shows raw values for that one fill.
        /// </summary>
        public void SetPreferredTimeStamp(ArrayList p_sTimeStampList, bool p_bTimeSTampOption)
        {
            m_bTimeStampOption = p_bTimeSTampOption;
          
            // A null list with packets present still refills, which writes null timestamps.
            if (m_aPacketList != null || p_sTimeStampList != null)
            {
                TimeStampList = p_sTimeStampList;
                FillUpTimeStampInfo();
            }
            else
            {
                ClearPacketDataList();
            }
        }

        public void ClearPacketDataList()
        {
            if (m_aPacketList != null)
            {
                m_aPacketList.Clear();
                m_aPacketList = null;
            }
        }

        /// <summary>
        /// Copies the data's absolute times and sample list into the ulong arrays that
        /// GetTimeStampArray and GetSampleArray return; nothing changes while the shown list is
        /// missing or empty, or the absolute list is missing.
        /// </summary>
        public void SaveTimestampInfo()
        {
            if (m_aTimestampList != null)
            {
                // The absolute times (ps) are saved: the shown list can hold formatted or negative
                // times, which no ulong holds.
                if (m_aTimestampList.Count != 0 && m_objPwData.m_aAbsList != null)
                {
                    // The array is sized by the data's absolute list, not by the shown timestamp
                    // list.
                    int nPacketCount = m_objPwData.m_aAbsList.Count;
                    ClearTimeStamp();
                    m_abTimeStamp = new ulong[nPacketCount];

                    for (int nIndex = 0; nIndex < nPacketCount; nIndex++)
                    {
                        m_abTimeStamp[nIndex] = Convert.ToUInt64(m_objPwData.m_aAbsList[nIndex]);
                    }

                    // The sample array is replaced only when the data has a sample list; otherwise
                    // the previous one stays.
                    ArrayList p_SampleList = m_objPwData.m_aSampleList;
                    if (p_SampleList != null)
                    {
                        int nCount = p_SampleList.Count;

                        ClearSampleArray();
                        m_abSampleArray = new ulong[nCount];
                        for (int nIndex = 0; nIndex < nCount; nIndex++)
                        {
                            m_abSampleArray[nIndex] = Convert.ToUInt64(p_SampleList[nIndex]);
                        }
                    }
                }
            }
        }

        private void ClearTimeStamp()
        {
            if (m_abTimeStamp != null)
            {
                m_abTimeStamp = null;
            }
        }

        private void ClearSampleArray()
        {
            if (m_abSampleArray != null)
            {
                m_abSampleArray = null;
            }
        }

        /// <summary>
        /// Reverses SaveTimestampInfo: the arrays become the timestamp list and SampleList, and the
        /// data reprocesses its timestamps from them. Both arrays and the data manager must be
        /// non-null.
        /// </summary>
        public void LoadTimeStampInfo(ref ulong[] p_aTimeArray, ref ulong[] p_aSampleArray)
        {
            // Values are appended, so an existing timestamp list keeps its old entries ahead of
            // the loaded ones.
            if (m_aTimestampList == null)
            {
                m_aTimestampList = new ArrayList();
            }
            for (int nIndex = 0; nIndex < p_aTimeArray.Length; nIndex++)
            {
                m_aTimestampList.Add(p_aTimeArray[nIndex]);
            }

            ArrayList aSampleList = new ArrayList();
            for (int nIndex = 0; nIndex < p_aSampleArray.Length; nIndex++)
            {
                aSampleList.Add(p_aSampleArray[nIndex]);
            }

            SampleList = aSampleList;
            if (m_objPwData != null)
            {
                ArrayList objData = new ArrayList();
                // The data and this class share the same sample list instance.
                m_objPwData.SampleList = aSampleList;
                for (int nIndex = 0; nIndex < aSampleList.Count; nIndex++)
                {
                    // Samples are narrowed to int here; Convert.ToInt32 throws OverflowException
                    // for a value above int.MaxValue.
                    objData.Add(Convert.ToInt32(aSampleList[nIndex]));
                }
                m_objPwData.ValidateRecordAccess();
                m_objPwData.ProcessTimeStampInfo(ref objData);
            }
            // Hands the loaded sample list and the current packet list to the data manager.
            m_objPwDataManager.GetLoadedLists(m_aSampleList, m_aPacketList);
        }

        public ArrayList FilteredIndices
        {
            get
            {
                return m_aFilteredIndices;
            }
        }


        /// <summary>
        /// To start a thread if not repetative
        /// </summary>
        public void StartThreads()
        {
            // Repetitive mode starts no thread here; BeginDataProcessing covers it through
            // ProcessRepetitive. Any exception is ignored.
            try
            {
                if (!IsRepetitive)
                {
                    // The result and completion flag are reset before the thread starts, so values
                    // from an earlier run are not read as this run's.
                    m_objPwDataManager.m_nResult = -1;
                    m_objPwDataManager.m_bRunCompleteFlag = false;
                    CreateNewThread();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Process to create a new thread and start
        /// </summary>
        private void CreateNewThread()
        {
            // The thread runs the data manager's DoFramerProcessing; as a background thread it
            // does not keep the process alive at exit.
            System.Threading.ThreadStart NewThreadObj = new System.Threading.ThreadStart(m_objPwDataManager.DoFramerProcessing);
            NewThread = new System.Threading.Thread(NewThreadObj);
            NewThread.IsBackground = true;
            NewThread.Name = "Data thread";
            NewThread.Start();
        }

        /// <summary>
        /// Dispose all threads and stop processing
        /// </summary>
        public void DisposeThreads()
        {
            new System.Threading.ManualResetEvent(false);
            // Timers are disposed before the framing thread is aborted.
            DisposeOtherObjects();
            AbortNewThread();
        }

        /// <summary>
        /// To initialize the objects
        /// </summary>
        /// <param name="p_objPwDataManager"></param>
        /// <param name="p_objPwDecodemanager"></param>
        public void Initialize(ref PwDataManager p_objPwDataManager, ref PwDecodeManager p_objPwDecodemanager)
        {
            // Any previous packet list is dropped before the new managers are attached.
            DeletePacketList();
            m_objPwDecodeManager = p_objPwDecodemanager;
            m_objPwDataManager = p_objPwDataManager;

            if (m_objPwDataManager != null)
            {
                m_objPwMainWindowForm = m_objPwDataManager.MainWindow;
            }
            // Registers this instance with the data manager; m_objPwDataManager must be non-null
            // here.
            m_objPwDataManager.PacketManager = this;
            m_objPwFramer = m_objPwDataManager.Framer;
            m_objPwData = m_objPwDataManager.Data;

            m_objManualStopEvent = new System.Threading.ManualResetEvent(false);
            m_objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
        }

        /// <summary>
        /// To dispose objects at the end of the operation.
        /// </summary>
        public void Dispose()
        {
            // Only the saved arrays are released; lists, threads and timers are left as they are.
            m_abTimeStamp = null;
            m_abSampleArray = null;
        }

        /// <summary>
        /// Process repetitive packets
        /// </summary>
        private void ProcessRepetitive()
        {
            // Runs the repetitive framing directly on the calling thread, and only when the data
            // manager's RepeatFraming is false.
            m_objPwDataManager.m_nResult = -1;
            bool isProcessRepetitive = m_objPwDataManager.RepeatFraming;
            if (!isProcessRepetitive)
            {
                m_objPwDataManager.DoFramerProcessingForRepetitive();
            }
        }

        /// <summary>
        /// To start data processing
        /// </summary>
        public void BeginDataProcessing()
        {
            // Nothing happens without a framer. Otherwise record access is validated first, and
            // processing then needs valid data, a framer present, data to process and record
            // access.
            if (m_objPwFramer != null)
            {
                m_objPwFramer.FramerCalled = false;
                bool bRecordAccess = m_objPwData.ValidateRecordAccess();
                if (m_objPwDataManager.DataValid && m_objPwFramer.FramerPresent &&
                        !m_objPwDataManager.NoData)
                {
                    if (bRecordAccess)
                    {
                        // The framer choice and a new progress dialog bound to this manager are
                        // set up before processing starts.
                        m_objPwDataManager.UseGenericFramer = this.UseGenericFramer;
                        m_objPwDataManager.m_objProgressDlg = new PwProgressDlg();
                        m_objPwDataManager.m_objProgressDlg.Initialize(this);
                        if (m_objPwMainWindowForm != null)
                        {
                            m_objPwDataManager.m_objProgressDlg.Text = m_objPwMainWindowForm.Text +
                                ": Display Update In Progress";
                        }

                        m_objPwInstrument = m_objPwData.GetCurInstrument();

                        if (m_objPwInstrument != null)
                        {
                            m_objPwDataManager.m_objProgressDlg.ChannelName.Text = "Processing " +
                                m_objPwInstrument.InstrumentName + " data:";
                        }

                        m_objPwDataManager.m_objProgressDlg.ProgressValue = 0;
                        if (m_objPwDataManager != null)
                        {
                            m_objPwDataManager.InitializeTimer();
                        }
                        // Non-repetitive runs hand over to the main window's dialog call;
                        // repetitive runs frame immediately.
                        if (!IsRepetitive)
                        {
                            if (m_objPwMainWindowForm != null)
                            {
                                Protocol objPlugInRef = m_objPwMainWindowForm.PlugInRef;
                                m_objPwMainWindowForm.CallShowDlgFromForm();
                            }
                        }
                        else if (IsRepetitive)
                        {
                            //Process repliacted packets..
                            ProcessRepetitive();
                        }
                    }
                }
            }
        }

        private void AbortNewThread()
        {
            // Aborts the framing thread if it is still running and then forgets it, so a later
            // call does nothing.
            if (NewThread != null)
            {
                if (NewThread.IsAlive)
                {
                    NewThread.Abort();
                }
                NewThread = null;
            }
        }

        /// <summary>
        /// To stop packet processing and thread process
        /// </summary>
        /// <param name="p_objProtocol"></param>
        public void AbortProgressDlgThread(ProtocolWindow.Forms.Protocol p_objProtocol)
        {
            // Aborts the thread first, then disposes timers; all exceptions are caught here,
            // thread aborts included.
            try
            {
                AbortNewThread();
                DisposeOtherObjects();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch
            {
            }
        }


        /// <summary>
        /// To stop packet processing and thread process for Unit Test
        /// </summary>
        /// <param name="p_objProtocol"></param>
        public void AbortProgressDlgThreadTest(ProtocolWindow.Forms.Protocol p_objProtocol)
        {
            try
            {
                // Unlike AbortProgressDlgThread, this asks the given protocol to stop its own
                // process thread and leaves NewThread alone.
                if (p_objProtocol != null)
                {
                    p_objProtocol.AbortProcessThread();
                }
                DisposeOtherObjects();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch
            {
            }
        }

        private void DisposeOtherObjects()
        {
            // Each owner's timer is disposed only if that owner is set; an exception skips the
            // remaining owners and is ignored.
            try
            {
                if (m_objPwDataManager != null)
                {
                    m_objPwDataManager.DisposeTimerInDataManager();
                }

                if (m_objPwMainWindowForm != null)
                {
                    m_objPwMainWindowForm.DisposeTimer();
                }

                if (m_objPwInstrumentManager != null)
                {
                    m_objPwInstrumentManager.DisposeFilterTimer();
                }
            }
            catch
            {
            }
        }

        public bool IsRepetitive
        {
            get
            {
                return m_bRepetitiveFlag;
            }
            set
            {
                m_bRepetitiveFlag = value;
            }
        }

        /// <summary>
        /// BeginDataProcessing copies this into the data manager.
        /// </summary>
        public bool UseGenericFramer
        {
            get { return m_bUseGenericFramer; }
            set { m_bUseGenericFramer = value; }
        }

        public ArrayList PacketList
        {
            get
            {
                return m_aPacketList;
            }
            set
            {
                m_aPacketList = value;
            }
        }

        public ArrayList SampleList
        {
            get
            {
                return m_aSampleList;
            }
            set
            {
                m_aSampleList = value;
            }
        }

        public ArrayList TimeStampList
        {
            get
            {
                return m_aTimestampList;
            }
            set
            {
                m_aTimestampList = value;
            }
        }

        /// <summary>
        /// Clear-then-null helper: null marks the list as not in use, which the readers check.
        /// </summary>
        private void ClearFilteredIndicesList()
        {
            if (m_aFilteredIndices != null)
            {
                m_aFilteredIndices.Clear();
                m_aFilteredIndices = null;
            }
        }

        private void ClearFilteredSampleList()
        {
            if (m_aFilteredSampleList != null)
            {
                m_aFilteredSampleList.Clear();
                m_aFilteredSampleList = null;
            }
        }

        private void ClearFilteredDataList()
        {
            if (m_aFilteredPacketDataList != null)
            {
                m_aFilteredPacketDataList.Clear();
                m_aFilteredPacketDataList = null;
            }
        }
    }
}
#endregion WIRESHARK_INTEGRATION: END
