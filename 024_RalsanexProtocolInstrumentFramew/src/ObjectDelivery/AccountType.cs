/*
 * Marks a shipment account as Internal or External.
 */
namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    internal enum AccountType
    {
        Internal, External
    }
}
