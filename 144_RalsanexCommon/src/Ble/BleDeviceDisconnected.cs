/*
 * Message published on a reported disconnect, or when disconnecting fails with a connection
 * exception.
 */
namespace Ralsanex.Common.Ble
{
    public class BleDeviceDisconnected : BleDeviceEvent
    {
    }
}
