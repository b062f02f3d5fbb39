/// <summary>
/// Base for PDF form objects. writeAsPDF emits the object's dictionary with Length, Subtype Form, a
/// fixed bounding box and a Resources dictionary, followed by its content stream. Font and ProcSet
/// entries are added to the resources only when not already present, and subclasses decide through
/// usesFonts whether fonts are gathered at all. ApplyResources lets an attached parent group write
/// into the same dictionary before it is attached. freeSpace sets the resources to null, so
/// writeAsPDF has to run before it.
/// </summary>
internal abstract class PdfContentObject : ImageBase {
    protected EntryGroupBuilder parentGroup;
    protected string label;
    protected float scale;
    private NamedDictionary resources = new NamedDictionary();
    public PdfContentObject(int number) : base(number) {
    }
    public void SetParentGroup(EntryGroupBuilder a) {
        parentGroup = a;
    }
    public NamedDictionary GetResources() {
        return resources;
    }
    public void SetLabel(string a) {
        label = a;
    }
    public void SetScale(float a) {
        scale = a;
    }
    public void ApplyResources(PdfWriter a, NamedDictionary b) {
        if (parentGroup != null) {
            parentGroup.WriteTo(b);
        }
    }
    public override void writeAsPDF(PdfWriter rc) {
        // A missing or zero-length content stream is replaced by an empty text object, so a stream
        // is always written and Length is never 0.
        if ((object)contentStream == null || ((System.IO.Stream)contentStream).Length == 0L) {
            contentStream = new System.IO.MemoryStream();
            PdfStreamWriter.WriteString((System.IO.Stream)contentStream, "BT () ET");
        }
        rc.WriteObjectStart(getNumber());
        addEntry(PdfNames.Length, (PdfValue)new PdfInteger(((System.IO.Stream)contentStream).Length));
        addEntry(PdfNames.Subtype, (PdfValue)PdfNames.Form);
        // The box runs from -20000 to 20000 on both axes, so content drawn anywhere in that range
        // falls inside the form's bounding box.
        PdfObjectList a = new PdfObjectList();
        a.AddItem(new PdfInteger(-20000));
        a.AddItem(new PdfInteger(-20000));
        a.AddItem(new PdfInteger(20000));
        a.AddItem(new PdfInteger(20000));
        addEntry(PdfNames.BoundingBox, (PdfValue)a);
        FontResourceMap b;
        if (usesFonts()) {
            b = new FontResourceMap();
            b.ApplyFontToItem(rc, this);
            // The font list is set only when the map found fonts, and never overwrites a Font
            // entry that is already present; resolved fonts are applied either way.
            if (!b.IsEmpty()) {
                if (!resources.HasKey(PdfNames.Font)) {
                    resources.SetEntry(PdfNames.Font, (PdfValue)b.BuildFontList(rc));
                }
                b.ApplyResolvedFonts(rc);
            }
        }
        PdfStandardList c;
        if (!resources.HasKey(PdfNames.ProcSet)) {
            c = resources.GetNames();
            c.AddItem(PdfNames.ImageBitmap);
            c.AddItem(PdfNames.ImageColor);
            c.AddItem(PdfNames.ImageIndexed);
            // Never empty right after the three adds, so ProcSet is always set when it was
            // missing.
            if (!c.IsEmpty()) {
                resources.SetEntry(PdfNames.ProcSet, (PdfValue)c);
            }
        }
        this.ApplyResources(rc, resources);
        // Resources are attached only when the dictionary has no Resources entry yet and the
        // resources hold at least one entry.
        if (!((PdfDictionary2)this).ContainsKey(PdfNames.Resources) && !((PdfDictionary)resources).IsEmpty()) {
            addEntry(PdfNames.Resources, (PdfValue)resources);
        }
        byte[] d = this.EncodeContent(this, contentStream);
        rc.WriteSeparator();
        this.writeEntries(rc);
        rc.WriteAltSeparator();
        if ((object)contentStream != null) {
            rc.WriteStreamKeyword();
            rc.WriteEncryptedBytes(this, d);
            rc.WriteEndStreamKeyword();
        }
        rc.WriteEndObject();
    }
    public virtual VisitableList getPatternPDFObjects() {
        return null;
    }
    public virtual VisitableList getShadingPDFObjects() {
        return null;
    }
    public override void freeSpace() {
        if (resources != null) {
            resources = null;
        }
        base.freeSpace();
    }
}
