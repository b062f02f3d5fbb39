/*
 * Connected PPM configuration model that can be pushed to, removed from or applied on the device
 * through the session's PPM test config service. Pushing, removing and deleting each publish
 * TestConfigsUpdated. Applying publishes nothing here.
 */
using System.Threading.Tasks;

using Easy.MessageHub;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Services;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations
{
    public class PpmDeviceTestConfig : DeviceTestConfig, IPpmDeviceTestConfig
    {
        private readonly IPpmTestConfigService _testConfigService;
        private readonly IMessageHub _messageHub;

        public PpmDeviceTestConfig(IPpmTestConfig testConfig, IPpmTestConfigService testConfigService, IMessageHub messageHub, bool isStoredOnDevice = false)
            : base(isStoredOnDevice)
        {
            PpmTestConfig = testConfig;
            _testConfigService = testConfigService;
            _messageHub = messageHub;
        }

        public override ITestConfig TestConfig
        {
            get { return PpmTestConfig; }
        }
        
        public IPpmTestConfig PpmTestConfig { get; }

        public override async Task ApplyTestConfig()
        {
            await _testConfigService.SetCurrentTestConfig(PpmTestConfig);
        }

        /// <inheritdoc />
        public override async Task Delete()
        {
            // The device copy is deleted first, then the stored copy; if the device call throws,
            // the stored configuration stays and no message is published.
            await _testConfigService.DeleteTestConfig(PpmTestConfig.Id);
            await PpmTestConfig.Delete();
            _messageHub.Publish(new TestConfigsUpdated());
        }

        public async Task PushToDevice()
        {
            await _testConfigService.PushTestConfig(PpmTestConfig);
            // Publishing lets listeners rebuild their lists; the IsStoredOnDevice flag of this
            // instance itself is not changed here.
            _messageHub.Publish(new TestConfigsUpdated());
        }

        public async Task RemoveFromDevice()
        {
            await _testConfigService.DeleteTestConfig(PpmTestConfig.Id);
            _messageHub.Publish(new TestConfigsUpdated());
        }

        protected override void UpdateIsApplicableOnDevice()
        {
            // E.g. stored and not applied gives true; stored and applied, or not stored, gives
            // false.
            IsApplicableOnDevice = IsStoredOnDevice && !IsAppliedOnDevice;
        }
    }
}
