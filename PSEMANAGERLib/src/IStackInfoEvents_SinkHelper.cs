/*
 * Passes the COM OnStackChange callback to a public delegate field and ignores it while that field
 * is null. The cookie field starts at 0 and is not used inside this class.
 */
namespace PSEMANAGERLib
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IStackInfoEvents_SinkHelper : IStackInfoEvents
    {
        public int m_dwCookie;
 
        public IStackInfoEvents_OnStackChangeEventHandler m_OnStackChangeDelegate;

        internal IStackInfoEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnStackChangeDelegate = null;
        }

        public void OnStackChange(string a)
        {
            if (this.m_OnStackChangeDelegate != null)
            {
                this.m_OnStackChangeDelegate(a);
            }
        }
    }
}
