namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Alarm Error Statistic Value Selector enum
  /// </summary>
  public enum ErrorAlarmDisplaySelector
  {
    /// <summary>
    /// Display seconds.
    /// </summary>
    seconds,

    /// <summary>
    /// Display count. 
    /// </summary>
    Count,

    /// <summary>
    /// Display Rate.
    /// </summary>
    Rate,
    // The names 018's lane summary uses: Second, and the three selectors it offers in order (seconds, count, rate).
    Second = seconds,
    Green = seconds,
    Yellow = Count,
    Red = Rate
  }
}
