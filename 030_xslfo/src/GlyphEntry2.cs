/// <summary>
/// Name and Unicode character pair, filled in place by the constructor or Set.
/// </summary>
internal struct GlyphEntry2
{
	
	public string glyphName; // ""
	public char unicodeValue; // '\u0000'
	
	public GlyphEntry2(string astring, char uni) 
	{
		glyphName = astring;
		unicodeValue = uni;
	}
	
	public void Set(string name, char value)
	{
		glyphName = name;
		unicodeValue = value;
	}
}
