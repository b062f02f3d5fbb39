/*
 * Bridges .NET event handlers to a COM connection point. Each add call creates a sink helper,
 * registers it through Advise, and keeps the returned cookie and the delegate in a shared list.
 * Init creates the connection point and the list lazily on the first add. A remove call unadvises
 * one matching sink, and when that sink was the last one it releases the connection point so a
 * later add starts over. Both event kinds share one list and one connection point, and every add
 * and remove runs under a monitor lock on the provider instance.
 */
namespace Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    ///  Manages connection point subscriptions for events.
    /// </summary>
    internal sealed partial class _IKernOSApplicationStubEvents_EventProvider : _IKernOSApplicationStubEvents_Event, System.IDisposable
    {
        // Private implementation
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed handler of either event; it is null until the first
        /// add and again after the last sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no live subscription, and the add methods use that as the signal to call
        /// Init.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null;
            // Interface identifier of the event interface whose connection point is looked up in
            // the container.
            System.Guid g = new Guid(new Byte[]{13, 244, 169, 249, 51, 1, 110, 66, 180, 87, 130, 235, 88, 149, 14, 217});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        } 

        public void add_QueryEndSession(_IKernOSApplicationStubEvents_QueryEndSessionEventHandler eventHandler)
        {
            // Locking the instance keeps lazy Init and list changes from interleaving with
            // concurrent add or remove calls.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                    this.Init();
                _IKernOSApplicationStubEvents_SinkHelper sinkHelper = new _IKernOSApplicationStubEvents_SinkHelper();
                int cookie = 0;
                // Advise returns the cookie that Unadvise needs later, and storing it on the
                // helper lets remove cancel exactly this subscription.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_QueryEndSessionDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_QueryEndSession(_IKernOSApplicationStubEvents_QueryEndSessionEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Nothing has been subscribed yet, or every sink was already removed, so there is
                // nothing to unadvise.
                if ((this.m_aEventSinkHelpers == null))
                    return;
                // The count is taken before removal and includes sinks of both events, which is
                // what decides whether the connection point is torn down.
                int len = this.m_aEventSinkHelpers.Count;
                for (int i = 0; (i < len); i = (i + 1))
                {
                    _IKernOSApplicationStubEvents_SinkHelper sinkHelper = ((_IKernOSApplicationStubEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // Delegates are compared with Equals, and only the first matching helper is
                    // removed per call, so a handler added twice needs two removes.
                    if (((sinkHelper.m_QueryEndSessionDelegate != null) 
                                && sinkHelper.m_QueryEndSessionDelegate.Equals(eventHandler)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // For example, with two sinks (one per event) len is 2, so after removing
                        // one the loop stops and the connection point stays alive for the other.
                        if ((len > 1))
                            break;
                        // A len of 1 means the removed sink was the last, so the COM reference is
                        // released and both fields are reset, and the next add runs Init again.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void add_ChangeUsageMode(_IKernOSApplicationStubEvents_ChangeUsageModeEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                    this.Init();
                _IKernOSApplicationStubEvents_SinkHelper sinkHelper = new _IKernOSApplicationStubEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ChangeUsageModeDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_ChangeUsageMode(_IKernOSApplicationStubEvents_ChangeUsageModeEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Same teardown rules as remove_QueryEndSession, but matching on the
                // ChangeUsageMode delegate instead.
                if ((this.m_aEventSinkHelpers == null))
                    return;
                int len = this.m_aEventSinkHelpers.Count;
                for (int i = 0; (i < len); i = (i + 1))
                {
                    _IKernOSApplicationStubEvents_SinkHelper sinkHelper = ((_IKernOSApplicationStubEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_ChangeUsageModeDelegate != null) 
                                && sinkHelper.m_ChangeUsageModeDelegate.Equals(eventHandler)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Breaking right after RemoveAt also matters because the list has shifted,
                        // so len and i no longer line up with its contents.
                        if ((len > 1))
                            break;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        // Constructor
        
        public _IKernOSApplicationStubEvents_EventProvider(object container)
        {
            // Only the container is stored here; the connection point lookup is deferred until the
            // first handler is added.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose()
        {
            this.Finalize();
            // The cleanup has already run, so suppressing finalization stops the garbage collector
            // from running it a second time.
            System.GC.SuppressFinalize(this);
        }
    }
}
