/*
 * Contract for obtaining the Bluetooth LE adapter that connection code works with.
 */
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Common.Ble
{
    public interface IAdapterLocator
    {
        IAdapter Locate();
    }
}
