/*
 * Maps position keywords to percentages before length parsing: left, center and right, or top,
 * center and bottom, become 0%, 50% and 100%. Each class fills one static map, shared by all of
 * its instances, in its static constructor. Other values parse as ordinary lengths. Resolving the
 * resulting percentage needs a getPercentageOf override, because the base Property version throws
 * TORBERAException.
 */
using torbera.exceptions;
using torbera.logging;
using xslfo.collections;
using xslfo.properties;

internal abstract class HorizontalPositionProperty : MappedLengthProperty {
    /// <summary>
    /// "center" appears in both maps, so the same keyword resolves per axis.
    /// </summary>
    private static GenericMap keywords;
    public HorizontalPositionProperty(PdfWriter rc) : base(rc) { }
    public HorizontalPositionProperty(PdfWriter rc, ReferenceTarget refers) : base(rc) {
        setRefersTo(refers);
    }
    static HorizontalPositionProperty() {
        keywords = new GenericMap();
        keywords["left"] = "0%";
        keywords["center"] = "50%";
        keywords["right"] = "100%";
    }
    protected override GenericMap getMap() {
        return keywords;
    }
}

internal abstract class VerticalPositionProperty : MappedLengthProperty {
    private static GenericMap keywords;
    public VerticalPositionProperty(PdfWriter rc) : base(rc) { }
    public VerticalPositionProperty(PdfWriter rc, ReferenceTarget refers) : base(rc) {
        setRefersTo(refers);
    }
    static VerticalPositionProperty() {
        keywords = new GenericMap();
        keywords["top"] = "0%";
        keywords["center"] = "50%";
        keywords["bottom"] = "100%";
    }
    protected override GenericMap getMap() {
        return keywords;
    }
}
