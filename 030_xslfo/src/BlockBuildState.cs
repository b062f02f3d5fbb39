/// <summary>
/// A mutable holder of public fields, with an empty constructor and no logic of its own.
/// </summary>
class BlockBuildState
{
	public RegionArea currentFont;
	public ILayoutable owner;
	public VisitableList pendingObjects;
	public int depth;
	public int blockIndex;
	public PdfWriter context;
	public VisitableList resultObjects;
	public BlockBuildState()
	{
	}
}
