/// <summary>
/// A formatting object that reports it may hold character data.
/// </summary>
internal class CharacterContainerArea : FormattingObject
{
	public CharacterContainerArea(PdfWriter rc)
		: base(rc)
	{
	}

	public override bool canContainCharacterData()
	{
		return true;
	}
}
