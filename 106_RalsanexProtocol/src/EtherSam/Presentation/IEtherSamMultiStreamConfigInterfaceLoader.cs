/*
 * Gives a multi-stream configuration view the instrument objects it reads and writes, as an
 * IInterfaceLoader for ProtocolInstrument. Each object kind comes either as a single MainInstance
 * property or through a method that returns the object for a given stream or service identifier.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamMultiStreamConfigInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        /// <summary>
        /// Stream-level objects are indexed by ETrafficStreamIdentifier, whereas the SAT
        /// configuration and threshold objects below take a SatServiceIdentifier. A caller holding
        /// one kind of index cannot pass it to the other without converting it.
        /// </summary>
        ITrafficStreamInjection TrafficStreamInjectionMainInstance { get; }

        ITrafficStreamInjection TrafficStreamInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamProfileControllerInjection StreamProfileControllerInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamVoiceProfileInjection StreamVoiceProfileInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamVideoProfileInjection StreamVideoProfileInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ISatPerServiceAllPortsConfiguration SatPerServiceAllPortsConfigurationMainInstance { get; }

        ISatPerServiceAllPortsConfiguration SatPerServiceAllPortsConfigurationInstance(SatServiceIdentifier serviceNumber);

        ISatPerServicePerPortConfiguration SatPerServicePerPortConfigurationMainInstance { get; }

        ISatPerServicePerPortConfiguration SatPerServicePerPortConfigurationInstance(SatServiceIdentifier serviceNumber);

        ITrafficStreamThresholdInjection TrafficStreamThresholdInjectionMainInstance { get; }

        ITrafficStreamThresholdInjection TrafficStreamThresholdInjectionInstance(SatServiceIdentifier serviceNumber);

        IStreamControllerStatisticTx StreamControllerStatisticTxInstance { get; }

        ISatBandwidthsStatistic SatBandwidthsStatisticInstance { get; }

        /// <summary>
        /// This count can bound how many stream identifiers a caller passes to the indexed methods
        /// above.
        /// </summary>
        int NumberOfStream { get; }
    }
}
