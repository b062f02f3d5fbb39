namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Enumeration with different possible drawing mode for the GradientLabel.
	/// </summary>
	public enum GradientLabelDrawingMode
	{
		/// <summary>
		/// Names the drawing modes the GradientLabel can use.
		/// </summary>
		TwoColorGradient,
		SingleColorGradient
	}
}
