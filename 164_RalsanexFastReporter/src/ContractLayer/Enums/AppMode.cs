namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Values of the product mode (FeatureController.Mode, an int) under this name: 0 is the trial and
    /// the other restricted editions, 1 the purchased product (FeatureController.FeatureMode).
    /// </summary>
    public static class AppMode
    {
        public const int BasicMode = 0;
        public const int Complete = 1;
    }
}
