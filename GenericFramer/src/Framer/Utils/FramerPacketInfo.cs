using System;
using System.Collections;

namespace Framer.Utils
{
	/// <summary>
	/// Contains information about each packet.
	/// </summary>
	public class FramerPacketInfo
	{
		/// <summary>
		/// Gets or sets the sample number at which the current packet started.
		/// </summary>
		public Int64 SampleNumber
		{
			get
			{
				return m_nSampleNumber;
			}
			set
			{
				m_nSampleNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets the data of the current packet.
		/// </summary>
		public ArrayList Packet
		{
			get
			{
				return m_aPacket;
			}
			set
			{
				m_aPacket = value;
			}
		}
		/// <summary>
		/// Gets or sets the index of the current packet.
		/// </summary>
		
		public Int64 PacketIndex
		{
			get
			{
				return m_nPacketIndex;
			}
			set
			{
				m_nPacketIndex = value;
			}
		}

		/// <summary>
		/// This flag stores whether the packet condition was met at least once 
		/// since the start of the packet (start-of-packet to end-of-packet) 
		/// or (packet-condition-was-met to end-of-packet)
		/// </summary>
		public bool PacketStartedAtLeastOnceFlag
		{
			get
			{
				return m_bPacketStartedAtLeastOnceFlag;
			}
			set
			{
				m_bPacketStartedAtLeastOnceFlag = value;
			}
		}

		/// <summary>
		/// -1 marks a packet whose start sample has not been recorded yet, so callers can tell an
		/// unset instance from one that started at sample 0.
		/// </summary>
		private Int64 m_nSampleNumber = -1;
		/// <summary>
		/// Starts as an empty list rather than null, so a new instance can be appended to without a
		/// null check.
		/// </summary>
		private ArrayList m_aPacket = new ArrayList();
		/// <summary>
		/// -1 means no index has been assigned yet; valid indexes are expected to be 0 or greater.
		/// </summary>
		private Int64 m_nPacketIndex = -1;
		private bool m_bPacketStartedAtLeastOnceFlag = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public FramerPacketInfo()
		{
		}
	}

}
