using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.Framework.SwServices.Trace;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    /// <summary>
	/// Class impletenting IObjectShipmentTransport to be used when sending to an instrument.
	/// It sends notifications on the calling thread.
    /// </summary>
    sealed class ObjectShipmentTransportDirect : IObjectShipmentTransport
    {
        /// <summary>
        /// Emitted when an error is found.
        /// </summary>
        public event Action<Exception> ErrorFound;

        /// <summary>
        /// Sends the shipment to the receiver on the calling thread.
        /// </summary>
        public void SendShipment(IObjectShipment shipment, IObjectShipmentReceiver shipmentReceiver)
        {
            // Any exception from the receiver is caught and reported through ErrorFound; with no
            // handler attached it is dropped.
            using (TraceEntry.ScopedTrace("ObjectShipmentCourrier calls IObjectShipmentTransport.SendDelayedShipment()",
                "", TraceCategory.Notification))
            {
                try
                {
                    // Deliver the Shipment
                    shipmentReceiver.OnReceive(shipment);

                }
                catch (Exception exx)
                {
                    Action<Exception> handler = this.ErrorFound;

                    if (handler != null)
                    {
                        handler(exx);
                    }
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
