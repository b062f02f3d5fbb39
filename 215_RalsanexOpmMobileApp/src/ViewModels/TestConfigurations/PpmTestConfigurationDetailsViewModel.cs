/*
 * Details page for a PPM test configuration. It adds per-layer threshold groups and file export to
 * the delete and apply behavior of its base class. The constructor asks the factory for one
 * threshold group per layer of the config. That list is fixed at construction and does not follow
 * later layer changes. Export always turns the config into a one-element data model array,
 * converts it to bytes and hands them to the file sharer.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Interactives.Popup;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.ViewModels;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Conversion;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class PpmTestConfigurationDetailsViewModel : TestConfigurationDetailsViewModel
    {
        private readonly IPpmDeviceTestConfig _deviceTestConfig;
        private readonly IPpmTestConfigConverter _testConfigConverter;
        private readonly IFileSharer _fileSharer;

        public IList<Group<PpmTestConfigurationThresholdsViewModel>> Thresholds { get; }

        public PpmTestConfigurationDetailsViewModel(ISessionManager sessionManager, IMessageHub hub, IPpmDeviceTestConfig deviceTestConfig, 
            INavigator navigator, IActionPopupService actionPopupService, IPpmTestConfigConverter testConfigConverter, 
            IFileSharer fileSharer, ITestConfigurationThresholdsFactory testConfigModelFactory)
            : base(sessionManager, hub, deviceTestConfig, navigator, actionPopupService)
        {
            _deviceTestConfig = deviceTestConfig;
            _testConfigConverter = testConfigConverter;
            _fileSharer = fileSharer;
            // There is one Group per entry in Layers, in layer order. An empty Layers collection
            // yields an empty list.
            Thresholds = new List<Group<PpmTestConfigurationThresholdsViewModel>>(deviceTestConfig.PpmTestConfig.Layers
                .Select(testConfigModelFactory.CreateTestConfigThresholdsGroup));
        }

        protected override void ExportTestConfig()
        {
            // The converter takes an array, so the single config is wrapped as a one-element
            // array.
            var testConfigDataArray = _testConfigConverter.ConvertToByteArray(new []
            {
                _deviceTestConfig.PpmTestConfig.CreateDataModel()
            });

            // Only spaces are replaced. Example: a config named "Site A test" is shared as
            // "Site_A_test.ppmc".
            string filename = $"{_deviceTestConfig.PpmTestConfig.Name.Replace(" ", "_")}.ppmc";
            _fileSharer.ShareFile(filename, testConfigDataArray, AppResources.MessageExportContent);
        }

        protected override bool CanExportTestConfig()
        {
            // Export is always available for PPM configs, so the base share command is never
            // disabled.
            return true;
        }
    }
}
