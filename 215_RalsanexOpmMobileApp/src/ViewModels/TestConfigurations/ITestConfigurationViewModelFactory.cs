/*
 * Declares the factory for test configuration screens: the top-level list, edit and manage screens
 * bound to a test configuration manager, item view models for any device configuration, details
 * for Ppm or Mpc configurations, and storage and unit items for Ppm configurations.
 */
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public interface ITestConfigurationViewModelFactory
    {
        TestConfigurationsViewModel CreateTestConfigurationsViewModel();
        /// <summary>
        /// Edit and manage view models receive their manager from the caller.
        /// </summary>
        EditTestConfigurationsViewModel CreateEditTestConfigurationsViewModel(ITestConfigManager testConfigManager);
        ManageTestConfigurationsViewModel CreateManageTestConfigurationsViewModel(ITestConfigManager testConfigManager);
        TestConfigurationItemViewModel CreateTestConfigItemViewModel(IDeviceTestConfig deviceTestConfig);

        PpmTestConfigurationDetailsViewModel CreatePpmTestConfigurationDetailsViewModel(IPpmDeviceTestConfig ppmDeviceTestConfig);
        MpcTestConfigurationDetailsViewModel CreateMpcTestConfigurationDetailsViewModel(IMpcDeviceTestConfig mpcDeviceTestConfig);
        StorageTestConfigurationItemViewModel CreateStorageTestConfigItemViewModel(IPpmDeviceTestConfig deviceTestConfig);
        UnitTestConfigurationItemViewModel CreateUnitTestConfigItemViewModel(IPpmDeviceTestConfig deviceTestConfig);
    }
}
