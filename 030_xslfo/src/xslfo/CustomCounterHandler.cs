/*
 * Creates a page counter text node from the element's attributes and warns if property 271 was not
 * specified. It then appends the node inline and makes it the flow area.
 */
namespace xslfo {
class CustomCounterHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		TextNode counter = new  PageCounterFactory(context.Renderer);
		counter.initialiseFromSource(attrs, context);
		if (!counter.isPropertySpecified((short) 271))
		{
			torbera.logging.Logger.getLogger().warning("ibex:custom-counter element is missing the counter-name attribute");
		}
		context.SaxImpl.AppendInline(counter);
		context.SetFlowArea(counter);
	}
}
}
