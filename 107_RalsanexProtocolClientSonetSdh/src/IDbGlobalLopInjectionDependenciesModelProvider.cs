/*
 * Bundles what the global Lop injection processor needs: the Lop injection model's IModelID and
 * IDbLpInjectionCtrl, and the transmit setup model's IModelID, on top of the inherited dependency
 * members.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbGlobalLopInjectionDependenciesModelProvider : IInjectionProcessorDependenciesModelProvider, IModelProvider
    {
        IModelID LopInjectionID { get; }

        IDbLpInjectionCtrl LopInjectionOperation { get; }

        IModelID SonetSdhSetupTxID { get; }
    }
}
