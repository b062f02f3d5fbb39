/*
 * Exposes three statistics objects for an EtherSam overview statistics view: SAT global transmit
 * statistics, SAT global receive statistics and bandwidth statistics, each as one unindexed
 * property.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamOverviewStatisticsInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ISatGlobalStatisticTx SatGlobalStatisticTxInstance { get; }

        ISatGlobalStatisticRx SatGlobalStatisticRxInstance { get; }

        ISatBandwidthsStatistic SatBandwidthsStatisticInstance { get; }
    }
}
