/// <summary>
/// One 'kern' subtable. Format 0 holds pairs as triples in Pairs: left glyph, right glyph and the
/// adjustment in font units.
/// </summary>
internal class KernSubtable
{
    public int Version;
    public int Length;
    public int Coverage;
    public int PairCount;
    public int[] Pairs = new int[0];

    /// <summary>
    /// The format is the high byte of the coverage field.
    /// </summary>
    public int GetFormat()
    {
        return (Coverage >> 8) & 0xFF;
    }

    public void AllocatePairs(int count)
    {
        Pairs = new int[count * 3];
    }
}
