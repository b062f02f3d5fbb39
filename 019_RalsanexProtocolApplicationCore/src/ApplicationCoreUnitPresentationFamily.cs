namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// ApplicationCore unit presentation family enum
  /// </summary>
  public enum ApplicationCoreUnitPresentationFamily
  {
    /// <summary>
    /// UI presentation family
    /// </summary>
    UI = 1,   

    /// <summary>
    /// Report presentation family
    /// </summary>
    Report = 2
  }
}
