/// <summary>
/// A preserved linefeed character (U+000A).
/// </summary>
internal class StandardLineBreak : LineBreakElement
{
	public StandardLineBreak(PdfWriter rc)
		: base(rc)
	{
	}
}
