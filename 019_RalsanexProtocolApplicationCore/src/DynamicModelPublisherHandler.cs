namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Dynamic model publisher handler signature.
  /// </summary>
  /// <remarks>
  /// The implementation of the handler does not require any known couplings to self.
  /// Each implementation should be registered by the appropriate ClientBinding method.
  /// </remarks>
  public delegate void DynamicModelPublisherHandler();
}
