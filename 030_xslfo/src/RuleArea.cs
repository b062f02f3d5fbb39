/*
 * A rule area: the width goes into startOffset, the height into blockSize, and x and y become the
 * offset applied when the area is placed on a page.
 */
using System;

/// <summary>
/// Area for a line of a given width and height.
/// </summary>
class RuleArea : PositionedArea
{

	int lineWidth;

	public RuleArea(PdfWriter rc, int x, int y, int widthMps, int heightMps, int lineWidthMps) : base(rc) {
		this.startOffset = widthMps;
		this.blockSize = heightMps;
		lineWidth = lineWidthMps;

		offsetX = x;
		offsetY = y;
	}

	public override int recalculateBlockProgressionDimension() {
		// Example: offsetY 5 with blockSize 3 gives 5; offsetY -8 with blockSize 2 gives 2.
		blockSize = Math.Abs(Math.Max(offsetY, blockSize));
		return blockSize;
	}
	public override void positionObjectsOnPage(Page page) {
		xPosition += offsetX;
		yPosition -= offsetY;
	}
	public int GetLineWidth() {
		return lineWidth;
	}
}
