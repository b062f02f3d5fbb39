using Ralsanex.Opm.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ralsanex.Opm.Measurements.Services
{
    /// <summary>
    /// Downloads need a connected device, but results are stored locally. DeleteAll affects only
    /// the device copy.
    /// </summary>
    public interface IMeasurementService : IDeviceService, IDisposable
    {
        /// <summary>
        /// Download all measurements stored on the connected device, and store it locally
        /// </summary>
        /// <returns>A Task</returns>
        Task DownloadAndStoreAll();
        /// <summary>
        /// Download all new measurements stored on the connected device, and store it locally
        /// </summary>
        /// <returns>A Task</returns>
        Task DownloadAndStoreNew();
        /// <summary>
        /// Delete all measurements stored on the connected device
        /// </summary>
        /// <returns>A Task</returns>
        Task DeleteAll();
        /// <summary>
        /// Set (upload) a reference measurement to the connected device
        /// </summary>
        /// <returns>A Task</returns>
        Task SetCurrentReference(List<WavelengthMeasurement> wavelengthMeasurements);
        /// <summary>
        /// Ask the connected device to take a new reference measurement
        /// </summary>
        /// <returns>A Task</returns>
        Task TakeReference();
        /// <summary>
        /// Get statistics of the measurements stored on the connected device
        /// </summary>
        /// <returns>A Task containing the measurement statistics</returns>
        Task<MeasurementStats> GetMeasurementStats();
    }
}
