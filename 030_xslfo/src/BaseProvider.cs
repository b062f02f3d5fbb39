/*
 * Declares an abstract internal base class holding only a protected constructor.
 */
using torbera.logging;
using xslfo.collections;
using xslfo.fo;
using xslfo.formatter;

internal abstract class BaseProvider {
    protected BaseProvider() {}
}
