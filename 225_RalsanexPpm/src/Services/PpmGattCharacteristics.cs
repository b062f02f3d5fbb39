/*
 * Holds the GATT characteristic UUIDs that are passed to the communication adapter, together with
 * a service UUID from PpmGattServices, when reading a value.
 */
using System;

namespace Ralsanex.Ppm.Services
{
    internal class PpmGattCharacteristics
    {
        public PpmGattCharacteristics()
        {
        }

        /// <summary>
        /// These five use the Bluetooth base UUID form 0000xxxx-0000-1000-8000-00805f9b34fb and
        /// carry the standard 16-bit assigned numbers for the Device Information string
        /// characteristics. PpmDeviceInformationService reads them as strings.
        /// </summary>
        public static readonly Guid MANUFACTURER_NAME = new Guid("00002a29-0000-1000-8000-00805f9b34fb");
        public static readonly Guid MODEL_NUMBER = new Guid("00002a24-0000-1000-8000-00805f9b34fb");
        public static readonly Guid SERIAL_NUMBER = new Guid("00002a25-0000-1000-8000-00805f9b34fb");
        public static readonly Guid HARDWARE_REVISION = new Guid("00002a27-0000-1000-8000-00805f9b34fb");
        public static readonly Guid FIRMWARE_REVISION = new Guid("00002a26-0000-1000-8000-00805f9b34fb");
        /// <summary>
        /// The four TEST_ values share one base and differ only in the final hex digits of the last
        /// field.
        /// </summary>
        public static readonly Guid TEST_NOTIFY = new Guid("0734594a-a8e7-4b1a-a6b1-cd5243059a57");
        public static readonly Guid TEST_PROTECTED = new Guid("0734594a-a8e7-4b1a-a6b1-cd5243059a58");
        public static readonly Guid TEST_WRITE = new Guid("0734594a-a8e7-4b1a-a6b1-cd5243059a59");
        public static readonly Guid TEST_READ = new Guid("0734594a-a8e7-4b1a-a6b1-cd5243059a5a");
        /// <summary>
        /// The remaining values share one custom base and differ only in the first field. The digit
        /// after f088 groups them as the names do (1 status, 2 test configuration, 3 settings, 4
        /// measurement), and the last digits number them within a group.
        /// </summary>
        public static readonly Guid LIVE_DATA = new Guid("f0881001-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid MEASUREMENT_TYPE = new Guid("f0881002-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid UPSTREAM_STATUS = new Guid("f0881003-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid VFL_STATUS = new Guid("f0881004-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid TESTCONFIG_COMMAND = new Guid("f0882001-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid TESTCONFIG_LENGTH = new Guid("f0882002-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid TESTCONFIG_DATA = new Guid("f0882003-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid CURRENT_ID = new Guid("f0882004-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid TESTCONFIG_STATS = new Guid("f0882005-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid MODULE_SETTINGS = new Guid("f0883001-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid OFFSET_NULLING = new Guid("f0883002-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid NETWORK_SETTINGS = new Guid("f0883003-2fb0-497c-9aec-7ea041dab707");
        /// <summary>
        /// GetAndStoreCalibrationDate reads this as raw bytes and decodes the first four as a
        /// UInt32 Unix time value.
        /// </summary>
        public static readonly Guid CALIBRATION_DATE = new Guid("f0883004-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid MEASUREMENT_COMMAND = new Guid("f0884001-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid MEASUREMENT_LENGTH = new Guid("f0884002-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid MEASUREMENT_DATA = new Guid("f0884003-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid TAKE_MEASUREMENT = new Guid("f0884004-2fb0-497c-9aec-7ea041dab707");
        public static readonly Guid MEASUREMENT_STATS = new Guid("f0884005-2fb0-497c-9aec-7ea041dab707");
    }
}
