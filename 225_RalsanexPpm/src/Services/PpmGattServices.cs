/*
 * GATT service UUIDs used to address the device's services through the communication adapter.
 */
using System;

namespace Ralsanex.Ppm.Services
{
    internal class PpmGattServices
    {
        /// <summary>
        /// The standard Bluetooth Device Information service (0x180A) written in the full 128-bit
        /// base-UUID form.
        /// </summary>
        public static readonly Guid DEVICE_INFORMATION_SERVICE = new Guid("0000180a-0000-1000-8000-00805f9b34fb");
        public static readonly Guid PPM_TEST_SERVICE = new Guid("14839ac4-7d7e-415c-9a42-167340cf2339");
        public static readonly Guid PPM_LIVE_MEASUREMENT_SERVICE = new Guid("f0881000-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid PPM_TEST_CONFIG_SERVICE = new Guid("f0882000-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid PPM_SETTINGS_SERVICE = new Guid("f0883000-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid PPM_MEASUREMENT_SERVICE = new Guid("f0884000-2fb0-497c-9aec-7ea041dab707");
    }
}
