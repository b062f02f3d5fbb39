/*
 * Loader over a ProtocolInstrument with two kinds of accessors. Properties return the
 * stream-controller, threshold, expert-mode and receive interfaces and take no stream argument.
 * Methods return the injection or transmit-statistic interface for one ETrafficStreamIdentifier.
 * NumberOfStream sits beside them as a count.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface ITrafficGenMultiStreamConfigInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IStreamControllerInjection StreamControllerInjectionInstance { get; }
        IStreamControllerStatisticTx StreamControllerStatisticTxInstance { get; }
        ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance { get; }
        IStreamThresholdInjection StreamThresholdInjectionInstance { get; }
        IStreamControllerThresholdInjection StreamControllerThresholdInjectionInstance { get; }
        IExpertModeInjection ExpertModeInjectionInstance { get; }
        ITrafficStreamInjectionRx TrafficStreamInjectionRxInstance { get; }
        /// <summary>
        /// Main-stream forms exist as properties only for the generic and payload injection. The
        /// MAC, UDP, IPv4 and IPv6 interfaces are reached solely through the per-stream methods.
        /// </summary>
        ITrafficStreamInjection TrafficStreamInjectionMainInstance { get; }
        /// <summary>
        /// Same return type as TrafficStreamInjectionMainInstance, but the instance is chosen by
        /// stream number.
        /// </summary>
        ITrafficStreamInjection TrafficStreamInjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamPayloadInjection TrafficStreamPayloadInjectionMainInstance { get; }
        ITrafficStreamPayloadInjection TrafficStreamPayloadInjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamMacInjection TrafficStreamMacInjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamUdpInjection TrafficStreamUdpInjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamIpv4Injection TrafficStreamIpv4InjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamMacStatisticTx TrafficStreamMacStatisticTxInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamIpv6Injection TrafficStreamIpv6InjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamIpv6StatisticTx TrafficStreamIpv6StatisticTxInstance(ETrafficStreamIdentifier streamNumber);
        int NumberOfStream { get; }
    }
}
