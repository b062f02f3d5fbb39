/*
 * Declares an empty internal class that has no members at all.
 */
using xslfo.formatter;

internal class PlaceholderTypeB {}
