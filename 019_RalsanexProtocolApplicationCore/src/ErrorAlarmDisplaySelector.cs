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
  }
}
