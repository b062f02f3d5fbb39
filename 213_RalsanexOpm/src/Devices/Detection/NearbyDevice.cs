/*
 * Pairs an OPM device with the stored last connection time and the BLE signal strength. The RSSI
 * is read once, at construction, and is not updated afterwards. Id and Name are read through the
 * wrapped device.
 */
using System;
using Ralsanex.Opm.Modules;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices.Detection
{
    internal class NearbyDevice : INearbyDevice
    {
        public NearbyDevice(IOpmDevice opmDevice, IDevice bleDevice, DateTimeOffset? lastConnectionTimestamp = null)
        {
            Device = opmDevice;
            LastConnectionTimestamp = lastConnectionTimestamp;
            Rssi = bleDevice.Rssi;
        }

        public IOpmDevice Device { get; }
        public string Id => Device.Id;
        public string Name => Device.Name;
        public DateTimeOffset? LastConnectionTimestamp { get; }
        public int Rssi { get; }
    }
}
