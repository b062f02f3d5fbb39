using System;

namespace Ralsanex.Opm.Devices.Detection
{
    public interface INearbyDevice
    {
        IOpmDevice Device { get; }
        string Id { get; }
        string Name { get; }
        DateTimeOffset? LastConnectionTimestamp { get; }
        int Rssi { get; }
    }
}
