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

	/// <summary>
	/// Hands the block to the nearest FootnoteContainer ancestor. Returns false if there is none.
	/// </summary>
	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		for (FormattingObject fo1 = block.getParent(); fo1 != null; fo1 = fo1.getParent())
		{
			if (fo1 is FootnoteContainer)
			{
				((FootnoteContainer) fo1).addFootnote((SequencedBlock) block);
				return true;
			}
		}
		return false;
	}
}
