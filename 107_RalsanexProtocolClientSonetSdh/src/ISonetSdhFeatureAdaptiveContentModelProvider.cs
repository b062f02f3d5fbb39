/*
 * Exposes the receive and transmit setup model IDs, one for each direction of the feature adaptive
 * content.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    public interface ISonetSdhFeatureAdaptiveContentModelProvider : IModelProvider
    {
        IModelID SonetSdhSetupRxID { get; }
        IModelID SonetSdhSetupTxID { get; }
    }
}
