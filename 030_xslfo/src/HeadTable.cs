/// <summary>
/// What the TrueType 'maxp' table gives: the number of glyphs.
/// </summary>
internal class HeadTable
{
    public int GlyphCount;
}
