/*
 * Builds an MPC session from an MPC device and its BLE device. The constructor creates the
 * instrument first, then has the factory create each service from the session itself, and then
 * starts initialization. Initialization opens instrument communication before the base session
 * initializes. Dispose releases the instrument and the test configuration service before the base
 * session.
 */
using System;
using System.Threading.Tasks;
using Ralsanex.Mpc.Instruments;
using Ralsanex.Mpc.Measurements.Services;
using Ralsanex.Mpc.Services;
using Ralsanex.Mpc.TestConfigurations.Services;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Modules.Repositories;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Mpc.Devices
{
    public class MpcSession : DeviceSession, IMpcSession
    {

        public MpcSession(MpcDevice device, IDevice bleDevice, IModuleRepository moduleRepository,
            IMpcDeviceServiceFactory mpcDeviceServiceFactory, IInstrumentFactory instrumentFactory) : base(device, bleDevice, moduleRepository)
        {
            // Instrument is assigned before any factory call, so it is already set on the session
            // each factory receives.
            Instrument = instrumentFactory.CreateInstrument(bleDevice);
            DeviceInformationService = mpcDeviceServiceFactory.CreateDeviceInformationService(this);
            LiveMeasurementService = mpcDeviceServiceFactory.CreateLiveMeasurementService(this);
            TestConfigService = mpcDeviceServiceFactory.CreateTestConfigService(this);
            MeasurementService = mpcDeviceServiceFactory.CreateMeasurementService(this);
            SettingsService = mpcDeviceServiceFactory.CreateSettingsService(this);

            // Initialization runs only once every service is assigned; the task is kept in
            // Initialization so callers can await it.
            Initialization = Initialize();
        }

        public IInstrument Instrument { get; }
        /// <summary>
        /// Returns MeasurementService through an as cast, so the result is null when that service
        /// is not an IMpcMeasurementService.
        /// </summary>
        public IMpcMeasurementService MpcMeasurementService => MeasurementService as IMpcMeasurementService;
        public IMpcTestConfigService TestConfigService { get; }

        /// <summary>
        /// Sealed because the constructor calls it, so no further subclass can override it.
        /// </summary>
        protected override sealed async Task Initialize()
        {
            await InitializeInstrument();
            await base.Initialize();
        }

        private async Task InitializeInstrument()
        {
            try
            {
                await Instrument.StartComm();
            }
            catch (Exception exception)
            {
                // Only an exception whose type is exactly System.Exception is swallowed, and
                // initialization then goes on. Any derived exception type, such as a cancellation,
                // is rethrown with its original stack.
                if (exception.GetType() != typeof(Exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The instrument and the test configuration service are disposed before the base session
        /// is disposed.
        /// </summary>
        public override void Dispose()
        {
            Instrument.Dispose();
            TestConfigService.Dispose();

            base.Dispose();
        }
    }
}
