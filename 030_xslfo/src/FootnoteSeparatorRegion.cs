/// <summary>
/// The area above a page's footnotes that the xsl-footnote-separator static content fills.
/// </summary>
internal class FootnoteSeparatorRegion : RegionArea
{
	public FootnoteSeparatorRegion(PdfWriter rc, Page page)
		: base(rc, page, RegionNames.FootnoteSeparator, RegionType.FootnoteSeparator)
	{
	}
}
