/*
 * Relative length whose constructor sets no percentage reference target.
 */
using xslfo.properties;
internal abstract class RefersLengthProperty : RelativeLengthProperty {
    public RefersLengthProperty(PdfWriter rc) : base(rc) { }
}
