using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// FeatureController.Mode values under the name the iOLM file of this plug-in compares Mode with: the trial is
    /// FeatureController.FeatureMode.TrialState, as the other mode names 178 maps.
    /// </summary>
    internal static class OpmRunMode
    {
        internal static class Mode
        {
            public const int Trial = (int)FeatureController.FeatureMode.TrialState;
        }
    }
}
