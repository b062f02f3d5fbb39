/*
 * Replaces "auto" with the user agent's page height when a writer is given, then parses it as a
 * length.
 */
using System;
using xslfo.properties;
internal abstract class PageHeightProperty : LengthOrAutoProperty {
    public PageHeightProperty(PdfWriter rc) : base(rc) { }
    public override void setSpecified(PdfWriter rc, String s) {
        if ("auto".Equals(s) && rc != null) {
            s = rc.GetUserAgent().PageHeight;
        }
        base.setSpecified(rc, s);
    }
}
