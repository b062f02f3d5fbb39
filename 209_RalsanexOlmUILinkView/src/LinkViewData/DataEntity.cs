/*
 * Holds one numeric measurement with its unit, name, caption, significant-digit count, pass/fail
 * status and a preformatted display text. Every constructor chains down to the five-argument one,
 * which fills the display text from value.ToString(). The constructors that take text then
 * overwrite it with the caller's string. DisplayValueWithUnit joins that text with the unit, and
 * DisplayValueWithFormatting instead formats the raw value as a distance through ValueFormatter.
 */
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using System;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>Entity class, used to hold information such as value, unit, name, caption, significant digit and status.</summary>
    public class DataEntity
    {
        /// <summary>
        /// Starts with Double.MinValue and empty name, caption and unit, so DisplayValueWithUnit
        /// shows Double.MinValue's text followed by a single space.
        /// </summary>
        public DataEntity()
               : this(Double.MinValue, String.Empty, String.Empty, String.Empty, 2, Status.Unknown)
        {
        }

        public DataEntity(double value)
               : this(value, String.Empty, String.Empty, String.Empty, 2, Status.Unknown)
        {
        }

        public DataEntity(string value, string unit)
               : this(System.Convert.ToDouble(value), String.Empty, String.Empty, unit, 2, Status.Unknown)
        {
            formattedValue = value;
        }

        /// <summary>
        /// Value and display text are supplied separately and are not checked against each other.
        /// </summary>
        public DataEntity(double value, string formattedValue, string unit)
               : this(value, String.Empty, String.Empty, unit, 2, Status.Unknown)
        {
            this.formattedValue = formattedValue;
        }

        public DataEntity(double value, string unit)
               : this(value, String.Empty, String.Empty, unit, 2, Status.Unknown)
        {
        }

        public DataEntity(double value, string unit, int significantDigit)
               : this(value, String.Empty, String.Empty, unit, significantDigit, Status.Unknown)
        {    
        }

        public DataEntity(double value, string unit, int significantDigit, Status status)
               : this(value, String.Empty, String.Empty, unit, significantDigit, status)
        {
        }

        /// <summary>
        /// Chains to the six-argument constructor with the default significant digit count of 2.
        /// </summary>
        public DataEntity(double value, string unit, Status status)
               : this(value, String.Empty, String.Empty, unit, 2, status)
        {
        }

        /// <summary>
        /// significantDigit is assigned only here, after the chain returns. A direct call to the
        /// five-argument constructor leaves the count at 0, while every other overload passes
        /// through here and gets 2 or the given count.
        /// </summary>
        public DataEntity(double value, string name, string caption, string unit, int significantDigit, Status status)
               : this(value, name, caption, unit, status)
        {
            this.significantDigit = significantDigit;
        }

        public DataEntity(double value, string name, string caption, string unit, Status status)
        {
            this.value = value;
            this.name = name;
            this.caption = caption;
            this.unit = unit;
            Status = status;
            // This is the default display text; the text-taking constructors replace it once this
            // constructor has finished.
            formattedValue = value.ToString();
        }

        /// <summary>
        /// currentUnit is not read. The value is formatted as a distance using whatever distance
        /// unit OtdrFormatter.CurrentFormatter currently holds.
        /// </summary>
        internal String DisplayValueWithFormatting(Unit currentUnit, bool withDistanceUnit)
        {
            return ValueFormatter.DisplayValueWithFormatting(this.value, withDistanceUnit);
        }

        private static double ApplyDistanceUnit(double originalValue, Unit originalUnit, Unit newUnit)
        {
            return Ralsanex.Kernos.Convert.ToUnit(originalValue, originalUnit, newUnit);
        }
      
        private Status status;
        private double value;
        private string caption;
        private string name;
        private int significantDigit;
        private string unit;
        private string formattedValue;

        public Status Status
        {
            get { return status; }
            set { status = value; }
        }

        public double Value
        {
            get { return value; }
            // Setting Value does not refresh formattedValue, so DisplayValueWithUnit keeps showing
            // the text built at construction.
            set { this.value = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int SignificantDigit
        {
            get { return significantDigit; }
            set { significantDigit = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// For example, new DataEntity(12.5, "dB") gives "12.5 dB", with a culture-dependent
        /// decimal separator. An empty unit leaves a trailing space.
        /// </summary>
        public string DisplayValueWithUnit
        {
            get 
            { 
                return string.Format("{0} {1}", formattedValue, Unit); 
            }
        }
        
    }
}
