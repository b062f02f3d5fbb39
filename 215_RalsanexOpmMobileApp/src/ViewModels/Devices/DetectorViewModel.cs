/*
 * Keeps a list of device view models in step with the discovery service's NearbyDevices collection
 * and lets the user scan, pick a device or turn on automatic connection. Each change to that
 * collection removes and disposes the matching view models, builds new ones through the device
 * factory and inserts them by last connection time. After every change the handler runs the
 * automatic-connection check, which connects the first listed device. Connecting stops the scan
 * and clears NearbyDevices, and that clear comes back through the same handler as a reset.
 * Scanning starts from the constructor, and scan messages drive IsRefreshing.
 */
using Easy.MessageHub;
using Ralsanex.Opm.Devices.Detection;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Ralsanex.Common.Async;
using Ralsanex.Common.Ble;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Interactives.Popup;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.MobileApp.Views.Devices;

namespace Ralsanex.Opm.MobileApp.ViewModels.Devices
{
    public class DetectorViewModel : ViewModelBase, IAsyncInitialization
    {
        private readonly IDeviceDiscoveryService _deviceDiscoveryService;
        private readonly INavigator _navigator;
        private readonly IActionPopupService _actionPopupService;
        private readonly IAppSettingRepository _appSettingRepository;
        private readonly IDeviceFactory _deviceFactory;
        private readonly ObservableCollection<INearbyDevice> _nearbyDevices;

        public RangeObservableCollection<DeviceViewModel> PowerMeters
        {
            get => Get<RangeObservableCollection<DeviceViewModel>>();
            private set => Set(value);
        }

        public bool IsRefreshing
        {
            get => Get<bool>();
            private set => Set(value);
        }

        /// <summary>
        /// Setting this to true connects right away if PowerMeters has entries; otherwise the check
        /// runs again after each NearbyDevices change. Setting the same value again does nothing.
        /// </summary>
        public bool IsAutomaticConnectionActive
        {
            get => Get<bool>();
            set
            {
                if (value != IsAutomaticConnectionActive)
                {
                    Set(value);
                    SetUpAutomaticConnectionAsync();
                }
            }
        }

        public IAsyncCommand ToggleSimulatorCommand { get; }
        public IAsyncCommand RefreshCommand { get; }
        public IAsyncCommand SelectDeviceCommand { get; }

        public Task Initialization { get; }

        public DetectorViewModel(
            IMessageHub messageHub,
            IDeviceDiscoveryService deviceDiscoveryService,
            INavigator navigator,
            IActionPopupService actionPopupService,
            IAppSettingRepository appSettingRepository,
            IDeviceFactory deviceFactory
        ) : base(messageHub)
        {
            _deviceDiscoveryService = deviceDiscoveryService;
            _navigator = navigator;
            _actionPopupService = actionPopupService;
            _appSettingRepository = appSettingRepository;
            _deviceFactory = deviceFactory;

            PowerMeters = new RangeObservableCollection<DeviceViewModel>();
            ToggleSimulatorCommand = new AsyncCommand(ToggleSimulator);
            // Pull-to-refresh and the initial load share Scan, so both show the Bluetooth alert in
            // the same way.
            RefreshCommand = new AsyncCommand(Scan);
            SelectDeviceCommand = new AsyncCommand<DeviceViewModel>(SetUpConnection);

            Subscribe<ScanStarted>(OnScanStarted);
            Subscribe<ScanStopped>(OnScanStopped);

            // The handler is attached after PowerMeters exists, so the first change always has a
            // list to update. Dispose detaches it through this same field.
            _nearbyDevices = deviceDiscoveryService.NearbyDevices;
            _nearbyDevices.CollectionChanged += OnNearbyDevicesCollectionChanged;

            // Scanning starts as soon as the view model is built. Awaiting Initialization waits
            // only for ScanNearbyDevices to return, not for devices to appear.
            Initialization = Scan();
        }

        private async void OnNearbyDevicesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A reset carries no OldItems or NewItems, so for a clear only this branch changes the
            // list before the automatic-connection check.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // Save a copy in case of clear action, for proper disposal after the collection is cleared
                var oldViewModels = PowerMeters.ToList();
                PowerMeters.Clear();
                DisposeViewModels(oldViewModels);
            }

            if (e.OldItems is not null)
            {
                // Each removed device is matched to its view model by Id, and First assumes a view
                // model exists for every removed device.
                var viewModels = e.OldItems.Cast<INearbyDevice>()
                    .Select(model => PowerMeters.First(viewModel => viewModel.Id.Equals(model.Id))).ToList();
                PowerMeters.RemoveRange(viewModels);
                DisposeViewModels(viewModels);
            }

