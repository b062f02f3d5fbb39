using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>The product mode (FeatureController.Mode) under which the OTDR graph edits nothing: the trial edition.</summary>
    internal static class OtdrMode
    {
        internal const int DeadCourse = FeatureController.Trial;
    }
}
