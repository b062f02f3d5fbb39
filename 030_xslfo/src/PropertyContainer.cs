/*
 * Holds a protected, initially empty GenericMap of properties for each instance.
 */
using xslfo.collections;

internal class PropertyContainer {
    protected GenericMap properties = new GenericMap();
}
