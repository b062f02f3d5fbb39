/*
 * Reads and sets whether analytics collection is on by forwarding each call to App Center
 * Analytics' global enabled flag.
 */
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;

namespace Ralsanex.Opm.MobileApp.ViewModels.Settings
{
    public class TelemetrySettings : ITelemetrySettings
    {
        public async Task<bool> IsTelemetryEnabledAsync()
        {
            return await Analytics.IsEnabledAsync();
        }

        public async Task SetTelemetryEnabledAsync(bool value)
        {
            await Analytics.SetEnabledAsync(value);
        }
    }
}
