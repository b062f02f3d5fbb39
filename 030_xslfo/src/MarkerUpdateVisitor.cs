/// <summary> This visitor is provided to update the marker contents for the page number</summary>
class MarkerUpdateVisitor : IVisitor,ChildVisitor
{
	private int pageno;
	public MarkerUpdateVisitor(int pageno)
	{
		this.pageno = pageno;
	}
	public void  visit(FormattingObject target)
	{
		IMarkerContainer block = (IMarkerContainer) target;
		
		block.updateContainedMarkers(pageno);
	}
}
