  internal partial class LinePositionerFactory {
    /// <summary>
    /// Private constructor so no instance can be created.
    /// </summary>
    private LinePositionerFactory() {
    }
  }
