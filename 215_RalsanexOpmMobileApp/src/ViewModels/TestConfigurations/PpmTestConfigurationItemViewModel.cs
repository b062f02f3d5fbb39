/*
 * List item for a PPM test configuration. Its only addition to the base item is opening the PPM
 * details page. Each navigation asks the view model factory for a new details view model over this
 * item's device config, then pushes the details page with it.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using Ralsanex.Opm.MobileApp.Views;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class PpmTestConfigurationItemViewModel : TestConfigurationItemViewModel
    {
        private readonly IPpmDeviceTestConfig _deviceTestConfig;
        private readonly ITestConfigurationViewModelFactory _viewModelFactory;
        private readonly INavigator _navigator;

        public PpmTestConfigurationItemViewModel(ISessionManager manager, IMessageHub hub, 
            IPpmDeviceTestConfig deviceTestConfig, ITestConfigurationViewModelFactory viewModelFactory, 
            INavigator navigator)
            : base(manager, hub, deviceTestConfig)
        {
            _deviceTestConfig = deviceTestConfig;
            _viewModelFactory = viewModelFactory;
            _navigator = navigator;
        }

        protected override async Task NavigateToDetails()
        {
            // A new details view model is created on each navigation, so no state carries over
            // between visits.
            var testConfigDetailsViewModel = _viewModelFactory.CreatePpmTestConfigurationDetailsViewModel(_deviceTestConfig);
            await _navigator.PushPageAsync<PpmTestConfigurationDetailsPage, PpmTestConfigurationDetailsViewModel>(testConfigDetailsViewModel);
        }
    }
}
