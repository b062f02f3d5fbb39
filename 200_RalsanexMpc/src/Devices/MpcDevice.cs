/*
 * Represents an MPC-100 device reached through a connection adapter. The base class receives a
 * name built from the id, as the model plus the uppercased last dash-separated part of the id.
 */
using Ralsanex.Common.Ble;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Devices.Connection;

namespace Ralsanex.Mpc.Devices
{
    public class MpcDevice : OpmDevice, IOpmDevice
    {
        private const string Model = "MPC-100";

        public MpcDevice(string id, string name, IConnectionAdapter adapter) : base(id, CreateName(id), adapter)
        {
        }

        /// <summary>
        /// For id "ab-cd-12f3" the serial is "12F3" and the name is "MPC-100:12F3".
        /// </summary>
        private static string CreateName(string deviceId)
        {
            var serial = CreateSerial(deviceId);

            return Model + ":" + serial;
        }

        private static string CreateSerial(string deviceId)
        {
            // If the id has no '-', LastIndexOf returns -1, so Substring(0) keeps the whole id.
            return deviceId.Substring(deviceId.LastIndexOf('-') + 1).ToUpperInvariant();
        }

        public override DeviceType Type => DeviceType.Mpc;
        public bool IsSupportingTestConfigurationManagement => false;

        /// <summary>
        /// These explicit interface members forward to the base class members of the same name.
        /// </summary>
        string IOpmDevice.Id => Id;
        string IOpmDevice.Name => Name;
        DeviceInfo IOpmDevice.CreateInfo() => CreateInfo();
    }
}
