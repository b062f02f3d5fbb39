/*
 * Exposes three receive-side statistics objects (threshold, sequence and throughput) to the frame
 * loss and out-of-sequence services test view, as unindexed properties of this ProtocolInstrument
 * interface loader.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamServicesTestFLossOOSeqInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITrafficStreamThresholdStatistic TrafficStreamThresholdStatisticInstance { get; }

        ITrafficStreamSequenceStatisticRx TrafficStreamSequenceStatisticRxInstance { get; }

        ITrafficStreamThroughputStatisticRx TrafficStreamThroughputStatisticRxInstance { get; }
    }
}
