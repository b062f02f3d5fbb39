/*
 * Exposes what the throughput view reads and writes: threshold statistics, multi-stream receive
 * and stream controller transmit statistics, threshold injection and Ethernet port configuration.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface ITrafficGenThroughputInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
        IStreamThresholdStatistic StreamThresholdStatisticInstance { get; }
        int NumberOfStream { get; }
        /// <summary>
        /// Selects one stream's transmit statistics by identifier enum, next to the single
        /// TrafficStreamStatisticTxInstance property. The name differs from the results loader's
        /// TrafficStreamStatisticTxStramsInstance.
        /// </summary>
        ITrafficStreamStatisticTx TrafficStreamStatisticTxStreamInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance { get; }
        IStreamThresholdInjection StreamThresholdInjectionInstance { get; }
        IEthernetPortConfiguration EthernetPortConfigurationInstance { get; }
        IMultiStreamStatisticRx MultiStreamStatisticRxInstance { get; }
        IStreamControllerStatisticTx StreamControllerStatisticTxInstance { get; }
    }
}
