/*
 * Forwards an element's start attributes to the context's ancestors, applying the attributes first
 * and then the page mode. Nothing happens when there are no ancestors.
 */
namespace xslfo {
class AttributeApplyHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		if (context.Ancestors != null)
		{
			context.Ancestors.applyAttributes(context, attrs);
			context.Ancestors.ApplyPageMode(attrs);
		}
	}
	override public void  end(XmlContext context)
	{
	}
}
}
