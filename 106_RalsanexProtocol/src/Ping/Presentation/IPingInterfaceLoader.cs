/*
 * Gives ping views three instrument objects on top of the base ProtocolInstrument loader: ping
 * injection, ping statistic and network configuration.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Presentation
{
    public interface IPingInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IPingInjection PingInjectionInstance { get; }
        IPingStatistic PingStatisticInstance { get; }
        INetworkConfiguration NetworkConfigurationInstance { get; }
    }
}
