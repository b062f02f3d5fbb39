/*
 * Through signal structure model provider that carries only receive-side SONET/SDH and DSN/PDH
 * setup IDs and the layer and mapping globalization processor; unlike the decoupled variant, it
 * has no transmit IDs.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetDsnThroughSignalStructureAreaModelProvider : IThroughSignalStructureAreaModelProvider
    {
        IModelID SonetSdhSetupRxID { get; }
        IModelID DsnPdhSetupRxID { get; }
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
