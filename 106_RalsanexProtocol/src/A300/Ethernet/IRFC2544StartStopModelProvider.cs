/*
 * Start/stop and report generation contracts extended with the RFC2544 configuration model.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRFC2544StartStopModelProvider : Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, Ralsanex.Protocol.Ethernet.Framework.IReportGenerationModelProvider
    {
        IRFC2544Configuration RFC2544ConfigurationModel { get; }
    }
}
