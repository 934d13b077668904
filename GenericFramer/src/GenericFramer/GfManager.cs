using System;
using System.Collections;
using Framer.Utils;
using FramerInterface;
using GenericFramer.Constants;
using GenericFramer.Model;
using ProtocolWindow.Utils;

namespace GenericFramer
{
	/// <summary>
	/// The generic framer: cuts the acquired samples into packets by the conditions of a bus
	/// definition (GfBusDefnMgr). Each sample row holds the bytes of the bus groups, in the order
	/// of GetGroupNames with the sizes given to SetGroupSizes, followed by one gap byte (non-zero
	/// where a gap in acquisition precedes the sample).
	/// A packet starts where Start of Packet is met (or, without that condition, at the first
	/// valid sample after the last packet), takes the Data group of every sample where Data Valid
	/// is met (every sample without that condition), and ends where End of Packet is met or when it
	/// reaches PacketLength bytes. A new start ends the open packet; Abort Condition drops it, and
	/// so does a gap unless framing across gaps is on. With a Port Address value only the samples
	/// whose Port Address group matches it are framed; with a Port Address Condition the address is
	/// taken only at the samples where that condition is met.
	/// </summary>
	[FramerInstantiation(true)]
	public class GfManager : IFramerInterface
	{
		#region Data members
		private GfBusDefnMgr m_objBusDefnMgr = null;
		private GfPacketMgr m_objPacketMgr = null;
		private FramerPacketInfo m_objPacketInfo = null;
		private byte[,] m_abData = null;
		private ArrayList m_anGroupSizes = null;
		private ArrayList m_aPacketList = null;
		private ArrayList m_aSampleList = null;
		private bool m_bFrameAcrossGaps = false;
		private bool m_bPortSelected = true;
		private volatile bool m_bAbort = false;
		private string m_sBusName = null;
		#endregion

		public GfManager()
		{
		}

		#region IFramerInterface
		public long PacketCount(ref int p_nPacketCount)
		{
			p_nPacketCount = (m_aPacketList == null) ? 0 : m_aPacketList.Count;
			return 1;
		}

		public long GetGroupNames(ref string[] p_sGroupNames)
		{
			if (m_objBusDefnMgr == null)
			{
				p_sGroupNames = null;
				return 0;
			}
			m_objBusDefnMgr.GetGroupNames(ref p_sGroupNames);
			return (p_sGroupNames == null) ? 0 : 1;
		}

		public long GetGroupSize(ref ArrayList p_aGroupSizes)
		{
			if (m_anGroupSizes == null)
			{
				return 0;
			}
			p_aGroupSizes = new ArrayList(m_anGroupSizes);
			return 1;
		}

		public long SetGroupSizes(ref ArrayList p_aGroupSizes)
		{
			if (m_objBusDefnMgr == null)
			{
				return 0;
			}
			m_anGroupSizes = new ArrayList(p_aGroupSizes);
			m_objBusDefnMgr.SetGroupSizes(ref p_aGroupSizes);
			return 1;
		}

		public long GetData(ref byte[,] p_Data)
		{
			m_abData = p_Data;
			return 1;
		}

		/// <summary>
		/// Reads the bus definition named; 1 when it was read.
		/// </summary>
		public long SetBusName(ref string p_sBusName)
		{
			m_sBusName = p_sBusName;
			m_objBusDefnMgr = new GfBusDefnMgr();
			return (m_objBusDefnMgr.Initialize(p_sBusName) == 0) ? 1 : 0;
		}

		/// <summary>
		/// The generic framer has no options beyond its bus definition.
		/// </summary>
		public long GetFramerOptions(ref string p_sFramerOptionsSet)
		{
			p_sFramerOptionsSet = "";
			return 1;
		}

		public long SetFramerOptions(ref string p_sFramerOptions, ref string p_sFramerErrorMessage)
		{
			p_sFramerErrorMessage = "";
			return 1;
		}

