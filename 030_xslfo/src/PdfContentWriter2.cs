/// <summary>
/// Writes a LayoutBlock by handing each element to the writer that element's provider returns; a
/// null element list writes nothing.
/// </summary>
internal class PdfContentWriter2 : IObjectWriter
{
	public virtual void write(PdfPage page, object obj)
	{
		LayoutBlock block = obj as LayoutBlock;
		if (block == null)
		{
			return;
		}
		if (block.GetElements() == null)
		{
			return;
		}
		foreach (PositionedArea item in block.GetElements())
		{
			((IWriterProvider)item).getWriter().write(page, item);
		}
	}
}
