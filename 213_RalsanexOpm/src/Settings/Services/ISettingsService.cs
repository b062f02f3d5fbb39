using Ralsanex.Opm.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ralsanex.Opm.Settings.Services
{
    /// <summary>
    /// Device settings; every call requires a connected device.
    /// </summary>
    public interface ISettingsService : IDeviceService, IDisposable
    {
        /// <summary>
        /// Ask the device for its settings and format them in a ModuleSettings structure
        /// </summary>
        /// <returns>A Task containing the settings</returns>
        Task<ModuleSettings> PullSettings();
        /// <summary>
        /// Send the specified settings to the connected device
        /// </summary>
        /// <returns>A Task</returns>
        Task PushSettings(ModuleSettings settings);
        /// <summary>
        /// Push and pull settings, resulting in a synchronization between app settings and device settings
        /// </summary>
        /// <returns>A Task</returns>
        Task Synchronize();
        /// <summary>
        /// Ask the connected device to perform offset nulling (calibration)
        /// </summary>
        /// <returns>A Task</returns>
        Task PerformOffsetNulling();
        /// <summary>
        /// Get available auto shutoff delay settings
        /// </summary>
        /// <returns>A Task</returns>
        Task<List<byte>> GetAutoShutoffDelays();
    }
}
