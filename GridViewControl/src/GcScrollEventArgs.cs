/*
 * Passes a scroll position to event handlers. The value starts at 0 and is not range-checked.
 */
using System;

namespace GridViewControl
{
    /// <summary>
    /// Summary description for GcScroll.
    /// </summary>
    public class GcScrollEventArgs : EventArgs
    {
        private int m_nValue;
        
        public GcScrollEventArgs() 
        {
            m_nValue = 0;
        }
        
        public int ScrollValue
        {
            get { return m_nValue; }
            set { m_nValue = value; }
        }
    }
}
