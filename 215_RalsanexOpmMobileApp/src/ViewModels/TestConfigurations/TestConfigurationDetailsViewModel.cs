/*
 * Base for test configuration detail pages. It provides the delete, apply and share commands and
 * keeps their enabled state in sync with the device config. Delete is allowed only while the
 * config is neither applied on the device nor a default. That flag is cached and re-evaluated when
 * the applied state changes, and the command is notified only on a real change. Apply reads
 * IsApplicableOnDevice live and is refreshed whenever applicability changes. Subclasses decide how
 * a config is exported and whether export is possible.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Interactives.Popup;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using Ralsanex.Opm.MobileApp.Resources;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public abstract class TestConfigurationDetailsViewModel : TestConfigurationViewModel
    {
        private readonly INavigator _navigator;
        private readonly IActionPopupService _actionPopupService;
        private bool _canBeDeleted;
        private readonly AsyncCommand _deleteTestConfigCommand;
        private readonly AsyncCommand _applyTestConfigCommand;

        public IAsyncCommand DeleteTestConfigCommand => _deleteTestConfigCommand;

        public IAsyncCommand ApplyTestConfigCommand => _applyTestConfigCommand;

        public ICommand ShareTestConfigCommand { get; }
        
        protected TestConfigurationDetailsViewModel(ISessionManager manager, IMessageHub hub, 
            IDeviceTestConfig deviceTestConfig, INavigator navigator, IActionPopupService actionPopupService)
            : base(manager, hub, deviceTestConfig)
        {
            _navigator = navigator;
            _actionPopupService = actionPopupService;
            // The rule here is the same as in CanBeDeleted. Caching it lets
            // OnIsAppliedOnDeviceChanged tell whether the command state actually flipped.
            _canBeDeleted = !DeviceTestConfig.IsAppliedOnDevice && !DeviceTestConfig.TestConfig.IsDefault;

            _deleteTestConfigCommand = new AsyncCommand(AskDeleteTestConfig,
                () => _canBeDeleted);

            // This predicate reads the live value, so it only needs ChangeCanExecute to be called
            // when applicability changes.
            _applyTestConfigCommand = new AsyncCommand(ApplyTestConfig,
                () => DeviceTestConfig.IsApplicableOnDevice);

            // Both delegates call subclass overrides, so the subclass decides whether sharing is
            // enabled.
            ShareTestConfigCommand = new Command(ExportTestConfig, CanExportTestConfig);
        }

        protected override void OnIsAppliedOnDeviceChanged()
        {
            base.OnIsAppliedOnDeviceChanged();

            bool canBeDeleted = CanBeDeleted();
            // ChangeCanExecute is raised only when the result differs from the cached value.
            // IsDefault is re-read only here, not in response to its own changes.
            if (canBeDeleted != _canBeDeleted)
            {
                _canBeDeleted = canBeDeleted;
                _deleteTestConfigCommand.ChangeCanExecute();
            }
        }

        protected override void OnIsApplicableOnDeviceChanged()
        {
            base.OnIsApplicableOnDeviceChanged();
            _applyTestConfigCommand.ChangeCanExecute();
        }

        private bool CanBeDeleted()
        {
            return !DeviceTestConfig.IsAppliedOnDevice && !DeviceTestConfig.TestConfig.IsDefault;
        }

        private async Task AskDeleteTestConfig()
        {
            // DeleteTestConfig is not called directly; it is passed as the popup's destructive
            // action, so deletion goes through this popup first.
            await _actionPopupService.DisplayActionPopup(AppResources.DeleteTestConfigurationPopupTitle,
                AppResources.DeleteTestConfigurationPopupMessage, destructive: true,
                action: DeleteTestConfig);
        }

        private async Task DeleteTestConfig()
        {
            await DeviceTestConfig.Delete();
            // The page is popped only after Delete completes. If Delete throws, the page stays
            // open.
            await _navigator.PopPageAsync();
        }

        private async Task ApplyTestConfig()
        {
            await DeviceTestConfig.ApplyTestConfig();
            // The confirmation message is built from the config name only after the apply call has
            // finished.
            await _navigator.DisplayAlert(AppResources.TestConfigurations,
                string.Format(AppResources.SetCurrentTestConfigMessage, DeviceTestConfig.TestConfig.Name),
                AppResources.OK);
        }

        protected abstract void ExportTestConfig();

        protected abstract bool CanExportTestConfig();
    }
}
