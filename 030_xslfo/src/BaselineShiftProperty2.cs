/*
 * Turns the baseline-shift keywords into a length plus a remembered level: "baseline" becomes 0pt,
 * "sub" and "super" take their lengths from the user agent, and any other value is parsed as an
 * ordinary relative length, leaving the level unchanged.
 */
using System;
using xslfo;
using xslfo.properties;

internal abstract class BaselineShiftProperty2 : RelativeLengthProperty {
    private BaselineLevel shiftLevel;
    public BaselineShiftProperty2(PdfWriter rc) : base(rc, ReferenceTarget.Baseline) { }
    public override void setSpecified(PdfWriter rc, String s) {
        if ("baseline".Equals(s)) {
            shiftLevel = BaselineLevel.Baseline;
            base.setSpecified(rc, "0pt");
        } else if ("sub".Equals(s)) {
            shiftLevel = BaselineLevel.Sub;
            // With a null writer the level is still recorded but no length is stored, so the
            // earlier specified value stays.
            if (rc != null) base.setSpecified(rc, rc.GetUserAgent().BaselineShiftSub);
        } else if ("super".Equals(s)) {
            shiftLevel = BaselineLevel.Super;
            if (rc != null) base.setSpecified(rc, rc.GetUserAgent().BaselineShiftSuper);
        } else {
            base.setSpecified(rc, s);
        }
    }
    public BaselineLevel GetShiftLevel() {
        return shiftLevel;
    }
}
