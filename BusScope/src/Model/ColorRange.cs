using System.Drawing;

namespace BusScope.Model
{
    /// <summary>
    /// Structure to keep track of upto and color of the upto conatining them.
    /// </summary>
    public struct ColorRange
    {
        public ulong m_nUpto;
        public Color m_objColor;
    }

}
