/*
 * Connects .NET event handlers to a COM object's connection point for three events. The first
 * handler added calls Init, which gets the connection point from the container and creates the
 * helper list. Each add then advises a new sink helper and stores its cookie and delegate. Each
 * remove unadvises the matching helper. When the last helper goes, the connection point is
 * released and both fields are set to null, so a later add runs Init again. The finalizer, also
 * reached through Dispose, unadvises every remaining helper and releases the connection point.
 */
namespace PROTOCOLEDITLib {
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    internal sealed class _DProtocolEditEvents_EventProvider : _DProtocolEditEvents_Event, IDisposable {
        /// <summary>
        /// Set once by the constructor and queried by Init each time the connection is rebuilt.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscription across all three events. It is null before the
        /// first add and after the last remove, which is why remove treats null as a count of zero.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means "not connected": each add accessor calls Init when it is null, and
        /// remove and the finalizer set it back to null after releasing it.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        private void Init() {
            UCOMIConnectionPoint tmpConnectionPoint = null;
            // Fixed interface id passed to FindConnectionPoint to choose which of the container's
            // connection points to use.
            Guid tmpIID = new Guid(0x5cbcebfd, 0xc980, 0x4c4c, 0xb5, 0x45, 0xfa, 0xe2, 0x42, 0xf3, 0x63, 0xcd);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = ((UCOMIConnectionPoint)(tmpConnectionPoint));
            // A fresh list is made on every Init, so helpers from an earlier connection are never
            // carried over.
            m_aEventSinkHelpers = new ArrayList();
        }
        
        public event _DProtocolEditEvents_OnPEditRDownEventHandler OnPEditRDown {
            add {
                // Locking this serializes add, remove and the finalizer, so the lazy Init and the
                // shared list are not raced.
                lock (this) {
                    if ((m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DProtocolEditEvents_SinkHelper tmpSinkHelper = new _DProtocolEditEvents_SinkHelper();
                    int tmpCookie;
                    // Advise returns the cookie that remove later needs for Unadvise. A new helper
                    // is made on every add, so adding the same delegate twice gives two sinks with
                    // two cookies.
                    m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                    tmpSinkHelper.m_dwCookie = tmpCookie;
                    // Only this event's delegate field is set, which lets remove tell this event's
                    // helpers apart from the other events' helpers in the shared list.
                    tmpSinkHelper.m_OnPEditRDownDelegate = value;
                    m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
            }
            remove {
                lock (this) {
                    int tmpCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                    for (int index = 0; (index < tmpCount); index = (index + 1)) {
                        _DProtocolEditEvents_SinkHelper tmpSinkHelper = ((_DProtocolEditEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The loop stops at the first match, so a delegate added twice needs two
                        // removes. A delegate that was never added is ignored.
                        if (((tmpSinkHelper.m_OnPEditRDownDelegate != null) 
                                    && tmpSinkHelper.m_OnPEditRDownDelegate.Equals(((Delegate)(value))))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // tmpCount holds the count from before RemoveAt, so a value of 1 means
                            // the list is now empty. For example, if one OnShowHelp helper and one
                            // OnPEditRDown helper exist, removing one leaves a count of 1 and
                            // keeps the connection point open.
                            if ((tmpCount == 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        public event _DProtocolEditEvents_OnShowHelpEventHandler OnShowHelp {
            add {
                lock (this) {
                    if ((m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DProtocolEditEvents_SinkHelper tmpSinkHelper = new _DProtocolEditEvents_SinkHelper();
                    int tmpCookie;
                    m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                    tmpSinkHelper.m_dwCookie = tmpCookie;
                    // Same pattern as OnPEditRDown, using the helper's OnShowHelp field.
                    tmpSinkHelper.m_OnShowHelpDelegate = value;
                    m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
            }
            remove {
                lock (this) {
                    int tmpCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                    for (int index = 0; (index < tmpCount); index = (index + 1)) {
                        _DProtocolEditEvents_SinkHelper tmpSinkHelper = ((_DProtocolEditEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tmpSinkHelper.m_OnShowHelpDelegate != null) 
                                    && tmpSinkHelper.m_OnShowHelpDelegate.Equals(((Delegate)(value))))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        public event _DProtocolEditEvents_OnFileCloseEventHandler OnFileClose {
            add {
                lock (this) {
                    if ((m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DProtocolEditEvents_SinkHelper tmpSinkHelper = new _DProtocolEditEvents_SinkHelper();
                    int tmpCookie;
                    m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                    tmpSinkHelper.m_dwCookie = tmpCookie;
                    // Same pattern again, using the helper's OnFileClose field.
                    tmpSinkHelper.m_OnFileCloseDelegate = value;
                    m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
            }
            remove {
                lock (this) {
                    int tmpCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                    for (int index = 0; (index < tmpCount); index = (index + 1)) {
                        _DProtocolEditEvents_SinkHelper tmpSinkHelper = ((_DProtocolEditEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tmpSinkHelper.m_OnFileCloseDelegate != null) 
                                    && tmpSinkHelper.m_OnFileCloseDelegate.Equals(((Delegate)(value))))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws if the container does not implement UCOMIConnectionPointContainer. No
        /// connection is made until the first handler is added.
        /// </summary>
        public _DProtocolEditEvents_EventProvider(Object container) {
            m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }
        
        ~_DProtocolEditEvents_EventProvider() {
            lock (this) {
                // Any exception from Unadvise or the release is swallowed so finalization does not
                // throw, but the steps after the failing call are skipped.
                try {
                    if ((m_ConnectionPoint != null)) {
                        // A non-null connection point implies a non-null list, since Init sets
                        // both and every reset clears both.
                        int tmpCount = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < tmpCount); index = (index + 1)) {
                            _DProtocolEditEvents_SinkHelper tmpSinkHelper = ((_DProtocolEditEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                }
                catch (Exception) {
                }
            }
        }
        
        public void Dispose() {
            // MethodInfo.Invoke on a virtual method dispatches to the override, so this runs the
            // finalizer body above on demand.
            typeof(Object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Keeps the garbage collector from running that same body a second time.
            GC.SuppressFinalize(this);
        }
    }
}