		/// <summary>
		/// The generic framer can frame across gaps: it keeps the setting it is given.
		/// </summary>
		public long GetFramerAcrossGaps(ref bool p_bEnableAcrossGaps)
		{
			m_bFrameAcrossGaps = p_bEnableAcrossGaps;
			return 1;
		}

		public void AbortFraming(bool p_bAbort)
		{
			m_bAbort = p_bAbort;
		}

		public long GetCurrentPacketList(ref ArrayList p_aPacketList)
		{
			p_aPacketList = m_aPacketList;
			return 1;
		}

		public long GetCurrentSampleList(ref ArrayList p_aSampleList)
		{
			p_aSampleList = m_aSampleList;
			return 1;
		}

		/// <summary>
		/// Frames the data given to GetData. The lists are filled as the packets end, a packet
		/// before its sample, so that a reader of GetCurrentSampleList finds each packet listed.
		/// </summary>
		public long StartFraming(ref ArrayList p_aPacketList, ref ArrayList p_aSampleList)
		{
			m_aPacketList = (p_aPacketList == null) ? new ArrayList() : p_aPacketList;
			m_aSampleList = (p_aSampleList == null) ? new ArrayList() : p_aSampleList;
			p_aPacketList = m_aPacketList;
			p_aSampleList = m_aSampleList;
			if (m_abData == null || m_objBusDefnMgr == null || m_objBusDefnMgr.DataGroup.NoOfBytes == 0)
			{
				return 0;
			}

			m_objPacketMgr = new GfPacketMgr();
			m_objPacketInfo = null;
			m_bPortSelected = true;
			ResetPrevGroupValues();
			int nRows = m_abData.GetLength(0);
			int nGapColumn = m_abData.GetLength(1) - 1;
			for (int nRow = 0; nRow < nRows && !m_bAbort; nRow++)
			{
				// A gap before this sample breaks the open packet unless framing across gaps is on.
				if (nGapColumn >= 0 && m_abData[nRow, nGapColumn] != 0 && !m_bFrameAcrossGaps)
				{
					m_objPacketInfo = null;
				}
				ProcessSample(nRow);
			}
			m_bAbort = false;
			return 1;
		}

		public void Dispose()
		{
			m_abData = null;
			m_objPacketMgr = null;
			m_objPacketInfo = null;
		}
		#endregion

		#region Framing
		private void ResetPrevGroupValues()
		{
			GfBusDefinition[] aobjFields = { m_objBusDefnMgr.SOPCondn, m_objBusDefnMgr.DataValidCondn, m_objBusDefnMgr.EOPCondn,
											   m_objBusDefnMgr.AbortCondn, m_objBusDefnMgr.PortAddr, m_objBusDefnMgr.PortAddrCondn };
			foreach (GfBusDefinition objField in aobjFields)
			{
				if (objField.PrevGroupValue != null)
				{
					objField.PrevGroupValue = null;
				}
			}
		}

		private void ProcessSample(int p_nRow)
		{
			// The changes conditions are evaluated on every sample, so each compares with the
			// sample just before it.
			bool bStart = IsMet(m_objBusDefnMgr.SOPCondn, p_nRow);
			bool bValid = !m_objBusDefnMgr.DataValidCondn.Used || IsMet(m_objBusDefnMgr.DataValidCondn, p_nRow);
			bool bEnd = IsMet(m_objBusDefnMgr.EOPCondn, p_nRow);
			bool bAbort = IsMet(m_objBusDefnMgr.AbortCondn, p_nRow);
			bool bPortCondn = !m_objBusDefnMgr.PortAddrCondn.Used || IsMet(m_objBusDefnMgr.PortAddrCondn, p_nRow);

			if (m_objBusDefnMgr.PortAddr.Used && m_objBusDefnMgr.PortAddr.Value != null && bPortCondn)
			{
				m_bPortSelected = IsEqual(m_objBusDefnMgr.PortAddr, p_nRow);
			}
			if (!m_bPortSelected)
			{
				return;
			}
			if (bAbort)
			{
				m_objPacketInfo = null;
				return;
			}
			if (bStart)
			{
				EndPacket();
				BeginPacket(p_nRow);
			}
			else if (m_objPacketInfo == null && !m_objBusDefnMgr.SOPCondn.Used && bValid)
			{
				BeginPacket(p_nRow);
			}
			if (m_objPacketInfo == null)
			{
				return;
			}
			if (bValid)
			{
				byte[] abBytes = GetGroupBytes(m_objBusDefnMgr.DataGroup, p_nRow);
				m_objPacketMgr.AddBytesToCurrPacket(ref abBytes);
				m_objPacketInfo.Packet.AddRange(abBytes);
				m_objPacketInfo.PacketStartedAtLeastOnceFlag = true;
			}
			if (bEnd || (m_objBusDefnMgr.PacketLengthUsed && m_objPacketInfo.Packet.Count >= m_objBusDefnMgr.PacketLength))
			{
				EndPacket();
			}
		}

