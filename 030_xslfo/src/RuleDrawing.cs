/// <summary>
/// A straight rule stroked into the page content: from (startX, startY) to (endX, endY), the
/// given thickness wide, in the given colour (the current colour when null). Rules are
/// horizontal or vertical; a horizontal rule goes left to right and a vertical one downward.
/// </summary>
internal class RuleDrawing : PdfRenderable, IPdfStreamWritable
{
	private readonly int startX;
	private readonly int startY;
	private readonly int endX;
	private readonly int endY;
	private readonly int thickness;
	private readonly ColorValue color;

	public RuleDrawing(int priority, int startX, int startY, int endX, int endY, int thickness, ColorValue color)
		: base(priority)
	{
		this.startX = startX;
		this.startY = startY;
		this.endX = endX;
		this.endY = endY;
		this.thickness = thickness;
		this.color = color;
	}

	public override void writeAsPDF(PdfWriter rc, PdfContentWriter pts)
	{
		if (thickness <= 0)
		{
			return;
		}
		if (startY == endY)
		{
			int x = System.Math.Min(startX, endX);
			pts.DrawRotatedText(rc, startY, x, 0, System.Math.Abs(endX - startX), thickness, color, 0);
		}
		else if (startX == endX)
		{
			int y = System.Math.Max(startY, endY);
			pts.DrawRotatedText(rc, y, startX, 0, System.Math.Abs(endY - startY), thickness, color, 270);
		}
		else
		{
			torbera.logging.Logger.getLogger().warning("rule from (" + startX + "," + startY + ") to (" + endX + "," + endY + ") is neither horizontal nor vertical and is not drawn");
		}
	}
}
