using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Ppm.Measurements.Services;
using Ralsanex.Ppm.Services;
using Ralsanex.Ppm.TestConfigurations.Services;

namespace Ralsanex.Ppm.Devices
{
    /// <summary>
    /// Session with one PPM meter. The link's MTU is negotiated before the services talk to the
    /// meter, since transfers are cut to it.
    /// </summary>
    public class PpmSession : DeviceSession, IPpmSession
    {
        /// <summary>
        /// Default BLE MTU until a larger one is negotiated.
        /// </summary>
        private const int DefaultMtu = 23;
        private const int RequestedMtu = 185;

        public PpmSession(PpmDevice device, IDevice bleDevice, IModuleRepository moduleRepository,
            IPpmDeviceServiceFactory ppmDeviceServiceFactory) : base(device, bleDevice, moduleRepository)
        {
            Mtu = DefaultMtu;
            ConnectionPriority = ConnectionInterval.High;

            DeviceInformationService = ppmDeviceServiceFactory.CreateDeviceInformationService(this);
            LiveMeasurementService = ppmDeviceServiceFactory.CreateLiveMeasurementService(this);
            PpmMeasurementService = ppmDeviceServiceFactory.CreateMeasurementService(this);
            MeasurementService = PpmMeasurementService;
            SettingsService = ppmDeviceServiceFactory.CreateSettingsService(this);
            TestConfigService = ppmDeviceServiceFactory.CreateTestConfigService(this);

            Initialization = Initialize();
        }

        public int Mtu
        {
            get => Get<int>(nameof(Mtu));
            private set => Set(value);
        }

        public ConnectionInterval ConnectionPriority { get; }

        public IPpmTestConfigService TestConfigService { get; }

        public IPpmMeasurementService PpmMeasurementService { get; }

        protected override async Task Initialize()
        {
            BleDevice.UpdateConnectionInterval(ConnectionPriority);
            Mtu = await BleDevice.RequestMtuAsync(RequestedMtu);
            await base.Initialize();
        }

        public override void Dispose()
        {
            TestConfigService.Dispose();

            base.Dispose();
        }
    }
}
