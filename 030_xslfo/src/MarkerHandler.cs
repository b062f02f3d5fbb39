/*
 * Turns each marker element into an inline text node initialised from its attributes, appends it,
 * and makes it the current flow area.
 */
using xslfo.collections;

/// <summary>
/// Handles marker elements.
/// </summary>
internal class MarkerHandler : FoElementHandler
{
	public override void start(XmlContext context, GenericMap attrs)
	{
		TextNode node = new PageNumberFactory2(context.Renderer);
		node.initialiseFromSource(attrs, context);
		context.SaxImpl.AppendInline(node);
		context.SetFlowArea(node);
	}

	public MarkerHandler()
	{
	}
}	// class //
