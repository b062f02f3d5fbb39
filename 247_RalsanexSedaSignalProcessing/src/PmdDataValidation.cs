/*
 * Holds the thresholds used to validate acquired PMD data, a set of failure reasons that can be
 * combined as bit flags, and three settable figures for raw-data noise and the spread of PMD
 * acquisitions. Status is private, so only code inside this class can record a failure.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    using System;
    
    /// <summary>
    /// A set of tests applied by the micro-instrument to validate acquisited data.
    /// </summary>
    internal class PmdDataValidation
    {
        private const double MIN_VALID_EFFECTIVE_SNR = 1;//linear ratio
        private const double MIN_SIGNIFICATIVE_PMD_VALUE = 5e-13;//0.5 ps
        private const double MIN_STABILITY_COEFFICIENT_THREASHOLD_HIGH_PMD_VALUE = 0.8;
        private const double MAX_ACCEPTABLE_MECHANICAL_ELECTRICAL_NOISE = 200;
        private const double MIN_STABILITY_COEFFICIENT_THREASHOLD_SMALL_PMD_VALUE = 0.6;
        private const double SMALL_PMD_THREASHOLD_FOR_STABILITY_COEFFICIENT = 2e-12;//2ps 
        private const double MAX_ACCEPTABLE_MECHANICAL_TO_ELECTRICAL_NOISE_RATIO_WITH_SNR_FAILURE = 100;
        private const double PEAK_SUM_TO_NOISE_THESHOLD = 14.14;

        /// <summary>
        /// Each reason uses its own bit, so several failures can be stored together with bitwise
        /// OR; OK is the empty set with no bits set.
        /// </summary>
        [Flags]
        private enum PmdStatus
        {
            OK = 0,
            PowerTooLow = 0x1,
            NotEnoughValidSop = 0x2,
            EffectiveSnrTooLow = 0x4,
            PolarizationFluctuationTooHigh = 0x8
        }

        public double NormalizedRawDataRmsNoise { get; set; }
        public double EqualizedRawDataRmsNoise { get; set; }
        public double PmdAcquisitionsStandardDeviation { get; set; }

        /// <summary>
        /// Until something assigns it, this holds the enum default of zero, which is OK.
        /// </summary>
        private PmdStatus Status { get; set; }
    }
}
