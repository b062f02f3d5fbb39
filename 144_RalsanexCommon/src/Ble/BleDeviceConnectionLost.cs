/*
 * Message published on the hub when the BLE adapter raises its connection-lost event.
 */
namespace Ralsanex.Common.Ble
{
    public class BleDeviceConnectionLost : BleDeviceEvent
    {
    }
}
