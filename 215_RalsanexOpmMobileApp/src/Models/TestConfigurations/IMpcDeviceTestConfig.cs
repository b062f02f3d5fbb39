/*
 * Extends the device test configuration with its typed Mpc test configuration.
 */
using Ralsanex.Mpc.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations
{
    public interface IMpcDeviceTestConfig : IDeviceTestConfig
    {
        IMpcTestConfig MpcTestConfig { get; }
    }
}
