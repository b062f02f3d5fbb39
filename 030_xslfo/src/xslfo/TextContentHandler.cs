namespace xslfo {
/// <summary>
/// When there are ancestors, it passes a freshly generated id to the characters callback.
/// </summary>
class TextContentHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		if (context.Ancestors != null)
		{
			context.GetSaxImpl().characters(context, DocumentIdGenerator.NextId());
		}
	}
	override public void  end(XmlContext context)
	{
	}
}
}
