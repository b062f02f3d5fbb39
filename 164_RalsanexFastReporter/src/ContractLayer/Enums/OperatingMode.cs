namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Values of the product mode (FeatureController.Mode, an int) under this name: 0 is the trial and
    /// the other restricted editions (the OTDR plug-in's Trial, the FIP plug-in's TP6000 edition, which saves no
    /// copies), 1 the purchased product (FeatureController.FeatureMode).
    /// </summary>
    public static class OperatingMode
    {
        public const int Trial = 0;
        public const int TP6000 = 0;
    }
}
