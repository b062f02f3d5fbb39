/// <summary>
/// Builds a SequencedBlock for each element and registers it with the nearest FootnoteContainer,
/// walking up from the block's parent; it returns false when none is found. The end override only
/// calls the base.
/// </summary>
class FootnoteHandler : BlockElementHandler
{
	protected override BlockBox makeBlock(XmlContext context)
	{
		return new SequencedBlock(context.Renderer);
	}

	public override void end(XmlContext context)
	{
		base.end(context);
	}

	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		for (FormattingObject ancestor = block.getParent(); ancestor != null; ancestor = ancestor.getParent())
		{
			if (ancestor is FootnoteContainer)
			{
				((FootnoteContainer) ancestor).addFootnote((SequencedBlock) block);
				return true;
			}
		}
		return false;
	}
}
