/*
 * Builds the per-session device services from an IPpmSession: device information, live
 * measurement, measurement, settings and test configuration.
 */
using Ralsanex.Ppm.Devices;
using Ralsanex.Opm.Services;
using Ralsanex.Opm.Modules.Services;
using Ralsanex.Opm.Settings.Services;
using Ralsanex.Opm.LiveMeasurements.Services;
using Ralsanex.Ppm.Measurements.Services;
using Ralsanex.Ppm.TestConfigurations.Services;

namespace Ralsanex.Ppm.Services
{
    public interface IPpmDeviceServiceFactory
    {
        IDeviceInformationService CreateDeviceInformationService(IPpmSession ppmSession);
        ILiveMeasurementService CreateLiveMeasurementService(IPpmSession ppmSession);
        /// <summary>
        /// Returns IPpmMeasurementService, which adds TakeMeasurement on top of the shared
        /// measurement contract.
        /// </summary>
        IPpmMeasurementService CreateMeasurementService(IPpmSession ppmSession);
        ISettingsService CreateSettingsService(IPpmSession ppmSession);
        IPpmTestConfigService CreateTestConfigService(IPpmSession ppmSession);
    }
}
