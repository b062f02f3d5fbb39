/*
 * Buffers object parcels in two pending shipments, delayed and immediate, and hands them to a
 * transport addressed to one receiver. Callers add or remove parcels by object ID, then call the
 * matching send method, which gives the pending shipment to the transport and starts an empty one.
 * Removal shipments are built and sent in a single call. Transport errors are re-raised through
 * this class's ErrorFound event. Dispose unhooks and releases the transport, so it has to come
 * after the last send.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    internal sealed class ObjectShipmentCourrier : IObjectShipmentCourrier, IDisposable
    {
        private readonly IObjectShipmentReceiver m_objectShipmentReceiver;
        private IObjectShipmentTransport m_objectShipmentTransport;

        private ObjectShipment m_delayedShipment;
        private ObjectShipment m_immediateShipment;

        public event Action<Exception> ErrorFound;

        public ObjectShipmentCourrier(IObjectShipmentReceiver objectShipmentReceiver, IObjectShipmentTransport objectShipmentTransport)
        {
            Guard.ThrowIfParamNull(objectShipmentReceiver, "objectShipmentReceiver");
            Guard.ThrowIfParamNull(objectShipmentTransport, "objectShipmentTransport");

            m_delayedShipment = new ObjectShipment();
            m_immediateShipment = new ObjectShipment();

            m_objectShipmentReceiver = objectShipmentReceiver;
            m_objectShipmentTransport = objectShipmentTransport;
            m_objectShipmentTransport.ErrorFound += OnErrorFound;
        }

        private void OnErrorFound(Exception ex)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot leave a null to invoke.
            Action<Exception> handler = ErrorFound;
            if (handler != null)
                handler(ex);
        }

        void IObjectShipmentCourrier.AddToDelayedShipment(IDbObjectID id, ObjectParcel parcel)
        {
            // AddParcel takes a list, so the single parcel is wrapped in a one-element list.
            List<ObjectParcel> parcels = new List<ObjectParcel>() {parcel};
            m_delayedShipment.AddParcel(id,parcels);
        }
        void IObjectShipmentCourrier.RemoveFromShipments(IList<IDbObjectID> objectsID)
        {
            // Each ID is dropped from both pending shipments, so neither later send carries it.
            foreach (IDbObjectID id in objectsID)
            {
                m_delayedShipment.RemoveParcel(id);
                m_immediateShipment.RemoveParcel(id);
            }
        }

        void IObjectShipmentCourrier.AddToImmediateShipment(IDbObjectID id, ObjectParcel parcel)
        {
            List<ObjectParcel> parcels = new List<ObjectParcel>() { parcel };
            m_immediateShipment.AddParcel(id, parcels);

        }

        void IObjectShipmentCourrier.SendRemovalShipment(IList<IDbObjectID> objectsID)
        {
            // This shipment is built fresh and leaves the pending shipments untouched. There is no
            // emptiness check, so an empty ID list still sends an empty shipment.
            ObjectShipment objecShipment = new ObjectShipment();
            foreach (IDbObjectID objectID in objectsID)
            {
                objecShipment.MarkParcelAsRemoved(objectID);
            }
            m_objectShipmentTransport.SendShipment(objecShipment, m_objectShipmentReceiver);
        }
        void IObjectShipmentCourrier.SendImmediateShipment()
        {
            if (!m_immediateShipment.IsEmpty)
            {
                // The pending shipment is swapped for a new one before sending, so the instance
                // handed to the transport is no longer held here.
                ObjectShipment localShipment = m_immediateShipment;
                m_immediateShipment = new ObjectShipment();
                m_objectShipmentTransport.SendShipment(localShipment, m_objectShipmentReceiver);
            }
        }

        void IObjectShipmentCourrier.SendDelayedShipment()
        {
            if (!m_delayedShipment.IsEmpty)
            {
                // Here the send comes before the swap, the reverse of the immediate path.
                m_objectShipmentTransport.SendShipment(m_delayedShipment, m_objectShipmentReceiver);
                m_delayedShipment = new ObjectShipment();
            }
        }

        public void Dispose()
        {
            m_objectShipmentTransport.ErrorFound -= OnErrorFound;
            m_objectShipmentTransport.Dispose();
            m_objectShipmentTransport = null;
        }
    }
}
