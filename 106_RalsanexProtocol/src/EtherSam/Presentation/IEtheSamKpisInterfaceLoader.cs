/*
 * Interface loader for EtherSam KPI results, giving one traffic stream receive statistic each for
 * throughput, jitter and latency, plus the traffic stream threshold statistic; none of them is
 * selected per stream.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtheSamKpisInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
         ITrafficStreamThroughputStatisticRx TrafficStreamThroughputStatisticRxInstance { get; }
         ITrafficStreamJitterStatisticRx TrafficStreamJitterStatisticRxInstance { get; }
         ITrafficStreamLatencyStatisticRx TrafficStreamLatencyStatisticRxInstance { get; }
         ITrafficStreamThresholdStatistic TrafficStreamThresholdStatisticInstance { get; }
    }
}
