namespace Ralsanex.Catalog.Otdr.Configurations
{
  /// <summary>
  /// Specify how the pulse width is defined.
  /// </summary>
  public enum PulseWidth
  {
    /// <summary>
    /// Pulse width value is in time unit.
    /// </summary>
    Time=0,
    /// <summary>
    /// Pulse width value is in distance unit.
    /// </summary>
    Distance=1
  }
}
