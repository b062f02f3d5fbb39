/*
 * Bridges COM connection-point events to .NET delegates for four battery-related events. The
 * constructor stores a connection-point container. The first handler added for any event looks up
 * a single shared connection point. Each added handler gets its own sink helper, which is advised
 * on that point, and the returned cookie is kept on the helper. Removing a handler unadvises the
 * first helper holding an equal delegate; once the last helper is gone the point is released, so
 * the next add looks it up again. Dispose unadvises any remaining helpers, and all shared state
 * changes under a lock on the instance.
 */
namespace Ralsanex.Kernos.Plc.PlcBattery.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using Ralsanex.Selnerix.Plc.PlcBattery.Interop;

    internal sealed class _IBatteryEvents_EventProvider : _IBatteryEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; Init queries it for the connection point each time the
        /// point is null.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per added handler, in add order; null before Init and again after the
        /// last removal or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; every add method tests this to decide whether Init must run
        /// first.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the interface ID below and starts an empty helper
        /// list; callers hold the lock and call it only while the point is null.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmpCP;

            // Identifies the outgoing interface whose connection point is requested from the
            // container.
            Guid g = new Guid(0xcb7a473d, 0x9cfd, 0x40f7, 0xb9, 0x4f, 0x39, 0x65, 0xe8, 0xa9, 0xb7, 0xb6);

            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmpCP);
            m_ConnectionPoint = (UCOMIConnectionPoint) tmpCP;
            m_aEventSinkHelpers = new ArrayList();

            return;
        }

        /// <summary>
        /// Each call creates a new helper and a new advise, even for a delegate already added, so
        /// adding the same handler twice gives two connections and two list entries.
        /// </summary>
        public void add_DeviceChange(_IBatteryEvents_DeviceChangeEventHandler h)
        {
            _IBatteryEvents_SinkHelper helper;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                helper = new _IBatteryEvents_SinkHelper();
                int cookie = 0;
                // Advise returns a cookie identifying this connection; storing it lets the
                // matching remove or Dispose Unadvise exactly this helper.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DeviceChangeDelegate = h;

                m_aEventSinkHelpers.Add(helper);
            }

            return;
        }

        /// <summary>
        /// Removes only the first helper whose device-change delegate equals h; an unknown handler,
        /// or a call while the list is null, does nothing.
        /// </summary>
        public void remove_DeviceChange(_IBatteryEvents_DeviceChangeEventHandler h)
        {
            lock (this)
            {
                // Read before removing, so count == 1 below means the list has just become empty.
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

                for (int index = 0; index < count; index++)
                {
                    _IBatteryEvents_SinkHelper helper = (_IBatteryEvents_SinkHelper) m_aEventSinkHelpers[index];
                    if (helper.m_DeviceChangeDelegate != null && helper.m_DeviceChangeDelegate.Equals(h))
                    {
                        // The break right after RemoveAt stops the loop from using indices that
                        // have shifted.
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: add A, then B, giving count 2; removing B keeps the point, and
                        // then removing A sees count 1 and releases it.
                        if (count == 1)
                        {
                            // With no sinks left, the point is released and nulled, so a later add
                            // goes through Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Same pattern as add_DeviceChange, storing the handler in the estimated-time slot of its
        /// own helper.
        /// </summary>
        public void add_EstimatedTimeChange(_IBatteryEvents_EstimatedTimeChangeEventHandler h)
        {
            _IBatteryEvents_SinkHelper helper;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                helper = new _IBatteryEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EstimatedTimeChangeDelegate = h;

                m_aEventSinkHelpers.Add(helper);
            }

            return;
        }

        /// <summary>
        /// Same matching and teardown as remove_DeviceChange, comparing only the estimated-time
        /// delegate.
        /// </summary>
        public void remove_EstimatedTimeChange(_IBatteryEvents_EstimatedTimeChangeEventHandler h)
        {
            lock (this)
            {
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

                for (int index = 0; index < count; index++)
                {
                    _IBatteryEvents_SinkHelper helper = (_IBatteryEvents_SinkHelper) m_aEventSinkHelpers[index];
                    if (helper.m_EstimatedTimeChangeDelegate != null && helper.m_EstimatedTimeChangeDelegate.Equals(h))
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

            return;
        }

        /// <summary>
        /// Same pattern as add_DeviceChange, storing the handler in the current-capacity slot.
        /// </summary>
        public void add_CurrentCapacityChange(_IBatteryEvents_CurrentCapacityChangeEventHandler h)
        {
            _IBatteryEvents_SinkHelper helper;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                helper = new _IBatteryEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CurrentCapacityChangeDelegate = h;

                m_aEventSinkHelpers.Add(helper);
            }

            return;
        }

        /// <summary>
        /// Same matching and teardown as remove_DeviceChange, comparing only the current-capacity
        /// delegate.
        /// </summary>
        public void remove_CurrentCapacityChange(_IBatteryEvents_CurrentCapacityChangeEventHandler h)
        {
            lock (this)
            {
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

                for (int index = 0; index < count; index++)
                {
                    _IBatteryEvents_SinkHelper helper = (_IBatteryEvents_SinkHelper) m_aEventSinkHelpers[index];
                    if (helper.m_CurrentCapacityChangeDelegate != null && helper.m_CurrentCapacityChangeDelegate.Equals(h))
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

            return;
        }

        /// <summary>
        /// Same pattern as add_DeviceChange, storing the handler in the AC-line-status slot.
        /// </summary>
        public void add_ACLineStatusChange(_IBatteryEvents_ACLineStatusChangeEventHandler h)
        {
            _IBatteryEvents_SinkHelper helper;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                helper = new _IBatteryEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ACLineStatusChangeDelegate = h;

                m_aEventSinkHelpers.Add(helper);
            }

            return;
        }

        /// <summary>
        /// Same matching and teardown as remove_DeviceChange, comparing only the AC-line-status
        /// delegate.
        /// </summary>
        public void remove_ACLineStatusChange(_IBatteryEvents_ACLineStatusChangeEventHandler h)
        {
            lock (this)
            {
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

                for (int index = 0; index < count; index++)
                {
                    _IBatteryEvents_SinkHelper helper = (_IBatteryEvents_SinkHelper) m_aEventSinkHelpers[index];
                    if (helper.m_ACLineStatusChangeDelegate != null && helper.m_ACLineStatusChangeDelegate.Equals(h))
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

            return;
        }

        /// <summary>
        /// The argument is cast to the container interface here, so an object that does not
        /// implement it throws InvalidCastException at construction, not at the first add.
        /// </summary>
        public _IBatteryEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }

        /// <summary>
        /// Unadvises every remaining helper by its cookie, then releases the point; if nothing was
        /// added or everything was removed, only SuppressFinalize runs.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IBatteryEvents_SinkHelper helper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }
    }
}
