/*
 * Bundles what the global Hop Tcm injection processor needs: the transmit Hop Tcm injection
 * IModelID and IDbTcmInjectionTxCtrl, and the transmit setup model's IModelID, on top of the
 * inherited members.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbGlobalHopTcmInjectionDependenciesModelProvider : IInjectionProcessorDependenciesModelProvider, IModelProvider
    {
        IModelID HopTcmInjectionTxID { get; }

        IDbTcmInjectionTxCtrl HopTcmInjectionTxOperation { get; }

        IModelID SonetSdhSetupTxID { get; }
    }
}
