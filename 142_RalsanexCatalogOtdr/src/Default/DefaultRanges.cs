using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Kernos;
using Ralsanex.Otdr;


namespace Ralsanex.Catalog.Otdr.Default
{
    /// <summary>
    /// Specifies the application default multiple ranges.
    /// </summary>
    public class DefaultRanges
    {

        #region Fields

        /// <summary>
        /// Null until the setter runs; the getter throws NullReferenceException before then. Both
        /// accessors clone, so callers never share the stored instance.
        /// </summary>
        private static CustomRangesCollection defaultRangesCollection = null;

        /// <summary>
        /// Minimum starts at double.MaxValue and maximum at 0, so any real range narrows them; min
        /// greater than max means no range has been set.
        /// </summary>
        private static double minimumRangeSM = double.MaxValue;
        private static double maximumRangeSM = 0;

        private static double minimumRangeMM = double.MaxValue;
        private static double maximumRangeMM = 0;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize a new instance of the DefaultRanges class.
        /// </summary>
        public DefaultRanges()
        { }

        #endregion


        #region Properties

        /// <summary>
        /// Get the multi range collection
        /// </summary>
        public static CustomRangesCollection DefaultRangesCollection
        {
            get { return (CustomRangesCollection)defaultRangesCollection.Clone(); }
            set { defaultRangesCollection = (CustomRangesCollection)value.Clone(); }
        }

        /// <summary>
        /// Get or set the minimum range for SM fiber (m)
        /// </summary>
        public static double MinimumRangeSM
        {
            get { return minimumRangeSM; }
            set { minimumRangeSM = value; }
        }

        /// <summary>
        /// Get or set the maximum range for SM fiber (m)
        /// </summary>
        public static double MaximumRangeSM
        {
            get { return maximumRangeSM; }
            set { maximumRangeSM = value; }
        }

        /// <summary>
        /// Get or set the minimum range for MM fiber (m)
        /// </summary>
        public static double MinimumRangeMM
        {
            get { return minimumRangeMM; }
            set { minimumRangeMM = value; }
        }

        /// <summary>
        /// Get or set the maximum range for MM fiber (m)
        /// </summary>
        public static double MaximumRangeMM
        {
            get { return maximumRangeMM; }
            set { maximumRangeMM = value; }
        }

        #endregion
    }
}
