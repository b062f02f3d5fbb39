/// <summary>
/// Base for PDF font dictionaries: it adds /Type /Font on construction and keeps the logical font.
/// That font supplies the resource name, returned with a leading slash. By default the font renders
/// as a single object entry for itself.
/// </summary>
internal abstract class PdfFontBase : PdfDictionary2, System.ICloneable, IRenderable {
    private IFont logicalFont;
    public abstract string getBaseFont();
    public PdfFontBase(IFont logical) {
        logicalFont = logical;
        addEntry(PdfNames.Type, (PdfValue)PdfNames.Font);
    }
    public IFont GetLogicalFont() {
        return logicalFont;
    }
    public string getUniqueName() {
        return "/" + logicalFont.getUniqueName();
    }
    public virtual VisitableList render(PdfWriter rc) {
        VisitableList objects = new VisitableList();
        objects.Add(new PdfObjectEntry(rc, (PdfIndirectObject)this));
        return objects;
    }
    public override object Clone() {
        return (PdfFontBase)base.Clone();
    }
}
