/*
 * Boolean-kind property that turns the keyword "no-limit" into the string "200000" before storing
 * it; any other value is stored as given.
 */
using System;
using xslfo.properties;
internal abstract class NoLimitProperty : FlagProperty {
    public Boolean Unlimited = false;
    public NoLimitProperty(PdfWriter rc) : base(rc) { }
    public Boolean IsUnlimited() {
        return Unlimited;
    }

    public override void setSpecified(PdfWriter rc, String s) {
        if ("no-limit".Equals(s)) { //Not standard but used in FO conversions
            base.setSpecified(rc, "200000");
        } else {
            base.setSpecified(rc, s);
        }
    }
}
