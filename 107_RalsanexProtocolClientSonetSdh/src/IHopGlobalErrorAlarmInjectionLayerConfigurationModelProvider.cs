/*
 * Hop layer of the global error and alarm injection configuration: the Hop injection model's
 * IModelID and the IDbBasePathInjectionCtrl that operates on it.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopGlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID HopInjectionID { get; }

        IDbBasePathInjectionCtrl HopInjectionOperation { get; }
    }
}
