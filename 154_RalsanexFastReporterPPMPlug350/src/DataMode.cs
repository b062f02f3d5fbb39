using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// FeatureController.Mode values under the name the OLTS file of this plug-in compares Mode with: analysis (save
    /// as allowed) is the purchased product, FeatureController.FeatureMode.FullState, as the other mode names 178 maps.
    /// </summary>
    internal static class DataMode
    {
        public const int Analysis = (int)FeatureController.FeatureMode.FullState;
    }
}
