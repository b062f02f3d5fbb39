using Ralsanex.Opm.Services;
using System;
using System.Threading.Tasks;

namespace Ralsanex.Opm.Modules.Services
{
    /// <summary>
    /// Each call reads from or writes to the device, then stores the result locally.
    /// </summary>
    public interface IDeviceInformationService : IDeviceService, IDisposable
    {
        /// <summary>
        /// Ask the connected device for its identification information
        /// </summary>
        /// <returns>A Task</returns>
        Task GetAndStoreDeviceInformation();
        /// <summary>
        /// Ask the connected device for its latest calibration date
        /// </summary>
        /// <returns>A Task</returns>
        Task GetAndStoreCalibrationDate();
        /// <summary>
        /// Send and store the last connection timestamp to the connected device
        /// </summary>
        /// <returns>A Task</returns>
        Task SetAndStoreLastConnectionTimestamp(DateTimeOffset lastConnectionTimestamp);
    }
}
