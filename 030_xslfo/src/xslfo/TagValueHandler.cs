/*
 * When ancestors exist and the value attribute is non-empty, sets that value as the output file
 * name; otherwise does nothing.
 */
using System;

namespace xslfo {
class TagValueHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		if (context.Ancestors != null)
		{
			System.String title = attrs.getString("value");
			if ((System.Object) title != null && title.Length > 0)
			{
				context.Ancestors.SetOutputFileName(title);
			}
		}
	}
	override public void  end(XmlContext context)
	{
	}
}
}
