/*
 * Connects COM connection-point events to .NET delegates for two event interfaces, stack-info and
 * protocol-info. Each provider wraps the COM connection point container passed to its constructor,
 * and it looks up one connection point the first time a handler is added. Each add creates a sink
 * helper and advises it on the connection point. The helper stores the returned cookie and the
 * delegate and is kept in a shared list. A remove finds the helper by delegate equality and
 * unadvises its cookie. When the last helper is removed, or the provider is finalized or disposed,
 * the connection point is released and both fields return to null, so a later add starts over.
 */
using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using System.Threading;
namespace PSEMANAGERLib
{
    #pragma warning disable 0108

    internal sealed partial class IStackInfoEvents_EventProvider : IStackInfoEvents_Event, IDisposable
    {
        /// <summary>
        /// Runs under a lock on this instance so that add, remove and finalization see a consistent
        /// connection point and helper list. Every call advises a new sink, so adding the same
        /// delegate twice yields two helpers with two cookies.
        /// </summary>
        public void add_OnStackChange(IStackInfoEvents_OnStackChangeEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection point and the list are null before the first add and again after
                // the last remove, so Init rebuilds both whenever needed.
                if (m_ConnectionPoint == null)
                    Init();
                IStackInfoEvents_SinkHelper SinkHelper=new IStackInfoEvents_SinkHelper();
                int dwCookie=0;
                // Advise registers the helper with the COM source. The cookie it returns is the
                // handle Unadvise needs later, so it is kept on the helper.
                m_ConnectionPoint.Advise(SinkHelper,out dwCookie);
                SinkHelper.m_dwCookie = dwCookie;
                SinkHelper.m_OnStackChangeDelegate = value;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally
            {
                // Exiting in finally releases the lock even when Init or Advise throws.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Compares the stored delegates with Equals and removes only the first matching helper. A
        /// delegate that is not found, or a call made when the list is null, changes nothing.
        /// </summary>
        public void remove_OnStackChange(IStackInfoEvents_OnStackChangeEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Object o;
                IStackInfoEvents_SinkHelper sinkHelper;
                // A null list means no handler is currently registered, which gives a count of
                // zero and skips the loop.
                int cnt = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i=0;i < cnt;i++)
                {
                    o = m_aEventSinkHelpers[i];
                    sinkHelper = (IStackInfoEvents_SinkHelper)o;
                    if (sinkHelper.m_OnStackChangeDelegate != null)
                        if (sinkHelper.m_OnStackChangeDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // cnt was taken before RemoveAt, so a value of 1 means the list is now
                            // empty. Example: with two handlers, removing one sees cnt 2 and keeps
                            // the connection. Removing the second sees cnt 1, releases the
                            // connection point and nulls both fields.
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stopping here also matters because RemoveAt has shifted later items
                            // down while cnt still holds the old count.
                            break;
                        }

                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Asks the container for the connection point identified by this interface's GUID and
        /// starts an empty helper list. It is called only from the add method while the lock is
        /// held.
        /// </summary>
        private void Init()
        {
            // Get a ref to the connection_point
            System.Runtime.InteropServices.UCOMIConnectionPoint m_pConnectionPoint = null;
            System.Guid guid=new System.Guid(
                new byte[] {144,53,241,117,35,59,120,71,142,236,187,191,212,224,42,99});
            m_ConnectionPointContainer.FindConnectionPoint(ref guid,out m_pConnectionPoint);
            m_ConnectionPoint = m_pConnectionPoint;
            m_aEventSinkHelpers=new System.Collections.ArrayList();
        }

        // Constructor
        public IStackInfoEvents_EventProvider(System.Object RCWConnectionPointContainer)
        {
            // The cast throws InvalidCastException if the object does not implement the connection
            // point container interface. No connection point is looked up until the first add.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCWConnectionPointContainer;
        }

        /// <summary>
        /// Cleanup shared by finalization and Dispose: unadvises each remaining cookie, releases
        /// the connection point and nulls both fields. Exceptions are caught and ignored so that a
        /// failing COM call does not leave the finalizer. The null check makes a second run do
        /// nothing.
        /// </summary>
        ~IStackInfoEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i=0;i < cnt;i++)
                    {
                        IStackInfoEvents_SinkHelper sinkHelper = (IStackInfoEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs the destructor's cleanup by invoking the nonpublic instance Finalize method through
        /// reflection. It then suppresses finalization so the garbage collector does not repeat
        /// that work. A later Dispose only reaches the null check in the cleanup.
        /// </summary>
        public void Dispose()
        {
            GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
        // Connection point container
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        // Collection of Event sinks
        private System.Collections.ArrayList m_aEventSinkHelpers;
        // Connection Point
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
    }


    internal sealed partial class IProtocolInfoEvents_EventProvider : IProtocolInfoEvents_Event, IDisposable
    {
        /// <summary>
        /// Follows the same add pattern as the stack-info provider, but three event kinds share
        /// this one connection point and helper list. Each helper gets only this event's delegate
        /// field set, and its other two delegate fields stay null.
        /// </summary>
        public void add_OnProtocolChanged(IProtocolInfoEvents_OnProtocolChangedEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                IProtocolInfoEvents_SinkHelper SinkHelper=new IProtocolInfoEvents_SinkHelper();
                int dwCookie=0;
                m_ConnectionPoint.Advise(SinkHelper,out dwCookie);
                SinkHelper.m_dwCookie = dwCookie;
                SinkHelper.m_OnProtocolChangedDelegate = value;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Helpers whose protocol-changed delegate is null are skipped, which excludes helpers
        /// registered for the other two events. The release at cnt 1 counts helpers of all three
        /// kinds. Example: with one protocol-changed and one color-change handler, removing the
        /// first sees cnt 2 and keeps the connection open.
        /// </summary>
        public void remove_OnProtocolChanged(IProtocolInfoEvents_OnProtocolChangedEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Object o;
                IProtocolInfoEvents_SinkHelper sinkHelper;
                int cnt = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i=0;i < cnt;i++)
                {
                    o = m_aEventSinkHelpers[i];
                    sinkHelper = (IProtocolInfoEvents_SinkHelper)o;
                    if (sinkHelper.m_OnProtocolChangedDelegate != null)
                        if (sinkHelper.m_OnProtocolChangedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Releasing here happens only when this was the last helper of any
                            // event kind, since the list is shared.
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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

        /// <summary>
        /// Shares Init, the lock and the helper list with the other two add methods. A
        /// display-level handler added first therefore sets up the connection point that later
        /// handlers of the other kinds also use.
        /// </summary>
        public void add_OnDisplayLevelChange(IProtocolInfoEvents_OnDisplayLevelChangeEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                IProtocolInfoEvents_SinkHelper SinkHelper=new IProtocolInfoEvents_SinkHelper();
                int dwCookie=0;
                m_ConnectionPoint.Advise(SinkHelper,out dwCookie);
                SinkHelper.m_dwCookie = dwCookie;
                SinkHelper.m_OnDisplayLevelChangeDelegate = value;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only helpers holding a display-level delegate; helpers for the protocol-changed
        /// and color events are passed over even if their delegate would compare equal.
        /// </summary>
        public void remove_OnDisplayLevelChange(IProtocolInfoEvents_OnDisplayLevelChangeEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Object o;
                IProtocolInfoEvents_SinkHelper sinkHelper;
                int cnt = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i=0;i < cnt;i++)
                {
                    o = m_aEventSinkHelpers[i];
                    sinkHelper = (IProtocolInfoEvents_SinkHelper)o;
                    if (sinkHelper.m_OnDisplayLevelChangeDelegate != null)
                        if (sinkHelper.m_OnDisplayLevelChangeDelegate.Equals(value))
                        {
                            // Removing a display-level helper may close the connection for every
                            // event kind if it was the only helper left.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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

        /// <summary>
        /// Same pattern as the other add methods; only the color-change delegate field is set on
        /// the new helper.
        /// </summary>
        public void add_OnColorChange(IProtocolInfoEvents_OnColorChangeEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                IProtocolInfoEvents_SinkHelper SinkHelper=new IProtocolInfoEvents_SinkHelper();
                int dwCookie=0;
                m_ConnectionPoint.Advise(SinkHelper,out dwCookie);
                SinkHelper.m_dwCookie = dwCookie;
                SinkHelper.m_OnColorChangeDelegate = value;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only helpers holding a color-change delegate. When it finds none, or the list is
        /// null, the call leaves the connection unchanged.
        /// </summary>
        public void remove_OnColorChange(IProtocolInfoEvents_OnColorChangeEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Object o;
                IProtocolInfoEvents_SinkHelper sinkHelper;
                int cnt = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i=0;i < cnt;i++)
                {
                    o = m_aEventSinkHelpers[i];
                    sinkHelper = (IProtocolInfoEvents_SinkHelper)o;
                    if (sinkHelper.m_OnColorChangeDelegate != null)
                        if (sinkHelper.m_OnColorChangeDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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

        /// <summary>
        /// Same as the stack-info Init, but uses this interface's own connection point GUID. A
        /// single lookup serves all three event kinds.
        /// </summary>
        private void Init()
        {
            // Get a ref to the connection_point
            System.Runtime.InteropServices.UCOMIConnectionPoint m_pConnectionPoint = null;
            System.Guid guid=new System.Guid(
                new byte[] {98,156,64,232,253,207,214,78,133,45,173,178,181,219,13,143});
            m_ConnectionPointContainer.FindConnectionPoint(ref guid,out m_pConnectionPoint);
            m_ConnectionPoint = m_pConnectionPoint;
            m_aEventSinkHelpers=new System.Collections.ArrayList();
        }

        // Constructor
        public IProtocolInfoEvents_EventProvider(System.Object RCWConnectionPointContainer)
        {
            // Only the container is stored; the connection point is resolved lazily by Init.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCWConnectionPointContainer;
        }

        /// <summary>
        /// Unadvises helpers of every event kind in one pass, because all three share the list and
        /// the connection point.
        /// </summary>
        ~IProtocolInfoEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i=0;i < cnt;i++)
                    {
                        IProtocolInfoEvents_SinkHelper sinkHelper = (IProtocolInfoEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Reuses the destructor's cleanup through reflection and then suppresses finalization, as
        /// the stack-info provider does.
        /// </summary>
        public void Dispose()
        {
            GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
        // Connection point container
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        // Collection of Event sinks
        private System.Collections.ArrayList m_aEventSinkHelpers;
        // Connection Point
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
    }
}
