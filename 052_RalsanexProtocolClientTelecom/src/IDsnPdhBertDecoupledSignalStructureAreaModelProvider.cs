/*
 * Declares the decoupled signal-structure model provider, which exposes separate receive and
 * transmit DSn/PDH setup model IDs together with the layer-and-mapping globalization processor.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertDecoupledSignalStructureAreaModelProvider : IDecoupledSignalStructureAreaModelProvider, ISignalStructureAreaModelProvider, IModelProvider
    {
        IModelID DsnPdhSetupRxID { get; }
        IModelID DsnPdhSetupTxID { get; }
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
