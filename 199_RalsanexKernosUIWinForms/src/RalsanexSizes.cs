namespace Ralsanex.Kernos.UI.WinForms
{
  /// <summary>
  /// Sizes for things like scrollbars, etc.
  /// </summary>
	public static class RalsanexSizes
  {
    /// <summary>
    /// Vertical scrollbar widths: large is 24, normal is 16.
    /// </summary>
    public const int VScrollLargeWidth = 24;
    public const int VScrollNormalWidth = 16;
  }
}
