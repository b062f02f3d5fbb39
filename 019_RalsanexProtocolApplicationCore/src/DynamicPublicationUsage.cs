namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Dynamic publication usage enum.
  /// </summary>
  /// <remarks>
  /// Specified by ctor init.
  /// </remarks>
  public enum DynamicPublicationUsage
  {
    /// <summary>
    /// When initialized
    /// </summary>
    WhileInitialized,

    /// <summary>
    /// When activated
    /// </summary>
    WhileActivated
  }
}
