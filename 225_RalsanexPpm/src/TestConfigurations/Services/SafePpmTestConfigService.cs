/*
 * Wraps the base test-configuration service so that each overridden operation runs inside
 * ExecuteAndHandleException, which itself runs inside LockAndExecute. Because the handler is
 * nested in the locked delegate, the base call and any handling of its failure both finish before
 * that delegate completes. Operations that return a value pass a neutral value as the second
 * argument to ExecuteAndHandleException: 0, null, false, an empty list or TestConfigStats.Empty.
 * GetDeviceTestConfigs is not overridden here and keeps the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.LiveMeasurements.Services;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.TestConfigurations.Repositories;

namespace Ralsanex.Ppm.TestConfigurations.Services
{
    internal class SafePpmTestConfigService : PpmTestConfigService
    {
        public SafePpmTestConfigService(IPpmSession session,
                                              ICommunicationAdapter adapter,
                                              IMessageHub hub,
                                              IPpmBinarySerializer serializer,
                                              IPpmTestConfigRepository repo,
                                              IAppSettingRepository settings)
                    : base(session, adapter, hub, serializer, repo, settings)
        { }

        /// <summary>
        /// The live-measurement change handler gets the same wrapping as the public operations, so
        /// it also runs under LockAndExecute.
        /// </summary>
        protected override async Task OnLiveMeasurementTestConfigChangedInternal(LiveMeasurementTestConfigChanged e)
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.OnLiveMeasurementTestConfigChangedInternal(e)));
        }

        public override async Task<int> GetTestConfigsCountMax()
        {
            return await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.GetTestConfigsCountMax(), 0));
        }

        public override async Task<IPpmTestConfig> GetCurrentTestConfig()
        {
            // The null literal has no type, so the cast lets the compiler infer IPpmTestConfig as
            // the result type of ExecuteAndHandleException.
            return await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.GetCurrentTestConfig(), (IPpmTestConfig)null));
        }

        public override async Task SetCurrentTestConfig(IPpmTestConfig testConfig)
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.SetCurrentTestConfig(testConfig)));
        }

        public override async Task<bool> ContainsTestConfig(Guid id)
        {
            return await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.ContainsTestConfig(id), false));
        }

        public override async Task<List<IPpmTestConfig>> PullTestConfigs()
        {
            // A new empty list is built on every call, so the neutral value for one call is never
            // shared with another.
            return await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.PullTestConfigs(), new List<IPpmTestConfig>()));
        }

        public override async Task PushTestConfig(IPpmTestConfig testConfig)
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.PushTestConfig(testConfig)));
        }

        public override async Task DeleteTestConfig(Guid id)
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.DeleteTestConfig(id)));
        }

        public override async Task<TestConfigStats> GetTestConfigStats()
        {
            return await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.GetTestConfigStats(), TestConfigStats.Empty));
        }
    }
}
