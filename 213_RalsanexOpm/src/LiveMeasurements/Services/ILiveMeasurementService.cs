using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Services;
using System;
using System.Threading.Tasks;

namespace Ralsanex.Opm.LiveMeasurements.Services
{
    /// <summary>
    /// Device commands only, so each call needs a connected device. Readings arrive through an
    /// observable, not these returned Tasks.
    /// </summary>
    public interface ILiveMeasurementService : IDeviceService, IDisposable
    {
        /// <summary>
        /// Ask the connected device to start publishing live measurements to the client (use Observable for consumption)
        /// </summary>
        /// <returns>A Task</returns>
        Task StartLiveMeasurementNotify();
        /// <summary>
        /// Ask the connected device to stop publishing live measurements to the client
        /// </summary>
        /// <returns>A Task</returns>
        Task StopLiveMeasurementNotify();
        /// <summary>
        /// Ask the connected device to change its measurement type (design choice is to have separated loss and power measurements)
        /// </summary>
        /// <returns>A Task</returns>
        Task SetMeasurementType(MeasurementType type);
        /// <summary>
        /// Ask the connected device to change its upstream wavelength detection
        /// </summary>
        /// <returns>A Task</returns>
        Task SetUpstreamStatus(UpstreamStatus status);
        /// <summary>
        /// Ask the connected device to change its fiber checker status (mode + activation)
        /// </summary>
        /// <returns>A Task</returns>
        Task SetVflStatus(VflStatus status);
        /// <summary>
        /// Ask the connected device to change to specific wavelength
        /// </summary>
        /// <returns>A Task</returns>
        Task SetWavelength(int wavelength);
    }
}
