/*
 * Two handlers turn begin and end index-range elements into inline text nodes. Each node is
 * appended to the current inline content and then made the current flow area. Each node is
 * initialised from the element's attributes before its properties are checked. A missing required
 * property only logs a warning with the source location, and the node is still appended.
 */
using xslfo.collections;
using torbera.logging;

/// <summary>
/// Handles fo:begin-index-range elements.
/// </summary>
internal class BeginIndexRangeHandler : FoElementHandler
{
	public override void start(XmlContext context, GenericMap attrs)
	{
		TextNode node = new PageNumberFactory(context.Renderer);
		// Property values exist only after initialisation, so the isPropertySpecified checks must
		// come after this call.
		node.initialiseFromSource(attrs, context);
		if (!node.isPropertySpecified(221))
		{
			Logger.getLogger().warning(node.getSourceLocation() + " an fo:begin-index-range element must have an \"id\" attribute, which used to match it with the ref-id of the corresponding fo:end-index-range element.");
		}
		if (!node.isPropertySpecified(222))
		{
			Logger.getLogger().warning(node.getSourceLocation() + " an fo:begin-index-range element must have an \"index-key\" attribute.");
		}
		context.SaxImpl.AppendInline(node);
		context.SetFlowArea(node);
	}

	public BeginIndexRangeHandler()
	{
	}
}	// class //

/// <summary>
/// Handles fo:end-index-range elements.
/// </summary>
internal class EndIndexRangeHandler : FoElementHandler
{
	public override void start(XmlContext context, GenericMap attrs)
	{
		TextNode node = new PageCountFactory(context.Renderer);
		node.initialiseFromSource(attrs, context);
		if (!node.isPropertySpecified(226))
		{
			Logger.getLogger().warning(node.getSourceLocation() + " an fo:end-index-range element must have a \"ref-id\" attribute, which used to match it with the id of the corresponding fo:start-index-range element.");
		}
		if (!node.isPropertySpecified(222))
		{
			Logger.getLogger().warning(node.getSourceLocation() + " an fo:end-index-range element must have an \"index-key\" attribute.");
		}
		context.SaxImpl.AppendInline(node);
		context.SetFlowArea(node);
	}

	public EndIndexRangeHandler()
	{
	}
}	// class //
