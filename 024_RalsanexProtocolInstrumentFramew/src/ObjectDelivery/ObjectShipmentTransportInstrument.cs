using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Synchronization;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.Framework.SwServices.Trace;
using System;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    /// <summary>
    /// Transport used when sending to an instrument: delivers directly on the calling thread
    /// when it owns the API mutex and nothing is queued, otherwise through the threaded transport.
    /// </summary>
    sealed class ObjectShipmentTransportInstrument : IObjectShipmentTransport
    {
        private readonly IMutexWithOwnerCapability m_apiMutex;

        private ObjectShipmentTransportDirect m_objectShipmentTransportDirect;
        private ObjectShipmentTransportThreaded m_objectShipmentTransportThreaded;
        
        /// <summary>
        /// Emitted when an error is found on the notification thread.
        /// </summary>
        public event Action<Exception> ErrorFound;

        /// <summary>
        /// Creates the direct transport and forwards the errors of both transports.
        /// </summary>
        public ObjectShipmentTransportInstrument(
            IMutexWithOwnerCapability apiMutex,
            ObjectShipmentTransportThreaded objectShipmentTransportThreaded)
        {
            Guard.ThrowIfParamNull(apiMutex, "apiMutex");

            m_apiMutex = apiMutex;

            m_objectShipmentTransportDirect = new ObjectShipmentTransportDirect();
            m_objectShipmentTransportThreaded = objectShipmentTransportThreaded;

            m_objectShipmentTransportDirect.ErrorFound += OnErrorFound;
            m_objectShipmentTransportThreaded.ErrorFound += OnErrorFound;
        }

        /// <summary>
        /// Errors of both transports go to the same subscribers.
        /// </summary>
        private void OnErrorFound(Exception ex)
        {
            Action<Exception> handler = ErrorFound;
            if (handler != null)
            {
                handler(ex);
            }
        }

        /// <summary>
        /// Sends the shipment directly or queues it on the threaded transport.
        /// </summary>
        public void SendShipment(IObjectShipment shipment, IObjectShipmentReceiver shipmentReceiver)
        {
            // Going direct only when the queue is empty keeps the order: nothing may overtake
            // shipments already waiting on the thread.
            if (m_apiMutex.IsOwnedByCurrentThread() && m_objectShipmentTransportThreaded.IsNotificationQueueEmpty())
            {
                m_objectShipmentTransportDirect.SendShipment(shipment, shipmentReceiver);
            }
            else
            {
                m_objectShipmentTransportThreaded.SendShipment(shipment, shipmentReceiver);
            }
        }

        /// <summary>
        /// Stops forwarding errors and disposes the direct transport.
        /// </summary>
        public void Dispose()
        {
            m_objectShipmentTransportDirect.ErrorFound -= OnErrorFound;
            // The threaded transport is shared and not owned here, so it is only unhooked, not
            // disposed.
            m_objectShipmentTransportThreaded.ErrorFound -= OnErrorFound;

            m_objectShipmentTransportDirect.Dispose();
            m_objectShipmentTransportDirect = null;
        }
    }
}
