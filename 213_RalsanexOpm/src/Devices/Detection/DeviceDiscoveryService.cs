/*
 * Runs a Bluetooth LE scan for units whose advertised name starts with one of two prefixes, and
 * fills an observable list of nearby devices. The adapter is located on the first scan and its
 * discovery and timeout events are wired once. Dispose unhooks those events. Each scan enables
 * Bluetooth, clears the list and publishes ScanStarted on the message hub. It then adds a
 * simulator entry when the app setting allows it and starts a 20-second scan. Each entry carries
 * the last connection timestamp stored in the module repository, if there is one. ScanStopped is
 * published when the adapter's timeout fires or when StopScan ends an active scan.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Ble;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Opm.Simulators;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Ralsanex.Opm.Devices.Detection
{
    internal class DeviceDiscoveryService : IDeviceDiscoveryService
    {
        /// <summary>
        /// Converted to milliseconds (20 s → 20000) before it is handed to the adapter in
        /// ScanNearbyDevices.
        /// </summary>
        private static readonly TimeSpan ScanTimeout = TimeSpan.FromSeconds(20);
        /// <summary>
        /// FilterDevice compares these prefixes with the upper-cased device name, so they only
        /// match while they stay upper case.
        /// </summary>
        private static readonly string PpmNameStart = "PPM-350D";
        private static readonly string MpcNameStart = "MPM-100";
        
        private readonly IAdapterLocator _adapterLocator;
        private readonly IMessageHub _messageHub;
        private readonly IBluetoothEnabler _bluetoothEnabler;
        private readonly IModuleRepository _moduleRepository;
        private readonly IAppSettingRepository _appSettingRepository;
        private readonly INearbyDeviceFactory _opmDeviceFactory;
        private readonly ISimulatorServiceFactory _simulatorServiceFactory;
        /// <summary>
        /// Null until the first scan; StopScan and Dispose check for null before using it.
        /// </summary>
        private IAdapter _adapter;

        public ObservableCollection<INearbyDevice> NearbyDevices { get; } = new ObservableCollection<INearbyDevice>();

        public DeviceDiscoveryService(
            IAdapterLocator adapterLocator,
            IMessageHub hub,
            IBluetoothEnabler btEnabler,
            IModuleRepository moduleRepository,
            IAppSettingRepository appSettingRepository,
            INearbyDeviceFactory opmDeviceFactory,
            ISimulatorServiceFactory simulatorServiceFactory)
        {
            _adapterLocator = adapterLocator;
            _messageHub = hub;
            _bluetoothEnabler = btEnabler;
            _moduleRepository = moduleRepository;
            _appSettingRepository = appSettingRepository;
            _opmDeviceFactory = opmDeviceFactory;
            _simulatorServiceFactory = simulatorServiceFactory;
        }

        /// <summary>
        /// The null guard makes the subscription happen only once, so repeated scans do not attach
        /// duplicate handlers.
        /// </summary>
        private void InitializeAdapter()
        {
            if (_adapter == null)
            {
                _adapter = _adapterLocator.Locate();
                _adapter.DeviceDiscovered += OnDeviceDiscovered;
                _adapter.ScanTimeoutElapsed += OnScanTimeoutElapsed;
            }
        }

        /// <summary>
        /// Called only for devices that pass FilterDevice. A device with no stored module gets a
        /// null timestamp. The entry is added after the repository lookup completes.
        /// </summary>
        private async void OnDeviceDiscovered(object sender, DeviceEventArgs e)
        {
            var module = await _moduleRepository.GetById(e.Device.Id.ToString());
            var opmDevice = _opmDeviceFactory.Create(e.Device, module?.LastConnectionTimestamp);

            NearbyDevices.Add(opmDevice);
        }

        private void OnScanTimeoutElapsed(object sender, EventArgs e)
        {
            _messageHub.Publish(new ScanStopped());
        }

        /// <summary>
        /// If a scan is already running, this returns before clearing, so the current list and scan
        /// are left as they are.
        /// </summary>
        public async Task ScanNearbyDevices()
        {
            InitializeAdapter();
            if (_adapter.IsScanning)
            {
                return;
            }

            await _bluetoothEnabler.EnableBluetooth();
            NearbyDevices.Clear();
            _messageHub.Publish(new ScanStarted());
            
            // The simulator entry is added before the real scan starts, so it comes first in the
            // list.
            if (await IsSimulatorEnabled())
            {
                var simulatorDevice = await CreateSimulatorDevice();
                var simulatorModule = await _moduleRepository.GetById(simulatorDevice.Id.ToString());
                NearbyDevices.Add(_opmDeviceFactory.Create(simulatorDevice, simulatorModule?.LastConnectionTimestamp));
            }

            _adapter.ScanTimeout = (int) ScanTimeout.TotalMilliseconds;
            await _adapter.StartScanningForDevicesAsync(deviceFilter: FilterDevice);
        }

        private async Task<IDevice> CreateSimulatorDevice()
        {
            return await Task.Run(() => new SimulatorDevice(_simulatorServiceFactory));
        }

        /// <summary>
        /// Rejects null or empty names. For example, "ppm-350d-07" upper-cases to "PPM-350D-07" and
        /// matches the first prefix.
        /// </summary>
        private static bool FilterDevice(IDevice device)
        {
            if (string.IsNullOrEmpty(device.Name))
            {
                return false;
            }

            var deviceName = device.Name.ToUpper();
            return deviceName.StartsWith(PpmNameStart) || deviceName.StartsWith(MpcNameStart);
        }

        /// <summary>
        /// The repository is given a default value for the setting, and only its Value flag is
        /// returned.
        /// </summary>
        private async Task<bool> IsSimulatorEnabled()
        {
            return (await _appSettingRepository.GetById(
                _appSettingRepository.SimulatorIsEnabledId,
                _appSettingRepository.SimulatorIsEnabledDefaultValue)).Value;
        }

        /// <summary>
        /// Does nothing when no scan has ever run or when the adapter is idle; otherwise it stops
        /// the scan and then reports ScanStopped.
        /// </summary>
        public async Task StopScan()
        {
            if (_adapter == null || !_adapter.IsScanning)
            {
                return;
            }

            await _adapter.StopScanningForDevicesAsync();
            _messageHub.Publish(new ScanStopped());
        }

        public void Dispose()
        {
            if (_adapter == null)
            {
                return;
            }

            // remove listener to prevent memory leak
            _adapter.DeviceDiscovered -= OnDeviceDiscovered;
            _adapter.ScanTimeoutElapsed -= OnScanTimeoutElapsed;
        }
    }
}
