using System.Threading.Tasks;

namespace Ralsanex.Opm.Devices.Connection
{
    /// <summary>
    /// Remembers the last device connected, so that the app reconnects to it at start.
    /// </summary>
    public interface IDeviceRepository
    {
        Task<DeviceInfo> GetLastConnectedDevice();
        Task SaveLastConnectedDevice(DeviceInfo deviceInfo);
    }
}
