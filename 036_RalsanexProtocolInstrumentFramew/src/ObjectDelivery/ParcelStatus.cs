/*
 * Status of each object in a shipment: Included is 0, Removed is 1.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    public enum ParcelStatus
    {
        Included,
        Removed
    }
}
