/// <summary>
/// A preserved linefeed in a block's text. It becomes a run that ends the line it is on.
/// </summary>
internal class LineBreakElement : TextNode, ISizeMaker
{
	public LineBreakElement(PdfWriter rc)
		: base(rc)
	{
	}

	public override bool isLineBreak()
	{
		return true;
	}

	public TextRun CreateText(float fontSize, PdfWriter rc)
	{
		TextRun run = new JustifiableSpace(rc, fontSize, rc.GetCurrentPage());
		run.inheritFromSource(this);
		return run;
	}
}
