/*
 * Declares the coupled BERT signal-structure model provider, which adds one DSn/PDH setup model ID
 * and the layer-and-mapping globalization processor to the coupled signal-structure contract.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertCoupledSignalStructureAreaModelProvider : ICoupledSignalStructureAreaModelProvider, ISignalStructureAreaModelProvider, IModelProvider
    {
        IModelID DsnPdhSetupID { get; }
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