		private void BeginPacket(int p_nRow)
		{
			byte[] abNone = new byte[0];
			m_objPacketMgr.StartPacket(ref abNone);
			m_objPacketInfo = new FramerPacketInfo();
			m_objPacketInfo.SampleNumber = p_nRow;
			m_objPacketInfo.PacketIndex = m_aPacketList.Count;
		}

		/// <summary>
		/// Closes the open packet into the lists; a packet that took no data is dropped.
		/// </summary>
		private void EndPacket()
		{
			if (m_objPacketInfo == null)
			{
				return;
			}
			if (m_objPacketInfo.PacketStartedAtLeastOnceFlag)
			{
				byte[] abPacket = (byte[])m_objPacketInfo.Packet.ToArray(typeof(byte));
				m_objPacketMgr.EndPacket(ref abPacket);
				PwPacket objPacket = new PwPacket();
				objPacket.InitializePacket(ref abPacket, (ulong)abPacket.Length);
				m_aPacketList.Add(objPacket);
				m_aSampleList.Add(m_objPacketInfo.SampleNumber);
			}
			m_objPacketInfo = null;
		}

		private byte[] GetGroupBytes(GfBusDefinition p_objField, int p_nRow)
		{
			byte[] abBytes = new byte[p_objField.NoOfBytes];
			for (int i = 0; i < abBytes.Length; i++)
			{
				abBytes[i] = m_abData[p_nRow, p_objField.Offset + i];
			}
			return abBytes;
		}

		/// <summary>
		/// An Equal condition is met where the group's bytes under the mask equal the value (both
		/// aligned on the least significant byte); a Changes condition where the group's bytes
		/// differ from those of the sample before. An unused condition is never met.
		/// </summary>
		private bool IsMet(GfBusDefinition p_objField, int p_nRow)
		{
			if (!p_objField.Used || p_objField.NoOfBytes == 0)
			{
				return false;
			}
			if (p_objField.Operation == OperationType.Changes)
			{
				byte[] abBytes = GetGroupBytes(p_objField, p_nRow);
				bool bChanged = false;
				if (p_objField.PrevGroupValue != null)
				{
					for (int i = 0; i < abBytes.Length; i++)
					{
						bChanged |= abBytes[i] != p_objField.PrevGroupValue[i];
					}
				}
				p_objField.PrevGroupValue = abBytes;
				return bChanged;
			}
			return IsEqual(p_objField, p_nRow);
		}

		private bool IsEqual(GfBusDefinition p_objField, int p_nRow)
		{
			if (p_objField.Value == null || p_objField.Mask == null)
			{
				return false;
			}
			byte[] abBytes = GetGroupBytes(p_objField, p_nRow);
			int nValueLength = p_objField.Value.Length;
			for (int i = 0; i < Math.Max(abBytes.Length, nValueLength); i++)
			{
				int nByte = abBytes.Length - 1 - i;
				int nValue = nValueLength - 1 - i;
				byte bData = (nByte >= 0) ? abBytes[nByte] : (byte)0;
				byte bValue = (nValue >= 0) ? p_objField.Value[nValue] : (byte)0;
				byte bMask = (nValue >= 0) ? p_objField.Mask[nValue] : (byte)0;
				if ((bData & bMask) != (bValue & bMask))
				{
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
