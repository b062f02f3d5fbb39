/*
 * A mutable bag of layout values: owner and next blocks, indents, edges, sizes, min/max limits,
 * padding and an absolute flag. Context is readonly and fixed by the constructor, while every
 * other field is public and can be written at any time. The two constructors differ only in the
 * footnote region: the one-argument form leaves Region null.
 */
using torbera.logging;
using xslfo.properties;

partial class LayoutState {

    public readonly PdfWriter Context;
    public FormattingObject OwnerBlock;
    public int PendingCount;
    public int Offset;
    public FormattingObject NextBlock;
    public BlockBox CurrentInline;
    public int LeftIndent;
    public int RightIndent;
    public xslfo.properties.Property SpaceProperty;
    public int Top;
    public int Bottom;
    public int Start;
    public int End;
    public int Width;
    public int Height;
    public int MinWidth;
    public int MaxWidth;
    public int MinHeight;
    public int MaxHeight;
    public int Padding;
    public FootnoteRegion Region;
    public bool IsAbsolute;

    public LayoutState(PdfWriter arc) {
        Context = arc;
        Region = null;
    }

    public LayoutState(PdfWriter arc, FootnoteRegion region) {
        Context = arc;
        Region = region;
    }

}
