namespace Ralsanex.Ppm.TestConfigurations.Validation
{
    /// <summary>
    /// The layer has none of its three threshold sets.
    /// </summary>
    public class IncompleteLayerConfigException : TestConfigValidationException
    {
        internal IncompleteLayerConfigException(LayerConfigDataModel layerConfig)
        {
            LayerConfig = layerConfig;
        }

        public LayerConfigDataModel LayerConfig { get; }
    }
}
