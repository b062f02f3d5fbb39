/*
 * Extends the global error and alarm injection layer configuration provider with the E3 injection
 * model ID and the E3 injection control object.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3GlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID E3InjectionID { get; }
        IDbE3InjectionCtrl E3InjectionOperation { get; }
    }
}
