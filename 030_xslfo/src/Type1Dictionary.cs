/// <summary>
/// Font dictionary that copies the base font name from its metrics at construction and returns it.
/// </summary>
internal class Type1Dictionary : FontDictionary
{
	private string baseFont;

	public Type1Dictionary(FontMetrics logical)
		: base(logical)
	{
		baseFont = logical.getBaseFont();
	}

	public override string getBaseFont()
	{
		return baseFont;
	}
}
