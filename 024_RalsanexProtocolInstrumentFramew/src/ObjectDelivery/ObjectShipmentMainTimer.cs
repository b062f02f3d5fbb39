/*
 * Drives registered tick receivers from one thread-pool timer that first fires after one second
 * and then every second. A lock guards subscriptions. Each tick walks a copy of the list, so
 * receivers are called outside the lock. Dispose stops the timer but keeps the subscriptions.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    internal sealed class ObjectShipmentMainTimer : IObjectShipmentMainTimer, IDisposable
    {
        private Timer m_timer;
        private List<ITimerTickReceiver> m_clocks;
        private Object m_clocksLocker = new Object();

        public ObjectShipmentMainTimer()
        {
            m_timer = new Timer(new TimerCallback(ProcessTimer), null, 1000, 1000);
            m_clocks = new List<ITimerTickReceiver>();
        }

        private void ProcessTimer(Object stateInfo)
        {
            // Walking a snapshot means a receiver that subscribes or unsubscribes during a tick
            // does not change the list being iterated. A receiver removed mid-tick may still get
            // the tick in progress.
            IList<ITimerTickReceiver> clocks = GetClocks();
            foreach (ITimerTickReceiver clock in clocks)
            {
                clock.OnTick();
            }
        }

        public void SubscribeClock(ITimerTickReceiver clock)
        {
            lock(m_clocksLocker)
            {
                m_clocks.Add(clock);
            }
        }

        public void UnsubscribeClock(ITimerTickReceiver clock)
        {
            lock (m_clocksLocker)
            {
                m_clocks.Remove(clock);
            }
        }

        public bool IsEmpty { get { return m_clocks.Count == 0; } }
        
        private IList<ITimerTickReceiver> GetClocks()
        {
            IList<ITimerTickReceiver> clocks;
            lock (m_clocksLocker)
            {
                clocks = new List<ITimerTickReceiver>(m_clocks);
            }
            return clocks;
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }
}
