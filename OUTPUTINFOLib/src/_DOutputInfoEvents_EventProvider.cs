/*
 * Connects .NET delegates to a COM connection point so that each added OnErrorSelect handler
 * receives the source's events. The constructor keeps the connection point container. The first
 * add looks up the connection point and starts a list of sink helpers. Each add advises a new
 * helper that holds the handler and its cookie, and remove unadvises the first helper whose
 * delegate matches. All entry points lock on the instance, and cleanup unadvises the remaining
 * helpers and releases the connection point.
 */
using System;
using System.Runtime.InteropServices;
namespace OUTPUTINFOLib
{
    internal sealed partial class _DOutputInfoEvents_EventProvider : _DOutputInfoEvents_Event, IDisposable
    {
        /// <summary>
        /// Taken from the constructor argument; only Init reads it, to find the connection point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per added handler; null before the first add and again after the last
        /// handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet looked up or already released, which is how add decides to call Init.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            UCOMIConnectionPoint tmp;
            Guid tmpGuid;
            tmpGuid = new System.Guid(new byte[] { 24, 138, 167, 105, 85, 188, 100, 64, 172, 225, 234, 11, 131, 168, 172, 200 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
            m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_OnErrorSelect(_DOutputInfoEvents_OnErrorSelectEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _DOutputInfoEvents_SinkHelper helper = new _DOutputInfoEvents_SinkHelper();
                int cookie;

                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept so remove and cleanup can unadvise exactly this sink.
                helper.m_dwCookie = cookie;
                helper.m_OnErrorSelectDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_OnErrorSelect(_DOutputInfoEvents_OnErrorSelectEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                // lCount is the size before removal, so lCount of 1 means the list is now empty.
                // For example, with one handler added, removing it releases the connection point,
                // and the next add runs Init again.
                System.Int32 lCount = m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0; i < lCount; i++)
                {
                    _DOutputInfoEvents_SinkHelper helper = (_DOutputInfoEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Only the first match is removed, so a handler added twice needs two
                    // removals.
                    if (helper.m_OnErrorSelectDelegate != null && helper.m_OnErrorSelectDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (lCount <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public _DOutputInfoEvents_EventProvider(Object A_0)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)A_0;
        }
        ~_DOutputInfoEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    System.Int32 lCount = m_aEventSinkHelpers.Count;
                    for (System.Int32 i = 0; i < lCount; i++)
                    {
                        _DOutputInfoEvents_SinkHelper helper = (_DOutputInfoEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void Dispose()
        {
            // Runs the finalizer's cleanup now; SuppressFinalize then keeps it from running a
            // second time.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