            if (e.NewItems is not null) // "Add Items" to new list ordered by last connection timestamps.
            {
                AddNewItemsInOrderedList(PowerMeters, e.NewItems.Cast<INearbyDevice>().Select(_deviceFactory.CreateDeviceViewModel));
            }

            // This runs after every change, including the reset raised by SetUpConnection. That
            // reset does not reconnect, because the flag was turned off before connecting.
            await SetUpAutomaticConnection();
        }

        /// <summary>
        /// Keeps the list newest first by LastConnectionTimestamp, with devices that have no
        /// timestamp at the end and ties kept in arrival order. For example, with [10:00, 09:00,
        /// none], a new 09:30 passes index 0 because 09:30 &lt;= 10:00 and goes in at index 1. A
        /// new device without a timestamp passes every index and is appended.
        /// </summary>
        private void AddNewItemsInOrderedList(RangeObservableCollection<DeviceViewModel> orderedList, System.Collections.Generic.IEnumerable<DeviceViewModel> newItems)
        {
            foreach (var newItem in newItems)
            {
                var added = false;
                for (var i = 0; i < orderedList.Count; i++)
                {
                    var deviceInList = orderedList[i];
                    // The new item is skipped past a position if it has no timestamp, or if the
                    // item there has a timestamp at least as late. It goes in before the first
                    // item that is older or has no timestamp.
                    if (!(newItem.LastConnectionTimestamp is {} newItemTimestamp) || deviceInList.LastConnectionTimestamp is {} inListDeviceTimestamp && newItemTimestamp <= inListDeviceTimestamp)
                    {
                        continue;
                    }
                    orderedList.Insert(i, newItem);
                    added = true;
                    break;
                }

                if (!added)
                {
                    orderedList.Add(newItem);
                }
            }
        }

        private async Task ToggleSimulator()
        {
            // The setting is read with its default value, so a missing setting still gives an
            // object to flip.
            var appSetting =
                await _appSettingRepository.GetById(_appSettingRepository.SimulatorIsEnabledId,
                    _appSettingRepository.SimulatorIsEnabledDefaultValue);

            // The flip happens only in memory. The repository is written only from the callback
            // passed to the popup, and the message names the state the simulator would switch to.
            appSetting.Value = !appSetting.Value;

            await _actionPopupService.DisplayActionPopup(
                AppResources.TitleToggleSimulator,
                string.Format(
                    AppResources.MessageToggleSimulatorFormat,
                    appSetting.Value
                        ? AppResources.MessageEnableSimulatorArg
                        : AppResources.MessageDisableSimulatorArg
                ),
                false,
                async () => { await _appSettingRepository.Save(appSetting); }
            );
        }


        private async Task Scan()
        {
            try
            {
                await _deviceDiscoveryService.ScanNearbyDevices();
            }
            catch (BluetoothDisabledException)
            {
                await _navigator.DisplayAlert(AppResources.TitleBluetoothDisabledError,
                    AppResources.MessageBluetoothDisabledError, AppResources.OK);
            }
        }

        private void OnScanStarted(ScanStarted e)
        {
            IsRefreshing = true;
        }

        private void OnScanStopped(ScanStopped e)
        {
            IsRefreshing = false;
        }

        /// <summary>
        /// This wrapper lets the property setter start the check without awaiting it.
        /// </summary>
        private async void SetUpAutomaticConnectionAsync() => await SetUpAutomaticConnection();

        private async Task SetUpAutomaticConnection()
        {
            if (IsAutomaticConnectionActive && PowerMeters.Any())
            {
                // The flag is turned off before connecting. Otherwise the reset that
                // SetUpConnection causes would call this method again and connect a second time.
                // Going through the setter runs the check once more, but with the flag false it
                // stops at once.
                IsAutomaticConnectionActive = false;
                await SetUpConnection(PowerMeters.First());
            }
        }

        /// <summary>
        /// The order is fixed: connect first, then stop the scan, then clear NearbyDevices. The
        /// clear resets PowerMeters and disposes every device view model, including the one passed
        /// in.
        /// </summary>
        private async Task SetUpConnection(DeviceViewModel device)
        {
            await device.Connect();
            await _deviceDiscoveryService.StopScan();
            _deviceDiscoveryService.NearbyDevices.Clear();
        }

        private void DisposeViewModels(System.Collections.Generic.IEnumerable<ViewModelBase> viewModels)
        {
            foreach (var viewModel in viewModels)
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Stops the scan and detaches the handler before disposing the device view models, so
        /// later collection changes do not reach a disposed list.
        /// </summary>
        public override void Dispose()
        {
            _deviceDiscoveryService.StopScan();
            _nearbyDevices.CollectionChanged -= OnNearbyDevicesCollectionChanged;
            DisposeViewModels(PowerMeters);
            base.Dispose();
        }
    }
}
