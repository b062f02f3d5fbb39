/*
 * Composite PDF font with Identity-H encoding that delegates glyph mapping and embedding to a
 * CidFontType2 descendant and carries a ToUnicode CMap writer. SetSubsetInfo supplies the TrueType
 * reader that subset later passes to the descendant for embedding. render completes the font
 * dictionary and returns the objects to write.
 */
using torbera.exceptions;
using System;

internal class PdfFont : PdfSimpleFont, IPdfWritable, ICloneable, IFontSubset
{
    private CidSystemInfo cidSystemInfo;

    private ToUnicodeWriter toUnicode;

    /// <summary>
    /// Descendant font that owns the glyph mapping, the base font name and the font program.
    /// </summary>
    private CidFontType2 descendantFont;

    private TtfFontReader fontReader;

    public CidFontType2 GetLogicalFont()
    {
        return descendantFont;
    }

    public PdfFont(CachedFontRecord based)
        : base(based)
    {
        // Supplement 0 is set on the system info, which render later hands to the descendant and
        // the CMap.
        descendantFont = new CidFontType2(based.GetDefinition());
        cidSystemInfo = new CidSystemInfo();
        cidSystemInfo.Supplement = 0;
        toUnicode = new ToUnicodeWriter();
        addEntry(PdfNames.Type, PdfNames.Font);
        addEntry(PdfNames.Subtype, PdfNames.Type0);
        addEntry(PdfNames.Encoding, PdfNames.IdentityH);
    }

    public void SetSubsetInfo(TtfFontReader subsetter)
    {
        fontReader = subsetter;
        descendantFont.SetFontProgram(subsetter);
    }

    /// <summary>
    /// Steps run in order: name and base font entries are added, object numbers are assigned to
    /// this font and the CMap, and the CMap is written from the descendant's glyph map. The
    /// returned list holds the CMap, then the descendant's objects, then this font last.
    /// </summary>
    public override VisitableList render(PdfWriter rc)
    {
        VisitableList pdfCode = new VisitableList();
        addEntry(PdfNames.Name, new PdfName(getUniqueName()));
        addEntry(PdfNames.BaseFont, new PdfName(descendantFont.getBaseFont()));
        descendantFont.SetCidSystemInfo(cidSystemInfo);
        this.SetNumberFromReference(rc.GetRenderOptions());
        toUnicode.SetNumberFromReference(rc.GetRenderOptions());
        toUnicode.WriteCMap(descendantFont.GetGlyphMap(), cidSystemInfo);
        addEntry(PdfNames.ToUnicode, new PdfIndirectRef(toUnicode));
        PdfObjectList fontList = new PdfObjectList();
        fontList.AddItem(new PdfIndirectRef(descendantFont));
        addEntry(PdfNames.DescendantFonts, fontList);
        pdfCode.Add(new PdfObjectEntry(rc, toUnicode));
        AreaListUtil.addAll(pdfCode, descendantFont.render(rc));
        pdfCode.Add(new PdfObjectEntry(rc, this));
        return pdfCode;
    }

    public override string getBaseFont()
    {
        return descendantFont.getBaseFont();
    }

    /// <summary>
    /// Maps a character code to the descendant's glyph index.
    /// </summary>
    public int translate(int charCode)
    {
        return descendantFont.GetGlyphIndex(charCode);
    }

    /// <summary>
    /// Passes page together with the reader given to SetSubsetInfo.
    /// </summary>
    public void subset(SequenceCounter page)
    {
        descendantFont.Embed(page, fontReader);
    }

    public TtfFontReader GetSubsetInfo()
    {
        return fontReader;
    }

    public override object Clone()
    {
        try
        {
            // The nested objects are cloned too, so the clone does not share glyph maps or CMaps
            // with the original. Any failure is wrapped in TORBERAException.
            PdfFont result = (PdfFont)base.Clone();
            if (toUnicode != null)
            {
                result.toUnicode = (ToUnicodeWriter)toUnicode.Clone();
            }

            if (descendantFont != null)
            {
                result.descendantFont = (CidFontType2)descendantFont.Clone();
            }

            if (fontReader != null)
            {
                result.fontReader = (TtfFontReader)fontReader.Clone();
            }

            return result;
        }
        catch (Exception ex)
        {
            throw new TORBERAException(ex);
        }
    }
}
