/// <summary>
/// The style and specified width of one edge, and the object whose edge it is.
/// </summary>
internal partial class RowBorderState
{
	public BorderStyle Style;

	public int BorderWidth;

	public ElementContext Owner;

	/// <summary>
	/// Sets the width the edge is drawn with.
	/// </summary>
	public void SetBorderWidth(int width)
	{
		PendingBorders = width;
		BorderWidth = width;
	}
}
