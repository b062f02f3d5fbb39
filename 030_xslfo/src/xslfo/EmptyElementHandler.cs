/*
 * An element handler whose end callback does nothing; start is inherited unchanged.
 */
namespace xslfo {
class EmptyElementHandler:FoElementHandler
{
	override public void  end(XmlContext context)
	{
    }
}
}
