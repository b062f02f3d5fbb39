/*
 * Connects handlers for four events to a COM connection point. Each add method runs Init when no
 * connection point is held, wraps the handler in a new sink helper and registers it with Advise.
 * It then keeps the helper and its cookie in a shared list. Each remove method unregisters the
 * first helper whose delegate for its event equals the handler; when that was the last helper, it
 * releases the connection point so the next add starts over. All add and remove methods lock on
 * this instance.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class IMacUtilizationSamplesEvents_EventProvider : IMacUtilizationSamplesEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor; Init reads it each time the connection point has to be
        /// looked up again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per added handler; null before the first add and again after the last
        /// helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and after the last remove; the add methods test it to decide
        /// whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Replaces both the connection point and the list, so the add methods call it only while
        /// the connection point is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0xc1, 0x2d, 0x9a, 12, 0xbb, 0x7c, 0x7b, 0x43, 0x85, 0x60, 0xf7, 5, 0x90, 0x66, 0xec, 0xdf });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call advises a separate sink, so adding the same handler twice registers two sinks
        /// and needs two removals.
        /// </summary>
        public void add_Layer2BandwidthRecordsAdded(IMacUtilizationSamplesEvents_Layer2BandwidthRecordsAddedEventHandler eventHandler)
        {
            // Locking on this instance serializes adds and removes, so Init cannot run twice and
            // the list is never changed by two threads at once.
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IMacUtilizationSamplesEvents_SinkHelper sinkObject = new IMacUtilizationSamplesEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise hands the sink to the COM object and returns the cookie that Unadvise
                // needs later.
                this.m_ConnectionPoint.Advise(sinkObject, out pdwCookie);
                sinkObject.m_dwCookie = pdwCookie;
                // Only this event's delegate field is set on the helper, so remove methods for
                // other events skip it because their field is null.
                sinkObject.m_Layer2BandwidthRecordsAddedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(sinkObject);
            }
            finally
            {
                // Exit in finally releases the lock even when Init or Advise throws.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Does nothing when no helper is registered or none matches; otherwise it removes only the
        /// first match.
        /// </summary>
        public void remove_Layer2BandwidthRecordsAdded(IMacUtilizationSamplesEvents_Layer2BandwidthRecordsAddedEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try
            {
                // Null here means nothing was added since construction or since the last helper
                // was removed.
                if (m_aEventSinkHelpers != null)
                {
                    IMacUtilizationSamplesEvents_SinkHelper helper;
                    // count is read before RemoveAt; the loop breaks right after a removal, so the
                    // outdated bound is never used for indexing.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        helper = (IMacUtilizationSamplesEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate equality compares target and method, so a new delegate to the
                        // same method on the same object also matches.
                        if ((helper.m_Layer2BandwidthRecordsAddedDelegate != null) && helper.m_Layer2BandwidthRecordsAddedDelegate.Equals(eventHandler))
                        {
                            // The helper leaves the list before Unadvise, so if Unadvise throws,
                            // the list no longer refers to it.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, counting helpers of all four
                            // events. With two handlers added, the first removal sees 2 and keeps
                            // the connection point; the second sees 1 and releases it.
                            if (count == 1)
                            {
                                // Releasing the wrapper and nulling both fields makes the next add
                                // call Init again for a fresh connection point and list.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the other add methods, except that the handler goes into the
        /// updated-record delegate field.
        /// </summary>
        public void add_Layer2BandwidthRecordUpdated(IMacUtilizationSamplesEvents_Layer2BandwidthRecordUpdatedEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IMacUtilizationSamplesEvents_SinkHelper sinkObject = new IMacUtilizationSamplesEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkObject, out pdwCookie);
                sinkObject.m_dwCookie = pdwCookie;
                sinkObject.m_Layer2BandwidthRecordUpdatedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(sinkObject);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only helpers created for this event have a non-null updated-record delegate, so handlers
        /// of other events are never removed here.
        /// </summary>
        public void remove_Layer2BandwidthRecordUpdated(IMacUtilizationSamplesEvents_Layer2BandwidthRecordUpdatedEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    IMacUtilizationSamplesEvents_SinkHelper helper;
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        helper = (IMacUtilizationSamplesEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_Layer2BandwidthRecordUpdatedDelegate != null) && helper.m_Layer2BandwidthRecordUpdatedDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers the handler on its own advised sink, storing it in the list-cleared delegate
        /// field.
        /// </summary>
        public void add_Layer2BandwidthListCleared(IMacUtilizationSamplesEvents_Layer2BandwidthListClearedEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IMacUtilizationSamplesEvents_SinkHelper sinkObject = new IMacUtilizationSamplesEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkObject, out pdwCookie);
                sinkObject.m_dwCookie = pdwCookie;
                sinkObject.m_Layer2BandwidthListClearedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(sinkObject);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only helpers whose list-cleared delegate equals the handler; the last removal
        /// releases the connection point.
        /// </summary>
        public void remove_Layer2BandwidthListCleared(IMacUtilizationSamplesEvents_Layer2BandwidthListClearedEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    IMacUtilizationSamplesEvents_SinkHelper helper;
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        helper = (IMacUtilizationSamplesEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_Layer2BandwidthListClearedDelegate != null) && helper.m_Layer2BandwidthListClearedDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same lazy Init, Advise and list-add order as the other add methods.
        /// </summary>
        public void add_Layer2BandwidthListCreated(IMacUtilizationSamplesEvents_Layer2BandwidthListCreatedEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IMacUtilizationSamplesEvents_SinkHelper sinkObject = new IMacUtilizationSamplesEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkObject, out pdwCookie);
                sinkObject.m_dwCookie = pdwCookie;
                sinkObject.m_Layer2BandwidthListCreatedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(sinkObject);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one helper per call; an unmatched handler leaves the list and connection
        /// point unchanged.
        /// </summary>
        public void remove_Layer2BandwidthListCreated(IMacUtilizationSamplesEvents_Layer2BandwidthListCreatedEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    IMacUtilizationSamplesEvents_SinkHelper helper;
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        helper = (IMacUtilizationSamplesEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_Layer2BandwidthListCreatedDelegate != null) && helper.m_Layer2BandwidthListCreatedDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the container only; no connection point is looked up until the first add.
        /// </summary>
        public IMacUtilizationSamplesEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs Finalize, and SuppressFinalize then stops the runtime from finalizing this object
        /// again.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
