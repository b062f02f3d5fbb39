namespace Ralsanex.FastReporter.CDPlug
{
    using System;

    /// <summary>
    /// Represents the range value for particular metic parameter
    /// </summary>
    internal struct Range
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Range"/> struct.
        /// </summary>
        /// <param name="minValue">Min value</param>
        /// <param name="maxValue">Max value</param>
        public Range(double minValue, double maxValue)
        {
            // Nothing checks that minValue is not above maxValue, so callers must pass them in
            // order.
            MinAllowedValue = minValue;
            MaxAllowedValue = maxValue;
        }

        /// <summary>
        /// Gets max allowed value
        /// </summary>
        public double MaxAllowedValue { get; }

        /// <summary>
        /// Gets min allowed value
        /// </summary>
        public double MinAllowedValue { get; }
    }
}
