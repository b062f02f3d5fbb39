/*
 * Builds a nearby-list entry. The injected factory turns the BLE device into an OPM device, and
 * the result is wrapped with the BLE device's RSSI and the given timestamp.
 */
using System;
using Ralsanex.Opm.Modules;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices.Detection
{
    internal class NearbyDeviceFactory : INearbyDeviceFactory
    {
        private readonly IOpmDeviceFactory _opmDeviceFactory;
        
        public NearbyDeviceFactory(IOpmDeviceFactory opmDeviceFactory)
        {
            _opmDeviceFactory = opmDeviceFactory;
        }

        public INearbyDevice Create(IDevice bleDevice, DateTimeOffset? lastConnectionTimestamp)
        {
            return new NearbyDevice(_opmDeviceFactory.CreateOpmDevice(bleDevice), bleDevice, lastConnectionTimestamp);
        }
    }
}
