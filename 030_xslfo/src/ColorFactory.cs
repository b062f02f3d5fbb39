/*
 * Builds ColorValue objects, either from a name string used as given or from three integer
 * channels written as a lowercase "#rrggbb" hex string.
 */
using System;

internal class ColorFactory {
    public static ColorValue FromName(string space) {
        return new ColorValue(space);
    }

    /// <summary>
    /// Each channel becomes lowercase hex and is padded to two digits, so (255, 0, 16) gives
    /// "#ff0010"; values are not clamped, so 256 yields the three digits "100".
    /// </summary>
    public static ColorValue FromRgb(int red, int green, int blue) {
        string redHex = Convert.ToString(red, 16);
        string greenHex = Convert.ToString(green, 16);
        string blueHex = Convert.ToString(blue, 16);
        if (redHex.Length == 1) {
            redHex = "0" + redHex;
        }
        if (greenHex.Length == 1) {
            greenHex = "0" + greenHex;
        }
        if (blueHex.Length == 1) {
            blueHex = "0" + blueHex;
        }
        string hex = "#" + redHex + greenHex + blueHex;
        return new ColorValue(hex);
    }
}
