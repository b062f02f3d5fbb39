/// <summary>
/// RegionArea subtype with no members of its own; the constructor just forwards the PdfWriter.
/// </summary>
internal class ExcludedArea : RegionArea
{
	public ExcludedArea(PdfWriter rc)
		: base(rc)
	{
	}
}
