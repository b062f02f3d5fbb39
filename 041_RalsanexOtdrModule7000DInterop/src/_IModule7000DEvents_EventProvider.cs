/*
 * Connects a COM connection point to .NET event subscription. Pairs of add_ and remove_ methods
 * turn every handler added into its own sink helper, advised on the connection point obtained from
 * the container passed to the constructor. The connection point and the helper list are created
 * lazily by Init on the first add, and both are dropped when the last helper is removed, so a
 * later add starts over with a fresh lookup. Removal finds the earliest helper whose slot for that
 * event equals the given delegate, ends that connection with the helper's stored cookie and takes
 * the helper out of the list. Every add_ and remove_ method holds a monitor on the instance while
 * it reads or changes this shared state.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System;
    using System.Runtime.InteropServices;


    internal sealed partial class _IModule7000DEvents_EventProvider : _IModule7000DEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object cast from the constructor argument. Init asks it for the connection point,
        /// and nothing in this class replaces it afterwards.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers that are currently advised, in the order they were added, each carrying one
        /// handler and its cookie. It is null before the first add and again after the last helper
        /// is removed, which is why every remove_ method checks it before looping.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point that all helpers are advised on. Null means it has not been looked up
        /// yet or has already been released, and every add_ method treats that null as the signal
        /// to run Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for one fixed outgoing interface identifier on the
        /// container and starts a new, empty helper list. It is called only from add_ methods,
        /// under the instance lock and only while m_ConnectionPoint is null, so it never replaces a
        /// connection point that still has advised helpers.
        /// </summary>
        private void Init()
        {
            // Receives the lookup result; the field is assigned only after FindConnectionPoint has
            // returned.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The Guid(byte[]) constructor needs exactly sixteen bytes and reads the first three
            // groups as little-endian integers, so this array follows that layout rather than the
            // order in which the identifier is usually written.
            Guid g = new Guid(new byte[] {
              0x12, 0x2e, 0x0c, 0xb2, 0xc5, 0xcc, 0x53, 0x4c, 0x8a, 0x01, 0x23, 0xff, 0x55, 0x3b, 0xe8, 0xd5
           }
            );
            // The identifier goes by reference because the interop signature declares it that way.
            // If the lookup throws, no field has changed yet, and the calling add_ method's
            // finally block still releases the lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            // Stored before the list is created. The calling add_ method calls Advise on this
            // value as soon as Init returns.
            m_ConnectionPoint = pCP;
            // A new list on every Init, so no helper from an earlier, fully released connection
            // point can remain in it.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes one handler by advising a new sink helper on the connection point and
        /// recording that helper. Calling it twice with the same delegate creates two helpers and
        /// two separate connections, and each remove_Error call takes away only one of them.
        /// </summary>
        public void add_Error(_IModule7000DEvents_ErrorEventHandler handler)
        {
            // Locks on the instance itself, so all add_ and remove_ methods here, and any other
            // code that locks this object, run one at a time against the shared fields.
            System.Threading.Monitor.Enter(this);
            try
            {
                // This is either the first subscription or the first one after the last helper was
                // removed. In both cases the connection point has to be looked up again before
                // Advise can be called.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // One helper per subscription gives every handler its own cookie, and that cookie
                // is what lets remove_Error end just that handler's connection.
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper with the COM source and returns the cookie that
                // identifies this connection. If it throws, the helper is never added to the list,
                // and the lock is still released.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is the only key Unadvise accepts, so it has to stay with the helper
                // for as long as the helper is in the list.
                helper.m_dwCookie = cookie;
                // Only the Error slot is assigned on this helper, so the remove_ methods for other
                // events pass over it when they search their own slots.
                helper.m_ErrorDelegate = handler;
                // Appending keeps the list in subscription order. The remove_ searches run from
                // the front, so the earliest matching subscription is the one removed first.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                // Runs even when Init or Advise throws, so a failed subscription cannot leave the
                // instance locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes one handler. It scans the helpers from the front, and the first one whose
        /// Error slot equals the delegate is taken out of the list and unadvised. A delegate that
        /// was never added, or a call made when no helpers exist, leaves everything unchanged.
        /// </summary>
        public void remove_Error(_IModule7000DEvents_ErrorEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null here means no subscription of any event is active, either never added or
                // all removed, so there is nothing to search.
                if ((m_aEventSinkHelpers != null))
                {
                    // Count is read once, before any removal. The later size <= 1 test therefore
                    // sees the count that still includes the helper about to be removed.
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The null check comes first because helpers created by other add_ methods
                        // have no Error delegate assigned. Delegate equality compares target and
                        // method, so a separately created delegate for the same method and object
                        // also matches.
                        if (((sink.m_ErrorDelegate != null) && sink.m_ErrorDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Ends only the connection identified by this helper's cookie. The
                            // connections of other helpers on the same connection point remain.
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // size was read before RemoveAt, so 1 means the list is now empty. For
                            // example, after add_Error and add_InitDone, size is 2 when the Error
                            // handler is removed and the connection point is kept; removing the
                            // InitDone handler next sees size 1 and releases it.
                            if ((size <= 1))
                            {
                                // Decrements the reference count of the runtime callable wrapper
                                // for the connection point, now that no helper is advised on it.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Both fields return to null together, which is the state every
                                // add_ method treats as needing Init again.
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after one match. The list has shifted after RemoveAt, so size
                            // is stale, and each call removes only one subscription.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Follows the same subscription path as add_Error, but the new helper carries the handler
        /// in its InitDone slot. If no subscription of any event exists yet, the connection point
        /// lookup in Init happens here.
        /// </summary>
        public void add_InitDone(_IModule7000DEvents_InitDoneEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Assigned only after Advise has returned a cookie, so a helper whose Advise threw
                // never reaches the list holding this delegate.
                helper.m_InitDoneDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Searches only the InitDone slots. The same delegate object registered for a different
        /// event is not matched, because its helper holds it in another slot.
        /// </summary>
        public void remove_InitDone(_IModule7000DEvents_InitDoneEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_InitDoneDelegate != null) && sink.m_InitDoneDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // The count covers the helpers of all events, so the connection point
                            // is released only when this InitDone helper was the very last
                            // subscription of any kind.
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Advises a new helper for the FirstConnectorCheckFailed handler. Each call creates one
        /// helper, one cookie and one list entry, whatever other events are already subscribed.
        /// </summary>
        public void add_FirstConnectorCheckFailed(_IModule7000DEvents_FirstConnectorCheckFailedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    // Skipped whenever a connection point is already held, so later adds of any
                    // event reuse the same one.
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FirstConnectorCheckFailedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the earliest FirstConnectorCheckFailed subscription whose delegate equals the
        /// argument. Later duplicates stay advised until further calls remove them.
        /// </summary>
        public void remove_FirstConnectorCheckFailed(_IModule7000DEvents_FirstConnectorCheckFailedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_FirstConnectorCheckFailedDelegate != null) && sink.m_FirstConnectorCheckFailedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // This cookie came from the Advise call that
                            // add_FirstConnectorCheckFailed made for this same helper.
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers the FirstConnectorCheckPass handler on its own helper. For example, with three
        /// helpers already listed, this call advises a fourth connection and appends its helper at
        /// index 3.
        /// </summary>
        public void add_FirstConnectorCheckPass(_IModule7000DEvents_FirstConnectorCheckPassEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FirstConnectorCheckPassDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Finds the first helper with a matching FirstConnectorCheckPass slot. For example, with
        /// helpers at indexes 0 to 2 and the match at index 1, index 1 is removed and unadvised;
        /// size was 3, so the connection point stays.
        /// </summary>
        public void remove_FirstConnectorCheckPass(_IModule7000DEvents_FirstConnectorCheckPassEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_FirstConnectorCheckPassDelegate != null) && sink.m_FirstConnectorCheckPassDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes an AcquisitionStarted handler using the same lock, lazy lookup, Advise and
        /// cookie steps as the other add_ methods.
        /// </summary>
        public void add_AcquisitionStarted(_IModule7000DEvents_AcquisitionStartedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                // When Init has just run, this is the first Advise on the newly looked-up
                // connection point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AcquisitionStartedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes an AcquisitionStarted handler. Passing null matches nothing, because the
        /// loop requires the stored delegate to be non-null and a non-null delegate is never equal
        /// to null.
        /// </summary>
        public void remove_AcquisitionStarted(_IModule7000DEvents_AcquisitionStartedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_AcquisitionStartedDelegate != null) && sink.m_AcquisitionStartedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // The list is discarded together with the connection point, and
                                // Init creates a new one on the next add_ call.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Creates and advises a helper whose AcquisitionIsReady slot holds the handler. The helper
        /// is the sink object passed to Advise, so the COM source calls back into it.
        /// </summary>
        public void add_AcquisitionIsReady(_IModule7000DEvents_AcquisitionIsReadyEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AcquisitionIsReadyDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The whole search runs under the lock, so an add_ call on another thread cannot append a
        /// helper between reading Count and removing the match.
        /// </summary>
        public void remove_AcquisitionIsReady(_IModule7000DEvents_AcquisitionIsReadyEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_AcquisitionIsReadyDelegate != null) && sink.m_AcquisitionIsReadyDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                // Reached only when this removal emptied the list; the wrapper
                                // reference obtained in Init is given up here.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds an AcquisitionCompleted subscription. When this code runs, m_aEventSinkHelpers is
        /// non-null, because Init creates it together with the connection point and remove_ methods
        /// null both together.
        /// </summary>
        public void add_AcquisitionCompleted(_IModule7000DEvents_AcquisitionCompletedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AcquisitionCompletedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one AcquisitionCompleted subscription. If the matching helper is the only entry
        /// in the list, the whole connection point is released as well.
        /// </summary>
        public void remove_AcquisitionCompleted(_IModule7000DEvents_AcquisitionCompletedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_AcquisitionCompletedDelegate != null) && sink.m_AcquisitionCompletedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Without this break, the loop would keep indexing up to the old size
                            // after the list has shrunk by one.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches a LaserCoolingStarted handler through a new advised helper. The method returns
        /// only after the cookie and delegate are stored and the helper is in the list.
        /// </summary>
        public void add_LaserCoolingStarted(_IModule7000DEvents_LaserCoolingStartedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_LaserCoolingStartedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches the LaserCoolingStarted slot by delegate equality. When nothing matches, the
        /// loop runs to the end and the connection point stays as it was.
        /// </summary>
        public void remove_LaserCoolingStarted(_IModule7000DEvents_LaserCoolingStartedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_LaserCoolingStartedDelegate != null) && sink.m_LaserCoolingStartedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a LaserCoolingCompleted handler. Like every add_ method here, it does not
        /// look for an existing equal delegate, so repeated calls add more helpers.
        /// </summary>
        public void add_LaserCoolingCompleted(_IModule7000DEvents_LaserCoolingCompletedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_LaserCoolingCompletedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Takes out one LaserCoolingCompleted helper. For example, if two equal handlers sit at
        /// indexes 0 and 4, this call removes index 0, and a second call then finds the other one
        /// at index 3.
        /// </summary>
        public void remove_LaserCoolingCompleted(_IModule7000DEvents_LaserCoolingCompletedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_LaserCoolingCompletedDelegate != null) && sink.m_LaserCoolingCompletedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Advises a new helper holding the AutoSettingsWorkingAt handler, and looks up the
        /// connection point first if none is held.
        /// </summary>
        public void add_AutoSettingsWorkingAt(_IModule7000DEvents_AutoSettingsWorkingAtEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AutoSettingsWorkingAtDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes an AutoSettingsWorkingAt handler. The lock is released in finally even if
        /// Unadvise or ReleaseComObject throws.
        /// </summary>
        public void remove_AutoSettingsWorkingAt(_IModule7000DEvents_AutoSettingsWorkingAtEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_AutoSettingsWorkingAtDelegate != null) && sink.m_AutoSettingsWorkingAtDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers an AutoSettingsCompleted handler. The single shared connection point serves
        /// this helper alongside the helpers of all other events.
        /// </summary>
        public void add_AutoSettingsCompleted(_IModule7000DEvents_AutoSettingsCompletedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AutoSettingsCompletedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first AutoSettingsCompleted subscription equal to the handler, and releases
        /// the connection point only if the list held just that one helper.
        /// </summary>
        public void remove_AutoSettingsCompleted(_IModule7000DEvents_AutoSettingsCompletedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_AutoSettingsCompletedDelegate != null) && sink.m_AutoSettingsCompletedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds an AutoSettingsAborted subscription on its own connection. The cookie returned here
        /// is what the matching remove_AutoSettingsAborted later passes to Unadvise.
        /// </summary>
        public void add_AutoSettingsAborted(_IModule7000DEvents_AutoSettingsAbortedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AutoSettingsAbortedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Ends one AutoSettingsAborted subscription. Helpers that hold other events' handlers are
        /// passed over, even when they sit earlier in the list.
        /// </summary>
        public void remove_AutoSettingsAborted(_IModule7000DEvents_AutoSettingsAbortedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_AutoSettingsAbortedDelegate != null) && sink.m_AutoSettingsAbortedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a LiveFiberDetected handler with a new helper and cookie, creating the
        /// connection point first when none is held.
        /// </summary>
        public void add_LiveFiberDetected(_IModule7000DEvents_LiveFiberDetectedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_LiveFiberDetectedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the earliest LiveFiberDetected helper whose delegate equals the argument.
        /// Calling it again after the last removal finds the list null and returns without doing
        /// anything.
        /// </summary>
        public void remove_LiveFiberDetected(_IModule7000DEvents_LiveFiberDetectedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_LiveFiberDetectedDelegate != null) && sink.m_LiveFiberDetectedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers an AutoSettingsStarted handler. Every subscription, of this event or any
        /// other, adds exactly one entry to the shared helper list.
        /// </summary>
        public void add_AutoSettingsStarted(_IModule7000DEvents_AutoSettingsStartedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AutoSettingsStartedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes an AutoSettingsStarted handler. For example, with a single helper in the
        /// list, size is 1, so a match also releases the connection point and nulls both fields.
        /// </summary>
        public void remove_AutoSettingsStarted(_IModule7000DEvents_AutoSettingsStartedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_AutoSettingsStartedDelegate != null) && sink.m_AutoSettingsStartedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a FirstConnectorCheckStarted subscription. If Init throws, nothing is advised and
        /// the lock is released by the finally block.
        /// </summary>
        public void add_FirstConnectorCheckStarted(_IModule7000DEvents_FirstConnectorCheckStartedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FirstConnectorCheckStartedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one FirstConnectorCheckStarted subscription by delegate equality, leaving the
        /// others, including duplicates of the same handler, connected.
        /// </summary>
        public void remove_FirstConnectorCheckStarted(_IModule7000DEvents_FirstConnectorCheckStartedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_FirstConnectorCheckStartedDelegate != null) && sink.m_FirstConnectorCheckStartedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Advises a helper for the DisconnectedFromModule handler on the shared connection point,
        /// after looking it up if this is the first live subscription.
        /// </summary>
        public void add_DisconnectedFromModule(_IModule7000DEvents_DisconnectedFromModuleEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DisconnectedFromModuleDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes a DisconnectedFromModule handler. The helper leaves the list before
        /// Unadvise is called with its cookie.
        /// </summary>
        public void remove_DisconnectedFromModule(_IModule7000DEvents_DisconnectedFromModuleEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_DisconnectedFromModuleDelegate != null) && sink.m_DisconnectedFromModuleDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a ConnectedToModule handler through a newly advised helper, stored with its
        /// cookie at the end of the list.
        /// </summary>
        public void add_ConnectedToModule(_IModule7000DEvents_ConnectedToModuleEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ConnectedToModuleDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first matching ConnectedToModule helper. If other subscriptions remain, the
        /// connection point and list are kept for them.
        /// </summary>
        public void remove_ConnectedToModule(_IModule7000DEvents_ConnectedToModuleEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_ConnectedToModuleDelegate != null) && sink.m_ConnectedToModuleDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a ModuleChanged handler. The helper's ModuleChanged slot is the one its
        /// remove_ counterpart compares against.
        /// </summary>
        public void add_ModuleChanged(_IModule7000DEvents_ModuleChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ModuleChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes a ModuleChanged handler. An unknown delegate causes a full scan that
        /// changes nothing.
        /// </summary>
        public void remove_ModuleChanged(_IModule7000DEvents_ModuleChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_ModuleChangedDelegate != null) && sink.m_ModuleChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a ModuleNotPresent subscription, running Init when no connection point is held and
        /// then advising a new helper.
        /// </summary>
        public void add_ModuleNotPresent(_IModule7000DEvents_ModuleNotPresentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ModuleNotPresentDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one ModuleNotPresent subscription. The connection point is released only when
        /// this was the last helper of any event.
        /// </summary>
        public void remove_ModuleNotPresent(_IModule7000DEvents_ModuleNotPresentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_ModuleNotPresentDelegate != null) && sink.m_ModuleNotPresentDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a ConnectingToModule handler. The new helper gets its own cookie from Advise
        /// before it is listed.
        /// </summary>
        public void add_ConnectingToModule(_IModule7000DEvents_ConnectingToModuleEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ConnectingToModuleDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Ends the first ConnectingToModule subscription equal to the handler, then stops
        /// searching.
        /// </summary>
        public void remove_ConnectingToModule(_IModule7000DEvents_ConnectingToModuleEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_ConnectingToModuleDelegate != null) && sink.m_ConnectingToModuleDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a SourceModeStopped handler on a new helper advised on the shared connection
        /// point.
        /// </summary>
        public void add_SourceModeStopped(_IModule7000DEvents_SourceModeStoppedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SourceModeStoppedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one SourceModeStopped helper. When the list held only that helper, the following
        /// add_ call of any event performs a new lookup through Init.
        /// </summary>
        public void remove_SourceModeStopped(_IModule7000DEvents_SourceModeStoppedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_SourceModeStoppedDelegate != null) && sink.m_SourceModeStoppedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a VflStopped subscription by the same lock, lazy lookup, Advise and list steps used
        /// for every other event here.
        /// </summary>
        public void add_VflStopped(_IModule7000DEvents_VflStoppedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IModule7000DEvents_SinkHelper helper = new _IModule7000DEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VflStoppedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes a VflStopped handler by ending the first matching helper's connection,
        /// releasing the connection point if the list becomes empty.
        /// </summary>
        public void remove_VflStopped(_IModule7000DEvents_VflStoppedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < size); index = (index + 1))
                    {
                        _IModule7000DEvents_SinkHelper sink = ((_IModule7000DEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sink.m_VflStoppedDelegate != null) && sink.m_VflStoppedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((size <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Keeps the source as a connection point container. The connection point lookup waits
        /// until the first add_ call, so a provider that never gets a subscriber never asks for
        /// one.
        /// </summary>
        public _IModule7000DEvents_EventProvider(Object container)
        {
            // The cast throws InvalidCastException when the object does not implement
            // IConnectionPointContainer, so an unsuitable container fails here rather than at the
            // first subscription.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs the Finalize teardown on demand, then removes the object from finalization so the
        /// garbage collector does not also call the finalizer later.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
