/// <summary>
/// Form object that starts with number 0 and collects child objects and font resources.
/// getRenderedObjects assigns object numbers on first render to itself and to any child
/// PdfIndirectObject still numbered 0. It returns the children's rendered objects followed by an
/// entry for itself. getFonts copies the entries of the map given to SetFontResources into the
/// caller's map. usesFonts returns false, so the base writeAsPDF never builds its own font list.
/// </summary>
internal class PdfPageObject3 : PdfContentObject, IFontCollector, IFileBacked {
    private bool writtenToFile;
    private VisitableList children;
    private FontResourceMap fontResources;
    private int streamIndex = 1;
    private int revision = 1;
    public PdfPageObject3() : base(0) {
    }
    protected override bool usesFonts() {
        return false;
    }
    public int GetStreamIndex() {
        return streamIndex;
    }
    public int GetRevision() {
        return revision;
    }
    public void AddChild(object a) {
        if ((object)children == null) {
            children = new VisitableList();
        }
        children.Add(a);
    }
    public override VisitableList getRenderedObjects(PdfWriter rc) {
        VisitableList a = new VisitableList();
        if (getNumber() == 0) {
            setNumber(rc.GetRenderOptions().Next());
        }
        if ((object)children != null) {
            PdfIndirectObject c;
            // Children that are not PdfIndirectObject are kept in the list but contribute nothing
            // here.
            foreach (object b in children) {
                if (b is PdfIndirectObject) {
                    c = (PdfIndirectObject)b;
                    if (c.getNumber() == 0) {
                        c.setNumber(rc.GetRenderOptions().Next());
                    }
                    a.AddRange(c.getRenderedObjects(rc));
                }
            }
        }
        a.Add(new PdfObjectEntry(rc, this));
        return a;
    }
    public void SetFontResources(FontResourceMap a) {
        fontResources = a;
    }
    public void getFonts(PdfWriter rc, xslfo.collections.GenericMap putHere) {
        if (fontResources == null) {
            return;
        }
        xslfo.collections.GenericMap a = fontResources.GetEntries();
        System.Collections.DictionaryEntry b;
        object c, d;
        System.Collections.IDictionaryEnumerator e = a.GetEnumerator();
        while (e.MoveNext()) {
            b = (System.Collections.DictionaryEntry)e.Current;
            c = b.Key;
            d = b.Value;
            // Uses Add, so the caller's map must accept every key copied from this map.
            putHere.Add(c, d);
        }
    }
    public bool hasBeenWrittenToFile() {
        return writtenToFile;
    }
    public void setWrittenToFile(bool b) {
        writtenToFile = b;
    }
    public override void freeSpace() {
        // After this, getFonts returns without adding anything.
        fontResources = null;
        parentGroup = null;
        base.freeSpace();
    }
}
