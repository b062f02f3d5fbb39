namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    /// <summary>
    /// Whether a shipment account is internal or external.
    /// </summary>
    internal enum AccountType
    {
        Internal, External,

        /// <summary>
        /// How an error found in a transfer is handled: an internal account's transfers are
        /// coordinated with the instrument and the error is thrown, an external account's are not
        /// and the account only records it.
        /// </summary>
        CoordinatedTransfer = Internal,
        NoCoordination = External
    }
}
