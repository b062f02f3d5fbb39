/*
 * Builds the services for one connected MPC session. Each Create method constructs a new service
 * bound to the given session. It passes the shared message hub where the service takes one and
 * resolves every other collaborator from the DryIoc container at call time. Nothing is cached
 * here, so every call returns a fresh service instance.
 */
using DryIoc;
using Easy.MessageHub;

using Ralsanex.Common.GeolocationUtil;
using Ralsanex.Mpc.Devices;
using Ralsanex.Mpc.LiveMeasurements.Services;
using Ralsanex.Mpc.Measurements;
using Ralsanex.Mpc.Measurements.Export;
using Ralsanex.Mpc.Measurements.Repositories;
using Ralsanex.Mpc.Measurements.Services;
using Ralsanex.Mpc.Modules.Services;
using Ralsanex.Mpc.Settings.Services;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using Ralsanex.Mpc.TestConfigurations.Services;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.LiveMeasurements.Services;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Opm.Modules.Services;
using Ralsanex.Opm.Settings.Services;

namespace Ralsanex.Mpc.Services
{
    class MpcDeviceServiceFactory : IMpcDeviceServiceFactory
    {
        /// <summary>
        /// Used as a service locator. Dependencies are resolved only when a service is created, so
        /// their registrations must exist before the first Create call.
        /// </summary>
        private readonly IContainer _container;
        private readonly IMessageHub _messageHub;

        public MpcDeviceServiceFactory(IContainer container, IMessageHub messageHub)
        {
            _container = container;
            _messageHub = messageHub;
        }

        public IDeviceInformationService CreateDeviceInformationService(IMpcSession mpcSession)
        {
            return new MpcDeviceInformationService(
                mpcSession,
                _container.Resolve<IModuleRepository>());
        }

        public ILiveMeasurementService CreateLiveMeasurementService(IMpcSession mpcSession)
        {
            return new MpcLiveMeasurementService(
                mpcSession,
                _messageHub,
                _container.Resolve<IAppSettingRepository>(),
                _container.Resolve<IMpcTestAnalyzer>());
        }

        /// <summary>
        /// Takes the most collaborators: measurement and module storage, app settings, geolocation,
        /// the test analyzer and the export service.
        /// </summary>
        public IMpcMeasurementService CreateMeasurementService(IMpcSession mpcSession)
        {
            return new MpcMeasurementService(
                mpcSession,
                _messageHub,
                _container.Resolve<IMpcMeasurementRepository>(),
                _container.Resolve<IAppSettingRepository>(),
                _container.Resolve<IModuleRepository>(),
                _container.Resolve<IGeolocator>(),
                _container.Resolve<IMpcTestAnalyzer>(),
                _container.Resolve<IMpcMeasurementExportService>());
        }

        /// <summary>
        /// Needs only the session and message hub, so nothing is resolved from the container.
        /// </summary>
        public ISettingsService CreateSettingsService(IMpcSession mpcSession)
        {
            return new MpcSettingsService(
                mpcSession,
                _messageHub);
        }

        public IMpcTestConfigService CreateTestConfigService(IMpcSession mpcSession)
        {
            return new MpcTestConfigService(
                mpcSession,
                _container.Resolve<IMpcTestConfigRepository>());
        }
    }
}
