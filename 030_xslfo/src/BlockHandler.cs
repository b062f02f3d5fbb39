/// <summary>
/// Handles fo:block elements.
/// </summary>
internal class BlockHandler : BlockElementHandler
{
	protected override BlockBox makeBlock(XmlContext context)
	{
		return new CompositeBlock(context.Renderer);
	}

	/// <summary>
	/// Any inline content still pending in a composite block is flushed before the element ends, so
	/// it stays part of that block.
	/// </summary>
	protected override void preEnd(XmlContext context, BlockBox block)
	{
		if (block is CompositeBlock)
		{
			((CompositeBlock)block).FlushPendingInlines();
		}
	}

	public BlockHandler()
	{
	}
}	// class //
