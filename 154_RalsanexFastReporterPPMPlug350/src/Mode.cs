using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// FeatureController.Mode values under the name the threshold tab page compares Mode with: the communication-only
    /// edition is a restricted one, FeatureController.FeatureMode.TrialState, as the other mode names 178 maps.
    /// </summary>
    internal static class Mode
    {
        public const int CommunicationOnly = (int)FeatureController.FeatureMode.TrialState;
    }
}
