/// <summary>
/// This visitor lets positioning hooks prepare their child blocks before they are positioned.
/// </summary>
class BeforePositioningVisitor : IVisitor
{
	private PdfWriter pc;
	public BeforePositioningVisitor(PdfWriter pc)
	{
		this.pc = pc;
	}
	public void visit(FormattingObject target)
	{
		if (target is IPositioningHook)
		{
			IPositioningHook vb = (IPositioningHook) target;
			vb.beforePositioningChildBlocks(pc);
		}
	}
}
