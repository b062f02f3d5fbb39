using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Ralsanex.Opm.Devices.Detection
{
    public interface IDeviceDiscoveryService : IDisposable
    {
        ObservableCollection<INearbyDevice> NearbyDevices { get; }
        Task ScanNearbyDevices();
        Task StopScan();
    }
}
