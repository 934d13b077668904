/*
 * Four selected-index integers for C and Q, probe and name, kept together.
 */
namespace BusScope.Dialogs
{
    public struct ControlSelectedIndices
    {
        public int m_nCProbeSelectedIndex;
        public int m_nQProbeSelectedIndex;
        public int m_nCNameSelectedIndex;
        public int m_nQNameSelectedIndex;
    }
}
