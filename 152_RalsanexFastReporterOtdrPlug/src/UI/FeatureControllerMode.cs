using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>The product mode (FeatureController.Mode) that only views traces: the trial edition.</summary>
    internal static class FeatureControllerMode
    {
        internal const int View = FeatureController.Trial;
    }
}
