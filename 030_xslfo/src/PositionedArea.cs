/// <summary>
/// An area carrying an offset that is applied when it is positioned on a page.
/// </summary>
abstract class PositionedArea : FormattingObject
{
	/// <summary>
	/// Offsets applied by positionObjectsOnPage.
	/// </summary>
	protected int offsetX;
	protected int offsetY;

	public PositionedArea(PdfWriter rc) : base(rc) {
	}
	/// <summary>
	/// Returns 0 unless a subclass overrides it.
	/// </summary>
	public virtual int recalculateBlockProgressionDimension() {
		return 0;
	}

	public abstract void positionObjectsOnPage(Page page);
}
