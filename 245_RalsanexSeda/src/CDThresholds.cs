/*
 * Groups the limits a fiber type is judged against: LambdaZero bounds, dispersion bounds over the
 * analysis range, and slope and slope-coefficient bounds at LambdaZero, each paired with a
 * nullable enable flag, plus per-wavelength thresholds. Clone copies it memberwise and then gives
 * the copy its own wavelength-threshold collection, so editing per-wavelength limits on the copy
 * leaves the source alone.
 */
using System;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CDThresholds : ICloneable, ICDThresholds
    {
        public CDThresholds()
        {
        }

        /// <summary>
        /// Nullable, so a threshold set can exist without a fiber type.
        /// </summary>
        public ThresholdFiberType? Name { get; set; }

        #region ICDThresholds

        public bool? Standard { get; set; }

        public double? LambdaZeroMin { get; set; }

        public bool? LambdaZeroMinEnabled { get; set; }

        public double? LambdaZeroMax { get; set; }

        public bool? LambdaZeroMaxEnabled { get; set; }

        public double? DispersionMinOverAnalysisRange { get; set; }

        public bool? DispersionMinOverAnalysisRangeEnabled { get; set; }

        public double? DispersionMaxOverAnalysisRange { get; set; }

        public bool? DispersionMaxOverAnalysisRangeEnabled { get; set; }

        public double? DispersionSlopeMinAtLambdaZero { get; set; }

        public bool? DispersionSlopeMinAtLambdaZeroEnabled { get; set; }

        public double? DispersionSlopeMaxAtLambdaZero { get; set; }

        public bool? DispersionSlopeMaxAtLambdaZeroEnabled { get; set; }

        public double? DispersionSlopeMinCoefficientAtLambdaZero { get; set; }

        public bool? DispersionSlopeMinCoefficientAtLambdaZeroEnabled { get; set; }

        public double? DispersionSlopeMaxCoefficientAtLambdaZero { get; set; }

        public bool? DispersionSlopeMaxCoefficientAtLambdaZeroEnabled { get; set; }

        /// <summary>
        /// Starts as an empty collection, so Clone has a collection to copy even when none was
        /// assigned.
        /// </summary>
        public WavelengthThresholdCollection WavelengthThresholds { get; set; } = new WavelengthThresholdCollection();

        #endregion

        public virtual object Clone()
        {
            var clone = (CDThresholds)MemberwiseClone();
            clone.WavelengthThresholds = (WavelengthThresholdCollection)WavelengthThresholds.Clone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
    }
}
