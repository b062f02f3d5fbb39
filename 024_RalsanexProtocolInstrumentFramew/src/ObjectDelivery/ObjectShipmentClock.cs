/*
 * Counts timer ticks and, on every m_frequency-th tick, asks each subscribed courier to send its
 * delayed shipments. Subscribing, unsubscribing and the emptiness check share one lock. Shipments
 * are sent from a copy of the list taken under that lock.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Framework.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    internal sealed class ObjectShipmentClock : IObjectShipmentClock, ITimerTickReceiver
    {
        // Data --------------------------------------------------------

        List<IObjectShipmentCourrier> m_courriers;

        /// <summary>
        /// Tick divisor that must be nonzero, since OnTick takes the remainder by it. For example,
        /// 5 triggers processing on ticks 5, 10 and 15.
        /// </summary>
        private readonly uint m_frequency;

        private ulong m_ticksReceived;
        private object m_courrierLocker = new object();

        // Interface ---------------------------------------------------

        public ObjectShipmentClock(uint frequency)
        {
            m_frequency = frequency;
            m_courriers = new List<IObjectShipmentCourrier>();
        }

        #region Methods

        /// <summary>
        /// Works on a snapshot, so couriers that subscribe or unsubscribe during a send do not
        /// change the current pass.
        /// </summary>
        private void ProcessShipments()
        {
            IList<IObjectShipmentCourrier> couriers = GetCourriers();
            foreach (var courier in couriers)
            {
                courier.SendDelayedShipment();
            }
        }

        #endregion

        public void SubscribeCourrier(IObjectShipmentCourrier shipmentCourrier)
        {
            lock (m_courrierLocker)
            {
                m_courriers.Add(shipmentCourrier);
            }
        }

        public void UnsubscribeCourrier(IObjectShipmentCourrier shipmentCourrier)
        {
            lock (m_courrierLocker)
            {
                m_courriers.Remove(shipmentCourrier);
            }
        }

        public bool IsEmpty
        {
            get 
            {
                lock (m_courrierLocker)
                    return m_courriers.Count == 0;
            }
        }

        public void OnTick()
        {
            // Counts every tick; with a frequency of 3, ticks 1 and 2 do nothing and tick 3 sends.
            m_ticksReceived++;
            if (m_ticksReceived%m_frequency == 0)
            {
                this.ProcessShipments();
            }
        }
        /// <summary>
        /// The list is copied under the lock and the copy is returned for use outside it.
        /// </summary>
        private IList<IObjectShipmentCourrier> GetCourriers()
        {
            IList<IObjectShipmentCourrier> courriers;
            lock (m_courrierLocker)
                courriers = new List<IObjectShipmentCourrier>(m_courriers);
            return courriers;
        }
    }
}
