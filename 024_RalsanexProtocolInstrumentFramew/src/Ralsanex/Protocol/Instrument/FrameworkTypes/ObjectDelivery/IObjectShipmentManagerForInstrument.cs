/*
 * Extends the base shipment manager with OpenAccount, which takes a configuration and a receiver
 * and returns an account ID. It also adds two write-only settings: postponing immediate
 * notification and an operation synchronization helper.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    using Ralsanex.Protocol.Instrument.Framework.Database;

    public interface IObjectShipmentManagerForInstrument : IObjectShipmentManagerBase
    {
        ObjectShipmentAccountID OpenAccount(IObjectShipmentConfiguration shipmentConfiguration, IObjectShipmentReceiver objectShipmentReceiver);
        bool PostponeImmediateNotification { set; }
        IOperationSynchronizationHelper operationSynchronizationHelper { set; }
    }
}
