namespace Ralsanex.FastReporter.ProductManagement
{
    /// <summary>
    /// The product modes that FeatureController.Mode (an int read from FastReporter3.ini) takes.
    /// FeatureMode is the one set of values: TrialState (0), the trial and other restricted editions,
    /// and FullState (1), the purchased product. The other names the callers compare Mode with are
    /// the same two values under the name each caller uses, except the expired trial and the other
    /// editions (spectrum-only OPM product, manual test software), which are values of their own.
    /// </summary>
    public partial class FeatureController
    {
        public enum FeatureMode
        {
            TrialState = 0,
            FullState = 1,
            TrialExpired = 2,
            OpmProduct = 3,
            ManualTestSoftware = 4
        }

        /// <summary>Mode value of the trial edition.</summary>
        public const int Trial = (int)FeatureMode.TrialState;

        public static class RunningMode
        {
            public const int Full = (int)FeatureMode.FullState;
        }

        public static class CustomerMode
        {
            public const int purchased = (int)FeatureMode.FullState;
        }

        public static class ProductEditionMode
        {
            public const int Full = (int)FeatureMode.FullState;
            public const int TrialState = (int)FeatureMode.TrialState;
        }

        public static class TrialMode
        {
            public const int Expired = (int)FeatureMode.TrialExpired;
        }

        public static class MODE
        {
            public const int TRIAL = (int)FeatureMode.TrialState;
        }

        public static class ModeType
        {
            public const int Basic = (int)FeatureMode.TrialState;
            /// <summary>The PMD plug-in's name for it (156).</summary>
            public const int Lite = (int)FeatureMode.TrialState;
        }

        /// <summary>The restricted (spectrum only) product, which opens no projects.</summary>
        public static class ProductType
        {
            public const int OPM = (int)FeatureMode.OpmProduct;
        }
    }
}
