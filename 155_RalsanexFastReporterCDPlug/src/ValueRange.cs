namespace Ralsanex.FastReporter.CDPlug
{
    using System;

    /// <summary>
    /// Represents CD and PMD value range
    /// </summary>
    internal static class ValueRange
    {
        /// <summary>
        /// Constant field which represents CD and PMD result to significant digit for metric 
        /// </summary>
        private const ushort RESULT_TO_SIGNIFICANT_DIGIT = 0;

        /// <summary>
        /// Constant field which represents CD and PMD result to significant digit for imperial 
        /// </summary>
        private const ushort RESULT_FROM_SIGNIFICANT_DIGIT = 0;

        private const double ANALYSIS_RANGE_FIRST_WAVELENGTH_MIN_VALUE = 1200;

        private const double ANALYSIS_RANGE_FIRST_WAVELENGTH_MAX_VALUE = 1700;

        private const double FIBER_LENGTH_MINIMUM_VALUE = 0.1;

        private const double FIBER_LENGTH_MAXIMUM_VALUE = 9999;

        /// <summary>
        /// Initializes static members of the <see cref="ValueRange"/> struct.
        /// </summary>
        static ValueRange()
        {
            // Pairs are (minimum, maximum) allowed result values; the dispersion coefficient spans
            // -300 to 300, so negative values are valid.
            CdDispersion = new Range(-999999, 999999);
            CdDispersionCoefficient = new Range(-300, 300);
            // Slope coefficient may be 0 up to 2 but never negative.
            CdSlopeCoefficient = new Range(0, 2);
            CdSlope0 = new Range(0, 999);
            // Lambda zero is limited to 200 through 2000.
            CdLambdaZero = new Range(200, 2000);
            // The first analysis wavelength must lie in 1200 to 1700.
            AnalysisRangeFirstWavelength = new Range(ANALYSIS_RANGE_FIRST_WAVELENGTH_MIN_VALUE, ANALYSIS_RANGE_FIRST_WAVELENGTH_MAX_VALUE);
            // Fibre length must be at least 0.1; zero is outside this range, and the upper limit
            // is 9999.
            FiberLength = new Range(FIBER_LENGTH_MINIMUM_VALUE, FIBER_LENGTH_MAXIMUM_VALUE);
        }
        /// <summary>
        /// Gets the result significant digit value for metric 
        /// </summary>
        internal static ushort ResultToSignificantDigit => RESULT_TO_SIGNIFICANT_DIGIT;

        /// <summary>
        /// Gets the result significant digit value for imperial 
        /// </summary>
        internal static ushort ResultFromSignificantDigit => RESULT_FROM_SIGNIFICANT_DIGIT;

        /// <summary>
        /// Gets the CdDispersion range value
        /// </summary>
        internal static Range CdDispersion { get; }

        /// <summary>
        /// Gets CdDispersionCoefficient value
        /// </summary>
        internal static Range CdDispersionCoefficient { get; }

        /// <summary>
        /// Gets CdSlopeCoefficient value
        /// </summary>
        internal static Range CdSlopeCoefficient { get; }

        /// <summary>
        /// Gets CdSlope0 value
        /// </summary>
        internal static Range CdSlope0 { get; }

        /// <summary>
        /// Gets the CdLambdaZero range value
        /// </summary>
        internal static Range CdLambdaZero { get; }

        /// <summary>
        /// Gets AnalysisRangeFirstWavelength value
        /// </summary>
        internal static Range AnalysisRangeFirstWavelength { get; }

        /// <summary>
        /// Gets the FiberLength  range value
        /// </summary>
        internal static Range FiberLength { get; }
    }
}
