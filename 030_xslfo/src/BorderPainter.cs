/*
 * Paints a block's border by adding graphics-state areas to a layout block. Configure must run
 * first: it stores the block, its border set, the cell borders, the layout target and the parent
 * in shared state that the painting methods read. The public PaintBorders returns at once when
 * suppressed; otherwise it calls the longer overload with 0 and two true flags. PaintRing adds one
 * stroke-coloured area holding the outer and inner rectangles and a clip end marker, and
 * PaintSides paints only the sides whose offsets are positive.
 */
using xslfo;
using xslfo.utils;

/// <summary>
/// Paints the borders of a block.
/// </summary>
internal partial class BorderPainter : BackgroundPainterBase
{
	public BorderPainter(PdfWriter rc)
	{
		RenderContextBase = rc;
	}

	public void Configure(FormattingObject block, FormattingObject parent, CellBorders borders, LayoutBlock layout)
	{
		CurrentBlock = block;
		// The border set is read only when a block is given; with null, BlockTraits keeps whatever
		// value it had before.
		if (CurrentBlock != null)
		{
			BlockTraits = CurrentBlock.getBorderSet();
		}
		LayoutInfo = borders;
		StyleContext = layout;
		ParentBlock = parent;
	}

	private GraphicsStateArea CreateGraphicsArea(int kind)
	{
		GraphicsStateArea area = new GraphicsStateArea(RenderContextBase, kind);
		StyleContext.Add(area);
		return area;
	}

	public void PaintBorders(PdfWriter writer, FormattingObject block, bool suppressed)
	{
		if (suppressed)
		{
			return;
		}
		PaintBorders(writer, block, suppressed, 0, true, true);
	}

	private void PaintRing(Corners corners, int kind, ColorValue color)
	{
		// Heights are top minus bottom, so top lies above bottom in these coordinates.
		CreateGraphicsArea(kind)
			.SetStrokeColor(color)
			.AddRectangle(corners.outer.left, corners.outer.top, corners.outer.right - corners.outer.left, corners.outer.top - corners.outer.bottom)
			.AddRectangle(corners.inner.left, corners.inner.top, corners.inner.right - corners.inner.left, corners.inner.top - corners.inner.bottom)
			.AddClipEndMarker();
	}

	private void PaintSides(PdfWriter writer, Corners corners, int mode,
		BorderStyle topStyle, BorderStyle bottomStyle, BorderStyle rightStyle, BorderStyle leftStyle,
		ColorValue topColor, ColorValue bottomColor, ColorValue rightColor, ColorValue leftColor)
	{
		DocumentUserAgent agent = writer.GetUserAgent();
		if (TopOffset > 0)
		{
			PaintTopSide(writer, corners, mode, topStyle, bottomStyle, rightStyle, leftStyle, topColor, bottomColor, rightColor, leftColor, agent);
		}
		if (BottomOffset > 0)
		{
			PaintBottomSide(writer, corners, mode, topStyle, bottomStyle, rightStyle, leftStyle, topColor, bottomColor, rightColor, leftColor, agent);
		}
		if (RightOffset > 0)
		{
			PaintRightSide(writer, corners, mode, topStyle, bottomStyle, rightStyle, leftStyle, topColor, bottomColor, rightColor, leftColor, agent);
		}
		if (LeftOffset > 0)
		{
			PaintLeftSide(writer, corners, mode, topStyle, bottomStyle, rightStyle, leftStyle, topColor, bottomColor, rightColor, leftColor, agent);
		}
	}
}	// class //
