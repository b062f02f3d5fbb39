internal partial class BorderSegment
{
	public BorderStyle Style;
}
