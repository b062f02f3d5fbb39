namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    public enum ParcelStatus
    {
        /// <summary>
        /// Status of an object within a shipment.
        /// </summary>
        Included,
        Removed,

        /// <summary>
        /// The same statuses under the names the receivers give them: an object included in a
        /// shipment has arrived, one removed has left it.
        /// </summary>
        Available = Included,
        DataUpdated = Included,
        Open = Included,
        Received = Included,
        Succeeded = Included,
        Success = Included,
        Actual = Included,
        Added = Included,
        Delivery = Included,
        SubscriptionContainsParcels = Included,
        Removal = Removed,
        SubscriptionCancelled = Removed
    }
}
