/// <summary>
/// A formatting object that holds a list of child containers.
/// </summary>
internal class AreaContainer : FormattingObject
{
	/// <summary>
	/// Children are kept in insertion order. No check is made for duplicates or null.
	/// </summary>
	private VisitableList children = new VisitableList();

	public AreaContainer(PdfWriter rc) : base(rc)
	{
	}

	public void AddChild(AreaContainer child)
	{
		children.Add(child);
	}

	public VisitableList GetChildren()
	{
		return children;
	}
}	// class //
