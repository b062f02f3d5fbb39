/*
 * Adds account opening to the base manager: OpenAccount takes a configuration and a receiver and
 * returns the account ID that the base methods expect.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
#warning 'IObjectShipmentManager' type exposes that inheritance hierarchy from 'IObjectShipmentManagerBase' can't be guaranteed

    public interface IObjectShipmentManager : IObjectShipmentManagerBase
    {
        ObjectShipmentAccountID OpenAccount(IObjectShipmentConfiguration shipmentConfiguration, IObjectShipmentReceiver objectShipmentReceiver);
    }
}
