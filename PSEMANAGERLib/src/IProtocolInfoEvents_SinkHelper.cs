/*
 * Implements the event interface so a COM source can call into .NET code. Each callback passes its
 * arguments to the matching public delegate field and does nothing while that field is null.
 */
namespace PSEMANAGERLib
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, with no
    /// generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IProtocolInfoEvents_SinkHelper : IProtocolInfoEvents
    {
        public IProtocolInfoEvents_OnColorChangeEventHandler m_OnColorChangeDelegate;
        /// <summary>
        /// Holds the connection cookie for this sink; the constructor sets it to 0 and nothing in
        /// this class reads it.
        /// </summary>
        public int m_dwCookie;
        public IProtocolInfoEvents_OnDisplayLevelChangeEventHandler m_OnDisplayLevelChangeDelegate;
        public IProtocolInfoEvents_OnProtocolChangedEventHandler m_OnProtocolChangedDelegate;

        /// <summary>
        /// Being internal, only code in this assembly can create a sink; all delegates start null.
        /// </summary>
        internal IProtocolInfoEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnProtocolChangedDelegate = null;
            this.m_OnDisplayLevelChangeDelegate = null;
            this.m_OnColorChangeDelegate = null;
        }

        public void OnColorChange(string a, int b)
        {
            if (this.m_OnColorChangeDelegate != null)
            {
                this.m_OnColorChangeDelegate(a, b);
            }
        }

        public void OnDisplayLevelChange(string a, int b)
        {
            if (this.m_OnDisplayLevelChangeDelegate != null)
            {
                this.m_OnDisplayLevelChangeDelegate(a, b);
            }
        }

        public void OnProtocolChanged(string a)
        {
            if (this.m_OnProtocolChangedDelegate != null)
            {
                this.m_OnProtocolChangedDelegate(a);
            }
        }
    }
}
