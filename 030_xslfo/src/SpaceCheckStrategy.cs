using torbera.logging;

class SpaceCheckStrategy : PageBreakStrategy
{
	
	/// <summary> Returns true if enough space is left beside the page content.
	/// 
	/// </summary>
	public override bool layout(BlockBuildState context)
	{
		int pageContentHeight = context.currentFont.yPosition - context.currentFont.blockSize;
		int footnoteContentHeight = context.currentFont.GetLastBlockExtent();
		int accessibleFootnoteHeight = footnoteContentHeight - pageContentHeight;
		if (accessibleFootnoteHeight < 0)
		{
			return false;
		}
		if (accessibleFootnoteHeight < context.depth + context.blockIndex)
		{
			return false;
		}
		
		return true;
	}
}
