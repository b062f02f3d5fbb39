namespace xslfo {
/// <summary>
/// When there are ancestors, it passes the version number to the characters callback.
/// </summary>
class TextContentHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		if (context.Ancestors != null)
		{
			context.GetSaxImpl().characters(context, DocumentIdGenerator.GetVersionNumber());
		}
	}
	override public void  end(XmlContext context)
	{
	}
}
}
