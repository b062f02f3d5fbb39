/*
 * Injection configuration provider for the Lop Tu3 layer. It has the same
 * identifier-plus-operation shape as the other injection providers, but its operation is typed as
 * IDbBasePathInjectionCtrl.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopTu3GlobalErrorAlarmInjectionLayerConfigurationModelProvider: IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID LopTu3InjectionID { get;}
        IDbBasePathInjectionCtrl LopTu3InjectionOperation { get;}
    }
}
