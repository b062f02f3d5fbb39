namespace Ralsanex.Ppm.TestConfigurations.Validation
{
    /// <summary>
    /// The two layers would need the same detector in one direction.
    /// </summary>
    public class IncompatibleLayerConfigsException : TestConfigValidationException
    {
        internal IncompatibleLayerConfigsException(LayerConfigDataModel first, LayerConfigDataModel second)
        {
            First = first;
            Second = second;
        }

        public LayerConfigDataModel First { get; }

        public LayerConfigDataModel Second { get; }
    }
}
