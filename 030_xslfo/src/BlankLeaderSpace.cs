/// <summary>
/// A text node whose runs are AlignmentAdjustable areas on the current page that inherit this
/// node's properties.
/// </summary>
internal class BlankLeaderSpace : TextNode, ISizeMaker, ILeaderMarker
{
	public BlankLeaderSpace(PdfWriter rc)
		: base(rc)
	{
	}

	public TextRun CreateText(float fontSize, PdfWriter rc)
	{
		AlignmentAdjustable obj = new AlignmentAdjustable(rc, fontSize, rc.GetCurrentPage());
		obj.inheritFromSource(this);
		return obj;
	}
}
