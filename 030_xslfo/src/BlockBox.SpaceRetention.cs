/// <summary>
/// Whether a block keeps its space before or after where a break falls next to it, as its
/// space-before or space-after conditionality says.
/// </summary>
internal abstract partial class BlockBox
{
	private int sc;

	public bool retainsSpaceBefore()
	{
		return getProperty(84).@get(284).getBool();
	}

	public bool retainsSpaceAfter()
	{
		return getProperty(85).@get(284).getBool();
	}
}
