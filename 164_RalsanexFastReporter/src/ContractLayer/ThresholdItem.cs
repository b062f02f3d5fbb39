using System;
using System.Globalization;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// One threshold: whether it applies (IsApply), its fail and warning limits, the wavelength it is for,
    /// and the comparison that makes a value fail (for example GreaterThen: a value above the limit fails).
    /// </summary>
    public class ThresholdItem : ICloneable
    {
        public ThresholdItem(string name, string predefinedThresholdName, Field isApply, RangeField failValue, RangeField warningValue = null, double? waveLength = null, ThresholdComparator comparisonOperator = default, ThresholdType thresholdType = default, bool isAbsoluteComparision = false, string waveLengthSuffix = null)
        {
            Name = name;
            PredefinedThresholdName = predefinedThresholdName;
            IsApply = isApply;
            FailValue = failValue;
            WarningValue = warningValue;
            WaveLength = waveLength;
            ComparisonOperator = comparisonOperator;
            ThresholdType = thresholdType;
            IsAbsoluteComparision = isAbsoluteComparision;
            WaveLengthSuffix = waveLengthSuffix;
            DisplayInGrid = true;
        }

        public ThresholdItem(string name, string predefinedThresholdName, Field isApply, RangeField failValue, RangeField warningValue, double? waveLength, ThresholdComparator comparisonOperator, ThresholdType thresholdType, bool isAbsoluteComparision, string waveLengthSuffix, string displayName)
            : this(name, predefinedThresholdName, isApply, failValue, warningValue, waveLength, comparisonOperator, thresholdType, isAbsoluteComparision, waveLengthSuffix)
        {
            DisplayName = displayName;
        }

        public string Name { get; set; }
        public string DisplayName { get; set; } = string.Empty;
        public string PredefinedThresholdName { get; set; }
        public Classes.MeasurementIdentifier Identifier { get; set; }
        public string Key { get; set; }
        public Field IsApply { get; set; }
        public RangeField FailValue { get; set; }
        public RangeField WarningValue { get; set; }
        public double? WaveLength { get; set; }
        public string WaveLengthSuffix { get; set; }
        public ThresholdComparator ComparisonOperator { get; set; }
        public ThresholdType ThresholdType { get; set; }
        public UnitType UnitType { get; set; } = UnitType.VALUE;
        public bool IsAbsoluteComparision { get; set; }
        public bool DisplayInGrid { get; set; }
        public string ThresholdsTypeLoss { get; set; }

        // The text a caller set (the iOLM plug-ins, 157 and 167, give their own), else the one made from the wavelength.
        private string formattedWavelength;

        /// <summary>
        /// The wavelength as shown, without its suffix ("1550"): the threshold grid's wavelength list adds the suffix.
        /// </summary>
        public string FormattedWavelength
        {
            set { this.formattedWavelength = value; }
            get
            {
                if (this.formattedWavelength != null)
                    return this.formattedWavelength;
                return WaveLength.HasValue ? WaveLength.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        /// <summary>
        /// Unknown when the threshold does not apply or the value is NaN; Fail when the value meets the
        /// fail comparison against the fail limit, Warning when it meets it against the warning limit,
        /// else Pass.
        /// </summary>
        public virtual Verdict GetVerdict(double value)
        {
            if (double.IsNaN(value) || !IsApplied(IsApply))
            {
                return Verdict.Unknown;
            }

            if (IsAbsoluteComparision)
            {
                value = Math.Abs(value);
            }

            double limit;
            if (FailValue != null && Field.TryGetDouble(FailValue.Value, out limit) && Fails(value, limit))
            {
                return Verdict.Fail;
            }

            if (WarningValue != null && Field.TryGetDouble(WarningValue.Value, out limit) && Fails(value, limit))
            {
                return Verdict.Warning;
            }

            return Verdict.Pass;
        }

        public virtual ThresholdItem Clone()
        {
            var clone = (ThresholdItem)MemberwiseClone();
            clone.IsApply = (Field)IsApply?.Clone();
            clone.FailValue = (RangeField)FailValue?.Clone();
            clone.WarningValue = (RangeField)WarningValue?.Clone();
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        protected static bool IsApplied(Field isApply)
        {
            var apply = isApply?.Value;
            if (apply is bool applied)
            {
                return applied;
            }

            bool parsed;
            return apply != null && bool.TryParse(apply.ToString(), out parsed) && parsed;
        }

        private bool Fails(double value, double limit)
        {
            switch (ComparisonOperator)
            {
                case ThresholdComparator.GreaterThenEqual:
                    return value >= limit;
                case ThresholdComparator.LessThen:
                    return value < limit;
                case ThresholdComparator.LessThenEqual:
                    return value <= limit;
                case ThresholdComparator.Equals:
                    return value == limit;
                default:
                    return value > limit;
            }
        }
    }
}
