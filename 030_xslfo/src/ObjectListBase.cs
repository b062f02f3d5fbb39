/*
 * Gives subclasses three protected lists, each created empty for every new instance.
 */
using torbera.logging;

using xslfo.collections;

internal class ObjectListBase {
    protected VisitableList Items = new VisitableList();
    protected VisitableList Secondary = new VisitableList();
    protected VisitableList Tertiary = new VisitableList();
}
