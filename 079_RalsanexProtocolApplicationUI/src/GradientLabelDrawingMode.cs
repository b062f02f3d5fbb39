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
		SingleColorGradient,

		/// <summary>
		/// Names 107 (Client.SonetSdh) gives the two-colour mode: its labels set both GradientStartColor and GradientEndColor.
		/// </summary>
		Gradient = TwoColorGradient,
		GradientFill = TwoColorGradient,
		GradientVertical = TwoColorGradient,
		UserGradient = TwoColorGradient,
		BisnagaShapeLetterWise = TwoColorGradient,
		VerticalTextAndImage = TwoColorGradient
	}
}
