/// <summary>
/// A base class for page sinks that keeps the writer given to its constructor. AddLogicalPage calls
/// the writer's GetRenderer and then hands the page to the subclass's addLogicalPageImpl. terminate
/// is an empty hook for subclasses, and a null writer makes AddLogicalPage throw.
/// </summary>
abstract class LogicalPageCollector
{
	
	private PdfWriter renderingContext;
	
	public abstract void  addLogicalPageImpl(Page page);

	public LogicalPageCollector(PdfWriter rc)
	{
		renderingContext = rc;
	}
	
	protected PdfWriter GetRenderingContext()
	{
		return renderingContext;
	}

	public void  AddLogicalPage(Page lp)
	{
		renderingContext.GetRenderer();
		addLogicalPageImpl(lp);
	}
	
	public virtual void  terminate()
	{
	}
}
