using System;
using System.Collections.Generic;
using System.Globalization;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// One named value shown in the windows and reports: its caption, its value with unit and
    /// significant digits, and the verdict its thresholds give.
    /// </summary>
    public class Field : ICloneable
    {
        private object fieldValue;

        public Field()
        {
        }

        public Field(string name, string caption)
        {
            Name = name;
            Caption = caption;
        }

        public Field(string name, object value)
            : this(name, name)
        {
            Value = value;
        }

        public Field(string name, string caption, object value)
            : this(name, caption)
        {
            Value = value;
        }

        public Field(string name, object value, object defaultValue)
            : this(name, value)
        {
            DefaultValue = defaultValue;
        }

        public Field(string name, string caption, object value, string unit)
            : this(name, caption, value)
        {
            Unit = unit;
        }

        public Field(string name, string caption, object value, string unit, int? significantDigit)
            : this(name, caption, value, unit)
        {
            SignificantDigit = significantDigit;
        }

        public Field(string name, string caption, object value, string unit, int? significantDigit, ThresholdItemCollection thresholdItems)
            : this(name, caption, value, unit, significantDigit, thresholdItems, VerdictCalculation.Regular)
        {
        }

        public Field(string name, string caption, object value, string unit, int? significantDigit, ThresholdItemCollection thresholdItems, VerdictCalculation verdictCalculation)
            : this(name, caption, value, unit, significantDigit)
        {
            ThresholdItems = thresholdItems;
            VerdictCalculation = verdictCalculation;
            Verdict = GetVerdict();
        }

        public string Name { get; set; }
        public string Caption { get; set; }

        /// <summary>How the verdict of a result field is found: from the thresholds (Regular, the default) or as stored (the OTDR span ORL, 174).</summary>
        public Enums.VerdictCalculation VerdictCalculationWay { get; set; }
        public string Unit { get; set; }
        public int? SignificantDigit { get; set; }
        public object DefaultValue { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsValueReal { get; set; }
        public bool AddSpaceToCaption { get; set; }
        public int MaximumSupportedCharacters { get; set; }
        public List<char> NotAllowedCharList { get; set; } = new List<char>();
        public bool IsAddButton { get; set; }
        public bool IsAddButtonEnable { get; set; }
        public int DisplayIndex { get; set; }
        public int Level { get; set; }
        public string MeasurementId { get; set; }
        public bool UpdateMeasurementForUndoRedo { get; set; }
        public bool ShowVerditInMeasurementWindow { get; set; }
        public Verdict Verdict { get; set; } = Verdict.Unknown;
        public VerdictCalculation VerdictCalculation { get; set; }
        public ThresholdItemCollection ThresholdItems { get; set; } = new ThresholdItemCollection();
        public IValueConverter ValueConverter { get; set; }

        public virtual object Value
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }

        /// <summary>
        /// The value as text: numbers with the field's significant digits (NaN shows as empty),
        /// anything else through ToString; null for a field with no value. Setting it stores the text as the value.
        /// </summary>
        public virtual string DisplayValue
        {
            get { return Value == null ? null : Format(Value, SignificantDigit); }
            set { Value = value; }
        }

        public void SetVerdict(Verdict verdict)
        {
            Verdict = verdict;
        }

        /// <summary>
        /// The worst verdict that the field's thresholds give its value; Unknown when the value is not a
        /// number or no threshold applies.
        /// </summary>
        public Verdict GetVerdict()
        {
            var result = Verdict.Unknown;
            double number;
            if (ThresholdItems == null || !TryGetDouble(Value, out number))
            {
                return result;
            }

            foreach (ThresholdItem item in ThresholdItems)
            {
                var verdict = item.GetVerdict(VerdictCalculation == VerdictCalculation.OrlSpecific ? Math.Abs(number) : number);
                if (verdict == Verdict.Fail || (verdict == Verdict.Warning && result != Verdict.Fail) || (verdict == Verdict.Pass && result == Verdict.Unknown))
                {
                    result = verdict;
                }
            }

            return result;
        }

        public virtual object Clone()
        {
            var clone = (Field)MemberwiseClone();
            clone.ThresholdItems = ThresholdItems == null ? null : (ThresholdItemCollection)ThresholdItems.Clone();
            return clone;
        }

        public override string ToString()
        {
            return DisplayValue ?? string.Empty;
        }

        internal static string Format(object value, int? significantDigit)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                case double number when double.IsNaN(number):
                    return string.Empty;
                case double number when significantDigit.HasValue:
                    return number.ToString("F" + significantDigit.Value, CultureInfo.CurrentCulture);
                case float number when significantDigit.HasValue:
                    return Format((double)number, significantDigit);
                case decimal number when significantDigit.HasValue:
                    return number.ToString("F" + significantDigit.Value, CultureInfo.CurrentCulture);
                default:
                    return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        internal static bool TryGetDouble(object value, out double number)
        {
            number = double.NaN;
            switch (value)
            {
                case null:
                    return false;
                case string text:
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) && !double.IsNaN(number);
                case IConvertible convertible when !(value is bool):
                    number = convertible.ToDouble(CultureInfo.CurrentCulture);
                    return !double.IsNaN(number);
                default:
                    return false;
            }
        }
    }
}
