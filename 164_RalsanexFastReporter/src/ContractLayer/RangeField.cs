using System;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A numeric field edited within a minimum and a maximum, with a default value and an optional step.
    /// </summary>
    public class RangeField : Field
    {
        private double defaultValue = double.NaN;

        public RangeField(string name, object value, string unit, int? significantDigit, double minValue, double maxValue, double defaultValue)
            : this(name, name, value, unit, significantDigit, minValue, maxValue, defaultValue)
        {
        }

        public RangeField(string name, string caption, object value, string unit, int? precision, double minimum, double maximum, double defaultValue = double.NaN, double stepIncrement = 0.0)
            : base(name, caption, value, unit, precision)
        {
            MinValue = minimum;
            MaxValue = maximum;
            DefaultValue = defaultValue;
            StepIncrement = stepIncrement;
        }

        public RangeField(string name, string caption, object value, string unit, int? significantDigit, ThresholdItemCollection thresholdItems, double minValue, double maxValue, double defaultValue)
            : this(name, caption, value, unit, significantDigit, minValue, maxValue, defaultValue)
        {
            ThresholdItems = thresholdItems;
        }

        public RangeField(string name, string caption, object value, string unit, int? significantDigit, double minValue, double maxValue, double defaultValue, int? maxLinkLengthSignificantDigit, int? minLinkLengthSignificantDigit)
            : this(name, caption, value, unit, significantDigit, minValue, maxValue, defaultValue)
        {
            MaxLinkLengthSignificantDigit = maxLinkLengthSignificantDigit;
            MinLinkLengthSignificantDigit = minLinkLengthSignificantDigit;
        }

        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double StepIncrement { get; set; }
        public bool AllowEmpty { get; set; }
        public bool IsAddButton { get; set; }
        public bool IsAddButtonEnable { get; set; }
        public int? MaxLinkLengthSignificantDigit { get; set; }
        public int? MinLinkLengthSignificantDigit { get; set; }
        public RangeValidation RangeValidationWithFields { get; set; }

        public new double DefaultValue
        {
            get { return defaultValue; }
            set
            {
                defaultValue = value;
                base.DefaultValue = value;
            }
        }

        /// <summary>
        /// Whether a number lies within [MinValue, MaxValue]; a NaN bound does not limit.
        /// </summary>
        public bool IsInRange(double value)
        {
            return (double.IsNaN(MinValue) || value >= MinValue) && (double.IsNaN(MaxValue) || value <= MaxValue);
        }
    }
}
