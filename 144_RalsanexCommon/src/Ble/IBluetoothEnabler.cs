/*
 * Contract for an asynchronous call that enables Bluetooth on the device.
 */
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.Permissions.Abstractions;

namespace Ralsanex.Common.Ble
{
    public interface IBluetoothEnabler
    {
        Task EnableBluetooth();
    }
}
