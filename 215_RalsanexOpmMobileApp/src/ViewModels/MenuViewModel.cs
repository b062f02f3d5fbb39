/*
 * Drives the main menu: each command either pushes a page or disconnects the current device.
 * Connect and disconnect are enabled according to whether a device session exists. Through
 * SessionViewModelBase, hub messages about sessions opening or closing reach OnSessionChanged,
 * which refreshes those two commands. The test configuration and identification pages are pushed
 * with view models built by the injected factories. The other pages are pushed by page type alone.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.MobileApp.Views.Devices;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    public class MenuViewModel : SessionViewModelBase
    {
        private readonly INavigator _navigator;
        private readonly IDeviceConnectionService _deviceConnectionService;
        private readonly IMeasurementViewModelFactory _measurementViewModelFactory;
        private readonly ITestConfigurationViewModelFactory _testConfigurationViewModelFactory;

        /// <summary>
        /// These are kept as concrete AsyncCommand fields rather than the interface, so that
        /// ChangeCanExecute can be called on them when the session changes.
        /// </summary>
        private readonly AsyncCommand _connectCommand;
        private readonly AsyncCommand _disconnectCommand;
        
        public IAsyncCommand ConnectCommand => _connectCommand;
        public IAsyncCommand DisconnectCommand => _disconnectCommand;
        public IAsyncCommand TestConfigurationsCommand { get; }
        public IAsyncCommand IdentificationCommand { get; }
        public IAsyncCommand MeasurementsCommand { get; }
        public IAsyncCommand SettingsCommand { get; }
        public IAsyncCommand SupportCommand { get; }

        public MenuViewModel(
            ISessionManager sessionManager,
            IMessageHub messageHub,
            INavigator navigator,
            IDeviceConnectionService deviceConnectionService,
            IMeasurementViewModelFactory measurementViewModelFactory,
            ITestConfigurationViewModelFactory testConfigurationViewModelFactory) : base(sessionManager, messageHub)
        {
            _navigator = navigator;
            _deviceConnectionService = deviceConnectionService;
            _measurementViewModelFactory = measurementViewModelFactory;
            _testConfigurationViewModelFactory = testConfigurationViewModelFactory;

            _connectCommand = new AsyncCommand(NavigateToConnect, CanConnect);
            _disconnectCommand = new AsyncCommand(DisconnectDevice, CanDisconnect);
            SettingsCommand = new AsyncCommand(NavigateToSettings);
            TestConfigurationsCommand = new AsyncCommand(NavigateToTestConfiguration);
            IdentificationCommand = new AsyncCommand(NavigateToIdentification);
            MeasurementsCommand = new AsyncCommand(NavigateToMeasurements);
            SupportCommand = new AsyncCommand(NavigateToAbout);
        }

        /// <summary>
        /// This keeps the base behaviour, which raises a change for Session, and then refreshes
        /// whether connect and disconnect may run. Without this, both commands would keep the
        /// enabled state they had before the session opened or closed.
        /// </summary>
        protected override void OnSessionChanged()
        {
            base.OnSessionChanged();
            RaiseCommandRelatedToSessionChanged();
        }
        
        private void RaiseCommandRelatedToSessionChanged()
        {
            _connectCommand.ChangeCanExecute();
            _disconnectCommand.ChangeCanExecute();
        }

        private async Task NavigateToConnect()
        {
            await _navigator.PushPageAsync<DetectorPage>();
        }

        private async Task DisconnectDevice()
        {
            // Session is checked again at run time. With no current session, an error alert is
            // shown instead of calling the connection service.
            if (Session != null)
            {
                await _deviceConnectionService.DisconnectCurrentSessionDevice();
            }
            else
            {
                await _navigator.DisplayAlert(
                    AppResources.TitleDeviceDiconnectingError,
                    AppResources.MessageDeviceDiconnectingError,
                    AppResources.OK
                );

            }
        }

        private async Task NavigateToTestConfiguration()
        {
            // A fresh view model is built by the factory on every press, so the test
            // configurations page starts from new state each time.
            var viewModel = _testConfigurationViewModelFactory
                .CreateTestConfigurationsViewModel();

            await _navigator.PushPageAsync<TestConfigurationsPage, TestConfigurationsViewModel>(viewModel);
        }
        
        private async Task NavigateToMeasurements()
        {
            await _navigator.PushPageAsync<MeasurementsPage>();
        }
        
        private async Task NavigateToSettings()
        {
            await _navigator.PushPageAsync<SettingsPage>();
        }

        /// <summary>
        /// CanConnect and CanDisconnect are exact opposites. Exactly one of the two commands is
        /// enabled at any moment, depending only on whether the session manager holds a current
        /// session.
        /// </summary>
        private bool CanConnect()
        {
            return Session == null;
        }

        private bool CanDisconnect()
        {
            return Session != null;
        }

        private async Task NavigateToAbout()
        {
            await _navigator.PushPageAsync<SupportPage>();
        }
        
        private async Task NavigateToIdentification()
        {
            // A new identifiers view model is created on each press and handed to the page
            // explicitly.
            var viewModel = _measurementViewModelFactory.CreateDefaultIdentifiersViewModel();
            await _navigator.PushPageAsync<DefaultIdentifiersPage, DefaultIdentifiersViewModel>(viewModel);
        }
    }
}
