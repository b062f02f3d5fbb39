/// <summary>
/// Prioritized page item that writes its graphics-state area into the content stream, then applies
/// the default line width.
/// </summary>
internal class GraphicsStateRenderable : PdfRenderable, IPdfStreamWritable, IPrioritized
{
	private GraphicsStateArea area;

	public override void writeAsPDF(PdfWriter rc, PdfContentWriter pts)
	{
		pts.WriteBlock(rc, area);
		pts.ApplyDefaultLineWidth(rc);
	}

	public GraphicsStateRenderable(GraphicsStateArea p, int prior)
		: base(prior)
	{
		this.area = p;
	}
}
