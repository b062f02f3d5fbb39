/// <summary>
/// Fills the region's columns in turn: each takes as many blocks as fit in the span's height, and
/// what is left after the last column overflows.
/// </summary>
internal partial class MultiColumnSpanArea
{
	public override bool formatAndSplit(LayoutState pc, RegionArea region, int bpdLimit, bool discard, SpaceResolver childSpacing, VisitableList overflowBlocks, bool rearrangeForSmallerHeight)
	{
		AreaRegion area = region as AreaRegion;
		columnCount = area != null ? area.getColumnCount() : 1;
		int limit = System.Math.Min(bpdLimit, spanCount);
		VisitableList pending = new VisitableList(blocks);
		blocks.Clear();
		int height = 0;
		for (int column = 0; column < columnCount && pending.Size() > 0; column++)
		{
			RegionArea target = region;
			if (area != null)
			{
				target = area.GetColumnArea(pc.Context, region, column, false);
			}
			VisitableList rest = new VisitableList();
			EmptyMarker2.FormatBlocks(null, rest, pc.Context, target, target, pending, limit, (SpaceResolver)childSpacing.Clone());
			int columnHeight = 0;
			foreach (BlockBox block in pending)
			{
				block.setPageSequenceValue(column);
				blocks.Add(block);
				columnHeight += block.blockSize + block.spaceAfter + block.innerStart;
			}
			height = System.Math.Max(height, columnHeight);
			pending = rest;
		}
		blockSize = height;
		blockEndPosition = height;
		if (pending.Size() > 0 && overflowBlocks != null)
		{
			overflowBlocks.AddAll(pending);
			return true;
		}
		return false;
	}
}
