/*
 * Injection configuration provider for the Lop Tcm layer. Besides the global provider members, it
 * exposes the Tx injection model identifier and an IDbTcmInjectionTxCtrl operation object.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider: IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID LopTcmInjectionTxID { get; }

        IDbTcmInjectionTxCtrl LopTcmInjectionTxOperation { get; }
    }
}
