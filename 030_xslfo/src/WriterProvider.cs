/// <summary>
/// Singleton writer that wraps a GraphicsStateArea in a GraphicsStateRenderable, using the area's
/// pageBase as priority, and queues it on the page.
/// </summary>
internal class WriterProvider : PdfContentWriter2
{
	protected WriterProvider()
	{
	}

	public static WriterProvider Instance()
	{
		return instance;
	}

	public override void write(PdfPage page, object obj)
	{
		GraphicsStateArea a = obj as GraphicsStateArea;
		if (a == null)
		{
			return;
		}
		GraphicsStateRenderable b = new GraphicsStateRenderable(a, a.pageBase);
		page.AddItem(b);
	}

	private static WriterProvider instance = new WriterProvider();
}
