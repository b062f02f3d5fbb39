/*
 * Base for properties whose value kind is Real from construction.
 */
using xslfo.properties;
internal abstract class NumberProperty : Property {
    public NumberProperty(PdfWriter rc) : base(rc) {
        this._type = PropertyKind.Real;
    }
}
