/*
 * Row for one MPC test configuration. When opened, it asks the factory for a details view model
 * for the same config and pushes the MPC details page bound to that view model.
 */
namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    using System.Threading.Tasks;
    using Ralsanex.Opm.Devices.Connection;
    using Easy.MessageHub;
    using Models.TestConfigurations;
    using Interactives.Navigation;
    using Views;

    public class MpcTestConfigurationItemViewModel : TestConfigurationItemViewModel
    {
        readonly IMpcDeviceTestConfig _testConfig;
        readonly ITestConfigurationViewModelFactory _viewModelFactory;
        readonly INavigator _navigator;

        public MpcTestConfigurationItemViewModel(
            ISessionManager manager,
            IMessageHub hub,
            IMpcDeviceTestConfig testConfig,
            ITestConfigurationViewModelFactory viewModelFactory,
            INavigator navigator)
            : base(manager, hub, testConfig)
        {
            _testConfig = testConfig;
            _viewModelFactory = viewModelFactory;
            _navigator = navigator;
        }

        protected override async Task NavigateToDetails()
        {
            // A fresh details view model is built on each call, so repeated navigation never
            // shares one instance between pages.
            var testConfigurationDetailsViewModel = _viewModelFactory.CreateMpcTestConfigurationDetailsViewModel(_testConfig);
            await _navigator.PushPageAsync<MpcTestConfigurationDetailsPage, MpcTestConfigurationDetailsViewModel>(testConfigurationDetailsViewModel);
        }
    }
}
