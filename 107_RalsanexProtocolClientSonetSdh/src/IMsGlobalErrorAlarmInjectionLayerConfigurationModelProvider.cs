/*
 * Injection configuration provider for the Ms layer. It pairs the MsInjectionID identifier with an
 * IDbMsInjectionCtrl operation, on top of the global provider members.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IMsGlobalErrorAlarmInjectionLayerConfigurationModelProvider: IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID MsInjectionID { get;}
        IDbMsInjectionCtrl MsInjectionOperation { get;}
    }
}
