using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.OfmPlug
{
    /// <summary>
    /// The product mode (FeatureController.Mode, an int) under the name the OFM thresholds control compares it with:
    /// Normal is the trial and other restricted editions (FeatureController.FeatureMode.TrialState), where several
    /// measurements are not edited together, as the other plug-ins' pages gate it.
    /// </summary>
    internal static class DeviceMode
    {
        public const int Normal = (int)FeatureController.FeatureMode.TrialState;
    }
}
