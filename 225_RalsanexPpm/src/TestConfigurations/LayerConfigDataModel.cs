using Ralsanex.Common.Models;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.TestConfigurations.Validation;

namespace Ralsanex.Ppm.TestConfigurations
{
    /// <summary>
    /// Storage form of one layer (network standard) of a test setup. A null threshold set means
    /// that direction or measurement is not tested.
    /// </summary>
    public class LayerConfigDataModel : BindableObject
    {
        public LayerStandard Standard
        {
            get => Get<LayerStandard>(nameof(Standard));
            set => Set(value);
        }

        public PpmThresholdsDataModel UpstreamPowerThresholds
        {
            get => Get<PpmThresholdsDataModel>(nameof(UpstreamPowerThresholds));
            set => Set(value);
        }

        public PpmThresholdsDataModel DownstreamPowerThresholds
        {
            get => Get<PpmThresholdsDataModel>(nameof(DownstreamPowerThresholds));
            set => Set(value);
        }

        public PpmThresholdsDataModel DownstreamLossThresholds
        {
            get => Get<PpmThresholdsDataModel>(nameof(DownstreamLossThresholds));
            set => Set(value);
        }

        /// <summary>
        /// The threshold sets are copied too, so editing the copy leaves this layer unchanged.
        /// </summary>
        public LayerConfigDataModel Copy()
        {
            return new LayerConfigDataModel
            {
                Standard = Standard,
                UpstreamPowerThresholds = UpstreamPowerThresholds?.Copy(),
                DownstreamPowerThresholds = DownstreamPowerThresholds?.Copy(),
                DownstreamLossThresholds = DownstreamLossThresholds?.Copy()
            };
        }

        public bool AreCompatible(LayerConfigDataModel other) => TestConfigValidator.AreCompatible(this, other);
    }
}
