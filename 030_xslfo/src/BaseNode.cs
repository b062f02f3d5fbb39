/*
 * Declares an abstract internal base class with just a protected empty constructor.
 */
using xslfo.collections;
using torbera;
using torbera.gui;
using torbera.logging;
using torbera.exceptions;
using xslfo.fo;



using xslfo.util;

internal abstract class BaseNode {
    protected BaseNode() {}
}
