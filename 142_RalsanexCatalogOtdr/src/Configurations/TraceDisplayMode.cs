namespace Ralsanex.Catalog.Otdr.Configurations
{
  /// <summary>
  /// Trace display mode. Specifies how the trace have to be displayed in the trace chart.
  /// </summary>
  public enum TraceDisplayMode
  {
    /// <summary>
    /// Display the complete trace (all the spans).
    /// </summary>
    Complete,
    /// <summary>
    /// Display the trace using the optimum span.
    /// </summary>
    Optimum,
    /// <summary>
    /// Display a specific span.
    /// </summary>
    Span
  }
}
