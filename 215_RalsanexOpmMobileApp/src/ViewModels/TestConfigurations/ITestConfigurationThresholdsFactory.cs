/*
 * Declares building grouped threshold view models from a Ppm layer configuration or an Mpc test
 * configuration, and a details view model for one Mpc threshold set together with its parent
 * configuration.
 */
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public interface ITestConfigurationThresholdsFactory
    {
        Group<PpmTestConfigurationThresholdsViewModel> CreateTestConfigThresholdsGroup(LayerConfig ppmTestConfigLayer);

        Group<MpcTestConfigurationThresholdsViewModel> CreateTestConfigThresholdsGroup(IMpcTestConfig mpcTestConfig);

        MpcTestConfigurationThresholdsDetailsViewModel CreateTestConfigThresholdsDetails(MpcThresholds mpcThresholds, IMpcTestConfig parentTestConfig);
    }
}
