/// <summary>
/// A formatting object that adds nothing beyond a constructor taking the writer.
/// </summary>
internal class SpacerArea : FormattingObject
{
	public SpacerArea(PdfWriter rc)
		: base(rc)
	{
	}
}
