/*
 * Declares an abstract internal base type whose only member is a protected, empty constructor.
 */
using System.Xml.XPath;
using torbera.exceptions;
using torbera.gui;
using torbera.logging;

using xslfo.fo;

using xslfo.formatter;
using xslfo.util;
using xslfo.fo.extensions;

internal abstract class BaseHandler {
    protected BaseHandler() {}
}
