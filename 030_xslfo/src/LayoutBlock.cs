/// <summary>
/// The border and background pieces drawn for one object, collected before they are written to
/// the page.
/// </summary>
internal class LayoutBlock : FormattingObject, IWriterProvider
{
	private VisitableList elements = new VisitableList();

	public LayoutBlock(PdfWriter rc)
		: base(rc)
	{
	}

	public void Add(PositionedArea element)
	{
		elements.Add(element);
	}

	public VisitableList GetElements()
	{
		return elements;
	}

	public void ClearElements()
	{
		elements.Clear();
	}

	/// <summary>
	/// How many pieces are waiting to be written.
	/// </summary>
	public int getPendingCount()
	{
		return elements.Count;
	}

	public IObjectWriter getWriter()
	{
		return new PdfContentWriter2();
	}
}
