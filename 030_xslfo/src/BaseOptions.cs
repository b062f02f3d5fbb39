/*
 * Declares an abstract internal base class offering only a protected constructor.
 */
using xslfo.collections;
using torbera.gui;


using xslfo.formatter;

internal abstract class BaseOptions {
    protected BaseOptions() {}
}
