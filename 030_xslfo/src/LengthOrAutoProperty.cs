using System;
using xslfo.properties;
/// <summary>
/// Here absolute lengths are tried before "auto", and percentages or expressions are not accepted
/// at all.
/// </summary>
internal abstract class LengthOrAutoProperty : Property {
    public LengthOrAutoProperty(PdfWriter rc) : base(rc) { }
    protected virtual Boolean allowAuto() {
        return false;
    }
    public override void setSpecified(PdfWriter rc, String s) {
        if (LengthProperty.TrySetAbsoluteLength(this, s)) { // length
            return;
        }
        if (allowAuto() && s.Equals("auto")) {
            base.setSpecified(rc, s);
            return;
        }
        //special case where length is assumed not to be an exception, mostly emanating from xml, usually a mistake, log and then do the greatest good for the greatest number
        warnBadAttribute(s, "0cm");
        @set(PropertyKind.Centimeter, "0");
    }
}
internal abstract class AutoRelativeLengthProperty: AutoLengthProperty {
    public AutoRelativeLengthProperty(PdfWriter rc) : base(rc) { }
}
