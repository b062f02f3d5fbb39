/*
 * Bundles what the global Hop injection processor needs: the Hop injection model's IModelID and
 * IDbBasePathInjectionCtrl, and the transmit setup model's IModelID, on top of the inherited
 * dependency members.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbGlobalHopInjectionDependenciesModelProvider : IInjectionProcessorDependenciesModelProvider, IModelProvider
    {
        IModelID HopInjectionID { get; }

        IDbBasePathInjectionCtrl HopInjectionOperation { get; }

        IModelID SonetSdhSetupTxID { get; }
    }
}
