/// <summary>
/// The default XSL-FO names of the five page regions and of the before-float and footnote separator
/// regions, kept as shared constants.
/// </summary>
internal class RegionNames
{
	public static readonly string RegionBody = "xsl-region-body";

	public static readonly string RegionBefore = "xsl-region-before";

	public static readonly string RegionAfter = "xsl-region-after";

	public static readonly string RegionStart = "xsl-region-start";

	public static readonly string RegionEnd = "xsl-region-end";

	public static readonly string BeforeFloatSeparator = "xsl-before-float-separator";

	public static readonly string FootnoteSeparator = "xsl-footnote-separator";

	private RegionNames()
	{
	}
}
