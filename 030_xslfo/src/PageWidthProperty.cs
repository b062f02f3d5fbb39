/*
 * Replaces "auto" with the user agent's page width when a writer is given, then parses it as a
 * length.
 */
using System;
using xslfo.properties;
internal abstract class PageWidthProperty : LengthOrAutoProperty {
    public PageWidthProperty(PdfWriter rc) : base(rc) { }
    public override void setSpecified(PdfWriter rc, String s) {
        if ("auto".Equals(s) && rc != null) {
            s = rc.GetUserAgent().PageWidth;
        }
        base.setSpecified(rc, s);
    }
}
