/*
 * Loader over a ProtocolInstrument that exposes the injection, MAC, IPv4, IPv6, UDP and MAC
 * transmit-statistic interfaces as properties. Unlike the multi-stream loaders, none of these
 * takes a stream identifier.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface ITrafficStreamInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITrafficStreamInjection TrafficStreamInjectionInstance { get; }
        ITrafficStreamMacStatisticTx TrafficStreamMacStatisticTxInstance { get; }
        ITrafficStreamMacInjection TrafficStreamMacInjectionInstance { get; }
        ITrafficStreamIpv4Injection TrafficStreamIpv4InjectionInstance { get; }
        ITrafficStreamUdpInjection TrafficStreamUdpInjectionInstance { get; }
        ITrafficStreamIpv6Injection TrafficStreamIpv6InjectionInstance { get; }
    }
}
