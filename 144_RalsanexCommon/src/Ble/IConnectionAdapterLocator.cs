/*
 * Contract for obtaining the connection adapter that wraps Bluetooth access.
 */
namespace Ralsanex.Common.Ble
{
    public interface IConnectionAdapterLocator
    {
        IConnectionAdapter Locate();
    }
}
