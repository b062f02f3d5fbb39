using System.Collections;

/// <summary>
/// The glyphs of an embedded font subset. Each kept glyph gets the next subset index, in the order
/// glyphs are first used; the subset font is written in that order, so a subset index is also the
/// glyph's CID.
/// </summary>
internal class GlyphMap
{
    public const int NotFound = -1;
    private SortedList byIndex = new SortedList();
    private Hashtable byCharCode = new Hashtable();
    private Hashtable byOriginal = new Hashtable();

    public int NextIndex()
    {
        return byIndex.Count;
    }

    public int GetCount()
    {
        return byIndex.Count;
    }

    public void Add(GlyphEntry entry)
    {
        byIndex[entry.GlyphIndex] = entry;
        byCharCode[entry.CharCode] = entry;
        if (!byOriginal.ContainsKey(entry.Override))
        {
            byOriginal[entry.Override] = entry.GlyphIndex;
        }
    }

    /// <summary>
    /// Keeps glyph originalGlyph of the font for character charCode (0 for none).
    /// </summary>
    public void AddMapping(int originalGlyph, int charCode)
    {
        GlyphEntry entry = new GlyphEntry();
        entry.CharCode = charCode;
        entry.Override = originalGlyph;
        entry.GlyphIndex = NextIndex();
        byIndex[entry.GlyphIndex] = entry;
        if (!byOriginal.ContainsKey(originalGlyph))
        {
            byOriginal[originalGlyph] = entry.GlyphIndex;
        }
    }

    /// <summary>
    /// The subset index of the glyph for charCode, or NotFound.
    /// </summary>
    public int FindGlyph(int charCode)
    {
        GlyphEntry entry = (GlyphEntry)byCharCode[charCode];
        return entry == null ? NotFound : entry.GlyphIndex;
    }

    public GlyphEntry GetEntry(int index)
    {
        return (GlyphEntry)byIndex[index];
    }

    public bool ContainsGlyph(int originalGlyph)
    {
        return byOriginal.ContainsKey(originalGlyph);
    }

    /// <summary>
    /// The subset index of glyph originalGlyph of the font, or NotFound.
    /// </summary>
    public int GetNewIndex(int originalGlyph)
    {
        object index = byOriginal[originalGlyph];
        return index == null ? NotFound : (int)index;
    }

    public int GetOriginalGlyph(int index)
    {
        GlyphEntry entry = GetEntry(index);
        return entry == null ? 0 : entry.Override;
    }

    /// <summary>
    /// The subset indexes in order.
    /// </summary>
    public IEnumerator GetIndexes()
    {
        return new ArrayList(byIndex.Keys).GetEnumerator();
    }

    /// <summary>
    /// The subset indexes of the glyphs that stand for a character.
    /// </summary>
    public IEnumerator GetKeys()
    {
        ArrayList keys = new ArrayList();
        foreach (DictionaryEntry item in byIndex)
        {
            if (((GlyphEntry)item.Value).CharCode > 0)
            {
                keys.Add(item.Key);
            }
        }
        return keys.GetEnumerator();
    }
}
