/*
 * Supplies the RFC 2544 overview with the overall configuration and statistic and the Rsc view
 * configuration. It also provides the same throughput test threshold injection type that the
 * expert throughput loader exposes.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544OverviewInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IRFC2544Configuration Rfc2544ConfigurationInstance { get; }
        IRscViewConfiguration RscViewConfigurationInstance { get; }
        IRFC2544Statistic Rfc2544StatisticInstance { get; }
        IRFC2544ThroughputTestThresholdInjection RFC2544ThroughputTestThresholdInjectionInstance { get; }
    }
}
