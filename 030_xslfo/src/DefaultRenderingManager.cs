/*
 * Default RenderingManager. Builds a ResourceWriter over the document's resource pool with a new
 * SequenceCounter and PageRenderer, and sends pages to a LogicalPageProcessor for that writer.
 */
using xslfo.fonts;
using xslfo.images;
using xslfo.properties;
using xslfo.utils.datatypes;

class DefaultRenderingManager:RenderingManager
{
	public override PdfWriter createAppropriateRenderingContext(RenderedDocument document)
	{
		return new ResourceWriter(new SequenceCounter(), document, null, null, new PageRenderer(), document.GetResourcePool(), false);
	}
	
	public override LogicalPageCollector getDestination(PdfWriter rc)
	{
		return new LogicalPageProcessor(rc);
	}
}
