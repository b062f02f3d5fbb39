/// <summary>
/// Shared state for background painting: the block being painted, its layout and style context, the
/// writer, and edge offsets that bound the painted box.
/// </summary>
internal abstract class BackgroundPainterBase {
	protected FormattingObject CurrentBlock;
	protected CellBorders LayoutInfo;
	protected FormattingObject ParentBlock;
	protected IntPoint PrimaryPropertySet = new IntPoint();
	protected IntPoint SecondaryPropertySet = new IntPoint();
	protected LayoutBlock StyleContext;
	protected PdfWriter RenderContextBase;
	protected ConditionalBorder BlockTraits;
	protected int StartOffset;
	protected int TopOffset;
	protected int BottomOffset;
	protected int LeftOffset;
	protected int RightOffset;
}
