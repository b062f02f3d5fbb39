/// <summary>
/// Picks a builder by the runtime type of the metrics: BuiltInFont gives a Type1 dictionary,
/// CachedFontRecord gives a TrueType one, and anything else returns null.
/// </summary>
class FontDictionaryFactory
{

	public static PdfFontBase CreateFontDictionary(IFontMetrics fo)
	{
		if (fo is BuiltInFont)
		{
			return new Type1DictionaryBuilder().BuildType1Dictionary((BuiltInFont) fo);
		}
		if (fo is CachedFontRecord)
		{
			return new TrueTypeDictionaryBuilder().BuildTrueTypeDictionary((CachedFontRecord) fo);
		}
		return null;
	}

}
