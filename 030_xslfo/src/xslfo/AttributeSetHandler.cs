/*
 * Passes an element's start attributes to the ancestors' ApplyEncryption when ancestors exist; the
 * end callback does nothing.
 */
namespace xslfo {
class AttributeSetHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		if (context.Ancestors != null)
		{
			context.Ancestors.ApplyEncryption(attrs);
		}
	}
	override public void  end(XmlContext context)
	{
	}
}
}
