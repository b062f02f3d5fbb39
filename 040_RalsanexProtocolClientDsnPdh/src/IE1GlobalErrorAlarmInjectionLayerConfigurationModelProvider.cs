/*
 * Extends the global error/alarm injection layer configuration provider with the E1 Tx injection
 * pair. The pair is the model ID and its IDbE1InjectionCtrl control, the same control type that E0
 * fractional configuration uses for Tx injection.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1GlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IModelProvider
    {
        #region Properties - Public

        IModelID E1InjectionTxID { get; }

        IDbE1InjectionCtrl E1InjectionTxOperation { get; }

        #endregion
    }
}
