/*
 * Coupled Sonet/Dsn signal structure provider. It adds Tx Sonet/Sdh and DsnPdh setup model IDs and
 * a processor that globalizes layer and mapping names.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetDsnCoupledSignalStructureAreaModelProvider : ICoupledSignalStructureAreaModelProvider, ISignalStructureAreaModelProvider, IModelProvider
    {
        IModelID SonetSdhSetupTxID { get; }
        IModelID DsnPdhSetupTxID { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
