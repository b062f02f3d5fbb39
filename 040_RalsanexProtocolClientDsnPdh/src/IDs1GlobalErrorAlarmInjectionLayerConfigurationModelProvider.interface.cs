/*
 * Adds the Ds1 transmit-injection model ID and its Ds1 injection control to the general error and
 * alarm injection layer-configuration dependencies.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1GlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider
    {
        IModelID Ds1InjectionTxID { get; }

        IDbDs1InjectionCtrl Ds1InjectionTxOperation { get; }
    }
}
