/*
 * Bridges a COM object's connection point to .NET delegates for five events. The constructor only
 * stores the container. The first add call runs Init, which finds the connection point and creates
 * the sink list. Each add creates a fresh sink helper, advises it to the connection point, and
 * records the returned cookie with the handler. Each remove finds the first helper whose delegate
 * of that event equals the handler and unadvises it. Removing the last helper releases the
 * connection point, so a later add runs Init again. The finalizer, also reached through Dispose,
 * unadvises every remaining helper and releases the COM reference. All these steps run while
 * holding a lock on the instance.
 */
namespace STACKEDITLib {
    using System;
    using System.Runtime.InteropServices;

    internal sealed partial class _DStackEditEvents_EventProvider : _DStackEditEvents_Event, IDisposable {

        // UCOMIConnectionPointContainer member variable.
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        // The Array containing the SinkHelpers (connections)
        private System.Collections.ArrayList m_aEventSinkHelpers;
        // UCOMIConnectionPoints member variables for each event.
        private UCOMIConnectionPoint m_ConnectionPoint;

        // Constructor
        public _DStackEditEvents_EventProvider(object container) {
            // The cast makes construction fail at once when the object does not implement the
            // connection point container interface; no connection point is looked up until the
            // first handler is added.
            m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Runs lazily from the add methods whenever m_ConnectionPoint is null, both on first use
        /// and after the last handler has been removed. It replaces the sink list with a new empty
        /// one, so it must not run while helpers are still advised.
        /// </summary>
        private void Init() {
            UCOMIConnectionPoint tmp = null;
            // The interface identifier is built from a fixed 16-byte array in the byte order the
            // Guid(byte[]) constructor expects; the same identifier is looked up every time Init
            // runs.
            Guid tmpGuid = new System.Guid(new byte[] {
                        134,
                        3,
                        131,
                        149,
                        148,
                        140,
                        224,
                        71,
                        180,
                        20,
                        160,
                        179,
                        240,
                        18,
                        146,
                        244});
            // FindConnectionPoint returns the connection point for that interface identifier
            // through the out parameter; the identifier is passed by ref only because the COM
            // signature requires it.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
            m_ConnectionPoint = ((UCOMIConnectionPoint)(tmp));
            // Create the ArrayList
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a separate sink object, so adding the same handler twice gives two
        /// connections with two cookies, and it takes two removes to drop them both.
        /// </summary>
        public void add_OnStackEditRDown(_DStackEditEvents_OnStackEditRDownEventHandler handler) {
            // Locks on the instance itself; the finalizer takes the same lock, so a subscription
            // cannot change while the finalizer is unadvising.
            System.Threading.Monitor.Enter(this);
            try {
                // A null connection point means either the first subscription or that the last one
                // was removed and released; both cases need a fresh lookup and a new list.
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DStackEditEvents_SinkHelper tmpSinkHelper = new _DStackEditEvents_SinkHelper();
                // Advise it to the connectionpoint..
                int tmpCookie = 0;
                // Advise is called before the helper is added to the list, so if it throws, the
                // list never holds a helper without a valid cookie.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // Set the cookie
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Store the delegate.
                tmpSinkHelper.m_OnStackEditRDownDelegate = handler;
                // Add it to the connectionpoint array.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// When no helper matches, or no handler was ever added and the list is null, nothing
        /// happens and no error is raised. Only the first matching helper is removed, even if the
        /// same handler was added more than once.
        /// </summary>
        public void remove_OnStackEditRDown(_DStackEditEvents_OnStackEditRDownEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                // Takes the count before any removal. For example, with two helpers the count is
                // 2; removing one leaves the connection point in place, and a second remove then
                // sees a count of 1 and releases it.
                int tmpAdvise = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (
                ; (i < tmpAdvise); i = (i + 1)) {
                    _DStackEditEvents_SinkHelper tmpSink = ((_DStackEditEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // A helper holds only one delegate, the one set by the add method that created
                    // it, so helpers made for other events have a null field here and are skipped.
                    if (((tmpSink.m_OnStackEditRDownDelegate != null) 
                                && (tmpSink.m_OnStackEditRDownDelegate.Equals(handler) == true))) {
                        // Remove the Array tmpSink..
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Tell the connectionpoint to stop sending events.
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // If the array is empty then release our comobject.
                        if ((tmpAdvise == 1)) {
                            // Runs only when the list held exactly one helper before the RemoveAt,
                            // which means it is now empty. Nulling both fields afterwards is what
                            // makes the next add run Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Exit for..
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like add_OnStackEditRDown, except that the handler is stored in the helper's
        /// OnShowHelp delegate field.
        /// </summary>
        public void add_OnShowHelp(_DStackEditEvents_OnShowHelpEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DStackEditEvents_SinkHelper tmpSinkHelper = new _DStackEditEvents_SinkHelper();
                // Advise it to the connectionpoint..
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // Set the cookie
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Store the delegate.
                tmpSinkHelper.m_OnShowHelpDelegate = handler;
                // Add it to the connectionpoint array.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like remove_OnStackEditRDown, but matches on the OnShowHelp delegate field. It
        /// shares the same list, so removing a handler for this event can release the connection
        /// point that the other events' handlers used.
        /// </summary>
        public void remove_OnShowHelp(_DStackEditEvents_OnShowHelpEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int tmpAdvise = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (
                ; (i < tmpAdvise); i = (i + 1)) {
                    _DStackEditEvents_SinkHelper tmpSink = ((_DStackEditEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((tmpSink.m_OnShowHelpDelegate != null) 
                                && (tmpSink.m_OnShowHelpDelegate.Equals(handler) == true))) {
                        // Remove the Array tmpSink..
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Tell the connectionpoint to stop sending events.
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // If the array is empty then release our comobject.
                        if ((tmpAdvise == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Exit for..
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like the other add methods, storing the handler in the OnStackModified delegate
        /// field of a new helper.
        /// </summary>
        public void add_OnStackModified(_DStackEditEvents_OnStackModifiedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DStackEditEvents_SinkHelper tmpSinkHelper = new _DStackEditEvents_SinkHelper();
                // Advise it to the connectionpoint..
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // Set the cookie
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Store the delegate.
                tmpSinkHelper.m_OnStackModifiedDelegate = handler;
                // Add it to the connectionpoint array.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like the other remove methods, but matches on the OnStackModified delegate field
        /// and stops at the first match.
        /// </summary>
        public void remove_OnStackModified(_DStackEditEvents_OnStackModifiedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int tmpAdvise = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (
                ; (i < tmpAdvise); i = (i + 1)) {
                    _DStackEditEvents_SinkHelper tmpSink = ((_DStackEditEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((tmpSink.m_OnStackModifiedDelegate != null) 
                                && (tmpSink.m_OnStackModifiedDelegate.Equals(handler) == true))) {
                        // Remove the Array tmpSink..
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Tell the connectionpoint to stop sending events.
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // If the array is empty then release our comobject.
                        if ((tmpAdvise == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Exit for..
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like the other add methods, storing the handler in the OnProtocolDblClk delegate
        /// field of a new helper.
        /// </summary>
        public void add_OnProtocolDblClk(_DStackEditEvents_OnProtocolDblClkEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DStackEditEvents_SinkHelper tmpSinkHelper = new _DStackEditEvents_SinkHelper();
                // Advise it to the connectionpoint..
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // Set the cookie
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Store the delegate.
                tmpSinkHelper.m_OnProtocolDblClkDelegate = handler;
                // Add it to the connectionpoint array.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like the other remove methods, but matches on the OnProtocolDblClk delegate field
        /// and stops at the first match.
        /// </summary>
        public void remove_OnProtocolDblClk(_DStackEditEvents_OnProtocolDblClkEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int tmpAdvise = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (
                ; (i < tmpAdvise); i = (i + 1)) {
                    _DStackEditEvents_SinkHelper tmpSink = ((_DStackEditEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((tmpSink.m_OnProtocolDblClkDelegate != null) 
                                && (tmpSink.m_OnProtocolDblClkDelegate.Equals(handler) == true))) {
                        // Remove the Array tmpSink..
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Tell the connectionpoint to stop sending events.
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // If the array is empty then release our comobject.
                        if ((tmpAdvise == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Exit for..
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like the other add methods, storing the handler in the OnProtocolSelect delegate
        /// field of a new helper.
        /// </summary>
        public void add_OnProtocolSelect(_DStackEditEvents_OnProtocolSelectEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DStackEditEvents_SinkHelper tmpSinkHelper = new _DStackEditEvents_SinkHelper();
                // Advise it to the connectionpoint..
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // Set the cookie
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Store the delegate.
                tmpSinkHelper.m_OnProtocolSelectDelegate = handler;
                // Add it to the connectionpoint array.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like the other remove methods, but matches on the OnProtocolSelect delegate field
        /// and stops at the first match.
        /// </summary>
        public void remove_OnProtocolSelect(_DStackEditEvents_OnProtocolSelectEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int tmpAdvise = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (
                ; (i < tmpAdvise); i = (i + 1)) {
                    _DStackEditEvents_SinkHelper tmpSink = ((_DStackEditEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((tmpSink.m_OnProtocolSelectDelegate != null) 
                                && (tmpSink.m_OnProtocolSelectDelegate.Equals(handler) == true))) {
                        // Remove the Array tmpSink..
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Tell the connectionpoint to stop sending events.
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // If the array is empty then release our comobject.
                        if ((tmpAdvise == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Exit for..
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Finalize
        ~_DStackEditEvents_EventProvider() {
            // Takes the same instance lock as the add and remove methods. Because every exception
            // is caught below, a failing Unadvise or Release leaves the remaining helpers advised
            // and the fields unchanged, with no error reported.
            System.Threading.Monitor.Enter(this);
            try {
                // Skips all cleanup when no handler is subscribed or the last one was already
                // removed. This also makes a second run, such as Dispose followed by a collection,
                // do nothing.
                if ((m_ConnectionPoint != null)) {
                    // The list is non-null whenever m_ConnectionPoint is non-null, because Init
                    // sets both and the remove methods null both together.
                    int tmpAdvise = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tmpAdvise); i = (i + 1)) {
                        _DStackEditEvents_SinkHelper tmpSink = ((_DStackEditEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                    }
                    // Releases the reference obtained in Init only after every cookie has been
                    // unadvised, so that the connection point is still usable during those calls.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Dispose
        public void Dispose() {
            // Fetches object.Finalize through reflection and invokes it on this instance.
            // Reflection invoke dispatches virtually, so this runs the destructor body above.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Stops the garbage collector from running that same cleanup again after Dispose has
            // already done it.
            System.GC.SuppressFinalize(this);
        }
    }
}
