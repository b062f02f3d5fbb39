/*
 * Lets a subclass supply a keyword map: a value found in it is replaced by its mapped text, and
 * anything else is passed through unchanged to LengthProperty parsing, e.g. "center" becomes "50%"
 * and then Percentage "50".
 */
using System;
using torbera.logging;
using xslfo.collections;
using xslfo.properties;

internal abstract class MappedLengthProperty : LengthProperty {
    protected abstract GenericMap getMap();
    public MappedLengthProperty(PdfWriter rc) : base(rc) { }
    public override void setSpecified(PdfWriter rc, String s) {
        GenericMap map = getMap();
        String mapped = map.getString(s);
        if (mapped != null) {
            base.setSpecified(rc, mapped);
        } else {
            base.setSpecified(rc, s);
        }
    }
}
