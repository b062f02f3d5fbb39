/// <summary>
/// One glyph kept in a font subset: the character it shows, its index in the subset (which is its
/// CID), its index in the original font and its width in thousandths of an em.
/// </summary>
internal class GlyphEntry
{
    public int CharCode;
    public int GlyphIndex;
    public int Override;
    public int Width;
}
