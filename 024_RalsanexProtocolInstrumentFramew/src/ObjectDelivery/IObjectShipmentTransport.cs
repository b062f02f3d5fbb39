/*
 * Declares a disposable transport whose SendShipment hands one shipment to a named receiver. It
 * raises Exceptions through an ErrorFound event of the same shape as the courier's.
 */
namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    using System;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

    // Transport layer between two objects delivery components
    internal interface IObjectShipmentTransport : IDisposable
    {
        event Action<Exception> ErrorFound;

        void SendShipment(IObjectShipment shipment, IObjectShipmentReceiver shipmentReceiver);
    }
}
