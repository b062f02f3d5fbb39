/*
 * Groups receive jitter, latency and per-stream traffic statistics with stream threshold
 * statistics. It also exposes the stream threshold injection object, so one loader serves both
 * result reading and threshold injection.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface ITrafficGenJitterLatencyInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
        ITrafficStreamJitterStatisticRx TrafficStreamJitterStatisticRxInstance { get; }
        ITrafficStreamLatencyStatisticRx TrafficStreamLatencyStatisticRxInstance { get; }
        IStreamThresholdStatistic StreamThresholdStatisticInstance { get; }
        ITrafficStreamStatisticRx TrafficStreamStatisticRxInstance { get; }
        IStreamThresholdInjection StreamThresholdInjectionInstance { get; }
    }
}
