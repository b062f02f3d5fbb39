/*
 * Reacts to device connection and session messages. It shows a connecting popup while a connection
 * runs and removes it when the connection completes. When a session opens it builds the
 * live-measurement view model, and when the session closes it disposes that view model; both then
 * pop all pages. Navigation work is queued on the main thread. Initialization tries to reconnect
 * to the last connected device.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Async;
using Ralsanex.Common.Ble;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.ViewModels.Devices;
using Ralsanex.Opm.MobileApp.Views.Devices;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class SessionViewModel : SessionViewModelBase, IAsyncInitialization
    {
        private readonly INavigator _navigator;
        private readonly IDeviceFactory _deviceFactory;
        private readonly IDeviceConnectionService _deviceConnectionService;

        public LiveMeasurementViewModel LiveMeasurement
        {
            get => Get<LiveMeasurementViewModel>();
            private set => Set(value);
        }

        public Task Initialization { get; }

        public SessionViewModel(
            ISessionManager sessionManager,
            IMessageHub messageHub,
            INavigator navigator,
            IDeviceFactory deviceFactory,
            IDeviceConnectionService deviceConnectionService
        ) : base(sessionManager, messageHub)
        {
            _navigator = navigator;
            _deviceFactory = deviceFactory;
            _deviceConnectionService = deviceConnectionService;
            Subscribe<DeviceConnectionStarted>(OnDeviceConnectionStarted);
            Subscribe<DeviceConnectionCompleted>(OnDeviceConnectionCompleted);
            Subscribe<DeviceSessionOpened>(OnDeviceSessionOpened);
            Subscribe<DeviceSessionClosed>(OnDeviceSessionClosed);
            Initialization = Initialize();
        }

        private void OnDeviceConnectionStarted(DeviceConnectionStarted e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _navigator.PushPopupAsync<DeviceConnectingPopupPage>();
            });
        }

        private void OnDeviceConnectionCompleted(DeviceConnectionCompleted e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _navigator.PopPopupAsync<DeviceConnectingPopupPage>();
            });
        }

        private void OnDeviceSessionOpened(DeviceSessionOpened e)
        {
            // The factory reads the session's device type, which is why the view model is built
            // here, once a session exists.
            LiveMeasurement = _deviceFactory.CreateLiveMeasurementViewModel();
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _navigator.PopAllPagesAsync();
            });
        }

        private void OnDeviceSessionClosed(DeviceSessionClosed e)
        {
            // The old view model is disposed before the property is cleared, so its subscriptions
            // end before the UI loses it.
            LiveMeasurement?.Dispose();
            LiveMeasurement = null;
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _navigator.PopAllPagesAsync();
            });
        }

        private async Task Initialize()
        {
            // Initialization finishes when the reconnect attempt returns.
            await StartAutomaticReconnection();
        }

        private async Task StartAutomaticReconnection()
        {
            try
            {
                await _deviceConnectionService.ConnectLastConnectedDevice();
            }
            catch (BluetoothDisabledException e)
            {
                System.Console.WriteLine($"SessionViewModel: {e.Message}");
            }
        }
    }
}
