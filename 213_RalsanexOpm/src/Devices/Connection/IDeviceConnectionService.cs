using System.Threading.Tasks;

namespace Ralsanex.Opm.Devices.Connection
{
    /// <summary>
    /// Connects one device at a time and opens its session.
    /// </summary>
    public interface IDeviceConnectionService
    {
        /// <summary>The device being connected; null when no connection is under way.</summary>
        IOpmDevice CurrentConnectionDevice { get; }
        Task ConnectDevice(IOpmDevice device);
        Task ConnectLastConnectedDevice();
        Task CancelCurrentDeviceConnection();
        Task DisconnectCurrentSessionDevice();
    }
}
