/// <summary>
/// Handles fo:table elements.
/// </summary>
internal class TableHandler : BlockElementHandler
{
	protected override BlockBox makeBlock(XmlContext context)
	{
		return new TableBlock(context.Renderer);
	}

	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		// When the parent is a table-and-caption, the table is set as that parent's table and true
		// is returned. Otherwise the base handler attaches it normally.
		FormattingObject parent = block.getParent();
		if (parent != null && parent is TableAndCaption)
		{
			TableAndCaption tableAndCaption = (TableAndCaption)parent;
			tableAndCaption.SetTable((TableBlock)block);
			return true;
		}
		return base.attachChildObjectToParent(context, block);
	}

	public TableHandler()
	{
	}
}	// class //
