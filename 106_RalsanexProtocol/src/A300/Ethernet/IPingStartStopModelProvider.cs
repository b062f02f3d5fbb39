/*
 * Adds the ping page model to the framework start/stop and report generation contracts.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IPingStartStopModelProvider : Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, Ralsanex.Protocol.Ethernet.Framework.IReportGenerationModelProvider
    {
        PingPageModel PingModel { get; }
    }
}
