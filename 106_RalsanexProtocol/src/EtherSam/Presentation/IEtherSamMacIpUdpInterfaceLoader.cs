/*
 * Interface loader for EtherSam MAC, IP and UDP stream settings: a main traffic stream injection,
 * plus per-stream lookups by ETrafficStreamIdentifier of traffic stream, MAC, UDP, IPv4 and IPv6
 * injections and of MAC and IPv6 transmit statistics.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamMacIpUdpInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITrafficStreamInjection TrafficStreamInjectionMainInstance { get; }

        ITrafficStreamInjection TrafficStreamInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamMacInjection TrafficStreamMacInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamUdpInjection TrafficStreamUdpInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamIpv4Injection TrafficStreamIpv4InjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamMacStatisticTx TrafficStreamMacStatisticTxInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamIpv6Injection TrafficStreamIpv6InjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamIpv6StatisticTx TrafficStreamIpv6StatisticTxInstance(ETrafficStreamIdentifier streamNumber);

        /// <summary>
        /// Number of streams, which the VLan loader does not expose.
        /// </summary>
        int NumberOfStream{ get; }

    }
}
