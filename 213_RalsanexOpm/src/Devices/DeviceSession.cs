/*
 * Base for a session with a connected device. It holds the OPM device, its BLE device, and four
 * services that subclasses assign through protected setters. Initialize loads the stored Module,
 * or creates one, and then runs the device steps in a fixed order. A DisconnectedDeviceException
 * skips the remaining steps and is written to the console instead of being thrown. Subclasses must
 * assign all four services before Initialize or Dispose runs, because both methods call them
 * directly.
 */
using System.Threading.Tasks;
using Ralsanex.Common.Async;
using Ralsanex.Common.Ble;
using Ralsanex.Common.Models;
using Ralsanex.Opm.Modules;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Opm.Modules.Services;
using Ralsanex.Opm.LiveMeasurements.Services;
using Ralsanex.Opm.Measurements.Services;
using Ralsanex.Opm.Settings.Services;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices
{
    public abstract class DeviceSession : BindableObject, IDeviceSession, IAsyncInitialization
    {
        private readonly IModuleRepository _moduleRepository;

        protected DeviceSession(
            IOpmDevice device,
            IDevice bleDevice,
            IModuleRepository moduleRepository)
        {
            Device = device;
            BleDevice = bleDevice;
            _moduleRepository = moduleRepository;
        }

        /// <summary>
        /// Backed by the BindableObject value store. The private setter means only InitializeModule
        /// assigns it.
        /// </summary>
        public Module Module
        {
            get => Get<Module>(nameof(Module));
            private set => Set(value);
        }

        public IOpmDevice Device { get; }
        public IDevice BleDevice { get; }
        public IDeviceInformationService DeviceInformationService { get; protected set; }
        public ILiveMeasurementService LiveMeasurementService { get; protected set; }
        public IMeasurementService MeasurementService { get; protected set; }
        public ISettingsService SettingsService { get; protected set; }

        public Task Initialization { get; protected set; }

        /// <summary>
        /// Module is resolved first, outside the try, so a repository failure propagates, unlike a
        /// disconnect.
        /// </summary>
        protected virtual async Task Initialize()
        {
            await InitializeModule();

            try
            {
                await DeviceInformationService.GetAndStoreDeviceInformation();
                await DeviceInformationService.GetAndStoreCalibrationDate();
                // The timestamp is taken from the local clock at this point in the sequence, after
                // device information and calibration date have been read.
                await DeviceInformationService.SetAndStoreLastConnectionTimestamp(System.DateTimeOffset.Now);
                await SettingsService.Synchronize();
                await LiveMeasurementService.StartLiveMeasurementNotify();
            }
            catch (DisconnectedDeviceException e)
            {
                System.Console.WriteLine(e);
            }
        }
        
        private async Task InitializeModule()
        {
            // When no stored record exists, a new Module with the device's Id and Name is used; it
            // is not saved here.
            var dbModule = await _moduleRepository.GetById(Device.Id);
            Module = dbModule ?? new Module
            {
                Id = Device.Id,
                Name = Device.Name
            };
        }

        public virtual void Dispose()
        {
            DeviceInformationService.Dispose();
            LiveMeasurementService.Dispose();
            MeasurementService.Dispose();
            SettingsService.Dispose();
        }
    }
}
