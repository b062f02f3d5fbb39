/*
 * Base for properties whose value kind is Number from construction.
 */
using xslfo.properties;
internal abstract class IdentifierProperty : Property {
    public IdentifierProperty(PdfWriter rc) : base(rc) {
        _type = PropertyKind.Number;
    }
}
