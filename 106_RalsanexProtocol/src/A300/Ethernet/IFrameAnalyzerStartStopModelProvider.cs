/*
 * Same shape as the EtherSam start/stop provider: start/stop plus report generation contracts,
 * with a traffic stream injection model.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IFrameAnalyzerStartStopModelProvider : Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, Ralsanex.Protocol.Ethernet.Framework.IReportGenerationModelProvider
    {
        ITrafficStreamInjection TrafficStreamModel { get; }
        
    }
}
