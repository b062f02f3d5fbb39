/*
 * Combines the framework start/stop and report generation contracts and adds the traffic stream
 * injection model for EtherSam.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IEtherSamStartStopModelProvider : Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, Ralsanex.Protocol.Ethernet.Framework.IReportGenerationModelProvider
    {
        ITrafficStreamInjection TrafficStreamModel { get; }
        
    }
}
