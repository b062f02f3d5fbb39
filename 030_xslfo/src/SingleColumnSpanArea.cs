/// <summary>
/// Span area with a single column, marked fullyEnabled; formatting is handed to
/// EmptyMarker2.FormatBlocks, and the first and last blocks are returned directly with no column
/// comparison.
/// </summary>
internal class SingleColumnSpanArea : SpanAreaBase
{
	public SingleColumnSpanArea(PdfWriter rc)
		: base(rc)
	{
		fullyEnabled = true;
	}

	public override bool formatAndSplit(LayoutState pc, RegionArea region, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing, VisitableList overflowBlocks, bool rearrangeForSmallerHeight)
	{
		int num = spanCount;
		EmptyMarker2.FormatBlocks(null, overflowBlocks, pc.Context, region, this, blocks, num, spacing);
		if (pc.Context.GetUserAgent().LogOverflow)
		{
			OverflowWarner.CheckOverflow(region, pc.Context, overflowBlocks, blocks);
		}
		// Reports a split when FormatBlocks left anything in overflowBlocks.
		if (overflowBlocks != null && overflowBlocks.Size() > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums block-progression size over BlockBox children that are not absolutely positioned:
	/// blocks aligned with this area add blockSize, spaceAfter and innerStart, others add only
	/// startOffset. Example: aligned 1000+200+0 and 500+0+50 give 1750; a negative total is raised
	/// to 0.
	/// </summary>
	public override void recalcOwnBPDAfterLockCheck(PdfWriter rc)
	{
		int num = 0;
		blockSize = num;
		int floor = 0;
		BlockBox block;
		foreach (IBlockLevelNode item in blocks)
		{
			if (!item.isAbsolutelyPositioned() && item is BlockBox)
			{
				block = (BlockBox)item;
				if (ReferenceOrientationHelper.AreBlocksAligned(this, block))
				{
					blockSize += block.blockSize + block.spaceAfter + block.innerStart;
				}
				else
				{
					blockSize += block.startOffset;
				}
			}
		}
		blockSize = System.Math.Max(blockSize, floor);
		PrepareRows(rc);
		blockEndPosition = blockSize - num;
	}

	public override BlockBox getLargestFirstBlockAfterFormatting()
	{
		return GetFirstBlock();
	}

	public override BlockBox getLargestLastBlockAfterFormatting()
	{
		return getLastBlock();
	}
}
