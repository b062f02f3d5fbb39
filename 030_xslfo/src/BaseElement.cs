/*
 * Declares an abstract internal base class whose only member is an empty protected constructor.
 */
using xslfo.fo;
using torbera;
using torbera.gui;
using torbera.font;
using torbera.io;
using torbera.logging;
using torbera.exceptions;
using xslfo.util;
using xslfo.collections;

internal abstract class BaseElement {
    protected BaseElement() {}
}
