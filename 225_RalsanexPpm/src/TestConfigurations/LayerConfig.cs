using Ralsanex.Ppm.Measurements;

namespace Ralsanex.Ppm.TestConfigurations
{
    /// <summary>
    /// One layer of a test setup, read-only: its standard and its three threshold sets (NaN limits
    /// are unset, a null set is not tested).
    /// </summary>
    public class LayerConfig
    {
        public LayerConfig(LayerConfigDataModel layerConfigData)
        {
            Standard = layerConfigData.Standard;
            UpstreamPowerThresholds = layerConfigData.UpstreamPowerThresholds?.Copy();
            DownstreamPowerThresholds = layerConfigData.DownstreamPowerThresholds?.Copy();
            DownstreamLossThresholds = layerConfigData.DownstreamLossThresholds?.Copy();
        }

        public LayerStandard Standard { get; }

        public PpmThresholdsDataModel UpstreamPowerThresholds { get; }

        public PpmThresholdsDataModel DownstreamPowerThresholds { get; }

        public PpmThresholdsDataModel DownstreamLossThresholds { get; }

        public LayerConfigDataModel CreateDataModel()
        {
            return new LayerConfigDataModel
            {
                Standard = Standard,
                UpstreamPowerThresholds = UpstreamPowerThresholds?.Copy(),
                DownstreamPowerThresholds = DownstreamPowerThresholds?.Copy(),
                DownstreamLossThresholds = DownstreamLossThresholds?.Copy()
            };
        }
    }
}
