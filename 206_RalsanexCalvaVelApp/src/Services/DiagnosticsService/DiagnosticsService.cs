/*
 * Reports handled exceptions to App Center Crashes only when both the configured
 * DiagnosticsEnabled flag and the shared collect-analytic-data preference allow it. The preference
 * defaults to true when unset. Crash collection can also be switched on or off at the SDK level.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Resources;
using Microsoft.AppCenter.Crashes;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Storage;

namespace Ralsanex.CalvaVel.App.Services.DiagnosticsService
{
    [ExcludeFromCodeCoverage]
    public class DiagnosticsService : IDiagnosticsService
    {
        private readonly AppConfiguration _config;
        private readonly IPreferences _preferences;

        public DiagnosticsService(IConfiguration config, IPreferences preferences)
        {
            _config = config.GetRequiredSection("Settings").Get<AppConfiguration>();
            _preferences = preferences;
        }

        public void TrackError(Exception ex, Dictionary<string, string> parameters)
        {
            bool isDataCollectEnabled = _preferences.Get(Localization.PREFERENCES_COLLECT_ANALYTIC_DATA, true);
            if (_config.DiagnosticsEnabled && isDataCollectEnabled)
            {
                Crashes.TrackError(ex, parameters);
            }

        }

        /// <summary>
        /// Sets the SDK state without checking config or preference; TrackError keeps applying its
        /// own checks regardless.
        /// </summary>
        public async Task ToggleCrashesCollection(bool isEnabled)
        {
            await Crashes.SetEnabledAsync(isEnabled);
        }
    }
}
