/// <summary>
/// Handles a region holding exactly one top-level block by asking that block for the part that fits
/// the remaining height, putting that part on the page and the original block at the front of the
/// pending objects. Footnote region blocks move to the results when the part anchors no footnotes,
/// or when no part can be produced.
/// </summary>
class SingleBlockFootnoteStrategy : PageBreakStrategy
{
	
	public override bool layout(BlockBuildState context)
	{
		VisitableList firstLevelBlocks = context.currentFont.getTopLevelBlocks();
		if (firstLevelBlocks.Size() != 1)
		{
			return false;
		}
		
		// Usable height is the block size minus depth and blockIndex, as in the other strategies.
		int acceptableHeight = context.currentFont.blockSize - context.depth - context.blockIndex;
		int remainingHeight = acceptableHeight;
		
		
		BlockBox box = (BlockBox) firstLevelBlocks.PeekFirst();
		
		PageLayoutState splitContext = new PageLayoutState();
		splitContext.IsComplete = true;
		splitContext.IsSuppressed = false;
		// The remaining height is passed to getArea through PageCount.
		splitContext.PageCount = remainingHeight;
		splitContext.IsFixed = false;
        splitContext.RenderContext = context.context;
		
		BlockBox newBlockToReplaceOldWithPreProcessing = box.getArea(splitContext);

		if (newBlockToReplaceOldWithPreProcessing != null)
		{
			VisitableList fnids = new VisitableList();
			newBlockToReplaceOldWithPreProcessing.getNestedFootnoteAnchorIds(fnids);
			if (fnids.Size() == 0)
			{
				VisitableList lst = new VisitableList();
				lst.AddItem(newBlockToReplaceOldWithPreProcessing);
				
				context.pendingObjects.PushFirst(box);
				
				this.SwapLeadingBlocks(lst);
				
				firstLevelBlocks.Clear();
				for (int j = 0; j < lst.Size(); j++)
				{
					firstLevelBlocks.AddItem(lst.GetAt(j));
				}
				
				FootnoteRegion footnoteRegion = context.currentFont.getFootnoteRegion();
				if (footnoteRegion != null)
				{
					VisitableList footnoteBlocks = footnoteRegion.getTopLevelBlocks();
					context.resultObjects.AddRange(footnoteBlocks);
					
					footnoteBlocks.Clear();
				}
			}
			else
			{
				firstLevelBlocks.Clear();
				firstLevelBlocks.AddItem(newBlockToReplaceOldWithPreProcessing);
				context.pendingObjects.PushFirst(box);
				// Merges the first two pending objects when they are the same instance.
				this.SwapLeadingBlocks(context);
			}
			
			return true;
		}
		else
		{
			torbera.logging.Logger.getLogger().info("cannot fit block (id=" + box.getId() + ") and footnotes, cannot split block, moving footnotes to next page");
			
			FootnoteRegion footnoteRegion = context.currentFont.getFootnoteRegion();
			if (footnoteRegion != null)
			{
				VisitableList footnoteBlocks = footnoteRegion.getTopLevelBlocks();
				context.resultObjects.AddRange(footnoteBlocks);
				footnoteBlocks.Clear();
			}
			
			// Returns true here too, after only moving footnote blocks.
			return true;
		}
	}
}
