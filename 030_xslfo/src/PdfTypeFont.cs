/// <summary>
/// Base for TrueType-style font dictionaries: it sets /Subtype /TrueType and keeps its own
/// FontDescriptor. GetLogicalFont returns that descriptor and hides the base method of the same
/// name. The base font name is stored both as a /BaseFont entry and in a field. Clone gives the
/// copy its own clone of the descriptor and points the copy's /FontDescriptor entry at it.
/// </summary>
internal abstract class PdfTypeFont : PdfSimpleFont, System.ICloneable {
    private string baseFontName;
    public FontDescriptor GetLogicalFont() {
        return descriptor;
    }
    private FontDescriptor descriptor = new FontDescriptor();
    protected PdfTypeFont(FontMetrics logical) : base(logical) {
        addEntry(PdfNames.Subtype, (PdfValue)PdfNames.TrueType);
    }
    public virtual void setBaseFont(string s) {
        addEntry(PdfNames.BaseFont, (PdfValue)new PdfName(s));
        baseFontName = s;
    }
    public override string getBaseFont() {
        return baseFontName;
    }
    public void SetEncoding(PdfName encoding) {
        addEntry(PdfNames.Encoding, (PdfValue)encoding);
    }
    public override object Clone() {
        try {
            PdfTypeFont copy = (PdfTypeFont)base.Clone();
            copy.descriptor = (FontDescriptor)descriptor.Clone();
            copy.addEntry(PdfNames.FontDescriptor, new PdfIndirectRef(copy.descriptor));
            return copy;
        } catch (System.Exception e) {
            throw new torbera.exceptions.TORBERAException(e);
        }
    }
}
