/// <summary>
/// A formatting object that adds nothing beyond a constructor taking the writer.
/// </summary>
internal class FillerArea : FormattingObject
{
	public FillerArea(PdfWriter rc)
		: base(rc)
	{
	}
}
