/*
 * PPM list item that can also send its configuration to the connected unit.
 * SendConfigToUnitCommand shows a loading popup, pushes the config to the device and always
 * removes the popup afterwards. A full storage is reported to the user with an alert; any other
 * exception from the push propagates after the popup is removed.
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
    public class StorageTestConfigurationItemViewModel : PpmTestConfigurationItemViewModel
    {
        private readonly INavigator _navigator;
        private readonly IPpmDeviceTestConfig _deviceTestConfig;

        public IAsyncCommand SendConfigToUnitCommand { get; }

        public StorageTestConfigurationItemViewModel(ISessionManager manager, IMessageHub hub,
            IPpmDeviceTestConfig deviceTestConfig, ITestConfigurationViewModelFactory viewModelFactory,
            INavigator navigator)
            : base(manager, hub, deviceTestConfig, viewModelFactory, navigator)
        {
            // The navigator and device config are kept again here because the base class holds its
            // copies privately.
            _navigator = navigator;
            _deviceTestConfig = deviceTestConfig;

            SendConfigToUnitCommand = new AsyncCommand(SendConfigInUnit);
        }

        /// <summary>
        /// The popup is pushed inside the try, so the finally pop always matches a push unless the
        /// push itself throws.
        /// </summary>
        private async Task SendConfigInUnit()
        {
            try
            {
                await _navigator.PushLoadingPopupAsync();
                await _deviceTestConfig.PushToDevice();
            }
            catch (TestConfigStorageFullException)
            {
                // Only TestConfigStorageFullException is turned into an alert; other exceptions
                // leave this method after the finally block.
                await _navigator.DisplayAlert(AppResources.Error, AppResources.AddConfigError, AppResources.OK);
            }
            finally
            {
                await _navigator.PopLoadingPopupAsync();
            }
        }
    }
}
