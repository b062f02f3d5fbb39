/*
 * Declares a disposable timer that tick receivers subscribe to and unsubscribe from, with an
 * IsEmpty property.
 */
namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    using System;

    internal interface IObjectShipmentMainTimer : IDisposable
    {
        void SubscribeClock(ITimerTickReceiver clock);
        void UnsubscribeClock(ITimerTickReceiver clock);
        bool IsEmpty { get; }
    }
}
