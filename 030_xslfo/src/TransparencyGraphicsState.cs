/// <summary>
/// Graphics state resource that sets stroke or fill opacity from an alpha of 0 to 255, e.g. 128
/// gives 128/255 ≈ 0.502.
/// </summary>
class TransparencyGraphicsState : GraphicsStateResource
{
	private int alphaValue;
	public TransparencyGraphicsState(int sequenceForName,  int alpha, bool stroking):base(sequenceForName)
	{
		this.alphaValue = alpha;
		if (stroking)
		{
			addEntry(PdfNames.StrokeOpacity, new PdfReal(alphaValue / 255.0f));
		}
		else
		{
			addEntry(PdfNames.FillOpacity, new PdfReal(alphaValue / 255.0f));
		}
	}
	virtual public void  makePDFObjects(PdfWriter rc, VisitableList objs)
	{
		objs.Add(new PdfObjectEntry(rc, this));
	}
}
