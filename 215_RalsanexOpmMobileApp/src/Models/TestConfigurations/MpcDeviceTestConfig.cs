/*
 * Connected MPC configuration model that applies itself through the session's MPC test config
 * service. Applying sets it as current and publishes CurrentTestConfigChanged, which managers use
 * to refresh applied flags. Deleting removes the stored configuration and publishes
 * TestConfigsUpdated.
 */
using System.Threading.Tasks;

using Easy.MessageHub;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Mpc.TestConfigurations.Services;
using Ralsanex.Ppm.TestConfigurations.Services;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations
{
    public class MpcDeviceTestConfig : DeviceTestConfig, IMpcDeviceTestConfig
    {
        private readonly IMpcTestConfigService _testConfigService;
        private readonly IMessageHub _messageHub;

        public MpcDeviceTestConfig(IMpcTestConfig testConfig, IMpcTestConfigService testConfigService, IMessageHub messageHub, bool isStoredOnDevice = false)
            : base(isStoredOnDevice)
        {
            MpcTestConfig = testConfig;
            _testConfigService = testConfigService;
            _messageHub = messageHub;
        }

        public override ITestConfig TestConfig
        {
            get { return MpcTestConfig; }
        }
        
        public IMpcTestConfig MpcTestConfig { get; }

        public override async Task ApplyTestConfig()
        {
            await _testConfigService.SetCurrentTestConfig(MpcTestConfig);
            _messageHub.Publish(new CurrentTestConfigChanged());
        }

        public override async Task Delete()
        {
            await MpcTestConfig.Delete();
            _messageHub.Publish(new TestConfigsUpdated());
        }

        protected override void UpdateIsApplicableOnDevice()
        {
            // Ignores IsStoredOnDevice, so any MPC entry is applicable unless it is the applied
            // one; e.g. applied gives false, not applied gives true.
            IsApplicableOnDevice = !IsAppliedOnDevice;
        }
    }
}
