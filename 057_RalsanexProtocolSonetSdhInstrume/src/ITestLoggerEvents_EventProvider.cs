/*
 * Routes four logger notifications from a COM object to .NET delegates through a single connection
 * point: log created, log cleared, record updated and record added. Each add_ method subscribes a
 * handler by creating a new sink, advising it on the connection point and keeping it in the sink
 * list with its cookie. The matching remove_ method finds the first sink holding an equal
 * delegate, unadvises it and drops it. The connection point is looked up lazily on the first add
 * and released when the last sink goes, so the next add looks it up again. Every add and remove
 * locks on the provider instance.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    internal sealed partial class ITestLoggerEvents_EventProvider : ITestLoggerEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// The constructor sets this once. Init queries it again each time the connection point has
        /// been released.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink per subscription, in the order they were added. It is null before the
        /// first add and again after the last sink is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until the first add and again after the last remove releases it. The add_ methods
        /// test this field to decide whether to call Init.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for a fixed event-interface GUID and replaces the sink
        /// list with an empty one. The add_ methods call it under the lock when m_ConnectionPoint
        /// is null; in that state the sink list is null as well.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmp = null;
            Guid g = new Guid(new byte[] {197, 163, 253, 127, 115, 194, 50, 68, 143, 161, 83, 121, 8, 216, 23, 43});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = ((UCOMIConnectionPoint)(tmp));
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        public void add_LogCreated(ITestLoggerEvents_LogCreatedEventHandler handler)
        {
            // Locking on the instance keeps concurrent adds and removes from interleaving their
            // updates to the list and the connection point. The finally block releases the lock
            // even if Init or Advise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each subscription gets its own sink and its own Advise call. Adding the same
                // handler twice therefore yields two sinks with two cookies, and two removes are
                // needed to drop both.
                ITestLoggerEvents_SinkHelper sinkObject = new ITestLoggerEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned by Advise identifies this sink's subscription and is what
                // the remove_ method later passes to Unadvise. If Advise throws, the sink is never
                // added to the list.
                this.m_ConnectionPoint.Advise(sinkObject, out cookie);
                sinkObject.m_dwCookie = cookie;
                // Only this event's delegate is set on the sink. remove_LogCreated therefore skips
                // sinks created for the other three events, whose LogCreated delegate stays null.
                sinkObject.m_LogCreatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkObject);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one subscription: the first sink whose LogCreated delegate equals
        /// handler. If nothing matches, the list and the connection point stay unchanged.
        /// </summary>
        public void remove_LogCreated(ITestLoggerEvents_LogCreatedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing has been added yet, or the last sink was already
                // removed, so there is nothing to unadvise.
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                // count is read before any removal, so count > 1 below means other sinks remain
                // once this one goes. Example: with 3 sinks and a match at index 1, RemoveAt(1)
                // and Unadvise run, then the loop breaks, leaving 2 sinks and the connection open.
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < count); index = (index + 1))
                {
                    ITestLoggerEvents_SinkHelper sinkObject = ((ITestLoggerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkObject.m_LogCreatedDelegate != null) 
                                && (sinkObject.m_LogCreatedDelegate.Equals(handler) == true)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkObject.m_dwCookie);
                        if ((count > 1))
                        {
                            // Breaking straight after RemoveAt stops the loop from indexing the
                            // now shorter list with the stale count.
                            break;
                        }
                        // With count 1 the removed sink was the last one. The connection point's
                        // COM reference is released and both fields are nulled, so the next add_
                        // call runs Init and looks the connection point up again.
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        
        /// <summary>
        /// Follows the same subscription steps as add_LogCreated but stores handler in the sink's
        /// LogCleared slot. Sinks from all four add_ methods share the one list and connection
        /// point.
        /// </summary>
        public void add_LogCleared(ITestLoggerEvents_LogClearedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ITestLoggerEvents_SinkHelper sinkObject = new ITestLoggerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkObject, out cookie);
                sinkObject.m_dwCookie = cookie;
                sinkObject.m_LogClearedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkObject);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches on the LogCleared delegate only. Removing the last remaining sink, whatever its
        /// event, still releases the shared connection point.
        /// </summary>
        public void remove_LogCleared(ITestLoggerEvents_LogClearedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < count); index = (index + 1))
                {
                    ITestLoggerEvents_SinkHelper sinkObject = ((ITestLoggerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkObject.m_LogClearedDelegate != null) 
                                && (sinkObject.m_LogClearedDelegate.Equals(handler) == true)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkObject.m_dwCookie);
                        if ((count > 1))
                        {
                            break;
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        
        /// <summary>
        /// Subscribes a record-updated handler using the same steps, lock and lazy Init as
        /// add_LogCreated.
        /// </summary>
        public void add_LogRecordUpdated(ITestLoggerEvents_LogRecordUpdatedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ITestLoggerEvents_SinkHelper sinkObject = new ITestLoggerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkObject, out cookie);
                sinkObject.m_dwCookie = cookie;
                sinkObject.m_LogRecordUpdatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkObject);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first sink whose LogRecordUpdated delegate equals handler, with the same
        /// last-sink release rule as remove_LogCreated.
        /// </summary>
        public void remove_LogRecordUpdated(ITestLoggerEvents_LogRecordUpdatedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < count); index = (index + 1))
                {
                    ITestLoggerEvents_SinkHelper sinkObject = ((ITestLoggerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkObject.m_LogRecordUpdatedDelegate != null) 
                                && (sinkObject.m_LogRecordUpdatedDelegate.Equals(handler) == true)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkObject.m_dwCookie);
                        if ((count > 1))
                        {
                            break;
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        
        /// <summary>
        /// Subscribes a record-added handler through a new sink and cookie, exactly as
        /// add_LogCreated does for its event.
        /// </summary>
        public void add_LogRecordAdded(ITestLoggerEvents_LogRecordAddedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ITestLoggerEvents_SinkHelper sinkObject = new ITestLoggerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkObject, out cookie);
                sinkObject.m_dwCookie = cookie;
                sinkObject.m_LogRecordAddedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkObject);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Mirrors remove_LogCreated, matching on the LogRecordAdded delegate.
        /// </summary>
        public void remove_LogRecordAdded(ITestLoggerEvents_LogRecordAddedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < count); index = (index + 1))
                {
                    ITestLoggerEvents_SinkHelper sinkObject = ((ITestLoggerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkObject.m_LogRecordAddedDelegate != null) 
                                && (sinkObject.m_LogRecordAddedDelegate.Equals(handler) == true)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkObject.m_dwCookie);
                        if ((count > 1))
                        {
                            break;
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        
        /// <summary>
        /// The cast throws InvalidCastException for an object without the container interface. No
        /// connection point is looked up here; that waits for the first add.
        /// </summary>
        public ITestLoggerEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs the finalization cleanup now, then suppresses the finalizer so the GC does not
        /// repeat it.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
