/*
 * Offline MPC configuration model: every device flag is fixed at false and applying does nothing,
 * so deletion is the only operation with an effect. Delete removes the stored configuration, then
 * publishes TestConfigsUpdated so listeners can rebuild.
 */
using System;
using System.Threading.Tasks;

using Easy.MessageHub;
using Ralsanex.Common.Models;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Services;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations
{
    public class MpcDisconnectedTestConfig : BindableObject, IMpcDeviceTestConfig
    {
        private readonly IMessageHub _messageHub;
        
        public MpcDisconnectedTestConfig(IMpcTestConfig testConfig, IMessageHub messageHub)
        {
            _messageHub = messageHub;
            MpcTestConfig = testConfig;
        }

        public ITestConfig TestConfig
        {
            get { return MpcTestConfig; }
        }

        public IMpcTestConfig MpcTestConfig { get; }

        /// <summary>
        /// These flags are constants, so no property change is ever raised for them.
        /// </summary>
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

        public async Task Delete()
        {
            await MpcTestConfig.Delete();
            _messageHub.Publish(new TestConfigsUpdated());
        }
    }
}
