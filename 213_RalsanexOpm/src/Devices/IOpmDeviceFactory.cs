using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices
{
    public interface IOpmDeviceFactory
    {
        IOpmDevice CreateOpmDevice(DeviceInfo deviceInfo);
        IOpmDevice CreateOpmDevice(IDevice bleDevice);
    }
}
