/// <summary>
/// Builds a NonTextBlock for each element and attaches it to the nearest SequencedBlock, searching
/// upward from the block's parent; it returns false when no such ancestor exists.
/// </summary>
class FootnoteBodyHandler : BlockElementHandler
{

	protected override BlockBox makeBlock(XmlContext context)
	{
		return new NonTextBlock(context.Renderer);
	}
	

	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		for (FormattingObject ancestor = block.getParent(); ancestor != null; ancestor = ancestor.getParent())
		{
			if (ancestor is SequencedBlock)
			{
				SequencedBlock footnote = (SequencedBlock) ancestor;
				footnote.AddNonTextChild((NonTextBlock) block);
				return true;
			}
		}
		return false;
	}
}
