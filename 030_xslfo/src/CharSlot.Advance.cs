/// <summary>
/// One character of a text run as laid out. Its advance is the glyph's width, scaled for
/// condensed or expanded text, plus the kerning (indent), border, padding, justification (margin)
/// and letter spacing added to it. For bidirectional reordering it also keeps its Unicode
/// bidirectional class and the font size of its run.
/// </summary>
internal partial class CharSlot
{
    public BidiClass bidiClass;
    public float fontSize;

    public int GetAdvance()
    {
        return (int)(width * scale) + GetTotalWidth();
    }

    /// <summary>
    /// The width this slot takes beyond the glyph's own advance (kerning, border, padding,
    /// justification and letter spacing), in millipoints. A PDF viewer advances by the glyph's
    /// width itself, so this is the offset WordArea writes before the glyph in a TJ array.
    /// </summary>
    public int GetWidth()
    {
        return GetTotalWidth();
    }

    public bool IsDecorated()
    {
        return decoration != null;
    }
}
