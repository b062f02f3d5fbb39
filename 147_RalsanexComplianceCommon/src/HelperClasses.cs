using System.Globalization;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// Number texts of a job validation template: the template keeps them with '.' as decimal separator, the
    /// compliance templates parse them in the current culture.
    /// </summary>
    public static class HelperClasses
    {
        /// <summary>
        /// "9.31" becomes "9,31" under a ',' culture; text that is not a number is returned unchanged.
        /// </summary>
        public static string UpdateToLocalize(string value)
        {
            double number;
            if (value != null && value.Contains(".") &&
                double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return value.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }

            return value;
        }
    }
}
