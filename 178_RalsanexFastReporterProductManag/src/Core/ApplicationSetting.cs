namespace Ralsanex.FastReporter.ProductManagement.Core
{
    /// <summary>
    /// FeatureController.Mode values under this name (FeatureController.FeatureMode).
    /// </summary>
    public static class ApplicationSetting
    {
        public static class ApplicationMode
        {
            public const int TrialMode = (int)FeatureController.FeatureMode.TrialState;
        }
    }
}
