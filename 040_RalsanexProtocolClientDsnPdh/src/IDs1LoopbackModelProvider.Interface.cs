/*
 * Ds1 loopback dependencies. The transmit side offers the injection ID, its control and the
 * transmit loop-code statistic ID. Persistent settings come as an ID plus a control. The receive
 * side has its own loop-code injection ID, control and statistic ID.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1LoopbackModelProvider : IModelProvider
    {
        IModelID Ds1InjectionTxID { get; }

        IModelID Ds1LoopcodeStatisticTxID { get; }

        IModelID DsnPdhPersistentSettingsID { get; }

        IDbDs1InjectionCtrl Ds1InjectionTxOperation { get; }

        IDbDsnPdhPersistentSettingsCtrl DsnPdhPersistentSettingsOperation { get; }

        IModelID Ds1LoopcodeInjectionRxID { get; }

        IDbDs1LoopcodeInjectionRxCtrl Ds1LoopcodeInjectionRxOperation { get; }

        IModelID Ds1LoopcodeStatisticRxID { get; }

        /// <summary>
        /// The same caption processor type that the injection and performance-monitoring providers
        /// expose.
        /// </summary>
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor {get;}
	}
}
