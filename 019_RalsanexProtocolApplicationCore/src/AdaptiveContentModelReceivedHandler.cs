using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Adaptive content dynamic model publisher handler signature.
  /// </summary>
  /// <remarks>
  /// The implementation of the handler must provide:
  /// (1) SenderID == dbObject.ID, Subject == dbObject (as an arg)
  /// </remarks>
  public delegate bool AdaptiveContentModelReceivedHandler(IDbObject dataModel);
}
