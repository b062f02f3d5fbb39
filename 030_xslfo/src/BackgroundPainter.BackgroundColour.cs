/// <summary>
/// The background colour fills the padding rectangle: the block's rectangle less its borders.
/// </summary>
internal partial class BackgroundPainter
{
	/// <summary>
	/// Sets the insets of the padding rectangle from the border widths. Before and after are top
	/// and bottom; start and end are left and right, swapped in right-to-left text.
	/// </summary>
	private void initialisePositioning()
	{
		TopOffset = BottomOffset = LeftOffset = RightOffset = 0;
		if (LayoutInfo == null || CurrentBlock == null)
		{
			return;
		}
		bool rtl = CurrentBlock.isRightToLeft;
		TopOffset = LayoutInfo.BeforeEdge.PendingBorders;
		BottomOffset = LayoutInfo.AfterEdge.PendingBorders;
		LeftOffset = rtl ? LayoutInfo.EndEdge.PendingBorders : LayoutInfo.StartEdge.PendingBorders;
		RightOffset = rtl ? LayoutInfo.StartEdge.PendingBorders : LayoutInfo.EndEdge.PendingBorders;
	}

	/// <summary>
	/// Adds a filled rectangle in the background colour, drawn with the given priority.
	/// </summary>
	private void paintBackgroundColour(PdfWriter rc, int priority)
	{
		int width = CurrentBlock.startOffset - LeftOffset - RightOffset;
		int height = CurrentBlock.blockSize - TopOffset - BottomOffset;
		if (width <= 0 || height <= 0 || StyleContext == null)
		{
			return;
		}
		GraphicsStateArea area = new GraphicsStateArea(rc, priority);
		// SetStrokeColor records the non-stroking colour, which is the one a fill uses.
		area.SetStrokeColor(LayoutInfo.StartColor)
			.AddRectangle(CurrentBlock.xPosition + LeftOffset, CurrentBlock.yPosition - TopOffset, width, height)
			.AddStrokeEndMarker();
		StyleContext.Add(area);
	}
}
