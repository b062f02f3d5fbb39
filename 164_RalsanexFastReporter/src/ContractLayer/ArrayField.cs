using System.Collections;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A field that holds a list of values (for example one zero dispersion wavelength per fit), shown one value
    /// per row; the value of the field is the list itself.
    /// </summary>
    public class ArrayField : Field
    {
        public ArrayField(string name, string caption, ArrayList values)
            : base(name, caption, values)
        {
        }

        public ArrayField(string name, string caption, ArrayList values, string unit, int? significantDigit)
            : base(name, caption, values, unit, significantDigit)
        {
        }

        public ArrayField(string name, string caption, ArrayList values, string unit, int? significantDigit, ThresholdItemCollection thresholdItems)
            : base(name, caption, values, unit, significantDigit, thresholdItems)
        {
        }

        public ArrayList Values
        {
            get { return Value as ArrayList; }
        }

        /// <summary>
        /// The values as text, each with the field's significant digits, separated by semicolons.
        /// </summary>
        public override string DisplayValue
        {
            get
            {
                var texts = new string[Values?.Count ?? 0];
                for (var i = 0; i < texts.Length; i++)
                    texts[i] = Format(Values[i], SignificantDigit);
                return string.Join("; ", texts);
            }
            set { base.DisplayValue = value; }
        }

        public override object Clone()
        {
            var clone = (ArrayField)base.Clone();
            clone.Value = Values == null ? null : new ArrayList(Values);
            return clone;
        }
    }
}
