namespace Ralsanex.Kernos.UI.Framework
{
  /// <summary>
  /// Where to anchor a control vertically on a form.
  /// </summary>
  public enum VerticalAnchorPosition
  {
    /// <summary>
    /// Anchors the control against the form's top edge.
    /// </summary>
    Top,
    Bottom,
    /// <summary>
    /// Docks the control to the form's bottom edge.
    /// </summary>
    DockBottom,
  }
}
