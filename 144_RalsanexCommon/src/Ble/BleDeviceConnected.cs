/*
 * Message published on the hub when the BLE adapter reports a device connected.
 */
namespace Ralsanex.Common.Ble
{
    public class BleDeviceConnected : BleDeviceEvent
    {
    }
}
