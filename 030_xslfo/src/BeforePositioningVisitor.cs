/// <summary>
/// This visitor lets positioning hooks prepare their child blocks before they are positioned.
/// </summary>
class BeforePositioningVisitor : IVisitor
{
	private PdfWriter writer;
	public BeforePositioningVisitor(PdfWriter writer)
	{
		this.writer = writer;
	}
	public void visit(FormattingObject target)
	{
		if (target is IPositioningHook)
		{
			IPositioningHook vb = (IPositioningHook) target;
			vb.beforePositioningChildBlocks(writer);
		}
	}
}
