/*
 * Item view-model for a PPM configuration held on the unit, adding a command that removes it from
 * the device. The command is enabled only while the config is not applied on the device. Its
 * enabled state is refreshed through the base hook whenever IsAppliedOnDevice changes.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Ppm.TestConfigurations.Services;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class UnitTestConfigurationItemViewModel : PpmTestConfigurationItemViewModel
    {
        private readonly INavigator _navigator;
        private readonly IPpmDeviceTestConfig _deviceTestConfig;
        private readonly AsyncCommand _deleteConfigFromUnitCommand;

        public UnitTestConfigurationItemViewModel(
            ISessionManager manager,
            IMessageHub hub,
            IPpmDeviceTestConfig deviceTestConfig,
            ITestConfigurationViewModelFactory viewModelFactory,
            INavigator navigator)
            : base(manager, hub, deviceTestConfig, viewModelFactory, navigator)
        {
            _navigator = navigator;
            _deviceTestConfig = deviceTestConfig;

            // The predicate reads the live flag; the override below calls ChangeCanExecute so
            // bound controls query it again.
            _deleteConfigFromUnitCommand = new AsyncCommand(SendConfigInStorage, () => !DeviceTestConfig.IsAppliedOnDevice);
        }

        public IAsyncCommand DeleteConfigFromUnitCommand => _deleteConfigFromUnitCommand;

        protected override void OnIsAppliedOnDeviceChanged()
        {
            base.OnIsAppliedOnDeviceChanged();
            _deleteConfigFromUnitCommand.ChangeCanExecute();
        }

        /// <summary>
        /// A loading popup covers the removal, and the finally block pops it on success and failure
        /// alike, after the alert for the currently-set config error. Other exceptions propagate
        /// once the popup is popped.
        /// </summary>
        private async Task SendConfigInStorage()
        {
            try
            {
                await _navigator.PushLoadingPopupAsync();
                await _deviceTestConfig.RemoveFromDevice();
            }
            catch (DeleteCurrentlySetTestConfigurationException)
            {
                await _navigator.DisplayAlert(AppResources.Error, AppResources.RemoveCurrentConfigError, AppResources.OK);
            }
            finally
            {
                await _navigator.PopLoadingPopupAsync();
            }
        }
    }
}
