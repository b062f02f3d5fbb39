using System.Globalization;

/// <summary>
/// Turns the boxed numbers kept in the engine's maps and lists (ints, shorts or their text) back
/// into ints and shorts.
/// </summary>
internal class IntConverter {
    private IntConverter() {}
    public static int ToInt(object value) {
        if (value is int) {
            return (int)value;
        }
        if (value is string) {
            return int.Parse((string)value, CultureInfo.InvariantCulture);
        }
        return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }
    public static short ToShort(object value) {
        if (value is short) {
            return (short)value;
        }
        return (short)ToInt(value);
    }
}
