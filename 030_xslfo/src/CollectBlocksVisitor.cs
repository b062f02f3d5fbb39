/// <summary> This visitor collects the markers of the table rows in its way.</summary>
class CollectBlocksVisitor : IVisitor,ICollector
{
	private VisitableList collection = new VisitableList();
	public CollectBlocksVisitor(VisitableList collection)
	{
		this.collection = collection;
	}
	public void visit(FormattingObject target)
	{
		if (target != null)
		{
			if (target is TableRow)
			{
				VisitableList childrens = target.getMarkers();
				if (childrens != null)
				{
					foreach(Marker x in childrens)
					{
						this.collection.AddItem(x);
					}
				}
			}
		}
	}
}
