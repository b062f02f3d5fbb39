/*
 * Writes a region area: its annotations, its borders, then its top-level blocks; body regions also
 * write a non-empty footnote region followed by its separator.
 */
using System.Collections;

internal class DefaultAreaWriter : AnnotationWriterBase, IObjectWriter
{
	public void write(PdfPage page, object obj)
	{
		RegionArea region = obj as RegionArea;
		if (region == null)
		{
			return;
		}
		base.WriteAnnotations(page, region);
		BlockRenderer.WriteBorders(page, region, false);
		ObjectWriters.WriteAll(page, (ICollection)region.getTopLevelBlocks());
		if (region is BodyRegionArea)
		{
			FootnoteRegion footnoteRegion = region.getFootnoteRegion();
			// The separator is written only when the footnote region exists and has blocks, so an
			// empty footnote area produces no separator.
			if (footnoteRegion != null && !footnoteRegion.IsBlockListEmpty())
			{
				footnoteRegion.writeTo(page);
				FootnoteSeparatorRegion footnoteSeparatorRegion = region.getFootnoteSeparatorRegion();
				if (footnoteSeparatorRegion != null)
				{
					footnoteSeparatorRegion.writeTo(page);
				}
			}
		}
	}
}
