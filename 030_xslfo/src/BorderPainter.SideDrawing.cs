using xslfo;
using xslfo.utils;

/// <summary>
/// Drawing of the four border sides. The border box is the block's rectangle: xPosition is its
/// left edge, yPosition its top (y grows upward), startOffset its width and blockSize its height.
/// Before and after are top and bottom; start and end are left and right, swapped in
/// right-to-left text. Each side is drawn as its own graphics area so a dash pattern set for one
/// side does not carry over to the next.
/// </summary>
internal partial class BorderPainter
{
	/// <summary>
	/// Paints the borders of the block. For a table cell spanning several columns the cell is
	/// painted one column at a time: column is the column being painted, first and last say
	/// whether it is the cell's first or last column, and only those get the start and end border.
	/// Other blocks are painted whole with column 0 and both flags set.
	/// </summary>
	public void PaintBorders(PdfWriter writer, FormattingObject block, bool suppressed, int column, bool first, bool last)
	{
		if (suppressed || block == null || LayoutInfo == null)
		{
			return;
		}
		CurrentBlock = block;
		int left = block.xPosition;
		int right = block.xPosition + block.startOffset;
		TableCell cell = block as TableCell;
		if (cell != null && !(first && last))
		{
			TableBlock table = cell.getSelfOrTable();
			int[] widths = table != null ? table.GetColumnWidths() : null;
			int firstColumn = cell.GetColumnIndex();
			if (widths != null && column >= firstColumn && column < widths.Length)
			{
				for (int c = firstColumn; c < column; c++)
				{
					left += widths[c];
				}
				if (!last)
				{
					right = left + widths[column];
				}
			}
		}
		int top = block.yPosition;
		int bottom = block.yPosition - block.blockSize;
		bool rtl = block.isRightToLeft;
		RowBorderState leftEdge = rtl ? LayoutInfo.EndEdge : LayoutInfo.StartEdge;
		RowBorderState rightEdge = rtl ? LayoutInfo.StartEdge : LayoutInfo.EndEdge;
		bool drawLeft = rtl ? last : first;
		bool drawRight = rtl ? first : last;
		TopOffset = Width(LayoutInfo.BeforeEdge);
		BottomOffset = Width(LayoutInfo.AfterEdge);
		LeftOffset = drawLeft ? Width(leftEdge) : 0;
		RightOffset = drawRight ? Width(rightEdge) : 0;
		if (TopOffset <= 0 && BottomOffset <= 0 && LeftOffset <= 0 && RightOffset <= 0)
		{
			return;
		}
		Corners corners = new Corners();
		corners.outer.left = left;
		corners.outer.right = right;
		corners.outer.top = top;
		corners.outer.bottom = bottom;
		corners.inner.left = left + LeftOffset;
		corners.inner.right = right - RightOffset;
		corners.inner.top = top - TopOffset;
		corners.inner.bottom = bottom + BottomOffset;
		int mode = block.getPageNumber() + 2;
		BorderStyle topStyle = LayoutInfo.BeforeEdge.Style;
		BorderStyle bottomStyle = LayoutInfo.AfterEdge.Style;
		BorderStyle rightStyle = rightEdge.Style;
		BorderStyle leftStyle = leftEdge.Style;
		ColorValue topColor = LayoutInfo.BeforeEdge.BorderColor;
		ColorValue bottomColor = LayoutInfo.AfterEdge.BorderColor;
		ColorValue rightColor = rightEdge.BorderColor;
		ColorValue leftColor = leftEdge.BorderColor;
		// Four solid sides of one colour are one ring, filled even-odd.
		if (TopOffset > 0 && BottomOffset > 0 && LeftOffset > 0 && RightOffset > 0
			&& topStyle == BorderStyle.Solid && bottomStyle == BorderStyle.Solid && rightStyle == BorderStyle.Solid && leftStyle == BorderStyle.Solid
			&& topColor != null && topColor.Equals(bottomColor) && topColor.Equals(rightColor) && topColor.Equals(leftColor))
		{
			PaintRing(corners, mode, topColor);
			return;
		}
		PaintSides(writer, corners, mode, topStyle, bottomStyle, rightStyle, leftStyle, topColor, bottomColor, rightColor, leftColor);
	}

	private static int Width(RowBorderState edge)
	{
		if (edge == null || edge.Style == BorderStyle.None || edge.Style == BorderStyle.Hidden)
		{
			return 0;
		}
		return edge.PendingBorders;
	}

	private void PaintTopSide(PdfWriter writer, Corners c, int mode, BorderStyle topStyle, BorderStyle bottomStyle, BorderStyle rightStyle, BorderStyle leftStyle, ColorValue topColor, ColorValue bottomColor, ColorValue rightColor, ColorValue leftColor, DocumentUserAgent agent)
	{
		int mid = c.outer.top - TopOffset / 2;
		PaintSide(mode, topStyle, topColor, TopOffset,
			new IntPoint(c.outer.left, c.outer.top), new IntPoint(c.outer.right, c.outer.top),
			new IntPoint(c.inner.right, c.inner.top), new IntPoint(c.inner.left, c.inner.top),
			new IntPoint(c.outer.left, mid), new IntPoint(c.outer.right, mid));
	}

