/*
 * Returns the adapter of the shared Plugin.BLE Bluetooth LE instance.
 */
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Common.Ble
{
    public class AdapterLocator : IAdapterLocator
    {
        public IAdapter Locate()
            => Plugin.BLE.CrossBluetoothLE.Current.Adapter;        
    }
}
