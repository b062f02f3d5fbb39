/*
 * Report section for the receive side of a decoupled interface, with termination and line coding
 * rows and the Rx caption appended to the title.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using TransmissionDirection =
    Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class RxInterfaceConfigurationReportSection :
        InterfaceConfigurationReportSection
    {
        public RxInterfaceConfigurationReportSection() :
            base(Topology.Decouple, TransmissionDirection.Rx)
        {
        }
    }
}
