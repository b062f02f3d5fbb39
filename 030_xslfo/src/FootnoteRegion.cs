/// <summary>
/// The footnotes of a page's body region, laid out at the foot of the body.
/// </summary>
internal class FootnoteRegion : RegionArea
{
	public FootnoteRegion(PdfWriter rc, Page page)
		: base(rc, page, "xsl-footnote", RegionType.Footnote)
	{
	}

	public void AddFootnote(SequencedBlock footnote)
	{
		AddBlockIfAbsent(footnote);
	}
}
