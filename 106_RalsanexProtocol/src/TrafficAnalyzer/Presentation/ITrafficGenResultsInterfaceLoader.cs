/*
 * Exposes receive-side stream statistics for the results views: jitter, per-stream, multi-stream,
 * threshold and stream controller statistics. Transmit statistics are reached in two ways, either
 * a single instance property or a per-stream method.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface ITrafficGenResultsInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
        ITrafficStreamJitterStatisticRx TrafficStreamJitterStatisticRxInstance { get; }
        ITrafficStreamStatisticRx TrafficStreamStatisticRxInstance { get; }
        IStreamThresholdStatistic StreamThresholdStatisticInstance { get; }
        IStreamControllerStatisticRx StreamControllerStatisticRxInstance { get; }
        IStreamControllerThresholdStatistic StreamControllerThresholdStatisticInstance { get; }
        /// <summary>
        /// Gives the stream count to go with the per-stream transmit method below.
        /// </summary>
        int NumberOfStream { get; }
        /// <summary>
        /// Selects transmit statistics by stream identifier enum rather than by integer index. The
        /// Stram spelling is part of the member name, so callers must match it.
        /// </summary>
        ITrafficStreamStatisticTx TrafficStreamStatisticTxStramsInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance { get; }
        IMultiStreamStatisticRx MultiStreamStatisticRxInstance { get; }
    }
}
