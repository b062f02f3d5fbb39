/*
 * Bridges a COM connection point to .NET event handlers: the constructor keeps the connection
 * point container, and the first add call looks up the connection point and starts the helper
 * list. Each added handler gets its own sink helper, advised separately so that its cookie can
 * later be unadvised on its own. Remove calls find the first helper whose delegate equals the
 * handler and unadvise it. Once the last helper goes, they release the connection point and drop
 * the list, so a later add starts over through Init. All add and remove calls lock on the provider
 * instance.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Threading;

    // Event provider class
    internal sealed partial class IInstrumentEvents_EventProvider : IInstrumentEvents_Event, IDisposable
    {
        // Methods
        private void Init()
        {
            UCOMIConnectionPoint cpoint = null;
            Guid IID_IInstrumentEvents = new Guid("0846ae18-750f-47a3-86e1-1231fd790ac5");
            // The connection point is looked up by the event interface ID declared above, on the
            // container kept by the constructor.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref IID_IInstrumentEvents, out cpoint);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) cpoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Connects lazily on the first add, and again after the last remove has released
                // the connection point.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IInstrumentEvents_SinkHelper helper = new IInstrumentEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM source and returns the cookie that the remove
                // methods later pass to Unadvise.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // A helper made here carries only this one delegate; its other delegate stays
                // null, which the remove methods check before comparing.
                helper.m_EvStateDescriptionChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IInstrumentEvents_SinkHelper helper = new IInstrumentEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EvStateChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The list is null before the first add and after the last helper was removed, so
                // the count is then 0 and nothing is done.
                int nSinkHelpers = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < nSinkHelpers)
                {
                    while (true)
                    {
                        IInstrumentEvents_SinkHelper helper = (IInstrumentEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Delegate Equals matches the same target and method, and only the first
                        // match is removed, so a handler added twice needs two removals.
                        if ((helper.m_EvStateDescriptionChangedDelegate != null) && helper.m_EvStateDescriptionChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // nSinkHelpers was counted before RemoveAt, so 1 means the list is now
                            // empty; with two helpers, the first removal keeps the connection and
                            // the second releases it.
                            if (nSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                        // No helper matched: returning here still runs the finally block, so the
                        // lock is released.
                        if (index >= nSinkHelpers)
                        {
                            return;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and release as remove_EvStateDescriptionChanged, matching on the
        /// state-changed delegate instead.
        /// </summary>
        public void remove_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int nSinkHelpers = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < nSinkHelpers)
                {
                    while (true)
                    {
                        IInstrumentEvents_SinkHelper helper = (IInstrumentEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_EvStateChangedDelegate != null) && helper.m_EvStateChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (nSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                        if (index >= nSinkHelpers)
                        {
                            return;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void Dispose()
        {
            // Finalize is called directly, then SuppressFinalize keeps the runtime from calling it
            // again.
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        public IInstrumentEvents_EventProvider(object container)
        {
            // The cast throws at once if the object is not a connection point container; no
            // connection is made until the first add.
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }

        // Fields
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler across both events; null before Init and after
        /// the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;
    }
}
