/*
 * Adds the Ds3 injection model ID and its Ds3 injection control to the general error and alarm
 * injection layer-configuration dependencies.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs3GlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider
    {
        IModelID Ds3InjectionID { get; }

        IDbDs3InjectionCtrl Ds3InjectionOperation { get; }
    }
}
