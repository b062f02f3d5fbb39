/*
 * Base for the BLE hub messages, carrying the device the adapter event concerned.
 */
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Common.Ble
{
    public abstract class BleDeviceEvent
    {
        public IDevice Device { get; set; }
    }
}
