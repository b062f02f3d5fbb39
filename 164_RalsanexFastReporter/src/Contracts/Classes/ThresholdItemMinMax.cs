using System;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.Contracts.Classes
{
    /// <summary>
    /// A threshold with a lower and an upper fail limit, each applied on its own (the CD plug's dispersion,
    /// lambda zero and slope limits): a value below the applied minimum or above the applied maximum fails.
    /// IsApply and FailValue of the base are the maximum's, for the code that reads a single limit.
    /// </summary>
    public class ThresholdItemMinMax : ThresholdItem
    {
        public ThresholdItemMinMax(string name, string predefinedThresholdName, Field isApplyMin, RangeField failValueMin, Field isApplyMax, RangeField failValueMax)
            : base(name, predefinedThresholdName, isApplyMax, failValueMax)
        {
            IsApplyMin = isApplyMin;
            FailValueMin = failValueMin;
        }

        public Field IsApplyMin { get; set; }
        public RangeField FailValueMin { get; set; }

        public Field IsApplyMax
        {
            get { return IsApply; }
            set { IsApply = value; }
        }

        public RangeField FailValueMax
        {
            get { return FailValue; }
            set { FailValue = value; }
        }

        /// <summary>
        /// Unknown when the value is NaN or neither limit applies; Fail when the value is below the applied
        /// minimum or above the applied maximum; else Pass.
        /// </summary>
        public override Verdict GetVerdict(double value)
        {
            bool applyMin = IsApplied(IsApplyMin);
            bool applyMax = IsApplied(IsApplyMax);
            if (double.IsNaN(value) || !(applyMin || applyMax))
            {
                return Verdict.Unknown;
            }

            if (IsAbsoluteComparision)
            {
                value = Math.Abs(value);
            }

            double limit;
            if ((applyMin && FailValueMin != null && Field.TryGetDouble(FailValueMin.Value, out limit) && value < limit)
                || (applyMax && FailValueMax != null && Field.TryGetDouble(FailValueMax.Value, out limit) && value > limit))
            {
                return Verdict.Fail;
            }

            return Verdict.Pass;
        }

        public override ThresholdItem Clone()
        {
            var clone = (ThresholdItemMinMax)base.Clone();
            clone.IsApplyMin = (Field)IsApplyMin?.Clone();
            clone.FailValueMin = (RangeField)FailValueMin?.Clone();
            return clone;
        }
    }
}
