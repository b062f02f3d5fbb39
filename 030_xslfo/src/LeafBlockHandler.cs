/// <summary>
/// Handles elements that create a reference area block.
/// </summary>
internal class LeafBlockHandler : BlockElementHandler
{
	protected override BlockBox makeBlock(XmlContext context)
	{
		// Each element this handler serves becomes a ReferenceAreaBlock instead of an ordinary
		// composite block.
		return new ReferenceAreaBlock(context.Renderer);
	}

	public LeafBlockHandler()
	{
	}
}	// class //
