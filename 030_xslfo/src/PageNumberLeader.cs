/// <summary>
/// A text node that holds a page number, fixed at construction, and passes it to each InstreamArea
/// it creates for the current page. It also carries a flag that callers set and read.
/// </summary>
internal class PageNumberLeader : TextNode, IFontMaker
{
	private int pageNumber;

	private bool flagged;

	public PageNumberLeader(PdfWriter rc, int number)
		: base(rc)
	{
		pageNumber = number;
	}

	public PageNumberLeader(PdfWriter rc, string str, int number)
		: base(rc, str)
	{
		pageNumber = number;
	}

	public int GetPageNumber()
	{
		return pageNumber;
	}

	public TextRun make(float fontSize, PdfWriter rc)
	{
		return new InstreamArea(rc, fontSize, rc.GetCurrentPage(), pageNumber);
	}

	public void setFlagged(bool value)
	{
		flagged = value;
	}

	public bool IsFlagged()
	{
		return flagged;
	}
}
