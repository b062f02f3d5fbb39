/// <summary>
/// Mutable holder for a name, three integers set and read through paired accessors, and a list of
/// integer values kept in the order added; GetName returns "no name" until a name is set.
/// </summary>
internal class NamedRecord {
	private string name;
	private int iStyle;
	private int height;
	private int color;
	public VisitableList values = new VisitableList();
	public void SetFirstIndex(int theDepth) {
		this.iStyle = theDepth;
	}
	public int GetFirstIndex()
	{
		return iStyle;
	}
	public void SetSecondIndex(int theHeight)
	{
		this.height = theHeight;
	}
	public int GetSecondIndex()
	{
		return height;
	}

	public void SetWeight(int pColor)
	{
		this.color = pColor;
	}

	public int GetWeight()
	{
		return color;
	}
	public void AddValue(int inContainerRef)
	{
		values.Add(inContainerRef);
	}
	public void SetName(string localName) {
		this.name = localName;
	}
	public string GetName()
	{
		if (this.name == null) {
			return "no name";
		}
		return this.name;
	}
}
