/*
 * Declares the through-mode signal-structure model provider, which exposes one DSn/PDH setup model
 * ID and the layer-and-mapping globalization processor on top of the through signal-structure
 * contract.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertThroughSignalStructureAreaModelProvider : IThroughSignalStructureAreaModelProvider, ISignalStructureAreaModelProvider, IModelProvider
    {
        IModelID DsnPdhSetupID { get; }
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
