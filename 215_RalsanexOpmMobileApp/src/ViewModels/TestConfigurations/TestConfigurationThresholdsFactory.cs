/*
 * Builds threshold view-models for test configurations of two device kinds. For a PPM layer it
 * turns each threshold pair that is present into a labelled row, with NaN bounds becoming null.
 * For an MPC config it wraps every threshold and passes itself along, so each row can later ask it
 * for a details view-model. The message hub and navigator given at construction are handed on to
 * the MPC view-models.
 */
using System.Linq;
using Easy.MessageHub;
using Ralsanex.Common.Enums;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.Kernos;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Ppm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class TestConfigurationThresholdsFactory : ITestConfigurationThresholdsFactory
    {
        private readonly IMessageHub _hub;
        private readonly INavigator _navigator;

        public TestConfigurationThresholdsFactory(IMessageHub hub, INavigator navigator)
        {
            _hub = hub;
            _navigator = navigator;
        }

        public Group<PpmTestConfigurationThresholdsViewModel> CreateTestConfigThresholdsGroup(LayerConfig ppmTestConfigLayer)
        {
            // The group is titled with the description of the layer's standard. A threshold set
            // that is null is skipped, so the group holds zero to three rows, in the order
            // upstream power, downstream power, downstream loss.
            var vms = new Group<PpmTestConfigurationThresholdsViewModel>(ppmTestConfigLayer.Standard.GetDescription());

            if (ppmTestConfigLayer.UpstreamPowerThresholds != null)
            {
                var powerThresholdsVm = new PpmTestConfigurationThresholdsViewModel(AppResources.Upstream, AppResources.Power, ConvertNanToNull(ppmTestConfigLayer.UpstreamPowerThresholds.Maximum), ConvertNanToNull(ppmTestConfigLayer.UpstreamPowerThresholds.Minimum), Unit.dBm);
                vms.Add(powerThresholdsVm);
            }

            if (ppmTestConfigLayer.DownstreamPowerThresholds != null)
            {
                var powerThresholdsVm = new PpmTestConfigurationThresholdsViewModel(AppResources.Downstream, AppResources.Power, ConvertNanToNull(ppmTestConfigLayer.DownstreamPowerThresholds.Maximum), ConvertNanToNull(ppmTestConfigLayer.DownstreamPowerThresholds.Minimum), Unit.dBm);
                vms.Add(powerThresholdsVm);
            }

            if (ppmTestConfigLayer.DownstreamLossThresholds != null)
            {
                // Loss bounds are shown in dB, while the two power rows use dBm.
                var powerThresholdsVm = new PpmTestConfigurationThresholdsViewModel(AppResources.Downstream, AppResources.Loss, ConvertNanToNull(ppmTestConfigLayer.DownstreamLossThresholds.Maximum), ConvertNanToNull(ppmTestConfigLayer.DownstreamLossThresholds.Minimum), Unit.dB);
                vms.Add(powerThresholdsVm);
            }

            return vms;
        }

        public Group<MpcTestConfigurationThresholdsViewModel> CreateTestConfigThresholdsGroup(IMpcTestConfig mpcTestConfig)
        {
            // One row per threshold, in the order of mpcTestConfig.Thresholds; every row gets the
            // same parent config, hub and navigator.
            return new Group<MpcTestConfigurationThresholdsViewModel>(AppResources.TitleThresholds,
                mpcTestConfig.Thresholds.Select(threshold => new MpcTestConfigurationThresholdsViewModel(_hub, threshold, mpcTestConfig, this, _navigator)));
        }

        public MpcTestConfigurationThresholdsDetailsViewModel CreateTestConfigThresholdsDetails(MpcThresholds mpcThresholds, IMpcTestConfig parentTestConfig)
        {
            return new MpcTestConfigurationThresholdsDetailsViewModel(mpcThresholds, parentTestConfig, _navigator);
        }

        /// <summary>
        /// Maps NaN to null so an unset bound becomes an empty nullable, e.g. NaN gives null and
        /// -25.0 stays -25.0.
        /// </summary>
        private static double? ConvertNanToNull(double value)
        {
            return double.IsNaN(value) ? (double?)null : value;
        }
    }
}
