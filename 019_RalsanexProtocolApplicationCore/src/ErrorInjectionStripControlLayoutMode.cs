namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Layout Mode of the ErrorInjectionStripControlView.
  /// </summary>
  public enum ErrorInjectionStripControlLayoutMode
  {
    /// <summary>
    /// Expand
    /// </summary>
    Expand,
    /// <summary>
    /// Collapse
    /// </summary>
    Collapse
  }
}
