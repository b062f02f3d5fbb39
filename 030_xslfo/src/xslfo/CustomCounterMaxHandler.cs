/*
 * Creates a page total text node from the attributes and warns if property 271 is unspecified. The
 * node is still appended inline and becomes the flow area.
 */
namespace xslfo {
class CustomCounterMaxHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		TextNode max = new  PageTotalFactory(context.Renderer);
		max.initialiseFromSource(attrs, context);
		if (!max.isPropertySpecified((short) 271))
		{
			torbera.logging.Logger.getLogger().warning("ibex:custom-counter-max element is missing the counter-name attribute");
		}
		context.SaxImpl.AppendInline(max);
		context.SetFlowArea(max);
	}
}
}
