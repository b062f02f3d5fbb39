/// <summary>
/// Something drawn into a page's content stream, ordered among the other page content by its
/// priority.
/// </summary>
internal abstract class PdfRenderable : IPrioritized
{
	private int priority;

	protected PdfRenderable(int priority)
	{
		this.priority = priority;
	}

	public int getPriority()
	{
		return priority;
	}

	public abstract void writeAsPDF(PdfWriter rc, PdfContentWriter pts);
}
