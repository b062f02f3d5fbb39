/*
 * Extends the global error and alarm injection layer configuration provider with the E2 injection
 * model ID and the E2 injection control object.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE2GlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID E2InjectionID { get; }
        IDbE2InjectionCtrl E2InjectionOperation { get; }
    }
}
