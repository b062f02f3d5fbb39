/*
 * Exposes RecordAdded, Created and Cleared as .NET events backed by a single COM connection point
 * for IPingStatisticEvents on the container given to the constructor. The first add of any event
 * calls Init to find the connection point and create the helper list. Every add then creates its
 * own sink helper, Advises it and keeps the cookie. A remove Unadvises the first helper holding an
 * equal delegate for that event. Once no helper of any event is left, it releases the connection
 * point so a later add starts over.
 */
using System;
using System.Runtime;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IPingStatisticEvents_EventProvider :
    IPingStatisticEvents_Event, IDisposable
    {

        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        /// <summary>
        /// Holds the live sink helpers of all three events together; null before the first add and
        /// again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet connected or already released; each add tests it to decide whether
        /// Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        /// <summary>
        /// Each add accessor calls this while holding the instance lock, so both fields are
        /// replaced together.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid IID_IPingStatisticEvents = new System.Guid(new byte[] { 0xF1, 0x1E, 0x70, 0x3D, 0x74, 0xC8, 0x33, 0x4B, 0xAD, 0x72, 0xD9, 0xCB, 0xA4, 0x22, 0x68, 0x4C });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IPingStatisticEvents, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each handler added gets its own sink helper and cookie, so adding the same delegate
        /// twice registers two sinks and needs two removes.
        /// </summary>
        public event IPingStatisticEvents_RecordAddedEventHandler RecordAdded
        {
            add
            {
                // Locking on this serializes every add and remove of the three events, which share
                // the connection point and helper list.
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IPingStatisticEvents_SinkHelper sinkHelper =
                    new IPingStatisticEvents_SinkHelper();
                    int cookie = 0;
                    // Advise returns the cookie for this registration; if it throws, the helper is
                    // never added to the list, and finally still releases the lock.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The delegate is set after Advise, so an event arriving in between reaches a
                    // sink whose slot is still null and is ignored by its null check.
                    sinkHelper.m_RecordAddedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // Null when no handler was ever added or all were removed; removing then does
                    // nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        int index;
                        int count;
                        for (index = 0, count = m_aEventSinkHelpers.Count; index < count; index += 1)
                        {
                            IPingStatisticEvents_SinkHelper sinkHelper =
                            (IPingStatisticEvents_SinkHelper)
                            this.m_aEventSinkHelpers[index];
                            // The list mixes helpers of all three events, so only a helper whose
                            // RecordAdded slot equals value matches; a delegate that is not found
                            // changes nothing.
                            if (sinkHelper.m_RecordAddedDelegate != null &&
                            sinkHelper.m_RecordAddedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count is the size before RemoveAt, so 1 means the list is now
                                // empty. Example: with one RecordAdded and one Cleared helper,
                                // count is 2, so removing RecordAdded keeps the connection point
                                // for Cleared.
                                if (count == 1)
                                {
                                    // Nulling both fields afterwards makes the next add call Init
                                    // again.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Stops at the first match, so one equal delegate is removed per
                                // call, and the captured count is never used after RemoveAt.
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
        }

        /// <summary>
        /// Same add and remove scheme as RecordAdded, using the helper's Created slot.
        /// </summary>
        public event IPingStatisticEvents_CreatedEventHandler Created
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IPingStatisticEvents_SinkHelper sinkHelper =
                    new IPingStatisticEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_CreatedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index;
                        int count;
                        for (index = 0, count = m_aEventSinkHelpers.Count; index < count; index += 1)
                        {
                            IPingStatisticEvents_SinkHelper sinkHelper =
                            (IPingStatisticEvents_SinkHelper)
                            this.m_aEventSinkHelpers[index];
                            if (sinkHelper.m_CreatedDelegate != null &&
                            sinkHelper.m_CreatedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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
        }

        /// <summary>
        /// Same scheme for Cleared; its helpers share the list, so removing the last Cleared
        /// handler releases the connection point only if no other event's helper remains.
        /// </summary>
        public event IPingStatisticEvents_ClearedEventHandler Cleared
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IPingStatisticEvents_SinkHelper sinkHelper =
                    new IPingStatisticEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_ClearedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index;
                        int count;
                        for (index = 0, count = m_aEventSinkHelpers.Count; index < count; index += 1)
                        {
                            IPingStatisticEvents_SinkHelper sinkHelper =
                            (IPingStatisticEvents_SinkHelper)
                            this.m_aEventSinkHelpers[index];
                            if (sinkHelper.m_ClearedDelegate != null &&
                            sinkHelper.m_ClearedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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
        }

        /// <summary>
        /// Only stores the container; nothing is looked up until the first handler is added. A
        /// non-container argument throws InvalidCastException.
        /// </summary>
        public IPingStatisticEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer =
            (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
            pContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
