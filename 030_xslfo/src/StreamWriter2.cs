/// <summary>
/// Turns a RectangleBlock into a FilledRectangle carrying its page number, position, offset, size
/// and color, and queues it on the page.
/// </summary>
internal class StreamWriter2 : PdfContentWriter2
{
	public override void write(PdfPage page, object obj)
	{
		RectangleBlock block = obj as RectangleBlock;
		if (block == null)
		{
			return;
		}
		ColorValue color = block.layoutTraits.Color;
		FilledRectangle rectangle = new FilledRectangle(block.getPageNumber(), block.xPosition, block.yPosition, block.startOffset, block.blockSize, color);
		page.AddItem(rectangle);
	}
}
