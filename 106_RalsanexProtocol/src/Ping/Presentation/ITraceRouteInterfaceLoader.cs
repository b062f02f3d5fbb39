/*
 * Adds the trace route injection object and its statistic object to the base ProtocolInstrument
 * interface loader, for trace route views.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Presentation
{
    public interface ITraceRouteInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITraceRouteInjection TraceRouteInjectionInstance { get; }
        ITraceRouteStatistic TraceRouteStatisticInstance { get; }
    }
}
