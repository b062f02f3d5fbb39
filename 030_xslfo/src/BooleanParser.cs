/// <summary>
/// Reads a boolean option value: "true", "yes" and "1" are true, anything else false.
/// </summary>
internal class BooleanParser {
    private BooleanParser() {}
    public static bool ToBool(object value) {
        if (value is bool) {
            return (bool)value;
        }
        if (value == null) {
            return false;
        }
        string s = value.ToString().Trim().ToLowerInvariant();
        return s == "true" || s == "yes" || s == "1";
    }
}
