/*
 * Declares an empty internal class with no members or behaviour.
 */
using torbera.font;
using torbera.logging;
using xslfo.fo;

using xslfo.formatter;
using xslfo.util;
using xslfo.collections;
using xslfo.formatter.render;

internal class PlaceholderTypeA {}
