using xslfo.collections;

/// <summary>
/// The metrics of a TrueType font read from its file: the glyph for each character (from the
/// Unicode cmap), each glyph's advance width and the font's name. Widths are in thousandths of an
/// em, so a width times a font size in points gives millipoints.
/// </summary>
internal class FontDefinition : KerningFontBase
{
    private string baseFont;
    private string windowsName;
    private GenericMap unicodeMap;
    private GenericMap codeMap;
    private NamedRecord[] glyphs;
    private TtfFontReader reader;
    private CidSystemInfo cidSystemInfo = new CidSystemInfo();

    public void setBaseFont(string name)
    {
        baseFont = name;
    }

    public override string getBaseFont()
    {
        return baseFont;
    }

    /// <summary>
    /// unicodeMap maps a character code to its glyph index; codeMap maps a glyph index back to a
    /// character.
    /// </summary>
    public void SetCodeMaps(GenericMap unicodeMap, GenericMap codeMap)
    {
        this.unicodeMap = unicodeMap;
        this.codeMap = codeMap;
    }

    public GenericMap GetUnicodeMap()
    {
        return unicodeMap;
    }

    public void SetGlyphs(NamedRecord[] glyphs)
    {
        this.glyphs = glyphs;
    }

    public void SetReader(TtfFontReader reader)
    {
        this.reader = reader;
    }

    public CidSystemInfo GetCidSystemInfo()
    {
        return cidSystemInfo;
    }

    /// <summary>
    /// The glyph of a character missing from the cmap is glyph 0, the .notdef glyph.
    /// </summary>
    public int getGlyphIndex(char ch)
    {
        if (unicodeMap == null)
        {
            return 0;
        }
        object glyph = unicodeMap[(int)ch];
        return glyph == null ? 0 : IntConverter.ToInt(glyph);
    }

    public override int getWidthOf(char ch, float size)
    {
        if (glyphs == null || glyphs.Length == 0)
        {
            return 0;
        }
        int glyph = getGlyphIndex(ch);
        if (glyph < 0 || glyph >= glyphs.Length)
        {
            glyph = 0;
        }
        int units = glyphs[glyph].GetFirstIndex();
        int thousandths = reader != null ? reader.MapCharCode(units) : units;
        return (int)(thousandths * size);
    }

    public override bool isUnicode()
    {
        return true;
    }

    public override string getSourceFileName()
    {
        return baseFont;
    }

    public override void setWindowsName(string name)
    {
        windowsName = name;
    }

    public override string getWindowsName()
    {
        return windowsName;
    }
}
