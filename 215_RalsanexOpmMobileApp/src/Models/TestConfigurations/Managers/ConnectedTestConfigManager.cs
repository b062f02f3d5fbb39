/*
 * Shared base for managers bound to a live device session. Update asks the subclass for the
 * grouped list and raises a property change so bindings reload it. Initialize, after the base
 * setup, subscribes to CurrentTestConfigChanged so applied flags are refreshed in place without
 * rebuilding the list. Subclasses supply the session's current configuration and the grouped list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Easy.MessageHub;
using Ralsanex.Common.Collections;
using Ralsanex.Common.Messages;
using Ralsanex.Mpc.TestConfigurations.Conversion;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Ppm.TestConfigurations.Repositories;
using Ralsanex.Ppm.TestConfigurations.Services;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers
{
    public abstract class ConnectedTestConfigManager : TestConfigManager
    {
        /// <summary>
        /// Starts empty so TestConfigsByType is not null before the first Update; IReadOnlyList and
        /// IGrouping are covariant, so these groups can be exposed as groups of IDeviceTestConfig.
        /// </summary>
        private IReadOnlyList<IGrouping<String, DeviceTestConfig>> _testConfigsByType;
        
        protected ConnectedTestConfigManager(IPpmTestConfigRepository ppmTestConfigRepository, IMpcTestConfigRepository mpcTestConfigRepository, IPpmTestConfigConverter ppmTestConfigConverter, IMpcTestConfigConverter mpcTestConfigConverter, IMessageHub messageHub)
            : base(ppmTestConfigRepository, mpcTestConfigRepository, ppmTestConfigConverter, mpcTestConfigConverter, messageHub)
        {
            _testConfigsByType = new List<IGrouping<String, DeviceTestConfig>>();
        }

        public override IReadOnlyList<IGrouping<String, IDeviceTestConfig>> TestConfigsByType
        {
            get { return _testConfigsByType; }
        }
        
        public override async Task Initialize()
        {
            await base.Initialize();
            messageHubSubscriptions.Add(messageHub.CreateSubscription<CurrentTestConfigChanged>(OnAppliedTestConfigChanged));
        }

        /// <summary>
        /// async void because it is a hub handler. It refreshes whichever list is current when the
        /// await returns, and any exception is not passed back to the publisher.
        /// </summary>
        private async void OnAppliedTestConfigChanged(CurrentTestConfigChanged e)
        {
            ITestConfig appliedTestConfig = await GetCurrentTestConfig();
            UpdateIsAppliedOnDevice(_testConfigsByType.SelectMany(group => group), appliedTestConfig);
        }

        /// <inheritdoc />
        public override async Task Update()
        {
            // Replaces the whole list with new objects, so flags held by the previous entries are
            // discarded rather than carried over.
            _testConfigsByType = await GetAllOfSessionType();
            OnPropertyChanged(nameof(TestConfigsByType));
        }

        protected abstract Task<ITestConfig> GetCurrentTestConfig();

        protected abstract Task<List<IGrouping<String, DeviceTestConfig>>> GetAllOfSessionType();

        protected static void UpdateIsAppliedOnDevice(IEnumerable<DeviceTestConfig> deviceTestConfigs, ITestConfig newAppliedTestConfig)
        {
            if (newAppliedTestConfig != null)
            {
                // Each entry is set true only when its Id matches and every other entry is reset
                // to false; a null applied configuration clears all entries.
                deviceTestConfigs.ForEach(deviceTestConfig => deviceTestConfig.IsAppliedOnDevice = deviceTestConfig.TestConfig.Id == newAppliedTestConfig.Id);
            }
            else
            {
                deviceTestConfigs.ForEach(deviceTestConfig => deviceTestConfig.IsAppliedOnDevice = false);
            }
        }
    }
}
