/*
 * Holds a numeric value with its unit, name, caption, status, significant digits and the text
 * shown for the value. Every constructor ends in the five-argument one, which fills the fields and
 * formats the value with ToString. Two overloads then replace that text with a string the caller
 * supplies.
 */
using System;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class DataEntity
    {
        /// <summary>
        /// The text used by DisplayValueWithUnit; it is set only during construction.
        /// </summary>
        private readonly string formattedValue;
        public Status Status { get; set; }
        public double Value { get; set; }
        public string Caption { get; set; }
        public string Name { get; set; }
        public int SignificantDigit { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Joins the stored text and the unit with a space, for example "0.25 dB"; an empty unit
        /// leaves a trailing space.
        /// </summary>
        public string DisplayValueWithUnit
        {
            get
            {
                return string.Format("{0} {1}", formattedValue, Unit);
            }
        }

        /// <summary>
        /// Uses double.MinValue as the value when none is given.
        /// </summary>
        public DataEntity():this(double.MinValue, string.Empty, string.Empty, string.Empty, 2, Status.Unknown)
        {

        }

        public DataEntity(double value)
            : this(value, string.Empty, string.Empty, string.Empty, 2, Status.Unknown)
        {

        }

        public DataEntity(string value, string unit)
            : this(System.Convert.ToDouble(value), string.Empty, string.Empty, unit, 2, Status.Unknown)
        {
            formattedValue = value;
        }

        public DataEntity(double value, string formattedValue, string unit)
            : this(value, string.Empty, string.Empty, unit, 2, Status.Unknown)
        {
            this.formattedValue = formattedValue;
        }

        public DataEntity(double value, string unit)
            : this(value, string.Empty, string.Empty, unit, 2, Status.Unknown)
        {

        }

        public DataEntity(double value, string unit, int significantDigit)
            : this(value, string.Empty, string.Empty, unit, significantDigit, Status.Unknown)
        {

        }

        public DataEntity(double value, string unit, int significantDigit, Status status)
            : this(value, string.Empty, string.Empty, unit, significantDigit, status)
        {

        }

        /// <summary>
        /// SignificantDigit defaults to 2, as in the other overloads.
        /// </summary>
        public DataEntity(double value, string unit, Status status)
            : this(value, string.Empty, string.Empty, unit, 2, status)
        {

        }

        /// <summary>
        /// The chained constructor runs first, so SignificantDigit is set after all other fields.
        /// </summary>
        public DataEntity(double value, string name, string caption, 
            string unit, int significantDigit, Status status):this(value, name, caption, 
            unit, status)
        {
            SignificantDigit = significantDigit;
        }

        /// <summary>
        /// Called directly, it leaves SignificantDigit at 0; the other overloads pass 2 or a given
        /// value.
        /// </summary>
        public DataEntity(double value, string name, string caption,
            string unit, Status status)
        {
            Value = value;
            Name = name;
            Caption = caption;
            Unit = unit;
            Status = status;
            formattedValue = value.ToString();
        }

        public string DisplayValueWithFormatting(Kernos.Unit currentUnit, bool withDistanceUnit)
        {
            
            return ValueFormatter.DisplayValueWithFormatting(Value, withDistanceUnit);
        }

        private static double ApplyDistanceUnit(double originalValue, Kernos.Unit originalUnit, Kernos.Unit newUnit)
        {
            return Kernos.Convert.ToUnit(originalValue, originalUnit, newUnit);
        }
    }
}
