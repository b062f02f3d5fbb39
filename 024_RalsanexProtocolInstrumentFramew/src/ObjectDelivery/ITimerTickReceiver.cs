/*
 * Declares the single OnTick callback for receivers that subscribe to the main shipment timer.
 */
namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    internal interface ITimerTickReceiver
    {
        void OnTick();
    }
}
