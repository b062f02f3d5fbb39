/// <summary>
/// A region-body with more than one column (column-count). Its columns share the content width,
/// column-gap apart, and a block flows down one column before the next.
/// </summary>
internal class AreaRegion : BodyRegionArea
{
	public AreaRegion(PdfWriter rc, Page page, string name, RegionType type)
		: base(rc, page, name, type)
	{
	}

	public override int getColumnCount()
	{
		return System.Math.Max(1, getProperty(179).getInteger());
	}

	public int getColumnGap()
	{
		return getProperty(180).getMps(this);
	}

	/// <summary>
	/// The width of one column, or of all of them with the gaps when allColumns is set.
	/// </summary>
	public override int getColumnWidth(bool allColumns)
	{
		if (allColumns)
		{
			return inlineEndPosition;
		}
		int count = getColumnCount();
		return (inlineEndPosition - getColumnGap() * (count - 1)) / count;
	}

	/// <summary>
	/// An area covering column index of region, used as the reference area of the blocks placed in
	/// that column.
	/// </summary>
	public ExcludedArea GetColumnArea(PdfWriter rc, RegionArea region, int index, bool blockloopflag)
	{
		ExcludedArea column = new ExcludedArea(rc);
		int width = getColumnWidth(false);
		column.setParent(region);
		column.copyAllProperties(region);
		column.absoluteOrientation = region.absoluteOrientation;
		column.xPosition = column.xEnd = region.xEnd + index * (width + getColumnGap());
		column.yPosition = column.yEnd = region.yEnd;
		column.startOffset = column.inlineEndPosition = width;
		column.blockSize = column.blockEndPosition = region.blockEndPosition;
		return column;
	}

	/// <summary>
	/// The area a block added to this region hangs from: the first column.
	/// </summary>
	public RegionArea GetColumnParent(PdfWriter rc, RegionArea region)
	{
		return GetColumnArea(rc, region, 0, false);
	}
}
