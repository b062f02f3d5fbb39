/*
 * Wraps each settings operation in ExecuteAndHandleException. A CommunicationException is then
 * logged and published as CommunicationFailed instead of reaching the caller, and methods that
 * return a value return a fallback.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Settings;
using Ralsanex.Opm.Settings.Services;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.Settings.Services
{
    internal class SafePpmSettingsService : PpmSettingsService
    {
        public SafePpmSettingsService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub,
            IPpmBinarySerializer serializer, IAppSettingRepository appSettingRepository)
            : base(session, adapter, hub, serializer, appSettingRepository)
        {
        }

        public override async Task<ModuleSettings> PullSettings()
        {
            // On failure this returns default(ModuleSettings).
            return await ExecuteAndHandleException(async () => await base.PullSettings(), default(ModuleSettings));
        }

        public override async Task PushSettings(ModuleSettings settings)
        {
            await ExecuteAndHandleException(async () => await base.PushSettings(settings));
        }

        public override async Task Synchronize()
        {
            // A failure at any step of Synchronize skips the steps that follow it, including the
            // measurement copy request.
            await ExecuteAndHandleException(async () => await base.Synchronize());
        }

        public override async Task PerformOffsetNulling()
        {
            await ExecuteAndHandleException(async () => await base.PerformOffsetNulling());
        }

        public override async Task<List<byte>> GetAutoShutoffDelays()
        {
            // The base list comes from memory, so the empty-list fallback applies only if the base
            // call throws a CommunicationException.
            return await ExecuteAndHandleException(async () => await base.GetAutoShutoffDelays(), new List<byte>());
        }
    }
}
