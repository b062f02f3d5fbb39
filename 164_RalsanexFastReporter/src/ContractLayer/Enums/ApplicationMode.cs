namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Values of the product mode (FeatureController.Mode, an int) under this name: 0 is the trial and
    /// the other restricted editions, 1 the purchased product (FeatureController.FeatureMode).
    /// </summary>
    public static class ApplicationMode
    {
        public const int TrialMode = 0;
        public const int Lite = 0;
        public const int Metro = 1;
    }
}
