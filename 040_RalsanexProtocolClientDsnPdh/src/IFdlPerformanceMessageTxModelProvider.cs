/*
 * Tx model provider for Fdl performance messages. It has the Ds1Fdl injection control and
 * injection model ID, as in the bit-oriented Tx provider, plus Ds1FdlStatisticTxID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlPerformanceMessageTxModelProvider : IModelProvider
    {
        IDbDs1FdlInjectionCtrl Ds1FdlInjectionOperation { get; }
        IModelID Ds1FdlInjectionID { get; }
        IModelID Ds1FdlStatisticTxID { get; }
    }
}
