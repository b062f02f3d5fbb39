namespace Ralsanex.FastReporter.ProductManagement
{
    /// <summary>
    /// FeatureController.Mode values under this name: evaluation is the trial (FeatureController.FeatureMode.TrialState).
    /// </summary>
    public static class ProductFeatureController
    {
        public static class Mode
        {
            public const int Evaluation = (int)FeatureController.FeatureMode.TrialState;
        }
    }
}
