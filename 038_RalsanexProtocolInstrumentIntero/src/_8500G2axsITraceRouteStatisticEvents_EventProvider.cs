/*
 * Bridges COM trace-route statistic events to .NET delegates. Each add_ method runs Init when
 * there is no connection point, creates one sink helper per handler, advises it to the COM source
 * and keeps the helper with its cookie in m_aEventSinkHelpers. COM then calls RecordAdded, Created
 * or Cleared on every advised helper, and each helper forwards only to the one delegate it holds.
 * Each remove_ method unadvises the first matching helper and, when the last helper goes, releases
 * the connection point so the next add starts over. Every add and remove locks on this instance.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITraceRouteStatisticEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents
    {
        /// <summary>
        /// Each helper has at most one of these three delegates set, by whichever add_ method
        /// created it; the other two stay null.
        /// </summary>
        public ITraceRouteStatisticEvents_RecordAddedEventHandler m_RecordAddedDelegate;

        public ITraceRouteStatisticEvents_CreatedEventHandler m_CreatedDelegate;

        public ITraceRouteStatisticEvents_ClearedEventHandler m_ClearedDelegate;

        /// <summary>
        /// Cookie returned by Advise; the remove_ methods pass it to Unadvise to end this helper's
        /// subscription.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// COM calls this on every advised helper, so helpers created for Created or Cleared also
        /// land here and do nothing because their m_RecordAddedDelegate is null.
        /// </summary>
        public void RecordAdded(string strIpAddress)
        {
            if ((m_RecordAddedDelegate != null))
            {
                m_RecordAddedDelegate(strIpAddress);
                return;
            }
        }

        /// <summary>
        /// With three handlers of different kinds advised, one Created call from COM reaches three
        /// helpers but invokes only the one delegate set by add_Created.
        /// </summary>
        public void Created()
        {
            if ((m_CreatedDelegate != null))
            {
                m_CreatedDelegate();
                return;
            }
        }

        /// <summary>
        /// A handler added twice gets two helpers, so it runs twice for each Cleared call.
        /// </summary>
        public void Cleared()
        {
            if ((m_ClearedDelegate != null))
            {
                m_ClearedDelegate();
                return;
            }
        }

        /// <summary>
        /// All delegates start null, so a new helper ignores events until its add_ method assigns
        /// one, which happens only after Advise has returned.
        /// </summary>
        internal ITraceRouteStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_RecordAddedDelegate = null;
            m_CreatedDelegate = null;
            m_ClearedDelegate = null;
        }
    }

    internal sealed partial class ITraceRouteStatisticEvents_EventProvider : ITraceRouteStatisticEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and kept; Init asks it for the connection point each time
        /// the subscription list has been emptied.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Null before the first Init and again after the last helper is removed; otherwise holds
        /// the helpers in the order they were added, which is the order the remove_ methods search.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means no subscription is active, and the add_ methods test it to decide whether to
        /// run Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            // Identifies the event interface whose connection point is requested; a failing lookup
            // is thrown as an exception before either field is changed.
            System.Guid g = new System.Guid(new byte[] {173, (byte)233, (byte)123, (byte)45, (byte)82, (byte)54, (byte)18, (byte)66, (byte)161, (byte)40, (byte)232, (byte)174, (byte)82, (byte)56, (byte)198, (byte)57});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes h through a new helper and then stores the cookie and delegate on it; if
        /// Advise throws, the helper is never listed and finally still releases the lock.
        /// </summary>
        public void add_RecordAdded(Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_RecordAddedEventHandler h)
        {
            // Locking on this instance makes Init, Advise and the list change one step for each
            // caller, so concurrent adds and removes cannot interleave.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper sh = new Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper();
                int nCookie = 0;
                // Advise passes the helper to COM as the sink and returns the cookie that later
                // identifies it to Unadvise.
                m_ConnectionPoint.Advise(sh, out nCookie);
                sh.m_dwCookie = nCookie;
                sh.m_RecordAddedDelegate = h;
                m_aEventSinkHelpers.Add(sh);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes only the first helper whose RecordAdded delegate equals h, so a handler added
        /// twice needs two removals, and an h that was never added is ignored.
        /// </summary>
        public void remove_RecordAdded(Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_RecordAddedEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null before the first add and after the last removal, in which case there is
                // nothing to unsubscribe.
                if ((m_aEventSinkHelpers != null))
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIndex = 0;
                    // nCount is read once, and the loop breaks right after RemoveAt, so the
                    // shortened list is never indexed with the old count.
                    if ((nIndex < nCount))
                    {
                        do
                        {
                            Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper sh = ((Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper)(m_aEventSinkHelpers[nIndex]));
                            if (((sh.m_RecordAddedDelegate != null) 
                                        && (sh.m_RecordAddedDelegate.Equals(h) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIndex);
                                m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                                // nCount is the size before removal, so 1 means the list is now
                                // empty. For example, with two helpers, removing one leaves one
                                // and keeps the connection point, and removing the other then sees
                                // nCount 1 and releases it.
                                if ((nCount == 1))
                                {
                                    // Releasing the connection point and nulling both fields makes
                                    // the next add_ run Init again and fetch a fresh connection
                                    // point.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIndex = (nIndex + 1);
                        }
                        while ((nIndex < nCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_RecordAdded, but the new helper carries only the Created delegate and
        /// so reacts to Created calls alone.
        /// </summary>
        public void add_Created(Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_CreatedEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper sh = new Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(sh, out nCookie);
                sh.m_dwCookie = nCookie;
                sh.m_CreatedDelegate = h;
                m_aEventSinkHelpers.Add(sh);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The count check covers helpers of every kind, so removing a Created helper still
        /// releases the connection point when it was the last subscription of any kind.
        /// </summary>
        public void remove_Created(Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_CreatedEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIndex = 0;
                    if ((nIndex < nCount))
                    {
                        do
                        {
                            Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper sh = ((Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper)(m_aEventSinkHelpers[nIndex]));
                            // Delegate.Equals compares target and method, so a new delegate built
                            // from the same method and instance matches the one that was added.
                            if (((sh.m_CreatedDelegate != null) 
                                        && (sh.m_CreatedDelegate.Equals(h) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIndex);
                                m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                                if ((nCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIndex = (nIndex + 1);
                        }
                        while ((nIndex < nCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Like the other add_ methods, this creates a separate helper even when h is already
        /// subscribed.
        /// </summary>
        public void add_Cleared(Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_ClearedEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper sh = new Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(sh, out nCookie);
                sh.m_dwCookie = nCookie;
                sh.m_ClearedDelegate = h;
                m_aEventSinkHelpers.Add(sh);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirrors remove_RecordAdded, matching on the Cleared delegate only.
        /// </summary>
        public void remove_Cleared(Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_ClearedEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIndex = 0;
                    if ((nIndex < nCount))
                    {
                        do
                        {
                            Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper sh = ((Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents_SinkHelper)(m_aEventSinkHelpers[nIndex]));
                            if (((sh.m_ClearedDelegate != null) 
                                        && (sh.m_ClearedDelegate.Equals(h) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIndex);
                                m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                                if ((nCount == 1))
                                {
                                    // Reached only when the removed helper was the last one in the
                                    // list.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIndex = (nIndex + 1);
                        }
                        while ((nIndex < nCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public ITraceRouteStatisticEvents_EventProvider(object objSource)
        {
            // The source must implement IConnectionPointContainer or this cast throws; no COM call
            // is made until the first add_.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            // Finalize runs here, and SuppressFinalize then keeps the garbage collector from
            // running it a second time.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
