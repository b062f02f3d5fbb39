/*
 * Hop Tcm layer of the global error and alarm injection configuration: the transmit Hop Tcm
 * injection model's IModelID and the IDbTcmInjectionTxCtrl that operates on it.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID HopTcmInjectionTxID { get; }

        IDbTcmInjectionTxCtrl HopTcmInjectionTxOperation { get; }
    }
}
