/// <summary>
/// Shared marker operations used in graphics operation lists.
/// </summary>
class GraphicsOperations
{
	/// <summary>
	/// Each field is one shared instance that GraphicsStateArea appends by reference, so the same
	/// object can appear many times across operation lists. Check each declared type: for example,
	/// StartMarker is a ResetLineWidthOperation.
	/// </summary>
	public static readonly ResetLineWidthOperation StartMarker = new ResetLineWidthOperation();
	public static readonly FlushOperation FillStartMarker = new FlushOperation();
	public static readonly NoOperation StrokeStartMarker = new NoOperation();
	public static readonly BeginOperation SecondaryEndMarker = new BeginOperation();
	public static readonly FillOperation StrokeEndMarker = new FillOperation();
	public static readonly StrokeOperation ClipEndMarker = new StrokeOperation();
	public static readonly EndOperation FillEndMarker = new EndOperation();
	public static readonly DashThreeOperation FlushMarker = new DashThreeOperation();
	public static readonly DashOneOperation CloseMarker = new DashOneOperation();

	public GraphicsOperations()
	{
	}
}
