/*
 * Instant or delayed delivery; InstantDelivery is 0 and therefore the default.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    public enum ObjectShipmentConfigurationMode
    {
        InstantDelivery,
        DelayedDelivery
    }
}
