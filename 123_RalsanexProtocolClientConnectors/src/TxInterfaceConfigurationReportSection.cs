/*
 * Report section for the transmit side of a decoupled interface, with LBO and line coding rows and
 * the Tx caption appended to the title.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using TransmissionDirection =
    Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class TxInterfaceConfigurationReportSection :
        InterfaceConfigurationReportSection
    {
        public TxInterfaceConfigurationReportSection() :
            base(Topology.Decouple, TransmissionDirection.Tx)
        {
        }
    }
}
