/*
 * Bundles the Lop Tu3 injection model's IModelID and IDbBasePathInjectionCtrl for the global
 * injection processor. Unlike its sibling providers, it declares no SonetSdhSetupTxID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbGlobalLopTu3InjectionDependenciesModelProvider : IInjectionProcessorDependenciesModelProvider, IModelProvider
    {
        IModelID LopTu3InjectionID { get; }

        IDbBasePathInjectionCtrl LopTu3InjectionOperation { get; }
    }
}
