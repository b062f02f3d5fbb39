/*
 * Reduces every font-weight to either "normal" or "bold" through a static table: 100 to 600 and
 * "lighter" become normal, while 700 to 900, "bold" and "bolder" become bold. Unlisted values that
 * contain "(" are passed on unchanged as expressions. Any other value only logs a warning and is
 * not stored. Percentages resolve against the parent's font size.
 */
using System;
using torbera.logging;
using xslfo.collections;
using xslfo.properties;
internal abstract class FontWeightProperty2 : Property {
    private static GenericMap weights;
    static FontWeightProperty2() {
        weights = new GenericMap();
        weights["100"] = "normal";
        weights["200"] = "normal";
        weights["300"] = "normal";
        weights["400"] = "normal";
        weights["500"] = "normal";
        weights["600"] = "normal";
        weights["700"] = "bold";
        weights["800"] = "bold";
        weights["900"] = "bold";
        weights["normal"] = "normal";
        weights["bold"] = "bold";
        weights["bolder"] = "bold";
        weights["lighter"] = "normal";
    }
    public FontWeightProperty2(PdfWriter rc) : base(rc) {}
    public override PercentageValue getPercentageOf(FormattingObject container) {
        return getPercentageOfFontSizeOfParent(container);
    }
    public override void setSpecified(PdfWriter rc, String s) {
        // Lookup is an exact string match, so "Bold" or " 700" are not found.
        String weight = weights.getString(s);
        if (weight == null) {
            //font-weight might be inferred or in a compound expression so no warnings if we think this is the case
            if (s.IndexOf("(") > -1) { 
                base.setSpecified(rc, s);
            } else {
                Logger.getLogger().warning("Cannot set font-weight to '" + s + "' using 'normal'");
            }
        } else {
            base.setSpecified(rc, weight);
        }
    }
}
