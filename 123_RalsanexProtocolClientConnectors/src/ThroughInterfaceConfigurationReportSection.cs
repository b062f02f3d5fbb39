/*
 * Report section for a single through topology. Its Rx direction does not change the layout, which
 * still shows all three rows and a title with no suffix.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using TransmissionDirection =
    Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class ThroughInterfaceConfigurationReportSection :
        InterfaceConfigurationReportSection
    {
        public ThroughInterfaceConfigurationReportSection() :
            base(Topology.SingleThrough, TransmissionDirection.Rx)
        {
        }
    }
}
