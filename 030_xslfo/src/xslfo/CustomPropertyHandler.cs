/*
 * Records a name and value pair as document information on the context's ancestors, after checking
 * both attributes.
 */
using System;

namespace xslfo {
class CustomPropertyHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		System.String name = attrs.getString("name");
		System.String value = attrs.getString("value");
		if (name == null || name.Length == 0)
		{
			torbera.logging.Logger.getLogger().warning("a custom property element must have a 'name' attribute");
			return ;
		}
		// Only null is rejected here, so an empty value is still recorded, unlike an empty name.
		if (value == null)
		{
			torbera.logging.Logger.getLogger().warning("a custom property element must have a 'value' attribute");
			return ;
		}
		if (context.Ancestors != null)
		{
			context.Ancestors.AddDocumentInfo(name, value);
		}
	}
	override public void  end(XmlContext context)
	{
	}
}
}
