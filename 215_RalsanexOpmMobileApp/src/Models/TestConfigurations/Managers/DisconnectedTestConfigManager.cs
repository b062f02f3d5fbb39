/*
 * Lists test configurations from local storage when no device is connected. GetAll reads all PPM
 * and MPC configurations from their repositories and wraps them in disconnected models whose
 * device flags are always false. It groups each kind by device type and puts the PPM groups before
 * the MPC groups. Update stores the result and raises a property change for bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Easy.MessageHub;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Mpc.TestConfigurations.Conversion;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Ppm.TestConfigurations.Repositories;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers
{
    public class DisconnectedTestConfigManager : TestConfigManager
    {
        /// <summary>
        /// Null until the first Update, so TestConfigsByType returns null before then.
        /// </summary>
        private List<IGrouping<String, IDeviceTestConfig>> _testConfigsByType;

        public DisconnectedTestConfigManager(IPpmTestConfigRepository ppmTestConfigRepository, IMpcTestConfigRepository mpcTestConfigRepository, IPpmTestConfigConverter ppmTestConfigConverter, IMpcTestConfigConverter mpcTestConfigConverter, IMessageHub messageHub)
            : base(ppmTestConfigRepository, mpcTestConfigRepository, ppmTestConfigConverter, mpcTestConfigConverter, messageHub)
        {
        }

        /// <inheritdoc />
        public override async Task Update()
        {
            _testConfigsByType = await GetAll();
            OnPropertyChanged(nameof(TestConfigsByType));
        }

        /// <inheritdoc />
        public override IReadOnlyList<IGrouping<String, IDeviceTestConfig>> TestConfigsByType
        {
            get
            {
                return _testConfigsByType;
            }
        }
        
        private async Task<List<IGrouping<String, IDeviceTestConfig>>> GetAll()
        {
            IEnumerable<IPpmTestConfig> ppmTestConfigs = await ppmTestConfigRepository.GetAll();
            IEnumerable<IMpcTestConfig> mpcTestConfigs = await mpcTestConfigRepository.GetAll();
            
            // MPC configurations are ordered defaults first before grouping, while PPM ones keep
            // repository order. GroupBy keeps first-appearance order of keys, so a device type
            // present in both kinds yields two separate groups.
            return ppmTestConfigs.Select(ppmTestConfig => new PpmDisconnectedTestConfig(ppmTestConfig, messageHub))
                .GroupBy(deviceTestConfig => deviceTestConfig.PpmTestConfig.DeviceType)
                .Concat<IGrouping<String, IDeviceTestConfig>>(mpcTestConfigs.OrderBy(testConfig => !testConfig.IsDefault)
                .Select(mpcTestConfig => new MpcDisconnectedTestConfig(mpcTestConfig, messageHub))
                .GroupBy(deviceTestConfig => deviceTestConfig.MpcTestConfig.DeviceType))
                .ToList();
        }
    }
}
