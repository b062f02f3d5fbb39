/*
 * Bundles what the global Lop Tcm injection processor needs: the transmit Lop Tcm injection
 * IModelID and IDbTcmInjectionTxCtrl, and the transmit setup model's IModelID, on top of the
 * inherited members.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbGlobalLopTcmInjectionDependenciesModelProvider : IInjectionProcessorDependenciesModelProvider, IModelProvider
    {
        IModelID LopTcmInjectionTxID { get; }

        IDbTcmInjectionTxCtrl LopTcmInjectionTxOperation { get; }

        IModelID SonetSdhSetupTxID { get; }
    }
}
