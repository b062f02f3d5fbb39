/// <summary>
/// An abstract, empty base class shared by the Type1 and TrueType dictionary builders.
/// </summary>
abstract class FontDictionaryBuilder
{
	protected FontDictionaryBuilder()
	{
	}

}
