/*
 * Holds one laid-out character with its font, width, scale, decoration, owning run and the integer
 * indent and spacing amounts around it. The width helpers add those amounts, ResetSpacing clears
 * all of them but indent, and IsEquivalentTo checks whether two slots share rendering attributes
 * whatever character they hold.
 */
using xl = torbera.logging;
using xralms = torbera.rm.sequences;
using xc = xslfo.collections;
using xe = torbera.exceptions;

internal partial class CharSlot
{
    public char character;
    public int indent, borderWidth;
    public int paddingWidth, marginWidth, spacingWidth;
    public IFont font;
    public float width;
    public ColorValue decoration;
    public TextRun owner;
    public float scale = 1.0f;
    public CharSlot()
    {
    }
    /// <summary>
    /// Copies every field, bidiClass included. Font, decoration and owner end up shared with the source.
    /// </summary>
    public CharSlot(CharSlot that)
    {
        scale = 1.0f;
        this.character = that.character;
        this.indent = that.indent;
        this.borderWidth = that.borderWidth;
        this.paddingWidth = that.paddingWidth;
        this.marginWidth = that.marginWidth;
        this.spacingWidth = that.spacingWidth;
        this.bidiClass = that.bidiClass;
        this.fontSize = that.fontSize;
        this.font = that.font;
        this.width = that.width;
        this.decoration = that.decoration;
        this.scale = that.scale;
        this.owner = that.owner;
    }
    /// <summary>
    /// Equivalent means equal width and scale (exact float comparison), fonts equal under != rather
    /// than Equals, and decorations both null or Equals each other; character, indent, spacing
    /// widths, fontSize and owner are ignored, and a null argument gives false.
    /// </summary>
    public bool IsEquivalentTo(CharSlot other)
    {
        if (other == null)
        {
            return false;
        }
        if (this.width != other.width)
            return false;
        if (this.scale != other.scale)
            return false;
        if (this.font != other.font)
            return false;
        if (this.decoration == null && other.decoration != null)
            return false;
        if (other.decoration == null && this.decoration != null)
            return false;
        if (this.decoration != null || other.decoration != null)
        {
            if (!this.decoration.Equals((object)other.decoration))
                return false;
        }
        return true;
    }
    /// <summary>
    /// Example: indent 10, border 1, padding 2, margin 3 and spacing 4 give 20 here and 10 from
    /// GetWidthWithoutIndent.
    /// </summary>
    public int GetTotalWidth()
    {
        return indent + borderWidth + this.paddingWidth + this.marginWidth + this.spacingWidth;
    }
    public int GetWidthWithoutIndent()
    {
        return borderWidth + this.paddingWidth + this.marginWidth + this.spacingWidth;
    }
    /// <summary>
    /// Indent survives, so afterwards GetTotalWidth equals indent and GetWidthWithoutIndent returns
    /// 0.
    /// </summary>
    public void ResetSpacing()
    {
        borderWidth = 0;
        this.paddingWidth = 0;
        this.marginWidth = 0;
        this.spacingWidth = 0;
    }
    public bool IsSpace()
    {
        return character == ' ';
    }
    /// <summary>
    /// Only U+0020 and U+00A0 count; tabs and other Unicode spaces return false.
    /// </summary>
    public bool IsSpaceOrNonBreaking()
    {
        return character == ' ' || character == '\u00a0';
    }
}
