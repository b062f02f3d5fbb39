/*
 * Adds optical data to the dual-port status indicator: a single optical connector injection model,
 * plus an optical connector receive statistic model for each of ports 1 and 2.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IThroughModeDatacomOpticalDualPortStatusIndicatorModelProvider : IThroughModeDatacomDualPortStatusIndicatorModelProvider
    {
        IOpticalConnectorInjection PortOpticalConnectorInjectionModel { get; }
        IOpticalConnectorStatisticRx Port1OpticalConnectorStatisticRxModel { get; }
        IOpticalConnectorStatisticRx Port2OpticalConnectorStatisticRxModel { get; }
    }
}
