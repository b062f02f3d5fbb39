/*
 * Declares asynchronous reading and setting of whether telemetry is enabled.
 */
using System.Threading.Tasks;

namespace Ralsanex.Opm.MobileApp.ViewModels.Settings
{
    public interface ITelemetrySettings
    {
        Task<bool> IsTelemetryEnabledAsync();
        Task SetTelemetryEnabledAsync(bool value);
    }
}
