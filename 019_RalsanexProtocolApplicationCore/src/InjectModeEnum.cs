namespace Ralsanex.Protocol.Application.Core
{
  #region Enumeration

  /// <summary>
  /// Global injection mode.
  /// </summary>
  public enum GlobalInjectionMode
  {
    /// <summary>
    /// Inject continuous
    /// </summary>
    Continuous,

    /// <summary>
    /// Injection at rate
    /// </summary>
    Rate,

    /// <summary>
    /// Manual based
    /// </summary>
    Manual
  }

  /// <summary>
  /// Global injection type.
  /// </summary>
  public enum GlobalInjectionType
  {
    /// <summary>
    /// Error injection
    /// </summary>
    Error,

    /// <summary>
    /// Alarm injection
    /// </summary>
    Alarm
  }

  #endregion
}
