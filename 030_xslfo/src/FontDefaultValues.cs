/*
 * Holds the keyword strings normal and bold as shared static fields.
 */
using xslfo.collections;
using xslfo.util;

internal sealed class FontDefaultValues {

    public static string Normal = "normal";
    public static string Bold = "bold";
}
