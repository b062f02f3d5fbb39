/// <summary>
/// A text node whose runs are DynamicInlineBox areas on the current page. It also carries a
/// suppressed flag that callers set and read.
/// </summary>
internal class LeaderText : TextNode, IFontMaker
{
	private bool suppressed;

	public LeaderText(PdfWriter rc)
		: base(rc)
	{
	}

	public LeaderText(PdfWriter rc, string str)
		: base(rc, str)
	{
	}

	public TextRun make(float fontSize, PdfWriter rc)
	{
		return new DynamicInlineBox(rc, fontSize, rc.GetCurrentPage());
	}

	public void setSuppressed(bool value)
	{
		suppressed = value;
	}

	public bool isSuppressed()
	{
		return suppressed;
	}
}
