namespace Ralsanex.FastReporter.OtdrPlug {
  /// <summary>
  /// Settings live in static properties, so every analysis in the process shares them and a change
  /// applies globally.
  /// </summary>
  internal class OtdrAnalysisSetting {
    #region Target
    /// <summary>
    /// Prevents instantiation
    /// </summary>
    private OtdrAnalysisSetting() { }
    #endregion

    #region For Analysis
    /// <summary>
    /// Would keep a span for the start of the fiber
    /// </summary>
    public static bool KeepSpanStart { get; set; } = true;

    /// <summary>
    /// Would keep a span for the end of the fiber
    /// </summary>
    public static bool KeepSpanEnd { get; set; } = true;
    #endregion
  }
}
