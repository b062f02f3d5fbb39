namespace Ralsanex.FastReporter.PMDPlug
{
    /// <summary>
    /// This class provides the range test limit values for Polarization Mode Dispersion parameter and Polarization Mode Dispersion Coefficient parameter.
    /// </summary>
    static class ValueRange
    {
        #region constants

        /// <summary>
        /// Minimum fiber length value 
        /// </summary>
        private const double FIBER_LENGTH_MINIMUM_VALUE = 0.1;

        /// <summary>
        /// Maximum fiber length value
        /// </summary>
        private const double FIBER_LENGTH_MAXIMUM_VALUE = 9999;

        #endregion
        /// <summary>
        /// To initialize the instance
        /// </summary>
        static ValueRange()
        {
            // Both the PMD value and the coefficient are limited to the range 0 to 400, inclusive
            // of both ends as the names suggest.
            Pmd = new Range(0, 400);
            PmdCoefficient = new Range(0, 400);
            // Fiber length must be at least 0.1 and at most 9999. Zero is excluded, presumably
            // because the coefficient is derived by dividing by the length.
            FiberLength = new Range(FIBER_LENGTH_MINIMUM_VALUE, FIBER_LENGTH_MAXIMUM_VALUE);
        }

        /// <summary>
        /// To get Pmd range
        /// </summary>
        internal static Range Pmd { get; }

        /// <summary>
        /// To get PmdCoefficient range
        /// </summary>
        internal static Range PmdCoefficient { get; }

        /// <summary>
        /// To get FiberLength range
        /// </summary>
        internal static Range FiberLength { get; }

    }
    /// <summary>
    /// This struct provides the max allowed and min allowed limit values
    /// </summary>
    internal struct Range
    {
        /// <summary>
        /// To initialize the instance
        /// </summary>
        /// <param name="minValue"> minValue is the minimum limit </param>
        /// <param name="maxValue"> maxValue is the maximum limit</param>
        public Range(double minValue, double maxValue)
        {
            // The values are stored as given, without checking; callers must pass minValue no
            // greater than maxValue.
            this.MinAllowedValue = minValue;
            this.MaxAllowedValue = maxValue;
        }

        /// <summary>
        /// Gets maximum allowed value
        /// </summary>
        public double MaxAllowedValue { get; }

        /// <summary>
        /// Gets minimum allowed value
        /// </summary>
        public double MinAllowedValue { get; }
    }
}
