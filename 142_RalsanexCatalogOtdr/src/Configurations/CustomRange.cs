using System;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    /// <summary>
    /// Represents a user-defined range
    /// </summary>
    public class CustomRange : ICloneable
    {
        /// <summary>
        /// NaN marks a range that has not been set. CustomRangeListWithAnalysisCustomRange uses NaN
        /// as its "already inserted" marker.
        /// </summary>
        private double range = double.NaN;

        /// <summary>
        /// Initializes a new instance of the CustomRange class.
        /// </summary>
        public CustomRange()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CustomRange class.
        /// </summary>
        /// <param name="range">The range of the CustomRange object in meters.</param>
        public CustomRange(double range)
        {
            this.range = range;
        }

        /// <summary>
        /// Gets or sets the range of the CustomRange object, in meters.
        /// </summary>
        public double Range
        {
            get
            {
                return this.range;
            }
            set
            {
                this.range = value;
            }
        }

        #region Clone / Equals

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Determines whether the specified object is equal to the current object.
            return (
                obj is CustomRange &&
                Mathematics.DoubleCompare(this.range, ((CustomRange)obj).Range));
        }

        /// <summary>
        /// Internal function to get the hash key of the objet, used in Hashtable.
        /// </summary>
        public override int GetHashCode()
        {
            // Gets the HashCode from the base.
            return base.GetHashCode();
        }

        /// <summary>
        /// Formated range
        /// </summary>
        public string FormatedRange
        {
            get
            {
                // Range is stored in meters and shown in the current formatter's range unit.
                return OtdrFormatter.CurrentFormatter.FormatRange(this.range);
            }
            set
            {
                double dFormatedValue;
                string sFormatedValue;
                FormatRange(value, out dFormatedValue, out sFormatedValue);
                // Input is taken in the formatter's RangeUnit and converted to fiber meters for
                // storage. The parse result is ignored.
                this.range = Ralsanex.Kernos.Convert.ToUnit(dFormatedValue, OtdrFormatter.CurrentFormatter.RangeUnit, Unit.m);
            }
        }

        /// <summary>
        /// Round-trips the parsed value through the formatter, so the output number carries the
        /// display rounding. Returns false if the text does not parse, or if the formatted text
        /// does not parse back.
        /// </summary>
        public static bool FormatRange(string inputValue, out double dFormatedValue, out string sFormatedValue)
        {
            sFormatedValue = inputValue;

            bool isDouble = Mathematics.TryParse(inputValue, out dFormatedValue);

            if (isDouble)
            {
                sFormatedValue = OtdrFormatter.CurrentFormatter.FormatRange(
                                    Ralsanex.Kernos.Convert.ToUnit(dFormatedValue, OtdrFormatter.CurrentFormatter.RangeUnit, Unit.m),
                                    false, Mathematics.RoundType.Standard);
                isDouble = Mathematics.TryParse(sFormatedValue, out dFormatedValue);
            }

            return isDouble;
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new CustomRange(range);
        }

        #endregion
    }
}
