/*
 * Extends the datacom port status indicator provider with a Pcs receive statistic model for each
 * of the two ports.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IThroughModeDatacomDualPortStatusIndicatorModelProvider : IDatacomPortStatusIndicatorModelProvider
    {
        IPcsStatisticRx Port1PcsStatisticRxModel { get; }
        IPcsStatisticRx Port2PcsStatisticRxModel { get; }
    }
}
