/// <summary>Splits the block that does not fit on the page and moves the rest of the content to the next page.</summary>
class SplitBlockStrategy : PageBreakStrategy
{
	
	/// <summary> Returns false if the content can't fit or the block can't be split.
	/// </summary>
	public override bool layout(BlockBuildState context)
	{
		VisitableList firstLevelBlocks = context.currentFont.getTopLevelBlocks();
		
		
		int acceptableHeight = context.currentFont.blockSize - context.depth - context.blockIndex;
		int remainingHeight = acceptableHeight;
		
		int i = 0;
		
		while (i < firstLevelBlocks.Size())
		{
			BlockBox box = (BlockBox) firstLevelBlocks.GetAt(i);
			int totalHeightNeeded = box.blockSize + box.spaceAfter + box.innerStart;
			
			if (remainingHeight - totalHeightNeeded > 0)
			{
				remainingHeight -= totalHeightNeeded;
				i++;
			}
			else
			{
				if (i == 0)
				{
					return false;
				}
				
				PageLayoutState splitContext = new PageLayoutState();
				splitContext.IsComplete = i == 0;
				splitContext.IsSuppressed = false;
				splitContext.PageCount = remainingHeight;
				splitContext.IsFixed = false;
                splitContext.RenderContext = context.context;
                
				
				BlockBox newBlockToReplaceOldWithPreProcessing = box.getArea(splitContext);
				
				bool canContinue = false;
				if (newBlockToReplaceOldWithPreProcessing != null)
				{
					
					if (i + 1 == firstLevelBlocks.Size())
					{
						canContinue = true;
					}
					
					for (int j = i, count = firstLevelBlocks.Size(); j < count; j++)
					{
						BlockBox child = (BlockBox) firstLevelBlocks.RemoveLast();
						context.pendingObjects.PushFirst(child);
					}
					
					firstLevelBlocks.TruncateTo(i);
					firstLevelBlocks.AddItem(newBlockToReplaceOldWithPreProcessing);
				}
				else
				{
					return false;
				}
				
				if (canContinue)
				{
					this.SwapLeadingBlocks(context);
				}
				return true;
			}
		}
		return false;
	}
}
