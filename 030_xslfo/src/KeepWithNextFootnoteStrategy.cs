/// <summary> Fits the leading blocks onto the page, keeping blocks with their successors where required, and moves the rest to the next page.</summary>
class KeepWithNextFootnoteStrategy : PageBreakStrategy
{
	
	/// <summary>
	/// Returns true only when some leading blocks fit and a later one does not; every false return
	/// happens before any list is changed.
	/// </summary>
	public override bool layout(BlockBuildState context)
	{
		VisitableList firstLevelBlocks = context.currentFont.getTopLevelBlocks();
		if (firstLevelBlocks.Size() == 1)
		{
			return false;
		}
		
		// Usable height is the region block size minus depth and blockIndex, e.g. 700 - 40 - 60 =
		// 600.
		int acceptableHeight = context.currentFont.blockSize - context.depth - context.blockIndex;
		int remainingHeight = acceptableHeight;
		
		int acceptedCount = 0;
		
		// s counts fitting keep-with-next blocks held tentatively; they join acceptedCount only
		// when a later fitting block is not keep-with-next, e.g. A, B(keep), C gives s=1, then
		// acceptedCount=3.
		int s = 0;
		while (acceptedCount + s < firstLevelBlocks.Size())
		{
			BlockBox box = (BlockBox) firstLevelBlocks.GetAt(acceptedCount + s);
			int totalHeightNeeded = box.blockSize + box.spaceAfter + box.innerStart;
			
			if (totalHeightNeeded <= remainingHeight)
			{
				
				bool isRegularabout = false;
				if (acceptedCount == 0)
				{
					isRegularabout = true;
				}
				else if (!box.keepWithNextWithinPage())
				{
					isRegularabout = true;
				}
				
				if (isRegularabout)
				{
					acceptedCount = acceptedCount + 1;
					acceptedCount = acceptedCount + s;
					s = 0;
				}
				else
				{
					s = s + 1;
				}
				
				remainingHeight -= totalHeightNeeded;
			}
			else
			{
				if (acceptedCount == 0)
				{
					return false;
				}
				
				if (acceptableHeight > 0)
				{
					// Example: 150 of 600 left is 25%; leaving more than the user agent's allowed
					// empty percentage rejects the break.
					float remainingPercent = (100.0f * remainingHeight) / acceptableHeight;
					if (remainingPercent > context.context.GetUserAgent().FootnoteMaxPercentageOfPageWhichCanBeEmpty)
					{
						return false;
					}
				}

				//deal with footnotes
				VisitableList footnoteAnchors = new VisitableList();
				for (int i = 0; i < acceptedCount; i++)
				{
					BlockBox anchorBox = (BlockBox) firstLevelBlocks.GetAt(i);
					anchorBox.getNestedFootnoteAnchorIds(footnoteAnchors);
				}
				
				// Footnote region blocks go to the results only when no accepted block anchors a
				// footnote.
				if (footnoteAnchors.IsEmptyList())
				{
					FootnoteRegion footnoteRegion = context.currentFont.getFootnoteRegion();
					if (footnoteRegion != null)
					{
						VisitableList footnoteBlocks = footnoteRegion.getTopLevelBlocks();
						context.resultObjects.AddRange(footnoteBlocks);
						footnoteBlocks.Clear();
					}
				}
				
				for (int i = acceptedCount, l3 = firstLevelBlocks.Size(); i < l3; i++)
				{
					// Removing from the end and pushing to the front keeps the moved blocks in
					// their original order.
					BlockBox block = (BlockBox) firstLevelBlocks.RemoveLast();
					context.pendingObjects.PushFirst(block);
				}
				
				return true;
			}
		}
		
		return false;
	}
}
