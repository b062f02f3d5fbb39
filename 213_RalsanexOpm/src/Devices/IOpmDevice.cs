using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices
{
    public interface IOpmDevice
    {
        string Id { get; }
        string Name { get; }
        DeviceType Type { get; }
        bool IsSupportingTestConfigurationManagement { get; }
        Task<IDevice> Connect(CancellationToken cancellationToken = default);
        Task Disconnect(IDevice bleDevice);
        DeviceInfo CreateInfo();
    }
}
