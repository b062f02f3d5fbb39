/*
 * Loopback model access in two layers. The statistic provider exposes only the received loop-code
 * statistic ID. The full provider inherits that ID and adds the injection model ID and the
 * IDbDs1LoopcodeInjectionRxCtrl used to drive injection.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUEmulationDs1LoopbackStatisticModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        IModelID Ds1LoopcodeStatisticRxID { get; }
    }

    public interface INICSUEmulationDs1LoopbackModelProvider : INICSUEmulationDs1LoopbackStatisticModelProvider, Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        //
        // Model IDs
        //                 
        IModelID Ds1LoopcodeInjectionRxID { get; }

        //
        // Operations
        //

        IDbDs1LoopcodeInjectionRxCtrl Ds1LoopcodeInjectionRxOperation { get; }
    }
}
