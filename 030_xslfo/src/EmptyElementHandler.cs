/*
 * A handler whose start and end do nothing, so elements routed to it produce no output.
 */
using xslfo.collections;
using xslfo.expressions;
using xslfo.patterns;
class EmptyElementHandler:FoElementHandler
{
	public  override void  start(XmlContext context, GenericMap attrs)
	{
	}
	
	public  override void  end(XmlContext context)
	{
	}
}
