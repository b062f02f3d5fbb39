/*
 * Holds the font style keywords backslant, normal, italic and oblique as shared static strings.
 */
using xslfo.collections;
using xslfo.util;

internal sealed class FontOptionValues {

    public static string Backslant = "backslant";
    public static string Normal = "normal";
    public static string Italic = "italic";
    public static string Oblique = "oblique";
}
