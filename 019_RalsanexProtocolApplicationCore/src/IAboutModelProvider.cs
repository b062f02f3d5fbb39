using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Provides the models used by the About view.
  /// </summary>
  public interface IAboutModelProvider : IModelProvider
  {
    /// <summary>
    /// Gets the protocol product manifest.
    /// </summary>
    /// <value>The protocol product manifest.</value>
    IProtocolProductManifest ProtocolProductManifest { get; }
  }
}
