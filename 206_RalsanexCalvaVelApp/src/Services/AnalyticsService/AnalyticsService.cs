/*
 * Gates App Center Analytics on three conditions: the Settings flag AnalyticsEnabled, the user's
 * collect-analytic-data preference, and the AnalyticsActive flag of the current endpoint catalog
 * from IEndpointsService. UpdateAnalyticsAsync brings the SDK's enabled state into line with the
 * catalog and the preference. Both Track overloads check every condition again before sending an
 * event, so a disabled catalog or a withdrawn consent suppresses events even while the SDK is on.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.AppCenter.Analytics;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Storage;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Services.EndpointsService;

namespace Ralsanex.CalvaVel.App.Services.AnalyticsService
{
    [ExcludeFromCodeCoverage]
    public class AnalyticsService : IAnalyticsService
    {
        private readonly AppConfiguration _config;
        private readonly IEndpointsService _endpointsService;
        private readonly IPreferences _preferences;

        public AnalyticsService(IConfiguration config, IEndpointsService endpointsService, IPreferences preferences)
        {
            // Settings are bound once at construction; GetRequiredSection throws if the "Settings"
            // section is absent.
            _config = config.GetRequiredSection("Settings").Get<AppConfiguration>();
            _endpointsService = endpointsService;
            _preferences = preferences;
        }

        public async Task UpdateAnalyticsAsync()
        {
            bool isEnabled = await Analytics.IsEnabledAsync();
            bool activateAnalytics = _endpointsService.GetCurrentEndpoint() != null && _endpointsService.GetCurrentEndpoint().AnalyticsActive;
            // The preference defaults to true, so consent is assumed until the user turns it off.
            bool isCollectAnalyticsEnabled = _preferences.Get(Localization.PREFERENCES_COLLECT_ANALYTIC_DATA, true);
            // The SDK is switched off whenever the catalog disallows analytics, and switched on
            // only when the catalog requests it and consent is given.
            if (!activateAnalytics && isEnabled)
            {
                await Analytics.SetEnabledAsync(false);
            }
            // With an active catalog but consent withdrawn, neither branch runs and an already
            // enabled SDK stays on; Track still filters those events through IsAnalyticsEnabled.
            if (activateAnalytics && !isEnabled && isCollectAnalyticsEnabled)
            {
                await Analytics.SetEnabledAsync(true);
            }
        }

        public async Task Track(string eventName)
        {
            bool isEnabled = await IsAnalyticsEnabled();
            if (isEnabled)
            {
                Analytics.TrackEvent(eventName);
            }
        }

        public async Task Track(string eventName, Dictionary<string, string> parameters)
        {
            bool isEnabled = await IsAnalyticsEnabled();
            if (isEnabled)
            {
                Analytics.TrackEvent(eventName, parameters);
            }
        }

        /// <summary>
        /// Sets the SDK state directly without checking the catalog or the preference, so a later
        /// UpdateAnalyticsAsync can switch it off again.
        /// </summary>
        public async Task ToggleAnalyticsCollection(bool isEnabled)
        {
            await Analytics.SetEnabledAsync(isEnabled);
        }

        private async Task<bool> IsAnalyticsEnabled()
        {
            // The SDK is queried only when both the preference and the config flag are true; for
            // example, with the preference false this returns false without awaiting the SDK.
            bool isEnabled = _preferences.Get(Localization.PREFERENCES_COLLECT_ANALYTIC_DATA, true) && _config.AnalyticsEnabled;
            if (isEnabled == true)
            {
                isEnabled = await Analytics.IsEnabledAsync();
            }
            return isEnabled && _endpointsService.GetCurrentEndpoint() != null && _endpointsService.GetCurrentEndpoint().AnalyticsActive;
        }
    }
}
