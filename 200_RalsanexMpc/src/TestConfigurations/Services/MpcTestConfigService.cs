/*
 * Tracks the current MPC test config for a device session. The selected config is cached in memory
 * and also saved as the last used config. Until a config has been set, each read loads the last
 * used config from the repository.
 */
using System.Threading.Tasks;
using Ralsanex.Mpc.Devices;
using Ralsanex.Mpc.Services;
using Ralsanex.Mpc.TestConfigurations.Repositories;

namespace Ralsanex.Mpc.TestConfigurations.Services
{
    internal class MpcTestConfigService : MpcDeviceServiceBase, IMpcTestConfigService
    {
        private readonly IMpcTestConfigRepository _mpcTestConfigRepository;
        private IMpcTestConfig _currentTestConfig;

        public MpcTestConfigService(IMpcSession session, IMpcTestConfigRepository mpcTestConfigRepository)
            : base(session)
        {
            _mpcTestConfigRepository = mpcTestConfigRepository;
        }

        public async Task<IMpcTestConfig> GetCurrentTestConfig()
        {
            // Until SetCurrentTestConfig runs, nothing is cached, so every call reloads the
            // config.
            return _currentTestConfig ?? await _mpcTestConfigRepository.GetLastMpcTestConfigUsed();
        }

        public async Task SetCurrentTestConfig(IMpcTestConfig testConfig)
        {
            // The cache is updated before saving, so the new config is current even while the save
            // is still running or if it fails.
            _currentTestConfig = testConfig;
            await _mpcTestConfigRepository.SaveLastMpcTestConfigUsed(_currentTestConfig);
        }
    }
}
