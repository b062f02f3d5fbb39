/*
 * Base for properties whose value kind is Number from construction.
 */
using xslfo.properties;
internal abstract class NameProperty : Property {
    public NameProperty(PdfWriter rc) : base(rc) {
        _type = PropertyKind.Number;
    }
}
