/*
 * Builds each service an MPC session needs, and each method receives that session. MpcSession
 * calls them in this order: device information, live measurement, test configuration, measurement,
 * then settings. A service built earlier therefore finds the later services still unset on the
 * session it receives.
 */
using Ralsanex.Mpc.Devices;
using Ralsanex.Mpc.Measurements.Services;
using Ralsanex.Mpc.TestConfigurations.Services;
using Ralsanex.Opm.LiveMeasurements.Services;
using Ralsanex.Opm.Modules.Services;
using Ralsanex.Opm.Settings.Services;

namespace Ralsanex.Mpc.Services
{
    public interface IMpcDeviceServiceFactory
    {
        IDeviceInformationService CreateDeviceInformationService(IMpcSession mpcSession);
        ILiveMeasurementService CreateLiveMeasurementService(IMpcSession mpcSession);
        IMpcMeasurementService CreateMeasurementService(IMpcSession mpcSession);
        ISettingsService CreateSettingsService(IMpcSession mpcSession);
        IMpcTestConfigService CreateTestConfigService(IMpcSession mpcSession);
    }
}