	private void PaintBottomSide(PdfWriter writer, Corners c, int mode, BorderStyle topStyle, BorderStyle bottomStyle, BorderStyle rightStyle, BorderStyle leftStyle, ColorValue topColor, ColorValue bottomColor, ColorValue rightColor, ColorValue leftColor, DocumentUserAgent agent)
	{
		int mid = c.outer.bottom + BottomOffset / 2;
		PaintSide(mode, bottomStyle, bottomColor, BottomOffset,
			new IntPoint(c.outer.left, c.outer.bottom), new IntPoint(c.outer.right, c.outer.bottom),
			new IntPoint(c.inner.right, c.inner.bottom), new IntPoint(c.inner.left, c.inner.bottom),
			new IntPoint(c.outer.left, mid), new IntPoint(c.outer.right, mid));
	}

	private void PaintRightSide(PdfWriter writer, Corners c, int mode, BorderStyle topStyle, BorderStyle bottomStyle, BorderStyle rightStyle, BorderStyle leftStyle, ColorValue topColor, ColorValue bottomColor, ColorValue rightColor, ColorValue leftColor, DocumentUserAgent agent)
	{
		int mid = c.outer.right - RightOffset / 2;
		PaintSide(mode, rightStyle, rightColor, RightOffset,
			new IntPoint(c.outer.right, c.outer.top), new IntPoint(c.outer.right, c.outer.bottom),
			new IntPoint(c.inner.right, c.inner.bottom), new IntPoint(c.inner.right, c.inner.top),
			new IntPoint(mid, c.outer.top), new IntPoint(mid, c.outer.bottom));
	}

	private void PaintLeftSide(PdfWriter writer, Corners c, int mode, BorderStyle topStyle, BorderStyle bottomStyle, BorderStyle rightStyle, BorderStyle leftStyle, ColorValue topColor, ColorValue bottomColor, ColorValue rightColor, ColorValue leftColor, DocumentUserAgent agent)
	{
		int mid = c.outer.left + LeftOffset / 2;
		PaintSide(mode, leftStyle, leftColor, LeftOffset,
			new IntPoint(c.outer.left, c.outer.top), new IntPoint(c.outer.left, c.outer.bottom),
			new IntPoint(c.inner.left, c.inner.bottom), new IntPoint(c.inner.left, c.inner.top),
			new IntPoint(mid, c.outer.top), new IntPoint(mid, c.outer.bottom));
	}

	/// <summary>
	/// One side: outerA-outerB is the outer edge and innerB-innerA the inner edge of its trapezoid
	/// (the corners are mitred); lineA-lineB runs along its middle. Dashed and dotted sides are
	/// stroked along the middle with the side's width; double sides fill the outer and inner
	/// thirds; every other style fills the whole trapezoid.
	/// </summary>
	private void PaintSide(int mode, BorderStyle style, ColorValue color, int width, IntPoint outerA, IntPoint outerB, IntPoint innerB, IntPoint innerA, IntPoint lineA, IntPoint lineB)
	{
		if (width <= 0 || style == BorderStyle.None || style == BorderStyle.Hidden)
		{
			return;
		}
		if (color == null)
		{
			color = ColorFactory.FromName("black");
		}
		if (style == BorderStyle.Dashed || style == BorderStyle.Dotted)
		{
			GraphicsStateArea line = CreateGraphicsArea(mode).SetFillColor(color).SetLineWidth(width);
			if (style == BorderStyle.Dashed)
			{
				line.AddFlushMarker();
			}
			else
			{
				line.AddCloseMarker();
			}
			line.SetPosition(lineA).SetSecondaryPosition(lineB).AddFillEndMarker();
			return;
		}
		if (style == BorderStyle.Double && width >= 3)
		{
			FillQuad(mode, color, outerA, outerB, Between(outerB, innerB, 1, 3), Between(outerA, innerA, 1, 3));
			FillQuad(mode, color, Between(outerA, innerA, 2, 3), Between(outerB, innerB, 2, 3), innerB, innerA);
			return;
		}
		FillQuad(mode, color, outerA, outerB, innerB, innerA);
	}

	private static IntPoint Between(IntPoint from, IntPoint to, int part, int parts)
	{
		return new IntPoint(from.X + (to.X - from.X) * part / parts, from.Y + (to.Y - from.Y) * part / parts);
	}

	private void FillQuad(int mode, ColorValue color, IntPoint a, IntPoint b, IntPoint c, IntPoint d)
	{
		// SetStrokeColor records the non-stroking (fill) colour; AddStrokeEndMarker fills.
		CreateGraphicsArea(mode)
			.SetStrokeColor(color)
			.SetPosition(a)
			.SetSecondaryPosition(b)
			.SetSecondaryPosition(c)
			.SetSecondaryPosition(d)
			.ClearSecondaryState()
			.AddStrokeEndMarker();
	}
}
