namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// The Kernos scroller (positions, small and large change, Scroll event) under the name the SUI
	/// panels and pages use.
	/// </summary>
	public class ScrollerControl : Ralsanex.Kernos.Windows.Controls.ScrollerControl
	{
	}
}
