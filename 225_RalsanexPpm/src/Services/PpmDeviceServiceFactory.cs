/*
 * Creates the per-session device services, each call building a new "Safe" service bound to the
 * given session. The adapter, message hub and binary serializer are injected once into the factory
 * and shared by every service it creates. Repositories and helpers such as the geolocator and test
 * analyzer are resolved from the DryIoc container at creation time rather than at factory
 * construction. Whether those resolved objects are shared or fresh depends on how the container
 * registers them. Apart from the services that need a serializer, the other arguments are passed
 * in the same order each time: session, adapter, hub, then any serializer and resolved
 * dependencies.
 */
using DryIoc;

using Easy.MessageHub;

using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.LiveMeasurements.Services;
using Ralsanex.Common.GeolocationUtil;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Opm.Modules.Services;
using Ralsanex.Opm.Settings.Services;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.LiveMeasurements.Services;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Measurements.Repositories;
using Ralsanex.Ppm.Measurements.Services;
using Ralsanex.Ppm.Modules.Services;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Settings.Services;
using Ralsanex.Ppm.TestConfigurations.Repositories;
using Ralsanex.Ppm.TestConfigurations.Services;

namespace Ralsanex.Ppm.Services
{
    internal class PpmDeviceServiceFactory : IPpmDeviceServiceFactory
    {
        /// <summary>
        /// Used as a service locator inside each Create method, so a dependency must be registered
        /// before the matching service is created.
        /// </summary>
        private readonly IContainer _container;
        /// <summary>
        /// One adapter instance, shared by all created services and sessions.
        /// </summary>
        private readonly ICommunicationAdapter _communicationAdapter;
        private readonly IMessageHub _messageHub;
        private readonly IPpmBinarySerializer _ppmBinarySerializer;

        public PpmDeviceServiceFactory(IContainer container, ICommunicationAdapter communicationAdapter,
            IMessageHub messageHub, IPpmBinarySerializer ppmBinarySerializer)
        {
            _container = container;
            _communicationAdapter = communicationAdapter;
            _messageHub = messageHub;
            _ppmBinarySerializer = ppmBinarySerializer;
        }

        /// <summary>
        /// The device information service receives no serializer, only the module repository.
        /// </summary>
        public IDeviceInformationService CreateDeviceInformationService(IPpmSession ppmSession)
        {
            return new SafePpmDeviceInformationService(
                ppmSession,
                _communicationAdapter,
                _messageHub,
                _container.Resolve<IModuleRepository>());
        }

        /// <summary>
        /// The live measurement service needs nothing from the container.
        /// </summary>
        public ILiveMeasurementService CreateLiveMeasurementService(IPpmSession ppmSession)
        {
            return new SafePpmLiveMeasurementService(
                ppmSession,
                _communicationAdapter,
                _messageHub,
                _ppmBinarySerializer);
        }

        /// <summary>
        /// Has the most dependencies; five are resolved from the container on each call.
        /// </summary>
        public IPpmMeasurementService CreateMeasurementService(IPpmSession ppmSession)
        {
            return new SafePpmMeasurementService(
                ppmSession,
                _communicationAdapter,
                _messageHub,
                _ppmBinarySerializer,
                _container.Resolve<IPpmMeasurementRepository>(),
                _container.Resolve<IModuleRepository>(),
                _container.Resolve<IAppSettingRepository>(),
                _container.Resolve<IGeolocator>(),
                _container.Resolve<IPpmTestAnalyzer>());
        }

        public ISettingsService CreateSettingsService(IPpmSession ppmSession)
        {
            return new SafePpmSettingsService(
                ppmSession,
                _communicationAdapter,
                _messageHub,
                _ppmBinarySerializer,
                _container.Resolve<IAppSettingRepository>());
        }

        /// <summary>
        /// Resolves both the test configuration repository and the app setting repository.
        /// </summary>
        public IPpmTestConfigService CreateTestConfigService(IPpmSession ppmSession)
        {
            return new SafePpmTestConfigService(
                ppmSession,
                _communicationAdapter,
                _messageHub,
                _ppmBinarySerializer,
                _container.Resolve<IPpmTestConfigRepository>(), _container.Resolve<IAppSettingRepository>());
        }
    }
}
