/*
 * Extends a timer tick receiver with subscribing and unsubscribing IObjectShipmentCourrier
 * instances, plus an emptiness check.
 */
namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    internal interface IObjectShipmentClock : ITimerTickReceiver
    {
        void SubscribeCourrier(IObjectShipmentCourrier shipmentCourrier);
        void UnsubscribeCourrier(IObjectShipmentCourrier shipmentCourrier);
        bool IsEmpty { get; }
    }
}
