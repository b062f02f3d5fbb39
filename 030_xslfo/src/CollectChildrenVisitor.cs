/// <summary> This visitor just adds the markers of each element to the collection.</summary>
class CollectChildrenVisitor : IVisitor
{
	private VisitableList collection = new VisitableList();
	public CollectChildrenVisitor(VisitableList collection)
	{
		this.collection = collection;
	}
	public void  visit(FormattingObject target)
	{
		if (target != null)
		{
			collection.AddAll(target.getMarkers());
		}
	}
}
