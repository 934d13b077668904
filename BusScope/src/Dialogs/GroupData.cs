/*
 * Value struct pairing a probe name with a group's header index, name and channel index.
 */
using System;

namespace BusScope.Dialogs
{
    public struct GroupData
    {
        public String m_sProbeName;
        public int m_nGroupHeaderIndex;
        public String m_sGroupName;
        public int m_nGroupChannelIndex;
    }
}
