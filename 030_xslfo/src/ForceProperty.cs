/*
 * Base for Boolean properties where the keyword "force" sets the flag directly; other values are
 * stored as text through the base setter, which leaves the flag unchanged.
 */
using System;
using xslfo.properties;
internal abstract class ForceProperty : Property {
    public ForceProperty(PdfWriter rc) : base(rc) {
        _type = PropertyKind.Boolean;
    }
    public Boolean IsForced() {
        return _boolean;
    }
    public override void setSpecified(PdfWriter rc, String s) {
        if ("force".Equals(s)) {
            _boolean = true;
        } else {
            base.setSpecified(rc, s);
        }
    }
}
