/// <summary>
/// A composite block that declines to be a destination for text.
/// </summary>
internal class NonTextBlock : NonTextCompositeBlock
{
	public NonTextBlock(PdfWriter rc)
		: base(rc)
	{
	}

	public override bool isTextDestination()
	{
		return false;
	}
}
