/*
 * Builds the PPM test configuration list for a connected PPM session, marking which configurations
 * are already on the device. GetAllOfSessionType loads every stored configuration, the list the
 * device reports holding, and the one currently applied. CreatePpmDeviceTestConfigs wraps the
 * device's entries as stored on device and sets their applied flag. It then appends the stored
 * configurations absent from the device, matched by Id, and the result is grouped by device type.
 * GetMaxConfigCount passes through the session's limit on configurations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Easy.MessageHub;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Mpc.TestConfigurations.Conversion;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Ppm.TestConfigurations.Repositories;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers
{
    public class ConnectedPpmTestConfigManager : ConnectedTestConfigManager, IConnectedPpmTestConfigManager
    {
        private readonly IPpmSession _session;
        
        public ConnectedPpmTestConfigManager(IPpmSession session, IPpmTestConfigRepository ppmTestConfigRepository, IMpcTestConfigRepository mpcTestConfigRepository, IPpmTestConfigConverter ppmTestConfigConverter, IMpcTestConfigConverter mpcTestConfigConverter, IMessageHub messageHub)
            : base(ppmTestConfigRepository, mpcTestConfigRepository, ppmTestConfigConverter, mpcTestConfigConverter, messageHub)
        {
            _session = session;
        }

        /// <inheritdoc />
        protected override async Task<ITestConfig> GetCurrentTestConfig()
        {
            return await _session.TestConfigService.GetCurrentTestConfig();
        }

        protected override async Task<List<IGrouping<String, DeviceTestConfig>>> GetAllOfSessionType()
        {
            var allTestConfigs = await ppmTestConfigRepository.GetAll();
            List<IPpmTestConfig> testConfigsOnDevice = await _session.TestConfigService.GetDeviceTestConfigs();
            IPpmTestConfig appliedTestConfig = await _session.TestConfigService.GetCurrentTestConfig();
            
            return CreatePpmDeviceTestConfigs(allTestConfigs, testConfigsOnDevice, appliedTestConfig).GroupBy(deviceTestConfig => deviceTestConfig.TestConfig.DeviceType).ToList();
        }

        private IEnumerable<DeviceTestConfig> CreatePpmDeviceTestConfigs(IEnumerable<IPpmTestConfig> allTestConfigs, IReadOnlyCollection<IPpmTestConfig> testConfigsOnDevice, IPpmTestConfig appliedTestConfig)
        {
            // Device-held entries use the device's own copies and are created with
            // isStoredOnDevice true, so their applicability then depends only on whether they are
            // applied.
            List<PpmDeviceTestConfig> testConfigsOnDeviceDomainModels = testConfigsOnDevice.Select(testConfig => new PpmDeviceTestConfig(testConfig, _session.TestConfigService, messageHub, isStoredOnDevice: true)).ToList();
            // Only device-held entries are checked against the applied configuration; the entries
            // appended below keep the false set in the DeviceTestConfig constructor.
            UpdateIsAppliedOnDevice(testConfigsOnDeviceDomainModels, appliedTestConfig);

            // Except uses the Id comparer and yields distinct items, so stored entries whose Id is
            // on the device are dropped, as are repeated stored Ids. E.g. stored Ids {1,2,3} and
            // device {2} give entry 2 from the device, then 1 and 3.
            IEnumerable<PpmDeviceTestConfig> notOnDeviceDomainModels = allTestConfigs.Except(testConfigsOnDevice, new TestConfigEqualityComparer())
                .Select(testConfig => new PpmDeviceTestConfig(testConfig, _session.TestConfigService, messageHub));

            // Device entries stay ahead of the rest, and no sorting happens before grouping.
            testConfigsOnDeviceDomainModels.AddRange(notOnDeviceDomainModels);

            return testConfigsOnDeviceDomainModels;
        }

        public async Task<Int32> GetMaxConfigCount()
        {
            return await _session.TestConfigService.GetTestConfigsCountMax();
        }

        /// <summary>
        /// Equality and hash both use Id alone, keeping them consistent as Except requires, so a
        /// device copy and a repository copy of the same configuration match.
        /// </summary>
        private class TestConfigEqualityComparer : IEqualityComparer<IPpmTestConfig>
        {
            /// <inheritdoc />
            public Boolean Equals(IPpmTestConfig x, IPpmTestConfig y)
            {
                return x.Id == y.Id;
            }

            /// <inheritdoc />
            public Int32 GetHashCode(IPpmTestConfig obj)
            {
                return obj.Id.GetHashCode();
            }
        }
    }
}
