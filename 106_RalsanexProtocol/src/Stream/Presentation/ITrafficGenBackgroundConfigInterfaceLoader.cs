/*
 * Loader built on IInterfaceLoader<ProtocolInstrument> that hands out per-stream injection and
 * transmit-statistic interfaces, each chosen by an ETrafficStreamIdentifier argument.
 * TrafficStreamInjectionInstance is the one accessor with no stream argument. It sits beside
 * TrafficStreamInjectionStreamInstance, which returns the same type but takes a stream.
 * NumberOfStream exposes a stream count alongside these accessors.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface ITrafficGenBackgroundConfigInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITrafficStreamInjection TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamPayloadInjection TrafficStreamPayloadInjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamMacInjection TrafficStreamMacInjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamInjection TrafficStreamInjectionInstance { get; }
        ITrafficStreamUdpInjection TrafficStreamUdpInjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamIpv4Injection TrafficStreamIpv4InjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamMacStatisticTx TrafficStreamMacStatisticTxInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamIpv6Injection TrafficStreamIpv6InjectionInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamIpv6StatisticTx TrafficStreamIpv6StatisticTxInstance(ETrafficStreamIdentifier streamNumber);
        int NumberOfStream { get; }
    }
}
