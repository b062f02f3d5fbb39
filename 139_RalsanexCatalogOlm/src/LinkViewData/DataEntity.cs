/*
 * Holds one measured value for display, with its unit, name, caption, status and significant digit
 * count, and keeps a text form of the value. Every constructor ends in the five-argument one,
 * which sets the properties and the default text. The longer overloads then set SignificantDigit,
 * and the string overloads replace the text.
 */
namespace Ralsanex.Catalog.Olm.LinkViewData
{
    #region Using directive

    using System;

    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Instrument;
    using Convert = System.Convert;

    #endregion

    public class DataEntity
    {
        /// <summary>
        /// Text shown by DisplayValueWithUnit: value.ToString() unless a constructor supplies its
        /// own string.
        /// </summary>
        readonly string formattedValue;
        public Status Status { get; set; }
        public double Value { get; set; }
        public string Caption { get; set; }
        public string Name { get; set; }
        public int SignificantDigit { get; set; }
        public string Unit { get; set; }

        public string DisplayValueWithUnit
        {
            get
            {
                // Value 1.5 with unit "dB" gives "1.5 dB"; an empty unit leaves a trailing space.
                return string.Format("{0} {1}", formattedValue, Unit);
            }
        }

        /// <summary>
        /// Without a value, double.MinValue is stored.
        /// </summary>
        public DataEntity() :this(double.MinValue, string.Empty, string.Empty, string.Empty, 2, Status.Unknown){}

        public DataEntity(double value):this(value, string.Empty, string.Empty, string.Empty, 2, Status.Unknown){}
        
        /// <summary>
        /// The string is parsed with the current culture but kept as given, so "1.50" is displayed
        /// as "1.50" rather than "1.5".
        /// </summary>
        public DataEntity(string value, string unit): this(Convert.ToDouble(value), string.Empty, string.Empty, unit, 2, Status.Unknown)
        {
            formattedValue = value;
        }
        public DataEntity(double value, string formattedValue, string unit): this(value, string.Empty, string.Empty, unit, 2, Status.Unknown)
        {
            this.formattedValue = formattedValue;
        }
        public DataEntity(double value, string unit):this(value, string.Empty, string.Empty, unit, 2, Status.Unknown){}

        public DataEntity(double value, string unit, int significantDigit): this(value, string.Empty, string.Empty, unit, significantDigit, Status.Unknown){}

        public DataEntity(double value, string unit, int significantDigit, Status status): this(value, string.Empty, string.Empty, unit, significantDigit, status){}

        /// <summary>
        /// SignificantDigit defaults to 2, as in the other overloads.
        /// </summary>
        public DataEntity(double value, string unit, Status status): this(value, string.Empty, string.Empty, unit, 2, status){}

        public DataEntity(double value, string name, string caption, string unit, int significantDigit, Status status)
            : this(value, name, caption, unit, status)
        {
            this.SignificantDigit = significantDigit;
        }

        /// <summary>
        /// Leaves SignificantDigit at 0 when called directly.
        /// </summary>
        public DataEntity(double value, string name, string caption, string unit, Status status)
        {
            this.Value = value;
            this.Name = name;
            this.Caption = caption;
            this.Unit = unit;
            this.Status = status;

            formattedValue = value.ToString();
        }

        internal string DisplayValueWithFormatting(Unit currentUnit, bool withDistanceUnit)
        {
            // Formats from Value, so a string kept by the text constructors does not reach this
            // output.
            return ValueFormatter.DisplayValueWithFormatting(Value, withDistanceUnit);
        }
    }
}
