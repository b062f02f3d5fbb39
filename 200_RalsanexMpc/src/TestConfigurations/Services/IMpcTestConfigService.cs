/*
 * Device service that gets and sets the current test configuration asynchronously; MpcSession
 * disposes it right after the instrument.
 */
using System;
using System.Threading.Tasks;
using Ralsanex.Opm.Services;

namespace Ralsanex.Mpc.TestConfigurations.Services
{
    public interface IMpcTestConfigService : IDeviceService, IDisposable
    {
        Task<IMpcTestConfig> GetCurrentTestConfig();
        Task SetCurrentTestConfig(IMpcTestConfig testConfig);
    }
}
