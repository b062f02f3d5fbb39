/*
 * Declares the asynchronous operations a device service offers for test configurations: the
 * maximum count, getting and setting the current one, checking, pulling, pushing and deleting by
 * id, statistics, and the device's list. It is also disposable.
 */
using Ralsanex.Opm.Services;
using Ralsanex.Opm.TestConfigurations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ralsanex.Ppm.TestConfigurations.Services
{
    public interface IPpmTestConfigService : IDeviceService, IDisposable
    {
        Task<Int32> GetTestConfigsCountMax();

        Task<IPpmTestConfig> GetCurrentTestConfig();

        Task SetCurrentTestConfig(IPpmTestConfig testConfig);

        Task<Boolean> ContainsTestConfig(Guid id);

        Task<List<IPpmTestConfig>> PullTestConfigs();

        Task PushTestConfig(IPpmTestConfig testConfig);

        Task DeleteTestConfig(Guid id);

        Task<TestConfigStats> GetTestConfigStats();

        Task<List<IPpmTestConfig>> GetDeviceTestConfigs();
    }
}
