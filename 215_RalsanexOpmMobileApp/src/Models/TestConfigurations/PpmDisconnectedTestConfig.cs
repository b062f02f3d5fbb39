/*
 * Offline PPM configuration model with the same members as the connected one. All device flags are
 * fixed at false, and applying, pushing and removing return at once without doing anything. Only
 * Delete has an effect: it removes the stored configuration and publishes TestConfigsUpdated.
 */
using System;
using System.Threading.Tasks;

using Easy.MessageHub;
using Ralsanex.Common.Models;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Services;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations
{
    public class PpmDisconnectedTestConfig : BindableObject, IPpmDeviceTestConfig
    {
        private readonly IMessageHub _messageHub;
        
        public PpmDisconnectedTestConfig(IPpmTestConfig testConfig, IMessageHub messageHub)
        {
            _messageHub = messageHub;
            PpmTestConfig = testConfig;
        }

        public ITestConfig TestConfig
        {
            get { return PpmTestConfig; }
        }

        public IPpmTestConfig PpmTestConfig { get; }

        public Boolean IsStoredOnDevice
        {
            get { return false; }
        }

        public Boolean IsAppliedOnDevice
        {
            get { return false; }
        }

        public Boolean IsApplicableOnDevice
        {
            get { return false; }
        }

        public Task ApplyTestConfig()
        {
            return Task.CompletedTask;
        }
        
        /// <inheritdoc />
        public async Task Delete()
        {
            await PpmTestConfig.Delete();
            _messageHub.Publish(new TestConfigsUpdated());
        }
        
        /// <summary>
        /// Returning a completed task lets callers await these the same way whether or not a device
        /// is connected.
        /// </summary>
        public Task PushToDevice()
        {
            return Task.CompletedTask;
        }

        public Task RemoveFromDevice()
        {
            return Task.CompletedTask;
        }
    }
}
