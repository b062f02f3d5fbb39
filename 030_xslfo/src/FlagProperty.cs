/*
 * Base for properties whose value kind is Boolean from construction.
 */
using System;
using xslfo.properties;
internal abstract class FlagProperty : Property {
    public FlagProperty(PdfWriter rc) : base(rc) {
        _type = PropertyKind.Boolean;
    }
}
