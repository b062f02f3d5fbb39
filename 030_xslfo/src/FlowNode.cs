using torbera.logging;

/// <summary> This class represents a fo:flow element, that will be later on used to generate a BoundedBox.
/// Note that it's just a box, that may be kind of empty. The content
/// will be generated when the pagination is done and needed by the page formatter.
/// </summary>
class FlowNode : AbstractFoNode,IHasChildren,ContainerWrapper,IVisitable,IMarkerContainer
{
	private bool _pagenodep;
	
	/// <summary> Format-independent FO elements creator.
	/// 
	/// </summary>
	/// <param name="rc">the writer this flow renders into.
	/// </param>
	public FlowNode(PdfWriter rc)
        : base(rc)
	{
	}
	public void setBorderSuppressed(bool a)
	{
		_pagenodep = a;
	}
	public bool hasAnyChildren()
	{
		return _pagenodep;
	}
	public void accept(IVisitor visitor)
	{
		visitor.visit(this);
	}
}
