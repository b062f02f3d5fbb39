/*
 * Bundles what the global Ms injection processor needs: the Ms injection model's IModelID and
 * IDbMsInjectionCtrl, and the transmit setup model's IModelID, on top of the inherited dependency
 * members.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbGlobalMsInjectionDependenciesModelProvider : IInjectionProcessorDependenciesModelProvider, IModelProvider
    {
        IModelID MsInjectionID { get; }

        IDbMsInjectionCtrl MsInjectionOperation { get; }

        IModelID SonetSdhSetupTxID { get; }
    }
}
