namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// The limits the power-meter fields and thresholds accept (as each sister plug-in holds its own ValueRange):
    /// powers in dBm over the span a PON power meter measures, correction factors in dB.
    /// </summary>
    internal static class ValueRange
    {
        static ValueRange()
        {
            PpmMinimumPower = new Range(-70, 10);
            PpmMaximumPower = new Range(-70, 10);
            PpmManualMinimumPower = new Range(-70, 10);
            PpmManualMaximumPower = new Range(-70, 10);
            PpmCorrectionFactor = new Range(-10, 10);
        }

        internal static Range PpmMinimumPower { get; }

        internal static Range PpmMaximumPower { get; }

        internal static Range PpmManualMinimumPower { get; }

        internal static Range PpmManualMaximumPower { get; }

        internal static Range PpmCorrectionFactor { get; }
    }

    /// <summary>
    /// The minimum and maximum allowed values of a field.
    /// </summary>
    internal struct Range
    {
        public Range(double minValue, double maxValue)
        {
            this.MinAllowedValue = minValue;
            this.MaxAllowedValue = maxValue;
        }

        public double MaxAllowedValue { get; }

        public double MinAllowedValue { get; }
    }
}
