/// <summary>
/// A region at the edge of the page (before, after, start or end) that static content fills.
/// </summary>
internal class StaticRegionArea : RegionArea
{
	public StaticRegionArea(PdfWriter rc, Page page, string name, RegionType type)
		: base(rc, page, name, type)
	{
	}
}
