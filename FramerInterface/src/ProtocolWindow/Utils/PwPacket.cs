using System;
using System.Runtime.InteropServices;


namespace ProtocolWindow.Utils
{
	/// <summary>
	/// Holds a packet of bus data.
	/// </summary>
	public class PwPacket
    {
		public byte[] Packet
		{
			get
			{
				return m_abPacket;
			}
		}

		public ulong PacketLength
		{
			get
			{
				return m_nPacketLength;
			}
		}

		public string TimeStamp
		{
			get
			{
				return m_sTimeStamp;
			}
		}

		public byte[] m_abPacket                                  = null;
		public ulong  m_nPacketLength                             = ulong.MinValue;
		public string m_sTimeStamp                                = null;

		private byte[] m_abTempData                               = null;
        private byte[] m_abBusData                                = null;

		public PwPacket()
		{
		}

		public void Initialize()
		{
		}

		/// <summary>
		/// Copies only when the length is above zero; with zero the existing buffer is kept and
		/// p_abPacket is not read. Only as many bytes as fit in both buffers are copied.
		/// </summary>
		public void InitializePacket(ref byte[] p_abPacket, ulong p_nPacketLength)
		{
            if (p_nPacketLength > ulong.MinValue)
            {
			    m_abPacket = new byte[p_nPacketLength];
			    Array.Copy(p_abPacket, m_abPacket, Math.Min(p_abPacket.LongLength, m_abPacket.LongLength));
			    m_nPacketLength = p_nPacketLength;
            }
		}

		/// <summary>
		/// Grows the buffer by p_nLength and appends the bus bytes. m_abPacket must already be set,
		/// e.g. by InitializePacket; 4 bytes plus 3 gives a 7-byte packet.
		/// </summary>
		public unsafe void AddBytesToPacket(byte* p_pbBusData, int p_nLength)
		{
			m_abTempData = new byte[m_abPacket.Length + p_nLength];
			m_abPacket.CopyTo(m_abTempData, 0);
            // A zero length still reallocates but skips the copy from the pointer.
            if (p_nLength > 0)
            {
                Marshal.Copy((IntPtr)p_pbBusData, m_abTempData, m_abPacket.Length, p_nLength);
            }
			m_abPacket = m_abTempData;
			m_nPacketLength = (ulong)m_abPacket.Length;
		}
	}
}
