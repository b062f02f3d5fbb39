/*
 * Builds the MPC test configuration list for a connected MPC session, grouped by device type.
 * GetAllOfSessionType reads every stored MPC configuration from the repository and asks the
 * session which one is currently applied. It then swaps the session's copy in for the stored entry
 * with the same Id. The merged list is sorted and wrapped in MpcDeviceTestConfig objects that
 * share the session's test config service and message hub. Each entry is flagged as applied or
 * not, and the entries are grouped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Easy.MessageHub;
using Ralsanex.Mpc.Devices;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Mpc.TestConfigurations.Conversion;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using Ralsanex.Mpc.TestConfigurations.Services;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Ppm.TestConfigurations.Repositories;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers
{
    public class ConnectedMpcTestConfigManager : ConnectedTestConfigManager
    {
        private readonly IMpcSession _session;
        
        public ConnectedMpcTestConfigManager(IMpcSession session, IPpmTestConfigRepository ppmTestConfigRepository, IMpcTestConfigRepository mpcTestConfigRepository, IPpmTestConfigConverter ppmTestConfigConverter, IMpcTestConfigConverter mpcTestConfigConverter, IMessageHub messageHub)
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
            IEnumerable<IMpcTestConfig> allTestConfigsCollection = await mpcTestConfigRepository.GetAll();
            List<IMpcTestConfig> allTestConfigs = allTestConfigsCollection.ToList();
            
            IMpcTestConfig appliedTestConfig = await _session.TestConfigService.GetCurrentTestConfig();
            
            if (appliedTestConfig != null)
            {
                // SingleOrDefault throws if the repository holds two configurations with the same
                // Id; when none matches, the applied configuration is not added at all.
                IMpcTestConfig obsoleteAppliedTestConfigVersion = allTestConfigs.SingleOrDefault(testConfig => testConfig.Id == appliedTestConfig.Id);
                if (obsoleteAppliedTestConfigVersion != null)
                {
                    allTestConfigs.Remove(obsoleteAppliedTestConfigVersion);
                    // The session's instance is appended at the end, which does not matter because
                    // the list is sorted right after.
                    allTestConfigs.Add(appliedTestConfig);
                }
            }
            
            
            // Defaults come first because false sorts before true in !IsDefault, then by name;
            // e.g. a default named Z precedes a non-default named A.
            IEnumerable<MpcDeviceTestConfig> mpcTestConfigs = allTestConfigs
                .OrderBy(testConfig => !testConfig.IsDefault)
                .ThenBy(testConfig => testConfig.Name)
                .Select(testConfig => new MpcDeviceTestConfig(testConfig, _session.TestConfigService, messageHub));

            // Materializing once matters: the Select creates new objects on each enumeration, so
            // the flags set next must land on the same instances that are grouped and returned.
            List<MpcDeviceTestConfig> mpcDeviceTestConfigs = mpcTestConfigs.ToList();
            
            UpdateIsAppliedOnDevice(mpcDeviceTestConfigs, appliedTestConfig);
            
            return mpcDeviceTestConfigs.GroupBy<DeviceTestConfig, String>(deviceTestConfig => deviceTestConfig.TestConfig.DeviceType).ToList();
        }
    }
}
