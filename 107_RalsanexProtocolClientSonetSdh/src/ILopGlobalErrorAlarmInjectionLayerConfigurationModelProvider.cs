/*
 * Injection configuration provider for the Lop layer. On top of the global provider members, it
 * adds the injection model identifier and an IDbLpInjectionCtrl operation object.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopGlobalErrorAlarmInjectionLayerConfigurationModelProvider: IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID LopInjectionID { get;}
        IDbLpInjectionCtrl LopInjectionOperation { get;}
    }
}
