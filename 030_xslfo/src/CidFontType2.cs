/// <summary>
/// Builds a PDF CIDFontType2 font dictionary for a subset TrueType font. Characters are registered
/// through GetGlyphIndex, which gives each new character code the next glyph index and records its
/// width. The glyph map filled this way drives both BuildWidthArray and the subsetting in Embed.
/// render then adds the default width, the widths array and the descriptor reference, and returns
/// this font followed by the descriptor's objects.
/// </summary>
internal class CidFontType2 : PdfTypeFont, IPdfWritable, System.ICloneable {
    private EmbeddedFont embeddedFont;
    private GlyphMap glyphMap;
    private xslfo.collections.GenericMap widthOverrides;
    private TtfFontReader fontProgram;
    private NamedRecord[] ranges;
    private FontDefinition fontDefinition;
    /// <summary>
    /// Written as the default-width entry in render; it stays 500 until SetDefaultWidth changes it.
    /// </summary>
    private int defaultWidth = 500;
    private PdfFontDescriptorDict cidSystemInfo = new PdfFontDescriptorDict();
    public CidFontType2(FontDefinition based) : base(based) {
        fontDefinition = based;
        addEntry(PdfNames.Type, (PdfValue)PdfNames.Font);
        addEntry(PdfNames.Subtype, (PdfValue)PdfNames.CIDFontType2);
        addEntry(PdfNames.CIDToGIDMap, (PdfValue)PdfNames.Identity);
        addEntry(PdfNames.CIDSystemInfo, (PdfValue)cidSystemInfo);
        InitGlyphMap();
    }
    /// <summary>
    /// Starts a fresh map holding one mapping, index 0 to itself; Clone also calls this so that a
    /// copy starts over.
    /// </summary>
    private void InitGlyphMap() {
        glyphMap = new GlyphMap();
        for (int i = 0; i < 1; i++) {
            glyphMap.AddMapping(i, i);
        }
    }
    public void SetDefaultWidth(int width) {
        defaultWidth = width;
    }
    /// <summary>
    /// Produces [0 [w0 w1 …]], which gives widths for consecutive CIDs starting at 0, one for each
    /// glyph-map index in the order GetIndexes yields them.
    /// </summary>
    public PdfObjectList BuildWidthArray() {
        PdfObjectList widths = new PdfObjectList();
        widths.AddItem(new PdfInteger(0));
        PdfObjectList glyphWidths = new PdfObjectList();
        widths.AddItem(glyphWidths);
        System.Collections.IEnumerator indexes = glyphMap.GetIndexes();
        while (indexes.MoveNext()) {
            int index = IntConverter.ToInt(indexes.Current);
            GlyphEntry entry = glyphMap.GetEntry(index);
            glyphWidths.AddItem(new PdfInteger(entry.Width));
        }
        return widths;
    }
    /// <summary>
    /// This font and its descriptor are numbered before the /FontDescriptor indirect reference is
    /// created. The descriptor also gets MissingWidth 1000 and the base font name. The returned
    /// list holds this font's object first, followed by whatever the descriptor's numbering
    /// returns.
    /// </summary>
    public override VisitableList render(PdfWriter rc) {
        VisitableList objects = new VisitableList();
        FontDescriptor descriptor = base.GetLogicalFont();
        addEntry(PdfNames.DefaultWidth, (PdfValue)new PdfInteger(defaultWidth));
        base.SetNumberFromReference(rc.GetRenderOptions());
        descriptor.SetNumberFromReference(rc.GetRenderOptions());
        addEntry(PdfNames.WidthCodes, (PdfValue)BuildWidthArray());
        addEntry(PdfNames.FontDescriptor, new PdfIndirectRef(base.GetLogicalFont()));
        descriptor.addEntry(new PdfName("MissingWidth"), (PdfValue)new PdfInteger(1000));
        descriptor.SetFontName(new PdfName(getBaseFont()));
        objects.Add(new PdfObjectEntry(rc, (PdfIndirectObject)this));
        AreaListUtil.addAll(objects, descriptor.SetNumberFromWriter(rc));
        return objects;
    }
    public void SetRanges(NamedRecord[] records) {
        ranges = records;
    }
    public void SetWidthOverrides(xslfo.collections.GenericMap overrides) {
        widthOverrides = overrides;
    }
    /// <summary>
    /// Adds the prefix "SUBSET+" and drops hyphens, so "Arial-Bold" becomes "SUBSET+ArialBold";
    /// getBaseFont later returns this result.
    /// </summary>
    public override void setBaseFont(string fontName) {
        System.Text.StringBuilder name = new System.Text.StringBuilder("SUBSET+");
        name.Append(fontName);
        for (int i = 0; i < name.Length; i++) {
            if (name[i] == '-') {
                name.Remove(i, 1);
            }
        }
        base.setBaseFont(name.ToString());
    }
    /// <summary>
    /// A known character code returns its stored glyph index. Otherwise a new entry gets the next
    /// index, an override code when widthOverrides maps this code, and the font definition's width
    /// at size 1. Each code is therefore added only once.
    /// </summary>
    public int GetGlyphIndex(int charCode) {
        int existing = glyphMap.FindGlyph(charCode);
        if (existing != GlyphMap.NotFound) {
            return existing;
        }
        GlyphEntry entry = new GlyphEntry();
        entry.CharCode = charCode;
        entry.GlyphIndex = glyphMap.NextIndex();
        if (widthOverrides != null) {
            object mapped = widthOverrides[charCode];
            if (mapped != null) {
                int mappedCode = IntConverter.ToInt(mapped);
                entry.Override = mappedCode;
            }
        }
        entry.Width = fontDefinition.getWidthOf((char)entry.CharCode, 1f);
        glyphMap.Add(entry);
        return entry.GlyphIndex;
    }
    /// <summary>
    /// Subsets the reader's font to the glyph map as it stands at this call, compresses it and
    /// attaches it to the descriptor as its font file.
    /// </summary>
    public void Embed(SequenceCounter counter, TtfFontReader reader) {
        embeddedFont = new EmbeddedFont();
        embeddedFont.subsetFont(reader, glyphMap);
        embeddedFont.compress();
        base.GetLogicalFont().SetFontFile(embeddedFont);
    }
    public GlyphMap GetGlyphMap() {
        return glyphMap;
    }
    /// <summary>
    /// The registry always comes from the static CidSystemInfo.Registry rather than from info; the
    /// ordering and supplement come from info.
    /// </summary>
    public void SetCidSystemInfo(CidSystemInfo info) {
        cidSystemInfo.SetEntry(PdfNames.Registry, (PdfValue)new PdfString(this, CidSystemInfo.Registry));
        cidSystemInfo.SetEntry(PdfNames.Ordering, (PdfValue)new PdfString(this, info.GetOrdering()));
        cidSystemInfo.SetEntry(PdfNames.Supplement, (PdfValue)new PdfInteger(info.Supplement));
    }
    /// <summary>
    /// The copy gets a new seeded glyph map and a cloned font program. An existing embedded font is
    /// only reported on the console, and any exception is rethrown wrapped in TORBERAException.
    /// </summary>
    public override object Clone() {
        try {
            CidFontType2 copy = (CidFontType2)base.Clone();
            if (embeddedFont != null) {
                System.Console.WriteLine("Cloned CIDFontType2 when _embedded != null");
            }
            copy.InitGlyphMap();
            copy.fontProgram = (TtfFontReader)fontProgram.Clone();
            return copy;
        } catch (System.Exception e) {
            throw new torbera.exceptions.TORBERAException(e);
        }
    }
    public void SetFontProgram(TtfFontReader reader) {
        fontProgram = reader;
    }
}
