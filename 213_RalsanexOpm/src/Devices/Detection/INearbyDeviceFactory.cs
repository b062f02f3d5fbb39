using System;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices.Detection
{
    public interface INearbyDeviceFactory
    {
        INearbyDevice Create(IDevice bleDevice, DateTimeOffset? lastConnectionTimestamp);
    }
}
