/// <summary>
/// Holds a segment's endpoints, a line width and an optional color for PDF output; writeAsPDF sets
/// the stroking color only when one was given, moves to (x1, y1) and passes x2, y2 and the width to
/// ShowTextWithSize.
/// </summary>
internal class LineSegmentRenderable : PdfRenderable, IPdfStreamWritable
{
	private int x1;

	private int x2;

	private int y1;

	private int y2;

	private int lineWidth;

	private ColorValue color;

	public override void writeAsPDF(PdfWriter rc, PdfContentWriter pts)
	{
		if (color != null)
		{
			pts.SetStrokingColor(rc, color);
		}
		pts.MoveTo(rc, x1, y1);
		pts.ShowTextWithSize(rc, x2, y2, lineWidth);
	}

	public LineSegmentRenderable(int inpriority, int x1, int y1, int x2, int y2, int width)
		: base(inpriority)
	{
		this.x1 = x1;
		this.x2 = x2;
		this.y1 = y1;
		this.y2 = y2;
		lineWidth = width;
	}

	public LineSegmentRenderable(int ppriority, int x1, int y1, int x2, int y2, int width, ColorValue pcolor)
		: base(ppriority)
	{
		this.x1 = x1;
		this.x2 = x2;
		this.y1 = y1;
		this.y2 = y2;
		lineWidth = width;
		color = pcolor;
	}
}
