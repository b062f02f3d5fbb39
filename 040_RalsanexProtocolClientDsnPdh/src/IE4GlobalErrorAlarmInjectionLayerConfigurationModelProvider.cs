/*
 * Extends the global error and alarm injection layer configuration provider with the E4 injection
 * model ID and the E4 injection control object.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4GlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID E4InjectionID { get; }
        IDbE4InjectionCtrl E4InjectionOperation { get; }
    }
}
