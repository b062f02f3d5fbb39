/*
 * Combines the measurement, device service and disposal contracts and adds an asynchronous
 * TakeMeasurement.
 */
using Ralsanex.Opm.Services;
using System.Threading.Tasks;
using Ralsanex.Opm.Measurements.Services;
using System;

namespace Ralsanex.Ppm.Measurements.Services
{
    public interface IPpmMeasurementService : IMeasurementService, IDeviceService, IDisposable
    {
        Task TakeMeasurement();
    }
}
