/*
 * Exposes the separate transmit and receive DSN/PDH setup IDs for a decoupled SONET/DSN signal
 * structure area, plus a layer and mapping globalization processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetDsnDecoupledSignalStructureAreaModelProvider : IDecoupledSignalStructureAreaModelProvider
    {
        IModelID DsnPdhSetupTxID { get; }
        IModelID DsnPdhSetupRxID { get; }
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
