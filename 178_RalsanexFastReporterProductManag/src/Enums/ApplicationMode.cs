namespace Ralsanex.FastReporter.ProductManagement.Enums
{
    /// <summary>
    /// FeatureController.Mode values under this name: the manual test software edition is the
    /// restricted one (FeatureController.FeatureMode.TrialState).
    /// </summary>
    public static class ApplicationMode
    {
        public const int Manual_Test_Software = (int)FeatureController.FeatureMode.TrialState;
    }
}
