/// <summary>
/// An abstract factory for rendering. One method creates the PdfWriter for a RenderedDocument, and
/// the other supplies the LogicalPageCollector that receives that writer's pages.
/// </summary>
abstract class RenderingManager
{
	public abstract PdfWriter createAppropriateRenderingContext(RenderedDocument document);
	
	public abstract LogicalPageCollector getDestination(PdfWriter rc);
}
