namespace Ralsanex.FastReporter.PPMPlug350
{
    using Ralsanex.FastReporter.ProductManagement;

    /// <summary>
    /// The product mode names the plug-in compares FeatureController.Mode (an int, see 178's FeatureController.Modes)
    /// with: PlugFull is the purchased (full) product, where the PPM files can be saved as.
    /// </summary>
    internal static class FastReporterMode
    {
        public const int PlugFull = FeatureController.RunningMode.Full;
    }
}
