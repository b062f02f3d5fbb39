namespace Ralsanex.FastReporter.ProductManagement.Enums
{
    /// <summary>
    /// FeatureController.Mode values under this name: the manual test software edition, an edition
    /// of its own (FeatureController.FeatureMode.ManualTestSoftware).
    /// </summary>
    public static class ApplicationMode
    {
        public const int Manual_Test_Software = (int)FeatureController.FeatureMode.ManualTestSoftware;
    }
}
