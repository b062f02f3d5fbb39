/// <summary>
/// An abstract font base over font metrics that adds nothing beyond PdfFontBase, including how it
/// clones.
/// </summary>
internal abstract class PdfSimpleFont : PdfFontBase, System.ICloneable {
    public PdfSimpleFont(FontMetrics logical) : base(logical) {
    }
    public override object Clone() {
        return base.Clone();
    }
}
