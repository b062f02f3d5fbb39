/*
 * Adds the Ppm test configuration and asynchronous push to and removal from the device.
 */
using System.Threading.Tasks;
using Ralsanex.Ppm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations
{
    public interface IPpmDeviceTestConfig : IDeviceTestConfig
    {
        IPpmTestConfig PpmTestConfig { get; }

        Task PushToDevice();
        Task RemoveFromDevice();
    }
}
