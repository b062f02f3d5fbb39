class FootnoteBodyHandler : BlockElementHandler
{

	protected override BlockBox makeBlock(XmlContext context)
	{
		return new NonTextBlock(context.Renderer);
	}
	

	/// <summary>
	/// Attaches the block to the nearest SequencedBlock ancestor, which is the footnote block made
	/// by FootnoteHandler.
	/// </summary>
	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		for (FormattingObject fo1 = block.getParent(); fo1 != null; fo1 = fo1.getParent())
		{
			if (fo1 is SequencedBlock)
			{
				SequencedBlock footnote = (SequencedBlock) fo1;
				footnote.AddNonTextChild((NonTextBlock) block);
				return true;
			}
		}
		return false;
	}
}
