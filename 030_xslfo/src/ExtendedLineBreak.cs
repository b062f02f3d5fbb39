/// <summary>
/// A preserved line separator character (U+2028).
/// </summary>
internal class ExtendedLineBreak : LineBreakElement
{
	public ExtendedLineBreak(PdfWriter rc)
		: base(rc)
	{
	}
}
