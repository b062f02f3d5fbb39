/*
 * Callback through which a shipment is handed over, via OnReceive.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    public interface IObjectShipmentReceiver
    {
        #region methods
        void OnReceive(IObjectShipment shipment);
        #endregion methods
    }
}
