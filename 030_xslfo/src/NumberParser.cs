using System.Globalization;

/// <summary>
/// Reads numbers written in XSL-FO and PDF option values, which always use a dot for decimals
/// whatever the machine's culture.
/// </summary>
internal class NumberParser {
    private NumberParser() {}
    public static double ToDouble(object value) {
        if (value == null) {
            return 0;
        }
        if (value is string) {
            return double.Parse(((string)value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }
}
