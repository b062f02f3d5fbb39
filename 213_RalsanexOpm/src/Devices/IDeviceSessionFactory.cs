using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices
{
    public interface IDeviceSessionFactory
    {
        IDeviceSession Create(IOpmDevice device, IDevice bleDevice);
    }
}
