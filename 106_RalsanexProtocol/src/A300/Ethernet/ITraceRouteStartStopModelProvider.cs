/*
 * Adds the trace route page model to the framework start/stop and report generation contracts,
 * mirroring the ping provider.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface ITraceRouteStartStopModelProvider : Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, Ralsanex.Protocol.Ethernet.Framework.IReportGenerationModelProvider
    {
        TraceRoutePageModel TraceRouteModel { get; }
    }
}
