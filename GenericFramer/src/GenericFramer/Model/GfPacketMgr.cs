/*
 * Builds byte packets piece by piece. StartPacket begins a new current packet with the given
 * bytes, AddBytesToCurrPacket appends more, and EndPacket moves the current packet into the
 * completed list. Calls must come in that order, since appending before StartPacket or after
 * EndPacket hits a null list.
 */
using System.Collections;

namespace GenericFramer.Model
{
	public class GfPacketMgr
	{
		ArrayList m_abCurrPacket = null;
		ArrayList m_aPackets = new ArrayList();

		public GfPacketMgr()
		{
		}
		
		public long StartPacket(ref byte[] p_abPacketBytes)
		{
			m_abCurrPacket = new ArrayList();
			for (int counter = 0; counter < p_abPacketBytes.Length; counter++)
			{
				m_abCurrPacket.Add(p_abPacketBytes[counter]);
			}
			return 0;
		}

		public long AddBytesToCurrPacket(ref byte[] p_abPacketBytes)
		{
			for (int counter = 0; counter < p_abPacketBytes.Length; counter++)
			{
				m_abCurrPacket.Add(p_abPacketBytes[counter]);
			}

			return 0;
		}

		public long EndPacket(ref byte[] p_abPacketBytes)
		{
			m_aPackets.Add(m_abCurrPacket);
			// Cleared so the next packet needs a fresh StartPacket; the stored list keeps its own
			// reference.
			m_abCurrPacket = null;
			return 0;
		}
	}
}
