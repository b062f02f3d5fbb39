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
    Manual,
    // The names 018's pattern injection gives the modes: manual, automatic at a rate, automatic continuous.
    ManualOnly = Manual,
    AutomaticOnly = Rate,
    AutomaticLimited = Rate,
    AutomaticAndManual = Continuous,
    AutomaticContinuous = Continuous,
    // The names 107's injection presenters use.
    Automatic = Rate,
    Automated = Rate,
    None = Manual,
    Single = Manual,
    OneShot = Manual,
    Burst = Manual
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
    Alarm,
    // The names 018's pattern injection uses: its bit errors are errors; its valid types (Single, Continuous) are the error and the alarm; the channel loss is an alarm.
    ErrorType = Error,
    Single = Error,
    PatternBitError = Error,
    Continuous = Alarm,
    OpticalChannelLoss = Alarm,
    // The names 107's injection presenters use.
    Errors = Error,
    Alarms = Alarm,
    // 107's path layers: their valid types (None, Layer) are the error and the alarm; Automated is the alarm, as Alarm in its other layers.
    None = Error,
    Layer = Alarm,
    Automated = Alarm
  }

  #endregion
}
