/*
 * Base for properties whose value kind is Enumeration from construction.
 */
using xslfo.properties;
internal abstract class KeywordProperty : Property {
    public KeywordProperty(PdfWriter rc) : base(rc) {
        _type = PropertyKind.Enumeration;
    }
}
